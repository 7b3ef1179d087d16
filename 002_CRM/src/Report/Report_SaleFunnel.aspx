<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report_SaleFunnel.aspx.cs" Inherits="CRM.Report.Report_SaleFunnel" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销售漏斗</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div>
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgback_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToPDF" runat="server" ImageUrl="~/images/pdf.gif" AlternateText="导出PDF" ToolTip="导出PDF" OnClick="imgBtnToPDF_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="导出Excel" ToolTip="导出Excel" OnClick="imgBtnToExcel_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToWord" runat="server" ImageUrl="~/images/word.gif" AlternateText="导出Word" ToolTip="导出Word" OnClick="imgBtnToWord_Click" />
                </div>
                <div>
                    商机开始日期：<asp:TextBox ID="txtFrom" runat="server"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFrom" ErrorMessage="请输入开始日期"></asp:RequiredFieldValidator>
                    <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
                </div>
                <rsweb:ReportViewer ID="ReportViewer1" runat="server" OnDrillthrough="ReportViewer1_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
