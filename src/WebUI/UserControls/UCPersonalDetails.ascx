<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.PersonalDetails" %>
<table>
<tr><td><asp:Label ID="lblEMPIDNo" runat="server" Text="Employee Id No" /></td><td><asp:TextBox ID="txtEMPIDNo" runat="server" MaxLength="10" AutoPostBack="True" OnTextChanged="txtEMPIDNo_TextChanged" /></td>
  <td><asp:Label ID="lblSuffix" runat="server" Text="Suffix" /></td><td><asp:DropDownList ID="drpEMPSuffix" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpEMPSuffix_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblName" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtEMPName" runat="server" MaxLength="40" /></td>
  <td><asp:Label ID="lblPayScale" runat="server" Text="Scale of Pay" /></td><td><asp:DropDownList ID="cboPayScale" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:DropDownList ID="ddlDpCode" runat="server" /></td>
  <td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td><td><asp:DropDownList ID="cbodesig" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbldept" runat="server" Text="Department" /></td><td><asp:DropDownList ID="cbodept" runat="server" /></td>
  <td colspan="2"><asp:RadioButtonList ID="radType" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="radType_SelectedIndexChanged">
  <asp:ListItem Value="0" Selected="True">Permanent</asp:ListItem><asp:ListItem Value="1">Temporary</asp:ListItem></asp:RadioButtonList>
  <asp:Label ID="lblUpto" runat="server" Text="Upto" Visible="False" /> <asp:TextBox ID="txtUPTo" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblDOB" runat="server" Text="Date of Birth (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtDOB" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblDOS" runat="server" Text="Date of Service" /></td><td><asp:TextBox ID="txtDOS" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblService" runat="server" Text="Service" /></td><td><asp:RadioButtonList ID="radService" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="radService_SelectedIndexChanged">
  <asp:ListItem Value="0">A</asp:ListItem><asp:ListItem Value="1">S</asp:ListItem></asp:RadioButtonList></td>
  <td><asp:Label ID="lblDOR" runat="server" Text="Date of Retirement" /></td><td><asp:TextBox ID="txtDOR" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblDOI" runat="server" Text="Date of Increment" /></td><td><asp:TextBox ID="txtDOI" runat="server" MaxLength="10" /></td>
  <td><asp:Label ID="lblHomeTown" runat="server" Text="Home Town" /></td><td><asp:TextBox ID="txtHomeTown" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblEarnedLeave" runat="server" Text="Earned Leave" /></td><td><asp:TextBox ID="txtEarnedLEave" runat="server" /> <asp:Label ID="lbldate" runat="server" /></td>
  <td><asp:Label ID="lblHalfPay" runat="server" Text="Half Pay Leave" /></td><td><asp:TextBox ID="txtHalfPay" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblUnearnedPrivate" runat="server" Text="Unearned Leave (Private)" /></td><td><asp:TextBox ID="txtUnearnedPrivate" runat="server" /></td>
  <td><asp:Label ID="lblUnearnedMedical" runat="server" Text="Unearned Leave (Medical)" /></td><td><asp:TextBox ID="txtUnearnedMedical" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblExtraordinary" runat="server" Text="Extraordinary Leave" /></td><td><asp:TextBox ID="txtExtraordinary" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnlCommand" runat="server">
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:Button ID="btnAddLeave" runat="server" Text="Add 15 Days EL" OnClick="btnAddLeave_Click" />
</asp:Panel>
<asp:Label ID="lblMassage" runat="server" ForeColor="Red" />
