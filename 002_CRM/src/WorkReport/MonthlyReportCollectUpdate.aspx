<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonthlyReportCollectUpdate.aspx.cs" Inherits="CRM.WorkReport.MonthlyReportCollectUpdate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>修改汇总</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" ToolTip="保存" OnClick="imgBtnSave_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" CausesValidation="false" />
        </div>
        <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="MonthlyReport" PropertyName="Id" ValueType="Int" />
        <table class="form">
            <tr><td>汇总人：</td><td><asp:Label ID="Lab_Name" runat="server"></asp:Label></td><td>角色：</td><td><asp:Label ID="Lab_Role" runat="server"></asp:Label></td></tr>
            <tr><td>开始日期：</td><td><Agile:AgileTextBox ID="txtStartDate" runat="server" ClassName="MonthlyReport" PropertyName="StartDate" ValueType="DateTime"></Agile:AgileTextBox></td>
                <td>结束日期：</td><td><Agile:AgileTextBox ID="txtEndDate" runat="server" ClassName="MonthlyReport" PropertyName="EndDate" ValueType="DateTime"></Agile:AgileTextBox>
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtEndDate" ControlToCompare="txtStartDate" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束日期不能早于开始日期">*</asp:CompareValidator></td></tr>
            <tr><td>本月工作：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaContent" runat="server" ClassName="MonthlyReport" PropertyName="Content" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>下月计划：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaPlans" runat="server" ClassName="MonthlyReport" PropertyName="Plans" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>需要支持：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaSuport" runat="server" ClassName="MonthlyReport" PropertyName="Suport" MaxLength="4000"></Agile:AgileTextArea></td></tr>
        </table>
        <table class="form">
            <tr><th>员工</th><th>技术学习</th><th>业务学习</th><th>客户开发</th><th>主要工作</th><th>需要支持</th><th>主管意见</th><th>状态</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("Name") %></td><td><%# Eval("TechStudy") %></td><td><%# Eval("BizStudy") %></td><td><%# Eval("CstDev") %></td>
                        <td><%# Eval("PrimaryWork") %></td><td><%# Eval("NeedSupport") %></td><td><%# Eval("Suggestion") %></td><td><%# Eval("StatusName") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <table class="form">
            <tr><td>公开需求：</td><td><Agile:AgileTextArea ID="txtAreaNeedPublic" runat="server" ClassName="MonthlyReport" PropertyName="NeedPublic" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>部门经理意见：</td><td><Agile:AgileTextArea ID="txtAreaDepartmentManagerSuggestion" runat="server" ClassName="MonthlyReport" PropertyName="DepartmentManagerSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>总经理意见：</td><td><Agile:AgileTextArea ID="txtAreaManagerSuggestion" runat="server" ClassName="MonthlyReport" PropertyName="ManagerSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>其他意见：</td><td><Agile:AgileTextArea ID="txtAreaOtherSuggestion" runat="server" ClassName="MonthlyReport" PropertyName="OtherSuggestion" MaxLength="4000"></Agile:AgileTextArea></td></tr>
            <tr><td>备注：</td><td><Agile:AgileTextArea ID="txtAreaRemark" runat="server" ClassName="MonthlyReport" PropertyName="Remark" MaxLength="4000"></Agile:AgileTextArea></td></tr>
        </table>
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
    </form>
</body>
</html>
