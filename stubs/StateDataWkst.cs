// Stand-in for the CMS host: the workstation's style registry, read from the site's
// App_Data/TocFormats.xml.
using System.Web;
using System.Xml;

namespace SyvoLor.Cms.Utilities
{
	public static class StateDataWkst
	{
		/// <summary>The styles defined for a block type on a site, in registry order.</summary>
		public static XmlNodeList GetTocFormats(string blockTypeID, string siteID)
		{
			XmlDocument registry = new XmlDocument();
			registry.Load(HttpContext.Current.Server.MapPath("~/App_Data/TocFormats.xml"));
			return registry.SelectNodes(string.Format(
				"/TocFormats/TocFormat[BlockTypeID='{0}' and SiteID='{1}']", blockTypeID, siteID));
		}
	}
}
