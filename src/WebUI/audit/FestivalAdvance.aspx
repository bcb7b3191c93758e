<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.FestivalAdvance" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Festival Advance</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblFestival" runat="server" Text="Festival" /></td><td><asp:DropDownList ID="cboFestival" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNumberofPersons" runat="server" Text="Number of Persons" /></td>
  <td><asp:TextBox ID="txtNumberofPersons" runat="server" MaxLength="4" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNumberofPersons" ErrorMessage="Enter Number of Persons" Text="*" />
  <asp:RangeValidator ID="rngBillAmount" runat="server" ControlToValidate="txtNumberofPersons" Type="Integer" MinimumValue="1" MaximumValue="9999" ErrorMessage="Number of Persons must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAuthority" runat="server" Text="Competent Authority" /></td><td><asp:TextBox ID="txtAuthority" runat="server" MaxLength="200" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Department" /></td><td><asp:TextBox ID="txtDepartment" runat="server" MaxLength="200" /></td></tr>
</table>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="lblSave" runat="server" Text="Save" OnClick="lblSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
