// Stand-in for the CMS host: the request state that blocks ask for paths and the workstation.
using System;
using System.Web;
using System.Web.UI;

namespace SyvoLor.Cms.Utilities
{
	public static class StateData
	{
		/// <summary>Path of a block's file under the application's /ContentMgmt/Blocks/.</summary>
		public static string ExpandBlock(string path)
		{
			return VirtualPathUtility.ToAbsolute("~/ContentMgmt/Blocks/" + path);
		}

		/// <summary>True for requests under /ContentMgmt/, the authoring workstation.</summary>
		public static bool IsWorkstation
		{
			get
			{
				return HttpContext.Current.Request.Path.StartsWith(
					VirtualPathUtility.ToAbsolute("~/ContentMgmt/"), StringComparison.OrdinalIgnoreCase);
			}
		}

		public static void AddScriptToPage(Page page, string script)
		{
			page.ClientScript.RegisterStartupScript(typeof(StateData), script, script, true);
		}
	}
}
