<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InqueryList.aspx.cs" Inherits="CRM.Care.InqueryList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客户咨询</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增客户咨询" CausesValidation="false" OnClick="imgBtnAdd_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form" <%= IsShow() %>>
                    <tr>
                        <td>咨询类型：</td>
                        <td colspan="3"><Agile:AgileRadioButtonList ID="rblType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" RepeatDirection="Horizontal" /></td>
                    </tr>
                    <tr>
                        <td>标题：</td><td><Agile:AgileTextBox ID="txtTitle" runat="server" /></td>
                        <td>联系方式：</td><td><Agile:AgileTextBox ID="txtContactWay" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomerId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a>
                            <Agile:AgileHiddenField ID="hfCustomerId" runat="server" />
                            <Agile:AgileHiddenField ID="hfCustomer" runat="server" />
                            <asp:HiddenField ID="hfCstName" runat="server" /></td>
                        <td>咨询人：</td>
                        <td><asp:TextBox ID="txtLinkManId" runat="server" ReadOnly="true" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,hfLMName,txtLinkManId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <Agile:AgileHiddenField ID="hfLinkManId" runat="server" />
                            <asp:HiddenField ID="hfLMName" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>咨询方式：</td><td><Agile:AgileDropDownList ID="ddlInqueryWay" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                        <td>状态：</td><td><Agile:AgileDropDownList ID="ddlStatus" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    </tr>
                    <tr>
                        <td>咨询时间：</td>
                        <td colspan="3"><asp:TextBox ID="txtFrom" runat="server" /> 至 <asp:TextBox ID="txtTo" runat="server" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtTo" ControlToCompare="txtFrom" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束时间不能早于开始时间" Display="None" /></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
                </table>
                <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
                <asp:GridView ID="gvInquery" runat="server" AutoGenerateColumns="false" EmptyDataText="没有客户咨询">
                    <Columns>
                        <asp:TemplateField HeaderText="标题">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("Title"))) %>' NavigateUrl='<%# "ViewInquery.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                        <asp:BoundField DataField="InqueryPersonName" HeaderText="咨询人" />
                        <asp:BoundField DataField="ContactWay" HeaderText="联系方式" />
                        <asp:BoundField DataField="InqueryWayName" HeaderText="咨询方式" />
                        <asp:BoundField DataField="TypeName" HeaderText="咨询类型" />
                        <asp:BoundField DataField="StatusName" HeaderText="状态" />
                        <asp:BoundField DataField="InqueryTime" HeaderText="咨询时间" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="Pagenation1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
