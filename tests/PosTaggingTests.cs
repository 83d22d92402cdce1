/*
 * Checks the end-of-sentence scanner and the POSTagging pipeline. The token and tag lists are
 * filled by reference calls, and StrukturiertesTextFeld rebuilds its text from them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WordCloudExplorer.POSTagging;
using Xunit;

namespace WordCloudExplorer.Tests
{
    public class PosTaggingTests
    {
        [Fact]
        public void EndOfSentenceScannerFindsEveryCandidate()
        {
            DefaultEndOfSentenceScanner scanner = new DefaultEndOfSentenceScanner();
            string text = "Stop. Why? Go! Wait...";
            // Each of the three dots in "Wait..." is its own candidate at 19, 20 and 21, and all
            // three input overloads must agree.
            List<int> expected = new List<int> { 4, 9, 13, 19, 20, 21 };

            Assert.Equal(expected, scanner.GetPositions(text));
            Assert.Equal(expected, scanner.GetPositions(new StringBuilder(text)));
            Assert.Equal(expected, scanner.GetPositions(text.ToCharArray()));
            Assert.Empty(scanner.GetPositions("no end here"));
        }

        [Fact]
        public void TokenizingAndTaggingGivesOneTagPerToken()
        {
            POSTagging.POSTagging pos = new POSTagging.POSTagging(TestText.HomePath);
            string text = "The zorp sleeps. Does it?";
            pos.tokenizingAndTagging(ref text);

            Assert.Equal(new[] { "The", "zorp", "sleeps", ".", "Does", "it", "?" }, pos.tokenList);
            // Tags run parallel to tokens, one for each. The following call to tokenizing alone
            // rebuilds the seven tokens and leaves the tag list empty.
            Assert.Equal(new[] { "DT", "NN", "NN", ".", "VBZ", "PRP", "?" }, pos.tagList);

            pos.tokenizing(ref text);
            Assert.Equal(7, pos.tokenList.Count);
            Assert.Empty(pos.tagList);
        }

        [Fact]
        public void TokenizingAndTaggingKeepsLineBreaksAndRebuildsTheText()
        {
            StrukturiertesTextFeld feld = TestText.Neu();
            feld.originalText = "First line, here; end.\r\nSecond  line.";
            feld.tokenizingAndTagging(true);

            // Line breaks survive as their own piece between single spaces, the double space
            // collapses, and punctuation stays attached to its word.
            Assert.Equal("First line, here; end. \r\n Second line.", feld.originalText);
        }
    }
}
