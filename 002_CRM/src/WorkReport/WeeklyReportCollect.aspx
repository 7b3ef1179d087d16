<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeeklyReportCollect.aspx.cs" Inherits="CRM.WorkReport.WeeklyReportCollect" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>周报汇总</title>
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
        <div>
            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" ToolTip="保存" OnClick="imgBtnSave_Click" />
            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnUpdate" runat="server" ImageUrl="~/images/submit.gif" AlternateText="提交" ToolTip="提交" OnClick="imgBtnUpdate_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" CausesValidation="false" />
        </div>
        <%-- Values of a task added for an employee; bound to the report's own properties ahead of
             the report's fields, which are read after them and win. --%>
        <asp:TextBox ID="txtStart" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtEnd" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtRptType" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtUserId" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtName" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtSuggestions" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtWeekNum" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtRptId" runat="server" Visible="false"></asp:TextBox>
        <asp:TextBox ID="txtStatus" runat="server" Visible="false"></asp:TextBox>
        <Agile:AgileHiddenField ID="ReportId" runat="server" ClassName="WeeklyReport" PropertyName="Id" ValueType="Int" />
        <Agile:AgileHiddenField ID="hfReportId" runat="server" ClassName="WeeklyReport" PropertyName="Id" ValueType="Int" />
        <asp:HiddenField ID="hfId" runat="server" />
        <asp:HiddenField ID="hfUsersId" runat="server" />
        <table class="form">
            <tr><td>汇总人：</td><td><asp:Label ID="Lab_Name" runat="server"></asp:Label></td><td>角色：</td><td><asp:Label ID="Lab_Role" runat="server"></asp:Label></td></tr>
            <tr><td>开始日期：</td><td><Agile:AgileTextBox ID="txtStartDate" runat="server" ClassName="WeeklyReport" PropertyName="StartDate" ValueType="DateTime"></Agile:AgileTextBox></td>
                <td>结束日期：</td><td><Agile:AgileTextBox ID="txtEndDate" runat="server" ClassName="WeeklyReport" PropertyName="EndDate" ValueType="DateTime"></Agile:AgileTextBox>
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtEndDate" ControlToCompare="txtStartDate" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束日期不能早于开始日期">*</asp:CompareValidator></td></tr>
            <tr><td>本周工作：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaContent" runat="server" ClassName="WeeklyReport" PropertyName="Content" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>下周计划：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaPlans" runat="server" ClassName="WeeklyReport" PropertyName="Plans" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>需要支持：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaSuport" runat="server" ClassName="WeeklyReport" PropertyName="Suport" MaxLength="4000"></Agile:AgileTextArea></td></tr>
        </table>
        <table class="form">
            <tr><th>员工</th><th>周报</th><th>主管意见</th><th></th></tr>
            <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound" OnItemCommand="Repeater1_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("Name") %>
                            <asp:HiddenField ID="hfUserId" runat="server" Value='<%# Eval("UserId") %>' />
                            <asp:HiddenField ID="hfReport" runat="server" Value='<%# Eval("ReportId") %>' />
                            <asp:HiddenField ID="MonthlyReportDetailId" runat="server" Value='<%# Eval("Id") %>' /></td>
                        <td><asp:PlaceHolder ID="phDetail" runat="server" Visible='<%# Show(Eval("Id").ToString()) %>'>
                            技术学习：<%# Eval("TechStudy") %><br />业务学习：<%# Eval("BizStudy") %><br />客户开发：<%# Eval("CstDev") %><br />
                            主要工作：<%# Eval("PrimaryWork") %><br />需要支持：<%# Eval("NeedSupport") %><br />状态：<%# Eval("StatusName") %></asp:PlaceHolder></td>
                        <td><asp:TextBox ID="txtSuggestion" runat="server" TextMode="MultiLine" Text='<%# Eval("Suggestion") %>' Visible='<%# Show(Eval("Id").ToString()) %>'></asp:TextBox> <%# ShowBackFormart(Eval("Status").ToString()) %></td>
                        <td><asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="Btn_Add" runat="server" ImageUrl='<%# ChanageImage(Eval("ReportId").ToString()) %>' AlternateText='<%# Showtitle(Eval("ReportId").ToString()) %>' ToolTip='<%# Showtitle(Eval("ReportId").ToString()) %>' CssClass='<%# ChangeCssClass(Eval("ReportId").ToString()) %>' OnClick="Btn_Add_Click" />
                            <asp:ImageButton ID="Btn_Back" runat="server" ImageUrl='<%# ChanageImage(Eval("ReportId").ToString()) %>' AlternateText='<%# Showtitle(Eval("ReportId").ToString()) %>' ToolTip='<%# Showtitle(Eval("ReportId").ToString()) %>' CssClass='<%# ChangeCssClass(Eval("ReportId").ToString()) %>' CausesValidation="false"
                                OnClientClick='<%# String.Format("return openBack(this, \"WeeklyReportBack.aspx?id={0}&RptId={1}&startime={2:yyyy-MM-dd}&endtime={3:yyyy-MM-dd}\");", Eval("UserId"), Eval("RptId"), Eval("StartDate"), Eval("EndDate")) %>' OnClick="Btn_Back_Click" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <table class="form">
            <tr><td>公开需求：</td><td><Agile:AgileTextArea ID="txtAreaNeedPublic" runat="server" ClassName="WeeklyReport" PropertyName="NeedPublic" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>部门经理意见：</td><td><Agile:AgileTextArea ID="txtAreaDepartmentManagerSuggestion" runat="server" ClassName="WeeklyReport" PropertyName="DepartmentManagerSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>总经理意见：</td><td><Agile:AgileTextArea ID="txtAreaManagerSuggestion" runat="server" ClassName="WeeklyReport" PropertyName="ManagerSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>其他意见：</td><td><Agile:AgileTextArea ID="txtAreaOtherSuggestion" runat="server" ClassName="WeeklyReport" PropertyName="OtherSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>备注：</td><td><Agile:AgileTextArea ID="txtAreaRemark" runat="server" ClassName="WeeklyReport" PropertyName="Remark" MaxLength="4000"></Agile:AgileTextArea></td></tr>
        </table>
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
        <asp:Button ID="CheckTask" runat="server" Text="检查任务" OnClick="Add_Task_Click" CausesValidation="false" />
    </form>
</body>
</html>
