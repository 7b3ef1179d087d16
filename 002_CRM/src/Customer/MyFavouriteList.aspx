<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyFavouriteList.aspx.cs" Inherits="CRM.Customer.MyFavouriteList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的收藏</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:GridView ID="gvFavourite" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:BoundField DataField="Code" HeaderText="客户编号" />
            <asp:TemplateField HeaderText="客户名称">
                <ItemTemplate><a href='ViewCustomer.aspx?id=<%# Eval("CustomerId") %>' target="_blank"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Telephone" HeaderText="电话" />
            <asp:BoundField DataField="SalesManName" HeaderText="销售员" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><asp:LinkButton ID="lbtnCancel" runat="server" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定取消收藏吗？');" OnClick="lbtnCancel_Click">取消收藏</asp:LinkButton></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="pageFavourite" runat="server" />
    </form>
</body>
</html>
