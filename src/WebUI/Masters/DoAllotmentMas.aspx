<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.DoAllotmentMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DO Budget Allotment</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="DO Budget Allotment" /></h3>
<table>
<tr><td><asp:Label ID="lblDocode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDocode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDocode_TextChanged" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDpcode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtDpcode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDpcode_TextChanged" />
<asp:RequiredFieldValidator ID="rfvtxtDpCode" runat="server" ControlToValidate="txtDpcode" ErrorMessage="Enter DP Code" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Nature" /></td><td><asp:DropDownList ID="cboBillType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFin_year" runat="server" Text="Financial Year" /></td><td><asp:TextBox ID="txtFin_year" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAmt_sanc" runat="server" Text="Amount Sanctioned" /></td><td><asp:TextBox ID="txtAmt_sanc" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtAmt_Sanc" runat="server" ControlToValidate="txtAmt_sanc" ErrorMessage="Enter Amount Sanctioned" /></td></tr>
<tr><td><asp:Label ID="lblQuarter1" runat="server" Text="Quarter 1" /></td><td><asp:TextBox ID="txtQuarter1" runat="server" /><asp:Label ID="Label1" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtQ1" runat="server" ControlToValidate="txtQuarter1" ErrorMessage="Enter Quarter 1" /></td></tr>
<tr><td><asp:Label ID="lblQuarter2" runat="server" Text="Quarter 2" /></td><td><asp:TextBox ID="txtQuarter2" runat="server" /><asp:Label ID="Label2" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtQ2" runat="server" ControlToValidate="txtQuarter2" ErrorMessage="Enter Quarter 2" /></td></tr>
<tr><td><asp:Label ID="lblQuarter3" runat="server" Text="Quarter 3" /></td><td><asp:TextBox ID="txtQuarter3" runat="server" /><asp:Label ID="Label3" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtQ3" runat="server" ControlToValidate="txtQuarter3" ErrorMessage="Enter Quarter 3" /></td></tr>
<tr><td><asp:Label ID="lblQuarter4" runat="server" Text="Quarter 4" /></td><td><asp:TextBox ID="txtQuarter4" runat="server" /><asp:Label ID="Label4" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtQ4" runat="server" ControlToValidate="txtQuarter4" ErrorMessage="Enter Quarter 4" /></td></tr>
<tr><td><asp:Label ID="Label10" runat="server" Text="Reserve" /></td><td><asp:TextBox ID="txtreser" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Additional Allotment" /></td><td><asp:TextBox ID="txtAddl_allot" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Release 1" /></td><td><asp:TextBox ID="txtamt_rele1" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Release 2" /></td><td><asp:TextBox ID="txtamt_rele2" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Release 3" /></td><td><asp:TextBox ID="txtamt_rele3" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Release 4" /></td><td><asp:TextBox ID="txtamt_rele4" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="lblRevised" runat="server" Text="Revised" /></td><td><asp:TextBox ID="txtRevised" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="lblFma" runat="server" Text="FMA" /></td><td><asp:TextBox ID="txtFma" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="lblGoNumber" runat="server" Text="GO Number" /></td><td><asp:TextBox ID="txtGoNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblGoValid" runat="server" Text="GO Valid Upto (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtGoValidDate" runat="server" MaxLength="10" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtGoValidDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter date as dd/mm/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblAuthorisedBy" runat="server" Text="Authorised By" /></td><td><asp:TextBox ID="txtAuthorisedby" runat="server" /></td></tr>
<tr><td>TO Code</td><td><asp:TextBox ID="txtTOCode" runat="server" Enabled="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDODP" runat="server" Text="Search DO + DP" CausesValidation="False" OnClick="btnDODP_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" CausesValidation="False" OnClick="btnlogout_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dglbldocode" runat="server" Text='<%# Eval("Docode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dglbldpcode" runat="server" Text='<%# Eval("Dpcode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Year"><ItemTemplate><asp:Label ID="dglblfinyear" runat="server" Text='<%# Eval("Fin_year") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Nature"><ItemTemplate><asp:Label ID="dglblbilltype" runat="server" Text='<%# Eval("BillType") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Sanctioned"><ItemTemplate><asp:Label ID="dglblamtsanc" runat="server" Text='<%# Eval("Amt_sanc") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Q1"><ItemTemplate><asp:Label ID="dglblquarter1" runat="server" Text='<%# Eval("Quarter1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Q2"><ItemTemplate><asp:Label ID="dglblquarter2" runat="server" Text='<%# Eval("Quarter2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Q3"><ItemTemplate><asp:Label ID="dglblquarter3" runat="server" Text='<%# Eval("Quarter3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Q4"><ItemTemplate><asp:Label ID="dglblquarter4" runat="server" Text='<%# Eval("Quarter4") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Release 1"><ItemTemplate><asp:Label ID="dglblamtrele1" runat="server" Text='<%# Eval("amt_rele1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Release 2"><ItemTemplate><asp:Label ID="dglblamtrele2" runat="server" Text='<%# Eval("amt_rele2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Release 3"><ItemTemplate><asp:Label ID="dglblamtrele3" runat="server" Text='<%# Eval("amt_rele3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Release 4"><ItemTemplate><asp:Label ID="dglblamtrele4" runat="server" Text='<%# Eval("amt_rele4") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Revised"><ItemTemplate><asp:Label ID="dglblrevised" runat="server" Text='<%# Eval("Revised") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="FMA"><ItemTemplate><asp:Label ID="dglblfma" runat="server" Text='<%# Eval("Fma") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Addl."><ItemTemplate><asp:Label ID="dglblAddl_allot" runat="server" Text='<%# Eval("addl_allot") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="GO No"><ItemTemplate><asp:Label ID="dglblgonumber" runat="server" Text='<%# Eval("gonumber") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="GO Valid"><ItemTemplate><asp:Label ID="dglblgovalidupto" runat="server" Text='<%# Eval("govalidupto") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Authorised By"><ItemTemplate><asp:Label ID="dglblauthorisedby" runat="server" Text='<%# Eval("authorisedby") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="TO"><ItemTemplate><asp:Label ID="dglblTOCode" runat="server" Text='<%# Eval("TOCode") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
