<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddCarePlan.aspx.cs" Inherits="CRM.CarePlan.AddCarePlan" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>新增关怀计划</title>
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
                        <td>主题：</td>
                        <td><Agile:AgileTextBox ID="txtTopic" runat="server" ClassName="CarePlan" PropertyName="Topic" ValueType="String" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTopic" ErrorMessage="请输入主题" Display="Dynamic" /></td>
                        <td>负责人：</td>
                        <td><Agile:AgileTextBox ID="txtChargePerson" runat="server" ClassName="CarePlan" PropertyName="ChargePerson" ValueType="Int" ReadOnly="true" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtChargePerson" ErrorMessage="请选择负责人" Display="Dynamic" />
                            <asp:LinkButton ID="lblSelectCharPerson" runat="server" CausesValidation="false" OnClientClick="openDialog('../Customer/SelectUser.aspx?pick=hfChargePerson,hfChargePersonName,txtChargePerson'); return false;" OnClick="lblSelectCharPerson_Click">选择</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="请选择客户" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfCustomerId" runat="server" ClassName="CarePlan" PropertyName="CustomerId" ValueType="Int" /></td>
                        <td>联系人：</td>
                        <td><asp:TextBox ID="txtLinkManId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,hfLMName,txtLinkManId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLinkManId" ErrorMessage="请选择联系人" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfLinkManId" runat="server" ClassName="CarePlan" PropertyName="Linkman" ValueType="Int" /></td>
                    </tr>
                    <tr>
                        <td>联系方式：</td>
                        <td><Agile:AgileDropDownList ID="ddlLinkway" runat="server" ClassName="CarePlan" PropertyName="Linkway" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="ddlLinkway" ErrorMessage="请选择联系方式" Display="Dynamic" EnableClientScript="false" /></td>
                        <td>计划时间：</td>
                        <td><Agile:AgileTextBox ID="txtPlanStart" runat="server" ClassName="CarePlan" PropertyName="PlanStart" ValueType="DateTime" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPlanStart" ErrorMessage="请输入计划时间" Display="Dynamic" /></td>
                    </tr>
                </table>
                <asp:HiddenField ID="hfCstName" runat="server" />
                <Agile:AgileHiddenField ID="hfChargePerson" runat="server" ClassName="CarePlan" PropertyName="ChargePerson" ValueType="Int" />
                <asp:HiddenField ID="hfChargePersonName" runat="server" />
                <asp:HiddenField ID="hfLMName" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
