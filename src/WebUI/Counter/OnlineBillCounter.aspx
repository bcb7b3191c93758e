<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.OnlineBillCounter" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Online Bill Accept</title></head>
<body>
<form id="form1" runat="server">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3>Online Bill Accept</h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" /> <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" />
  <asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ErrorMessage="Enter Token No" Text="*" />
  Pending online tokens: <asp:DropDownList ID="ddlTokenNo" runat="server" OnSelectedIndexChanged="ddlTokenNo_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" Columns="40" /></td></tr>
<tr><td><asp:Label ID="lblDOCode" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" ReadOnly="True" Columns="40" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" />
  <asp:DropDownList ID="ddlDPcode11Dig" runat="server" /> <asp:DropDownList ID="ddlDPcode4Dig" runat="server" />
  <asp:Label ID="lblDPDescription" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtAmount" runat="server" ReadOnly="True" /></td></tr>
<tr><td><asp:Label ID="ECSAmount" runat="server" Text="ECS Amount" /></td><td><asp:Label ID="lblECSAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNSD" runat="server" Text="NSD Amount" /></td><td><asp:Label ID="lblNSDAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPTax" runat="server" Text="P-Tax Amount" /></td><td><asp:Label ID="lblPTaxAmount" runat="server" /></td></tr>
<tr><td><asp:Label ID="NOOfEmployee" runat="server" Text="No. of Employees" /></td>
  <td><asp:Label ID="lblNOOfEmployee" runat="server" />
  <asp:HyperLink ID="lnkEmployeeDetails" runat="server" Text="Employee Details" NavigateUrl="~/Counter/EmployeeDetails.aspx?msg=emp" Target="_blank" Visible="False" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblmsg" runat="server" />
  <asp:Label ID="lblMessage1" runat="server" ForeColor="Green" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="Save" CausesValidation="False" OnClick="btnSave_Click1" /></td></tr>
</table>
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
