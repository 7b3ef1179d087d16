<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateInquery.aspx.cs" Inherits="CRM.Care.UpdateInquery" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改客户咨询</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:ImageButton OnClientClick="return typeof Page_ClientValidate != 'function' || Page_ClientValidate('');" ID="imgBtnSave" runat="server" ImageUrl="~/images/save.gif" AlternateText="保存" OnClick="imgBtnSave_Click" />
        <asp:ImageButton ID="imgBtnBack" runat="server" ImageUrl="~/images/back.gif" AlternateText="返回" CausesValidation="false" OnClick="imgBtnBack_Click" />
                <table class="form">
                    <tr>
                        <td>咨询类型：</td>
                        <td colspan="3"><Agile:AgileRadioButtonList ID="rblType" runat="server" ClassName="Inquery" PropertyName="Type" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" RepeatDirection="Horizontal" /></td>
                    </tr>
                    <tr>
                        <td>标题：</td>
                        <td colspan="3"><Agile:AgileTextBox ID="txtTitle" runat="server" ClassName="Inquery" PropertyName="Title" ValueType="String" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td>客户：</td>
                        <td><asp:TextBox ID="txtCustomerId" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/CustomerList.aspx?pick=hfCustomerId,hfCstName,txtCustomerId'); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCustomerId" ErrorMessage="请选择客户" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfCustomer" runat="server" ClassName="Inquery" PropertyName="Customer" ValueType="Int" />
                            <Agile:AgileHiddenField ID="hfCustomerId" runat="server" ClassName="Inquery" PropertyName="Customer" ValueType="Int" />
                            <asp:HiddenField ID="hfCstName" runat="server" /></td>
                        <td>咨询人：</td>
                        <td><asp:TextBox ID="txtLinkManId" runat="server" />
                            <a href="#" onclick="openDialog('../Customer/LinkManList.aspx?pick=hfLinkManId,txtLinkManId&cstId=' + $('#hfCustomerId').val()); return false;">选择</a>
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtLinkManId" ErrorMessage="请选择咨询人" Display="Dynamic" />
                            <Agile:AgileHiddenField ID="hfLinkManId" runat="server" ClassName="Inquery" PropertyName="InqueryPerson" ValueType="Int" /></td>
                    </tr>
                    <tr>
                        <td>联系方式：</td>
                        <td><Agile:AgileTextBox ID="txtContactWay" runat="server" ClassName="Inquery" PropertyName="ContactWay" ValueType="String" /></td>
                        <td>咨询方式：</td>
                        <td><Agile:AgileDropDownList ID="ddlInqueryWay" runat="server" ClassName="Inquery" PropertyName="InqueryWay" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    </tr>
                    <tr>
                        <td>咨询时间：</td>
                        <td><Agile:AgileTextBox ID="txtInqueryTime" runat="server" ClassName="Inquery" PropertyName="InqueryTime" ValueType="DateTime" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtInqueryTime" ErrorMessage="请输入咨询时间" Display="Dynamic" /></td>
                        <td>状态：</td>
                        <td><Agile:AgileDropDownList ID="ddlStatus" runat="server" ClassName="Inquery" PropertyName="Status" ValueType="Int" ForeignTableName="Dictionary" DataTextField="Name" DataValueField="Id" /></td>
                    </tr>
                    <tr>
                        <td>内容：</td>
                        <td colspan="3"><Agile:AgileTextArea MaxLength="1000" ID="txtAreaSummary" runat="server" ClassName="Inquery" PropertyName="Summary" ValueType="String" /></td>
                    </tr>
                </table>
    </form>
</body>
</html>
