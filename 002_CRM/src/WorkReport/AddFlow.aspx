<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddFlow.aspx.cs" Inherits="CRM.WorkReport.AddFlow" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>添加流程</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Role picker of a step: opens RoleList.aspx?chkRole=ids@names, which calls SetRole back.
        function ChooseRoles() {
            openDialog('../SystManagement/RoleList.aspx?chkRole=' + encodeURIComponent(document.getElementById('hfRoleList').value + '@' + document.getElementById('txtRoleList').value), 600, 450);
        }
        function SetRole(ids, names) {
            document.getElementById('hfRoleList').value = ids == '' ? '' : ids.replace(/s/g, '') + ';';
            document.getElementById('txtRoleList').value = names;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('flow');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" ValidationGroup="flow" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>流程名称：</td>
                        <td><Agile:AgileTextBox ID="txtFlowName" runat="server" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFlowName" ErrorMessage="请输入流程名称" ValidationGroup="flow">*</asp:RequiredFieldValidator></td>
                        <td>步骤数：</td>
                        <td><Agile:AgileTextBox ID="txtStepNum" runat="server" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtStepNum" ErrorMessage="请输入步骤数" ValidationGroup="flow">*</asp:RequiredFieldValidator></td>
                    </tr>
                    <tr>
                        <td>报表类型：</td>
                        <td><Agile:AgileDropDownList ID="ddlForRptType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                        <td>启用：</td>
                        <td><asp:CheckBox ID="chkIsActived" runat="server" Checked="true" /><Agile:AgileHiddenField ID="hfIsActived" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>步骤名称：</td>
                        <td><asp:TextBox ID="txtStepName" runat="server" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtStepName" ErrorMessage="请输入步骤名称" ValidationGroup="step">*</asp:RequiredFieldValidator></td>
                        <td>审批角色：</td>
                        <td><asp:TextBox ID="txtRoleList" runat="server" /><asp:HiddenField ID="hfRoleList" runat="server" />
                            <input type="button" value="选择" onclick="ChooseRoles()" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtRoleList" ErrorMessage="请选择审批角色" ValidationGroup="step">*</asp:RequiredFieldValidator>
                            <asp:Button ID="BtnAddStep" runat="server" Text="添加节点" ValidationGroup="step" OnClick="BtnAddStep_Click" /></td>
                    </tr>
                </table>
                <Agile:AgileGridView ID="GridFlowStep" runat="server" AutoGenerateColumns="false"
                    OnRowDataBound="GridFlowStep_RowDataBound" OnRowDeleting="GridFlowStep_RowDeleting">
                    <Columns>
                        <asp:BoundField DataField="StepNO" HeaderText="步骤" />
                        <asp:BoundField DataField="StepName" HeaderText="步骤名称" />
                        <asp:BoundField DataField="ParentStepName" HeaderText="上一步骤" />
                        <asp:BoundField DataField="roleNames" HeaderText="审批角色" />
                        <asp:TemplateField HeaderText="编辑">
                            <ItemTemplate><asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="EditStep" runat="server" ImageUrl="~/images/update.gif" AlternateText="编辑" CommandArgument='<%# Eval("StepGid") %>' OnClick="EditStep_Click" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:CommandField HeaderText="删除" ShowDeleteButton="true" DeleteText="删除" />
                    </Columns>
                </Agile:AgileGridView>
                <uc1:Pagenation ID="paging" runat="server" Visible="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
