<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewSaleperson.aspx.cs" Inherits="CRM.Sales.ViewSaleperson" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看销售人员</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="ImgBtnUpdatePassword" runat="server" ImageUrl="~/images/password.gif" AlternateText="修改密码" OnClick="ImgBtnUpdatePassword_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="SysUser" PropertyName="Id" />
        <Agile:AgileHiddenField ID="hfPhoto" runat="server" ClassName="SysUser" PropertyName="Photo" />
        <table class="form">
            <tr>
                <td>照片：</td><td colspan="3"><asp:Image ID="img" runat="server" AlternateText="照片" /></td>
            </tr>
            <tr>
                <td>姓名：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="SysUser" PropertyName="Name" /></td>
                <td>用户名：</td><td><Agile:AgileLabel ID="lblUserName" runat="server" ClassName="SysUser" PropertyName="UserName" /></td>
            </tr>
            <tr>
                <td>性别：</td><td><Agile:AgileLabel ID="lblGender" runat="server" ClassName="SysUser" PropertyName="Gender" /></td>
                <td>出生日期：</td><td><Agile:AgileLabel ID="lblBirthday" runat="server" ClassName="SysUser" PropertyName="Birthday" /></td>
            </tr>
            <tr>
                <td>工号：</td><td><Agile:AgileLabel ID="lblCode" runat="server" ClassName="SysUser" PropertyName="Code" /></td>
                <td>角色：</td><td><Agile:AgileLabel ID="lblRole" runat="server" ClassName="SysUser" PropertyName="Role" ForeignTableName="RoleList" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>入职日期：</td><td><Agile:AgileLabel ID="lblJoinDate" runat="server" ClassName="SysUser" PropertyName="JoinDate" /></td>
                <td>综合能力：</td><td><Agile:AgileLabel ID="lblCapacity" runat="server" ClassName="SysUser" PropertyName="Capacity" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>状态：</td><td><Agile:AgileLabel ID="lblStatus" runat="server" ClassName="SysUser" PropertyName="Status" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>上级：</td><td><Agile:AgileLabel ID="lblSupervisor" runat="server" ClassName="SysUser" PropertyName="Supervisor" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>销售大区：</td><td><Agile:AgileLabel ID="lblRegion" runat="server" ClassName="SysUser" PropertyName="Region" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>地区：</td>
                <td><Agile:AgileLabel ID="lblProvince" runat="server" ClassName="SysUser" PropertyName="Province" ForeignTableName="Province" DisplayCol="provinceName" ValueCol="provinceId" />
                    <Agile:AgileLabel ID="lblCity" runat="server" ClassName="SysUser" PropertyName="City" ForeignTableName="City" DisplayCol="cityName" ValueCol="cityId" />
                    <Agile:AgileLabel ID="lblDistrict" runat="server" ClassName="SysUser" PropertyName="District" ForeignTableName="District" DisplayCol="districtName" ValueCol="districtId" /></td>
            </tr>
            <tr>
                <td>电话：</td><td><Agile:AgileLabel ID="lblTelephone" runat="server" ClassName="SysUser" PropertyName="Telephone" /></td>
                <td>手机：</td><td><Agile:AgileLabel ID="lblMobile" runat="server" ClassName="SysUser" PropertyName="Mobile" /></td>
            </tr>
            <tr>
                <td>紧急电话：</td><td><Agile:AgileLabel ID="lblEmergencyTel" runat="server" ClassName="SysUser" PropertyName="EmergencyTel" /></td>
                <td>邮箱：</td><td><Agile:AgileLabel ID="lblEmail" runat="server" ClassName="SysUser" PropertyName="Email" /></td>
            </tr>
            <tr>
                <td>QQ：</td><td><Agile:AgileLabel ID="lblQQ" runat="server" ClassName="SysUser" PropertyName="QQ" /></td>
                <td>MSN：</td><td><Agile:AgileLabel ID="lblMSN" runat="server" ClassName="SysUser" PropertyName="MSN" /></td>
            </tr>
            <tr>
                <td>地址：</td><td colspan="3"><Agile:AgileLabel ID="lblAddress" runat="server" ClassName="SysUser" PropertyName="Address" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
