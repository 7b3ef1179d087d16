<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomerList.aspx.cs" Inherits="CRM.Customer.CustomerList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的客户</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增客户" ToolTip="新增客户" OnClick="imgBtnAdd_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        <table class="form">
            <tr>
                <td>信誉度：</td><td><Agile:AgileDropDownList ID="ddlReputation" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>隶属关系：</td><td><Agile:AgileDropDownList ID="ddlBelongTo" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>忠诚度：</td><td><Agile:AgileDropDownList ID="ddlLoyalty" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>企业性质：</td><td><Agile:AgileDropDownList ID="ddlEnterpriseNature" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>客户来源：</td><td><Agile:AgileDropDownList ID="ddlSource" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>注册资金：</td><td><Agile:AgileDropDownList ID="ddlRegisteredCapital" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>企业类型：</td><td><Agile:AgileDropDownList ID="ddlParentType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" AutoPostBack="true" OnSelectedIndexChanged="ddlParentType_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlChildType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>行业类型：</td><td><Agile:AgileDropDownList ID="ddlParentIndustry" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" AutoPostBack="true" OnSelectedIndexChanged="ddlParentIndustry_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlChildIndustry" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>地区：</td><td colspan="3"><Agile:AgileDropDownList ID="ddlProvince" runat="server" ForeignTableName="Province" DataTextField="provinceName" DataValueField="provinceId" Filter="1=1" AutoPostBack="true" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlCity" runat="server" ForeignTableName="City" DataTextField="cityName" DataValueField="cityId" AutoPostBack="true" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlRegion" runat="server" ForeignTableName="District" DataTextField="districtName" DataValueField="districtId" /></td>
                <td>关键字：</td><td colspan="3"><asp:DropDownList ID="ddlKey" runat="server" /> <asp:TextBox ID="txtKeyName" runat="server" />
                    <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td>
            </tr>
        </table>
        <div>
            <asp:LinkButton ID="lbtnAll" runat="server" OnClick="lbtnAll_Click">全部</asp:LinkButton> |
            <asp:LinkButton ID="lbtnRecent" runat="server" OnClick="lbtnRecent_Click">一天内未跟进</asp:LinkButton> |
            <asp:LinkButton ID="lbtnNot" runat="server" OnClick="lbtnNot_Click">没有跟进记录</asp:LinkButton> |
            <asp:LinkButton ID="lbtnWeek" runat="server" OnClick="lbtnWeek_Click">一周内未跟进</asp:LinkButton> |
            <asp:LinkButton ID="lbtnMonth" runat="server" OnClick="lbtnMonth_Click">一月内未跟进</asp:LinkButton> |
            <asp:LinkButton ID="lbtnHalfYear" runat="server" OnClick="lbtnHalfYear_Click">半年内未跟进</asp:LinkButton> |
            <asp:LinkButton ID="lbtnYear" runat="server" OnClick="lbtnYear_Click">一年内未跟进</asp:LinkButton>
        </div>
        <asp:GridView ID="gvCustomer" runat="server" AutoGenerateColumns="false" PageSize="10" DataKeyNames="Id,sharedId" OnRowDataBound="gvCustomer_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Code" HeaderText="客户编号" />
                <asp:TemplateField HeaderText="客户名称">
                    <ItemTemplate><a href='ViewCustomer.aspx?id=<%# Eval("Id") %>' target="_blank" onclick='return pickBack(<%# Eval("Id") %>, this.textContent || this.innerText)' ><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ParentTypeName" HeaderText="客户类型" />
                <asp:BoundField DataField="Telephone" HeaderText="电话" />
                <asp:BoundField DataField="SalesManName" HeaderText="销售员" />
                <asp:BoundField DataField="LastActionTime" HeaderText="最后跟进" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:ImageButton ID="lbtnCollection" runat="server" ImageUrl="~/images/favourite.gif" AlternateText="收藏" ToolTip="收藏" CommandArgument='<%# Eval("Id") %>' OnClick="lbtnCollection_Click" />
                        <asp:ImageButton ID="imgShare" runat="server" ImageUrl="~/images/share.gif" AlternateText="共享" ToolTip="共享" OnClientClick='<%# "openDialog(\"ShareSalesMan.aspx?customerId=" + Eval("Id") + "\");return false;" %>' />
                        <asp:ImageButton ID="imgRss" runat="server" Visible="false" ImageUrl="~/images/shared.gif" AlternateText="已共享" ToolTip="已共享" OnClientClick='<%# "openDialog(\"MyShareList.aspx?sId=" + Eval("Id") + "\");return false;" %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="收藏">
                    <ItemTemplate><asp:ImageButton ID="lbtnCollection2" runat="server" ImageUrl="~/images/favourite.gif" AlternateText="收藏" ToolTip="收藏" CommandArgument='<%# Eval("Id") %>' OnClick="lbtnCollection_Click" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <uc1:Pagenation ID="pageCustomer" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
