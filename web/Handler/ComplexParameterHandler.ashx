<%@ WebHandler Language="C#" Class="ObreDor.PelviVel.Common.CommonAppI.ComplexParameterHandler" %>
