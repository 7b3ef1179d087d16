<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dictionary.aspx.cs" Inherits="CRM.CFG.Dictionary" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>字典维护</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <iframe id="iframeCodeTree" runat="server" name="left" src="Left.aspx" width="260" height="600" frameborder="0"></iframe>
                <iframe id="frame1" runat="server" name="right" src="Rights.aspx?id=0" width="700" height="600" frameborder="0"></iframe>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
