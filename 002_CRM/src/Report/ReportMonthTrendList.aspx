<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportMonthTrendList.aspx.cs" Inherits="CRM.Report.ReportMonthTrendList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>月销售趋势</title>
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
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBack_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToPDF" runat="server" ImageUrl="~/images/pdf.gif" AlternateText="导出PDF" ToolTip="导出PDF" OnClick="imgBtnToPDF_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="导出Excel" ToolTip="导出Excel" OnClick="imgBtnToExcel_Click" />
                    <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnToWord" runat="server" ImageUrl="~/images/word.gif" AlternateText="导出Word" ToolTip="导出Word" OnClick="imgBtnToWord_Click" />
                </div>
                <div>
                    年份：<asp:TextBox ID="txtYear" runat="server"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtYear" ErrorMessage="请输入年份"></asp:RequiredFieldValidator>
                    <asp:Button ID="btnReport" runat="server" Text="查询" OnClick="btnReport_Click" />
                </div>
                <rsweb:ReportViewer ID="rvMonth" runat="server" OnDrillthrough="rvMonth_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
