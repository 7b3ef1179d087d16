<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DailyRptCollectLists.aspx.cs" Inherits="CRM.WorkReport.DailyRptCollectLists" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>日报汇总</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvDailyRpt" runat="server" AutoGenerateColumns="false" EmptyDataText="没有日报">
                    <Columns>
                        <asp:BoundField DataField="Date" HeaderText="日期" />
                        <asp:BoundField DataField="Num" HeaderText="日报数" />
                        <asp:TemplateField HeaderText="操作">
                            <ItemTemplate>
                                <asp:LinkButton ID="lbtnReceive" runat="server" Text="审核" CommandArgument='<%# Eval("Date") %>' Visible='<%# showAduit(Eval("Date").ToString()) %>' OnClick="lbtnReceive_Click"></asp:LinkButton>
                                <asp:LinkButton ID="lbtnView" runat="server" Text="查看" CommandArgument='<%# Eval("Date") %>' Visible='<%# showView(Eval("Date").ToString()) %>' OnClick="lbtnView_Click"></asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
