<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.CheckList" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Check List</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="Bill Check List" /></h3>
<table>
<tr><td><asp:Label ID="lblBilltype" runat="server" Text="Bill Type" /></td><td><asp:DropDownList ID="cboBillType" runat="server" /><asp:HiddenField ID="hidval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDescr" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDescr" runat="server" MaxLength="150" /></td></tr>
<tr><td><asp:Label ID="lblDescr1" runat="server" Text="Description 1" /></td><td><asp:TextBox ID="txtDescr1" runat="server" MaxLength="150" /></td></tr>
<tr><td><asp:Label ID="lblDescr2" runat="server" Text="Description 2" /></td><td><asp:TextBox ID="txtDescr2" runat="server" MaxLength="150" /></td></tr>
<tr><td><asp:Label ID="lblDescr3" runat="server" Text="Description 3" /></td><td><asp:TextBox ID="txtDescr3" runat="server" MaxLength="150" /></td></tr>
<tr><td><asp:Label ID="lblRules" runat="server" Text="Rules" /></td><td><asp:TextBox ID="txtRules" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label ID="lbldisplay" runat="server" Text="Display (Y/N)" /></td><td><asp:TextBox ID="txtdisplay" runat="server" MaxLength="1" /></td></tr>
<tr><td><asp:Label ID="lblOrders" runat="server" Text="Order" /></td><td><asp:TextBox ID="txtOrders" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblStage" runat="server" Text="Stage" /></td><td><asp:TextBox ID="txtStage" runat="server" MaxLength="1" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnDel" runat="server" Text="Delete" OnClick="btnDel_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:DataGrid ID="dgItems" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" DataKeyField="Id" OnSelectedIndexChanged="dgItems_SelectedIndexChanged">
<Columns>
<asp:EditCommandColumn EditText="Edit" />
<asp:BoundColumn DataField="BillType" HeaderText="Bill Type" />
<asp:TemplateColumn HeaderText="Description"><ItemTemplate><asp:Label ID="dglblDescr" runat="server" Text='<%# Eval("Descr") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 1"><ItemTemplate><asp:Label ID="dglblDescr1" runat="server" Text='<%# Eval("Descr1") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 2"><ItemTemplate><asp:Label ID="dglblDescr2" runat="server" Text='<%# Eval("Descr2") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Description 3"><ItemTemplate><asp:Label ID="dglblDescr3" runat="server" Text='<%# Eval("Descr3") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Rules"><ItemTemplate><asp:Label ID="dglblRules" runat="server" Text='<%# Eval("Rules") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Order"><ItemTemplate><asp:Label ID="dglblOrders" runat="server" Text='<%# Eval("Orders") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Display"><ItemTemplate><asp:Label ID="dglbldisplay" runat="server" Text='<%# Eval("display") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Stage"><ItemTemplate><asp:Label ID="dglblStage" runat="server" Text='<%# Eval("Stage") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
