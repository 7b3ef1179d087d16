<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectUser.aspx.cs" Inherits="CRM.Customer.SelectUser" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择销售员</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <div>姓名：<asp:TextBox ID="txtName" runat="server" /> 角色：<asp:DropDownList ID="ddlRole" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
    <asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:BoundField DataField="Code" HeaderText="工号" />
            <asp:TemplateField HeaderText="姓名">
                <ItemTemplate><a href="javascript:void(0)" onclick='return pickBack(<%# Eval("Id") %>, this.textContent || this.innerText, &quot;hfSalesMan,lblSalesMan&quot;)'><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="RoleName" HeaderText="角色" />
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="Pagenation2" runat="server" />
    </form>
</body>
</html>
