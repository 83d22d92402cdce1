using System;
using System.IO;
using System.Text;

namespace WordCloudExplorer.Tests
{
    static class TestText
    {
        /// <summary>
        /// The test output folder with a trailing separator; under the xunit runner BaseDirectory
        /// has none, and POSTagging appends "Data\" directly.
        /// </summary>
        public static readonly string HomePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;

        public static StrukturiertesTextFeld Neu()
        {
            StrukturiertesTextFeld feld = new StrukturiertesTextFeld(true);
            feld.homePath = HomePath;
            return feld;
        }

        /// <summary>
        /// Writes the text as UTF-8 without BOM to a file and loads it like the start does.
        /// </summary>
        public static StrukturiertesTextFeld Laden(string text, Encoding encoding)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, new UTF8Encoding(false));
            StrukturiertesTextFeld feld = Neu();
            feld.textFileLaden(path, encoding);
            File.Delete(path);
            return feld;
        }
    }
}
