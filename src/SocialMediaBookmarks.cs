using System;
using System.Xml;
using System.Web;
using System.Web.UI;
using SyvoLor.Cms.Utilities;

namespace SyvoLor.Cms.Display
{
	/// <summary>
	/// Block that displays social media bookmark icons.
	/// </summary>
	public class SocialMediaBookmarks:XslBasedControl,IBlockCmsComponent
	{
		/// <summary>
		/// Starts with no flags set, so every icon is hidden unless block data or Display turns it
		/// on.
		/// </summary>
		private ShowCondition _showCondition;
		/// <summary>
		/// Defaults used when block data has no Title or SeparatorChar element; an empty stored
		/// element replaces them with an empty string.
		/// </summary>
		private string _title = "Share This";
		private string _separator = "";

		/// <summary>
		/// Initialize the Block for display
		/// </summary>
		/// <param name="appID">application ID for CMS access</param>
		/// <param name="applicationPath">path to Application for resolving absolute path references</param>
		/// <param name="userName">common name for current user</param>
		/// <param name="userPassword">if user is anonymous, validate with pwd	</param>
		/// <param name="docID">ID of asset being displayed</param>
		/// <param name="blockData">Information about the block from CMS</param>
		/// <param name="blockIndex">index of block on page</param>
		public void InitializeCmsComponent(
			short	appID, string applicationPath, string userName, string userPassword, 
			int docID, XmlNode blockData, int blockIndex)
		{
			// The predicate compares the element with the number 1, so text such as "1.0" also
			// counts as on, while the editor checks only the exact text "1".
			if(blockData.SelectSingleNode("BlockData[Elements/SocialMediaBookmarks/DisplaySiteIcons=1]")!=null)
				_showCondition|=ShowCondition.ShowIcons;
			
			if(blockData.SelectSingleNode("BlockData[Elements/SocialMediaBookmarks/DisplayTwitter=1]")!=null)
				_showCondition|=ShowCondition.ShowTwitter;
			
			if(blockData.SelectSingleNode("BlockData[Elements/SocialMediaBookmarks/DisplayFacebook=1]")!=null)
				_showCondition|=ShowCondition.ShowFacebook;
			
			if(blockData.SelectSingleNode("BlockData[Elements/SocialMediaBookmarks/DisplayDigg=1]")!=null)
				_showCondition|=ShowCondition.ShowDigg;
			
			if(blockData.SelectSingleNode("BlockData[Elements/SocialMediaBookmarks/DisplayLinkedIn=1]")!=null)
				_showCondition|=ShowCondition.ShowLinkedIn;
			
			if(blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/Title")!=null)
				_title=blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/Title").InnerText;

			if(blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/SeparatorChar")!=null)
				_separator=blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/SeparatorChar").InnerText;
			
			// Without a stored DISPLAYXSL, Xslt stays null here and LoadXslt falls back to the
			// block's default stylesheet.
			if(blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DISPLAYXSL")!=null)
				Xslt=StateData.ExpandBlock(blockData.SelectSingleNode("BlockData/Elements/SocialMediaBookmarks/DISPLAYXSL").InnerText);

			// Both document arguments are docID; the override below ignores them all and loads
			// only an empty Root element.
			this.LoadXml( appID, docID, docID, userName, userPassword);
			// Must run after the fields above are set, because LoadXslt passes the current title,
			// separator and flags to the stylesheet.
			this.LoadXslt();
		}

		/// <summary>
		/// Flags that determine visibility of the Icons
		/// </summary>
		[Flags]
		public enum ShowCondition
		{
			/// <summary>
			/// Show standard site icons</summary>
			ShowIcons		= 1,

			/// <summary>
			/// Show twitter.com icon</summary>
			ShowTwitter		= 2,

			/// <summary>
			/// Show facebook.com icon</summary>
			ShowFacebook	= 4,

			/// <summary>
			/// Show digg.com icon</summary>
			ShowDigg		= 8,
			
			/// <summary>
			/// Show linkedin.com icon</summary>
			ShowLinkedIn	= 16
		}

		/// <summary>
		/// Set or Get the Show option for the block
		/// </summary>
		public ShowCondition Display
		{
			set
			{ 
				_showCondition = value;
			}
			get
			{
				return _showCondition;
			}
		}

		/// <summary>
		/// Set the block's title
		/// </summary>
		public string Title
		{
			set
			{
				_title = value;
			}
		}
		/// <summary>
		/// Set or Get the character used to separate the icons
		/// </summary>
		public string SeparatorChar
		{
			set
			{
				_separator = value;
			}
			get
			{
				return _separator;
			}
		}
		/// <summary>
		/// Assure we include added parameters
		/// </summary>
		protected override void LoadXslt()
		{
			// The fallback sits here rather than in the initializer, so the default also applies
			// when LoadXslt is reached without InitializeCmsComponent.
			if(Xslt == null)
				Xslt=StateData.ExpandBlock("SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl");

			// Parameters are added after the base load, so the stylesheet is in place before they
			// are attached.
			base.LoadXslt();
			
			// Add any parameters for child classes
			this.AddXslParameter("TitleString",_title);
			this.AddXslParameter("Separator",_separator);
			// Each flag becomes "1" or "0"; with Display set to ShowTwitter | ShowDigg (10), only
			// ShowTwitter and ShowDigg get "1".
			this.AddXslParameter("ShowIcons",(_showCondition&ShowCondition.ShowIcons)==ShowCondition.ShowIcons?"1":"0");
			this.AddXslParameter("ShowTwitter",(_showCondition&ShowCondition.ShowTwitter)==ShowCondition.ShowTwitter?"1":"0");
			this.AddXslParameter("ShowFacebook",(_showCondition&ShowCondition.ShowFacebook)==ShowCondition.ShowFacebook?"1":"0");
			this.AddXslParameter("ShowDigg",(_showCondition&ShowCondition.ShowDigg)==ShowCondition.ShowDigg?"1":"0");
			this.AddXslParameter("ShowLinkedIn",(_showCondition&ShowCondition.ShowLinkedIn)==ShowCondition.ShowLinkedIn?"1":"0");
			this.AddXslParameter("PathToImages",StateData.ExpandBlock("SocialMediaBookmarks/images/"));
		}
		
		/// <summary>
		/// Load the Xml associated with this block 
		/// </summary>
		/// <param name="appID">application ID</param>
		/// <param name="rootDocID">root document</param>
		/// <param name="docID">current document</param>
		/// <param name="userCN">user capability</param>
		/// <param name="password">access code</param>
		protected override void LoadXml(short appID, int rootDocID, int docID, string userCN, string password)
		{
			// The stylesheet works from its parameters alone, so the source document is just an
			// empty root.
			XmlXDoc.LoadXml("<Root/>");
		}

		/// <summary>
		/// Render the block
		/// </summary>
		/// <param name="output"></param>
		protected override void CmsRenderContents(HtmlTextWriter output)
		{
			// On the workstation the script is registered with the page loader; elsewhere a script
			// tag is written before the block's markup.
			if(StateData.IsWorkstation)
				StateData.AddScriptToPage(Page,"tic_Utilities.LoadScriptFile('/ContentMgmt/Blocks/SocialMediaBookmarks/Support/SocialMediaSupport.js');");
			else
				output.Write("<script type='text/javascript' src='{0}'></script>",
					StateData.ExpandBlock("SocialMediaBookmarks/Support/SocialMediaSupport.js"));
			// Runs after the script include, so the support script comes ahead of the rendered
			// icons in the output.
			base.CmsRenderContents(output);
		}
	}
}
