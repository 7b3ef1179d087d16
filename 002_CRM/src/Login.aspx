<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CRM.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户关系管理系统 - 登录</title>
    <link href="css/Style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
        <table class="form">
            <tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td></tr>
            <tr><td>密　码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:ImageButton ID="imgBtnLogin" runat="server" ImageUrl="~/images/login.gif" AlternateText="登录" OnClick="imgBtnLogin_Click" /></td></tr>
            <tr><td></td><td><asp:Label ID="lblMsg" runat="server" ForeColor="Red"></asp:Label></td></tr>
        </table>
    </form>
</body>
</html>
