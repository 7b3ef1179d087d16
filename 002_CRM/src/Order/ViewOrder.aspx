<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewOrder.aspx.cs" Inherits="CRM.Order.ViewOrder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看订单</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="OrderList" PropertyName="Id" />
        <Agile:AgileHiddenField ID="hfOrder" runat="server" ClassName="OrderList" PropertyName="Id" />
        <table class="form">
            <tr>
                <td>订单编号：</td><td><Agile:AgileLabel ID="lblCode" runat="server" ClassName="OrderList" PropertyName="Code" /></td>
                <td>客户：</td><td><Agile:AgileLabel ID="lblCustomerId" runat="server" ClassName="OrderList" PropertyName="CustomerId" ForeignTableName="Customer" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>订单类型：</td><td><Agile:AgileLabel ID="lblType" runat="server" ClassName="OrderList" PropertyName="Type" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td>
                <td>订单日期：</td><td><Agile:AgileLabel ID="lblOrderTime" runat="server" ClassName="OrderList" PropertyName="OrderTime" /></td>
            </tr>
            <tr>
                <td>相关机会：</td><td><Agile:AgileLabel ID="lblChanceId" runat="server" ClassName="OrderList" PropertyName="ChanceId" ForeignTableName="BussinessChance" DisplayCol="Name" ValueCol="Id" /></td>
                <td>业务员：</td><td><Agile:AgileLabel ID="lblSalesman" runat="server" ClassName="OrderList" PropertyName="Salesman" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td>
            </tr>
            <tr>
                <td>联系人：</td><td><Agile:AgileLabel ID="lblLinkManId" runat="server" ClassName="OrderList" PropertyName="LinkManId" ForeignTableName="LinkMan" DisplayCol="Name" ValueCol="Id" /></td>
                <td>订单金额：</td><td><Agile:AgileLabel ID="lblOrderAmount" runat="server" ClassName="OrderList" PropertyName="OrderAmount" /></td>
            </tr>
            <tr>
                <td>订单流程：</td><td colspan="3"><Agile:AgileLabel ID="lblProcess" runat="server" ClassName="OrderList" PropertyName="Process" /></td>
            </tr>
            <tr>
                <td>备注：</td><td colspan="3"><Agile:AgileLabel ID="lblSummary" runat="server" ClassName="OrderList" PropertyName="Summary" /></td>
            </tr>
        </table>
        <asp:GridView ID="GridOrder" runat="server" AutoGenerateColumns="false" EmptyDataText="没有产品" OnRowDeleting="GridOrder_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="产品">
                    <ItemTemplate><asp:HiddenField ID="hfd" runat="server" Value='<%# Eval("Id") %>' /><%# HttpUtility.HtmlEncode(Eval("ProductionName")) %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Price" HeaderText="进价" />
                <asp:BoundField DataField="SalePrice" HeaderText="售价" />
                <asp:BoundField DataField="Number" HeaderText="数量" />
                <asp:BoundField DataField="AllPrice" HeaderText="总价" />
                <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
