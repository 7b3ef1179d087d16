<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="CRM.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>客户关系管理系统</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
