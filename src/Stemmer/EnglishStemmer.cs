using System;

namespace WordCloudExplorer.Stemmer
{
    class EnglishStemmer
    {
        private Lucene.Net.Tartarus.Snowball.Ext.EnglishStemmer snowballStemmer = new Lucene.Net.Tartarus.Snowball.Ext.EnglishStemmer();

        /// <summary>
        /// Reduces one word to its English (Snowball) stem. The result is lowercase. Empty input
        /// returns "".
        /// </summary>
        public string stemming(String text)
        {
            if (text == "")
                return "";

            snowballStemmer.SetCurrent(text.ToLower());
            snowballStemmer.Stem();
            return snowballStemmer.Current;
        }
    }
}
