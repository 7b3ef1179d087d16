<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewFlow.aspx.cs" Inherits="CRM.WorkReport.ViewFlow" %>
<%@ Register Src="~/Pagenation/Pagenation.ascx" TagName="Pagenation" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看流程</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="imgBtnAdd" runat="server" ImageUrl="~/images/add.gif" AlternateText="添加" OnClick="imgBtnAdd_Click" />
        <asp:ImageButton ID="imgBtnUpdate" runat="server" ImageUrl="~/images/update.gif" AlternateText="修改" OnClick="imgBtnUpdate_Click" />
        <asp:ImageButton ID="imgBtnDelete" runat="server" ImageUrl="~/images/delete.gif" AlternateText="删除" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBtnHome" runat="server" ImageUrl="~/images/home.gif" AlternateText="返回列表" OnClick="imgBtnHome_Click" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="form">
                    <tr>
                        <td>流程名称：</td>
                        <td><Agile:AgileLabel ID="lblFlowName" runat="server" ClassName="Flow" PropertyName="FlowName" /></td>
                        <td>步骤数：</td>
                        <td><Agile:AgileLabel ID="lblStepNum" runat="server" ClassName="Flow" PropertyName="StepNum" ValueType="Int" /></td>
                    </tr>
                    <tr>
                        <td>报表类型：</td>
                        <td><Agile:AgileLabel ID="lblForRptType" runat="server" ClassName="Flow" PropertyName="ForRptType" ValueType="Int" /></td>
                        <td>状态：</td>
                        <td><Agile:AgileLabel ID="lblIsActived" runat="server" ClassName="Flow" PropertyName="IsActived" ValueType="Bit" /></td>
                    </tr>
                </table>
                <Agile:AgileGridView ID="GridFlowStep" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="StepNO" HeaderText="步骤" />
                        <asp:BoundField DataField="StepName" HeaderText="步骤名称" />
                        <asp:BoundField DataField="ParentStepName" HeaderText="上一步骤" />
                        <asp:BoundField DataField="roleNames" HeaderText="审批角色" />
                    </Columns>
                </Agile:AgileGridView>
                <uc1:Pagenation ID="paging" runat="server" Visible="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
