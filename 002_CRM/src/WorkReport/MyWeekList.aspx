<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyWeekList.aspx.cs" Inherits="CRM.WorkReport.MyWeekList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的周报</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvMyWeekList" runat="server" AutoGenerateColumns="false" EmptyDataText="没有记录">
                    <Columns>
                        <asp:BoundField DataField="WeekNum" HeaderText="第几周" />
                        <asp:BoundField DataField="StartDate" HeaderText="开始日期" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:BoundField DataField="EndDate" HeaderText="结束日期" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:BoundField DataField="StatusName" HeaderText="状态" />
                        <asp:BoundField DataField="Suggestion" HeaderText="主管意见" />
                        <asp:HyperLinkField Text="查看" HeaderText="操作" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="ViewWeekReportDetail.aspx?Id={0}" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="pageList" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
