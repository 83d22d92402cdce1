/*
 * Holds the fixed English stopword table. Tokens whose lowercase form is listed here stay in the
 * token list but get stem index -2 and no stem entry, as SchreibeTextfeldTests shows for "The" and
 * "too".
 */
namespace WordCloudExplorer
{
    /// <summary>
    /// Common English function words, lowercase and sorted ascending by string.CompareTo, as the
    /// stopword merge in StrukturiertesTextFeld.schreibeTextfeld requires.
    /// </summary>
    static class EnglishStopwords
    {
        /// <summary>
        /// Any word added must be lowercase and must compare strictly greater than the entry before
        /// it. StemmerTests checks each neighbouring pair, which also rules out duplicates.
        /// </summary>
        public static string[] englishStopWordArray = new string[]
        {
            "a", "about", "above", "after", "again", "against", "all", "also", "am", "an", "and",
            "any", "are", "as", "at", "be", "because", "been", "before", "being", "below",
            "between", "both", "but", "by", "can", "could", "did", "do", "does", "doing", "down",
            "during", "each", "few", "for", "from", "further", "had", "has", "have", "having", "he",
            "her", "here", "hers", "herself", "him", "himself", "his", "how", "i", "if", "in",
            "into", "is", "it", "its", "itself", "just", "like", "may", "me", "might", "more",
            "most", "must", "my", "myself", "no", "nor", "not", "now", "of", "off", "on", "once",
            "only", "or", "other", "our", "ours", "ourselves", "out", "over", "own", "same",
            "shall", "she", "should", "so", "some", "such", "than", "that", "the", "their",
            "theirs", "them", "themselves", "then", "there", "these", "they", "this", "those",
            "through", "to", "too", "under", "until", "up", "us", "very", "was", "we", "were",
            "what", "when", "where", "which", "while", "who", "whom", "why", "will", "with",
            "would", "you", "your", "yours", "yourself", "yourselves"
        };
    }
}
