<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewCarePlan.aspx.cs" Inherits="CRM.CarePlan.ViewCarePlan" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看关怀计划</title>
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
                <td>主题：</td><td><Agile:AgileLabel ID="lblTopic" runat="server" ClassName="CarePlan" PropertyName="Topic" ValueType="String" /></td>
                <td>负责人：</td><td><Agile:AgileLabel ID="lblChargePerson" runat="server" ClassName="CarePlan" PropertyName="ChargePerson" ValueType="Int" /></td>
            </tr>
            <tr>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomerId" runat="server" ClassName="CarePlan" PropertyName="CustomerId" ValueType="Int" /></td>
                <td>联系人：</td><td><Agile:AgileLabel ID="lblLinkman" runat="server" ClassName="CarePlan" PropertyName="Linkman" ValueType="Int" /></td>
            </tr>
            <tr>
                <td>联系方式：</td><td><Agile:AgileLabel ID="lblLinkway" runat="server" ClassName="CarePlan" PropertyName="Linkway" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>计划时间：</td><td><Agile:AgileLabel ID="lblPlanStart" runat="server" ClassName="CarePlan" PropertyName="PlanStart" ValueType="DateTime" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
