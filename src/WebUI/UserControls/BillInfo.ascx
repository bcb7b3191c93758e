<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.BillInfo" %>
<table>
<tr><td colspan="4"><asp:Label ID="lblFormTitle" runat="server" Font-Bold="True" /><asp:Label ID="lblSpace" runat="server" Text=" - " />
  <asp:Label ID="lblFormDetailedTitle" runat="server" Font-Bold="True" /> <asp:Label ID="lblBillTypeEcsNonEcs" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTokenNo" runat="server" Text="Token No" /></td>
  <td><asp:TextBox ID="txtTokenNo" runat="server" ReadOnly="True" OnTextChanged="txtTokenNo_TextChanged" />
  <asp:RequiredFieldValidator ID="rfvTokenNo" runat="server" ControlToValidate="txtTokenNo" ValidationGroup="BillInfo" ErrorMessage="Enter Token No" Text="*" /></td>
  <td>Bill Sub Category-1</td>
  <td><asp:DropDownList ID="cboBillSubCategory1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="cboBillSubCategory1_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblBillType" runat="server" Text="Bill Type" /></td>
  <td><asp:TextBox ID="txtBillType" runat="server" ReadOnly="True" /> <asp:Label ID="lblBillTypeDesc" runat="server" /></td>
  <td>Bill Sub Category-2</td>
  <td><asp:DropDownList ID="cboBillSubCategory2" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDrawingOfficer" runat="server" Text="DO Code" /></td>
  <td><asp:TextBox ID="txtDrawingOfficer" runat="server" ReadOnly="True" /> <asp:Label ID="lblDODesc" runat="server" /></td>
  <td colspan="2"><asp:Label ID="lblBillObjection" runat="server" ForeColor="Red" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblDPCode" runat="server" Text="DP Code" /></td>
  <td><asp:TextBox ID="txtDPCode" runat="server" ReadOnly="True" /> <asp:Label ID="lblDPDesc" runat="server" /></td>
  <td colspan="2"><asp:HyperLink ID="lnkEmployee" runat="server" Text="Employee Details" NavigateUrl="~/audit/EmployeeDetailsDisplay.aspx" Target="_blank" Visible="False" /></td></tr>
<tr><td><asp:Label ID="lblBillAmount" runat="server" Text="Bill Amount" /></td>
  <td><asp:TextBox ID="txtBillAmount" runat="server" ReadOnly="True" /></td>
  <td colspan="2"><asp:Label ID="lblmth" runat="server" Text="Bill Month :" Visible="False" /> <asp:Label ID="lblmonth" runat="server" Visible="False" />
  <asp:Label ID="lblyr" runat="server" Text="Bill Year :" Visible="False" /> <asp:Label ID="lblyear" runat="server" Visible="False" /></td></tr>
<tr><td colspan="4"><asp:Label ID="lblCpsError" runat="server" ForeColor="Red" Visible="False" />
  <asp:Label ID="lblecsdata" runat="server" Text="ECS data amount :" Visible="False" /> <asp:Label ID="lblecs_At" runat="server" Visible="False" />
  <asp:Label ID="lblP3" runat="server" Text="P3 amount :" Visible="False" /> <asp:Label ID="lblp3_amt" runat="server" Visible="False" /></td></tr>
<tr><td colspan="4"><asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
  <asp:Button ID="btncps" runat="server" Text="CPS Data" CausesValidation="False" Visible="False" OnClick="btncps_Click" />
  <asp:Label ID="lblselect" runat="server" ForeColor="Red" Visible="False" /></td></tr>
</table>
<asp:Panel ID="Panl1" runat="server" Visible="False">
<table>
<tr><td colspan="4"><asp:Label ID="Label1" runat="server" Text="CPS Details - Pay Arrear " Font-Bold="True" />
  <asp:Label ID="lblCid" runat="server" Visible="False" /> <asp:Label ID="lblamt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lbltoken" runat="server" Text="Token No" /></td>
  <td><asp:TextBox ID="txttoken" runat="server" ReadOnly="True" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txttoken" ValidationGroup="Cps" ErrorMessage="Enter Token No" Text="*" /></td>
  <td><asp:Label ID="lblcpsno" runat="server" Text="CPS No" /></td>
  <td><asp:TextBox ID="txtcpsno" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtcpsno" ValidationGroup="Cps" ErrorMessage="Enter CPS No" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblsuffix" runat="server" Text="Suffix" /></td>
  <td><asp:DropDownList ID="ddlsuffix" runat="server" OnSelectedIndexChanged="ddlsuffix_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="ddlsuffix" ValidationGroup="Cps" ErrorMessage="Select Suffix" Text="*" /></td>
  <td><asp:Label ID="lblbillmonth" runat="server" Text="Month" /></td>
  <td><asp:TextBox ID="txtmonth" runat="server" MaxLength="2" Columns="3" />
  <ajaxToolkit:FilteredTextBoxExtender ID="txtmonth_FilteredTextBoxExtender" runat="server" TargetControlID="txtmonth" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtmonth" ValidationGroup="Cps" ErrorMessage="Enter Month" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblbillyear" runat="server" Text="Year" /></td>
  <td><asp:TextBox ID="txtyear" runat="server" MaxLength="4" Columns="5" />
  <ajaxToolkit:FilteredTextBoxExtender ID="txtyear_FilteredTextBoxExtender" runat="server" TargetControlID="txtyear" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtyear" ValidationGroup="Cps" ErrorMessage="Enter Year" Text="*" /></td>
  <td><asp:Label ID="lblcpsmonth" runat="server" Text="Bill Month" /> <asp:Label ID="lblcpsbillmonth" runat="server" /></td>
  <td><asp:Label ID="lblcpsYear" runat="server" Text="Bill Year" /> <asp:Label ID="lblcpsbillyear" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblamount" runat="server" Text="Amount" /></td>
  <td><asp:TextBox ID="txtamount" runat="server" />
  <ajaxToolkit:FilteredTextBoxExtender ID="txtamount_FilteredTextBoxExtender" runat="server" TargetControlID="txtamount" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtamount" ValidationGroup="Cps" ErrorMessage="Enter Amount" Text="*" /></td>
  <td colspan="2"><asp:Button ID="CmdAdd" runat="server" Text="Add" ValidationGroup="Cps" OnClick="CmdAdd_Click" />
  <asp:Button ID="Btnclose" runat="server" Text="Clear" CausesValidation="False" OnClick="Btnclose_Click" /></td></tr>
</table>
<asp:Label ID="lblcpsdata" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" OnItemCommand="DataGrid1_ItemCommand">
<Columns>
<asp:TemplateColumn HeaderText="Id"><ItemTemplate><asp:Label ID="lblCid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Cid") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="lbltokenno" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="CPS No"><ItemTemplate><asp:Label ID="lblCpsNo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Cpsno") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Suffix"><ItemTemplate><asp:Label ID="Label2Suffix" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Suffix") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Month"><ItemTemplate><asp:Label ID="lblMonth" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "CMonth") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Year"><ItemTemplate><asp:Label ID="lblYear" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Cyear") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Amount"><ItemTemplate><asp:Label ID="lblAmount" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Amount") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Edit" Text="Edit" />
<asp:ButtonColumn CommandName="Delete" Text="Delete" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnclosed" runat="server" Text="Close" CausesValidation="False" Visible="False" OnClick="btnclosed_Click" />
</asp:Panel>
<asp:Label ID="lblmsg" runat="server" />
