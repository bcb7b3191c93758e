<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.RevertEcsBatch" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Revert ECS Batch</title></head>
<body>
<form id="RevertECSBatch" runat="server">
<uc1:StripHeader ID="Header" runat="server" />
<table>
<tr><td><asp:LinkButton ID="lnkRevertEcs" runat="server" CausesValidation="False" OnClick="lnkRevertEcs_Click">Revert ECS</asp:LinkButton></td>
  <td><asp:LinkButton ID="lnkReports" runat="server" CausesValidation="False" OnClick="lnkReports_Click">Reports</asp:LinkButton></td>
  <td><a href="BillstatusAbstract.aspx?TOCode=<%= Session["TOCode"] %>">Bill Status Abstract</a></td></tr>
</table>
<asp:Panel ID="pnlECSRevert" runat="server">
<h3>Revert ECS Batch</h3>
<asp:RadioButtonList ID="radrevertECSby" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" OnSelectedIndexChanged="radrevertECSby_SelectedIndexChanged">
  <asp:ListItem Value="1" Selected="True">By Batch No</asp:ListItem>
</asp:RadioButtonList>
<asp:Panel ID="pnlByBatchNo" runat="server">
<table>
<tr><td><asp:Label ID="lblBatchNo" runat="server" Text="ECS Batch No" /></td>
  <td><asp:TextBox ID="txtBatchNo" runat="server" MaxLength="16" />
  <asp:ImageButton ID="ibtnBatchGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" ValidationGroup="batch" OnClick="ibtnBatchGo_Click" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBatchNo" ValidationGroup="batch" ErrorMessage="Enter Batch No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblrecords" runat="server" Text="No. of Records" /></td><td><asp:TextBox ID="txtrecords" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lbltotAmt" runat="server" Text="Total Amount" /></td><td><asp:TextBox ID="txttotAmt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblTreasury" runat="server" Text="Treasury" /></td><td><asp:TextBox ID="txtTreasury" runat="server" ReadOnly="True" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Panel ID="pnlReport" runat="server" Visible="False">
<h3>Reverted Bills</h3>
<asp:Panel ID="Panel1" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="From Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtFromDate" ValidationGroup="report" ErrorMessage="Enter From Date" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="To Date (dd/mm/yyyy)" /></td>
  <td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" /></td></tr>
<tr><td></td><td><asp:Button ID="btnReport" runat="server" Text="Report" ValidationGroup="report" OnClick="btnReport_Click" />
  <asp:Button ID="btnRptClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnRptClear_Click" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlRevertByBatchNo" runat="server" Visible="False">
<asp:GridView ID="grdBatchNo" runat="server" AutoGenerateColumns="True" />
</asp:Panel>
<asp:Panel ID="pnlSubmit" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="lblBillStatustoRevert" runat="server" Text="Revert Bill Status to" /></td>
  <td><asp:DropDownList ID="drbRevertedBillStatus" runat="server">
    <asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="1">Bill Received</asp:ListItem>
    <asp:ListItem Value="3">With Auditor-2</asp:ListItem><asp:ListItem Value="5">With Auditor-3</asp:ListItem>
  </asp:DropDownList>
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="drbRevertedBillStatus" ValidationGroup="revert" ErrorMessage="Select Bill Status" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblRemarks" runat="server" Text="Remarks" /></td>
  <td><asp:TextBox ID="txtRemarks" runat="server" MaxLength="200" TextMode="MultiLine" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtRemarks" ValidationGroup="revert" ErrorMessage="Enter Remarks" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtRemarks" ValidationGroup="revert"
    ValidationExpression="^[a-zA-Z0-9 .,/-]*$" ErrorMessage="Remarks: letters, digits and . , / - only" Text="*" /></td></tr>
<tr><td></td><td><asp:Button ID="btnConfirm" runat="server" Text="Confirm" ValidationGroup="revert" OnClick="btnConfirm_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
