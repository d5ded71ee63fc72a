/// <summary>
/// Seed names for MarkovNameGenerator.
/// </summary>
public static class Names
{
    /// <summary>
    /// Forty-eight entries in six rows of eight. readonly fixes only the array reference, so an
    /// element can still be reassigned and every reader would then see the change.
    /// </summary>
    public static readonly string[] List =
    {
        "Aldric", "Brannor", "Cedrin", "Dorwen", "Elbrin", "Faldor", "Garrick", "Halvar",
        "Ingrid", "Jorund", "Kaelin", "Lorcan", "Maldra", "Norvik", "Orwyn", "Perrin",
        "Quintara", "Rowan", "Sigrun", "Torvald", "Ulmar", "Varric", "Wendel", "Yarrow",
        "Zorana", "Astrid", "Bertram", "Corwin", "Delvina", "Edric", "Freya", "Gwendal",
        "Hector", "Isolde", "Jasper", "Kestrel", "Leofric", "Mirela", "Nadira", "Osric",
        "Petra", "Ragnar", "Selwyn", "Thorin", "Ulrika", "Vesna", "Wulfric", "Ysolda",
    };
}
