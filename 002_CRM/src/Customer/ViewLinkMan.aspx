<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewLinkMan.aspx.cs" Inherits="CRM.Customer.ViewLinkMan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看联系人</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" ToolTip="新增" OnClick="imgBtnAdd_Click" />
    <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="编辑" ToolTip="编辑" OnClick="imgBtnUpdate_Click" />
    <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" ToolTip="删除" OnClientClick="return confirm('确定删除此联系人吗？');" OnClick="imgBtnDelete_Click" />
    <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" ToolTip="返回列表" OnClick="imgBtnHome_Click" />
    <table class="form">
        <tr><td>客户：</td><td><Agile:AgileLabel ID="lblCustomer" runat="server" ClassName="LinkMan" PropertyName="Customer" /></td><td>姓名：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="LinkMan" PropertyName="Name" /></td></tr>
        <tr><td>职位：</td><td><Agile:AgileLabel ID="lblPosition" runat="server" ClassName="LinkMan" PropertyName="Position" /></td><td>生日：</td><td><Agile:AgileLabel ID="lblBirthday" runat="server" ClassName="LinkMan" PropertyName="Birthday" /></td></tr>
        <tr><td>性别：</td><td><Agile:AgileLabel ID="lblGender" runat="server" ClassName="LinkMan" PropertyName="Gender" /></td><td>状态：</td><td><Agile:AgileLabel ID="lblStatus" runat="server" ClassName="LinkMan" PropertyName="Status" /></td></tr>
        <tr><td>电话：</td><td><Agile:AgileLabel ID="lblTelephone" runat="server" ClassName="LinkMan" PropertyName="Telephone" /></td><td>紧急电话：</td><td><Agile:AgileLabel ID="lblEmergencyTel" runat="server" ClassName="LinkMan" PropertyName="EmergencyTel" /></td></tr>
        <tr><td>手机：</td><td><Agile:AgileLabel ID="lblMobile" runat="server" ClassName="LinkMan" PropertyName="Mobile" /></td><td>传真：</td><td><Agile:AgileLabel ID="lblFax" runat="server" ClassName="LinkMan" PropertyName="Fax" /></td></tr>
        <tr><td>邮箱：</td><td><Agile:AgileLabel ID="lblEmail" runat="server" ClassName="LinkMan" PropertyName="Email" /></td><td>MSN：</td><td><Agile:AgileLabel ID="lblMSN" runat="server" ClassName="LinkMan" PropertyName="MSN" /></td></tr>
        <tr><td>QQ：</td><td><Agile:AgileLabel ID="lblQQ" runat="server" ClassName="LinkMan" PropertyName="QQ" /></td><td>收件地址：</td><td><Agile:AgileLabel ID="lblAddress" runat="server" ClassName="LinkMan" PropertyName="Address" /></td></tr>
        <tr><td>主联系人：</td><td><Agile:AgileLabel ID="lblIsPrimary" runat="server" ClassName="LinkMan" PropertyName="IsPrimary" /></td><td>综合能力：</td><td><Agile:AgileLabel ID="lblCapacity" runat="server" ClassName="LinkMan" PropertyName="Capacity" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>权限权力：</td><td><Agile:AgileLabel ID="lblPower" runat="server" ClassName="LinkMan" PropertyName="Power" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>关系：</td><td><Agile:AgileLabel ID="lblRelationship" runat="server" ClassName="LinkMan" PropertyName="Relationship" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>重要程度：</td><td><Agile:AgileLabel ID="lblImportance" runat="server" ClassName="LinkMan" PropertyName="Importance" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>关心重点：</td><td><Agile:AgileLabel ID="lblFocusOn" runat="server" ClassName="LinkMan" PropertyName="FocusOn" /></td></tr>
        <tr><td>利益诉求：</td><td><Agile:AgileLabel ID="lblRequirement" runat="server" ClassName="LinkMan" PropertyName="Requirement" /></td><td>备注：</td><td><Agile:AgileLabel ID="lblRemark" runat="server" ClassName="LinkMan" PropertyName="Remark" /></td></tr>
    </table>
    </form>
</body>
</html>
