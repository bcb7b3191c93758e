<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Twenntyfour.TweentyFourG" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Form 24G</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="TweentyFourForm" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="AjaxScript" runat="server" />
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Form 24G" /></h3>
<ajaxToolkit:Accordion ID="MyAccordion" runat="server">
<ajaxToolkit:AccordionPane ID="AccordionPane1" runat="server">
<h4><asp:Image ID="imgarrow1" runat="server" AlternateText="" /> Accounts Office</h4>
<table>
<tr><td><asp:Label ID="lblAccount" runat="server" Text="A.O. Identification No" /></td><td><asp:TextBox ID="txtAccount" runat="server" MaxLength="7" />
  <asp:RequiredFieldValidator ID="revAcc" runat="server" ControlToValidate="txtAccount" ErrorMessage="Enter A.O. Identification No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPAO" runat="server" Text="PAO Registration No" /></td><td><asp:TextBox ID="txtPAO" runat="server" MaxLength="7" /></td></tr>
<tr><td><asp:Label ID="lbloffice" runat="server" Text="Name of the office" /></td><td><asp:TextBox ID="txtoffice" runat="server" MaxLength="75" />
  <asp:RequiredFieldValidator ID="revoffice" runat="server" ControlToValidate="txtoffice" ErrorMessage="Enter Name of the office" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAddress1" runat="server" Text="Address 1" /></td><td><asp:TextBox ID="txtAddress1" runat="server" MaxLength="25" />
  <asp:RequiredFieldValidator ID="revAddress1" runat="server" ControlToValidate="txtAddress1" ErrorMessage="Enter Address 1" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAddress2" runat="server" Text="Address 2" /></td><td><asp:TextBox ID="txtAddress2" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblAddress3" runat="server" Text="Address 3" /></td><td><asp:TextBox ID="txtAddress3" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblAddress4" runat="server" Text="Address 4" /></td><td><asp:TextBox ID="txtAddress4" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblCity" runat="server" Text="City" /></td><td><asp:TextBox ID="txtCity" runat="server" MaxLength="25" />
  <asp:RequiredFieldValidator ID="revCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Enter City" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblstate" runat="server" Text="State code" /></td><td><asp:TextBox ID="txtstate" runat="server" MaxLength="2" />
  <asp:RequiredFieldValidator ID="revstate" runat="server" ControlToValidate="txtstate" ErrorMessage="Enter State code" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblPincode" runat="server" Text="PIN" /></td><td><asp:TextBox ID="txtPincode" runat="server" MaxLength="6" />
  <asp:RequiredFieldValidator ID="revPin" runat="server" ControlToValidate="txtPincode" ErrorMessage="Enter PIN" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSTD" runat="server" Text="STD code / Phone" /></td><td><asp:TextBox ID="txtCode" runat="server" MaxLength="5" />
  <asp:RequiredFieldValidator ID="revCode" runat="server" ControlToValidate="txtCode" ErrorMessage="Enter STD code" Text="*" />
  <asp:TextBox ID="txtstd" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="revstd" runat="server" ControlToValidate="txtstd" ErrorMessage="Enter Phone No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblEmail" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="75" />
  <asp:RequiredFieldValidator ID="rvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Enter E-mail" Text="*" />
  <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid E-mail" Text="*" /></td></tr>
