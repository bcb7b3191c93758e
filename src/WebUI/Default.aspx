<%@ Page Language="C#" %><% Response.Redirect("Admin/login.aspx"); %>
