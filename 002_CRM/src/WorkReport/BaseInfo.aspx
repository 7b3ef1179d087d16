<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaseInfo.aspx.cs" Inherits="CRM.WorkReport.BaseInfo" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>汇报流程</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Picker (?chck=): hands the chosen flow to the opener's SetFlow.
        function PickFlow(id) {
            if (window.opener && window.opener.SetFlow) window.opener.SetFlow(id);
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton ID="imgBtnAddFlow" runat="server" ImageUrl="~/images/add.gif" AlternateText="添加流程" OnClick="imgBtnAddFlow_Click1" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table id="tbSearch" runat="server" class="form">
                    <tr>
                        <td>流程名称：</td>
                        <td><asp:TextBox ID="txtFlowName" runat="server" /></td>
                        <td>报表类型：</td>
                        <td><Agile:AgileDropDownList ID="ddlForRptType" runat="server" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                        <td>状态：</td>
                        <td><asp:DropDownList ID="dropIsActive" runat="server">
                                <asp:ListItem Text="全部" Value="" />
                                <asp:ListItem Text="启用" Value="True" />
                                <asp:ListItem Text="停用" Value="False" />
                            </asp:DropDownList></td>
                        <td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td>
                    </tr>
                </table>
                <asp:GridView ID="gvFlow" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:HyperLinkField HeaderText="流程名称" DataTextField="FlowName" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="ViewFlow.aspx?id={0}" />
                        <asp:BoundField DataField="RptTypeName" HeaderText="报表类型" />
                        <asp:TemplateField HeaderText="操作">
                            <ItemTemplate>
                                <asp:LinkButton ID="lblActive" runat="server" CommandArgument='<%# Eval("Id") %>' OnClick="lblActive_Click"
                                    Visible='<%# Display(Eval("IsActived").ToString(), "lblActive") %>'>启用</asp:LinkButton>
                                <asp:LinkButton ID="lblStop" runat="server" CommandArgument='<%# Eval("Id") %>' OnClick="lblStop_Click"
                                    Visible='<%# Display(Eval("IsActived").ToString(), "lblStop") %>'>停用</asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="选择">
                            <ItemTemplate><a href="#" onclick="return PickFlow('<%# Eval("Id") %>');">选择</a></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="Pagenation1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
