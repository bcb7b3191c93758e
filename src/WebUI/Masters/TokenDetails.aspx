<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.TokenDetails" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Token Details</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3>Token Details</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDPCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td><td><asp:TextBox ID="txtBillType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillSub1" runat="server" Text="Bill Sub Type 1" /></td><td><asp:TextBox ID="txtBillSub1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillSub2" runat="server" Text="Bill Sub Type 2" /></td><td><asp:TextBox ID="txtBillSub2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCounterID" runat="server" Text="Counter" /></td><td><asp:TextBox ID="txtCounterID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCounterUserID" runat="server" Text="Counter User" /></td><td><asp:TextBox ID="txtCounterUserID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillStatus" runat="server" Text="Bill Status" /></td><td><asp:TextBox ID="txtBillStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuditor1" runat="server" Text="Auditor 1" /></td><td><asp:TextBox ID="txtAuditor1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuditor2" runat="server" Text="Auditor 2" /></td><td><asp:TextBox ID="txtAuditor2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuditor3" runat="server" Text="Auditor 3" /></td><td><asp:TextBox ID="txtAuditor3" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblInputBy" runat="server" Text="Input By" /></td><td><asp:TextBox ID="txtInputBy" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDateCreated" runat="server" Text="Date Created" /></td><td><asp:TextBox ID="txtDateCreated" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDateUpdated" runat="server" Text="Date Passed" /></td><td><asp:TextBox ID="txtDateUpdated" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillPresentedDate" runat="server" Text="Presented Date" /></td><td><asp:TextBox ID="txtBillPresentedDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCqDeliveredTo" runat="server" Text="Cheque Delivered To" /></td><td><asp:TextBox ID="txtCqDeliveredTo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCqDeliveredDate" runat="server" Text="Cheque Delivered Date" /></td><td><asp:TextBox ID="txtCqDeliveredDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNoofCheques" runat="server" Text="No. of Cheques" /></td><td><asp:TextBox ID="txtNoofCheques" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDdoorInd" runat="server" Text="DDO / Other" /></td><td><asp:TextBox ID="txtDdoorInd" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblChequeNoAlloted" runat="server" Text="Cheque No" /></td><td><asp:TextBox ID="txtChequeNoAlloted" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNPA_NPB" runat="server" Text="NPA / NPB" /></td><td><asp:TextBox ID="txtNPA_NPB" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNPA_NPB_Date" runat="server" Text="NPA / NPB Date" /></td><td><asp:TextBox ID="txtNPA_NPB_Date" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblByCashAmount" runat="server" Text="By Cash" /></td><td><asp:TextBox ID="txtByCashAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblByTransferAmount" runat="server" Text="By Transfer" /></td><td><asp:TextBox ID="txtByTransferAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNPA_NPBDoneBy" runat="server" Text="NPA / NPB Done By" /></td><td><asp:TextBox ID="txtNPA_NPBDoneBy" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" OnSelectedIndexChanged="dgItems_SelectedIndexChanged" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
