<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleList.aspx.cs" Inherits="CRM.SystManagement.RoleList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>角色管理</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Picker: hands the checked roles ("s<id>s;..." and "name;...") to the opener's SetRole.
        function ReturnRoles() {
            var ids = [], names = [];
            var boxes = document.getElementById('gvRole').getElementsByTagName('input');
            for (var i = 0; i < boxes.length; i++) {
                if (boxes[i].type == 'checkbox' && boxes[i].checked) {
                    var role = boxes[i].parentNode.getElementsByTagName('input')[1].value.split(';');
                    ids.push('s' + role[0] + 's');
                    names.push(role[1]);
                }
            }
            document.getElementById('HidIds').value = ids.join(';');
            document.getElementById('HidRoleNames').value = names.join(';');
            if (window.opener && window.opener.SetRole) window.opener.SetRole(ids.join(';'), names.join(';'));
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>角色名称：</td>
                        <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="RoleList" PropertyName="Name" Group="add" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入角色名称" ValidationGroup="add">*</asp:RequiredFieldValidator></td>
                        <td>描述：</td>
                        <td><Agile:AgileTextBox ID="txtDescription" runat="server" ClassName="RoleList" PropertyName="Description" Group="add" /></td>
                        <td><asp:Button ID="btnAdd" runat="server" Text="添加" ValidationGroup="add" OnClick="btnAdd_Click" /></td>
                    </tr>
                </table>
                <asp:GridView ID="gvRole" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
                    OnRowDeleting="gvRole_RowDeleting" OnRowEditing="gvRole_RowEditing" OnRowUpdating="gvRole_RowUpdating"
                    OnRowCancelingEdit="gvRole_RowCancelingEdit" OnDataBound="gvRole_DataBound" OnRowDataBound="gvRole_RowDataBound">
                    <Columns>
                        <asp:BoundField DataField="Id" HeaderText="编号" ReadOnly="true" />
                        <asp:TemplateField HeaderText="角色名称">
                            <ItemTemplate><%# Eval("Name") %></ItemTemplate>
                            <EditItemTemplate>
                                <Agile:AgileHiddenField ID="hfId" runat="server" ClassName="RoleList" PropertyName="Id" ValueType="Int" Group='<%# Eval("Id") %>' Value='<%# Eval("Id") %>' />
                                <Agile:AgileTextBox ID="txtEditName" runat="server" ClassName="RoleList" PropertyName="Name" Group='<%# Eval("Id") %>' Text='<%# Eval("Name") %>' />
                            </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="描述">
                            <ItemTemplate><%# Eval("Description") %></ItemTemplate>
                            <EditItemTemplate>
                                <Agile:AgileTextBox ID="txtEditDescription" runat="server" ClassName="RoleList" PropertyName="Description" Group='<%# Eval("Id") %>' Text='<%# Eval("Description") %>' />
                            </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="编辑" UpdateText="更新" CancelText="取消" DeleteText="删除" />
                        <asp:TemplateField>
                            <HeaderTemplate>选择 <input type="button" value="确定" onclick="ReturnRoles()" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="chkCheced" runat="server" /><input type="hidden" value='<%# Eval("roleStr") %>' /></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:HiddenField ID="HidIds" runat="server" />
                <asp:HiddenField ID="HidRoleNames" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
