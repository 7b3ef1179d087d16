<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="CRM.CFG.Left" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>字典树</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // A click on an entry (a.aClass, title = its id) shows its children in the right frame.
        document.onclick = function (e) {
            var a = (e || window.event).target || window.event.srcElement;
            if (a && a.className == 'aClass') {
                window.parent.frames[1].location.href = 'Rights.aspx?id=' + a.title;
                return false;
            }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ImageButton ID="BtnClospan" runat="server" ImageUrl="~/images/collapse.gif" AlternateText="收缩" OnClick="BtnClospan_Click" />
        <asp:ImageButton ID="BtnExpand" runat="server" ImageUrl="~/images/expand.gif" AlternateText="展开" OnClick="BtnExpand_Click" />
        <asp:TreeView ID="DictionaryTree" runat="server" PopulateNodesFromClient="false" OnTreeNodePopulate="DictionaryTree_TreeNodePopulate" />
    </form>
</body>
</html>
