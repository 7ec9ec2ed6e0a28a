<%@ Page CodeFile="TestAddLicense.aspx.cs" Inherits="TestAddLicense" %>
