<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.DPCodeMas" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>DO - DP Code Mapping</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="DO - DP Code Mapping" /></h3>
<table>
<tr><td><asp:Label ID="lbldocode" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtdocode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtdocode_TextChanged" />
<asp:RequiredFieldValidator ID="rfvtxtDOCode" runat="server" ControlToValidate="txtdocode" ErrorMessage="Enter DO Code" />
<asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lbldpcode" runat="server" Text="DP Code" /></td><td><asp:TextBox ID="txtdpcode" runat="server" MaxLength="15" OnTextChanged="txtdpcode_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Nature" /></td><td><asp:DropDownList ID="cboBillNature" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillNature_SelectedIndexChanged" />
<asp:TextBox ID="txtBillType" runat="server" Enabled="False" Width="30" /></td></tr>
<tr><td><asp:Label ID="lblTOCode" runat="server" Text="TO Code" /></td><td><asp:TextBox ID="txtTOCode" runat="server" Enabled="False" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="False" OnClick="btnSearch_Click" />
<asp:Button ID="btnDODP" runat="server" Text="Search DO + DP" CausesValidation="False" OnClick="btnDODP_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" OnClientClick="return fnconfirmation('Are you sure to delete this record...');" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<br /><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="DO Code"><ItemTemplate><asp:Label ID="dlblDocode" runat="server" Text='<%# Eval("docode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="DP Code"><ItemTemplate><asp:Label ID="dlblDPCode" runat="server" Text='<%# Eval("dpcode") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Bill Nature"><ItemTemplate><asp:Label ID="dlblBillType" runat="server" Text='<%# Eval("BillType") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" CausesValidation="False" />
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
