<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Rights.aspx.cs" Inherits="CRM.CFG.Right" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>字典项</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table class="form">
            <tr>
                <td>名称：</td>
                <td><Agile:AgileTextBox ID="txtName" runat="server" /></td>
                <td>描述：</td>
                <td><Agile:AgileTextBox ID="txtDescription" runat="server" /></td>
                <td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td>
            </tr>
        </table>
        <asp:GridView ID="gvDictionay" runat="server" AutoGenerateColumns="false" DataKeyNames="Id"
            OnRowDeleting="gvDictionay_RowDeleting" OnRowEditing="gvDictionay_RowEditing"
            OnRowUpdating="gvDictionay_RowUpdating" OnRowCancelingEdit="gvDictionay_RowCancelingEdit">
            <Columns>
                <asp:BoundField DataField="Name" HeaderText="名称" ReadOnly="true" />
                <asp:BoundField DataField="Description" HeaderText="描述" ReadOnly="true" />
                <asp:CommandField HeaderText="操作" ShowEditButton="true" ShowDeleteButton="true" EditText="编辑" UpdateText="更新" CancelText="取消" DeleteText="删除" />
            </Columns>
        </asp:GridView>
        <uc1:Pagenation ID="pageCustomer" runat="server" Visible="false" />
    </form>
</body>
</html>
