/*
 * Checks loading and language choice in StrukturiertesTextFeld, mostly through TestText, which
 * writes a temporary file and loads it. The cases cover encoding repair, the 10000-character cap,
 * the 50-character minimum, a missing file and the language flags.
 */
using System;
using System.Text;
using Xunit;

namespace WordCloudExplorer.Tests
{
    public class LoadingTests
    {
        [Fact]
        public void Utf8FileReadAsWindows1252HasItsUmlautsRepaired()
        {
            // The file holds UTF-8 bytes but is read as windows-1252, which would show each umlaut
            // as two characters starting with Ã. The assertions require textFileLaden to undo
            // that.
            StrukturiertesTextFeld feld = TestText.Laden("Die Brücke über den Fluß ist schön, aber der Bär hat Hunger und wenn er frisst, Öl.", Encoding.GetEncoding("windows-1252"));

            Assert.True(feld.germanDoc);
            Assert.Contains("Brücke über den Fluß ist schön", feld.originalText);
            Assert.Contains("Bär", feld.originalText);
            Assert.Contains("Öl", feld.originalText);
            Assert.DoesNotContain("Ã", feld.originalText);
        }

        [Fact]
        public void DemoEditionAnalysesOnlyTheFirst10000Characters()
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 2400; i++)
            {
                text.Append("wort ");
            }
            StrukturiertesTextFeld feld = TestText.Laden(text.ToString(), Encoding.UTF8);
            feld.schreibeTextfeld();

            // 2400 repeats of five characters make 12000 characters. Only the first 10000 count,
            // giving 10000 / 5 = 2000 tokens.
            Assert.Equal(2000, feld.textFeld.Count);
        }

        [Fact]
        public void TextUnder50CharactersYieldsNoTokens()
        {
            // This sentence is 23 characters long, under the 50 needed before any token is made.
            StrukturiertesTextFeld feld = TestText.Laden("Der Hund und die Katze.", Encoding.UTF8);
            feld.schreibeTextfeld();

            Assert.Empty(feld.textFeld);
            Assert.Empty(feld.stemFeld);
        }

        [Fact]
        public void MissingFileLeavesTheStateUnchanged()
        {
            StrukturiertesTextFeld feld = TestText.Neu();
            feld.textFileLaden(System.IO.Path.Combine(TestText.HomePath, "fehlt.txt"), Encoding.UTF8);

            Assert.Equal("", feld.originalText);
            Assert.False(feld.englishDoc);
            Assert.False(feld.germanDoc);
        }

        [Theory]
        [InlineData("It is raining and the wind was cold, but we have to go.", true)]
        [InlineData("Es regnet und der Wind ist kalt, aber wir haben zu gehen.", false)]
        [InlineData("Lorem ipsum dolor sit amet consectetur.", false)]
        public void SprachErkennerSetsExactlyOneLanguage(string text, bool english)
        {
            StrukturiertesTextFeld feld = TestText.Neu();
            feld.originalText = text;
            feld.sprachErkenner();

            // The Latin-looking row expects German, so text not judged English sets germanDoc
            // rather than neither flag.
            Assert.Equal(english, feld.englishDoc);
            Assert.Equal(!english, feld.germanDoc);
        }
    }
}
