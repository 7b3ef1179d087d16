<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report_SysuserAction.aspx.cs" Inherits="CRM.Report.Report_SysuserAction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>月活动统计</title>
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
                    行动时间：<asp:TextBox ID="txt_ActiontimeF" runat="server"></asp:TextBox>
                    至 <asp:TextBox ID="txt_ActiontimeS" runat="server"></asp:TextBox>
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txt_ActiontimeS" ControlToCompare="txt_ActiontimeF"
                        Operator="GreaterThanEqual" Type="Date" ErrorMessage="结束时间不能早于开始时间" Text="*"></asp:CompareValidator>
                    <asp:Button ID="btn_click" runat="server" Text="查询" OnClick="btn_click_Click" />
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                </div>
                <rsweb:ReportViewer ID="ReportViewer_Sysuser" runat="server" OnDrillthrough="ReportViewer_Sysuser_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
