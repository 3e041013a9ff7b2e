// Stand-in for iTextSharp's PDF text extraction (namespace iTextSharp.text.pdf.parser:
// ITextExtractionStrategy, LocationTextExtractionStrategy, PdfTextExtractor), as called by
// src/ReadDocument/ReadPdfDocument.cs. The words of a page come from PdfPig; the strategy lays
// them out by their place on the page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
        /// <summary>Takes in the text of one more page.</summary>
        void RenderPage(Page page);

        /// <summary>All text taken in so far.</summary>
        string GetResultantText();
    }

    /// <summary>
    /// Puts words into lines by their height on the page (top line first) and each line's words
    /// from left to right. The text of every page it is given is kept, so one instance used for
    /// several pages returns the text of all of them.
    /// </summary>
    public class LocationTextExtractionStrategy : ITextExtractionStrategy
    {
        private readonly StringBuilder text = new StringBuilder();

        public void RenderPage(Page page)
        {
            var lines = new List<List<Word>>();
            var lineBaselines = new List<double>();
            foreach (Word word in page.GetWords().Where(w => !string.IsNullOrWhiteSpace(w.Text)).OrderByDescending(w => w.BoundingBox.Bottom))
            {
                // A word joins the line whose baseline is within half its height of its own.
                double tolerance = Math.Max(word.BoundingBox.Height / 2, 1);
                int line = lineBaselines.FindIndex(b => Math.Abs(b - word.BoundingBox.Bottom) <= tolerance);
                if (line < 0)
                {
                    lines.Add(new List<Word>());
                    lineBaselines.Add(word.BoundingBox.Bottom);
                    line = lines.Count - 1;
                }
                lines[line].Add(word);
            }

            var pageText = new StringBuilder();
            foreach (var line in lines)
            {
                if (pageText.Length > 0) pageText.Append('\n');
                pageText.Append(string.Join(" ", line.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)));
            }
            if (pageText.Length == 0) return;
            if (text.Length > 0) text.Append('\n');
            text.Append(pageText);
        }

        public string GetResultantText() => text.ToString();
    }

    public static class PdfTextExtractor
    {
        /// <summary>
        /// Gives page pageNumber (from 1) to the strategy and returns the strategy's text.
        /// </summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            strategy.RenderPage(reader.GetPage(pageNumber));
            return strategy.GetResultantText();
        }
    }
}
