<%@ Page Language="C#" Inherits="upload" %>
