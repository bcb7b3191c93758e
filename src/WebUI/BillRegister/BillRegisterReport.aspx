<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.BillRegister.BillRegisterReport" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Register Report</title></head>
<body>
<form id="BillRegister" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<asp:ImageButton ID="imgExit" runat="server" ImageUrl="~/images/go.svg" AlternateText="Exit" CausesValidation="False" OnClick="imgExit_Click" />
<uc1:ReportPage ID="ReportPage1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
