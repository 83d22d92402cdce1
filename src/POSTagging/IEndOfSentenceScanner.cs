using System;
using System.Collections.Generic;
using System.Text;

namespace WordCloudExplorer.POSTagging
{
    /// <summary>
    /// Finds the indexes of the characters that may end a sentence.
    /// </summary>
    public interface IEndOfSentenceScanner
    {
        List<Int32> GetPositions(string input);

        List<Int32> GetPositions(StringBuilder buffer);

        List<Int32> GetPositions(char[] charBuffer);
    }
}
