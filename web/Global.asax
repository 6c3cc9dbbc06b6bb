<%@ Application Language="C#" Inherits="ObreDor.PelviVel.Web.Global" %>
