/*
 * Opens a .docx file read-only through the Open XML SDK and either returns its text or counts
 * matches of an INN pattern. Both methods take the main body's InnerText plus the InnerText of
 * every footer and header part. On an exception both return what they had so far, with the stream
 * closed in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Math;
using DocumentFormat.OpenXml.Packaging;

namespace DiadocSender.ReadDocument
{
    public class ReadWordDocument
    {
        private readonly FileInfo file;
        public ReadWordDocument(FileInfo file)
        {
            this.file = file;
        }

        /// <summary>
        /// The result is the body text, then all footers, then all headers, joined with no
        /// separator.
        /// </summary>
        public string GetWordText()
        {
            string text = String.Empty;
            Stream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read);
                using (WordprocessingDocument doc = WordprocessingDocument.Open(stream, false))
                {
                    MainDocumentPart mainDocPart = doc.MainDocumentPart;

                    string alltext = String.Empty;
                    alltext = doc.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Math.Text>().Aggregate(alltext, (c, n) => alltext += n.InnerText);

                    // The visible text of the part, without its markup.
                    text = mainDocPart.Document.InnerText;

                    foreach (var footerPart in doc.MainDocumentPart.FooterParts)
                        text += footerPart.Footer.InnerText;

                    foreach (var headerPart in doc.MainDocumentPart.HeaderParts)
                        text += headerPart.Header.InnerText;
                }
            }
            catch (Exception e)
            {
                // Text built so far is returned; if the failure came before the body was read,
                // this is an empty string.
                return text;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return text;
        }

        public int GetInnEntries(string inn)
        {
            int wordCounter = 0;
            Stream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read);
                using (WordprocessingDocument doc = WordprocessingDocument.Open(stream, false))
                {
                    MainDocumentPart mainDocPart = doc.MainDocumentPart;

                    string alltext = String.Empty;
                    alltext = doc.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Math.Text>().Aggregate(alltext, (c, n) => alltext += n.InnerText);

                    // InnerText joins the text of all runs without markup, so a value split over
                    // several runs is still matched whole.
                    string text = mainDocPart.Document.InnerText;
                    // Body matches are counted in full.
                    wordCounter += Regex.Matches(text, inn).Count;

                    // Each footer or header part adds at most one, whatever its match count: a
                    // body holding the INN twice adds 2, a footer holding it twice adds 1.
                    foreach (var footerPart in doc.MainDocumentPart.FooterParts)
                        if (Regex.IsMatch(footerPart.Footer.InnerText, inn)) wordCounter++;

                    foreach (var headerPart in doc.MainDocumentPart.HeaderParts)
                        if (Regex.IsMatch(headerPart.Header.InnerText, inn)) wordCounter++;
                }
            }
            catch (Exception e)
            {
                return wordCounter;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return wordCounter;
        }
    }
}
