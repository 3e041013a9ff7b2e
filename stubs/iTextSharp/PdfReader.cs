// Stand-in for iTextSharp's PDF reader (iTextSharp.text.pdf.PdfReader), as called by
// src/ReadDocument/ReadPdfDocument.cs for text extraction only. The document is read with PdfPig.
using System.IO;
using UglyToad.PdfPig;

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        private readonly PdfDocument document;

        /// <summary>Reads the whole stream; the caller keeps and disposes it.</summary>
        public PdfReader(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            document = PdfDocument.Open(copy.ToArray());
        }

        public int NumberOfPages => document.NumberOfPages;

        /// <summary>A page, counted from 1.</summary>
        internal UglyToad.PdfPig.Content.Page GetPage(int pageNumber) => document.GetPage(pageNumber);
    }
}
