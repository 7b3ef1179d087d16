<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddSalePerson.aspx.cs" Inherits="CRM.Sales.AddSalePerson" %>
<%@ Register Src="~/Uploader/Uploader.ascx" TagName="Uploader" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增销售人员</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="d1" runat="server">
            <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClientClick="return Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        </div>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="tablePanel" runat="server">
            <table id="mytable" runat="server" class="form">
                <tr>
                    <td>照片：</td>
                    <td colspan="3"><asp:Image ID="img" runat="server" AlternateText="照片" />
                        <uc1:Uploader ID="Uploader1" runat="server" />
                        <Agile:AgileLabel ID="lblPhoto" runat="server" ClassName="SysUser" PropertyName="Photo" Visible="false" /></td>
                </tr>
                <tr>
                    <td>姓名：</td>
                    <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="SysUser" PropertyName="Name" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入姓名" Display="Dynamic" /></td>
                    <td>用户名：</td>
                    <td><Agile:AgileTextBox ID="txtUserName" runat="server" ClassName="SysUser" PropertyName="UserName" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名" Display="Dynamic" /></td>
                </tr>
                <tr>
                    <td>性别：</td>
                    <td><asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                        <Agile:AgileRadioButton ID="rbtnGender" runat="server" ClassName="SysUser" PropertyName="Gender" ValueType="Bit" GroupName="gender" Text="男" Checked="true" />
                        <asp:RadioButton ID="rbtnGenderGirl" runat="server" GroupName="gender" Text="女" />
                    </ContentTemplate></asp:UpdatePanel></td>
                    <td>出生日期：</td>
                    <td><Agile:AgileTextBox ID="txtBirthday0" runat="server" ClassName="SysUser" PropertyName="Birthday" ValueType="DateTime" /></td>
                </tr>
                <tr>
                    <td>工号：</td>
                    <td><Agile:AgileTextBox ID="txtCode" runat="server" ClassName="SysUser" PropertyName="Code" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入工号" Display="Dynamic" /></td>
                    <td>角色：</td>
                    <td><Agile:AgileDropDownList ID="ddlRole" runat="server" ClassName="SysUser" PropertyName="Role" ValueType="Int" ForeignTableName="RoleList" DataTextField="Name" DataValueField="Id" Filter="(IsDeleted=0 or IsDeleted is null)" /></td>
                </tr>
                <tr>
                    <td>入职日期：</td>
                    <td><Agile:AgileTextBox ID="txtJoinDate0" runat="server" ClassName="SysUser" PropertyName="JoinDate" ValueType="DateTime" /></td>
                    <td>综合能力：</td>
                    <td><Agile:AgileDropDownList ID="ddlCapacity" runat="server" ClassName="SysUser" PropertyName="Capacity" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                </tr>
                <tr>
                    <td>状态：</td>
                    <td><Agile:AgileDropDownList ID="ddlStatus" runat="server" ClassName="SysUser" PropertyName="Status" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    <td>上级：</td>
                    <td><asp:TextBox ID="txtSalesman" runat="server" />
                        <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfSalesman,txtSalesman'); return false;">选择</a>
                        <Agile:AgileHiddenField ID="hfSalesman" runat="server" ClassName="SysUser" PropertyName="Supervisor" ValueType="Int" /></td>
                </tr>
                <tr>
                    <td>销售大区：</td>
                    <td><Agile:AgileDropDownList ID="ddlRegion" runat="server" ClassName="SysUser" PropertyName="Region" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    <td>地区：</td>
                    <td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                        <Agile:AgileDropDownList ID="ddlProvince" runat="server" ClassName="SysUser" PropertyName="Province" ForeignTableName="Province" DataTextField="provinceName" DataValueField="provinceId" Filter="1=1" AutoPostBack="true" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged2" />
                        <Agile:AgileDropDownList ID="ddlCity" runat="server" ClassName="SysUser" PropertyName="City" ForeignTableName="City" DataTextField="cityName" DataValueField="cityId" AutoPostBack="true" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" />
                        <Agile:AgileDropDownList ID="ddlDistrict" runat="server" ClassName="SysUser" PropertyName="District" ForeignTableName="District" DataTextField="districtName" DataValueField="districtId" />
                    </ContentTemplate></asp:UpdatePanel></td>
                </tr>
                <tr>
                    <td>电话：</td><td><Agile:AgileTextBox ID="txtTelephone" runat="server" ClassName="SysUser" PropertyName="Telephone" /></td>
                    <td>手机：</td><td><Agile:AgileTextBox ID="txtMobile" runat="server" ClassName="SysUser" PropertyName="Mobile" /></td>
                </tr>
                <tr>
                    <td>紧急电话：</td><td><Agile:AgileTextBox ID="txtEmergencyTel" runat="server" ClassName="SysUser" PropertyName="EmergencyTel" /></td>
                    <td>邮箱：</td><td><Agile:AgileTextBox ID="txtEmail" runat="server" ClassName="SysUser" PropertyName="Email" /></td>
                </tr>
                <tr>
                    <td>QQ：</td><td><Agile:AgileTextBox ID="txtQQ" runat="server" ClassName="SysUser" PropertyName="QQ" /></td>
                    <td>MSN：</td><td><Agile:AgileTextBox ID="txtMSN" runat="server" ClassName="SysUser" PropertyName="MSN" /></td>
                </tr>
                <tr>
                    <td>地址：</td>
                    <td colspan="3"><Agile:AgileTextBox ID="txtAreaAddress" runat="server" ClassName="SysUser" PropertyName="Address" />
                        <Agile:AgileTextBox ID="txtPassword" runat="server" ClassName="SysUser" PropertyName="Password" Visible="false" /></td>
                </tr>
            </table>
        </asp:Panel>
    </form>
</body>
</html>
