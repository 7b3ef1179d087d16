<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddProduction.aspx.cs" Inherits="CRM.SystManagement.AddProduction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增产品</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr>
                <td>产品名称：</td><td><Agile:AgileTextBox ID="txtName" runat="server" /></td>
                <td>产品类型：</td><td><Agile:AgileDropDownList ID="ddlType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>产品编号：</td><td><Agile:AgileTextBox ID="txtCode" runat="server" /></td>
                <td>计量单位：</td><td><Agile:AgileDropDownList ID="ddlUnit" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>型号：</td><td><Agile:AgileTextBox ID="txtModelNo" runat="server" /></td>
                <td>货号：</td><td><Agile:AgileTextBox ID="txtArtNo" runat="server" /></td>
            </tr>
            <tr>
                <td>进价：</td><td><Agile:AgileTextBox ID="txtPurchasePrice" runat="server" /></td>
                <td>数量：</td><td><Agile:AgileTextBox ID="txtNumber" runat="server" />
                    <asp:RegularExpressionValidator ID="validationProductionNum" runat="server" ControlToValidate="txtNumber" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>单价：</td><td><Agile:AgileTextBox ID="txtPrice" runat="server" />
                    <asp:RegularExpressionValidator ID="validationPrice" runat="server" ControlToValidate="txtPrice" Display="Dynamic" /></td>
                <td>图片：</td><td><Agile:AgileTextBox ID="txtPhoto" runat="server" /></td>
            </tr>
            <tr>
                <td>描述：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaDescription" runat="server" MaxLength="1000" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
