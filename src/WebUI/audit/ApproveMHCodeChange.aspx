<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.ApproveMHCodeChange" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Approve MH Code Change</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Approve MH Code Change</h3>
<asp:Label ID="lblTreasury" runat="server" Text="Treasury" />
<asp:DropDownList ID="DrpStocode" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DrpStocode_SelectedIndexChanged" />
<asp:ImageButton ID="ibtnTokenGo" runat="server" ImageUrl="~/images/go.svg" AlternateText="Go" OnClick="ibtnTokenGo_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnRowCommand="GridView1_RowCommand" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="Token No"><ItemTemplate><asp:LinkButton ID="lnkToken" runat="server" CommandName="MyCustomCommand" Text="Show" />
  <asp:Label ID="lblTokenNo" runat="server" Text='<%# Eval("TokenNo") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="DOCode" HeaderText="DO Code" />
<asp:BoundField DataField="DPCode" HeaderText="New DP Code" />
<asp:BoundField DataField="BillAmount" HeaderText="Amount" />
<asp:BoundField DataField="ChangedBy" HeaderText="Changed By" />
<asp:TemplateField HeaderText="Approve"><ItemTemplate><asp:CheckBox ID="chkApproved" runat="server" AutoPostBack="True" OnCheckedChanged="chkApproved_CheckedChanged" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Reject"><ItemTemplate><asp:CheckBox ID="chkReject" runat="server" AutoPostBack="True" OnCheckedChanged="chkReject_CheckedChanged" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Label ID="lblMessage" runat="server" ForeColor="Red" /> <asp:Label ID="lblMessage1" runat="server" />
<asp:Panel ID="pnlControls" runat="server" Visible="False">
<h4>Changed details</h4>
<asp:GridView ID="dgP2" runat="server" /><asp:GridView ID="dgP3" runat="server" /><asp:GridView ID="dgP4" runat="server" />
</asp:Panel>
<asp:LinkButton ID="lnkPreviousDetails" runat="server" Text="Previous Details" Visible="False" OnClick="lnkPreviousDetails_Click" />
<asp:Panel ID="Panel1" runat="server" Visible="False">
<h4>Previous details</h4>
<asp:GridView ID="GridView2" runat="server" /><asp:GridView ID="GridView3" runat="server" /><asp:GridView ID="GridView4" runat="server" />
</asp:Panel>
<asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" />
<asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
