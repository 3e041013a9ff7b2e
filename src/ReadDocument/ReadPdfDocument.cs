using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace DiadocSender.ReadDocument
{
    /// <summary>
    /// Extracts text from a PDF's text layer and falls back to OCR of rendered pages when the layer
    /// is empty, as with scanned files.
    /// </summary>
    public class ReadPdfDocument
    {
        private readonly FileInfo file;
        public ReadPdfDocument(FileInfo file)
        {
            this.file = file;
        }

        public string GetPdfText()
        {
            string text = String.Empty;
            Stream stream = null;
            try
            {
                stream = file.OpenRead();
                PdfReader reader = new PdfReader(stream);
                // Each page gets a strategy of its own, as a strategy keeps the text of every page
                // it is given.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    string pageText = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                    text += pageText;
                }

                //запускаем OCR если не смоглискать данные из файла.
                if (String.IsNullOrEmpty(text))
                {                    
                    // Pages 1 to 20 are rendered one at a time, as the Ghostscript bmp output
                    // holds a single image, and each page is read by OCR.
                    for (int i = 1; i <= Math.Min(reader.NumberOfPages, 20); i++)
                    {
                        FileInfo bitmap = this.ConvertPDFToBitmap(file.FullName, i, i);
                        ReadOcr readOcr = new ReadOcr(bitmap);
                        text += readOcr.GetOcrText();
                        // Skipped if OCR throws, which leaves the temporary bitmap on disk.
                        File.Delete(bitmap.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure, whatever text was gathered before the error is returned.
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
                stream = file.OpenRead();
                PdfReader reader = new PdfReader(stream);
                string text = null;
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    string pageText = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                    text += pageText;
                    // The INN is counted per page as a regex, on each page's own text.
                    wordCounter += Regex.Matches(pageText, inn).Count;
                }

                if (String.IsNullOrEmpty(text))
                {
                    for (int i = 1; i <= Math.Min(reader.NumberOfPages, 20); i++)
                    {
                        FileInfo bitmap = this.ConvertPDFToBitmap(file.FullName, i, i);
                        ReadOcr readOcr = new ReadOcr(bitmap);
                        wordCounter += readOcr.GetInnEntries(inn);
                        File.Delete(bitmap.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                // Counts found before an error are kept and returned.
                return wordCounter;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return wordCounter;
        }

        /// <summary>
        /// Renders PDF pages with Ghostscript at 300 dpi into a 24-bit BMP next to a temp file
        /// name; gswin32c.exe must sit in the current directory.
        /// </summary>
        private FileInfo ConvertPDFToBitmap(string PDF, int StartPageNum, int EndPageNum)
        {
            String OutPutFile = Path.GetTempFileName();
            // GetTempFileName creates an empty .tmp file; only the renamed .bmp path is used, so
            // the .tmp file stays behind.
            OutPutFile = Path.ChangeExtension(OutPutFile, "bmp");
            try
            {
                // File Name: Output file name, PDF: PDF file name, StartPageNum: Start Page No, EndPageNum: End Page No
                PDF = "\"" + PDF + "\"";
                string param = "-dNOPAUSE -q -r300 -sDEVICE=bmp16m "
                               + "-dBATCH -dFirstPage=" + StartPageNum
                               + " -dLastPage=" + EndPageNum + " -sOutputFile=\"" + OutPutFile + "\" " + PDF + " -c quit";

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Environment.CurrentDirectory, "gswin32c.exe"), param);


                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                info.CreateNoWindow = true;
                info.UseShellExecute = false;
                p.StartInfo = info;

                p.Start();
                // Both output streams are read, so that neither can fill up and block the process
                // before it exits.
                p.StandardError.ReadToEndAsync();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                GC.Collect();
            }
            catch (Exception ex)
            {
                throw new Exception("Мы здесь " + ex.Message);
            }
            // The path is returned even when Ghostscript ran but failed, so the file may not exist.
            return new FileInfo(OutPutFile.Replace('"', ' ').Trim());
        }
    }
}
