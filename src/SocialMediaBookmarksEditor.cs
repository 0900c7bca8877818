using System;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyvoLor.Cms.Utilities;
namespace SyvoLor.Cms.Display{
	/// <summary>
	/// Editor for the SocialMediaBookmarks block
	/// </summary>
	/// 
	public class SocialMediaBookmarksEditor:WkstBlockBase, INamingContainer
	{
		/// <summary>
		/// Only these five flags, the title, the separator and the style fields are read back from
		/// stored block data; a missing element leaves the control at its markup default.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl infoText;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	displaySiteIcons;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	displayTwitter;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	displayFacebook;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	displayDigg;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	displayLinkedIn;
		protected System.Web.UI.HtmlControls.HtmlSelect				xslPicker;
		protected System.Web.UI.HtmlControls.HtmlInputText			titleText;
		protected System.Web.UI.HtmlControls.HtmlInputText			separatorChar;
		protected System.Web.UI.HtmlControls.HtmlInputHidden		displayXsl;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			BlockBaseName="SocialMediaBookmarks";
			// A flag counts as on only when its stored text is exactly "1"; any other text,
			// including empty, unchecks the box.
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplaySiteIcons")!=null)
				displaySiteIcons.Checked=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplaySiteIcons").InnerText=="1";
			
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayTwitter")!=null)
				displayTwitter.Checked=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayTwitter").InnerText=="1";
			
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayFacebook")!=null)
				displayFacebook.Checked=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayFacebook").InnerText=="1";
			
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayDigg")!=null)
				displayDigg.Checked=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayDigg").InnerText=="1";
			
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayLinkedIn")!=null)
				displayLinkedIn.Checked=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DisplayLinkedIn").InnerText=="1";
			
			// Fill select control with option for each defined style
			InitializeStylePicker(this,xslPicker,BlockTypeID,SiteID);
			
			// Sync the style picker with the stored block data
			SetInitialState(this, BlockData);
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/Title")!=null)
				titleText.Value=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/Title").InnerText;
			
			if(BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/SeparatorChar")!=null)
				separatorChar.Value=BlockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/SeparatorChar").InnerText;
		}
		
		/// <summary>
		/// Initialize the picker drop down with defined display XSLs
		/// </summary>
		/// <param name="targetControl">Editor control</param>
		/// <param name="combo">Combo to fill</param>
		/// <param name="blockTypeID">BlockTypeID to search for</param>
		/// <param name="siteID">site to search in</param>	
		public static XmlNodeList InitializeStylePicker(UserControl targetControl, HtmlSelect combo, string blockTypeID, string siteID)
		{ 
			// Returns the style nodes so callers can reuse them; each node must carry Description,
			// LookupID and XslPath children or the loop throws on a null node.
			XmlNodeList styles = StateDataWkst.GetTocFormats(blockTypeID,siteID);
			
			// Clearing first keeps a repeated call from adding the styles a second time.
			combo.Items.Clear();
			// Looked up by ID so this static helper works for any editor that declares a hidden
			// field named displayXsl; when there is none, the default below is skipped.
			Control displayXslControl=targetControl.FindControl("displayXsl");
			foreach(XmlNode style in styles)
			{ 
				ListItem li = new ListItem(
					style.SelectSingleNode("Description").InnerText,
					style.SelectSingleNode("LookupID").InnerText);
				// The XSLT names are changed on us when moving from edit to final so
				//  keep track of the original names
				li.Attributes["xsl"]=style.SelectSingleNode("XslPath").InnerText;
				combo.Items.Add(li);
			}			

			// Default the display XSL to the first style
			if(displayXslControl!=null && styles.Count>0)
				((HtmlInputHidden)displayXslControl).Value=styles[0].SelectSingleNode("XslPath").InnerText;

			return styles;
		}

		/// <summary>
		/// Sync the style picker and display XSL with the stored block data.
		/// </summary>
		/// <param name="targetControl">Editor control</param>
		/// <param name="blockData">Information about the block from CMS</param>
		public static void SetInitialState(UserControl targetControl, XmlNode blockData)
		{
			// Sync up the displayed display style with what we've got in blockData
			if(blockData.SelectSingleNode("BlockData/Elements/*/DISPLAYSTYLE")!=null)
				((HtmlSelect)targetControl.FindControl("xslPicker")).Value =
				blockData.SelectSingleNode("BlockData/Elements/*/DISPLAYSTYLE").InnerText;

			// Stays null when no DISPLAYXSL is stored, which leaves the picker on the DISPLAYSTYLE
			// match set above.
			string requestedXsl = null;
			if(blockData.SelectSingleNode("BlockData/Elements/*/DISPLAYXSL")!=null)
			{
				requestedXsl = blockData.SelectSingleNode("BlockData/Elements/*/DISPLAYXSL").InnerText;
				((HtmlInputHidden)targetControl.FindControl("displayXsl")).Value = requestedXsl;
			}
			Control combo=targetControl.FindControl("xslPicker");
			// Matching on the stored XSL path overrides the DISPLAYSTYLE match, since item values
			// are lookup IDs while this compares the xsl attribute kept on each item.
			if(!String.IsNullOrEmpty(requestedXsl) && 
				combo is HtmlSelect)
			{ 
				// Every item is assigned, so at most the items whose path equals the request stay
				// selected; with no match, none are.
				foreach(ListItem li in ((HtmlSelect)combo).Items)
					li.Selected = (li.Attributes["xsl"]==requestedXsl); // get the original XSL name
			}
		}


	}
}
