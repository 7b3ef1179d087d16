<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Pagenation.ascx.cs" Inherits="CRM.Pagenation.Pagenation" %>
<div class="pager">
    <asp:LinkButton ID="lbFirst" runat="server" Visible="false" OnClick="lbFirst_Click">首页</asp:LinkButton><asp:Label ID="lblFirst" runat="server" Visible="false" Text="&nbsp;"></asp:Label>
    <asp:LinkButton ID="lbPre" runat="server" Visible="false" OnClick="lbPre_Click">上一页</asp:LinkButton><asp:Label ID="lblPre" runat="server" Visible="false" Text="&nbsp;"></asp:Label>
    <asp:PlaceHolder ID="PageNumberContainer" runat="server" Visible="false">
        <asp:LinkButton ID="lb_1" runat="server" OnClick="ClickNum">1</asp:LinkButton>
        <asp:LinkButton ID="lb_2" runat="server" OnClick="ClickNum">2</asp:LinkButton>
        <asp:LinkButton ID="lb_3" runat="server" OnClick="ClickNum">3</asp:LinkButton>
        <asp:LinkButton ID="lb_4" runat="server" OnClick="ClickNum">4</asp:LinkButton>
        <asp:LinkButton ID="lb_5" runat="server" OnClick="ClickNum">5</asp:LinkButton>
    </asp:PlaceHolder>
    <asp:Label ID="lblNext" runat="server" Visible="false" Text="&nbsp;"></asp:Label><asp:LinkButton ID="lbNext" runat="server" Visible="false" OnClick="lbNext_Click">下一页</asp:LinkButton>
    <asp:Label ID="lblLast" runat="server" Visible="false" Text="&nbsp;"></asp:Label><asp:LinkButton ID="lbLast" runat="server" Visible="false" OnClick="lbLast_Click">尾页</asp:LinkButton>
</div>
