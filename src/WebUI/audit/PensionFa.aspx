<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.PensionFa" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Bank" Src="~/UserControls/Bank.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pensioner Festival Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<table>
<tr><td><asp:Label ID="lblPpoNo" runat="server" Text="PPO No" /></td><td><asp:TextBox ID="txtPpoNo" runat="server" />
  <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/go.svg" AlternateText="Look up" CausesValidation="False" OnClick="ImageButton2_Click" />
  <asp:RequiredFieldValidator ID="rfvPpoNo" runat="server" ControlToValidate="txtPpoNo" ErrorMessage="Enter PPO Number" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name of the Pensioner" /></td><td><asp:TextBox ID="txtName" runat="server" />
  <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter Name of the Pensioner" /></td></tr>
<tr><td colspan="2"><uc1:Bank ID="Bank1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFestival" runat="server" Text="Festival" /></td><td><asp:DropDownList ID="cboFestival" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
