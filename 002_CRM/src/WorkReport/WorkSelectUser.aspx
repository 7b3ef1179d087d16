<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkSelectUser.aspx.cs" Inherits="CRM.WorkReport.WorkSelectUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择汇报人</title>
    <link href="../css/Style.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/lib/jquery.min.js"></script>
    <script type="text/javascript" src="/js/Common.js"></script>
    <script type="text/javascript">
        // Writes the checked users (the nodes carrying a user id as tooltip) back to the opener.
        function chooseUsers() {
            var ids = '', names = '';
            $('#tvDictionary input:checkbox:checked').each(function () {
                var a = $(this).closest('td').find('a[title]').first();
                var id = a.attr('title') || $(this).attr('title');
                if (id) { ids += id + ';'; names += $.trim(a.text()) + ';'; }
            });
            var doc = window.opener.document;
            doc.getElementById('hfSelectUser').value = ids;
            doc.getElementById('txtSelectUser').value = names;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hf" runat="server" />
        <asp:TreeView ID="tvDictionary" runat="server" ShowCheckBoxes="All" ExpandDepth="2"></asp:TreeView>
        <div>
            <input type="button" value="确定" onclick="chooseUsers();" />
            <input type="button" value="取消" onclick="window.close();" />
        </div>
    </form>
</body>
</html>
