<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddOrder.aspx.cs" Inherits="CRM.Order.AddOrder" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增订单</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // The product picker hands back the chosen product: it becomes a new order line.
        function setProduction(id, name) {
            document.getElementById('hfOrder').value = id;
            document.getElementById('BtnAddOrder').click();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClientClick="return Page_ClientValidate('');" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>订单编号：</td>
                        <td><Agile:AgileTextBox ID="txtCode" runat="server" ClassName="OrderList" PropertyName="Code" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入订单编号" Display="Dynamic" /></td>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomerId" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,txtCustomerId'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="请选择客户" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfCustomerId" runat="server" ClassName="OrderList" PropertyName="CustomerId" ValueType="Int" /></td>
                    </tr>
                    <tr>
                        <td>订单类型：</td>
                        <td><Agile:AgileDropDownList ID="ddlType" runat="server" ClassName="OrderList" PropertyName="Type" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ddlType" ErrorMessage="请选择订单类型" Display="Dynamic" /></td>
                        <td>订单日期：</td>
                        <td><Agile:AgileTextBox ID="txtOrderTime" runat="server" ClassName="OrderList" PropertyName="OrderTime" ValueType="DateTime" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtOrderTime" ErrorMessage="请输入订单日期" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td>相关机会：</td>
                        <td><asp:TextBox ID="txtChanceId" runat="server" />
                            <a href="#" onclick="openDialog('../BussinessChance/BuessinessChanceList.aspx?pick=hfChanceId,txtChanceId'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtChanceId" ErrorMessage="请选择相关机会" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfChanceId" runat="server" ClassName="OrderList" PropertyName="ChanceId" ValueType="Int" /></td>
                        <td>业务员：</td>
                        <td><asp:TextBox ID="txtSalesman" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfSalesman,txtSalesman'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSalesman" ErrorMessage="请选择业务员" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfSalesman" runat="server" ClassName="OrderList" PropertyName="Salesman" ValueType="Int" /></td>
                    </tr>
                    <tr>
                        <td>联系人：</td>
                        <td><asp:TextBox ID="txtLinkManId" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,txtLinkManId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtLinkManId" ErrorMessage="请选择联系人" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfLinkManId" runat="server" ClassName="OrderList" PropertyName="LinkManId" ValueType="Int" /></td>
                        <td>订单金额：</td>
                        <td><Agile:AgileTextBox ID="txtOrderAmount" runat="server" ClassName="OrderList" PropertyName="OrderAmount" ValueType="Decimal" /></td>
                    </tr>
                    <tr>
                        <td>订单流程：</td>
                        <td colspan="3"><Agile:AgileTextArea ID="txtAreaProcess" runat="server" ClassName="OrderList" PropertyName="Process" MaxLength="1000" /></td>
                    </tr>
                    <tr>
                        <td>备注：</td>
                        <td colspan="3"><Agile:AgileTextArea ID="txtAreaSummary" runat="server" ClassName="OrderList" PropertyName="Summary" MaxLength="1000" /></td>
                    </tr>
                </table>
                <a href="#" onclick="openDialog('../Production/ProductionList.aspx?pick=1', 800, 500); return false;">选择产品</a>
                <asp:Button ID="BtnAddOrder" runat="server" Text="添加产品" CausesValidation="false" OnClick="BtnAddOrder_Click" />
                <asp:HiddenField ID="hfOrder" runat="server" />
                <Agile:AgileGridView ID="GridOrder" runat="server" ClassName="OrderDetail" PropertyName="OrderId" Group="detail" AutoGenerateColumns="false" ShowFooter="true" OnRowDeleting="GridOrder_RowDeleting" OnRowDataBound="GridOrder_RowDataBound">
                    <Columns>
                        <asp:TemplateField HeaderText="产品">
                            <ItemTemplate>
                                <Agile:AgileLabel ID="lblProductionId" runat="server" PropertyName="ProductionId" ValueType="Int" Text='<%# Eval("Name") %>' />
                                <Agile:AgileHiddenField ID="hfProductionId" runat="server" PropertyName="ProductionId" ValueType="Int" Value='<%# Eval("ProductionId") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="进价">
                            <ItemTemplate><Agile:AgileLabel ID="lblPrice" runat="server" PropertyName="Price" ValueType="Decimal" Text='<%# Eval("PurchasePrice") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="售价">
                            <ItemTemplate><Agile:AgileTextBox ID="txtSalePrice" runat="server" PropertyName="SalePrice" ValueType="Decimal" Text='<%# Eval("Price") %>' AutoPostBack="true" OnTextChanged="txtSalePrice_TextChanged" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="数量">
                            <ItemTemplate><Agile:AgileTextBox ID="txtNumber" runat="server" PropertyName="Number" ValueType="Int" Text='<%# Eval("Number") %>' AutoPostBack="true" OnTextChanged="txtNumber_TextChanged" /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="AllPrice" HeaderText="总价" />
                        <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
                    </Columns>
                </Agile:AgileGridView>
                <uc1:Pagenation ID="paging" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
