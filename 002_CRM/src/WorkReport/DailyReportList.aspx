<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DailyReportList.aspx.cs" Inherits="CRM.WorkReport.DailyReportList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>我的日报</title>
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
                        <asp:BoundField DataField="Date" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
                        <asp:TemplateField HeaderText="技术学习">
                            <ItemTemplate><%# Left(Eval("TechStudy").ToString(), 20) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="业务学习">
                            <ItemTemplate><%# Left(Eval("BizStudy").ToString(), 20) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="客户开发">
                            <ItemTemplate><%# Left(Eval("CstDev").ToString(), 20) %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="StatusName" HeaderText="状态" />
                        <asp:TemplateField HeaderText="操作">
                            <ItemTemplate>
                                <asp:LinkButton ID="lbtnReceive" runat="server" Text="查看" CommandArgument='<%# Eval("Id") %>' OnClick="lbtnReceive_Click"></asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="Pagenation1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
