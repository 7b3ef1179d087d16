<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FlowHistoryList.aspx.cs" Inherits="CRM.WorkReport.FlowHistoryList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>流程历史</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div>流程历史</div>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvCarePlan" runat="server"></asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
