<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddBuessinessChance.aspx.cs" Inherits="CRM.BussinessChance.AddBuessinessChance" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新增销售机会</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        function setProduction(id, name) { $('#hfProduction').val(id); $('#hfProductionName').val(name || id); $('#txtProduction').val(name || id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table class="form">
            <tr>
                <td>商机名称：</td>
                <td><Agile:AgileTextBox ID="txtName" runat="server" ClassName="BussinessChance" PropertyName="Name" ValueType="String" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入商机名称" Display="Dynamic" /></td>
                <td>客户：</td>
                <td><asp:TextBox ID="txtCustomer" runat="server" />
                    <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomer,hfCustomerName,txtCustomer'); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCustomer" ErrorMessage="请选择客户" Display="Dynamic" />
                    <Agile:AgileHiddenField ID="hfCustomer" runat="server" ClassName="BussinessChance" PropertyName="CustomerId" ValueType="Int" />
                    <asp:HiddenField ID="hfCustomerName" runat="server" /></td>
            </tr>
            <tr>
                <td>商机编号：</td>
                <td><Agile:AgileTextBox ID="txtCode" runat="server" ClassName="BussinessChance" PropertyName="Code" ValueType="String" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCode" ErrorMessage="请输入商机编号" Display="Dynamic" /></td>
                <td>重要程度：</td>
                <td><Agile:AgileDropDownList ID="ddlImportance" runat="server" ClassName="BussinessChance" PropertyName="Importance" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>预计金额：</td>
                <td><Agile:AgileTextBox ID="txtSaleAmount" runat="server" ClassName="BussinessChance" PropertyName="SaleAmount" ValueType="Decimal" /></td>
                <td>销售阶段：</td>
                <td><Agile:AgileDropDownList ID="ddlPhase" runat="server" ClassName="BussinessChance" PropertyName="Phase" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
            </tr>
            <tr>
                <td>产品：</td>
                <td><asp:TextBox ID="txtProduction" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../Production/ProductionList.aspx?pick=1'); return false;">选择</a>
                    <Agile:AgileHiddenField ID="hfProduction" runat="server" ClassName="BussinessChance" PropertyName="Production" ValueType="Int" />
                    <asp:HiddenField ID="hfProductionName" runat="server" /></td>
                <td>成功几率：</td>
                <td><asp:DropDownList ID="ddlHitRate" runat="server">
                        <asp:ListItem Value="">--请选择--</asp:ListItem><asp:ListItem>10%</asp:ListItem><asp:ListItem>20%</asp:ListItem><asp:ListItem>30%</asp:ListItem>
                        <asp:ListItem>40%</asp:ListItem><asp:ListItem>50%</asp:ListItem><asp:ListItem>60%</asp:ListItem>
                        <asp:ListItem>70%</asp:ListItem><asp:ListItem>80%</asp:ListItem><asp:ListItem>90%</asp:ListItem>
                        <asp:ListItem>100%</asp:ListItem>
                    </asp:DropDownList>
                    <Agile:AgileHiddenField ID="hfHitRate" runat="server" ClassName="BussinessChance" PropertyName="HitRate" ValueType="String" /></td>
            </tr>
            <tr>
                <td>开始时间：</td>
                <td><Agile:AgileTextBox ID="txtStartFrom" runat="server" ClassName="BussinessChance" PropertyName="StartFrom" ValueType="DateTime" /></td>
                <td>预计结束：</td>
                <td><Agile:AgileTextBox ID="txtPlanToEnd" runat="server" ClassName="BussinessChance" PropertyName="PlanToEnd" ValueType="DateTime" /></td>
            </tr>
            <tr>
                <td>销售人员：</td>
                <td><asp:TextBox ID="txtSalesman" runat="server" ReadOnly="true" />
                    <a href="#" onclick="openDialog('../Customer/SelectUser.aspx?pick=hfSalesman,txtSalesman'); return false;">选择</a>
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSalesman" ErrorMessage="请选择销售人员" Display="Dynamic" />
                    <Agile:AgileHiddenField ID="hfSalesman" runat="server" ClassName="BussinessChance" PropertyName="Salesman" ValueType="Int" /></td>
                <td></td><td></td>
            </tr>
            <tr>
                <td>概要：</td>
                <td colspan="3"><Agile:AgileTextArea MaxLength="1000" ID="txtAreaSummary" runat="server" ClassName="BussinessChance" PropertyName="Summary" ValueType="String" /></td>
            </tr>
            <tr>
                <td>分析：</td>
                <td colspan="3"><Agile:AgileTextArea MaxLength="1000" ID="txtAreaAnalysis" runat="server" ClassName="BussinessChance" PropertyName="Analysis" ValueType="String" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
