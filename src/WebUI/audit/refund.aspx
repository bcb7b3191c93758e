<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Refund" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Refund Bill</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:Label ID="lblAmount" runat="server" Text="Refund Amount" /> <asp:TextBox ID="txtAmount" runat="server" onkeypress="return numeralsOnly(event)" />
</asp:Panel>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
