// Stand-in for the CMS host: the base of a block's editor on the authoring workstation.
using System.Web.UI;
using System.Xml;

namespace SyvoLor.Cms.Display
{
	public class WkstBlockBase : UserControl
	{
		public string BlockBaseName { get; set; }
		public XmlNode BlockData { get; set; }
		public string BlockTypeID { get; set; }
		public string SiteID { get; set; }
	}
}
