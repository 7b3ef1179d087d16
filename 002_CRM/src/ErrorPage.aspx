<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorPage.aspx.cs" Inherits="CRM.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>出错了</title></head>
<body><form id="form1" runat="server"><p>对不起，页面出错了。<a href="Login.aspx" target="_top">重新登录</a></p></form></body>
</html>
