<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="test.aspx.cs" Inherits="Wating.test" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server"></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
