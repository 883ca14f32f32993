<%@ WebService Language="C#" Class="WSScaling.WSScaling_DownloadMaster.WSScaling_Downloading, WSScaling" %>
