// Stand-in for the SharpNLP sentence detector, tokenizer and part-of-speech tagger, whose
// trained English models can't be had here. Each class does its job by plain rules instead of
// a model: sentences end at '.', '?' or '!' before whitespace, tokens are split at whitespace
// with leading and trailing punctuation cut off, and tags come from the tag dictionary.
using System;
using System.Collections.Generic;
using System.IO;
using SharpEntropy;

namespace WordCloudExplorer.POSTagging
{
    public class MaximumEntropySentenceDetector
    {
        private readonly GisModel mModel;

        public MaximumEntropySentenceDetector(GisModel model)
        {
            mModel = model;
        }

        public string[] SentenceDetect(string input)
        {
            IEndOfSentenceScanner scanner = new DefaultEndOfSentenceScanner();
            List<string> sentences = new List<string>();
            int start = 0;
            foreach (int position in scanner.GetPositions(input))
            {
                // A candidate splits only when whitespace follows it or it ends the input, so
                // "Wait..." splits once, after its last dot; SharpNLP's detector instead asks its
                // model about each candidate.
                if (position == input.Length - 1 || char.IsWhiteSpace(input[position + 1]))
                {
                    AddSentence(sentences, input.Substring(start, position + 1 - start));
                    start = position + 1;
                }
            }
            AddSentence(sentences, input.Substring(start));
            return sentences.ToArray();
        }

        private static void AddSentence(List<string> sentences, string sentence)
        {
            sentence = sentence.Trim();
            if (sentence != "")
            {
                sentences.Add(sentence);
            }
        }
    }

    class EnglishMaximumEntropyTokenizer
    {
        private readonly string mModelFile;

        public EnglishMaximumEntropyTokenizer(string modelFile)
        {
            mModelFile = modelFile;
        }

        public string[] Tokenize(string sentence)
        {
            List<string> tokens = new List<string>();
            foreach (string piece in sentence.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                int first = 0;
                int last = piece.Length;
                while (first < last && !char.IsLetterOrDigit(piece[first]))
                {
                    tokens.Add(piece[first].ToString());
                    first++;
                }
                while (last > first && !char.IsLetterOrDigit(piece[last - 1]))
                {
                    last--;
                }
                if (last > first)
                {
                    tokens.Add(piece.Substring(first, last - first));
                }
                for (int i = last; i < piece.Length; i++)
                {
                    tokens.Add(piece[i].ToString());
                }
            }
            return tokens.ToArray();
        }
    }

    class EnglishMaximumEntropyPosTagger
    {
        private readonly string mModelFile;
        private readonly Dictionary<string, string> mTagDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Each line of the tag dictionary is a word followed by its tags; the first tag is used.
        /// </summary>
        public EnglishMaximumEntropyPosTagger(string modelFile, string tagDictionary)
        {
            mModelFile = modelFile;
            foreach (string line in File.ReadAllLines(tagDictionary))
            {
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 1 && !mTagDictionary.ContainsKey(parts[0]))
                {
                    mTagDictionary.Add(parts[0], parts[1]);
                }
            }
        }

        public string[] Tag(string[] tokens)
        {
            string[] tags = new string[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i];
                // A word in the dictionary always takes its listed tag, whatever its context. An
                // unknown token is tagged with itself if it has no letter or digit, CD if it
                // starts with a digit, and NN otherwise, where SharpNLP's tagger lets its model
                // choose.
                if (!mTagDictionary.TryGetValue(token.ToLower(), out tags[i]))
                {
                    if (!HasLetterOrDigit(token))
                    {
                        tags[i] = token;
                    }
                    else if (char.IsDigit(token[0]))
                    {
                        tags[i] = "CD";
                    }
                    else
                    {
                        tags[i] = "NN";
                    }
                }
            }
            return tags;
        }

        private static bool HasLetterOrDigit(string token)
        {
            foreach (char c in token)
            {
                if (char.IsLetterOrDigit(c))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
