<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportAddtask.aspx.cs" Inherits="CRM.WorkReport.ReportAddtask" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加任务</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <Agile:AgileTextBox ID="txtStartDate" runat="server" Visible="false" ClassName="Task" PropertyName="StartDate" ValueType="DateTime"></Agile:AgileTextBox>
        <Agile:AgileTextBox ID="txtEndDate" runat="server" Visible="false" ClassName="Task" PropertyName="EndDate" ValueType="DateTime"></Agile:AgileTextBox>
        <Agile:AgileTextBox ID="txtRptType" runat="server" Visible="false" ClassName="Task" PropertyName="RptType" ValueType="Int"></Agile:AgileTextBox>
        <Agile:AgileTextBox ID="txtUserId" runat="server" Visible="false" ClassName="Task" PropertyName="UserId" ValueType="Int"></Agile:AgileTextBox>
        <Agile:AgileTextBox ID="txtWeekNum" runat="server" Visible="false" ClassName="Task" PropertyName="WeekNum" ValueType="Int"></Agile:AgileTextBox>
        <Agile:AgileTextBox ID="txtRptId" runat="server" Visible="false" ClassName="Task" PropertyName="RptId" ValueType="Int"></Agile:AgileTextBox>
        <div>为该员工添加汇报任务？</div>
        <div>
            <asp:Button ID="btn_Ok" runat="server" Text="确定" OnClick="btn_Ok_Click" />
            <asp:Button ID="btn_Cancel" runat="server" Text="取消" OnClientClick="window.close();return false;" />
        </div>
    </form>
</body>
</html>
