<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.GPFNumber" %>
<asp:Label ID="lblGpfNumber" runat="server" Text="GPF Number" />
<asp:TextBox ID="txtGPFNo" runat="server" MaxLength="9" AutoPostBack="True" OnTextChanged="txtGPFNo_TextChanged" />
<asp:RequiredFieldValidator ID="rfvGPFNumber" runat="server" ControlToValidate="txtGPFNo" ErrorMessage="Enter GPF Number" />
<asp:RangeValidator ID="rvGPFNumber" runat="server" ControlToValidate="txtGPFNo" Type="Double" MinimumValue="1" MaximumValue="999999999" ErrorMessage="GPF Number must be a number" />
<asp:Label ID="lblGpfSuffix" runat="server" Text="Suffix" />
<asp:DropDownList ID="cboGpfSuffix" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="cboGpfSuffix" InitialValue="-1" ErrorMessage="Select GPF Suffix" />
