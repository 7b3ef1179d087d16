<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetWorkReport.aspx.cs" Inherits="CRM.WorkReport.SetWorkReport" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>流程设置</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // A button opens its picker first; the picker's answer clicks it again to post back.
        var picked = null, pending = null;
        function Pick(btn, url) {
            if (picked == btn.id) { picked = null; return true; }
            pending = btn.id;
            openDialog(url, 700, 500);
            return false;
        }
        function Submit() { picked = pending; document.getElementById(pending).click(); }
        function SetFlow(id) { document.getElementById('hidType').value = id; Submit(); }
        function SetRole(ids, names) { document.getElementById('HfRoleIds').value = ids; Submit(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton ID="imgBtnSetRole" runat="server" ImageUrl="~/images/setrole.gif" AlternateText="设置汇报主管"
            OnClientClick="return Pick(this, '../SystManagement/RoleList.aspx?setManger=1');" OnClick="imgBtnSetRole_Click" />
        <asp:HiddenField ID="HfRoleIds" runat="server" />
        <asp:ImageButton ID="imgBtnAddFlow" runat="server" ImageUrl="~/images/add.gif" AlternateText="流程管理" OnClick="imgBtnAddFlow_Click1" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvFlow" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="FlowTypeName" HeaderText="报表类型" />
                        <asp:BoundField DataField="FlowName" HeaderText="当前流程" />
                        <asp:TemplateField HeaderText="选择流程">
                            <ItemTemplate>
                                <asp:ImageButton ID="lblChoseFlow" runat="server" ImageUrl="~/images/choose.gif" AlternateText="选择流程"
                                    CommandArgument='<%# Eval("Id") %>' OnClick="lblChoseFlow_Click"
                                    OnClientClick='<%# "return Pick(this, \"BaseInfo.aspx?chck=" + Eval("FlowType") + "\");" %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="Pagenation1" runat="server" Visible="false" />
                <asp:HiddenField ID="hidType" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
