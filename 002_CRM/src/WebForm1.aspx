<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="CRM.WebForm1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>WebForm1</title></head>
<body>
    <form id="form1" runat="server">
        <Agile:AgileTextBox ID="txtPurchasePrice" runat="server" ClassName="Production" PropertyName="PurchasePrice" ValueType="Decimal"></Agile:AgileTextBox>
        <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
        <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
        <asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
    </form>
</body>
</html>
