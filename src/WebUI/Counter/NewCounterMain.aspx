<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Counter.NewCounterMain" %>
<%@ Register TagPrefix="uc1" TagName="CounterMenus" Src="~/UserControls/CounterMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MonthCombo" Src="~/UserControls/MonthCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="YearCombo" Src="~/UserControls/YearCombo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Bill Accept</title></head>
<body>
<form id="NEwCounterMAin" runat="server" enctype="multipart/form-data">
<uc1:CounterMenus ID="CounterMenus1" runat="server" />
<h3>Bill Accept</h3>
<table>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:DropDownList ID="cboBillType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Link Code" /></td>
  <td><asp:TextBox ID="txtLinkCode" runat="server" />
  <asp:Button ID="btnLinkCodeGet" runat="server" Text="Get" CausesValidation="False" OnClick="btnLinkCodeGet_Click" /></td></tr>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDOCode" runat="server" MaxLength="5" AutoPostBack="True" OnTextChanged="txtDOCode_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvDOCode" runat="server" ControlToValidate="txtDOCode" ErrorMessage="Enter DO Code" Text="*" />
  <asp:DropDownList ID="cboDrawingOfficer" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboDrawingOfficer_SelectedIndexChanged" />
  <asp:DropDownList ID="cboSerialNo" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboSerialNo_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtDPCode_TextChanged" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDPCode" ErrorMessage="Enter DP Code" Text="*" />
  <asp:DropDownList ID="cbodpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cbodpcode_SelectedIndexChanged" />
  <asp:DropDownList ID="drpsubdpcode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drpsubdpcode_SelectedIndexChanged" />
  <asp:Label ID="lblDPDescription" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEcs" runat="server" Text="ECS" /></td>
  <td><asp:DropDownList ID="CboEcs" runat="server" AutoPostBack="True" OnSelectedIndexChanged="CboEcs_SelectedIndexChanged">
    <asp:ListItem Value="-1">--Select--</asp:ListItem>
    <asp:ListItem Value="0">Non ECS</asp:ListItem>
    <asp:ListItem Value="1">ECS</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" Text="0" AutoPostBack="True" OnTextChanged="txtBillAmount_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvBillAmount" runat="server" ControlToValidate="txtBillAmount" ErrorMessage="Enter Bill Amount" Text="*" />
  <asp:RangeValidator ID="rvdBillAmount" runat="server" ControlToValidate="txtBillAmount" Type="Double" MinimumValue="0" MaximumValue="999999999999" ErrorMessage="Enter a valid Bill Amount" Text="*" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblmsg" runat="server" /></td></tr>
</table>
<asp:Panel ID="PanelUpload" runat="server" Visible="False">
<asp:Label ID="Label2" runat="server" Text="Bill Month / Year" /> <uc1:MonthCombo ID="MonthCombo1" runat="server" /> <uc1:YearCombo ID="YearCombo1" runat="server" />
<asp:Label ID="lblUpload" runat="server" Text="ECS text file" /> <input type="file" id="File1" runat="server" />
<asp:Button ID="btnUploadFile" runat="server" Text="Upload" CausesValidation="False" OnClick="btnUploadFile_Click" />
</asp:Panel>
<asp:Panel ID="fileerrorpnl" runat="server" Visible="False">
<asp:HyperLink ID="Errorlink" runat="server" Target="_blank" Text="Error in Text File click on the link to see the error" />
</asp:Panel>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" />
<asp:Label ID="lblBudgetlabel" runat="server" ForeColor="Blue" />
<uc1:CheckList ID="CheckList1" runat="server" Visible="False" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
