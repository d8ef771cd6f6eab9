<%@ WebService Language="C#" Class="Cysavan.MMService, CysavanService" %>
