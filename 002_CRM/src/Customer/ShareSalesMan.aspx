<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShareSalesMan.aspx.cs" Inherits="CRM.Customer.ShareSalesMan" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>共享客户</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div>姓名：<asp:TextBox ID="txtName" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
    <asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:BoundField DataField="Code" HeaderText="工号" />
            <asp:BoundField DataField="Name" HeaderText="姓名" />
            <asp:BoundField DataField="RoleName" HeaderText="角色" />
            <asp:TemplateField HeaderText="共享">
                <ItemTemplate><asp:ImageButton ID="lbtnCollection" runat="server" ImageUrl="~/images/share.gif" AlternateText="共享" ToolTip="共享" CommandArgument='<%# Eval("Id") %>' OnClick="lbtnCollection_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="Pagenation2" runat="server" />
    </form>
</body>
</html>
