<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddActionPlan.aspx.cs" Inherits="CRM.ActionRecord.AddActionPlan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增行动计划</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>行动名称：</td>
                        <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="ActionPlan" PropertyName="Name" ValueType="String" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入行动名称" Display="Dynamic" /></td>
                        <td>行动时间：</td>
                        <td><Agile:AgileTextBox ID="txtActionTime" runat="server" ClassName="ActionPlan" PropertyName="ActionTime" ValueType="DateTime" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtActionTime" ErrorMessage="请输入行动时间" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="请选择客户" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfCustomerId" runat="server" ClassName="ActionPlan" PropertyName="CustomerId" ValueType="Int" />
                            <asp:HiddenField ID="hfCstName" runat="server" /></td>
                        <td>联系人：</td>
                        <td><asp:TextBox ID="txtContact" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfContactWith,hfLinkMan,txtContact&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtContact" ErrorMessage="请选择联系人" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfContactWith" runat="server" ClassName="ActionPlan" PropertyName="ContactWith" ValueType="Int" />
                            <asp:HiddenField ID="hfLinkMan" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>行动方式：</td>
                        <td><Agile:AgileDropDownList ID="ddlActionWay" runat="server" ClassName="ActionPlan" PropertyName="ActionWay" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="ddlActionWay" ErrorMessage="请选择行动方式" Display="Dynamic" EnableClientScript="false" /></td>
                        <td>行动类型：</td>
                        <td><Agile:AgileDropDownList ID="ddlActionType" runat="server" ClassName="ActionPlan" PropertyName="ActionType" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="ddlActionType" ErrorMessage="请选择行动类型" Display="Dynamic" EnableClientScript="false" /></td>
                    </tr>
                    <tr>
                        <td>负责人：</td>
                        <td><asp:TextBox ID="txtChargePerson" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfChargePerson,hfCPName,txtChargePerson'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtChargePerson" ErrorMessage="请选择负责人" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfChargePerson" runat="server" ClassName="ActionPlan" PropertyName="ChargePerson" ValueType="Int" />
                            <asp:HiddenField ID="hfCPName" runat="server" /></td>
                        <td></td><td></td>
                    </tr>
                    <tr>
                        <td>行动目标：</td>
                        <td colspan="3"><Agile:AgileTextArea MaxLength="1000" ID="txtAreaTarget" runat="server" ClassName="ActionPlan" PropertyName="Target" ValueType="String" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
