namespace Autodesk.C4R.Client
{
    /// <summary>
    /// Constants for common HTTP header values used.
    /// </summary>
    public class C4RHeaderNames
    {
        /// <summary>
        /// Specifies the local user name
        /// </summary>
        public const string XAdsLocalUserName = "x-ads-local-username";

        /// <summary>
        /// Specifies the episode id
        /// </summary>
        public const string XAdsLocalEpisodeId = "x-ads-local-episode-id";

        /// <summary>
        /// Specifies the model id
        /// </summary>
        public const string XAdsLocalModelId = "x-ads-local-model-id";

        /// <summary>
        /// Specifies the major version number of the latest episode
        /// </summary>
        public const string XAdsLocalModelVersion = "x-ads-local-model-version";
    }
}
