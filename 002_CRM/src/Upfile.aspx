<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Upfile.aspx.cs" Inherits="CRM.Upfile" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户附件</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <div>客户：<Agile:AgileLabel ID="lblCustomerId" runat="server" ForeignTableName="Customer" DisplayCol="Name" ValueCol="Id" /></div>
    <div id="Div_Up" runat="server">
        <table class="form">
            <tr>
                <td>附件：</td>
                <td><asp:FileUpload ID="File_Up" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="File_Up" ErrorMessage="请选择文件" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td>说明：</td>
                <td><textarea id="txt_Description" runat="server" rows="3" cols="40"></textarea></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="Btn_Up" runat="server" Text="上传" OnClick="Btn_Up_Click" /></td>
            </tr>
        </table>
    </div>
    <Agile:AgileTextArea ID="txtAreaName" runat="server" Visible="false" />
    <Agile:AgileTextArea ID="txtAreaPath" runat="server" Visible="false" />
    <Agile:AgileTextBox ID="txtUploadTime" runat="server" Visible="false" />
    <Agile:AgileTextBox ID="txtUploadUser" runat="server" Visible="false" />
    <asp:GridView ID="Grid_File" runat="server" AutoGenerateColumns="false" OnRowUpdating="Grid_File_RowUpdating" OnRowDeleting="Grid_File_RowDeleting" OnRowDataBound="Grid_File_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="文件名" />
            <asp:BoundField DataField="Description" HeaderText="说明" />
            <asp:BoundField DataField="UploadTime" HeaderText="上传时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            <asp:BoundField DataField="UploadUserName" HeaderText="上传人" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:Label ID="Lab_Path" runat="server" Visible="false" Text='<%# Eval("Path") %>' />
                    <asp:Label ID="Lab_id" runat="server" Visible="false" Text='<%# Eval("Id") %>' />
                    <asp:LinkButton ID="lbtnDownload" runat="server" CommandName="Update" CausesValidation="false">下载</asp:LinkButton>
                    <asp:LinkButton ID="lbtnDelete" runat="server" CommandName="Delete" CausesValidation="false" OnClientClick="return confirm('确定删除此附件吗？');">删除</asp:LinkButton>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
