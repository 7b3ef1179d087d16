<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TreeDictionary.aspx.cs" Inherits="CRM.CFG.DictionaryTree" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>数据字典</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="hf" runat="server" />
                <table>
                    <tr>
                        <td valign="top">
                            <asp:TreeView ID="tvDictionary" runat="server" OnSelectedNodeChanged="tvDictionary_SelectedNodeChanged" />
                        </td>
                        <td valign="top">
                            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="添加" OnClick="imgBtnAdd_Click" />
                            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" OnClick="imgBtnUpdate_Click" />
                            <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
                            <div id="view" runat="server">
                                <table class="form">
                                    <tr><td>上级：</td><td><asp:Label ID="lblParent_view" runat="server" /></td></tr>
                                    <tr><td>名称：</td><td><asp:Label ID="lblName_View" runat="server" /></td></tr>
                                    <tr><td>描述：</td><td><asp:Label ID="lblDescription_View" runat="server" /></td></tr>
                                </table>
                            </div>
                            <div id="add" runat="server" style="display:none">
                                <table class="form">
                                    <tr><td>上级：</td><td><asp:Label ID="txtParent_add" runat="server" /></td></tr>
                                    <tr><td>名称：</td><td><asp:TextBox ID="txtname_add" runat="server" />
                                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtname_add" ErrorMessage="请输入名称" ValidationGroup="add">*</asp:RequiredFieldValidator></td></tr>
                                    <tr><td>描述：</td><td><asp:TextBox ID="txtDesc_add" runat="server" /></td></tr>
                                    <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="保存" ValidationGroup="add" OnClick="btnAdd_Click" /></td></tr>
                                </table>
                            </div>
                            <div id="update" runat="server" style="display:none">
                                <table class="form">
                                    <tr><td>上级：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
                                    <tr><td>名称：</td><td><asp:TextBox ID="txtName_update" runat="server" />
                                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName_update" ErrorMessage="请输入名称" ValidationGroup="update">*</asp:RequiredFieldValidator></td></tr>
                                    <tr><td>描述：</td><td><asp:TextBox ID="txtDesc_update" runat="server" /></td></tr>
                                    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="保存" ValidationGroup="update" OnClick="btnUpdate_Click" /></td></tr>
                                </table>
                            </div>
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
