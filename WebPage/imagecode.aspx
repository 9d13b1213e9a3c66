<%@ Page Language="C#" Inherits="imagecode" %>
