<%@ Page Language="C#" AutoEventWireup="false" Inherits="bravoDor.WebUI.Reports.mmdepo" %>
<%@ Register TagPrefix="uc1" TagName="YesNo" Src="~/UserControls/YesNo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Deposit Chitta</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblFormTitle" runat="server" Text="Deposit Chitta" />
<table>
<tr><td><asp:Label ID="lblReport" runat="server" Text="Report" /></td><td><asp:DropDownList ID="cboReport" runat="server" AutoPostBack="True" /></td></tr>
<tr><td><asp:Label ID="lblDo" runat="server" Text="DO" /></td><td><asp:DropDownList ID="cboDo" runat="server" AutoPostBack="True" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtToDate" runat="server" MaxLength="10" /></td></tr>
<tr><td><asp:Label ID="lblDpCode" runat="server" /></td><td><asp:TextBox ID="txtDpCode" runat="server" MaxLength="15" /></td></tr>
<tr><td><asp:Label ID="lblOB" runat="server" Text="Opening Balance" /></td><td><asp:TextBox ID="txtOB" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="DO Code" /></td><td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" /></td></tr>
<tr><td><asp:Label ID="lblBreak" runat="server" Text="Break up" /></td><td><uc1:YesNo ID="YesNo1" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRcptDepoAdj" runat="server" Text="Receipt Deposit Adjustment" /></td><td><uc1:YesNo ID="YesNo2" runat="server" /></td></tr>
</table>
<asp:Button ID="btnPrint" runat="server" Text="Generate" />
<asp:Button ID="cmdImport" runat="server" Text="Open" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</form>
</body>
</html>
