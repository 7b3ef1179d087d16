<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewProduction.aspx.cs" Inherits="CRM.Production.ViewProduction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看产品</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="Production" PropertyName="Id" ValueType="Int" />
        <table class="form">
            <tr>
                <td>产品名称：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="Production" PropertyName="Name" /></td>
                <td>产品类型：</td><td><Agile:AgileLabel ID="lblType" runat="server" ClassName="Production" PropertyName="Type" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>产品编号：</td><td><Agile:AgileLabel ID="lblCode" runat="server" ClassName="Production" PropertyName="Code" /></td>
                <td>计量单位：</td><td><Agile:AgileLabel ID="lblUnit" runat="server" ClassName="Production" PropertyName="Unit" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>型号：</td><td><Agile:AgileLabel ID="lblModelNo" runat="server" ClassName="Production" PropertyName="ModelNo" /></td>
                <td>货号：</td><td><Agile:AgileLabel ID="lblArtNo" runat="server" ClassName="Production" PropertyName="ArtNo" /></td>
            </tr>
            <tr>
                <td>进价：</td><td><Agile:AgileLabel ID="lblPurchasePrice" runat="server" ClassName="Production" PropertyName="PurchasePrice" /></td>
                <td>数量：</td><td><Agile:AgileLabel ID="lblNumber" runat="server" ClassName="Production" PropertyName="Number" /></td>
            </tr>
            <tr>
                <td>单价：</td><td><Agile:AgileLabel ID="lblPrice" runat="server" ClassName="Production" PropertyName="Price" /></td>
                <td>图片：</td><td><asp:Image ID="img" runat="server" AlternateText="图片" />
                    <Agile:AgileLabel ID="lblPhoto" runat="server" ClassName="Production" PropertyName="Photo" Visible="false" /></td>
            </tr>
            <tr>
                <td>描述：</td><td colspan="3"><Agile:AgileLabel ID="lblDescription" runat="server" ClassName="Production" PropertyName="Description" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
