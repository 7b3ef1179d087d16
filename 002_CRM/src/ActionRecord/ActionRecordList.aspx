<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActionRecordList.aspx.cs" Inherits="CRM.ActionRecord.ActionRecordList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>行动记录</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增行动记录" CausesValidation="false" OnClick="imgBtnAdd_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table id="tbSearch" runat="server" class="form">
                    <tr>
                        <td>行动名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomer" runat="server" ReadOnly="true"></asp:TextBox>
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCustomerName,txtCustomer'); return false;">选择</a>
                            <asp:HiddenField ID="hfCustomerId" runat="server" />
                            <asp:HiddenField ID="hfCustomerName" runat="server" /></td>
                    </tr>
                    <tr>
                        <td>行动类型：</td><td><Agile:AgileDropDownList ID="ddlActionType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                        <td>行动时间：</td>
                        <td><asp:TextBox ID="txtBeginDate" runat="server"></asp:TextBox> 至 <asp:TextBox ID="txtEndDate" runat="server"></asp:TextBox>
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtEndDate" ControlToCompare="txtBeginDate" Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束时间不能早于开始时间" Display="None" /></td>
                    </tr>
                    <tr>
                        <td>行动方式：</td><td><Agile:AgileDropDownList ID="ddlActionWay" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                        <td>行动结果：</td><td><Agile:AgileDropDownList ID="ddlResult" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
                </table>
                <asp:GridView ID="gvActionRecord" runat="server" AutoGenerateColumns="false" EmptyDataText="没有行动记录">
                    <Columns>
                        <asp:TemplateField HeaderText="行动名称">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("Name"))) %>' NavigateUrl='<%# "ViewActionRecord.aspx?id=" + Eval("Id") + (Request.QueryString["cstId"] != null ? "&cstId=" + Server.UrlEncode(Request.QueryString["cstId"]) : "") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="CustomerName" HeaderText="客户" />
                        <asp:BoundField DataField="ChanceName" HeaderText="销售机会" />
                        <asp:BoundField DataField="ContactName" HeaderText="联系人" />
                        <asp:BoundField DataField="ActionTime" HeaderText="行动时间" />
                        <asp:BoundField DataField="ActionTypeName" HeaderText="行动类型" />
                        <asp:BoundField DataField="ActionWayName" HeaderText="行动方式" />
                        <asp:BoundField DataField="ResultName" HeaderText="行动结果" />
                        <asp:BoundField DataField="ChargePersonName" HeaderText="负责人" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="pageActionRecord" runat="server" />
                <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
