<%@ Page Language="C#" Inherits="logout" %>
