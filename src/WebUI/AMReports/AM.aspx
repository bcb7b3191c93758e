<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.AMReports.AM" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayBreakup" Src="~/UserControls/PayBreakup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayDeductions" Src="~/UserControls/PayDeductions.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PayCR_OR" Src="~/UserControls/PayCR_OR.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>AM Pay Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<table>
<tr><td>Token No</td><td><asp:DropDownList ID="CboTokenYear" runat="server" /> <asp:DropDownList ID="DrpStocode" runat="server" OnSelectedIndexChanged="DrpStocode_SelectedIndexChanged" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" CausesValidation="False" OnClick="ibtnTokenGo_Click" />
  <asp:Label ID="lblTokenNo" runat="server" /> <asp:Label ID="lblMessage0" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSRSA" runat="server" Text="SR/SA No" /></td><td><asp:TextBox ID="txtxsrsa" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblSign" runat="server" Text="Sign" /></td>
  <td><asp:RadioButtonList ID="rbtnas" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="rbtnas_SelectedIndexChanged">
    <asp:ListItem Value="Add">Add</asp:ListItem><asp:ListItem Value="Less">Less</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:Label ID="lblAMDate" runat="server" Text="AM Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtDate" ErrorMessage="Enter AM Date" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:DropDownList ID="DrpBillType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpBillType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPcode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDPcode_TextChanged" /></td></tr>
</table>
<uc1:PayBreakup ID="PayBreakup1" runat="server" />
<uc1:PayDeductions ID="PayDeductions1" runat="server" />
<uc1:PayCR_OR ID="PayCR_OR1" runat="server" />
<asp:Label ID="lblTotal" runat="server" /><br />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="False" OnClick="btndelete_Click" OnClientClick="return confirm('Delete this AM token?');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btncancel_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</form>
</body>
</html>
