<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeeklyReportBack.aspx.cs" Inherits="CRM.WorkReport.WeeklyReportBack" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>退回</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>退回原因：</div>
        <div><Agile:AgileTextArea ID="txtAreaReason" runat="server" MaxLength="500"></Agile:AgileTextArea></div>
        <div>
            <asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
            <asp:Button ID="Cancel" runat="server" Text="取消" OnClientClick="window.close();return false;" />
        </div>
    </form>
</body>
</html>
