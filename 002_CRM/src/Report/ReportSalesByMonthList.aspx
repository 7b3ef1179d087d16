<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportSalesByMonthList.aspx.cs" Inherits="CRM.Report.ReportSalesByMonthList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销售人员月销售统计</title>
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
                    年份：<asp:TextBox ID="txtYear" runat="server"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtYear" ErrorMessage="请输入年份"></asp:RequiredFieldValidator>
                    月份：<asp:TextBox ID="txtMonth" runat="server"></asp:TextBox>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtMonth" ErrorMessage="请输入月份"></asp:RequiredFieldValidator>
                    销售大区：<asp:DropDownList ID="ddlRegion" runat="server"></asp:DropDownList>
                    <asp:Button ID="btnReport" runat="server" Text="查询" OnClick="btnReport_Click" />
                </div>
                <rsweb:ReportViewer ID="rvSalesByMonth" runat="server" OnDrillthrough="rvSalesByMonth_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
