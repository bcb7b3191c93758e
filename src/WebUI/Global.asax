<%@ Application Language="C#" Inherits="bravoDor.WebUI.Global" %>
