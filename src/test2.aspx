<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="test2.aspx.cs" Inherits="Wating.test2" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server"></head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="Button" OnClick="Button1_Click1" />
        <div id="divOver" runat="server" style="position:absolute; top:0; left:0; width:100%; height:100%; background-color:#ffffff; text-align:center; padding-top:20%;">正在处理中,请稍候...</div>
    </form>
</body>
</html>
