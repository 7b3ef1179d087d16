<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Report_Customer.aspx.cs" Inherits="CRM.Report.Report_Customer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户分析</title>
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
                    <asp:ImageButton ID="imgBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgback_Click" />
                    <asp:ImageButton ID="imgBtnToPDF" runat="server" ImageUrl="~/images/pdf.gif" AlternateText="导出PDF" ToolTip="导出PDF" OnClick="imgBtnToPDF_Click" />
                    <asp:ImageButton ID="imgBtnToExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="导出Excel" ToolTip="导出Excel" OnClick="imgBtnToExcel_Click" />
                    <asp:ImageButton ID="imgBtnToWord" runat="server" ImageUrl="~/images/word.gif" AlternateText="导出Word" ToolTip="导出Word" OnClick="imgBtnToWord_Click" />
                </div>
                <div>
                    <span id="spanType" runat="server">分析类别：</span>
                    <asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged"></asp:DropDownList>
                    <span id="spanTime" runat="server">创建时间：</span>
                    <asp:DropDownList ID="ddlTimeType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTimeType_SelectedIndexChanged1"></asp:DropDownList>
                    <asp:DropDownList ID="ddlTime" runat="server"></asp:DropDownList>
                    <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
                    <asp:Button ID="btnShowRpt" runat="server" Text="显示报表" OnClick="btnShowRpt_click" style="display:none" />
                </div>
                <div>
                    <asp:ImageButton ID="imgBtnFirst" runat="server" ImageUrl="~/images/first.gif" AlternateText="首页" ToolTip="首页" OnClick="imgBtnFirst_Click" />
                    <asp:ImageButton ID="imgBtnPre" runat="server" ImageUrl="~/images/previous.gif" AlternateText="上一页" ToolTip="上一页" OnClick="imgBtnPre_Click" />
                    <asp:ImageButton ID="imgBtnNext" runat="server" ImageUrl="~/images/next.gif" AlternateText="下一页" ToolTip="下一页" OnClick="imgBtnNext_Click" />
                    <asp:ImageButton ID="imgBtnLast" runat="server" ImageUrl="~/images/last.gif" AlternateText="末页" ToolTip="末页" OnClick="imgBtnLast_Click" />
                </div>
                <rsweb:ReportViewer ID="ReportViewer_Customer" runat="server" OnDrillthrough="ReportViewer_Customer_Drillthrough" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <script type="text/javascript">window.onload = function () { document.getElementById('btnShowRpt').click(); };</script>
    </form>
</body>
</html>
