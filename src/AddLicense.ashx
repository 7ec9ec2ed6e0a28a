<%@ WebHandler Class="AddLicense" %>
