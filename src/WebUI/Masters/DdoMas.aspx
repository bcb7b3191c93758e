<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.DdoMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DDO Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="DDO Master" /></h3>
<table>
<tr><td><asp:Label ID="lblDOCODE" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCODE" runat="server" MaxLength="5" />
<asp:RequiredFieldValidator ID="rfvDoCode" runat="server" ControlToValidate="txtDOCODE" ErrorMessage="Enter DO Code" /></td></tr>
<tr><td><asp:Label ID="lblNG" runat="server" Text="DO Type" /></td><td><asp:DropDownList ID="cboDoType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDoType_SelectedIndexChanged" /><asp:TextBox ID="txtNG" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblDODESC" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDODESC" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblMAIN_DOCODE" runat="server" Text="Main DO Code" /></td><td><asp:TextBox ID="txtMAIN_DOCODE" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="lblSUBCODE" runat="server" Text="Sub Code" /></td><td><asp:TextBox ID="txtSUBCODE" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="lblSTO" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblADD1" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtADD1" runat="server" MaxLength="20" /><br /><asp:TextBox ID="txtADD2" runat="server" MaxLength="20" /><br /><asp:TextBox ID="txtADD3" runat="server" MaxLength="20" /><br /><asp:TextBox ID="txtAddress4" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblCity" runat="server" Text="City" /></td><td><asp:TextBox ID="txtCity" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblState" runat="server" Text="State" /></td><td><asp:TextBox ID="txtState" runat="server" MaxLength="25" /></td></tr>
<tr><td><asp:Label ID="lblPin" runat="server" Text="PIN" /></td><td><asp:TextBox ID="txtPin" runat="server" MaxLength="6" /></td></tr>
<tr><td><asp:Label ID="lblCHEQUE1" runat="server" Text="Cheque Name 1" /></td><td><asp:TextBox ID="txtCHEQUE1" runat="server" MaxLength="70" />
<asp:RequiredFieldValidator ID="reqcheque1" runat="server" ControlToValidate="txtCHEQUE1" ErrorMessage="Enter Cheque Name 1" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblCHEQUE2" runat="server" Text="Cheque Name 2" /></td><td><asp:TextBox ID="txtCHEQUE2" runat="server" MaxLength="70" />
<asp:RequiredFieldValidator ID="reqcheque2" runat="server" ControlToValidate="txtCHEQUE2" ErrorMessage="Enter Cheque Name 2" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblLOGID" runat="server" Text="Login Id" /></td><td><asp:TextBox ID="txtLOGID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbltan" runat="server" Text="TAN" /></td><td><asp:TextBox ID="txtTan" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblRegno" runat="server" Text="Reg. No" Visible="False" /></td><td><asp:TextBox ID="txtreg" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblMultiple" runat="server" Text="Multiple" /></td><td><asp:DropDownList ID="cboMultiple" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblPin0" runat="server" Text="Section" /></td><td><asp:DropDownList ID="drpSection" runat="server" /><asp:DropDownList ID="cboBAS" runat="server" Visible="False" /><asp:DropDownList ID="cboUnits" runat="server" Visible="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dlblDocode" runat="server" Text='<%# Eval("DOCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="DODESC" HeaderText="Description" />
<asp:BoundColumn DataField="NG" HeaderText="Type" />
<asp:BoundColumn DataField="CHEQUE1" HeaderText="Cheque Name" />
<asp:ButtonColumn CommandName="Edit" Text="Edit" CausesValidation="False" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
