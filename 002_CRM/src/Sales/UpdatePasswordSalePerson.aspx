<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdatePasswordSalePerson.aspx.cs" Inherits="CRM.Sales.UpdatePasswordSalePerson" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClientClick="return Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <Agile:AgileHiddenField ID="hfId" runat="server" />
        <table class="form">
            <tr>
                <td>原密码：</td>
                <td><asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" />
                    <Agile:AgileTextBox ID="hfPassword" runat="server" Visible="false" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPassword" ErrorMessage="请输入原密码" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>新密码：</td>
                <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入新密码" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>确认密码：</td>
                <td><asp:TextBox ID="txtRePassword" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRePassword" ErrorMessage="请再次输入新密码" Display="Dynamic" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtRePassword" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
