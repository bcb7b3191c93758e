<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.EcsSettDateChange" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Settlement Date Change</title></head>
<body>
<form id="ControlMas" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:StripHeader ID="Stripheader2" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="ECS Settlement Date Change" /></h3>
<asp:Panel ID="PnlValidation" runat="server">
<table>
<tr><td><asp:Label ID="lblECSSal" runat="server" Text="Settlement Date" /></td><td><asp:Label ID="Label6" runat="server" Text=":" /></td><td><asp:TextBox ID="txtSalEcsDate" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="txtSalEcsDate_CalendarExtender" runat="server" TargetControlID="txtSalEcsDate" Format="dd/MM/yyyy" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Batch No" /></td><td><asp:Label ID="Label7" runat="server" Text=":" /></td><td><asp:TextBox ID="txtbatch" runat="server" MaxLength="11" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Total Records" /></td><td><asp:Label ID="Label8" runat="server" Text=":" /></td><td><asp:TextBox ID="txtTotalRecord" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Total Amount" /></td><td><asp:Label ID="Label9" runat="server" Text=":" /></td><td><asp:TextBox ID="txtTotalAmount" runat="server" /></td></tr>
</table>
<asp:Button ID="btnValidate" runat="server" Text="Validate" OnClick="btnValidate_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage1" runat="server" ForeColor="Green" />
</asp:Panel>
<asp:Panel ID="PnlUpdation" runat="server">
<table>
<tr><td><asp:Label ID="Label4" runat="server" Text="New Settlement Date" /></td><td><asp:Label ID="Label10" runat="server" Text=":" /></td><td><asp:TextBox ID="txtNewSettDate" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="txtNewSettDate_CalendarExtender" runat="server" TargetControlID="txtNewSettDate" Format="dd/MM/yyyy" /></td></tr>
<tr><td><asp:Label ID="lblReason" runat="server" Text="Reason" /></td><td><asp:Label ID="Label11" runat="server" Text=":" /></td><td><asp:TextBox ID="txtNewSettDate0" runat="server" MaxLength="200" /></td></tr>
</table>
<asp:Label ID="Label5" runat="server" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
</asp:Panel>
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:Label ID="lblMessage2" runat="server" ForeColor="Red" /><asp:Label ID="lblMessage3" runat="server" ForeColor="Green" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
