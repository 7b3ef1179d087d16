<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Uploader.ascx.cs" Inherits="CRM.Uploader.Uploader" %>
<input type="file" id="<%= ClientID %>_file" accept="<%= Extension.Replace("*", "").Replace(" ", "").Replace(";", ",") %>" onchange="<%= ClientID %>_upload(this)" />
<span><%= ExtDescription %></span>
<asp:HiddenField ID="hfFiles" runat="server" />
<script type="text/javascript">
    // Sends the chosen file to Uploader.ashx (saved under UploadFolder), then keeps its name for AcceptUpload.
    function <%= ClientID %>_upload(input) {
        if (!input.files || input.files.length == 0) return;
        var file = input.files[0];
        var data = new FormData();
        data.append('file', file);
        var xhr = new XMLHttpRequest();
        xhr.open('POST', '<%= ResolveUrl("~/Uploader/Uploader.ashx") %>');
        xhr.onload = function () {
            if (xhr.status != 200) { alert('上传失败'); return; }
            document.getElementById('<%= hfFiles.ClientID %>').value = file.name;
            var img = document.getElementById('<%= BindingControlID %>');
            if (<%= ShowImage ? "true" : "false" %> && img) img.src = '<%= ResolveUrl("~/UploadFiles/temp/") %>' + encodeURIComponent(file.name);
        };
        xhr.send(data);
    }
</script>
