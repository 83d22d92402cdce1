/*
 * Checks both stemmers, the choice between them by document language, and the ordering rules of
 * the stopword tables.
 */
using System;
using WordCloudExplorer.Stemmer;
using Xunit;

namespace WordCloudExplorer.Tests
{
    public class StemmerTests
    {
        [Fact]
        public void EnglishStemmerReducesInflectedFormsToOneLowercaseStem()
        {
            EnglishStemmer stemmer = new EnglishStemmer();

            Assert.Equal("run", stemmer.stemming("running"));
            Assert.Equal("run", stemmer.stemming("runs"));
            // Upper-case input gives the same lowercase stem.
            Assert.Equal("run", stemmer.stemming("RUNNING"));
            Assert.Equal("", stemmer.stemming(""));
        }

        [Theory]
        [InlineData("Katzen", "katz")]
        [InlineData("wohnst", "wohn")]
        [InlineData("kleinest", "klein")]
        [InlineData("Bedeutungen", "bedeut")]
        [InlineData("freundlichkeit", "freundlich")]
        [InlineData("malerisch", "maler")]
        [InlineData("Häusern", "haus")]
        [InlineData("", "")]
        public void GermanStemmerAppliesItsSteps(string wort, string stem)
        {
            // The Häusern row shows the umlaut folded to its plain vowel and the plural ending
            // dropped.
            Assert.Equal(stem, GermanStemmer.stemming(wort));
        }

        [Fact]
        public void StemmingFollowsTheDocumentLanguage()
        {
            StrukturiertesTextFeld feld = TestText.Neu();
            feld.englishDoc = true;
            Assert.Equal("hous", feld.stemming("houses"));
            // The English stemmer removes no ending from "Katzen" and only lowercases it, while
            // the German one then cuts it to "katz".
            Assert.Equal("katzen", feld.stemming("Katzen"));

            feld.englishDoc = false;
            feld.germanDoc = true;
            Assert.Equal("katz", feld.stemming("Katzen"));
        }

        [Fact]
        public void StopwordArraysAreLowercaseUniqueAndSorted()
        {
            foreach (string[] words in new[] { EnglishStopwords.englishStopWordArray, GermanStopwords.germanStopWordArray })
            {
                for (int i = 0; i < words.Length; i++)
                {
                    Assert.Equal(words[i].ToLower(), words[i]);
                    if (i > 0)
                    {
                        // A strict less-than on each neighbouring pair also rules out duplicates.
                        Assert.True(words[i - 1].CompareTo(words[i]) < 0, words[i - 1] + " before " + words[i]);
                    }
                }
            }
        }
    }
}
