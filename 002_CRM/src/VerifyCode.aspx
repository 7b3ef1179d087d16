<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerifyCode.aspx.cs" Inherits="CRM.VerifyCode" %>
<form id="form1" runat="server"></form>
