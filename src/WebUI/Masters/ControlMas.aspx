<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ControlMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YesNo" Src="~/UserControls/YesNo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Control Master</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Control Master" /></h3>
<table>
<tr><td><asp:Label ID="lblOffice" runat="server" Text="Office" /></td><td><asp:TextBox ID="txtOffice" runat="server" MaxLength="50" /><asp:TextBox ID="txtofficeid" runat="server" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblpaoSto" runat="server" Text="Office Type" /></td><td><asp:DropDownList ID="cboOfficeType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboOfficeType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblSTOCode" runat="server" Text="STO Code" /></td><td><asp:TextBox ID="txtSTOCode" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblOfficer1" runat="server" Text="Officer 1" /></td><td><asp:TextBox ID="txtOfficer1" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblOfficer2" runat="server" Text="Officer 2" /></td><td><asp:TextBox ID="txtOfficer2" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label ID="lblSubType" runat="server" Text="Bank Type" /></td><td><asp:DropDownList ID="cboBankType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblbpbudget" runat="server" Text="Budget Check" /></td><td><uc1:YesNo ID="YesNo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTokenYear" runat="server" Text="Token Year" /></td><td><asp:TextBox ID="txtTokenYear" runat="server" MaxLength="4" /></td></tr>
<tr><td><asp:Label ID="lblFin_year" runat="server" Text="Financial Year" /></td><td><asp:TextBox ID="txtFin_year" runat="server" MaxLength="9" /></td></tr>
<tr><td><asp:Label ID="lblTokenYear0" runat="server" Text="Last Token No" /></td><td><asp:TextBox ID="txtTokenNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblHills" runat="server" Text="Hill Station" /></td><td><asp:RadioButtonList ID="radhills" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Y">Yes</asp:ListItem><asp:ListItem Value="N">No</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td><asp:Label ID="lblECSSal" runat="server" Text="Salary ECS Date" /></td><td><asp:TextBox ID="txtSalEcsDate" runat="server" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="ECS Batch" /></td><td><asp:TextBox ID="txtbatch" runat="server" Enabled="False" /></td></tr>
<tr><td><asp:Label ID="lblNonsal" runat="server" Text="Non-Salary ECS Date" /></td><td><asp:TextBox ID="txtNonSalEcsDate" runat="server" Enabled="False" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblSubFormTitle" runat="server" Text="Amounts" /></td></tr>
<tr><td><asp:Label ID="lblSPF_Amt" runat="server" Text="SPF Amount" /></td><td><asp:TextBox ID="txtSPF_Amt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSPF_Refund" runat="server" Text="SPF Refund" /></td><td><asp:TextBox ID="txtSPF_Refund" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFA" runat="server" Text="Festival Advance" /></td><td><asp:TextBox ID="txtFA" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCycle_Advance" runat="server" Text="Cycle Advance" /></td><td><asp:TextBox ID="txtCycle_Advance" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblHBA" runat="server" Text="HBA Instalments" /></td><td><asp:TextBox ID="txtHBAIns" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblKhadi" runat="server" Text="Khadi Instalments" /></td><td><asp:TextBox ID="txtKhadiIns" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRetirementAge" runat="server" Text="Retirement Age" /></td><td><asp:TextBox ID="txtRetirementAge" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuditlevel" runat="server" Text="Audit Level" /></td><td><asp:TextBox ID="txtAuditLevel" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAccount" runat="server" Text="Account Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtAcct" runat="server" MaxLength="10" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtAcct" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Enter date as dd/mm/yyyy" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click1" />
<br /><asp:Label ID="lblMessage" runat="server" /><asp:Label ID="lblMessage1" runat="server" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnSelectedIndexChanged="dgItems_SelectedIndexChanged">
<Columns>
<asp:EditCommandColumn EditText="Edit" CausesValidation="False" />
<asp:BoundColumn DataField="Office" HeaderText="Office" />
<asp:BoundColumn DataField="Fin_Year" HeaderText="Fin. Year" />
<asp:BoundColumn DataField="Officer1" HeaderText="Officer 1" />
<asp:BoundColumn DataField="Officer2" HeaderText="Officer 2" />
<asp:BoundColumn DataField="PaoSto" HeaderText="Type" />
<asp:BoundColumn DataField="SPF_Amt" HeaderText="SPF" />
<asp:BoundColumn DataField="SPF_Refund" HeaderText="SPF Refund" />
<asp:BoundColumn DataField="Cycle_Advance" HeaderText="Cycle Adv." />
<asp:BoundColumn DataField="FA" HeaderText="FA" />
<asp:BoundColumn DataField="bpbudget" HeaderText="Budget" />
<asp:BoundColumn DataField="RetirementAge" HeaderText="Retirement" />
<asp:BoundColumn DataField="TokenYear" HeaderText="Token Year" />
<asp:BoundColumn DataField="StoCode" HeaderText="STO" />
<asp:BoundColumn DataField="SubType" HeaderText="Bank Type" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
