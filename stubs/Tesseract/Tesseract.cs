// Stand-in for the Tesseract OCR .NET wrapper (namespace Tesseract), as called by
// src/ReadDocument/ReadOcr.cs. It hands the work on to Debian's `tesseract` command
// (packages tesseract-ocr and tesseract-ocr-rus): the image file is passed to it and the text it
// prints is the page text.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tesseract
{
    public enum EngineMode
    {
        Default
    }

    public class TesseractEngine : IDisposable
    {
        private readonly string datapath;
        private readonly string language;

        public TesseractEngine(string datapath, string language, EngineMode engineMode)
        {
            this.datapath = datapath;
            this.language = language;
        }

        public Page Process(Pix image)
        {
            return new Page(image.FileName, TesseractArguments(image.FileName));
        }

        private string TesseractArguments(string imageFile)
        {
            var args = new StringBuilder();
            args.Append(Quote(imageFile)).Append(" stdout -l ").Append(Quote(language));
            // The program's own tessdata folder is used when it holds the language's data;
            // otherwise tesseract finds the data installed with it.
            if (!string.IsNullOrEmpty(datapath) && HasLanguageData(datapath))
                args.Append(" --tessdata-dir ").Append(Quote(Path.GetFullPath(datapath)));
            return args.ToString();
        }

        private bool HasLanguageData(string folder)
        {
            foreach (string lang in language.Split('+'))
                if (!File.Exists(Path.Combine(folder, lang + ".traineddata")))
                    return false;
            return true;
        }

        private static string Quote(string s) => "\"" + s.Replace("\"", "\\\"") + "\"";

        public void Dispose()
        {
        }
    }

    /// <summary>An image to recognise; only its file is kept.</summary>
    public class Pix : IDisposable
    {
        internal string FileName { get; }

        private Pix(string fileName)
        {
            FileName = fileName;
        }

        public static Pix LoadFromFile(string filename)
        {
            if (!File.Exists(filename))
                throw new IOException("Failed to load image from file " + filename);
            return new Pix(Path.GetFullPath(filename));
        }

        public void Dispose()
        {
        }
    }

    public class Page : IDisposable
    {
        private readonly string imageFile;
        private readonly string arguments;
        private string text;

        internal Page(string imageFile, string arguments)
        {
            this.imageFile = imageFile;
            this.arguments = arguments;
        }

        /// <summary>Runs tesseract on the image once and returns what it recognised.</summary>
        public string GetText()
        {
            if (text == null)
                text = RunTesseract();
            return text;
        }

        private string RunTesseract()
        {
            var info = new ProcessStartInfo("tesseract", arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8
            };
            Process process;
            try
            {
                process = System.Diagnostics.Process.Start(info);
            }
            catch (Win32Exception e)
            {
                throw new InvalidOperationException("The tesseract command could not be started (package tesseract-ocr): " + e.Message, e);
            }
            using (process)
            {
                // Both streams are read at once so that neither can fill up and stall tesseract.
                var errors = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"tesseract failed on {imageFile} (exit code {process.ExitCode}): {errors.Result.Trim()}");
                return output;
            }
        }

        public void Dispose()
        {
        }
    }
}
