using System;
using System.IO;
using System.Text;

namespace WordCloudExplorer
{
    static class Program
    {
        /// <summary>
        /// Analyses the text file args[0], read in the encoding args[1] if given, and prints the
        /// language, then one line per stem: count, leading spelling and tag.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: Textanalyse.exe FILE [ENCODING]");
                return 1;
            }
            if (!File.Exists(args[0]))
            {
                Console.WriteLine("File not found: " + args[0]);
                return 1;
            }
            Encoding encoding = args.Length > 1 ? Encoding.GetEncoding(args[1]) : Encoding.Default;
            StrukturiertesTextFeld textFeld = new StrukturiertesTextFeld(true);
            textFeld.textFileLaden(args[0], encoding);
            textFeld.schreibeTextfeld();
            Console.WriteLine(textFeld.englishDoc ? "English" : "German");
            foreach (StrukturiertesTextFeld.StemFeldElement stem in textFeld.stemFeld)
            {
                Console.WriteLine(stem.anzahlVorkommen() + "\t" + stem.worte[0] + "\t" + stem.tag);
            }
            return 0;
        }
    }
}
