<%@ Page Language="C#" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Sales.Quotations.ViewPDFQuotation" %>