</table>
</ajaxToolkit:AccordionPane>
<ajaxToolkit:AccordionPane ID="AccordionPane2" runat="server">
<h4><asp:Image ID="Image1" runat="server" AlternateText="" /> Responsible Person</h4>
<table>
<tr><td><asp:Label ID="lblresname" runat="server" Text="Name" /></td><td><asp:TextBox ID="txtresname" runat="server" MaxLength="75" />
  <asp:RequiredFieldValidator ID="rfvname" runat="server" ControlToValidate="txtresname" ErrorMessage="Enter Name of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresDestination" runat="server" Text="Designation" /></td><td><asp:TextBox ID="txtreDestination" runat="server" MaxLength="75" />
  <asp:RequiredFieldValidator ID="rfvDestination" runat="server" ControlToValidate="txtreDestination" ErrorMessage="Enter Designation" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresAddress1" runat="server" Text="Address 1" /></td><td><asp:TextBox ID="txtresAddress1" runat="server" MaxLength="25" />
  <asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtresAddress1" ErrorMessage="Enter Address 1 of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresAddress2" runat="server" Text="Address 2" /></td><td><asp:TextBox ID="txtresAddress2" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblresAddress3" runat="server" Text="Address 3" /></td><td><asp:TextBox ID="txtresAddress3" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblresAddress4" runat="server" Text="Address 4" /></td><td><asp:TextBox ID="txtresAddress4" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblresCity" runat="server" Text="City" /></td><td><asp:TextBox ID="txtresCity" runat="server" MaxLength="25" />
  <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtresCity" ErrorMessage="Enter City of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresstate" runat="server" Text="State code" /></td><td><asp:TextBox ID="txtresState" runat="server" MaxLength="2" />
  <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="txtresState" ErrorMessage="Enter State code of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresPinCode" runat="server" Text="PIN" /></td><td><asp:TextBox ID="txtresPin" runat="server" MaxLength="6" />
  <asp:RequiredFieldValidator ID="rfvpin" runat="server" ControlToValidate="txtresPin" ErrorMessage="Enter PIN of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresstd" runat="server" Text="STD code / Phone" /></td><td><asp:TextBox ID="txtresCode" runat="server" MaxLength="5" />
  <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtresCode" ErrorMessage="Enter STD code of the responsible person" Text="*" />
  <asp:TextBox ID="txtresstd" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvstd" runat="server" ControlToValidate="txtresstd" ErrorMessage="Enter Phone No of the responsible person" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblresMobile" runat="server" Text="Mobile" /></td><td><asp:TextBox ID="txtresMobile" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblresEmail" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="txtresEmail" runat="server" MaxLength="75" />
  <asp:RequiredFieldValidator ID="rfvemail" runat="server" ControlToValidate="txtresEmail" ErrorMessage="Enter E-mail of the responsible person" Text="*" />
  <asp:RegularExpressionValidator ID="revresEmail" runat="server" ControlToValidate="txtresEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid E-mail" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblFinance" runat="server" Text="Financial year" /></td><td><asp:TextBox ID="txtFinance" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblAoCategory" runat="server" Text="A.O. category" /></td><td><asp:TextBox ID="txtCategory" runat="server" MaxLength="2" />
  <asp:RequiredFieldValidator ID="rfvCategory" runat="server" ControlToValidate="txtCategory" ErrorMessage="Enter A.O. category" Text="*" /></td></tr>
</table>
</ajaxToolkit:AccordionPane>
<ajaxToolkit:AccordionPane ID="AccordionPane3" runat="server">
<h4><asp:Image ID="Image2" runat="server" AlternateText="" /> State / Ministry</h4>
<table>
<tr><td><asp:Label ID="lblStateName" runat="server" Text="State name (code)" /></td><td><asp:TextBox ID="txtStateName" runat="server" MaxLength="2" /></td></tr>
<tr><td><asp:Label ID="lblMinistry" runat="server" Text="Ministry / Department" /></td><td><asp:TextBox ID="txtministry" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblSubMinistry" runat="server" Text="Sub ministry" /></td><td><asp:TextBox ID="txtSubMinistry" runat="server" MaxLength="3" /></td></tr>
</table>
</ajaxToolkit:AccordionPane>
</ajaxToolkit:Accordion>
<asp:HiddenField ID="hidval" runat="server" />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
<asp:ValidationSummary ID="valid" runat="server" />
<asp:Button ID="btnsave" runat="server" Text="SAVE" OnClick="btnsave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
