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
        private readonly bool temporary;

        private Pix(string fileName, bool temporary)
        {
            FileName = fileName;
            this.temporary = temporary;
        }

        /// <summary>
        /// Ghostscript writes every page of a multi-page BMP run into one file, one BMP after
        /// another; the tesseract command refuses such a file, so only its first image is given
        /// to it (copied to a temporary file).
        /// </summary>
        public static Pix LoadFromFile(string filename)
        {
            if (!File.Exists(filename))
                throw new IOException("Failed to load image from file " + filename);
            string path = Path.GetFullPath(filename);
            using (var input = File.OpenRead(path))
            {
                var header = new byte[6];
                if (input.Read(header, 0, 6) == 6 && header[0] == 'B' && header[1] == 'M')
                {
                    long size = BitConverter.ToUInt32(header, 2);
                    if (size > 6 && size < input.Length)
                    {
                        string first = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
                        var bytes = new byte[size];
                        input.Position = 0;
                        int read = 0, n;
                        while (read < size && (n = input.Read(bytes, read, (int)size - read)) > 0)
                            read += n;
                        File.WriteAllBytes(first, bytes);
                        return new Pix(first, true);
                    }
                }
            }
            return new Pix(path, false);
        }

        public void Dispose()
        {
            if (temporary)
                File.Delete(FileName);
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
