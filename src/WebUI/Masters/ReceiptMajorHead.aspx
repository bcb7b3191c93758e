<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ReceiptMajorHead" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Receipt Major Head</title><script type="text/javascript" src="../Scripts/common.js"></script></head>
<body>
<form id="frmReceiptMajorHead" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Receipt Major Head" /></h3>
<table>
<tr><td><asp:Label ID="lblReceiptBillType" runat="server" Text="Receipt Bill Type" /></td><td><asp:TextBox ID="txtReceiptBillType" runat="server" MaxLength="5" />
<asp:RequiredFieldValidator ID="rfvtxtDOCode" runat="server" ControlToValidate="txtReceiptBillType" ErrorMessage="Enter the bill type" /> <asp:Label ID="lblBilltypehelp" runat="server" Text="(R, C, ...)" /></td></tr>
<tr><td><asp:Label ID="lblReceiptMajorHead" runat="server" Text="Major Head" /></td><td><asp:TextBox ID="txtReceiptMajorHead" runat="server" MaxLength="4" />
<asp:RequiredFieldValidator ID="reqMajorHead" runat="server" ControlToValidate="txtReceiptMajorHead" ErrorMessage="Enter the major head" /></td></tr>
<tr><td><asp:Label ID="lblDescr1" runat="server" Text="Description 1" /></td><td><asp:TextBox ID="txtDescription1" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="reqDescription" runat="server" ControlToValidate="txtDescription1" ErrorMessage="Enter the description" /></td></tr>
<tr><td><asp:Label ID="lblDescr2" runat="server" Text="Description 2" /></td><td><asp:TextBox ID="txtDescription2" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDescr3" runat="server" Text="Description 3" /></td><td><asp:TextBox ID="txtDescription3" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lblDescr4" runat="server" Text="Description 4" /></td><td><asp:TextBox ID="txtDescription4" runat="server" MaxLength="50" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgrdReceiptMajorHead" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" DataKeyField="MHCODE">
<Columns>
<asp:TemplateColumn HeaderText="Bill Type"><ItemTemplate><asp:Label ID="dgrdlblBillType" runat="server" Text='<%# Eval("BILLTYPE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Major Head"><ItemTemplate><asp:Label ID="dgrdlblMajorHead" runat="server" Text='<%# Eval("MHCODE") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 1"><ItemTemplate><asp:Label ID="dgrdlblDescription1" runat="server" Text='<%# Eval("DESC1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 2"><ItemTemplate><asp:Label ID="dgrdlblDescription2" runat="server" Text='<%# Eval("DESC2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 3"><ItemTemplate><asp:Label ID="dgrdlblDescription3" runat="server" Text='<%# Eval("DESC3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 4"><ItemTemplate><asp:Label ID="dgrdlblDescription4" runat="server" Text='<%# Eval("DESC4") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="False">Delete</asp:LinkButton>
<asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="False">Edit</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
