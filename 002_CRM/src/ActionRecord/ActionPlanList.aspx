<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActionPlanList.aspx.cs" Inherits="CRM.ActionRecord.ActionPlanList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>行动计划</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增行动计划" CausesValidation="false" OnClick="imgBtnAdd_Click" />
        <table id="tbSearch" runat="server" class="form">
            <tr>
                <td>行动名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td>
                <td>客户：</td>
                <td><asp:TextBox ID="txtCustomer" runat="server" ReadOnly="true"></asp:TextBox>
                    <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCName,txtCustomer'); return false;">选择</a>
                    <asp:HiddenField ID="hfCustomerId" runat="server" />
                    <asp:HiddenField ID="hfCName" runat="server" /></td>
            </tr>
            <tr>
                <td>行动时间：</td>
                <td><asp:TextBox ID="txtBeginDate" runat="server"></asp:TextBox> 至 <asp:TextBox ID="txtEndDate" runat="server"></asp:TextBox></td>
                <td>行动类型：</td>
                <td><Agile:AgileDropDownList ID="ddlActionType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                    行动方式：<Agile:AgileDropDownList ID="ddlActionWay" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr><td></td><td colspan="3"><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
        </table>
        <asp:GridView ID="gvActionPlan" runat="server" AutoGenerateColumns="false" EmptyDataText="没有行动计划">
            <Columns>
                <asp:TemplateField HeaderText="行动名称">
                    <ItemTemplate>
                        <asp:HyperLink ID="lnkView" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %>' NavigateUrl='<%# "ViewActionPlan.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                <asp:BoundField DataField="ContactName" HeaderText="联系人" />
                <asp:BoundField DataField="ActionTime" HeaderText="行动时间" />
                <asp:BoundField DataField="ActionTypeName" HeaderText="行动类型" />
                <asp:BoundField DataField="ActionWayName" HeaderText="行动方式" />
                <asp:BoundField DataField="ChargePersonName" HeaderText="负责人" />
            </Columns>
        </asp:GridView>
        <uc1:Pagenation ID="pageActionPlan" runat="server" />
    </form>
</body>
</html>
