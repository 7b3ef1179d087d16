<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DictionaryDialog.aspx.cs" Inherits="CRM.CFG.DictionaryDialog" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择</title>
    <link href="/css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Hands the checked entries to the opener: ?pick=idField,nameField get "id;id;" and "name;name;".
        function pickDictionary() {
            var ids = '', names = '';
            $('#tvDictionary input:checkbox:checked').each(function () {
                var a = $(this).closest('tr').find('a').last();
                ids += a.attr('title') + ';';
                names += a.text() + ';';
            });
            var m = /[?&]pick=([^&]*)/.exec(location.search);
            var f = decodeURIComponent(m[1]).split(','), d = window.opener.document;
            d.getElementById(f[0]).value = ids;
            d.getElementById(f[1]).value = names;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Label ID="lblTitle" runat="server" />
    <asp:TreeView ID="tvDictionary" runat="server" ShowCheckBoxes="All" />
    <input type="button" value="确定" onclick="pickDictionary();" />
    </form>
</body>
</html>
