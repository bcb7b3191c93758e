<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.LTCDetailed" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GPFNumber" Src="~/UserControls/GPFNumber.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>LTC Detailed Bill</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<uc1:GPFNumber ID="GPFNumber1" runat="server" />
<asp:TextBox ID="todaydate" runat="server" Visible="False" />
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Basic Pay" /></td><td><asp:TextBox ID="txtBasic" runat="server" />
  <asp:RequiredFieldValidator ID="rfdBasic" runat="server" ControlToValidate="txtBasic" ErrorMessage="Enter Basic Pay" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblBlockYear" runat="server" Text="Block Year (yyyy-yyyy)" /></td><td><asp:TextBox ID="txtBlockYear" runat="server" MaxLength="9" />
  <asp:RegularExpressionValidator ID="revBlockYear" runat="server" ControlToValidate="txtBlockYear" ValidationExpression="\d{4}-\d{4}" ErrorMessage="Block year as yyyy-yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionOrder" runat="server" Text="Sanction Order No" /></td><td><asp:TextBox ID="txtSanctionOrder" runat="server" MaxLength="50" />
  <asp:RequiredFieldValidator ID="rfdSanctionOrder" runat="server" ControlToValidate="txtSanctionOrder" ErrorMessage="Enter Sanction Order" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblSanctionDate" runat="server" Text="Sanction Date (dd/mm/yyyy)" /></td><td><asp:TextBox ID="txtSanctionDate" runat="server" MaxLength="10" />
  <asp:RequiredFieldValidator ID="rfvSanctionDt" runat="server" ControlToValidate="txtSanctionDate" ErrorMessage="Enter Sanction Date" Text="*" />
  <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtSanctionDate" ValidationExpression="\d{2}/\d{2}/\d{4}" ErrorMessage="Date as dd/mm/yyyy" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblAdvance" runat="server" Text="Advance Drawn" /></td><td><asp:TextBox ID="txtAdvDrawn" runat="server" />
  <asp:RequiredFieldValidator ID="rfdOneTwoWay" runat="server" ControlToValidate="txtAdvDrawn" ErrorMessage="Enter Advance Drawn" Text="*" />
  <asp:RangeValidator ID="rngtxtAdvance" runat="server" ControlToValidate="txtAdvDrawn" Type="Integer" MinimumValue="0" MaximumValue="99999999" ErrorMessage="Advance must be a number" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblScale" runat="server" Text="Pay Scale" /></td><td><asp:DropDownList ID="cboScale" runat="server" /></td></tr>
</table>
<asp:DataGrid ID="dgrdFamMembers" runat="server" AutoGenerateColumns="False">
<Columns>
  <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" />
  <asp:BoundColumn DataField="TokenNo" HeaderText="Token No" ReadOnly="True" />
  <asp:BoundColumn DataField="MemberNo" HeaderText="No" />
  <asp:BoundColumn DataField="MemberName" HeaderText="Name" />
  <asp:BoundColumn DataField="Age" HeaderText="Age" />
  <asp:BoundColumn DataField="Gender" HeaderText="Sex" />
  <asp:TemplateColumn HeaderText="Relationship">
    <ItemTemplate><%# DataBinder.Eval(Container.DataItem, "RelationShip") %></ItemTemplate>
    <EditItemTemplate> <asp:DropDownList ID="ddlRelationship" runat="server" DataSource='<%# DropDownDataView %>' DataTextField="RelationShipDesc" DataValueField="RelationShip" /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:BoundColumn DataField="OneTwoWay" HeaderText="Reg. No" />
  <asp:BoundColumn DataField="JourneyDate" HeaderText="Date of Birth" />
  <asp:BoundColumn DataField="TicketNo" HeaderText="From" />
  <asp:BoundColumn DataField="TicketAmt" HeaderText="Amount" />
</Columns>
</asp:DataGrid>
<asp:LinkButton ID="lbtnEmpFamAdd" runat="server" Text="Add family member" CausesValidation="False" OnClick="lbtnEmpFamAdd_Click" />
<asp:LinkButton ID="lbtnEmpDetails" runat="server" Text="List family members" CausesValidation="False" OnClick="lbtnEmpDetails_Click" />
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
