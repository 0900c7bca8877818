<%@ Page Language="C#" %>
<%@ Import Namespace="System.Xml" %>
<%@ Import Namespace="SyvoLor.Cms.Display" %>
<script runat="server">
	// The host's public page: places the stored block named by ?block= (App_Data/Blocks/NAME.xml).
	protected void Page_Load(object sender, EventArgs e)
	{
		XmlDocument blockData = new XmlDocument();
		blockData.Load(Server.MapPath("~/App_Data/Blocks/" + (Request["block"] ?? "sample") + ".xml"));
		SocialMediaBookmarks block = new SocialMediaBookmarks();
		block.InitializeCmsComponent(0, Request.ApplicationPath, "", "", 0, blockData, 0);
		form.Controls.Add(block);
	}
</script>
<html>
<head><title>Social media bookmarks</title></head>
<body><form id="form" runat="server"></form></body>
</html>
