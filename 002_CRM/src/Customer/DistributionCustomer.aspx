<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DistributionCustomer.aspx.cs" Inherits="CRM.Customer.DistributionCustomer" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>分配客户</title>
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
            <asp:TemplateField HeaderText="分配">
                <ItemTemplate><asp:ImageButton ID="lbtnCollection" runat="server" ImageUrl="~/images/distribution.gif" AlternateText="分配" ToolTip="分配" CommandArgument='<%# Eval("Id") %>' OnClick="lbtnCollection_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="Pagenation2" runat="server" />
    </form>
</body>
</html>
