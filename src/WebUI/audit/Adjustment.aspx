<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.Adjustment" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Book Adjustment</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<table>
<tr><td><asp:Label ID="lblBookAdjustment" runat="server" Text="Book Adjustment" /></td>
  <td><asp:DropDownList ID="YesNo1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="YesNo1_SelectedIndexChanged">
  <asp:ListItem Value="Y">Yes</asp:ListItem><asp:ListItem Value="N">No</asp:ListItem></asp:DropDownList>
  <asp:RegularExpressionValidator ID="RegularExpressionValidator_YesNo" runat="server" ControlToValidate="YesNo1" ValidationExpression="[YN]" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblCreditDPCode" runat="server" Text="Credit DP Code" /></td>
  <td><asp:TextBox ID="txtCreditDPCode" runat="server" MaxLength="15" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator_DPCode" runat="server" ControlToValidate="txtCreditDPCode" ValidationExpression="\w{15}" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPrev_TokenNo" runat="server" Text="Earlier Token No" /></td>
  <td><asp:TextBox ID="txtPrev_TokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtPrev_TokenNo_TextChanged" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator_DPCode0" runat="server" ControlToValidate="txtPrev_TokenNo" ValidationExpression="\d{15}" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPrev_Tokendt" runat="server" Text="Token Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtPrev_Tokendt" runat="server" MaxLength="10" />
  <ajaxToolkit:CalendarExtender ID="txtPrev_Tokendt_CalendarExtender" runat="server" TargetControlID="txtPrev_Tokendt" Format="dd/MM/yyyy" />
  <asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtPrev_Tokendt" ValidationExpression="\d{2}/\d{2}/\d{4}" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" />
  <asp:RequiredFieldValidator ID="rfvtxtAmount" runat="server" ControlToValidate="txtAmount" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator_DPCode1" runat="server" ControlToValidate="txtAmount" ValidationExpression="\d+" Text="*" /></td></tr>
</table>
<asp:Panel ID="pnlPassedDate" runat="server" Visible="False">
  <asp:Label ID="lbl" runat="server" Text="Passed Date (dd/mm/yyyy)" />
  <asp:TextBox ID="txtPasseddate" runat="server" MaxLength="10" />
  <ajaxToolkit:CalendarExtender ID="txtPasseddate_CalendarExtender" runat="server" TargetControlID="txtPasseddate" Format="dd/MM/yyyy" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator_PassedDate" runat="server" ControlToValidate="txtPasseddate" ValidationExpression="\d{2}/\d{2}/\d{4}" Text="*" />
</asp:Panel>
<asp:Label ID="lblMessage1" runat="server" /> <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
