/*
 * Builds small PDF, Word and image files in fresh folders and checks that each of the program's
 * document readers counts the INN in them exactly once. Text PDFs are rendered with MigraDoc, and
 * an image-only PDF is made from one by Ghostscript. The Word file is written with the Open XML
 * SDK, and a PNG is drawn with System.Drawing for the OCR reader.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using DiadocSender.ReadDocument;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Document = MigraDocCore.DocumentObjectModel.Document;
using MigraDocCore.Rendering;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>Finding an INN inside documents through the program's readers.</summary>
    public class ReadDocumentTests
    {
        private const string Inn = "7701123451";

        /// <summary>A PDF with a text layer, one page per text.</summary>
        private static string Pdf(params string[] pages)
        {
            var document = new Document();
            var section = document.AddSection();
            for (int i = 0; i < pages.Length; i++)
            {
                // A break goes only between texts, so n texts give n pages.
                if (i > 0) section.AddPageBreak();
                section.AddParagraph(pages[i]);
            }
            // The true argument asks for Unicode rendering, needed for the Cyrillic text.
            var renderer = new PdfDocumentRenderer(true) { Document = document };
            renderer.RenderDocument();
            var pdf = Path.Combine(TestEnvironment.NewFolder("pdf").FullName, "Счет.pdf");
            renderer.PdfDocument.Save(pdf);
            return pdf;
        }

        [Fact]
        public void PdfTextLayerNamesTheInn()
        {
            Assert.Equal(1, new ReadPdfDocument(new FileInfo(Pdf($"Покупатель: ООО \"Альфа\", ИНН {Inn}"))).GetInnEntries(Inn));
        }

        [Fact]
        public void MultiPagePdfTextLayerIsReadOncePerPage()
        {
            var pdf = new ReadPdfDocument(new FileInfo(Pdf($"Покупатель: ООО \"Альфа\", ИНН {Inn}", "Итого к оплате")));

            // The INN appears once in the text of the two-page file; reading any page twice would
            // give two matches.
            Assert.Single(Regex.Matches(pdf.GetPdfText(), Inn));
            Assert.Equal(1, pdf.GetInnEntries(Inn));
        }

        [Fact]
        public void ScannedPdfIsReadOnEveryPage()
        {
            // The INN sits only on page 2, so the reader must go past the first page of the
            // image-only copy.
            var text = Pdf("Счет на оплату", $"ИНН {Inn}");
            var scan = Path.Combine(Path.GetDirectoryName(text), "Скан.pdf");
            // A scan: the pages as images only, without a text layer.
            using (var gs = Process.Start(new ProcessStartInfo("gs", $"-q -dBATCH -dNOPAUSE -r200 -sDEVICE=pdfimage24 -sOutputFile=\"{scan}\" \"{text}\"") { UseShellExecute = false }))
                gs.WaitForExit();

            // The scan has no text layer, so a count of 1 shows that the image pages themselves
            // were read.
            Assert.Equal(1, new ReadPdfDocument(new FileInfo(scan)).GetInnEntries(Inn));
        }

        [Fact]
        public void WordTextIsTheDocumentTextWithoutMarkup()
        {
            var docx = Path.Combine(TestEnvironment.NewFolder("docx").FullName, "Письмо.docx");
            using (var doc = WordprocessingDocument.Create(docx, WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(
                    new W.Run(new W.Text("ИНН ") { Space = SpaceProcessingModeValues.Preserve }), new W.Run(new W.Text(Inn.Substring(0, 4))), new W.Run(new W.Text(Inn.Substring(4))))));
            // The INN is split across two runs, and the first run keeps its trailing space only
            // through the Preserve setting.
            var word = new ReadWordDocument(new FileInfo(docx));

            // The runs are joined with no separators, giving exactly the visible text.
            Assert.Equal($"ИНН {Inn}", word.GetWordText());
            Assert.Equal(1, word.GetInnEntries(Inn));
        }

        [Fact]
        public void OcrReadsTheInnFromAnImage()
        {
            var image = Path.Combine(TestEnvironment.NewFolder("ocr").FullName, "Скан.png");
            // Black text in a large font on a white background gives OCR a clean line to read.
            using (var bitmap = new Bitmap(900, 120))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 36))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("ИНН " + Inn, font, Brushes.Black, 20, 30);
                bitmap.Save(image, ImageFormat.Png);
            }

            Assert.Equal(1, new ReadOcr(new FileInfo(image)).GetInnEntries(Inn));
        }
    }
}
