<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.AudtBillStatus" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Status</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="BillStatus" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Bill Status" /></h3>
<asp:RadioButtonList ID="radbillStatusby" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="0" Selected="True">By Date</asp:ListItem>
  <asp:ListItem Value="1">By Token</asp:ListItem>
</asp:RadioButtonList>
<div id="byDate">Date (dd/mm/yyyy) <asp:TextBox ID="txtTransactionDate" runat="server" MaxLength="10" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtTransactionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter the date as dd/mm/yyyy" />
<asp:Button ID="btnSubmitbyDate" runat="server" Text="Show" OnClick="btnSubmitbyDate_Click" /></div>
<div id="byToken" style="display:none">Token No <asp:DropDownList ID="CboTokenYear" runat="server" OnSelectedIndexChanged="CboTokenYear_SelectedIndexChanged" />
<asp:TextBox ID="txtQueryTokenNo" runat="server" MaxLength="15" />
<asp:Button ID="btnSubmitbyToken" runat="server" Text="Show" CausesValidation="False" OnClick="btnSubmitbyToken_Click" /></div>
<asp:Panel ID="pnlBYDate" runat="server">
<asp:DataGrid ID="dgrdStatus" runat="server" />
<asp:DataGrid ID="dgrdBillStatuslist" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="dgTokenno" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="DOCode" HeaderText="DDO" />
<asp:BoundColumn DataField="BillType" HeaderText="Bill Type" />
<asp:BoundColumn DataField="BillAmount" HeaderText="Amount" />
<asp:BoundColumn DataField="BillStatusDesc" HeaderText="Status" />
<asp:ButtonColumn CommandName="Details" Text="Details" />
</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel ID="pnlBYToken" runat="server" Visible="False">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblDoCode" runat="server" Text="DDO Code" /></td><td><asp:TextBox ID="txtDoCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillPresDt" runat="server" Text="Presented On" /></td><td><asp:TextBox ID="txtBillPresDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillReceived" runat="server" Text="Received By" /></td><td><asp:TextBox ID="txtBillReceived" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblAudit1" runat="server" Text="Auditor 1" /></td><td><asp:TextBox ID="txtAudit1" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblAudit2" runat="server" Text="Auditor 2" /></td><td><asp:TextBox ID="txtAudit2" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblAudit3" runat="server" Text="Auditor 3" /></td><td><asp:TextBox ID="txtAudit3" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Status" /></td><td><asp:TextBox ID="txtBillStatus" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblChqPrintedBy" runat="server" Text="Cheque Printed By" /></td><td><asp:TextBox ID="txtChqPrintedBy" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblChqDeliveredBy" runat="server" Text="Cheque Delivered By" /></td><td><asp:TextBox ID="txtChqDeliveredBy" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblChqDeliveredTo" runat="server" Text="Cheque Delivered To" /></td><td><asp:TextBox ID="txtChqDeliveredTo" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblChqDeliveredDt" runat="server" Text="Cheque Delivered On" /></td><td><asp:TextBox ID="txtChqDeliveredDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblNoOfCheque" runat="server" Text="No. of Cheques" /></td><td><asp:TextBox ID="txtNoOfCheque" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblChequeDt" runat="server" Text="Cheque Date" /></td><td><asp:TextBox ID="txtChequeDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblchequeno" runat="server" Text="Cheque No" /></td><td><asp:TextBox ID="txtchequeno" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblNoOfChq" runat="server" Text="Cheques Issued" /></td><td><asp:TextBox ID="txtNoOfChq" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblReturnBy" runat="server" Text="Returned By" /></td><td><asp:TextBox ID="txtReturnBy" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblReturnDt" runat="server" Text="Returned On" /></td><td><asp:TextBox ID="txtReturnDt" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblecsdate" runat="server" Text="ECS Batch" /></td><td><asp:TextBox ID="txtecs" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="ECS" /></td><td><asp:TextBox ID="txtecsst" runat="server" ReadOnly="True" /></td></tr>
</table>
<asp:Panel ID="pnlAuditOverrule" runat="server" Visible="False"><asp:Label ID="lblAuditorremark" runat="server" Text="Auditor Overrule Remark" />
<asp:TextBox ID="txtOverruleRemark" runat="server" ReadOnly="True" TextMode="MultiLine" /></asp:Panel>
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" CausesValidation="False" Visible="False" OnClick="btnBack_Click" />
<asp:Button ID="btnView" runat="server" Text="View" Visible="False" OnClick="btnView_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
