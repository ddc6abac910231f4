<%@ Application Codebehind="Global.asax.cs" Inherits="GridJsonBinding.MvcApplication" Language="C#" %>
