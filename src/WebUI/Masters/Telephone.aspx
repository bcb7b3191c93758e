<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.TelephoneMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Telephone Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="tilTele" runat="server" Text="Telephone Connections" /></h3>
<table>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblmaxsno" runat="server" Text="Serial No" /></td><td><asp:TextBox ID="txtmaxslno" runat="server" MaxLength="3" /></td></tr>
<tr><td><asp:Label ID="lblOfficeName" runat="server" Text="Office Name" /></td><td><asp:TextBox ID="txtOfficeName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="rfvOfficeName" runat="server" ControlToValidate="txtOfficeName" ErrorMessage="Enter the office name" /></td></tr>
<tr><td><asp:Label ID="lblTelephoneNo" runat="server" Text="Telephone No" /></td><td><asp:TextBox ID="txtTelephoneNo" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvTelephoneNo" runat="server" ControlToValidate="txtTelephoneNo" ErrorMessage="Enter the telephone number" /></td></tr>
<tr><td><asp:Label ID="lblOfficeAdd2" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtOfficeAdd1" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtOfficeAdd2" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtOfficeAdd3" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblMaxCalls" runat="server" Text="Max Calls" /></td><td><asp:TextBox ID="txtMaxCalls" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblMaxAmount" runat="server" Text="Max Amount" /></td><td><asp:TextBox ID="txtMaxAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNo_of_telephones" runat="server" Text="No. of Telephones" /></td><td><asp:TextBox ID="txtNo_of_telephones" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblResi_Office_Cell" runat="server" Text="Phone" /></td><td><asp:TextBox ID="txtResi_Office_Cell" runat="server" Visible="False" />
<asp:DropDownList ID="cboPhone" runat="server"><asp:ListItem Value="R">Residence Phone</asp:ListItem><asp:ListItem Value="O">Office Phone</asp:ListItem><asp:ListItem Value="C">Cell Phone</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblGroup_Ind" runat="server" Text="Individual / Group" /></td><td><asp:DropDownList ID="cboGroup" runat="server"><asp:ListItem Value="I">Individual</asp:ListItem><asp:ListItem Value="G">Group</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtGroup_Ind" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblTOCode" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" ReadOnly="True" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" CausesValidation="False" OnClick="btnDel_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnSelectedIndexChanged="dgItems_SelectedIndexChanged">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dgdocode" runat="server" Text='<%# Eval("DOCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Serial"><ItemTemplate><asp:Label ID="dgofficecode" runat="server" Text='<%# Eval("OfficeCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Office Name"><ItemTemplate><asp:Label ID="dgofficename" runat="server" Text='<%# Eval("OfficeName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 1"><ItemTemplate><asp:Label ID="dgaddress1" runat="server" Text='<%# Eval("OfficeAdd1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 2"><ItemTemplate><asp:Label ID="dgaddress2" runat="server" Text='<%# Eval("OfficeAdd2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 3"><ItemTemplate><asp:Label ID="dgaddress3" runat="server" Text='<%# Eval("OfficeAdd3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Telephone"><ItemTemplate><asp:Label ID="dgteleno" runat="server" Text='<%# Eval("TelephoneNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Max Calls"><ItemTemplate><asp:Label ID="dgmaxcalls" runat="server" Text='<%# Eval("MaxCalls") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Max Amount"><ItemTemplate><asp:Label ID="dgmaxamt" runat="server" Text='<%# Eval("MaxAmount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Phones"><ItemTemplate><asp:Label ID="dgnooftele" runat="server" Text='<%# Eval("No_of_telephones") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Group"><ItemTemplate><asp:Label ID="dggroup" runat="server" Text='<%# Eval("Group_Ind") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Phone"><ItemTemplate><asp:Label ID="dgresicall" runat="server" Text='<%# Eval("Resi_Office_Cell") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
