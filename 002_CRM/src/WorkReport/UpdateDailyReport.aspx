<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewDailyReport.aspx.cs" Inherits="CRM.WorkReport.ViewDailyReport" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改日报</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/submit.gif" AlternateText="重新提交" ToolTip="重新提交" OnClick="imgBtnSave_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <table class="form">
            <tr><td>日期：</td><td><Agile:AgileLabel ID="lblDate" runat="server" ClassName="DailyReport" PropertyName="Date" ValueType="DateTime"></Agile:AgileLabel></td></tr>
            <tr><td>技术学习：</td><td><Agile:AgileTextArea ID="txtTechStudy" runat="server" ClassName="DailyReport" PropertyName="TechStudy" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>业务学习：</td><td><Agile:AgileTextArea ID="txtBizStudy" runat="server" ClassName="DailyReport" PropertyName="BizStudy" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>客户开发：</td><td><Agile:AgileTextArea ID="txtCstDev" runat="server" ClassName="DailyReport" PropertyName="CstDev" MaxLength="2000"></Agile:AgileTextArea></td></tr>
        </table>
    </form>
</body>
</html>
