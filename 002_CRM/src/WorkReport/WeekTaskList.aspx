<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeekTaskList.aspx.cs" Inherits="CRM.WorkReport.WeekTaskList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>周报月报任务</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div>
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="分配任务" ToolTip="分配任务" OnClick="imgBtnSave_Click" />
                </div>
                <table id="tbSearch" runat="server" class="form">
                    <tr>
                        <td>任务名称：</td>
                        <td><asp:TextBox ID="txtTaskName" runat="server"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTaskName" ErrorMessage="请输入任务名称" Display="Dynamic">*</asp:RequiredFieldValidator></td>
                    </tr>
                    <tr>
                        <td>报表类型：</td>
                        <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged"></asp:DropDownList>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlType" ErrorMessage="请选择报表类型" Display="Dynamic">*</asp:RequiredFieldValidator></td>
                    </tr>
                    <tr>
                        <td>开始日期：</td>
                        <td><asp:TextBox ID="txtBeginDate" runat="server"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBeginDate" ErrorMessage="请输入开始日期" Display="Dynamic">*</asp:RequiredFieldValidator></td>
                    </tr>
                    <tr>
                        <td>结束日期：</td>
                        <td><asp:TextBox ID="txtEndDate" runat="server"></asp:TextBox>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEndDate" ErrorMessage="请输入结束日期" Display="Dynamic">*</asp:RequiredFieldValidator>
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtEndDate" ControlToCompare="txtBeginDate" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束日期不能早于开始日期" Display="Dynamic">*</asp:CompareValidator></td>
                    </tr>
                    <tr>
                        <td>汇报人：</td>
                        <td><asp:TextBox ID="txtSelectUser" runat="server"></asp:TextBox>
                            <asp:HiddenField ID="hfSelectUser" runat="server" />
                            <a href="javascript:void(0)" onclick="openDialog('WorkSelectUser.aspx', 400, 500);">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSelectUser" ErrorMessage="请选择汇报人" Display="Dynamic">*</asp:RequiredFieldValidator></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
