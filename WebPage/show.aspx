<%@ Page Language="C#" Inherits="show" %>
