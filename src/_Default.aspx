<%@ Page CodeFile="_Default.aspx.cs" Inherits="_Default" %>
