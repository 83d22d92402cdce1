/*
 * Reduces a German word to a stem. It lowercases the word, maps ß to ss and marks u and y between
 * vowels as uppercase so they count as consonants, then strips suffixes in several steps. Before
 * each step porter_calcR1R2 recomputes the regions R1 and R2 from the current word, and most
 * suffixes are removed only when they lie inside one of these regions. porter_endWith and
 * porter_delEnd test and cut endings, while porter_istVokal, porter_istSEnde and porter_istSTEnde
 * classify single-character strings. A final lowercasing and umlaut folding produces the returned
 * stem.
 */
using System;
using System.Collections.Generic;

namespace WordCloudExplorer.Stemmer
{
    class GermanStemmer
    {
        /// <summary>
        /// An empty word returns "". Example: "bauen" becomes "baUen" because its u sits between a
        /// and e, R1 is "en", Step 1 cuts that to "baU", and the final ToLower yields "bau".
        /// </summary>
        public static string stemming(String text)
        {
            string tmpTxt = text.ToLower();
            int indexOf = -1;
            int len = tmpTxt.Length;

            string R1 = "", R2 = "";

            if (tmpTxt == "")
                return "";

            /* ß wird durch ss ersetzt.Damit sind ß und ss äquivalent.
             */

            tmpTxt = tmpTxt.Replace("ß", "ss");

            /* 2. In der Wortmitte stehende u und y zwischen Vokalen werden in
            Großbuchstaben umgewandelt. Sie werden wie Konsonanten behandelt. Das
            y entsteht aus der ursprünglichen Kombination qu.
             */

            for (int i = 1; i < len - 1; i++)
            {
                // IndexOf searches from i, so each pass jumps straight to the next lowercase u.
                // Setting i to its index lets the loop's i++ resume after it, and i = len ends the
                // scan when no u remains inside the bounds.
                indexOf = tmpTxt.IndexOf('u', i);
                if (indexOf > 0 && indexOf < len - 1)
                {
                    if (porter_istVokal(tmpTxt.Substring(indexOf - 1, 1)) &&
                        porter_istVokal(tmpTxt.Substring(indexOf + 1, 1)))
                    {
                        // The uppercase U is not in porter_istVokal's set, so region and suffix
                        // tests treat it as a consonant until the final ToLower restores it.
                        tmpTxt = tmpTxt.Remove(indexOf, 1);
                        tmpTxt = tmpTxt.Insert(indexOf, "U");
                    }
                    i = indexOf;
                }
                else
                {
                    i = len;
                }
            }//for

            // The same scan runs for y after the u pass, so a U marked there already counts as a
            // non-vowel neighbor here.
            for (int i = 1; i < len - 1; i++)
            {
                indexOf = tmpTxt.IndexOf('y', i);
                if (indexOf > 0 && indexOf < len - 1)
                {
                    if (porter_istVokal(tmpTxt.Substring(indexOf - 1, 1)) &&
                        porter_istVokal(tmpTxt.Substring(indexOf + 1, 1)))
                    {
                        tmpTxt = tmpTxt.Remove(indexOf, 1);
                        tmpTxt = tmpTxt.Insert(indexOf, "Y");
                    }
                    i = indexOf;
                }
                else
                {
                    i = len;
                }
            }//for

            // The regions are recomputed before each step because earlier deletions shorten the
            // word and shift them.
            porter_calcR1R2(tmpTxt, out R1, out R2);

            /* Step 1 */
            if (porter_endWith(R1, "ern"))
            {
                // Longer endings are tested first, and only the first one found in R1 is cut. The
                // ending is removed from the whole word, of which R1 is a tail.
                porter_delEnd(ref tmpTxt, "ern");
            }//if
            else if (porter_endWith(R1, "em"))
            {
                porter_delEnd(ref tmpTxt, "em");
            }//if
            else if (porter_endWith(R1, "en"))
            {
                porter_delEnd(ref tmpTxt, "en");
            }//if
            else if (porter_endWith(R1, "er"))
            {
                porter_delEnd(ref tmpTxt, "er");
            }//if 
            else if (porter_endWith(R1, "es"))
            {
                porter_delEnd(ref tmpTxt, "es");
            }//if
            else if (porter_endWith(R1, "e"))
            {
                porter_delEnd(ref tmpTxt, "e");
            }//if
            else if (porter_endWith(R1, "s"))
            {
                // The s is cut only after b, d, f, g, h, k, l, m, n, r or t. R1 starts at index 3
                // or later, so a word whose R1 ends in s has at least four characters and Length -
                // 2 is in range.
                if (porter_istSEnde(tmpTxt.Substring(tmpTxt.Length - 2, 1)))
                {
                    porter_delEnd(ref tmpTxt, "s");
                }//if
            }//if

            /* Step 2 */
            porter_calcR1R2(tmpTxt, out R1, out R2);

            if (porter_endWith(R1, "est"))
            {
                porter_delEnd(ref tmpTxt, "est");
            }//if
            else if (porter_endWith(R1, "en"))
            {
                porter_delEnd(ref tmpTxt, "en");
            }//if
            else if (porter_endWith(R1, "er"))
            {
                porter_delEnd(ref tmpTxt, "er");
            }//if
            else if (porter_endWith(R1, "st"))
            {
                // st is cut only when the letter before it is one of those s-endings other than r
                // and the word is longer than five characters. Because R1 starts at 3 or later,
                // Length - 3 is in range.
                if (porter_istSTEnde(tmpTxt.Substring(tmpTxt.Length - 3, 1)) && tmpTxt.Length > 5)
                {
                    porter_delEnd(ref tmpTxt, "st");
                }//if
            }//if


            /* Step 3 */
            porter_calcR1R2(tmpTxt, out R1, out R2);

            // Here end and ung must lie in R2. For igend or igung not preceded by e, only end or
            // ung is cut, so the ig is left for the isch/ig/ik check below. In the general
            // branches an e right before end or ung blocks the deletion.
            if (porter_endWith(R2, "end") || porter_endWith(R2, "ung"))
            {
                if (porter_endWith(tmpTxt, "igend") && !porter_endWith(tmpTxt, "eigend"))
                {
                    porter_delEnd(ref tmpTxt, "end");
                }//if
                else if (porter_endWith(tmpTxt, "igung") && !porter_endWith(tmpTxt, "eigung"))
                {
                    porter_delEnd(ref tmpTxt, "ung");
                }//if
                else if (porter_endWith(R2, "end") && !porter_endWith(tmpTxt, "eend"))
                {
                    porter_delEnd(ref tmpTxt, "end");
                }//if
                else if (porter_endWith(R2, "ung") && !porter_endWith(tmpTxt, "eung"))
                {
                    porter_delEnd(ref tmpTxt, "ung");
                }//if
            }//if

            porter_calcR1R2(tmpTxt, out R1, out R2);

            // isch, ig and ik are cut only when they lie in R2 and are not preceded by e.
            if (porter_endWith(R2, "isch") && !porter_endWith(tmpTxt, "eisch"))
            {
                porter_delEnd(ref tmpTxt, "isch");
            }//if
            else if (porter_endWith(R2, "ig") && !porter_endWith(tmpTxt, "eig"))
            {
                porter_delEnd(ref tmpTxt, "ig");
            }//if
            else if (porter_endWith(R2, "ik") && !porter_endWith(tmpTxt, "eik"))
            {
                porter_delEnd(ref tmpTxt, "ik");
            }//if

            porter_calcR1R2(tmpTxt, out R1, out R2);

            // When lich or heit lies in R2, an er or en just before it is cut along with it if the
            // combined ending lies in R1; otherwise only lich or heit goes.
            if (porter_endWith(R2, "lich") || porter_endWith(R2, "heit"))
            {
                if (porter_endWith(R1, "erlich"))
                {
                    porter_delEnd(ref tmpTxt, "erlich");
                }//if
                else if (porter_endWith(R1, "enlich"))
                {
                    porter_delEnd(ref tmpTxt, "enlich");
                }//if
                else if (porter_endWith(R1, "erheit"))
                {
                    porter_delEnd(ref tmpTxt, "erheit");
                }//if
                else if (porter_endWith(R1, "enheit"))
                {
                    porter_delEnd(ref tmpTxt, "enheit");
                }//if
                else if (porter_endWith(R2, "lich"))
                {
                    porter_delEnd(ref tmpTxt, "lich");
                }//if
                else if (porter_endWith(R2, "heit"))
                {
                    porter_delEnd(ref tmpTxt, "heit");
                }//if
            }//if

            porter_calcR1R2(tmpTxt, out R1, out R2);

            if (porter_endWith(R2, "keit"))
            {
                // keit in R2 takes a preceding lich or ig along when the longer ending also lies
                // in R2; otherwise only keit is cut.
                if (porter_endWith(R2, "lichkeit"))
                {
                    porter_delEnd(ref tmpTxt, "lichkeit");
                }//if
                else if (porter_endWith(R2, "igkeit"))
                {
                    porter_delEnd(ref tmpTxt, "igkeit");
                }//if
                else
                {
                    porter_delEnd(ref tmpTxt, "keit");
                }//else
            }



            // Lowercasing turns the U and Y markers back into u and y, and ä, ö, ü are then folded
            // to a, o, u, so the stem has no umlauts.
            tmpTxt = tmpTxt.ToLower();
            tmpTxt = tmpTxt.Replace('ä', 'a');
            tmpTxt = tmpTxt.Replace('ö', 'o');
            tmpTxt = tmpTxt.Replace('ü', 'u');

            return tmpTxt;
        }

