<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewInquery.aspx.cs" Inherits="CRM.Care.ViewInquery" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看客户咨询</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="编辑" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <table class="form">
            <tr>
                <td>咨询类型：</td><td><Agile:AgileLabel ID="lblType" runat="server" ClassName="Inquery" PropertyName="Type" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>标题：</td><td><Agile:AgileLabel ID="lblTitle" runat="server" ClassName="Inquery" PropertyName="Title" /></td>
            </tr>
            <tr>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomer" runat="server" ClassName="Inquery" PropertyName="Customer" /></td>
                <td>咨询人：</td><td><Agile:AgileLabel ID="lblInqueryPerson" runat="server" ClassName="Inquery" PropertyName="InqueryPerson" /></td>
            </tr>
            <tr>
                <td>联系方式：</td><td><Agile:AgileLabel ID="lblContactWay" runat="server" ClassName="Inquery" PropertyName="ContactWay" /></td>
                <td>咨询方式：</td><td><Agile:AgileLabel ID="lblInqueryWay" runat="server" ClassName="Inquery" PropertyName="InqueryWay" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>咨询时间：</td><td><Agile:AgileLabel ID="lblInqueryTime" runat="server" ClassName="Inquery" PropertyName="InqueryTime" /></td>
                <td>状态：</td><td><Agile:AgileLabel ID="lblStatus" runat="server" ClassName="Inquery" PropertyName="Status" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>内容：</td><td colspan="3"><Agile:AgileLabel ID="lblSummary" runat="server" ClassName="Inquery" PropertyName="Summary" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
