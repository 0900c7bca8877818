// Opens the chosen site's share page for the current page's address and title.
var SocialMediaBookmarks = {
	shareUrls: {
		Twitter: 'https://twitter.com/intent/tweet?url={url}&text={title}',
		Facebook: 'https://www.facebook.com/sharer.php?u={url}&t={title}',
		Digg: 'https://digg.com/submit?url={url}&title={title}',
		LinkedIn: 'https://www.linkedin.com/shareArticle?mini=true&url={url}&title={title}'
	},
	share: function (site) {
		window.open(this.shareUrls[site]
			.replace('{url}', encodeURIComponent(location.href))
			.replace('{title}', encodeURIComponent(document.title)));
		return false;
	}
};
