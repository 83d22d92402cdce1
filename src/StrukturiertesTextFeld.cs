/*
 * Loads a text file, guesses whether it is English or German by counting common function words,
 * and tokenizes it through a POSTagging object, which also tags English text. From the tokens,
 * schreibeTextfeld builds two linked lists. textFeld holds one element per token with its
 * character position. stemFeld holds one element per distinct stem with all of its positions and
 * spellings. Call textFileLaden (or set originalText, then run sprachErkenner and
 * tokenizingAndTagging) before schreibeTextfeld, because schreibeTextfeld reads POSObjekt and the
 * language flags. In textFeld, a stemIndex of -1 marks punctuation, -2 marks a stop word, and any
 * other value is a list index into stemFeld.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using WordCloudExplorer.Stemmer;
using WordCloudExplorer.POSTagging;
namespace WordCloudExplorer
{
	internal class StrukturiertesTextFeld
	{
		/// <summary>
		/// When set, textFileLaden cuts the loaded text to its first 10000 characters before
		/// language detection.
		/// </summary>
		public bool demoversion;
		private EnglishStemmer englishStemmer;
		/// <summary>
		/// The application's base directory, taken in the constructor and passed to each new
		/// POSTagging object.
		/// </summary>
		public string homePath;
		/// <summary>
		/// sprachErkenner sets exactly one of these two flags. Before it runs both are false, so
		/// stemming returns "ERROR" and the stop word list is empty.
		/// </summary>
		public bool englishDoc;
		public bool germanDoc;
		/// <summary>
		/// Replaced by a new object on each tokenizingAndTagging call. It is null until then, so
		/// schreibeTextfeld and the short-text check in textFileLaden need that call first.
		/// </summary>
		private POSTagging.POSTagging POSObjekt;
		/// <summary>
		/// After tokenizingAndTagging, this holds the text rebuilt from tokens rather than the
		/// file's text.
		/// </summary>
		public string originalText = "";
		/// <summary>
		/// After schreibeTextfeld, this is sorted by stem with no duplicate stems, and each
		/// element's stemIndex equals its list index.
		/// </summary>
		public List<StemFeldElement> stemFeld = new List<StemFeldElement>();
		/// <summary>
		/// Ends schreibeTextfeld sorted by position, that is, in text order.
		/// </summary>
		public List<TextFeldElement> textFeld = new List<TextFeldElement>();
		/// <summary>
		/// stemPositionen lists the character positions of every occurrence. worte ends up as the
		/// distinct spellings, with the most frequent first.
		/// </summary>
		public class StemFeldElement
		{
			public int stemIndex;

			public string stem;

			/// <summary>
			/// For English, the tag of the token that first opened this stem. For German, "NN" when
			/// the leading spelling starts with an uppercase letter, otherwise empty.
			/// </summary>
			public string tag;

			public List<int> stemPositionen = new List<int>();

			public List<string> worte = new List<string>();

			/// <summary>
			/// Counts occurrences, one per stored position.
			/// </summary>
			public int anzahlVorkommen()
			{
				return this.stemPositionen.Count;
			}
		}
		private class StemFeldComparer_StemIndex : IComparer<StemFeldElement>
		{
			public int Compare(StemFeldElement x, StemFeldElement y)
			{
				if (x.stemIndex < y.stemIndex)
				{
					return -1;
				}
				if (x.stemIndex > y.stemIndex)
				{
					return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// Uses the same string.CompareTo ordering that getStemIndexFromWort relies on for its
		/// binary search.
		/// </summary>
		private class StemFeldComparer_Stem : IComparer<StemFeldElement>
		{
			public int Compare(StemFeldElement x, StemFeldElement y)
			{
				return x.stem.CompareTo(y.stem);
			}
		}
		public class TextFeldElement
		{
			public int position;

			public string wort;

			/// <summary>
			/// Holds -1 for punctuation, -2 for a stop word, 1 as a provisional word marker, and
			/// finally the stem's list index, or -1 if the lookup fails.
			/// </summary>
			public int stemIndex;

			public string tag;

			public void setStemIndex(int x)
			{
				this.stemIndex = x;
			}
		}
		private class TextFeldComparer_Position : IComparer<TextFeldElement>
		{
			public int Compare(TextFeldElement x, TextFeldElement y)
			{
				if (x.position < y.position)
				{
					return -1;
				}
				if (x.position > y.position)
				{
					return 1;
				}
				return 0;
			}
		}
		/// <summary>
		/// Groups equal words next to each other, which both the stop word merge and the stem pass
		/// depend on.
		/// </summary>
		private class TextFeldComparer_Word : IComparer<TextFeldElement>
		{
			public int Compare(TextFeldElement x, TextFeldElement y)
			{
				return x.wort.CompareTo(y.wort);
			}
		}
		private class TextFeldComparer_StemIndex : IComparer<TextFeldElement>
		{
			public int Compare(TextFeldElement x, TextFeldElement y)
			{
				if (x.stemIndex < y.stemIndex)
				{
					return -1;
				}
				if (x.stemIndex > y.stemIndex)
				{
					return 1;
				}
				return 0;
			}
		}

		public StrukturiertesTextFeld(bool demo)
		{
			this.englishStemmer = new EnglishStemmer();
			this.demoversion = demo;
			this.homePath = Thread.GetDomain().BaseDirectory;
		}

		/// <summary>
		/// Only the first 1700 characters are checked. Each of the 13 English and 13 German words
		/// counts at most once, and only with a space on both sides, so a word at the very start or
		/// right before punctuation is missed. Ties, including 0 to 0, choose German. For example,
		/// text containing only " the " and " und " scores 1 to 1 and is marked German.
		/// </summary>
		public void sprachErkenner()
		{
			int englishCount = 0;
			int germanCount = 0;
			string text = "";
			if (this.originalText.Length > 1700)
			{
				text = this.originalText.Substring(0, 1700);
			}
			else
			{
				text = this.originalText;
			}
			if (text.Contains(" the "))
			{
				englishCount++;
			}
			if (text.Contains(" and "))
			{
				englishCount++;
			}
			if (text.Contains(" a "))
			{
				englishCount++;
			}
			if (text.Contains(" if "))
			{
				englishCount++;
			}
			if (text.Contains(" like "))
			{
				englishCount++;
			}
			if (text.Contains(" to "))
			{
				englishCount++;
			}
			if (text.Contains(" too "))
			{
				englishCount++;
			}
			if (text.Contains(" or "))
			{
				englishCount++;
			}
			if (text.Contains(" but "))
			{
				englishCount++;
			}
			if (text.Contains(" have "))
			{
				englishCount++;
			}
			if (text.Contains(" has "))
			{
				englishCount++;
			}
			if (text.Contains(" is "))
			{
				englishCount++;
			}
			if (text.Contains(" was "))
			{
				englishCount++;
			}
			if (text.Contains(" der "))
			{
				germanCount++;
			}
			if (text.Contains(" die "))
			{
				germanCount++;
			}
			if (text.Contains(" das "))
			{
				germanCount++;
			}
			if (text.Contains(" und "))
			{
				germanCount++;
			}
			if (text.Contains(" ein "))
			{
				germanCount++;
			}
			if (text.Contains(" sonst "))
			{
				germanCount++;
			}
			if (text.Contains(" wenn "))
			{
				germanCount++;
			}
			if (text.Contains(" wie "))
			{
				germanCount++;
			}
			if (text.Contains(" zu "))
			{
				germanCount++;
			}
			if (text.Contains(" aber "))
			{
				germanCount++;
			}
			if (text.Contains(" hat "))
			{
				germanCount++;
			}
			if (text.Contains(" haben "))
			{
				germanCount++;
			}
			if (text.Contains(" kann "))
			{
				germanCount++;
			}
			if (englishCount > germanCount)
			{
				this.englishDoc = true;
				this.germanDoc = false;
				return;
			}
			this.englishDoc = false;
			this.germanDoc = true;
		}

		public void textFileLaden(string filepath, System.Text.Encoding encoding)
		{
			// A missing file leaves all fields unchanged.
			FileInfo fileInfo = new FileInfo(filepath);
			if (fileInfo.Exists)
			{
				// The buffer is sized in bytes. With a multi-byte encoding fewer characters are
				// read, so the rest stays '\0', which tokenizingAndTagging later turns into
				// spaces.
				char[] buffer = new char[fileInfo.Length];
				using (StreamReader streamReader = new StreamReader(filepath, encoding))
				{
					streamReader.ReadBlock(buffer, 0, (int)fileInfo.Length);
					streamReader.Close();
					this.originalText = new string(buffer);
				}
				// Repairs UTF-8 umlauts and ß that were read through a single-byte encoding.
				this.originalText = this.originalText.Replace("Ã¼", "ü");
				this.originalText = this.originalText.Replace("Ã¶", "ö");
				this.originalText = this.originalText.Replace("Ã¤", "ä");
				this.originalText = this.originalText.Replace("Ãœ", "Ü");
				this.originalText = this.originalText.Replace("Ã–", "Ö");
				this.originalText = this.originalText.Replace("Ã„", "Ä");
				this.originalText = this.originalText.Replace("ÃŸ", "ß");
				if (this.demoversion && this.originalText.Length > 10000)
				{
					this.originalText = this.originalText.Substring(0, 10000);
				}
				this.sprachErkenner();
				if (this.englishDoc)
				{
					// English gets tokenizing plus tagging, German only tokenizing. This is why
					// schreibeTextfeld reads tagList only for English.
					this.tokenizingAndTagging(true);
				}
				if (this.germanDoc)
				{
					this.tokenizingAndTagging(false);
				}
				// This tests the rebuilt text. Under 50 characters, the token list is emptied, so
				// schreibeTextfeld builds nothing.
				if (this.originalText.Length < 50)
				{
					this.POSObjekt.tokenList.Clear();
				}
			}
		}

		public void tokenizingAndTagging(bool both)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			this.POSObjekt = new POSTagging.POSTagging(this.homePath);
			// Line breaks become the marker token "tv121" so they survive tokenizing as their own
			// token; the loop below turns the marker back into "\r\n".
			this.originalText = this.originalText.Replace("\r\n", " tv121 ");
			this.originalText = this.originalText.Replace('»', '"');
			this.originalText = this.originalText.Replace('«', '"');
			this.originalText = this.originalText.Replace('\0', ' ');
			this.originalText = this.originalText.Replace('“', '"');
			this.originalText = this.originalText.Replace('„', '"');
			if (both)
			{
				this.POSObjekt.tokenizingAndTagging(ref this.originalText);
			}
			else
			{
				this.POSObjekt.tokenizing(ref this.originalText);
			}
			this.originalText = "";
			// Joins the tokens with single spaces but puts no space before ".", ",", or ";". For
			// example, tokens Hi , you . rebuild as "Hi, you.".
			for (int i = 0; i < this.POSObjekt.tokenList.Count; i++)
			{
				if (this.POSObjekt.tokenList[i] == "tv121")
				{
					this.POSObjekt.tokenList[i] = "\r\n";
				}
				stringBuilder.Append(this.POSObjekt.tokenList[i]);
				if (i < this.POSObjekt.tokenList.Count - 1 && this.POSObjekt.tokenList[i + 1] != "." && this.POSObjekt.tokenList[i + 1] != "," && this.POSObjekt.tokenList[i + 1] != ";")
				{
					stringBuilder.Append(" ");
				}
			}
			this.originalText = stringBuilder.ToString();
		}

		public string stemming(string text)
		{
			// Empty input is returned unchanged without calling a stemmer.
			if (text == "")
			{
				return text;
			}
			if (this.englishDoc)
			{
				return this.englishStemmer.stemming(text);
			}
			if (this.germanDoc)
			{
				return GermanStemmer.stemming(text);
			}
			return "ERROR";
		}

		/// <summary>
		/// The merge in schreibeTextfeld walks this array in order, so the array must be lowercase
		/// and sorted ascending under string.CompareTo.
		/// </summary>
		public int stopWordListLength()
		{
			if (this.englishDoc)
			{
				return EnglishStopwords.englishStopWordArray.Length;
			}
			if (this.germanDoc)
			{
				return GermanStopwords.germanStopWordArray.Length;
			}
			return 0;
		}

		/// <summary>
		/// pos is not range-checked here; callers keep it below stopWordListLength().
		/// </summary>
		public string stopWord(int pos)
		{
			if (this.englishDoc)
			{
				return EnglishStopwords.englishStopWordArray[pos];
			}
			if (this.germanDoc)
			{
				return GermanStopwords.germanStopWordArray[pos];
			}
			return "";
		}

		/// <summary>
		/// True for one-character punctuation or symbol tokens and for line-break tokens.
		/// schreibeTextfeld gives such tokens stemIndex -1.
		/// </summary>
		private bool is_sonderzeichen(string s)
		{
			if (s == ".")
			{
				return true;
			}
			if (s == ",")
			{
				return true;
			}
			if (s == "´")
			{
				return true;
			}
			if (s == ";")
			{
				return true;
			}
			if (s == "-")
			{
				return true;
			}
			if (s == ":")
			{
				return true;
			}
			if (s == "?")
			{
				return true;
			}
			if (s == "!")
			{
				return true;
			}
			if (s == "(")
			{
				return true;
			}
			if (s == ")")
			{
				return true;
			}
			if (s == "[")
			{
				return true;
			}
			if (s == "]")
			{
				return true;
			}
			if (s == "{")
			{
				return true;
			}
			if (s == "}")
			{
				return true;
			}
			if (s == "&")
			{
				return true;
			}
			if (s == "%")
			{
				return true;
			}
			if (s == "$")
			{
				return true;
			}
			if (s == "§")
			{
				return true;
			}
			if (s == "=")
			{
				return true;
			}
			if (s == "/")
			{
				return true;
			}
			if (s == "\\")
			{
				return true;
			}
			if (s == '"'.ToString())
			{
				return true;
			}
			if (s == "+")
			{
				return true;
			}
			if (s == "´")
			{
				return true;
			}
			if (s == "_")
			{
				return true;
			}
			if (s == "*")
			{
				return true;
			}
			if (s == "#")
			{
				return true;
			}
			if (s == "<")
			{
				return true;
			}
			if (s == "|")
			{
				return true;
			}
			if (s == ">")
			{
				return true;
			}
			if (s == '\t'.ToString())
			{
				return true;
			}
			if (s == '\n'.ToString())
			{
				return true;
			}
			if (s == '\r'.ToString())
			{
				return true;
			}
			return s == "\r\n";
		}

		/// <summary>
		/// Turns punctuation, quotes, tabs, line breaks, and the digits 0 to 9 into spaces.
		/// </summary>
		private void del_sonderzeichen(ref string s)
		{
			s = s.Replace('.', ' ');
			s = s.Replace(',', ' ');
			s = s.Replace('´', ' ');
			s = s.Replace(';', ' ');
			s = s.Replace('-', ' ');
			s = s.Replace(':', ' ');
			s = s.Replace('?', ' ');
			s = s.Replace('!', ' ');
			s = s.Replace('(', ' ');
			s = s.Replace(')', ' ');
			s = s.Replace('[', ' ');
			s = s.Replace(']', ' ');
			s = s.Replace('{', ' ');
			s = s.Replace('}', ' ');
			s = s.Replace('&', ' ');
			s = s.Replace('%', ' ');
			s = s.Replace('$', ' ');
			s = s.Replace('§', ' ');
			s = s.Replace('=', ' ');
			s = s.Replace('/', ' ');
			s = s.Replace('\\', ' ');
			s = s.Replace('"', ' ');
			s = s.Replace("'", " ");
			s = s.Replace('+', ' ');
			s = s.Replace('"', ' ');
			s = s.Replace('"', ' ');
			s = s.Replace('´', ' ');
			s = s.Replace('_', ' ');
			s = s.Replace('*', ' ');
			s = s.Replace('#', ' ');
			s = s.Replace('<', ' ');
			s = s.Replace('|', ' ');
			s = s.Replace('>', ' ');
			s = s.Replace('»', ' ');
			s = s.Replace('«', ' ');
			s = s.Replace('\t', ' ');
			s = s.Replace('\n', ' ');
			s = s.Replace('\r', ' ');
			s = s.Replace('0', ' ');
			s = s.Replace('1', ' ');
			s = s.Replace('2', ' ');
			s = s.Replace('3', ' ');
			s = s.Replace('4', ' ');
			s = s.Replace('5', ' ');
			s = s.Replace('6', ' ');
			s = s.Replace('7', ' ');
			s = s.Replace('8', ' ');
			s = s.Replace('9', ' ');
		}

		/// <summary>
		/// Trims the string, then collapses runs of spaces by replacing ever shorter runs. For
		/// example, 5 spaces become 2 after the four-space pass and 1 after the two-space pass.
		/// </summary>
		public void del_spaces(ref string s)
		{
			s = s.Trim();
			while (s.Contains("                                                                "))
			{
				s = s.Replace("                                                                ", " ");
			}
			s = s.Replace("                                ", " ");
			s = s.Replace("                ", " ");
			s = s.Replace("        ", " ");
			s = s.Replace("    ", " ");
			s = s.Replace("   ", " ");
			s = s.Replace("  ", " ");
		}

		/// <summary>
		/// Binary search over stemFeld, which must be sorted by stem. Each step checks both ends
		/// before halving. For example, looking up "c" in a, b, c, d: middle "b" is less, so low
		/// moves to 1; middle "c" is not less, so high moves to 2, which matches. Returns -1 if
		/// stemFeld is empty or the stem is not found.
		/// </summary>
		public int getStemIndexFromWort(string w)
		{
			string testStem = this.stemming(w);
			int low = 0;
			int high = this.stemFeld.Count - 1;
			while (this.stemFeld.Count > 0)
			{
				if (this.stemFeld[low].stem == testStem)
				{
					return this.stemFeld[low].stemIndex;
				}
				if (this.stemFeld[high].stem == testStem)
				{
					return this.stemFeld[high].stemIndex;
				}
				if (high - low <= 1)
				{
					break;
				}
				int middle = (low + high) / 2;
				if (this.stemFeld[middle].stem.CompareTo(testStem) < 0)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			return -1;
		}

		/// <summary>
		/// Appends to textFeld and stemFeld without clearing them first, so a repeated call adds
		/// duplicates.
		/// </summary>
		public void schreibeTextfeld()
		{
			int position = 0;
			// Positions advance by the token length plus one space, with one less after a line
			// break, ".", ",", or ";". For example, The cat gives The at 0 and cat at 4.
			for (int i = 0; i < this.POSObjekt.tokenList.Count; i++)
			{
				TextFeldElement textFeldElement = new TextFeldElement();
				textFeldElement.position = position;
				textFeldElement.wort = this.POSObjekt.tokenList[i];
				if (this.is_sonderzeichen(this.POSObjekt.tokenList[i]))
				{
					textFeldElement.stemIndex = -1;
				}
				else
				{
					// The real stem index is assigned later; here 1 only marks the token as a
					// word.
					textFeldElement.stemIndex = 1;
				}
				if (this.englishDoc)
				{
					textFeldElement.tag = this.POSObjekt.tagList[i];
				}
				else
				{
					textFeldElement.tag = "";
				}
				this.textFeld.Add(textFeldElement);
				position += this.POSObjekt.tokenList[i].Length + 1;
				if (this.POSObjekt.tokenList[i] == "\r\n" || this.POSObjekt.tokenList[i] == "." || this.POSObjekt.tokenList[i] == "," || this.POSObjekt.tokenList[i] == ";")
				{
					position--;
				}
			}
			// Sorting by word lets the loop below merge textFeld against the sorted stop word list
			// in one pass.
			this.textFeld.Sort(new TextFeldComparer_Word());
			int stopWordIndex = 0;
			int textIndex = 0;
			// A merge of two sorted lists on the lowercased word. If the word is smaller, the text
			// side advances; if larger, the stop word side advances; if equal, the word becomes
			// -2. For example, "and" against stop words a, and passes "a" and then matches.
			while (stopWordIndex < this.stopWordListLength() && textIndex < this.textFeld.Count)
			{
				if (this.textFeld[textIndex].stemIndex > -1)
				{
					if (this.textFeld[textIndex].wort.ToLower().CompareTo(this.stopWord(stopWordIndex)) < 0)
					{
						textIndex++;
					}
					else if (this.textFeld[textIndex].wort.ToLower().CompareTo(this.stopWord(stopWordIndex)) > 0)
					{
						stopWordIndex++;
					}
					else if (this.textFeld[textIndex].wort.ToLower().CompareTo(this.stopWord(stopWordIndex)) == 0)
					{
						this.textFeld[textIndex].setStemIndex(-2);
						textIndex++;
					}
				}
				else
				{
					textIndex++;
				}
			}
			// The previous word and stem start as null, which no word or stem equals, so that the
			// first word always opens a new stem.
			string word = "1";
			string previousWord = null;
			string stem = "1";
			string previousStem = null;
			int stemIndex = -1;
			// Runs in word order, so equal words sit together and are stemmed once. A new stem
			// element opens only when the stem differs from the previous one, so words with the
			// same stem that are not adjacent produce duplicate elements, which are merged below.
			foreach (TextFeldElement textFeldElement in this.textFeld)
			{
				if (textFeldElement.stemIndex >= 0)
				{
					word = textFeldElement.wort;
					if (word.CompareTo(previousWord) != 0)
					{
						stem = this.stemming(word);
						if (stem.CompareTo(previousStem) != 0)
						{
							stemIndex++;
							StemFeldElement stemFeldElement = new StemFeldElement();
							stemFeldElement.stem = stem;
							stemFeldElement.stemIndex = stemIndex;
							stemFeldElement.tag = textFeldElement.tag;
							this.stemFeld.Add(stemFeldElement);
						}
						previousStem = stem;
					}
					// The newest stem element is the one for the current word.
					this.stemFeld[this.stemFeld.Count - 1].stemPositionen.Add(textFeldElement.position);
					this.stemFeld[this.stemFeld.Count - 1].worte.Add(word);
					previousWord = word;
				}
			}
			// After sorting by stem, equal stems are adjacent. Walking from the end lets RemoveAt
			// drop an element without shifting the ones still to visit.
			this.stemFeld.Sort(new StemFeldComparer_Stem());
			for (int j = this.stemFeld.Count - 1; j > 0; j--)
			{
				if (this.stemFeld[j].stem.CompareTo(this.stemFeld[j - 1].stem) == 0)
				{
					this.stemFeld[j - 1].stemPositionen.AddRange(this.stemFeld[j].stemPositionen);
					this.stemFeld[j - 1].worte.AddRange(this.stemFeld[j].worte);
					this.stemFeld.RemoveAt(j);
				}
			}
			// Renumbering makes stemIndex equal the list index, which getStemIndexFromWort
			// returns.
			for (int k = 0; k < this.stemFeld.Count; k++)
			{
				this.stemFeld[k].stemIndex = k;
			}
			// textFeld is still in word order, so a word equal to the one before copies that
			// word's index instead of searching. Punctuation (-1) and stop words (-2) are skipped.
			if (this.textFeld.Count > 0 && this.stemFeld.Count > 0)
			{
				if (this.textFeld[0].stemIndex >= 0)
				{
					this.textFeld[0].setStemIndex(this.getStemIndexFromWort(this.textFeld[0].wort));
				}
				for (int l = 1; l < this.textFeld.Count; l++)
				{
					if (this.textFeld[l].stemIndex >= 0)
					{
						if (this.textFeld[l].wort.CompareTo(this.textFeld[l - 1].wort) == 0)
						{
							this.textFeld[l].setStemIndex(this.textFeld[l - 1].stemIndex);
						}
						else
						{
							this.textFeld[l].setStemIndex(this.getStemIndexFromWort(this.textFeld[l].wort));
						}
					}
				}
			}
			// For each stem, finds the most frequent spelling. worte is sorted so equal spellings
			// form runs, and spellings collects each distinct one.
			string runSpelling = "";
			string mostFrequentSpelling = "";
			List<string> spellings = new List<string>();
			int runLength = 0;
			int longestRun = 0;
			foreach (StemFeldElement stemFeldElement in this.stemFeld)
			{
				// This holds for every element, since each one received at least one position
				// above.
				if (stemFeldElement.anzahlVorkommen() >= 1)
				{
					stemFeldElement.worte.Sort();
					runSpelling = stemFeldElement.worte[0];
					mostFrequentSpelling = stemFeldElement.worte[0];
					runLength = 0;
					longestRun = 0;
					spellings.RemoveRange(0, spellings.Count);
					spellings.Add(runSpelling);
					// On a tie the earlier run wins, because only a strictly longer run replaces
					// it. For example, run, runs, runs: "run" leads with 1, then "runs" finishes
					// with a run of 2 and wins.
					foreach (string spelling in stemFeldElement.worte)
					{
						if (spelling.Equals(runSpelling))
						{
							runLength++;
						}
						else
						{
							if (runLength > longestRun)
							{
								longestRun = runLength;
								mostFrequentSpelling = runSpelling;
							}
							spellings.Add(spelling);
							runSpelling = spelling;
							runLength = 1;
						}
					}
					// The last run has no following spelling to end it, so it is compared here.
					if (runLength > longestRun)
					{
						mostFrequentSpelling = runSpelling;
					}
					// Moves the winner to the front. For example, run, runs becomes runs, run.
					spellings.RemoveAt(spellings.LastIndexOf(mostFrequentSpelling));
					spellings.Insert(0, mostFrequentSpelling);
					stemFeldElement.worte.RemoveRange(0, stemFeldElement.worte.Count);
					stemFeldElement.worte.AddRange(spellings);
					// For German, a stem whose leading spelling starts with an uppercase letter is
					// tagged "NN".
					if (this.germanDoc && stemFeldElement.worte[0].Substring(0, 1).ToUpper() == stemFeldElement.worte[0].Substring(0, 1))
					{
						stemFeldElement.tag = "NN";
					}
					// Positions were collected in word order, so sorting restores text order.
					stemFeldElement.stemPositionen.Sort();
				}
			}
			// Puts textFeld back in text order for later readers.
			this.textFeld.Sort(new TextFeldComparer_Position());
		}
	}
}
