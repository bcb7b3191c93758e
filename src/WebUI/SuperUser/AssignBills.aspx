<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.SuperUser.AssignBills" %>
<%@ Register TagPrefix="uc1" TagName="SuperUserHeader" Src="~/UserControls/SuperUserHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Status</title></head>
<body>
<form id="form1" runat="server">
<uc1:SuperUserHeader ID="SuperUserHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bill Status" /></h3>
<asp:Label ID="lblTokenNo" runat="server" Text="Token No" /> <asp:TextBox ID="txtQTokenNo" runat="server" MaxLength="7" />
<asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
<asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtQTokenNo" ErrorMessage="Enter Token No" Text="*" />
<asp:Panel ID="pnlTokendetails" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="lbldTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDoCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillPresDt" runat="server" Text="Presented On" /></td><td><asp:TextBox ID="txtBillPresDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Bill Status" /></td><td><asp:TextBox ID="txtBillStatus" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillAssignto" runat="server" Text="Assigned To" /></td><td><asp:TextBox ID="txtBillAssignto" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillReassign" runat="server" Text="Reassign To" /></td><td><asp:DropDownList ID="drpUserid" runat="server" /></td></tr>
</table>
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
</asp:Panel>
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
