namespace BrataRen.Framework.Core
{
    /// <summary>
    /// NONE is 0, so default(Language) means no language was set.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Language was not set
        /// </summary>
        NONE,

        DE, // German

        EN, // English (US + UK)

        ES, // Spanish

        FR, // French

        IT, // Italian

        PT_BR, // Portuguese

        RU, // Russian

        /// <summary>
        /// Turkish
        /// </summary>
        TR,
    }
}
