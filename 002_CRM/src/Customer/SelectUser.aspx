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
    <script type="text/javascript">
        // Hands the picked user to the opener: ?pick=idField,nameField (default the salesman fields).
        function pickUser(id, name) {
            var m = /[?&]pick=([^&]*)/.exec(location.search);
            var ids = (m ? decodeURIComponent(m[1]) : 'hfSalesMan,lblSalesMan').split(','), d = window.opener.document, e;
            for (var i = 0; i < ids.length; i++) {
                if ((e = d.getElementById(ids[i]))) {
                    var v = i == 0 ? id : name;
                    if (e.tagName == 'INPUT' || e.tagName == 'TEXTAREA') e.value = v; else e.innerHTML = v;
                }
            }
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div>姓名：<asp:TextBox ID="txtName" runat="server" /> 角色：<asp:DropDownList ID="ddlRole" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
    <asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false" PageSize="10">
        <Columns>
            <asp:BoundField DataField="Code" HeaderText="工号" />
            <asp:TemplateField HeaderText="姓名">
                <ItemTemplate><a href="javascript:void(0)" onclick='return pickUser(<%# Eval("Id") %>, this.textContent || this.innerText)'><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="RoleName" HeaderText="角色" />
        </Columns>
    </asp:GridView>
    <uc1:Pagenation ID="Pagenation2" runat="server" />
    </form>
</body>
</html>
