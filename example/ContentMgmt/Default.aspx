<%@ Page Language="C#" %>
<%@ Import Namespace="System.Xml" %>
<%@ Import Namespace="SyvoLor.Cms.Display" %>
<script runat="server">
	// The host's workstation: the editor of the stored block named by ?block=, above its preview.
	protected void Page_Load(object sender, EventArgs e)
	{
		XmlDocument blockData = new XmlDocument();
		blockData.Load(Server.MapPath("~/App_Data/Blocks/" + (Request["block"] ?? "sample") + ".xml"));
		WkstBlockBase editor = (WkstBlockBase)LoadControl("~/ContentMgmt/Blocks/SocialMediaBookmarks/SocialMediaBookmarksEditor.ascx");
		editor.ID = "editor";
		editor.BlockData = blockData;
		editor.BlockTypeID = "SocialMediaBookmarks";
		editor.SiteID = "1";
		editorPlace.Controls.Add(editor);
		SocialMediaBookmarks block = new SocialMediaBookmarks();
		block.InitializeCmsComponent(0, Request.ApplicationPath, "", "", 0, blockData, 0);
		preview.Controls.Add(block);
	}
</script>
<html>
<head>
<title>Workstation</title>
<script type="text/javascript">
	var tic_Utilities = {
		LoadScriptFile: function (src) {
			var script = document.createElement('script');
			script.src = src;
			document.body.appendChild(script);
		}
	};
</script>
</head>
<body>
<form id="form" runat="server">
	<fieldset id="editorPlace" runat="server"><legend>Edit</legend></fieldset>
	<fieldset id="preview" runat="server"><legend>Preview</legend></fieldset>
</form>
</body>
</html>
