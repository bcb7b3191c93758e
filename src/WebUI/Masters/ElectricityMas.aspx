<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ElectricityMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Electricity Master</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Electricity Service Connections" /></h3>
<table>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /><asp:Label ID="Label6" runat="server" Text="*" /></td><td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter the DO code" /></td></tr>
<tr><td><asp:Label ID="lblOfficeCode" runat="server" Text="Office Code" /><asp:Label ID="Label1" runat="server" Text="*" /></td><td><asp:TextBox ID="txtOfficeCode" runat="server" MaxLength="11" />
<asp:Label ID="Label5" runat="server" Text="Department" /> <asp:DropDownList ID="CboDept" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOfficeCode" ErrorMessage="Enter the office code" /></td></tr>
<tr><td><asp:Label ID="lblOfficeName" runat="server" Text="Office Name" /><asp:Label ID="Label7" runat="server" Text="*" /></td><td><asp:TextBox ID="txtOfficeName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtOfficeName" ErrorMessage="Enter the office name" /></td></tr>
<tr><td><asp:Label ID="lblMeterNo" runat="server" Text="Meter No" /><asp:Label ID="Label2" runat="server" Text="*" /></td><td><asp:TextBox ID="txtMeterNo" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtMeterNo" ErrorMessage="Enter the meter number" /></td></tr>
<tr><td><asp:Label ID="lblOfficeAdd2" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtOfficeAdd1" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtOfficeAdd2" runat="server" MaxLength="50" /><br /><asp:TextBox ID="txtOfficeAdd3" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblServiceConnNo" runat="server" Text="Service Connection No" /></td><td><asp:TextBox ID="txtServiceConnNo" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblTOCode" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" ReadOnly="True" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" Visible="False" CausesValidation="False" OnClick="btnDel_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dglbldocode" runat="server" Text='<%# Eval("DOCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Office Code"><ItemTemplate><asp:Label ID="dglbloffcode" runat="server" Text='<%# Eval("OfficeCode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Office Name"><ItemTemplate><asp:Label ID="dglbloffname" runat="server" Text='<%# Eval("OfficeName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 1"><ItemTemplate><asp:Label ID="dglbladd1" runat="server" Text='<%# Eval("OfficeAdd1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 2"><ItemTemplate><asp:Label ID="dglbladd2" runat="server" Text='<%# Eval("OfficeAdd2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Address 3"><ItemTemplate><asp:Label ID="dglbladd3" runat="server" Text='<%# Eval("OfficeAdd3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Meter No"><ItemTemplate><asp:Label ID="dglblmetterno" runat="server" Text='<%# Eval("MeterNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Service Conn. No"><ItemTemplate><asp:Label ID="dglblscno" runat="server" Text='<%# Eval("ServiceConnNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="Edit" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
