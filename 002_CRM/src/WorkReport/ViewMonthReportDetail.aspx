<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewMonthReportDetail.aspx.cs" Inherits="CRM.WorkReport.ViewMonthReportDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看月报</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <table class="form">
            <tr><td>技术学习：</td><td><Agile:AgileLabel ID="lblTechStudy" runat="server" ClassName="MonthlyReportDetail" PropertyName="TechStudy"></Agile:AgileLabel></td></tr>
            <tr><td>业务学习：</td><td><Agile:AgileLabel ID="lblBizStudy" runat="server" ClassName="MonthlyReportDetail" PropertyName="BizStudy"></Agile:AgileLabel></td></tr>
            <tr><td>客户开发：</td><td><Agile:AgileLabel ID="lblCstDev" runat="server" ClassName="MonthlyReportDetail" PropertyName="CstDev"></Agile:AgileLabel></td></tr>
            <tr id="mangerIdea" runat="server"><td runat="server">主要工作：</td><td runat="server"><Agile:AgileLabel ID="lblPrimaryWork" runat="server" ClassName="MonthlyReportDetail" PropertyName="PrimaryWork"></Agile:AgileLabel></td></tr>
            <tr id="Tr2" runat="server"><td runat="server">需要支持：</td><td runat="server"><Agile:AgileLabel ID="lblNeedSupport" runat="server" ClassName="MonthlyReportDetail" PropertyName="NeedSupport"></Agile:AgileLabel></td></tr>
            <tr id="Tr1" runat="server"><td runat="server">状态：</td><td runat="server"><Agile:AgileLabel ID="lblStatus" runat="server" ClassName="MonthlyReportDetail" PropertyName="Status" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id"></Agile:AgileLabel></td></tr>
        </table>
    </form>
</body>
</html>
