<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BuessinessChanceList.aspx.cs" Inherits="CRM.BussinessChance.BuessinessChanceList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销售机会</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <h3><%= SetTitle() %></h3>
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增销售机会" CausesValidation="false" OnClick="imgBtnAdd_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form" <%= IsShow() %>>
                    <tr>
                        <td>客户：</td>
                        <td><Agile:AgileTextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomer,hfCstName,txtCustomerId'); return false;">选择</a>
                            <Agile:AgileHiddenField ID="hfCustomer" runat="server" />
                            <asp:HiddenField ID="hfCstName" runat="server" /></td>
                        <td>关键字：</td>
                        <td><asp:DropDownList ID="ddlkeywords" runat="server" /> <asp:TextBox ID="txtkeywords" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>开始时间：</td><td><asp:TextBox ID="txt_StartFrom" runat="server" /></td>
                        <td>预计结束：</td>
                        <td><asp:TextBox ID="txt_PlanToEnd" runat="server" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txt_PlanToEnd" ControlToCompare="txt_StartFrom" Operator="GreaterThanEqual" Type="Date" ErrorMessage="预计结束时间不能早于开始时间" Display="None" /></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="Btn_Select" runat="server" Text="查询" OnClick="Btn_Select_Click" /></td></tr>
                </table>
                <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
                <asp:GridView ID="GridBussinessChance" runat="server" AutoGenerateColumns="false" EmptyDataText="没有销售机会">
                    <Columns>
                        <asp:TemplateField HeaderText="商机编号">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("Code"))) %>' NavigateUrl='<%# "ViewBussinessChance.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") + (Request.QueryString["type"] != null ? "&type=" + Server.UrlEncode(Request.QueryString["type"]) : "") %>' />
                                <asp:HyperLink ID="lnkPick" runat="server" Text="选择" NavigateUrl="#" Visible='<%# Request.QueryString["pick"] != null %>' data-name='<%# Eval("Name") %>' onclick='<%# "return pickBack(" + Eval("Id") + ", this.getAttribute(\"data-name\"));" %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Name" HeaderText="商机名称" />
                        <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                        <asp:BoundField DataField="PhaseName" HeaderText="销售阶段" />
                        <asp:BoundField DataField="ImportanceName" HeaderText="重要程度" />
                        <asp:BoundField DataField="SaleAmount" HeaderText="预计金额" />
                        <asp:BoundField DataField="HitRate" HeaderText="成功几率" />
                        <asp:BoundField DataField="PlanToEnd" HeaderText="预计结束" />
                        <asp:BoundField DataField="SalesmanName" HeaderText="销售人员" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="paging" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
