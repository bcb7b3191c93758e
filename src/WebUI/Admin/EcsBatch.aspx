<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.EcsBatch" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EcsMenus" Src="~/UserControls/ECSMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Batch Assigning</title></head>
<body>
<form id="frmSAReportHome" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<uc1:EcsMenus ID="EcsMenus1" runat="server" />
<h3>ECS Batch Assigning</h3>
<table>
<tr><td><asp:Label ID="lblFromToken" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="CboTokenYear" ErrorMessage="Select Token Year" Text="*" />
  <asp:TextBox ID="txttokenno" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txttokenno_TextChanged" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txttokenno" ErrorMessage="Enter Token No" Text="*" />
  <asp:Label ID="lblMessage" runat="server" ForeColor="Red" /></td></tr>
<tr><td><asp:Label ID="lbldpcode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtdpcode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lbldocode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtdocode" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="lblamount" runat="server" Text="Bill Amount" /></td><td><asp:TextBox ID="txtBillamount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="PTAX" /></td><td><asp:TextBox ID="txtptax" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="NSD" /></td><td><asp:TextBox ID="txtnsd" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="ECS Net" /></td><td><asp:TextBox ID="txtecs" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Bill Status" /></td>
  <td><asp:DropDownList ID="Cbobillstatus" runat="server" Enabled="False">
    <asp:ListItem Value="0">Not Received</asp:ListItem><asp:ListItem Value="1">Bill Received</asp:ListItem>
    <asp:ListItem Value="2">Audited by Auditor-1</asp:ListItem><asp:ListItem Value="3">With Auditor-2</asp:ListItem>
    <asp:ListItem Value="4">Audited by Auditor-2</asp:ListItem><asp:ListItem Value="5">With Auditor-3</asp:ListItem>
    <asp:ListItem Value="6">Audited by Auditor-3</asp:ListItem><asp:ListItem Value="7">Passed</asp:ListItem>
    <asp:ListItem Value="8">Cheque Printed</asp:ListItem><asp:ListItem Value="9">Bill Returned</asp:ListItem>
    <asp:ListItem Value="20">Bill Passed</asp:ListItem><asp:ListItem Value="21">Returned with objections</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="ECS" /></td>
  <td><asp:DropDownList ID="CboEcs" runat="server" Enabled="False"><asp:ListItem Value="0">No</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Existing Batch" /></td><td><asp:TextBox ID="txtebatch" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Batch" /></td><td><asp:TextBox ID="txtBatch" runat="server" ReadOnly="True" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
  <asp:Button ID="btncancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btncancel_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
