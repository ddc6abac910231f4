<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="GridJsonBinding.Models" %>
<%@ Import Namespace="Telerik.Web.Mvc.UI" %>
<!DOCTYPE html>
<html>
<head>
    <title>Home Page</title>
</head>
<body>
    <h2><%= Html.Encode(ViewData["Message"]) %></h2>
    <%= Html.Telerik().Grid<POHeader>()
            .Name("Grid")
            .DataBinding(dataBinding => dataBinding.Ajax().Select("_Select", "Home"))
            .Pageable()
            .Sortable() %>
</body>
</html>
