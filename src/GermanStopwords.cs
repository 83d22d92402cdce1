/*
 * Holds the fixed German stopword table, which the analysis uses the same way as the English one.
 * It is chosen when the document is judged German.
 */
namespace WordCloudExplorer
{
    /// <summary>
    /// Common German function words, lowercase and sorted ascending by string.CompareTo, as the
    /// stopword merge in StrukturiertesTextFeld.schreibeTextfeld requires.
    /// </summary>
    static class GermanStopwords
    {
        /// <summary>
        /// Words with umlauts sit beside their plain-vowel neighbours, as "über" between "sonst"
        /// and "um", because string.CompareTo compares by culture and not by character code. An
        /// ordinal sort would move them after "z", so a new umlaut word belongs where CompareTo
        /// puts it.
        /// </summary>
        public static string[] germanStopWordArray = new string[]
        {
            "aber", "alle", "allem", "allen", "aller", "alles", "als", "also", "am", "an", "ander",
            "andere", "anderen", "auch", "auf", "aus", "bei", "bin", "bis", "bist", "da", "damit",
            "dann", "das", "dein", "deine", "dem", "den", "denn", "der", "des", "dich", "die",
            "dir", "doch", "dort", "du", "durch", "ein", "eine", "einem", "einen", "einer", "eines",
            "er", "es", "etwas", "euch", "euer", "für", "gegen", "hab", "habe", "haben", "hat",
            "hatte", "hatten", "hier", "hin", "hinter", "ich", "ihm", "ihn", "ihnen", "ihr", "ihre",
            "im", "in", "indem", "ins", "ist", "jede", "jeder", "jedes", "jetzt", "kann", "kein",
            "keine", "können", "könnte", "man", "mein", "meine", "mich", "mir", "mit", "muss",
            "nach", "nicht", "nichts", "noch", "nun", "nur", "ob", "oder", "ohne", "sehr", "sein",
            "seine", "sich", "sie", "sind", "so", "solche", "sollte", "sonst", "über", "um", "und",
            "uns", "unser", "unter", "viel", "vom", "von", "vor", "war", "waren", "warst", "was",
            "weil", "weiter", "welche", "wenn", "wer", "werde", "werden", "wie", "wieder", "will",
            "wir", "wird", "wo", "wollen", "würde", "zu", "zum", "zur", "zwar", "zwischen"
        };
    }
}
