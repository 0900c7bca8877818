/*
 * Runs each test against the example site over HTTP. A test writes a file of its own into the site
 * (block data, a stylesheet or a page), requests a page that reads it, and checks the returned
 * HTML; the file is deleted once the request ends. Get wraps the given elements in a BlockData
 * document and names it in the block query parameter. Show requests the public page and Edit
 * requests the page under /ContentMgmt/, where StateData.IsWorkstation is true.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// Requests the example site that example/serve started; it sets PORT and EXAMPLE.
public class BlockTests
{
	/// <summary>
	/// The base URL has no trailing slash, so every page path passed in starts with one.
	/// </summary>
	static readonly string Site = "http://127.0.0.1:" + Environment.GetEnvironmentVariable("PORT");
	static readonly string Example = Environment.GetEnvironmentVariable("EXAMPLE");
	/// <summary>
	/// The opening tag of the title span is the marker that the default stylesheet rendered the
	/// block, and its position is used to check what comes before it.
	/// </summary>
	const string Block = "<span class=\"SocialMediaBookmarksTitle\">";

	// Writes a file of the test's own into the example site for the length of one request.
	static string With(string file, string text, Func<string> request)
	{
		string path = Path.Combine(Example, file);
		File.WriteAllText(path, text);
		// The finally block deletes the file even when DownloadString throws, for example on an
		// error status, so a failed test leaves nothing behind in the site.
		try { return request(); }
		finally { File.Delete(path); }
	}

	static string Get(string page, string elements)
	{
		// The "N" format gives 32 hex digits without hyphens, so parallel tests never share a file
		// and the name needs no escaping in the query string.
		string name = "test" + Guid.NewGuid().ToString("N");
		// The elements are spliced in as raw XML and must be a well-formed fragment; an empty
		// string stores an empty SocialMediaBookmarks element.
		return With("App_Data/Blocks/" + name + ".xml", "<BlockData><Elements><SocialMediaBookmarks>" + elements
			+ "</SocialMediaBookmarks></Elements></BlockData>",
			() => new WebClient().DownloadString(Site + page + "?block=" + name));
	}

	static string Show(string elements) { return Get("/Default.aspx", elements); }
	static string Edit(string elements) { return Get("/ContentMgmt/Default.aspx", elements); }

	static bool Checked(string html, string id)
	{
		// Matches only when checked follows the id inside the same tag, because [^>]* stops at the
		// tag's end.
		return Regex.IsMatch(html, "id=\"editor_" + id + "\"[^>]*checked");
	}

	[Fact]
	public void PageShowsTitleAndEnabledLinksAfterTheSupportScript()
	{
		string html = Show("<DisplaySiteIcons>1</DisplaySiteIcons><DisplayTwitter>1</DisplayTwitter>"
			+ "<DisplayFacebook>0</DisplayFacebook><DisplayDigg>1</DisplayDigg><DisplayLinkedIn>1</DisplayLinkedIn>"
			+ "<Title>Pass it on</Title><SeparatorChar> ~ </SeparatorChar>");
		Assert.Contains(Block + "Pass it on</span>", html);
		Assert.Contains("<img src=\"/ContentMgmt/Blocks/SocialMediaBookmarks/images/Twitter.gif\"", html);
		Assert.Contains("share('Digg')", html);
		Assert.Contains("share('LinkedIn')", html);
		Assert.DoesNotContain("share('Facebook')", html);
		// Twitter, Digg and LinkedIn are on and Facebook is off, so there are two separators, each
		// between one link's closing tag and the next link's opening tag.
		Assert.Equal(2, Regex.Matches(html, " ~ ").Count);
		Assert.Equal(2, Regex.Matches(html, "</a> ~ <a").Count);
		int script = html.IndexOf("<script type='text/javascript' src='/ContentMgmt/Blocks/SocialMediaBookmarks/Support/SocialMediaSupport.js'></script>");
		// A range starting at 0 also fails when the script tag is missing, because IndexOf then
		// returns -1.
		Assert.InRange(script, 0, html.IndexOf(Block));
	}

	[Theory]
	[InlineData("", Block + "Share This</span>")]
	[InlineData("<Title/>", Block + "</span>")]
	public void TitleDefaultsOnlyWhenNotStored(string elements, string title)
	{
		// No stored Title gives "Share This", while a stored empty Title renders as empty.
		Assert.Contains(title, Show(elements));
	}

	[Fact]
	public void NamesStandInForIconsWhenShowIconsIsOff()
	{
		string html = Show("<DisplaySiteIcons>0</DisplaySiteIcons><DisplayFacebook>1</DisplayFacebook>");
		Assert.Contains(">Facebook</a>", html);
		Assert.DoesNotContain("<img", html);
	}

	[Fact]
	public void StoredDisplayXslPicksTheStylesheet()
	{
		string name = "Test" + Guid.NewGuid().ToString("N") + ".xsl";
		// The test stylesheet outputs only TitleString, so the missing title span shows that the
		// default stylesheet was not used.
		string html = With("ContentMgmt/Blocks/SocialMediaBookmarks/XSL/" + name,
			"<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
			+ "<xsl:param name=\"TitleString\"/><xsl:template match=\"/\">Picked: <xsl:value-of select=\"$TitleString\"/>"
			+ "</xsl:template></xsl:stylesheet>",
			() => Show("<Title>Hi</Title><DISPLAYXSL>SocialMediaBookmarks/XSL/" + name + "</DISPLAYXSL>"));
		Assert.Contains("Picked: Hi", html);
		Assert.DoesNotContain(Block, html);
	}

	[Fact]
	public void WorkstationRegistersTheScriptWithItsLoader()
	{
		string html = Edit("<DisplayTwitter>1</DisplayTwitter>");
		Assert.Contains("tic_Utilities.LoadScriptFile('/ContentMgmt/Blocks/SocialMediaBookmarks/Support/SocialMediaSupport.js');", html);
		Assert.DoesNotContain("<script type='text/javascript' src=", html);
	}

	[Fact]
	public void FlagStoredAsOnePointZeroShowsTheLinkButLeavesTheEditorUnchecked()
	{
		string html = Edit("<DisplayDigg>1.0</DisplayDigg>");
		Assert.Contains("share('Digg')", html);
		Assert.False(Checked(html, "displayDigg"));
	}

	[Fact]
	public void PageDeclaringTheBlockInMarkupRendersIt()
	{
		string name = "Test" + Guid.NewGuid().ToString("N") + ".aspx";
		// The combined flags of the nested enum go through XslBasedControlBuilder's renaming. The
		// block was never initialized, so Render loads it itself.
		string html = With(name, "<%@ Page Language=\"C#\" %>\n"
			+ "<%@ Register TagPrefix=\"cms\" Namespace=\"SyvoLor.Cms.Display\" Assembly=\"SyvoLor.Cms.SocialMediaBookmarks\" %>\n"
			+ "<html><body><form runat=\"server\"><cms:SocialMediaBookmarks runat=\"server\" "
			+ "Display=\"ShowTwitter, ShowDigg\" Title=\"Share\" SeparatorChar=\"|\" /></form></body></html>",
			() => new WebClient().DownloadString(Site + "/" + name));
		Assert.Contains(Block + "Share</span>", html);
		// The separator appears only between links, never after the last one.
		Assert.Contains(">Twitter</a>|<a", html);
		Assert.Contains(">Digg</a></div>", html);
		Assert.DoesNotContain("share('Facebook')", html);
		Assert.DoesNotContain("share('LinkedIn')", html);
	}

	[Fact]
	public void EditorShowsTheStoredSettingsAndThisBlocksStyles()
	{
		string html = Edit("<DisplaySiteIcons>1</DisplaySiteIcons><DisplayTwitter>0</DisplayTwitter>"
			+ "<DisplayFacebook>1</DisplayFacebook><DisplayDigg></DisplayDigg><DisplayLinkedIn>1</DisplayLinkedIn>"
			+ "<Title>Pass it on</Title><SeparatorChar> ~ </SeparatorChar>");
		Assert.True(Checked(html, "displaySiteIcons"));
		Assert.False(Checked(html, "displayTwitter"));
		Assert.True(Checked(html, "displayFacebook"));
		Assert.False(Checked(html, "displayDigg"));
		Assert.True(Checked(html, "displayLinkedIn"));
		Assert.Contains("id=\"editor_titleText\" type=\"text\" value=\"Pass it on\"", html);
		Assert.Contains("id=\"editor_separatorChar\" type=\"text\" value=\" ~ \"", html);
		Assert.Contains("<option value=\"101\" xsl=\"SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl\">Share links</option>", html);
		// Exactly one registry entry matches this block type and site, so the editor lists a
		// single option.
		Assert.Single(Regex.Matches(html, "<option"));
		Assert.Contains("id=\"editor_displayXsl\" type=\"hidden\" value=\"SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl\"", html);
	}

	[Theory]
	[InlineData("<DISPLAYSTYLE>101</DISPLAYSTYLE>", true, "SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl")]
	[InlineData("<DISPLAYSTYLE>999</DISPLAYSTYLE>", false, "SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl")]
	[InlineData("<DISPLAYSTYLE>999</DISPLAYSTYLE><DISPLAYXSL>SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl</DISPLAYXSL>",
		true, "SocialMediaBookmarks/XSL/SocialMediaBookmarks.xsl")]
	[InlineData("<DISPLAYSTYLE>101</DISPLAYSTYLE><DISPLAYXSL>SocialMediaBookmarks/XSL/./SocialMediaBookmarks.xsl</DISPLAYXSL>",
		false, "SocialMediaBookmarks/XSL/./SocialMediaBookmarks.xsl")]
	public void StoredStyleSelectsTheOptionAndDisplayXslOverrides(string elements, bool selected, string displayXsl)
	{
		string html = Edit(elements);
		// 101 selects its option and 999 selects none. A DISPLAYXSL equal to the option's xsl
		// selects it despite 999, but the same path with "./" matches no option even with 101, and
		// the hidden field keeps the stored text verbatim.
		Assert.Equal(selected, html.Contains("<option selected=\"selected\" value=\"101\""));
		Assert.Contains("id=\"editor_displayXsl\" type=\"hidden\" value=\"" + displayXsl + "\"", html);
	}
}