        #region Hilfsfunktionen
        /// <summary>
        /// Ordinal comparison of the word's tail with the ending; an ending longer than the word
        /// gives false.
        /// </summary>
        private static bool porter_endWith(string wort, string endung)
        {
            if (endung.Length > wort.Length)
                return false;

            if (wort.Substring(wort.Length - endung.Length) == endung)
                return true;

            return false;
        }//endWith
        /// <summary>
        /// Leaves the word unchanged when the ending is absent. Callers test the ending on R1 or R2
        /// but cut it from the full word.
        /// </summary>
        private static void porter_delEnd(ref string wort, string endung)
        {
            if (porter_endWith(wort, endung))
            {
                wort = wort.Substring(0, wort.Length - endung.Length);
            }//if
        }//delEnd
        /// <summary>
        /// Each region starts just after the first non-vowel that follows a vowel, at i + 2. R2
        /// repeats the search from R1's start. Example: for "kaufen" the u at 2 is followed by f,
        /// so R1 starts at 4 and is "en"; from 4, e is followed by n, so R2 would start at 6, the
        /// word's length, and is "".
        /// </summary>
        private static void porter_calcR1R2(string tmpTxt, out string R1, out string R2)
        {
            int i = 0;
            int len = tmpTxt.Length;
            int startR1 = len;
            int startR2 = len;

            /* r1 is the region after the first non-vowel following a vowel, 
            * or is the null region at the end of the word 
            * if there is no such non-vowel.
            */
            while (i < len - 1)
            {
                if (porter_istVokal(tmpTxt.Substring(i, 1)) &&
                    !porter_istVokal(tmpTxt.Substring(i + 1, 1)))
                {
                    startR1 = i + 2;
                    i = len;
                }//if
                else
                    i++;
            }//while

            if (startR1 > len)
                startR1 = len;

            /* Define r2 as the region after the first 
             * non-vowel following a vowel in r1, or the null region at the end of the word 
             * if there is no such non-vowel. 
             */
            i = startR1;
            startR2 = len;

            while (i < len - 1)
            {
                if (porter_istVokal(tmpTxt.Substring(i, 1)) &&
                    !porter_istVokal(tmpTxt.Substring(i + 1, 1)))
                {
                    startR2 = i + 2;
                    i = len;
                }//if
                else
                    i++;
            }//while

            if (startR2 > len)
                startR2 = len;

            // The minimum of 3 is applied after R2 is found, so R2 uses the unraised start. It
            // keeps at least three letters in front of R1, so rules that test R1 never leave fewer
            // than three characters.
            if (startR1 < 3)
                startR1 = 3;

            if (startR1 >= tmpTxt.Length)
            {
                R1 = "";
            }//if
            else
            {
                R1 = tmpTxt.Substring(startR1);
            }//else

            if (startR2 >= tmpTxt.Length)
            {
                R2 = "";
            }//if
            else
            {
                R2 = tmpTxt.Substring(startR2);
            }//else
        }//calcR1R2
        /// <summary>
        /// Letters after which Step 1 may remove a final s.
        /// </summary>
        private static bool porter_istSEnde(string b)
        {
            if (b == "b" || b == "d" || b == "f" || b == "g" || b == "h" || b == "k" ||
                b == "l" || b == "m" || b == "n" || b == "r" || b == "t")
                return true;

            return false;
        }//istSEnde
        /// <summary>
        /// Same set as porter_istSEnde but without r; Step 2 uses it for the letter before st.
        /// </summary>
        private static bool porter_istSTEnde(string b)
        {
            if (b == "r" || !porter_istSEnde(b))
                return false;

            return true;
        }//istSTEnde
        /// <summary>
        /// Only lowercase vowels, y and the umlauts count, which is why the uppercase U and Y
        /// markers act as consonants.
        /// </summary>
        private static bool porter_istVokal(string b)
        {
            if (b == "a" || b == "e" || b == "i" || b == "o" || b == "u" || b == "y" || b == "ä" ||
                b == "ö" || b == "ü")
                return true;

            return false;
        }//istVokal
        #endregion
    }//GermanStemmer
}//namespace
