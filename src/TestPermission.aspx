<%@ Page CodeFile="TestPermission.aspx.cs" Inherits="TestPermission" %>
