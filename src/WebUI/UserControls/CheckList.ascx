<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.CheckList" %>
<h4>Check List</h4>
<asp:DataGrid ID="dgCheckList" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="No.">
  <ItemTemplate><asp:Label ID="pk" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Orders") %>' /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Item">
  <ItemTemplate><asp:Label ID="lblDescription" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Descr") %>' /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Counter / Auditor 1">
  <ItemTemplate><asp:CheckBox ID="chkSelection" runat="server" Checked="True" /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Auditor 2">
  <ItemTemplate><asp:CheckBox ID="chkSelection1" runat="server" Checked="True" /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Auditor 3">
  <ItemTemplate><asp:CheckBox ID="chkSelection2" runat="server" Checked="True" /></ItemTemplate>
</asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Online">
  <ItemTemplate><asp:CheckBox ID="chkonlineSelection" runat="server" Checked="True" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="btnContinue" runat="server" Text="Continue" CausesValidation="False" OnClick="btnContinue_Click" />
<asp:Button ID="btnadd" runat="server" Text="Add Rule" CausesValidation="False" OnClick="btnadd_Click" />
<asp:Button ID="AddRule" runat="server" Text="Add Rule" CausesValidation="False" Visible="False" />
<asp:Panel ID="Panel2" runat="server" Visible="False">
  <asp:Label ID="Label1" runat="server" Text="New audit rule" />
  <asp:TextBox ID="txtnewrule" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtnewrule" ValidationGroup="NewRule" ErrorMessage="Enter the rule" Text="*" />
  <asp:Button ID="btnsave" runat="server" Text="Save Rule" ValidationGroup="NewRule" OnClick="btnsave_Click" />
  <asp:Button ID="btncancel" runat="server" Text="Cancel" CausesValidation="False" OnClick="btncancel_Click" />
</asp:Panel>
<asp:Label ID="lblSelections" runat="server" />
<asp:Button ID="btnConfirm" runat="server" Text="Confirm" CausesValidation="False" Visible="False" OnClick="btnConfirm_Click" />
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
<asp:Panel ID="pnlAuditOverrule" runat="server" Visible="False">
  <asp:Label ID="lblAuditorremark" runat="server" Text="Overrule remark" />
  <asp:TextBox ID="txtOverruleRemark" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
  <asp:RequiredFieldValidator ID="reqremark" runat="server" ControlToValidate="txtOverruleRemark" ValidationGroup="Overrule" ErrorMessage="Enter the remark" Text="*" />
  <asp:Button ID="btnSaveRemark" runat="server" Text="Save Remark" ValidationGroup="Overrule" OnClick="btnSaveRemark_Click" />
</asp:Panel>
