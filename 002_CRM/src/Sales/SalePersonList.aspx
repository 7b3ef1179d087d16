<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SalePersonList.aspx.cs" Inherits="CRM.Sales.SalePersonList" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销售人员列表</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="新增销售人员" OnClick="imgBtnAdd_Click" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>姓名：</td><td><asp:TextBox ID="txt_Name" runat="server"></asp:TextBox></td>
                        <td>角色：</td><td><Agile:AgileDropDownList ID="ddlRole" runat="server" ForeignTableName="RoleList" DataTextField="Name" DataValueField="Id" Filter="(IsDeleted=0 or IsDeleted is null)" /></td>
                    </tr>
                    <tr>
                        <td>关键字：</td><td><asp:DropDownList ID="ddlkeywords" runat="server"></asp:DropDownList> <asp:TextBox ID="txtkeywords" runat="server"></asp:TextBox></td>
                        <td>入职日期：</td>
                        <td><asp:TextBox ID="txt_JoinTime" runat="server"></asp:TextBox> 至
                            <asp:TextBox ID="txt_EndJoinTime" runat="server" OnTextChanged="txt_EndJoinTime_TextChanged"></asp:TextBox>
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txt_EndJoinTime" ControlToCompare="txt_JoinTime" Type="Date" Operator="GreaterThanEqual" ErrorMessage="结束日期不能早于开始日期" Display="None" /></td>
                    </tr>
                    <tr><td></td><td colspan="3"><asp:Button ID="Btn_Select" runat="server" Text="查询" OnClick="Btn_Select_Click" />
                        <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                </table>
                <asp:GridView ID="GridSysUser" runat="server" AutoGenerateColumns="false" EmptyDataText="没有销售人员">
                    <Columns>
                        <asp:TemplateField HeaderText="姓名">
                            <ItemTemplate>
                                <asp:HyperLink ID="lnkView" runat="server" Text='<%# Eval("Name") %>' NavigateUrl='<%# "ViewSaleperson.aspx?id=" + Eval("Id") + (Request.QueryString["type"] != null ? "&type=" + Server.UrlEncode(Request.QueryString["type"]) : "") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Code" HeaderText="工号" />
                        <asp:BoundField DataField="GenderName" HeaderText="性别" />
                        <asp:BoundField DataField="RoleName" HeaderText="角色" />
                        <asp:BoundField DataField="RegionName" HeaderText="销售大区" />
                        <asp:BoundField DataField="StatusName" HeaderText="状态" />
                        <asp:BoundField DataField="CapacityName" HeaderText="综合能力" />
                        <asp:BoundField DataField="SupervisorName" HeaderText="上级" />
                        <asp:BoundField DataField="JoinDate" HeaderText="入职日期" />
                        <asp:BoundField DataField="Telephone" HeaderText="电话" />
                        <asp:BoundField DataField="Mobile" HeaderText="手机" />
                        <asp:BoundField DataField="Email" HeaderText="邮箱" />
                        <asp:BoundField DataField="UserName" HeaderText="用户名" />
                    </Columns>
                </asp:GridView>
                <uc1:Pagenation ID="paging" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
