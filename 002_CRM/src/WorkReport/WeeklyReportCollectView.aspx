<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeeklyReportCollectView.aspx.cs" Inherits="CRM.WorkReport.WeeklyReportCollectView" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看汇总</title>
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
        <Agile:AgileHiddenField ID="hfId" runat="server" />
        <table class="form">
            <tr><td>汇总人：</td><td><asp:Label ID="Lab_Name" runat="server"></asp:Label></td><td>角色：</td><td><asp:Label ID="Lab_Role" runat="server"></asp:Label></td></tr>
            <tr><td>开始日期：</td><td><asp:Label ID="Lab_StartDate" runat="server"></asp:Label></td><td>结束日期：</td><td><asp:Label ID="Lab_EndDate" runat="server"></asp:Label></td></tr>
            <tr><td>本周工作：</td><td colspan="3"><Agile:AgileLabel ID="lblAreaContent" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>下周计划：</td><td colspan="3"><Agile:AgileLabel ID="lblAreaPlans" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>需要支持：</td><td colspan="3"><Agile:AgileLabel ID="lblAreaSuport" runat="server"></Agile:AgileLabel></td></tr>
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
            <tr><td>公开需求：</td><td><Agile:AgileLabel ID="lblAreaNeedPublic" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>部门经理意见：</td><td><Agile:AgileLabel ID="lblAreaDepartmentManagerSuggestion" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>总经理意见：</td><td><Agile:AgileLabel ID="lblAreaManagerSuggestion" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>其他意见：</td><td><Agile:AgileLabel ID="lblAreaOtherSuggestion" runat="server"></Agile:AgileLabel></td></tr>
            <tr><td>备注：</td><td><Agile:AgileLabel ID="lblAreaRemark" runat="server"></Agile:AgileLabel></td></tr>
        </table>
    </form>
</body>
</html>
