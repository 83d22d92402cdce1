// Stand-in for the SharpEntropy maximum-entropy library, which no registry here serves.
// It holds only what POSTagging.cs calls: the model reader keeps the file name it is given,
// the model keeps its reader, and no model file is read.
using System;

namespace SharpEntropy.IO
{
    public class BinaryGisModelReader
    {
        private readonly string mFileName;

        public BinaryGisModelReader(string fileName)
        {
            mFileName = fileName;
        }
    }
}

namespace SharpEntropy
{
    public class GisModel
    {
        private readonly IO.BinaryGisModelReader mReader;

        public GisModel(IO.BinaryGisModelReader reader)
        {
            mReader = reader;
        }
    }
}
