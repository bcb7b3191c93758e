<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.EmployeeDetails" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Details</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="pnlEmp" runat="server" Visible="False">
<asp:Label ID="Label1" runat="server" Text="Employee Details" />
<asp:GridView ID="Grid_EmployeeDetails" runat="server" OnRowDataBound="Grid_EmployeeDetails_RowDataBound" />
</asp:Panel>
<asp:Panel ID="pnlMIS" runat="server" Visible="False">
<asp:Label ID="Label3" runat="server" Text="MIS Errors" />
<asp:Label ID="lbldocode1" runat="server" Text="DO Code :" /> <asp:Label ID="lblDOCodeValueMIS" runat="server" />
<asp:Label ID="lbldocode2" runat="server" Text="Bill Type :" /> <asp:Label ID="lblBillType" runat="server" />
<asp:TextBox ID="txtErrorMsg" runat="server" TextMode="MultiLine" Rows="6" Columns="60" ReadOnly="True" />
</asp:Panel>
<asp:Panel ID="pnlBud" runat="server" Visible="False">
<asp:Label ID="Label2" runat="server" Text="Budget Details" />
<asp:Label ID="lbldocode" runat="server" Text="DO Code :" /> <asp:Label ID="lblDOCodeValue" runat="server" />
<asp:Label ID="lbldocode0" runat="server" Text="DP Code :" /> <asp:Label ID="lblDPCodeValue" runat="server" />
<pre><asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblMessage1" runat="server" />
<asp:Label ID="lblMessage3" runat="server" />
<asp:Label ID="lblmessage2" runat="server" /></pre>
<asp:GridView ID="grdBudgetToken" runat="server" />
</asp:Panel>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
</form>
</body>
</html>
