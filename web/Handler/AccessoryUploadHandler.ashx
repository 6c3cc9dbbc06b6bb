<%@ WebHandler Language="C#" Class="ObreDor.PelviVel.Common.CommonAppI.AccessoryUploadHandler" %>
