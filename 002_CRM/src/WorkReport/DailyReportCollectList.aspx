<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DailyReportCollectList.aspx.cs" Inherits="CRM.WorkReport.DailyReportCollectList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>日报审核</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Opens the return popup; once it is closed the button posts back to show the new state.
        function openBack(btn, url) {
            if (btn.backDone) return true;
            var w = openDialog(url, 500, 300);
            var t = setInterval(function () { if (w.closed) { clearInterval(t); btn.backDone = true; btn.click(); } }, 500);
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div>
            <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存意见" ToolTip="保存意见" OnClick="imgBtnAdd_Click" />
            <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/submit.gif" AlternateText="审核通过" ToolTip="审核通过" OnClick="imgBtnUpdate_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div>日期：<asp:Label ID="lblTitle" runat="server"></asp:Label></div>
                <table class="form">
                    <tr><th>员工</th><th>技术学习</th><th>业务学习</th><th>客户开发</th><th>状态</th><th>主管意见</th><th></th></tr>
                    <asp:Repeater ID="rptDailyGrid" runat="server">
                        <ItemTemplate>
                            <tr>
                                <td><%# Eval("Name") %></td>
                                <td><%# Eval("TechStudy") %></td>
                                <td><%# Eval("BizStudy") %></td>
                                <td><%# Eval("CstDev") %></td>
                                <td><%# Eval("StatusName") %><asp:Label ID="lblStatus" runat="server" Text="(已退回)" Visible='<%# ShowlblStatus(Eval("rptId").ToString(), Eval("StatusName").ToString()) %>'></asp:Label></td>
                                <td>
                                    <asp:TextBox ID="txtSuggestion" runat="server" TextMode="MultiLine" Text='<%# Eval("Suggestion") %>' Visible='<%# Showtxt(Eval("rptId").ToString(), Eval("StatusName").ToString()) %>'></asp:TextBox>
                                    <asp:Label ID="lblSuggestion" runat="server" Text='<%# Eval("Suggestion") %>' Visible='<%# showlbl() %>'></asp:Label>
                                </td>
                                <td><asp:ImageButton ID="btnBack" runat="server" ImageUrl="~/images/back.png" AlternateText="退回" ToolTip="退回" Visible='<%# Show(Eval("rptId").ToString(), Eval("StatusName").ToString()) %>' OnClientClick='<%# String.Format("return openBack(this, \"WeeklyReportBack.aspx?rptDay=1&RptId={0}\");", Eval("rptId")) %>' OnClick="btnBack_click" /></td>
                            </tr>
                        </ItemTemplate>
                    </asp:Repeater>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
