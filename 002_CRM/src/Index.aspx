<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="CRM.Index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户关系管理系统</title>
    <link id="easyuiTheme" runat="server" href="css/Style.css" rel="stylesheet" type="text/css" />
    <link id="common" runat="server" href="css/Style.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <a id="menuCustomer" runat="server" href="#">客户管理</a>
        <div id="customerPanel" runat="server">
            <asp:TreeView ID="tvCustomer" runat="server" Target="main">
                <Nodes>
                    <asp:TreeNode Text="我的客户" NavigateUrl="~/Customer/CustomerList.aspx" />
                    <asp:TreeNode Text="公共客户" NavigateUrl="~/Customer/PublicCustomerList.aspx" />
                    <asp:TreeNode Text="全部客户" NavigateUrl="~/Customer/AllCustomerList.aspx" />
                    <asp:TreeNode Text="联系人" NavigateUrl="~/Customer/LinkManList.aspx" />
                    <asp:TreeNode Text="客户咨询" NavigateUrl="~/Care/InqueryList.aspx" />
                    <asp:TreeNode Text="关怀计划" NavigateUrl="~/CarePlan/CarePlanList.aspx" />
                </Nodes>
            </asp:TreeView>
        </div>
        <a id="menuSales" runat="server" href="#">销售管理</a>
        <div id="salesPanel" runat="server">
            <asp:TreeView ID="tvSales" runat="server" Target="main">
                <Nodes>
                    <asp:TreeNode Text="行动计划" NavigateUrl="~/ActionRecord/ActionPlanList.aspx" />
                    <asp:TreeNode Text="行动记录" NavigateUrl="~/ActionRecord/ActionRecordList.aspx" />
                    <asp:TreeNode Text="销售机会" NavigateUrl="~/BussinessChance/BuessinessChanceList.aspx" />
                    <asp:TreeNode Text="订单" NavigateUrl="~/Order/OrderList.aspx" />
                    <asp:TreeNode Text="产品" NavigateUrl="~/Production/ProductionList.aspx" />
                </Nodes>
            </asp:TreeView>
        </div>
        <a id="menuReport" runat="server" href="#">统计报表</a>
        <div id="reportPanel" runat="server">
            <asp:TreeView ID="tvReport" runat="server" Target="main">
                <Nodes>
                    <asp:TreeNode Text="员工活动报告" NavigateUrl="~/Report/Report_Sysuser.aspx" />
                    <asp:TreeNode Text="客户分析" NavigateUrl="~/Report/Report_Customer.aspx" />
                    <asp:TreeNode Text="年度销售统计" NavigateUrl="~/Report/Report_YearSale.aspx" />
                    <asp:TreeNode Text="销售漏斗" NavigateUrl="~/Report/Report_SaleFunnel.aspx" />
                </Nodes>
            </asp:TreeView>
        </div>
        <a id="menuSystem" runat="server" href="#">系统管理</a>
        <div id="sysPanel" runat="server">
            <asp:TreeView ID="tvSystem" runat="server" Target="main">
                <Nodes>
                    <asp:TreeNode Text="销售人员" NavigateUrl="~/Sales/SalePersonList.aspx" />
                    <asp:TreeNode Text="角色管理" NavigateUrl="~/SystManagement/RoleList.aspx" />
                    <asp:TreeNode Text="数据字典" NavigateUrl="~/CFG/TreeDictionary.aspx" />
                    <asp:TreeNode Text="我的任务" NavigateUrl="~/WorkReport/MyTask.aspx" />
                </Nodes>
            </asp:TreeView>
        </div>
    </form>
</body>
</html>
