<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.MedicalBill" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BillInfo" Src="~/UserControls/BillInfo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CheckList" Src="~/UserControls/CheckList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Medical Reimbursement</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<uc1:BillInfo ID="BillInfo1" runat="server" />
<asp:Panel ID="pnlControls" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowFooter="True">
<Columns>
  <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
  <asp:ButtonColumn CommandName="Delete" Text="Delete" />
  <asp:TemplateColumn HeaderText="GPF No">
    <ItemTemplate> <asp:Label ID="Label1GpfNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "GPFNo") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:TextBox ID="txtGpfNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "GPFNo") %>' /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Suffix">
    <ItemTemplate> <asp:Label ID="Label2GpfSuffix" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "GpfSuffix") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:DropDownList ID="ddlGpfSuffix" runat="server" DataSource='<%# DropDownDataView %>' DataTextField="GpfSuffix" DataValueField="GpfSuffix" /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Name">
    <ItemTemplate> <asp:Label ID="Label3Name" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EmpName") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:TextBox ID="txtName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "EmpName") %>' /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Amount Realisable">
    <ItemTemplate> <asp:Label ID="Label4Basic" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Basic") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:TextBox ID="txtBasic" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Basic") %>' /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Admissible">
    <ItemTemplate> <asp:Label ID="Label5Claimed" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AmtClaimed") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:TextBox ID="txtClaimed" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AmtClaimed") %>' /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Sanctioned">
    <ItemTemplate> <asp:Label ID="Label6Sanctioned" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AmtSanctioned") %>' /></ItemTemplate>
    <EditItemTemplate> <asp:TextBox ID="txtSanctioned" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "AmtSanctioned") %>' /></EditItemTemplate>
  </asp:TemplateColumn>
  <asp:ButtonColumn CommandName="PrevBill" Text="Previous Bills" />
</Columns>
</asp:DataGrid>
<asp:LinkButton ID="lbtnAddEmp" runat="server" Text="Add employee" OnClick="lbtnAddEmp_Click" />
<asp:LinkButton ID="lbtnListEmp" runat="server" Text="List employees" OnClick="lbtnListEmp_Click" />
<asp:Label ID="Label1" runat="server" Text="Total sanctioned" /> <asp:Label ID="lblAmount" runat="server" />
</asp:Panel>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" />
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<uc1:CheckList ID="CheckList1" runat="server" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
