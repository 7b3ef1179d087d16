<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CarePlanList.aspx.cs" Inherits="CRM.CarePlan.CarePlanList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>关怀计划</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增关怀计划" CausesValidation="false" OnClick="imgBtnAdd_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table id="tbSearch" runat="server" class="form">
                    <tr>
                        <td>主题：</td><td><Agile:AgileTextBox ID="txtTopic" runat="server" /></td>
                        <td>联系方式：</td><td><Agile:AgileDropDownList ID="ddlLinkway" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    </tr>
                    <tr>
                        <td>客户：</td>
                        <td><Agile:AgileTextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a></td>
                        <td>联系人：</td>
                        <td><asp:TextBox ID="txtLinkManId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,hfLinkManName,txtLinkManId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <Agile:AgileHiddenField ID="hfLinkManId" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>计划时间：</td>
                        <td><asp:TextBox ID="txtFrom" runat="server" /> 至 <asp:TextBox ID="txtTo" runat="server" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtTo" ControlToCompare="txtFrom" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束时间不能早于开始时间" Display="None" /></td>
                        <td>负责人：</td>
                        <td><asp:TextBox ID="txtChargePerson" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfChargePerson,hfChargePersonName,txtChargePerson'); return false;">选择</a></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
                </table>
                <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
                <asp:GridView ID="gvCarePlan" runat="server" AutoGenerateColumns="false" EmptyDataText="没有关怀计划">
                    <Columns>
                        <asp:TemplateField HeaderText="主题">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("Topic"))) %>' NavigateUrl='<%# "ViewCarePlan.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                        <asp:BoundField DataField="LinkmanName" HeaderText="联系人" />
                        <asp:BoundField DataField="LinkwayName" HeaderText="联系方式" />
                        <asp:BoundField DataField="PlanStart" HeaderText="计划时间" />
                        <asp:BoundField DataField="ChargePersonName" HeaderText="负责人" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="Pagenation1" runat="server" />
                <Agile:AgileHiddenField ID="hfCustomerId" runat="server" />
                <asp:HiddenField ID="hfCstName" runat="server" />
                <Agile:AgileHiddenField ID="hfChargePerson" runat="server" />
                <asp:HiddenField ID="hfChargePersonName" runat="server" />
                <asp:HiddenField ID="hfLinkManName" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
