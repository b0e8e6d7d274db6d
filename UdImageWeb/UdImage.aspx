<%@ Page Language="C#" AutoEventWireup="true" Inherits="UdImageWeb.UdImage" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1">
    <meta charset="utf-8" />
    <title>UdImage</title>
</head>
<body>
    <form id="form1" runat="server">
        <object id="UdImage1" classid="clsid:726CEE05-A023-46AC-993F-C9C0134EBFE8" width="800" height="600"></object>
        <script type="text/javascript">
            var viewer = document.getElementById("UdImage1");
            viewer.Encrypted = true;
            viewer.HashKey = "YOUR_PASSWORD"; // the password Encrypt.aspx.cs encrypts with
<% if (Request.QueryString["file"] != null && Request.QueryString["ext"] != null) { %>
            viewer.LoadFromWeb("upload/<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["file"]) %>.en<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["ext"]) %>");
<% } else { %>
            viewer.FileId = "1";
            viewer.LoadFromWeb("UdImage.aspx", "POST");
<% } %>
        </script>
    </form>
</body>
</html>
