/*
 * Runs Tesseract OCR over the single image file given to the constructor, using the Russian data
 * in a tessdata folder under the working directory. GetInnEntries counts matches of a pattern in
 * the recognized text and lets any failure propagate. GetOcrText returns the text, or an empty
 * string on failure. Each call builds its own engine and reloads the image, so calls share
 * nothing.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Tesseract;

namespace DiadocSender.ReadDocument
{
    public class ReadOcr
    {
        private readonly FileInfo file;
        public ReadOcr(FileInfo file)
        {
            this.file = file;
        }

        public int GetInnEntries(string inn)
        {
            int wordCounter = 0;
            using (var engine = new TesseractEngine(@"./tessdata", "rus", EngineMode.Default))
            {
                using (var img = Pix.LoadFromFile(this.file.FullName))
                {
                    using (var page = engine.Process(img))
                    {
                        // inn is used as a regex, so a 10-digit value also matches inside a longer
                        // run of digits.
                        wordCounter = Regex.Matches(page.GetText(), inn).Count;
                    }
                }
            }

            return wordCounter;
        }

        public string GetOcrText()
        {
            string text = String.Empty;
            try
            {
                using (var engine = new TesseractEngine(@"./tessdata", "rus", EngineMode.Default))
                {
                    using (var img = Pix.LoadFromFile(this.file.FullName))
                    {
                        using (var page = engine.Process(img))
                        {
                            text += page.GetText();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return text;
            }

            return text;
        }
    }
}
