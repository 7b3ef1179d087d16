<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetRoles.aspx.cs" Inherits="CRM.WorkReport.SetRoles" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>汇报主管设置</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:ImageButton ID="imgBtnSetRole" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClick="imgBtnSetRole_Click" />
                <asp:GridView ID="gvRole" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnRowDataBound="gvRole_RowDataBound">
                    <Columns>
                        <asp:BoundField DataField="Name" HeaderText="角色名称" />
                        <asp:BoundField DataField="Description" HeaderText="描述" />
                        <asp:TemplateField HeaderText="汇报主管">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkCheced" runat="server" Text="主管" AutoPostBack="true" OnCheckedChanged="Chk_click" />
                                <asp:CheckBox ID="chkChecedM" runat="server" Text="经理" AutoPostBack="true" OnCheckedChanged="ChkM_click" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:HiddenField ID="HidIds" runat="server" />
                <asp:HiddenField ID="HidRoleNames" runat="server" />
                <asp:HiddenField ID="HidIdsM" runat="server" />
                <asp:HiddenField ID="HidRoleNamesM" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
