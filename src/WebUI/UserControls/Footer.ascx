<%@ Control Language="C#" AutoEventWireup="true" Inherits="bravoDor.WebUI.UserControls.Footer" %>
<hr />
<div>Pay and Accounts Office</div>
