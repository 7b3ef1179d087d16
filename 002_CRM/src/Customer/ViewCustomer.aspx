<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewCustomer.aspx.cs" Inherits="CRM.Customer.ViewCustomer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>查看客户</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <% string cstId = HttpUtility.UrlEncode(Request.QueryString["id"]); %>
    <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="编辑" ToolTip="编辑" OnClick="imgBtnUpdate_Click" />
    <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" ToolTip="删除" OnClientClick="return confirm('确定删除此客户吗？');" OnClick="imgBtnDelete_Click" />
    <asp:ImageButton ID="lbtnCollection" runat="server" ImageUrl="~/images/favourite.gif" AlternateText="收藏" ToolTip="收藏" OnClick="lbtnCollection_Click" />
    <asp:ImageButton ID="shareBtn" runat="server" ImageUrl="~/images/share.gif" AlternateText="共享" ToolTip="共享" OnClientClick="openDialog('ShareSalesMan.aspx?customerId=' + /id=(\d+)/i.exec(location.search)[1]);return false;" />
    <table class="form">
        <tr><td>客户编号：</td><td><Agile:AgileLabel ID="lblCode" runat="server" ClassName="Customer" PropertyName="Code" /></td><td>客户名称：</td><td><Agile:AgileLabel ID="lblName" runat="server" ClassName="Customer" PropertyName="Name" /></td></tr>
        <tr><td>客户简称：</td><td><Agile:AgileLabel ID="lblAbbreviatedName" runat="server" ClassName="Customer" PropertyName="AbbreviatedName" /></td><td>英文名称：</td><td><Agile:AgileLabel ID="lblEnglishName" runat="server" ClassName="Customer" PropertyName="EnglishName" /></td></tr>
        <tr><td>私有客户：</td><td><Agile:AgileLabel ID="lblIsPrivated" runat="server" ClassName="Customer" PropertyName="IsPrivated" /></td><td>销售员：</td><td><Agile:AgileLabel ID="lblSalesMan" runat="server" ClassName="Customer" PropertyName="SalesMan" ForeignTableName="SysUser" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>上级公司：</td><td><Agile:AgileLabel ID="lblParentCompany" runat="server" ClassName="Customer" PropertyName="ParentCompany" /></td><td>隶属关系：</td><td><Agile:AgileLabel ID="lblBelongTo" runat="server" ClassName="Customer" PropertyName="BelongTo" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>企业性质：</td><td><Agile:AgileLabel ID="lblEnterpriseNature" runat="server" ClassName="Customer" PropertyName="EnterpriseNature" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>信誉度：</td><td><Agile:AgileLabel ID="lblReputation" runat="server" ClassName="Customer" PropertyName="Reputation" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>客户来源：</td><td><Agile:AgileLabel ID="lblSource" runat="server" ClassName="Customer" PropertyName="Source" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>忠诚度：</td><td><Agile:AgileLabel ID="lblLoyalty" runat="server" ClassName="Customer" PropertyName="Loyalty" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>注册资金：</td><td><Agile:AgileLabel ID="lblRegisteredCapital" runat="server" ClassName="Customer" PropertyName="RegisteredCapital" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>企业类型：</td><td><Agile:AgileLabel ID="lblParentType" runat="server" ClassName="Customer" PropertyName="ParentType" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /> <Agile:AgileLabel ID="lblChildType" runat="server" ClassName="Customer" PropertyName="ChildType" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td></tr>
        <tr><td>行业类型：</td><td><Agile:AgileLabel ID="lblParentIndustry" runat="server" ClassName="Customer" PropertyName="ParentIndustry" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /> <Agile:AgileLabel ID="lblChildIndustry" runat="server" ClassName="Customer" PropertyName="ChildIndustry" ForeignTableName="Dictionary" DisplayCol="Name" ValueCol="Id" /></td><td>地区：</td><td><Agile:AgileLabel ID="lblProvince" runat="server" ClassName="Customer" PropertyName="Province" ForeignTableName="Province" DisplayCol="provinceName" ValueCol="provinceId" /> <Agile:AgileLabel ID="lblCity" runat="server" ClassName="Customer" PropertyName="City" ForeignTableName="City" DisplayCol="cityName" ValueCol="cityId" /> <Agile:AgileLabel ID="lblRegion" runat="server" ClassName="Customer" PropertyName="Region" ForeignTableName="District" DisplayCol="districtName" ValueCol="districtId" /></td></tr>
        <tr><td>电话：</td><td><Agile:AgileLabel ID="lblTelephone" runat="server" ClassName="Customer" PropertyName="Telephone" /></td><td>传真：</td><td><Agile:AgileLabel ID="lblFax" runat="server" ClassName="Customer" PropertyName="Fax" /></td></tr>
        <tr><td>手机：</td><td><Agile:AgileLabel ID="lblMobile" runat="server" ClassName="Customer" PropertyName="Mobile" /></td><td>邮箱：</td><td><Agile:AgileLabel ID="lblEmail" runat="server" ClassName="Customer" PropertyName="Email" /></td></tr>
        <tr><td>网址：</td><td><Agile:AgileLabel ID="lblURL" runat="server" ClassName="Customer" PropertyName="URL" /></td><td>邮编：</td><td><Agile:AgileLabel ID="lblPostCode" runat="server" ClassName="Customer" PropertyName="PostCode" /></td></tr>
        <tr><td>地址：</td><td><Agile:AgileLabel ID="lblAddress" runat="server" ClassName="Customer" PropertyName="Address" /></td><td>客户描述：</td><td><Agile:AgileLabel ID="lblDescription" runat="server" ClassName="Customer" PropertyName="Description" /></td></tr>
    </table>
    <div>
        <a href="LinkManList.aspx?cstId=<%= cstId %>" target="cstFrame">联系人</a> |
        <a href="../ActionRecord/ActionPlanList.aspx?cstId=<%= cstId %>" target="cstFrame">行动计划</a> |
        <a href="../ActionRecord/ActionRecordList.aspx?cstId=<%= cstId %>" target="cstFrame">行动记录</a> |
        <a href="../BussinessChance/BuessinessChanceList.aspx?cstId=<%= cstId %>" target="cstFrame">销售机会</a> |
        <a href="../Care/InqueryList.aspx?cstId=<%= cstId %>" target="cstFrame">客户咨询</a> |
        <a href="../CarePlan/CarePlanList.aspx?cstId=<%= cstId %>" target="cstFrame">关怀计划</a> |
        <a href="../Order/OrderList.aspx?cstId=<%= cstId %>" target="cstFrame">订单</a> |
        <a href="../Upfile.aspx?cstId=<%= cstId %>" target="cstFrame">附件</a> |
        <a href="MyShareList.aspx?sId=<%= cstId %>" target="cstFrame">共享给</a>
    </div>
    <iframe name="cstFrame" width="100%" height="500" frameborder="0"></iframe>
    </form>
</body>
</html>
