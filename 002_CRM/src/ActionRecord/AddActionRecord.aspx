<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddActionRecord.aspx.cs" Inherits="CRM.ActionRecord.AddActionRecord" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增行动记录</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <table class="form">
            <tr>
                <td>行动名称：</td>
                <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="ActionRecord" PropertyName="Name" ValueType="String" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入行动名称" Display="Dynamic" /></td>
                <td>客户：</td>
                <td><Agile:AgileHiddenField ID="hfCustomerId" runat="server" ClassName="ActionRecord" PropertyName="CustomerId" ValueType="Int" />
                    <asp:HiddenField ID="hfCstName" runat="server" />
                    <asp:TextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="请选择客户" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>销售机会：</td>
                <td><asp:TextBox ID="txtChanceId" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../BussinessChance/BuessinessChanceList.aspx?pick=hfChanceId,hfChanceName,txtChanceId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtChanceId" ErrorMessage="请选择销售机会" Display="Dynamic" />
                    <Agile:AgileHiddenField ID="hfChanceId" runat="server" ClassName="ActionRecord" PropertyName="ChanceId" ValueType="Int" />
                    <asp:HiddenField ID="hfChanceName" runat="server" /></td>
                <td>联系人：</td>
                <td><asp:TextBox ID="txtLinkMan" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfContactWith,hfLinkMan,txtLinkMan&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtLinkMan" ErrorMessage="请选择联系人" Display="Dynamic" />
                    <Agile:AgileHiddenField ID="hfContactWith" runat="server" ClassName="ActionRecord" PropertyName="ContactWith" ValueType="Int" />
                    <asp:HiddenField ID="hfLinkMan" runat="server" /></td>
            </tr>
            <tr>
                <td>行动时间：</td>
                <td><Agile:AgileTextBox ID="txtActionTime" runat="server" ClassName="ActionRecord" PropertyName="ActionTime" ValueType="DateTime" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtActionTime" ErrorMessage="请输入行动时间" Display="Dynamic" /></td>
                <td>行动类型：</td>
                <td><Agile:AgileDropDownList ID="ddlActionType" runat="server" ClassName="ActionRecord" PropertyName="ActionType" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="ddlActionType" ErrorMessage="请选择行动类型" Display="Dynamic" EnableClientScript="false" /></td>
            </tr>
            <tr>
                <td>行动方式：</td>
                <td><Agile:AgileDropDownList ID="ddlActionWay" runat="server" ClassName="ActionRecord" PropertyName="ActionWay" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="ddlActionWay" ErrorMessage="请选择行动方式" Display="Dynamic" EnableClientScript="false" /></td>
                <td>行动结果：</td>
                <td><Agile:AgileDropDownList ID="ddlResult" runat="server" ClassName="ActionRecord" PropertyName="Result" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="ddlResult" ErrorMessage="请选择行动结果" Display="Dynamic" EnableClientScript="false" /></td>
            </tr>
            <tr>
                <td>负责人：</td>
                <td><asp:TextBox ID="txtChargePerson" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfChargePerson,hfCPName,txtChargePerson'); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtChargePerson" ErrorMessage="请选择负责人" Display="Dynamic" />
                    <Agile:AgileHiddenField ID="hfChargePerson" runat="server" ClassName="ActionRecord" PropertyName="ChargePerson" ValueType="Int" />
                    <asp:HiddenField ID="hfCPName" runat="server" /></td>
                <td></td><td></td>
            </tr>
            <tr>
                <td>行动概要：</td>
                <td colspan="3"><Agile:AgileTextArea MaxLength="1000" ID="txtAreaSummary" runat="server" ClassName="ActionRecord" PropertyName="Summary" ValueType="String" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
