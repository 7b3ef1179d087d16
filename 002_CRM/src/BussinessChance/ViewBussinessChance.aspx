<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewBussinessChance.aspx.cs" Inherits="CRM.BussinessChance.ViewBussinessChance" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看销售机会</title>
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
        <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="BussinessChance" PropertyName="Id" ValueType="Int" />
        <table class="form">
            <tr>
                <td>商机名称：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="BussinessChance" PropertyName="Name" /></td>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomerId" runat="server" ClassName="BussinessChance" PropertyName="CustomerId" ValueType="Int" ForeignTableName="Customer" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>商机编号：</td><td><Agile:AgileLabel ID="lblCode" runat="server" ClassName="BussinessChance" PropertyName="Code" /></td>
                <td>销售阶段：</td><td><Agile:AgileLabel ID="lblPhase" runat="server" ClassName="BussinessChance" PropertyName="Phase" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>产品：</td><td><Agile:AgileLabel ID="lblProduction" runat="server" ClassName="BussinessChance" PropertyName="Production" ValueType="Int" ForeignTableName="Production" DisplayCol="Name" ValueCol="Id" /></td>
                <td>重要程度：</td><td><Agile:AgileLabel ID="lblImportance" runat="server" ClassName="BussinessChance" PropertyName="Importance" ValueType="Int" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>预计金额：</td><td><Agile:AgileLabel ID="lblSaleAmount" runat="server" ClassName="BussinessChance" PropertyName="SaleAmount" /></td>
                <td>成功几率：</td><td><Agile:AgileLabel ID="lblHitRate" runat="server" ClassName="BussinessChance" PropertyName="HitRate" /></td>
            </tr>
            <tr>
                <td>开始时间：</td><td><Agile:AgileLabel ID="lblStartFrom" runat="server" ClassName="BussinessChance" PropertyName="StartFrom" /></td>
                <td>预计结束：</td><td><Agile:AgileLabel ID="lblPlanToEnd" runat="server" ClassName="BussinessChance" PropertyName="PlanToEnd" /></td>
            </tr>
            <tr>
                <td>销售人员：</td><td><Agile:AgileLabel ID="lblSalesman" runat="server" ClassName="BussinessChance" PropertyName="Salesman" ValueType="Int" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td>
                <td></td><td></td>
            </tr>
            <tr>
                <td>概要：</td><td colspan="3"><Agile:AgileLabel ID="lblSummary" runat="server" ClassName="BussinessChance" PropertyName="Summary" /></td>
            </tr>
            <tr>
                <td>分析：</td><td colspan="3"><Agile:AgileLabel ID="lblAnalysis" runat="server" ClassName="BussinessChance" PropertyName="Analysis" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
