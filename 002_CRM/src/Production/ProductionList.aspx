<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductionList.aspx.cs" Inherits="CRM.Production.ProductionList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品列表</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Opened as the product picker (?pick=1): hands the chosen product back to the opener.
        function pickProduction(id, name) {
            if (window.opener && window.opener.setProduction) window.opener.setProduction(id, name);
            window.close();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增产品" OnClick="imgBtnAdd_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>产品名称：</td><td><asp:TextBox ID="txtName" runat="server"></asp:TextBox></td>
                        <td>产品编号：</td><td><asp:TextBox ID="txtCode" runat="server"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td>型号：</td><td><asp:TextBox ID="txtModeNo" runat="server"></asp:TextBox></td>
                        <td>货号：</td><td><asp:TextBox ID="txtArtNo" runat="server"></asp:TextBox></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="BtmSelect" runat="server" Text="查询" OnClick="BtmSelect_Click" /></td></tr>
                </table>
                <asp:GridView ID="Grid_Production" runat="server" AutoGenerateColumns="false" EmptyDataText="没有产品">
                    <Columns>
                        <asp:TemplateField HeaderText="产品名称">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Eval("Name") %>' NavigateUrl='<%# "ViewProduction.aspx?id=" + Eval("Id") + (Request.QueryString["type"] != null ? "&type=" + Server.UrlEncode(Request.QueryString["type"]) : "") %>' />
                                <asp:HyperLink ID="lnkPick" runat="server" Text="选择" NavigateUrl="#" Visible='<%# Request.QueryString["pick"] != null %>' data-name='<%# Eval("Name") %>' onclick='<%# "return pickProduction(" + Eval("Id") + ", this.getAttribute(\"data-name\"));" %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Code" HeaderText="产品编号" />
                        <asp:BoundField DataField="TypeName" HeaderText="产品类型" />
                        <asp:BoundField DataField="UnitName" HeaderText="计量单位" />
                        <asp:BoundField DataField="ModelNo" HeaderText="型号" />
                        <asp:BoundField DataField="ArtNo" HeaderText="货号" />
                        <asp:BoundField DataField="Number" HeaderText="数量" />
                        <asp:BoundField DataField="Price" HeaderText="单价" />
                        <asp:BoundField DataField="PurchasePrice" HeaderText="进价" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="paging" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
