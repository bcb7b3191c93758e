<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Masters.ECSBatchRemove" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EcsMenus" Src="~/UserControls/ECSMenus.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>ECS Batch Remove</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:StripHeader ID="StripHeader1" runat="server" />
<uc1:EcsMenus ID="EcsMenus1" runat="server" />
<h3><asp:Label ID="lblFormTitle" runat="server" Text="ECS Batch Remove" /></h3>
<asp:GridView ID="gvecsbatch" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="15" OnPageIndexChanging="gvecsbatch_PageIndexChanging">
<Columns>
<asp:TemplateField HeaderText="Token No"><ItemTemplate><asp:Label ID="lbltoken" runat="server" Text='<%# Eval("tokenno") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ecsbatch" HeaderText="ECS Batch" />
<asp:BoundField DataField="docode" HeaderText="DO Code" />
<asp:BoundField DataField="BillAmount" HeaderText="Bill Amount" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkbatch" runat="server" OnClick="lnkbatch_Click">Remove</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
