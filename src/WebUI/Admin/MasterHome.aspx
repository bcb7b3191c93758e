<%@ Page Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.Admin.MasterHome" %>
<%@ Register TagPrefix="uc1" TagName="StripHeader" Src="~/UserControls/StripHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ErrorLabel" Src="~/UserControls/ErrorLabel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="~/UserControls/Footer.ascx" %>
<!DOCTYPE html>
<html>
<head><title>Masters</title></head>
<body>
<form id="form1" runat="server">
<uc1:StripHeader ID="StripHeader1" runat="server" />
<h3>Masters</h3>
<table>
<tr><td><a href="../Masters/DPCodeMas.aspx">DP Code Master</a></td></tr>
<tr><td><a href="../Masters/BuildingRentMas.aspx">Building Rent Master</a></td></tr>
<tr><td><a href="../Masters/ElectricityMas.aspx">Electricity Master</a></td></tr>
<tr><td><a href="../Masters/Telephone.aspx">Telephone Master</a></td></tr>
<tr><td><a href="../Masters/WaterMas.aspx">Water Master</a></td></tr>
</table>
<uc1:ErrorLabel ID="ErrorLabel1" runat="server" />
<uc1:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
