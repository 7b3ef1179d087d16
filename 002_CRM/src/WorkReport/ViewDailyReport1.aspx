<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewDailyReport1.aspx.cs" Inherits="CRM.WorkReport.ViewDailyReport1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看日报</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" ToolTip="修改" OnClick="imgBtnUpdate_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <table class="form">
            <tr><td>日期：</td><td><Agile:AgileLabel ID="lblDate" runat="server" ClassName="DailyReport" PropertyName="Date" ValueType="DateTime"></Agile:AgileLabel></td></tr>
            <tr><td>技术学习：</td><td><Agile:AgileLabel ID="lblTechStudy" runat="server" ClassName="DailyReport" PropertyName="TechStudy"></Agile:AgileLabel></td></tr>
            <tr><td>业务学习：</td><td><Agile:AgileLabel ID="lblBizStudy" runat="server" ClassName="DailyReport" PropertyName="BizStudy"></Agile:AgileLabel></td></tr>
            <tr><td>客户开发：</td><td><Agile:AgileLabel ID="lblCstDev" runat="server" ClassName="DailyReport" PropertyName="CstDev"></Agile:AgileLabel></td></tr>
            <tr id="mangerIdea" runat="server"><td runat="server">主管意见：</td><td runat="server"><Agile:AgileLabel ID="lblSuggestion" runat="server" ClassName="DailyReport" PropertyName="Suggestion"></Agile:AgileLabel></td></tr>
            <tr id="Tr1" runat="server"><td runat="server">状态：</td><td runat="server"><Agile:AgileLabel ID="lblStatus" runat="server" ClassName="DailyReport" PropertyName="Status" ValueType="Int"></Agile:AgileLabel></td></tr>
        </table>
    </form>
</body>
</html>
