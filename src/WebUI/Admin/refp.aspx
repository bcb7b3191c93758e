<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.Refp" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Pay Breakup Codes</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="RefpForm" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Pay Breakup Codes (RefP2)" /></h3>
<asp:HiddenField ID="hidval" runat="server" Value="0" />
<table>
<tr><td><asp:Label ID="lblCode" runat="server" Text="Code" /></td>
  <td><asp:TextBox ID="txtCode" runat="server" MaxLength="7" />
  <asp:RequiredFieldValidator ID="RfvCode" runat="server" ControlToValidate="txtCode" ErrorMessage="Enter Code" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSubject" runat="server" Text="Subject" /></td><td><asp:TextBox ID="txtSub" runat="server" MaxLength="75" /></td></tr>
<tr><td><asp:Label ID="lblNATR" runat="server" Text="Nature" /></td><td><asp:DropDownList ID="DDLNature" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSNO" runat="server" Text="Sort Order" /></td><td><asp:TextBox ID="txtSNO" runat="server" MaxLength="5" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="btnsearch" runat="server" Text="Search" OnClick="btnsearch_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<br /><asp:Label ID="LblErr" runat="server" ForeColor="Red" />
<asp:GridView ID="GVRefp" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" DataKeyNames="CODE,NATR"
  OnPageIndexChanging="GVRefp_Page" OnRowCommand="GVRefp_Command" OnRowDeleting="GVRefp_RowDeleting">
<Columns>
<asp:BoundField DataField="CODE" HeaderText="Code" />
<asp:BoundField DataField="NATR" HeaderText="Nature" />
<asp:BoundField DataField="SUBJECT" HeaderText="Subject" />
<asp:BoundField DataField="SortOrderNo" HeaderText="Sort Order" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkSelect" runat="server" CausesValidation="False" CommandName="SelectCode" CommandArgument='<%# Eval("CODE") + ";" + Eval("NATR") %>' Text="Select" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CausesValidation="False" CommandName="Delete" CommandArgument='<%# Container.DisplayIndex %>' Text="Delete" OnClientClick="return fnconfirmation('Delete this code?');" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
