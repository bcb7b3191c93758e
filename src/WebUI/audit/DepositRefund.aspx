<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.DepositRefund" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Deposit Refund</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="lblDepositNo" runat="server" Text="Deposit No" /></td><td><asp:TextBox ID="txtDepositNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDepositNo_TextChanged" /></td>
  <td><asp:Label ID="lblName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbldeposit_type" runat="server" Text="Deposit Type" /></td><td><asp:TextBox ID="txtDepositType" runat="server" /></td>
  <td><asp:Label ID="lbldepositdate" runat="server" Text="Deposit Date" /></td><td><asp:TextBox ID="txtdepositdate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbldepositamount" runat="server" Text="Deposit Amount" /></td><td><asp:TextBox ID="txtdepositamount" runat="server" /></td>
  <td><asp:Label ID="lblbankchallannumber" runat="server" Text="Bank Challan No" /></td><td><asp:TextBox ID="txtbankchallannumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" /></td>
  <td><asp:Label ID="lblRefAuthority" runat="server" Text="Refund Authority" /></td><td><asp:TextBox ID="txtRefAuthority" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDepositPlace" runat="server" Text="Place" /></td><td><asp:TextBox ID="txtDepositPlace" runat="server" /></td>
  <td><asp:Label ID="lblCreditVer" runat="server" Text="Credit Verified" /></td>
  <td><asp:DropDownList ID="cboCreditVer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboCreditVer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblRefundOrderNo" runat="server" Text="Refund Order No" /></td><td><asp:TextBox ID="txtRefundOrderNo" runat="server" MaxLength="30" /></td>
  <td><asp:Label ID="lblPaymentDate" runat="server" Text="Payment Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtPaymentDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvBillDate" runat="server" ControlToValidate="txtPaymentDate" ErrorMessage="Enter Payment Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtPaymentDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblRefAuth" runat="server" Text="Refund Authority Code" /></td><td><asp:TextBox ID="txtRefAuth" runat="server" MaxLength="5" /></td>
  <td><asp:Label ID="lblDateofRefund" runat="server" Text="Date of Refund (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDateofRefund" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDateofRefund" ErrorMessage="Enter Date of Refund" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtDateofRefund" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblToWhom" runat="server" Text="To Whom" /></td><td><asp:TextBox ID="txtToWhom" runat="server" MaxLength="30" /></td>
  <td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDrawingOfficer" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="lableDPCode" runat="server" Text="Refund DP Code" /></td><td><asp:TextBox ID="textDpCode" runat="server" MaxLength="15" /></td>
  <td><asp:Label ID="lblRefundAmt" runat="server" Text="Refund Amount" /></td><td><asp:TextBox ID="txtRefundAmt" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:DataGrid ID="dgrdRefunds" runat="server" AutoGenerateColumns="False" ShowFooter="True" OnSelectedIndexChanged="dgrdRefunds_SelectedIndexChanged">
<Columns>
<asp:BoundColumn DataField="TokenNo" HeaderText="Token No" />
<asp:BoundColumn DataField="RefundOrderNo" HeaderText="Refund Order No" />
<asp:TemplateColumn HeaderText="Refund Amount"><ItemTemplate> <asp:Label ID="lblRefundAmt" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "RefundAmt") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
