<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Cheque.chequeentry" %>
<%@ Register TagPrefix="uc1" TagName="ChequeMenus" Src="~/UserControls/ChequeMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Cheque Entry</title></head>
<body>
<form id="chequeprinting" runat="server">
<uc1:ChequeMenus ID="ChequeMenus1" runat="server" />
<h3><asp:Label ID="frmtitle" runat="server" Text="Cheque Entry" /></h3>
<table>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:DropDownList ID="CboTokenYear" runat="server" OnSelectedIndexChanged="CboTokenYear_SelectedIndexChanged" />
  <asp:TextBox ID="txtTokenNo" runat="server" MaxLength="15" AutoPostBack="True" OnTextChanged="txtTokenNo_TextChanged" /></td></tr>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDrawingOfficer" runat="server" ReadOnly="True" /> <asp:Label ID="lblDODesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /> <asp:Label ID="lblDPDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /> <asp:Label ID="lblBillTypeDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /> Cheque total: <asp:Label ID="Label1" runat="server" Text="0" /></td></tr>
<tr><td><asp:Label ID="lblChequeDdoInd" runat="server" Text="Cheque to" /></td>
  <td><asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
    <asp:ListItem Value="D" Selected="True">DDO</asp:ListItem>
    <asp:ListItem Value="I">Individual</asp:ListItem>
    <asp:ListItem Value="IG">Individual Group</asp:ListItem>
  </asp:RadioButtonList>
  <asp:Label ID="lblgrname" runat="server" Text="Group" Visible="False" />
  <asp:DropDownList ID="DrpIndgrp" runat="server" AutoPostBack="True" Visible="False" OnSelectedIndexChanged="DrpIndgrp_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblhowmany" runat="server" Text="No. of Cheques" /></td>
  <td><asp:TextBox ID="txtNoofCheques" runat="server" MaxLength="4" /></td></tr>
</table>
<asp:LinkButton ID="lbtnEmpFamAdd" runat="server" Text="Add" OnClick="lbtnEmpFamAdd_Click" />
<asp:LinkButton ID="lbtnEmpDetails" runat="server" Text="Details" OnClick="lbtnEmpDetails_Click" />
<asp:DataGrid ID="dgrdIndList" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="dgrdIndList_SelectedIndexChanged">
<Columns>
<asp:BoundColumn DataField="TokenNo" HeaderText="Token No" ReadOnly="True" />
<asp:TemplateColumn HeaderText="Sl No">
  <ItemTemplate>
    <asp:Label ID="SlNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "MemberNo") %>' />
  </ItemTemplate>
  <EditItemTemplate>
    <asp:TextBox ID="txtSlNo" runat="server" Columns="4" Text='<%# DataBinder.Eval(Container.DataItem, "MemberNo") %>' />
  </EditItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="MemberName" HeaderText="Name" />
<asp:BoundColumn DataField="Amount" HeaderText="Amount" />
<asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
<asp:TemplateColumn HeaderText="Delete">
  <ItemTemplate>
    <asp:LinkButton ID="lnkDetails" runat="server" CommandName="BillProcess" Text="Delete" />
  </ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td colspan="2"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="SAVE" OnClick="btnSave_Click" />
  <asp:Button ID="btnClear" runat="server" Text="Clear" CausesValidation="False" OnClick="btnClear_Click" /></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
