<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddLinkMan.aspx.cs" Inherits="CRM.Customer.AddLinkMan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增联系人</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
    <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
    <table class="form">
        <tr>
            <td>客户：</td><td><asp:TextBox ID="txtCustomer" runat="server" ReadOnly="true" /><Agile:AgileHiddenField ID="hfCustomer" runat="server" ClassName="LinkMan" PropertyName="Customer" ValueType="Int" />
                <% if (Request.QueryString["cstId"] == null) { %><a href="javascript:void(0)" onclick="openDialog('CustomerList.aspx?pick=hfCustomer,txtCustomer');">选择</a><% } %><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCustomer" ErrorMessage="请选择客户" Display="Dynamic" /></td>
            <td>姓名：</td><td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="LinkMan" PropertyName="Name" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入姓名" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td>职位：</td><td><Agile:AgileTextBox ID="txtPosition" runat="server" ClassName="LinkMan" PropertyName="Position" /></td>
            <td>生日：</td><td><Agile:AgileTextBox ID="txtBirthday" runat="server" ClassName="LinkMan" PropertyName="Birthday" ValueType="DateTime" /></td>
        </tr>
        <tr>
            <td>性别：</td><td><Agile:AgileRadioButton ID="rbtnGender" runat="server" ClassName="LinkMan" PropertyName="Gender" ValueType="Bit" GroupName="Gender" Text="男" Checked="true" />
                <asp:RadioButton ID="rbtnGirl" runat="server" GroupName="Gender" Text="女" /></td>
            <td>状态：</td><td><Agile:AgileDropDownList ID="ddlStatus" runat="server" ClassName="LinkMan" PropertyName="Status" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
        </tr>
        <tr>
            <td>电话：</td><td><Agile:AgileTextBox ID="txtTelephone" runat="server" ClassName="LinkMan" PropertyName="Telephone" /></td>
            <td>紧急电话：</td><td><Agile:AgileTextBox ID="txtEmergencyTel" runat="server" ClassName="LinkMan" PropertyName="EmergencyTel" /></td>
        </tr>
        <tr>
            <td>手机：</td><td><Agile:AgileTextBox ID="txtMobile" runat="server" ClassName="LinkMan" PropertyName="Mobile" /></td>
            <td>传真：</td><td><Agile:AgileTextBox ID="txtFax" runat="server" ClassName="LinkMan" PropertyName="Fax" /></td>
        </tr>
        <tr>
            <td>邮箱：</td><td><Agile:AgileTextBox ID="txtEmail" runat="server" ClassName="LinkMan" PropertyName="Email" /></td>
            <td>MSN：</td><td><Agile:AgileTextBox ID="txtMSN" runat="server" ClassName="LinkMan" PropertyName="MSN" /></td>
        </tr>
        <tr>
            <td>QQ：</td><td><Agile:AgileTextBox ID="txtQQ" runat="server" ClassName="LinkMan" PropertyName="QQ" /></td>
            <td>收件地址：</td><td><Agile:AgileTextBox ID="txtAddress" runat="server" ClassName="LinkMan" PropertyName="Address" /></td>
        </tr>
        <tr>
            <td>主联系人：</td><td><Agile:AgileRadioButton ID="rbtnIsPrimary" runat="server" ClassName="LinkMan" PropertyName="IsPrimary" ValueType="Bit" GroupName="IsPrimary" Text="是" />
                <asp:RadioButton ID="rbtnNO" runat="server" GroupName="IsPrimary" Text="否" Checked="true" /></td>
            <td>综合能力：</td><td><Agile:AgileDropDownList ID="ddlCapacity" runat="server" ClassName="LinkMan" PropertyName="Capacity" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
        </tr>
        <tr>
            <td>权限权力：</td><td><Agile:AgileDropDownList ID="ddlPower" runat="server" ClassName="LinkMan" PropertyName="Power" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            <td>关系：</td><td><Agile:AgileDropDownList ID="ddlRelationship" runat="server" ClassName="LinkMan" PropertyName="Relationship" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
        </tr>
        <tr>
            <td>重要程度：</td><td><Agile:AgileDropDownList ID="ddlImportance" runat="server" ClassName="LinkMan" PropertyName="Importance" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            <td></td><td></td>
        </tr>
        <tr>
            <td>关心重点：</td><td colspan="3"><asp:TextBox ID="txtFocusOn" runat="server" ReadOnly="true" /><Agile:AgileHiddenField ID="hfFocusOn" runat="server" ClassName="LinkMan" PropertyName="FocusOn" />
                <a href="javascript:void(0)" onclick="openDialog('../CFG/DictionaryDialog.aspx?parentDicId=<%= GetFoucuonId() %>&amp;pick=hfFocusOn,txtFocusOn');">选择</a></td>
        </tr>
        <tr>
            <td>利益诉求：</td><td colspan="3"><asp:TextBox ID="txtRequirement" runat="server" ReadOnly="true" /><Agile:AgileHiddenField ID="hfRequirement" runat="server" ClassName="LinkMan" PropertyName="Requirement" />
                <a href="javascript:void(0)" onclick="openDialog('../CFG/DictionaryDialog.aspx?parentDicId=<%= GetRequirementId() %>&amp;pick=hfRequirement,txtRequirement');">选择</a></td>
        </tr>
        <tr>
            <td>备注：</td><td colspan="3"><Agile:AgileTextArea ID="txtAreaRemark" runat="server" ClassName="LinkMan" PropertyName="Remark" MaxLength="2000" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
