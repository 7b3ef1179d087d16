<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewActionPlan.aspx.cs" Inherits="CRM.ActionRecord.ViewActionPlan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看行动计划</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="编辑" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <table class="form">
            <tr>
                <td>行动名称：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="ActionPlan" PropertyName="Name" ValueType="String" /></td>
                <td>行动时间：</td><td><Agile:AgileLabel ID="lblActionTime" runat="server" ClassName="ActionPlan" PropertyName="ActionTime" ValueType="DateTime" /></td>
            </tr>
            <tr>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomerId" runat="server" ClassName="ActionPlan" PropertyName="CustomerId" ValueType="Int" ForeignTableName="Customer" DisplayCol="Name" ValueCol="Id" /></td>
                <td>联系人：</td><td><Agile:AgileLabel ID="lblContactWith" runat="server" ClassName="ActionPlan" PropertyName="ContactWith" ValueType="Int" ForeignTableName="LinkMan" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>行动方式：</td><td><Agile:AgileLabel ID="lblActionWay" runat="server" ClassName="ActionPlan" PropertyName="ActionWay" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>行动类型：</td><td><Agile:AgileLabel ID="lblActionType" runat="server" ClassName="ActionPlan" PropertyName="ActionType" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>负责人：</td><td><Agile:AgileLabel ID="lblChargePerson" runat="server" ClassName="ActionPlan" PropertyName="ChargePerson" ValueType="Int" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td>
                <td></td><td></td>
            </tr>
            <tr>
                <td>行动目标：</td><td colspan="3"><Agile:AgileLabel ID="lblTarget" runat="server" ClassName="ActionPlan" PropertyName="Target" ValueType="String" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
