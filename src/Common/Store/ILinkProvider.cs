using System;

namespace Nokia.Multimedia.Euphoria.Store
{
    /// <summary>
    /// Provides the links used by the current store
    /// </summary>
    public interface ILinkProvider
    {
        /// <summary>
        /// Gets the URI of the API service
        /// </summary>
        Uri ApiService { get; }

        /// <summary>
        /// Gets the sign up link
        /// </summary>
        Uri SignUpLink { get; }

        /// <summary>
        /// Gets the product link
        /// </summary>
        string ProductLink { get; }

        /// <summary>
        /// Gets the top up link
        /// </summary>
        string TopupLink { get; }

        /// <summary>
        /// Gets the link to find an album in the shop
        /// </summary>
        string FindAlbumInShopLink { get; }

        /// <summary>
        /// Gets the link to find an artist in the shop
        /// </summary>
        string FindArtistInShopLink { get; }

        /// <summary>
        /// Gets the link to find a genre in the shop
        /// </summary>
        string FindGenreInShopLink { get; }

        /// <summary>
        /// Gets the search link
        /// </summary>
        string SearchLink { get; }

        /// <summary>
        /// Gets a value indicating whether the store has a single search field
        /// </summary>
        bool HasSingleSearchField { get; }

        /// <summary>
        /// Gets the streaming purchase link
        /// </summary>
        Uri StreamingPurchaseLink { get; }

        /// <summary>
        /// Gets the playlist upload link
        /// </summary>
        string PlaylistUploadLink { get; }

        /// <summary>
        /// Gets the customer care link
        /// </summary>
        Uri NokiaCareLink { get; }

        /// <summary>
        /// Gets the XMPP server for sounds
        /// </summary>
        Uri SoundsXmppServer { get; }

        /// <summary>
        /// Gets the XMPP domain for sounds
        /// </summary>
        string SoundsXmppDomain { get; }

        /// <summary>
        /// Gets the BOSH server for sounds
        /// </summary>
        Uri SoundsBoshServer { get; }

        /// <summary>
        /// Gets the account check link for sounds
        /// </summary>
        Uri SoundsAccountCheck { get; }

        /// <summary>
        /// Gets the account creation link for sounds
        /// </summary>
        Uri SoundsAccountCreate { get; }

        /// <summary>
        /// Gets the sign in link
        /// </summary>
        Uri SignInLink { get; }
    }
}
