<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddCustomer.aspx.cs" Inherits="CRM.Customer.AddCustomer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增客户</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
    <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
    <table class="form">
        <tr>
            <td>客户编号：</td><td><Agile:AgileTextBox ID="txtCode" runat="server" ClassName="Customer" PropertyName="Code" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入客户编号" Display="Dynamic" /></td>
            <td>客户名称：</td><td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="Customer" PropertyName="Name" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入客户名称" Display="Dynamic" /></td>
        </tr>
        <tr>
            <td>私有客户：</td><td><Agile:AgileCheckBox ID="chkIsPrivated" runat="server" ClassName="Customer" PropertyName="IsPrivated" ValueType="Bit" Checked="true" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkIsPrivated_CheckedChanged" /></td>
            <td>销售员：</td><td><asp:Label ID="lblSalesMan" runat="server" ToolTip="点击选择销售" onclick="if (document.getElementById('chkIsPrivated').checked) openDialog('SelectUser.aspx');" />
                <Agile:AgileHiddenField ID="hfSalesMan" runat="server" ClassName="Customer" PropertyName="SalesMan" ValueType="Int" /></td>
        </tr>
        <tr>
            <td>客户简称：</td><td><Agile:AgileTextBox ID="txtAbbreviatedName" runat="server" ClassName="Customer" PropertyName="AbbreviatedName" /></td>
            <td>英文名称：</td><td><Agile:AgileTextBox ID="txtEnglishName" runat="server" ClassName="Customer" PropertyName="EnglishName" /></td>
        </tr>
        <tr>
            <td>上级公司：</td><td><Agile:AgileTextBox ID="txtParentCompany" runat="server" ClassName="Customer" PropertyName="ParentCompany" /></td>
            <td>电话：</td><td><Agile:AgileTextBox ID="txtTelephone" runat="server" ClassName="Customer" PropertyName="Telephone" /></td>
        </tr>
        <tr>
            <td>传真：</td><td><Agile:AgileTextBox ID="txtFax" runat="server" ClassName="Customer" PropertyName="Fax" /></td>
            <td>手机：</td><td><Agile:AgileTextBox ID="txtMobile" runat="server" ClassName="Customer" PropertyName="Mobile" /></td>
        </tr>
        <tr>
            <td>邮箱：</td><td><Agile:AgileTextBox ID="txtEmail" runat="server" ClassName="Customer" PropertyName="Email" /></td>
            <td>网址：</td><td><Agile:AgileTextBox ID="txtURL" runat="server" ClassName="Customer" PropertyName="URL" /></td>
        </tr>
        <tr>
            <td>邮编：</td><td><Agile:AgileTextBox ID="txtPostCode" runat="server" ClassName="Customer" PropertyName="PostCode" /></td>
            <td>地址：</td><td><Agile:AgileTextBox ID="txtAddress" runat="server" ClassName="Customer" PropertyName="Address" /></td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        <table class="form">
            <tr>
                <td>隶属关系：</td><td><Agile:AgileDropDownList ID="ddlBelongTo" runat="server" ClassName="Customer" PropertyName="BelongTo" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>企业性质：</td><td><Agile:AgileDropDownList ID="ddlEnterpriseNature" runat="server" ClassName="Customer" PropertyName="EnterpriseNature" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>信誉度：</td><td><Agile:AgileDropDownList ID="ddlReputation" runat="server" ClassName="Customer" PropertyName="Reputation" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>客户来源：</td><td><Agile:AgileDropDownList ID="ddlSource" runat="server" ClassName="Customer" PropertyName="Source" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>忠诚度：</td><td><Agile:AgileDropDownList ID="ddlLoyalty" runat="server" ClassName="Customer" PropertyName="Loyalty" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>注册资金：</td><td><Agile:AgileDropDownList ID="ddlRegisteredCapital" runat="server" ClassName="Customer" PropertyName="RegisteredCapital" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>地区：</td><td colspan="3"><Agile:AgileDropDownList ID="ddlProvince" runat="server" ClassName="Customer" PropertyName="Province" ForeignTableName="Province" DataTextField="provinceName" DataValueField="provinceId" Filter="1=1" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlCity" runat="server" ClassName="Customer" PropertyName="City" ForeignTableName="City" DataTextField="cityName" DataValueField="cityId" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlRegion" runat="server" ClassName="Customer" PropertyName="Region" ForeignTableName="District" DataTextField="districtName" DataValueField="districtId" /></td>
            </tr>
            <tr>
                <td>企业类型：</td><td><Agile:AgileDropDownList ID="ddlParentType" runat="server" ClassName="Customer" PropertyName="ParentType" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlParentType_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlChildType" runat="server" ClassName="Customer" PropertyName="ChildType" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                <td>行业类型：</td><td><Agile:AgileDropDownList ID="ddlParentIndustry" runat="server" ClassName="Customer" PropertyName="ParentIndustry" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlParentIndustry_SelectedIndexChanged" />
                    <Agile:AgileDropDownList ID="ddlChildIndustry" runat="server" ClassName="Customer" PropertyName="ChildIndustry" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
        </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <table class="form">
        <tr>
            <td>客户描述：</td><td><Agile:AgileTextArea ID="txtAreaDescription" runat="server" ClassName="Customer" PropertyName="Description" MaxLength="2000" /></td>
        </tr>
    </table>
    </form>
</body>
</html>
