namespace BrataRen.Framework.Services.DataPolicy
{
    // EN    10
    // DE    15
    // ES    34
    // FR    14
    // IT    21
    // CH    40
    // JP    22
    // KR    23
    // RU    30

    public enum SupportedLanguage
    {
        /// <summary>
        /// Values are fixed codes, not sequential, so persisted or transmitted numbers stay tied to
        /// each language.
        /// </summary>
        EN = 10,
        DE = 15,
        ES = 34,
        FR = 14,
        IT = 21,
        CH = 40,
        JP = 22,
        KR = 23,
        RU = 30
    }
}
