/*
 * Checks what schreibeTextfeld builds. textFeld holds one entry per token, with a stem index and
 * an offset into originalText, and stemFeld holds one sorted entry per stem, with spellings,
 * positions and a tag.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

namespace WordCloudExplorer.Tests
{
    public class SchreibeTextfeldTests
    {
        private static StrukturiertesTextFeld Schreiben(string text)
        {
            StrukturiertesTextFeld feld = TestText.Laden(text, Encoding.UTF8);
            feld.schreibeTextfeld();
            return feld;
        }

        [Fact]
        public void EnglishTextGetsStemIndicesPositionsAndLeadingSpellings()
        {
            StrukturiertesTextFeld feld = Schreiben("The cats sat on a mat. The cat and the cats ran, the dog ran too.");

            Assert.True(feld.englishDoc);
            Assert.Equal(new[] { "The", "cats", "sat", "on", "a", "mat", "." }, feld.textFeld.Take(7).Select(t => t.wort));
            foreach (StrukturiertesTextFeld.TextFeldElement token in feld.textFeld)
            {
                // Punctuation gets stemIndex -1 and stopwords -2. Every other token points into
                // stemFeld at an entry whose stem equals the token's own stem and whose positions
                // include the token's offset.
                if (token.wort == "." || token.wort == ",")
                {
                    Assert.Equal(-1, token.stemIndex);
                }
                else if (new[] { "the", "on", "a", "and", "too" }.Contains(token.wort.ToLower()))
                {
                    Assert.Equal(-2, token.stemIndex);
                }
                else
                {
                    StrukturiertesTextFeld.StemFeldElement stem = feld.stemFeld[token.stemIndex];
                    Assert.Equal(feld.stemming(token.wort), stem.stem);
                    Assert.Contains(token.position, stem.stemPositionen);
                    Assert.Equal(token.wort, feld.originalText.Substring(token.position, token.wort.Length));
                }
            }
            StrukturiertesTextFeld.StemFeldElement cat = feld.stemFeld.Single(s => s.stem == "cat");
            // "cats" occurs twice and "cat" once, so the entry's first spelling is "cats" and its
            // count is 2 + 1 = 3.
            Assert.Equal("cats", cat.worte[0]);
            Assert.Equal(3, cat.anzahlVorkommen());
            Assert.Equal(cat.stemPositionen.OrderBy(p => p), cat.stemPositionen);
            Assert.Equal("NN", cat.tag);
            // stemFeld is sorted by stem, and stopwords such as "the", "on" and "too" open no
            // entry.
            Assert.Equal(new[] { "cat", "dog", "mat", "ran", "sat" }, feld.stemFeld.Select(s => s.stem));
        }

        [Fact]
        public void FirstTokenInWordOrderKeepsItsStopwordMark()
        {
            StrukturiertesTextFeld feld = Schreiben("a cat sat on a mat and a dog sat on a log with the cat and the dog");

            // Every "a" keeps its stopword mark, including the first token in sorted order, while
            // each "cat" still reaches its stem.
            Assert.All(feld.textFeld.Where(t => t.wort == "a"), t => Assert.Equal(-2, t.stemIndex));
            Assert.All(feld.textFeld.Where(t => t.wort == "cat"), t => Assert.Equal("cat", feld.stemFeld[t.stemIndex].stem));
        }

        [Fact]
        public void NumberTwoFirstInWordOrderOpensItsOwnStem()
        {
            StrukturiertesTextFeld feld = Schreiben("2 cats sat on the mat and the dogs ran after the cats today.");

            // Though it has no letter, the digit 2 gets a stem entry of its own rather than the
            // punctuation mark.
            Assert.Equal("2", feld.stemFeld[feld.textFeld[0].stemIndex].worte[0]);
        }

        [Fact]
        public void GermanStemWithCapitalisedSpellingIsTaggedAsNoun()
        {
            StrukturiertesTextFeld feld = Schreiben("Der Hund und die Katzen spielen im Garten, aber der Hund hat keine Zeit.");

            Assert.True(feld.germanDoc);
            Assert.Equal("NN", feld.stemFeld.Single(s => s.stem == "hund").tag);
            Assert.Equal("Hund", feld.stemFeld.Single(s => s.stem == "hund").worte[0]);
            // The capitalised spelling "Hund" makes its stem a noun, while "spiel", from the
            // lowercase "spielen", gets an empty tag.
            Assert.Equal("", feld.stemFeld.Single(s => s.stem == "spiel").tag);
        }

        [Fact]
        public void GetStemIndexFromWortFindsInflectedFormsOnly()
        {
            StrukturiertesTextFeld feld = Schreiben("The cats sat on a mat. The cat and the cats ran, the dog ran too.");

            Assert.Equal("cat", feld.stemFeld[feld.getStemIndexFromWort("cat")].stem);
            // "dogs" occurs nowhere in the text, yet it finds the stem of "dog", so the lookup
            // matches by stem, not by spelling.
            Assert.Equal("dog", feld.stemFeld[feld.getStemIndexFromWort("dogs")].stem);
            Assert.Equal(-1, feld.getStemIndexFromWort("zebra"));
        }
    }
}
