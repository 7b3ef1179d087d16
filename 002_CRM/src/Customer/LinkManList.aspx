<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LinkManList.aspx.cs" Inherits="CRM.Customer.LinkManList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>联系人</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增联系人" ToolTip="新增联系人" OnClick="imgBtnAdd_Click" />
    <% if (Request.QueryString["cstId"] == null) { %>
    <a href="javascript:void(0)" onclick="var f = document.getElementById('filter'); f.style.display = f.style.display == 'none' ? '' : 'none';">高级搜索</a>
    <% } %>
    <div id="filter">
        <table class="form">
            <tr>
                <td>客户：</td><td><asp:TextBox ID="txtCustomer" runat="server" ReadOnly="true" /><asp:HiddenField ID="hfCustomer" runat="server" /><asp:HiddenField ID="hfCstName" runat="server" />
                    <a href="javascript:void(0)" onclick="openDialog('CustomerList.aspx?pick=hfCustomer,txtCustomer,hfCstName');">选择</a>
                    <a href="javascript:void(0)" onclick="document.getElementById('hfCustomer').value = document.getElementById('txtCustomer').value = document.getElementById('hfCstName').value = '';">清除</a></td>
                <td>性别：</td><td><asp:RadioButtonList ID="rblGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="" Selected="True">全部</asp:ListItem><asp:ListItem Value="True">男</asp:ListItem><asp:ListItem Value="False">女</asp:ListItem></asp:RadioButtonList></td>
                <td>主联系人：</td><td><asp:RadioButtonList ID="rblIsPrimary" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="" Selected="True">全部</asp:ListItem><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td>状态：</td><td><Agile:AgileDropDownList ID="ddlStatus" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>综合能力：</td><td><Agile:AgileDropDownList ID="ddlCapacity" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>关系：</td><td><Agile:AgileDropDownList ID="ddlRelationship" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>重要程度：</td><td><Agile:AgileDropDownList ID="ddlImportance" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>权限权力：</td><td><Agile:AgileDropDownList ID="ddlPower" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>生日：</td><td><asp:TextBox ID="txtFrom" runat="server" /> 至 <asp:TextBox ID="txtTo" runat="server" /></td>
            </tr>
            <tr>
                <td>关键字：</td><td colspan="5"><asp:DropDownList ID="ddlKeyword" runat="server" /> <asp:TextBox ID="txtKeyword" runat="server" />
                    <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td>
            </tr>
        </table>
    </div>
    <asp:GridView ID="gvLinkMan" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:TemplateField HeaderText="姓名">
                <ItemTemplate><asp:HyperLink ID="hlName" runat="server" NavigateUrl='<%# "ViewLinkMan.aspx?id=" + Eval("Id") + Request.Url.Query.Replace("?", "&") %>' Text='<%# HttpUtility.HtmlEncode(Eval("Name")) %>' onclick='<%# "return pickBack(" + Eval("Id") + ", this.textContent || this.innerText);" %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="GenderName" HeaderText="性别" />
            <asp:BoundField DataField="CustomerName" HeaderText="客户" />
            <asp:BoundField DataField="Position" HeaderText="职位" />
            <asp:BoundField DataField="Telephone" HeaderText="电话" />
            <asp:BoundField DataField="Mobile" HeaderText="手机" />
            <asp:BoundField DataField="Email" HeaderText="邮箱" />
            <asp:BoundField DataField="IsPrimaryName" HeaderText="主联系人" />
            <asp:BoundField DataField="StatusName" HeaderText="状态" />
            <asp:BoundField DataField="SalesManName" HeaderText="销售员" />
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="Pagenation1" runat="server" />
    </form>
</body>
</html>
