/*
 * Finds where sentences may end. Every overload turns its input into a char array, and the array
 * overload returns the zero-based index of each '.', '?' or '!' in ascending order, so "Hi. Ok!"
 * gives [2, 6].
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WordCloudExplorer.POSTagging
{
    /// <summary>
    /// Returns a default List of possible position indexes i.e. input.IndexOf(result item positions)
    /// </summary>
    public class DefaultEndOfSentenceScanner
        : IEndOfSentenceScanner
    {
        /// <summary>
        /// Returns a new array on each call. It holds the same three characters the switch in
        /// GetPositions tests, and the two are kept separately.
        /// </summary>
        public static char[] GetEndOfSentenceCharacters()
        {
            return new char[] { '.', '?', '!' };
        }

        public virtual List<Int32> GetPositions(string input)
        {
            return GetPositions(input.ToCharArray());
        }

        public virtual List<Int32> GetPositions(StringBuilder buffer)
        {
            return GetPositions(buffer.ToString().ToCharArray());
        }

        public virtual List<Int32> GetPositions(char[] charBuffer)
        {
            List<Int32> positions = new List<Int32>();

            for (Int32 i = 0; i < charBuffer.Length; i++)
            {
                char c = charBuffer[i];

                // Matching characters drop out of the switch to the Add below, and all others
                // continue to the next index, so an empty buffer yields an empty list.
                switch (c)
                {
                    case '.':
                    case '?':
                    case '!':
                        break;
                    default:
                        continue;
                }

                positions.Add(i);
            }

            return positions;
        }
    }
}
