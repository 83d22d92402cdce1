/*
 * Splits text into sentences, splits each sentence into tokens and, in one of its two public entry
 * points, also assigns part-of-speech tags, writing the results into the public tokenList and
 * tagList. Each entry point clears both lists first, so they hold only the latest input. The
 * sentence, token and tag models are read from files under the Data folder on first use and then
 * kept for later calls. A quote mark at the start or end of a token is split off into its own '"'
 * token, and a leading or trailing char 0 is simply dropped.
 */
using System;
using System.Collections.Generic;
using SharpEntropy;
using System.Windows.Forms;
using SharpEntropy.IO;

namespace WordCloudExplorer.POSTagging
{
    /// <summary>
    /// Loads a binary GIS model from the given file path and hands it to the base sentence
    /// detector.
    /// </summary>
    public class EnglishMaximumEntropySentenceDetector : MaximumEntropySentenceDetector
    {
        public EnglishMaximumEntropySentenceDetector(string name) : base(new GisModel(new SharpEntropy.IO.BinaryGisModelReader(name))) {}
    }

    class POSTagging
    {
        #region Private
        private string mModelPath;
        //English-specific
        private EnglishMaximumEntropySentenceDetector mSentenceDetector;
        private EnglishMaximumEntropyTokenizer mTokenizer;
        private EnglishMaximumEntropyPosTagger mPosTagger;
        #endregion
        /// <summary>
        /// After tokenizingAndTagging these two lists line up one-to-one: each token added also
        /// adds a tag at the same index.
        /// </summary>
        public List<string> tokenList = new List<string>();
        public List<string> tagList = new List<string>();

        public POSTagging(String homePath)
        {
            // homePath is joined as is, so it must end with a separator: "C:\App\" gives
            // "C:\App\Data\".
            mModelPath = homePath + @"Data\";
        }

        public void tokenizingAndTagging(ref string input)
        {
            // Clearing first keeps results from an earlier call out of the lists.
            tokenList.Clear();
            tagList.Clear();
            string[] sentences = SplitSentences(input);
            foreach (string sentence in sentences)
            {
                string[] strTokens = TokenizeSentence(sentence);
                // The tagger receives the raw model tokens, so each tag is chosen before any quote
                // mark is split off.
                string[] strPosTags = PosTagTokens(strTokens);
                List<string> toklist = new List<string>(strTokens);
                List<string> taglist = new List<string>(strPosTags);
                for(int i=0; i<toklist.Count; i++)
                {
                    // One-character tokens are never stripped, so a lone quote mark stays as a
                    // token with its model tag.
                    if (toklist[i].Length > 1)
                    {
                        // A leading '"', '»', '«', '“' or '„' becomes a separate '"' token tagged
                        // '"'. For example, "“Hello" gives '"' and then "Hello" with its own tag.
                        // A leading char 0 is dropped without adding a token.
                        if (toklist[i][0] == '"' || toklist[i][0] == '»' || toklist[i][0] == '«' || toklist[i][0] == 0 || toklist[i][0] == '“' || toklist[i][0] == '„')
                        {
                            if (toklist[i][0] != 0)
                            {
                                tokenList.Add('"'.ToString());
                                tagList.Add('"'.ToString());
                            }
                            toklist[i] = toklist[i].Substring(1);
                        }
                        // This check sees the token after any leading mark was removed, so
                        // "«word»" gives '"', "word" and '"'.
                        if (toklist[i][toklist[i].Length - 1] == '"' || toklist[i][toklist[i].Length - 1] == '»' || toklist[i][toklist[i].Length - 1] == '«' || toklist[i][toklist[i].Length - 1] == 0 || toklist[i][toklist[i].Length - 1] == '“' || toklist[i][toklist[i].Length - 1] == '„')
                        {
                            // A trailing char 0 is cut off and the shortened word is added below
                            // with its tag.
                            if (toklist[i][toklist[i].Length - 1] == 0)
                            {
                                toklist[i] = toklist[i].Substring(0, toklist[i].Length - 1);
                            }
                            else
                            {
                                // The word and its tag are added here, so that the '"' token
                                // added below follows it.
                                toklist[i] = toklist[i].Substring(0, toklist[i].Length - 1);
                                tokenList.Add(toklist[i]);
                                tagList.Add(taglist[i]);
                                // Overwriting the slot makes the shared add at the end of the loop
                                // emit the closing '"' token and its '"' tag.
                                toklist[i] = '"'.ToString();
                                taglist[i] = '"'.ToString();
                            }
                        }
                    }
                    tokenList.Add(toklist[i]);
                    tagList.Add(taglist[i]);
                }
            }
        }

        /// <summary>
        /// Uses the same quote splitting as tokenizingAndTagging but calls no tagger, so tagList
        /// stays empty after this call.
        /// </summary>
        public void tokenizing(ref string input)
        {
            tokenList.Clear();
            tagList.Clear();
            string[] sentences = SplitSentences(input);
            foreach (string sentence in sentences)
            {
                string[] strTokens = TokenizeSentence(sentence);
                List<string> toklist = new List<string>(strTokens);
                for (int i = 0; i < toklist.Count; i++)
                {
                    if (toklist[i].Length > 1)
                    {
                        if (toklist[i][0] == '"' || toklist[i][0] == '»' || toklist[i][0] == '«' || toklist[i][0] == 0 || toklist[i][0] == '“' || toklist[i][0] == '„')
                        {
                            if (toklist[i][0] != 0)
                            {
                                tokenList.Add('"'.ToString());
                            }
                            toklist[i] = toklist[i].Substring(1);
                        }
                        if (toklist[i][toklist[i].Length - 1] == '"' || toklist[i][toklist[i].Length - 1] == '»' || toklist[i][toklist[i].Length - 1] == '«' || toklist[i][toklist[i].Length - 1] == 0 || toklist[i][toklist[i].Length - 1] == '“' || toklist[i][toklist[i].Length - 1] == '„')
                        {
                            if (toklist[i][toklist[i].Length - 1] == 0)
                            {
                                toklist[i] = toklist[i].Substring(0, toklist[i].Length - 1);
                            }
                            else
                            {
                                toklist[i] = toklist[i].Substring(0, toklist[i].Length - 1);
                                tokenList.Add(toklist[i]);
                                toklist[i] = '"'.ToString();
                            }
                        }
                    }
                    tokenList.Add(toklist[i]);
                }
            }
        }

        private string[] SplitSentences(string paragraph)
        {
            // The detector model is loaded only on the first call and then reused for all later
            // text.
            if (mSentenceDetector == null)
            {
                mSentenceDetector = new EnglishMaximumEntropySentenceDetector(mModelPath + @"EnglishSD.nbin");
            }
            return mSentenceDetector.SentenceDetect(paragraph);
        }

        private string[] TokenizeSentence(string sentence)
        {
            if (mTokenizer == null)
            {
                mTokenizer = new EnglishMaximumEntropyTokenizer(mModelPath + @"EnglishTok.nbin");
            }
            return mTokenizer.Tokenize(sentence);
        }

        private string[] PosTagTokens(string[] tokens)
        {
            if (mPosTagger == null)
            {
                // The tagger is built from the POS model together with a tag dictionary file on
                // its first use.
                mPosTagger = new EnglishMaximumEntropyPosTagger(mModelPath + @"EnglishPOS.nbin", mModelPath + "\\Parser\\tagdict");
            }
            return mPosTagger.Tag(tokens);
        }
    }

}
