<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderList.aspx.cs" Inherits="CRM.Order.OrderList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>订单列表</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增订单" OnClick="imgBtnAdd_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div id="Div" runat="server">
                    <table class="form">
                        <tr>
                            <td>订单编号：</td><td><asp:TextBox ID="txtOrderCode" runat="server"></asp:TextBox></td>
                            <td>客户：</td>
                            <td><asp:TextBox ID="txtOrderCustomer" runat="server"></asp:TextBox>
                                <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCustomerName,txtOrderCustomer'); return false;">选择</a>
                                <Agile:AgileHiddenField ID="hfCustomerId" runat="server" />
                                <asp:HiddenField ID="hfCustomerName" runat="server" /></td>
                        </tr>
                        <tr>
                            <td>订单类型：</td><td><Agile:AgileDropDownList ID="ddlType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                            <td>联系人：</td>
                            <td><asp:TextBox ID="txtOrderLinkMan" runat="server"></asp:TextBox>
                                <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,hfLinkMan,txtOrderLinkMan&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                                <Agile:AgileHiddenField ID="hfLinkManId" runat="server" />
                                <asp:HiddenField ID="hfLinkMan" runat="server" /></td>
                        </tr>
                        <tr>
                            <td>业务员：</td>
                            <td><asp:TextBox ID="txtOrderSaleMan" runat="server"></asp:TextBox>
                                <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfSalesman,hfsaleman,txtOrderSaleMan'); return false;">选择</a>
                                <Agile:AgileHiddenField ID="hfSalesman" runat="server" />
                                <asp:HiddenField ID="hfsaleman" runat="server" /></td>
                            <td>订单日期：</td>
                            <td><asp:TextBox ID="txtOrderTime" runat="server"></asp:TextBox>
                                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtOrderTime" ControlToCompare="LblTime" Type="Date" Operator="LessThanEqual" ErrorMessage="订单日期不能晚于今天" Display="None" />
                                今天：<asp:TextBox ID="LblTime" runat="server"></asp:TextBox></td>
                        </tr>
                        <tr><td></td><td colspan="3"><asp:Button ID="BtnSelect" runat="server" Text="查询" OnClick="BtnSelect_Click" />
                            <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                    </table>
                </div>
                <asp:GridView ID="GridOrderList" runat="server" AutoGenerateColumns="false" EmptyDataText="没有订单">
                    <Columns>
                        <asp:TemplateField HeaderText="订单编号">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Eval("Code") %>' NavigateUrl='<%# "ViewOrder.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                        <asp:BoundField DataField="TypeName" HeaderText="订单类型" />
                        <asp:BoundField DataField="LinkManName" HeaderText="联系人" />
                        <asp:BoundField DataField="SalesmanName" HeaderText="业务员" />
                        <asp:BoundField DataField="OrderAmount" HeaderText="订单金额" />
                        <asp:BoundField DataField="OrderTime" HeaderText="订单日期" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="paging" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
