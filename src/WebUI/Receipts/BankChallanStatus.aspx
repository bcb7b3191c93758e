<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Receipts.BankChallanStatus" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bank Challan Status</title></head>
<body>
<form id="frmBankChallan" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Bank Challan Status</h3>
<asp:Label ID="lblTransDate" runat="server" Text="Date (dd/mm/yyyy)" />
<asp:TextBox ID="txtTransDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Enter Date" Text="*" />
<asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtTransDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<asp:DataGrid ID="dgrdBankChallanStatus" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="ChallanNo" HeaderText="Challan No" />
<asp:BoundColumn DataField="DOCode" HeaderText="DO Code" />
<asp:BoundColumn DataField="DPCode" HeaderText="MH Code" />
<asp:BoundColumn DataField="Remitter" HeaderText="Remitter" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:BoundColumn DataField="BankDate" HeaderText="Received by Bank" />
<asp:BoundColumn DataField="Status" HeaderText="Status" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
