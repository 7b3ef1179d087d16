<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewActionRecord.aspx.cs" Inherits="CRM.ActionRecord.ViewActionRecord" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看行动记录</title>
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
                <td>行动名称：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="ActionRecord" PropertyName="Name" ValueType="String" /></td>
                <td>行动时间：</td><td><Agile:AgileLabel ID="lblActionTime" runat="server" ClassName="ActionRecord" PropertyName="ActionTime" ValueType="DateTime" /></td>
            </tr>
            <tr>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomerId" runat="server" ClassName="ActionRecord" PropertyName="CustomerId" ValueType="Int" ForeignTableName="Customer" DisplayCol="Name" ValueCol="Id" /></td>
                <td>联系人：</td><td><Agile:AgileLabel ID="lblContactWith" runat="server" ClassName="ActionRecord" PropertyName="ContactWith" ValueType="Int" ForeignTableName="LinkMan" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>行动方式：</td><td><Agile:AgileLabel ID="lblActionWay" runat="server" ClassName="ActionRecord" PropertyName="ActionWay" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>行动类型：</td><td><Agile:AgileLabel ID="lblActionType" runat="server" ClassName="ActionRecord" PropertyName="ActionType" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>销售机会：</td><td><Agile:AgileLabel ID="lblChanceId" runat="server" ClassName="ActionRecord" PropertyName="ChanceId" ValueType="Int" ForeignTableName="BussinessChance" DisplayCol="Name" ValueCol="Id" /></td>
                <td>行动结果：</td><td><Agile:AgileLabel ID="lblResult" runat="server" ClassName="ActionRecord" PropertyName="Result" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>负责人：</td><td><Agile:AgileLabel ID="lblChargePerson" runat="server" ClassName="ActionRecord" PropertyName="ChargePerson" ValueType="Int" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td>
                <td></td><td></td>
            </tr>
            <tr>
                <td>行动概要：</td><td colspan="3"><Agile:AgileLabel ID="lblSummary" runat="server" ClassName="ActionRecord" PropertyName="Summary" ValueType="String" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
