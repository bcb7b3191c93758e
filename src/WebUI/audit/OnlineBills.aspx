<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.audit.OnlineBills" %>
<%@ Register TagPrefix="uc1" TagName="TopHeader" Src="~/UserControls/TopHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Online Bills</title></head>
<body>
<form id="frmOnlinebills" runat="server">
<uc1:TopHeader ID="TopHeader1" runat="server" />
<h3>Online Bills Received</h3>
<asp:DataGrid ID="dgrdBillStatuslist" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="Token No"><ItemTemplate><asp:Label ID="dgTokenno" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "TokenNo") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="DOCode" HeaderText="DO Code" />
<asp:BoundColumn DataField="DODESC" HeaderText="Drawing Officer" />
<asp:BoundColumn DataField="BillDesc" HeaderText="Bill Type" />
<asp:BoundColumn DataField="BillAmount" HeaderText="Amount" />
<asp:BoundColumn DataField="PresentedDate" HeaderText="Presented" />
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDetails" runat="server" CommandName="BillProcess" Text="Process" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
