<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebUI.Masters.EcsCredit" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EcsMenus" Src="~/UserControls/ECSMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ReportPage" Src="~/UserControls/ReportPage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Credit</title></head>
<body>
<form id="BudDet" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<uc1:EcsMenus ID="EcsMenus1" runat="server" />
<h3>ECS Credit</h3>
<table>
<tr><td><asp:Label ID="lblSalOrNonSal" runat="server" Text="ECS Type" /></td><td><asp:DropDownList ID="CboEcs" runat="server" AutoPostBack="True" OnSelectedIndexChanged="CboEcs_SelectedIndexChanged">
<asp:ListItem Value="0">--Select--</asp:ListItem><asp:ListItem Value="3">Salary</asp:ListItem><asp:ListItem Value="1">Non-Salary</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lbbatch" runat="server" Text="Batch Number" /></td><td><asp:TextBox ID="txtBatchNumber" runat="server" MaxLength="11" /> <asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Credit Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtInputDate" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator ID="rfvTranDate" runat="server" ControlToValidate="txtInputDate" ErrorMessage="Enter the date" Text="*" />
<asp:RegularExpressionValidator ID="revTranDate" runat="server" ControlToValidate="txtInputDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date should be dd/MM/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblECSNet" runat="server" Text="ECS Net" /></td><td><asp:TextBox ID="txtECSNet" runat="server" /> <asp:Label ID="Label5" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="ECS Net checked" /></td><td><asp:CheckBox ID="ChkEcsNet" runat="server" AutoPostBack="True" OnCheckedChanged="ChkEcsNet_CheckedChanged" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="No. of Records" Visible="False" /></td><td><asp:Label ID="lblNoOfRecords" runat="server" Visible="False" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /><br />
<asp:Button ID="btnShowBillAmount" runat="server" Text="Show Bill Amount" CausesValidation="False" OnClick="btnShowBillAmount_Click" />
<asp:Button ID="btnCreditECS" runat="server" Text="Credit ECS" Enabled="False" OnClick="btnCreditECS_Click" />
<asp:Button ID="btnReport" runat="server" Text="Report" CausesValidation="False" OnClick="btnReport_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btnCancel_Click" />
<uc1:ReportPage ID="ReportPage1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
