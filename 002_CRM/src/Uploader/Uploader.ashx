<%@ WebHandler Language="C#" CodeBehind="Uploader.ashx.cs" Class="Uploader.Uploader" %>
