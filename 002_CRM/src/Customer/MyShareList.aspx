<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyShareList.aspx.cs" Inherits="CRM.Customer.MyShareList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的共享</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:GridView ID="gvShare" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:BoundField DataField="CustomerName" HeaderText="客户名称" />
            <asp:BoundField DataField="SharedToName" HeaderText="共享给" />
            <asp:BoundField DataField="SharedByName" HeaderText="共享人" />
            <asp:BoundField DataField="SharedTime" HeaderText="共享时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            <asp:TemplateField HeaderText="查看">
                <ItemTemplate><a href='ViewCustomer.aspx?id=<%# Eval("Customer") %>&amp;all=s' target="_blank">查看客户</a></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate><asp:LinkButton ID="lbtnCancel" runat="server" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('确定取消共享吗？');" OnClick="lbtnCancel_Click">取消共享</asp:LinkButton></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="pageShare" runat="server" />
    </form>
</body>
</html>
