<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report_YearSale.aspx.cs" Inherits="CRM.Report.Report_YearSale" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>年度销售统计</title>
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
                    <asp:ImageButton ID="imgBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBack_Click" />
                    <asp:ImageButton ID="imgBtnToPDF" runat="server" ImageUrl="~/images/pdf.gif" AlternateText="导出PDF" ToolTip="导出PDF" OnClick="imgBtnToPDF_Click" />
                    <asp:ImageButton ID="imgBtnToExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="导出Excel" ToolTip="导出Excel" OnClick="imgBtnToExcel_Click" />
                    <asp:ImageButton ID="imgBtnToWord" runat="server" ImageUrl="~/images/word.gif" AlternateText="导出Word" ToolTip="导出Word" OnClick="imgBtnToWord_Click" />
                </div>
                <div>
                    <asp:Button ID="btnBind" runat="server" Text="生成报表" OnClick="btnBind_Click" />
                </div>
                <rsweb:ReportViewer ID="ReportViewer_YearSale" runat="server" OnDrillthrough="ReportViewer_YearSale_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
