<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonthReportDetail.aspx.cs" Inherits="CRM.WorkReport.MonthReportDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>填写月报</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="提交" ToolTip="提交" OnClick="imgBtnSave_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <Agile:AgileHiddenField ID="hfUserId" runat="server" />
        <asp:HiddenField ID="hfRptId" runat="server" />
        <table class="form">
            <tr><td>汇报人：</td><td><asp:Label ID="lblUserName" runat="server"></asp:Label></td></tr>
            <tr><td>技术学习：</td><td><Agile:AgileTextArea ID="txtAreaTechStudy" runat="server" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>业务学习：</td><td><Agile:AgileTextArea ID="txtAreaBizStudy" runat="server" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>客户开发：</td><td><Agile:AgileTextArea ID="txtAreaCstDev" runat="server" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>主要工作：</td><td><Agile:AgileTextArea ID="txtAreaPrimaryWork" runat="server" MaxLength="2000"></Agile:AgileTextArea></td></tr>
            <tr><td>需要支持：</td><td><Agile:AgileTextArea ID="txtAreaNeedSupport" runat="server" MaxLength="2000"></Agile:AgileTextArea></td></tr>
        </table>
    </form>
</body>
</html>
