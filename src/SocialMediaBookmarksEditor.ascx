<%@ Control Language="C#" AutoEventWireup="true" Inherits="SyvoLor.Cms.Display.SocialMediaBookmarksEditor" %>
<p id="infoText" runat="server">Choose the sites that readers can share this page to.</p>
<label><input type="checkbox" id="displaySiteIcons" runat="server" /> Show site icons</label><br />
<label><input type="checkbox" id="displayTwitter" runat="server" /> Twitter</label><br />
<label><input type="checkbox" id="displayFacebook" runat="server" /> Facebook</label><br />
<label><input type="checkbox" id="displayDigg" runat="server" /> Digg</label><br />
<label><input type="checkbox" id="displayLinkedIn" runat="server" /> LinkedIn</label><br />
<label>Style <select id="xslPicker" runat="server"></select></label><br />
<label>Title <input type="text" id="titleText" runat="server" /></label><br />
<label>Separator <input type="text" id="separatorChar" runat="server" /></label>
<input type="hidden" id="displayXsl" runat="server" />
