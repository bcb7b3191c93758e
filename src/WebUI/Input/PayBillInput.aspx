<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Input.PayBillInput" %>
<%@ Register TagPrefix="uc1" TagName="Input" Src="~/UserControls/Input.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayBreakup" Src="~/UserControls/PayBreakup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayDeductions" Src="~/UserControls/PayDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayCR_OR" Src="~/UserControls/PayCR_OR.ascx" %>
<%@ Register TagPrefix="uc1" TagName="TotalDeduLabel" Src="~/UserControls/TotalDeduLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pay Bill Input</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="pnlControls" runat="server">
<uc1:Input ID="Input1" runat="server" />
<uc1:PayBreakup ID="PayBreakup1" runat="server" />
<uc1:PayDeductions ID="PayDeductions1" runat="server" />
<uc1:PayCR_OR ID="PayCR_OR1" runat="server" />
</asp:Panel>
<uc1:TotalDeduLabel ID="TotalDeduLabel1" runat="server" />
<asp:Label ID="lblTotal" runat="server" /> <asp:Label ID="lblNet" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" CausesValidation="False" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
