<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddProduction.aspx.cs" Inherits="CRM.Production.AddProduction" %>
<%@ Register Src="~/Uploader/Uploader.ascx" TagName="Uploader" TagPrefix="uc1" %>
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
        <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClientClick="return Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <table class="form">
            <tr>
                <td>产品名称：</td>
                <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="Production" PropertyName="Name" ValueType="String" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入产品名称" Display="Dynamic" /></td>
                <td>产品类型：</td>
                <td><Agile:AgileDropDownList ID="ddlType" runat="server" ClassName="Production" PropertyName="Type" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>产品编号：</td>
                <td><Agile:AgileTextBox ID="txtCode" runat="server" ClassName="Production" PropertyName="Code" ValueType="String" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入产品编号" Display="Dynamic" /></td>
                <td>计量单位：</td>
                <td><Agile:AgileDropDownList ID="ddlUnit" runat="server" ClassName="Production" PropertyName="Unit" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>型号：</td>
                <td><Agile:AgileTextBox ID="txtModelNo" runat="server" ClassName="Production" PropertyName="ModelNo" ValueType="String" /></td>
                <td>货号：</td>
                <td><Agile:AgileTextBox ID="txtArtNo" runat="server" ClassName="Production" PropertyName="ArtNo" ValueType="String" /></td>
            </tr>
            <tr>
                <td>进价：</td>
                <td><Agile:AgileTextBox ID="txtPurchasePrice" runat="server" ClassName="Production" PropertyName="PurchasePrice" ValueType="Decimal" /></td>
                <td>数量：</td>
                <td><Agile:AgileTextBox ID="txtNumber" runat="server" ClassName="Production" PropertyName="Number" ValueType="Int" />
                    <asp:RegularExpressionValidator ID="validationProductionNum" runat="server" ControlToValidate="txtNumber" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>单价：</td>
                <td><Agile:AgileTextBox ID="txtPrice" runat="server" ClassName="Production" PropertyName="Price" ValueType="Decimal" />
                    <asp:RegularExpressionValidator ID="validationPrice" runat="server" ControlToValidate="txtPrice" Display="Dynamic" /></td>
                <td>图片：</td>
                <td><input type="image" id="img" runat="server" alt="图片" />
                    <uc1:Uploader ID="Uploader1" runat="server" />
                    <Agile:AgileLabel ID="txtPhoto" runat="server" ClassName="Production" PropertyName="Photo" ValueType="String" Visible="false" /></td>
            </tr>
            <tr>
                <td>描述：</td>
                <td colspan="3"><Agile:AgileTextArea ID="txtAreaDescription" runat="server" ClassName="Production" PropertyName="Description" ValueType="String" MaxLength="1000" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
