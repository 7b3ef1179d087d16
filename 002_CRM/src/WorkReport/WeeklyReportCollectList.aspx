<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WeeklyReportCollectList.aspx.cs" Inherits="CRM.WorkReport.WeeklyReportCollectList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>周报汇总</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" ToolTip="返回" OnClick="imgBtnBack_Click" />
        </div>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="没有记录">
            <Columns>
                <asp:BoundField DataField="WeekNum" HeaderText="第几周" />
                <asp:BoundField DataField="StartDate" HeaderText="开始日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="EndDate" HeaderText="结束日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="StatusName" HeaderText="状态" />
                <asp:HyperLinkField Text="查看" HeaderText="操作" DataNavigateUrlFields="id" DataNavigateUrlFormatString="WeeklyReportCollectView.aspx?id={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
