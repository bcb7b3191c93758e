<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.EcsMenus" %>
<ul>
  <li><asp:HyperLink ID="lnkEcsReports" runat="server" NavigateUrl="~/Admin/EcsHome.aspx">ECS Reports</asp:HyperLink></li>
  <li><asp:HyperLink ID="lnkBatchAssigning" runat="server" NavigateUrl="~/Admin/EcsBatch.aspx">ECS Batch Assigning</asp:HyperLink></li>
  <li><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Masters/ECSBatchRemove.aspx">ECS Batch Remove</asp:HyperLink></li>
  <li><asp:HyperLink ID="lnkEcsCredit" runat="server" NavigateUrl="~/Masters/EcsCredit.aspx">ECS Credit</asp:HyperLink></li>
  <li><asp:HyperLink ID="lnkECSHistory" runat="server" NavigateUrl="~/Admin/ECSHistory.aspx">ECS Credit History</asp:HyperLink></li>
  <li><a href="../Admin/DuplicateEmployeeAcnoDetails.aspx">Duplicate Names and Account Numbers</a></li>
</ul>
