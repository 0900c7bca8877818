<?xml version="1.0"?>
<!-- Default style of the Social media bookmarks block: the title, then a share link per enabled site. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="html" omit-xml-declaration="yes"/>
	<xsl:param name="TitleString"/>
	<xsl:param name="Separator"/>
	<xsl:param name="ShowIcons"/>
	<xsl:param name="ShowTwitter"/>
	<xsl:param name="ShowFacebook"/>
	<xsl:param name="ShowDigg"/>
	<xsl:param name="ShowLinkedIn"/>
	<xsl:param name="PathToImages"/>

	<xsl:template match="/">
		<div class="SocialMediaBookmarks">
			<span class="SocialMediaBookmarksTitle"><xsl:value-of select="$TitleString"/></span><xsl:text> </xsl:text>
			<xsl:call-template name="Link">
				<xsl:with-param name="site">Twitter</xsl:with-param>
				<xsl:with-param name="show" select="$ShowTwitter"/>
			</xsl:call-template>
			<xsl:call-template name="Link">
				<xsl:with-param name="site">Facebook</xsl:with-param>
				<xsl:with-param name="show" select="$ShowFacebook"/>
				<xsl:with-param name="before" select="$ShowTwitter"/>
			</xsl:call-template>
			<xsl:call-template name="Link">
				<xsl:with-param name="site">Digg</xsl:with-param>
				<xsl:with-param name="show" select="$ShowDigg"/>
				<xsl:with-param name="before" select="concat($ShowTwitter,$ShowFacebook)"/>
			</xsl:call-template>
			<xsl:call-template name="Link">
				<xsl:with-param name="site">LinkedIn</xsl:with-param>
				<xsl:with-param name="show" select="$ShowLinkedIn"/>
				<xsl:with-param name="before" select="concat($ShowTwitter,$ShowFacebook,$ShowDigg)"/>
			</xsl:call-template>
		</div>
	</xsl:template>

	<!-- A site's link, after the separator when a site before it is shown. -->
	<xsl:template name="Link">
		<xsl:param name="site"/>
		<xsl:param name="show"/>
		<xsl:param name="before"/>
		<xsl:if test="$show='1'">
			<xsl:if test="contains($before,'1')"><xsl:value-of select="$Separator"/></xsl:if>
			<a href="#" title="{$site}" onclick="return SocialMediaBookmarks.share('{$site}');">
				<xsl:choose>
					<xsl:when test="$ShowIcons='1'"><img src="{$PathToImages}{$site}.gif" alt="{$site}"/></xsl:when>
					<xsl:otherwise><xsl:value-of select="$site"/></xsl:otherwise>
				</xsl:choose>
			</a>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
