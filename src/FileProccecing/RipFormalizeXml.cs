/*
 * Loads an XML file into an XDocument when constructed, keeping an empty XDocument whenever
 * loading throws.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace DiadocSender.FileProccecing
{
    public class RipFormalizeXml
    {
        private XDocument xDoc;

        public RipFormalizeXml(FileInfo file)
        {
            xFile = file;

            Initialize();
        }

        public FileInfo xFile { get; }

        private void Initialize()
        {
            try
            {
                xDoc = XDocument.Load(xFile.FullName);
            }
            catch (Exception)
            {
                // A missing or malformed file leaves an empty document instead of an exception.
                xDoc = new XDocument();
            }
        }

        public void Xxx()
        {
        }
    }
}
