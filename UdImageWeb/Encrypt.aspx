<%@ Page Language="C#" AutoEventWireup="true" Inherits="UdImageWeb.Encrypt" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>UdImage 加密</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:FileUpload ID="upload" runat="server" />
        <asp:Button ID="btnEncrypt" runat="server" Text="加密" OnClick="btnEncrypt_Click" />
        <br />
        <asp:Label ID="lblInfo" runat="server" />
    </form>
</body>
</html>
