<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PowerRoleList.aspx.cs" Inherits="CRM.SystManagement.PowerRoleList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>角色权限</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                角色：<asp:DropDownList ID="ddlRole" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRole_SelectedIndexChanged" />
                <asp:GridView ID="gvRole" runat="server" AutoGenerateColumns="false" OnRowCommand="gvRole_RowCommand">
                    <Columns>
                        <asp:BoundField DataField="ParentName" HeaderText="所属模块" />
                        <asp:BoundField DataField="Name" HeaderText="权限名称" />
                        <asp:BoundField DataField="PowerTypeName" HeaderText="权限类型" />
                        <asp:BoundField DataField="State" HeaderText="状态" />
                        <asp:TemplateField HeaderText="操作">
                            <ItemTemplate>
                                <asp:HiddenField ID="hfPowerId" runat="server" Value='<%# Eval("PowerId") %>' />
                                <asp:HiddenField ID="hfRoleId" runat="server" Value='<%# Eval("RoleId") %>' />
                                <asp:LinkButton ID="lbtnLock" runat="server" CommandName="Lock"
                                    Visible='<%# Display(Eval("PowerId").ToString(), Eval("State").ToString(), "lbtnLock") %>'>授权</asp:LinkButton>
                                <asp:LinkButton ID="lbtnUnLock" runat="server" OnClick="lbtnUnLock_Click" CommandArgument='<%# Eval("Id") %>'
                                    Visible='<%# Display(Eval("PowerId").ToString(), Eval("State").ToString(), "lbtnUnLock") %>'>取消授权</asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="pageRole" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
