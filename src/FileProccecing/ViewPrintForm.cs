/*
 * Turns document bytes into a PDF print form through the Diadoc API. GetPrintFile maps a knd code
 * to a document type, asks the service to generate the form, then polls until content arrives and
 * writes it to a temporary .pdf file. It returns that path, or an empty string if about ten
 * seconds pass first.
 */
using Diadoc.Api;
using System;
using System.IO;
using System.Threading;
using DocType = Diadoc.Api.Proto.DocumentType;

namespace DiadocSender.FileProccecing
{
    public class ViewPrintForm
    {
        public static string GetPrintFile(byte[] bytes, string knd)
        {
            var pdfPath = string.Empty;
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The returned id is what every later poll asks for.
            var printFormId = ApiClass.CurrentApi.Api.GeneratePrintFormFromAttachment(ApiClass.CurrentApi.AuthTokenCert,
                GetDocumentType(knd), bytes);

            var received = false;
            while (!received)
            {
                var printFormResult = ApiClass.CurrentApi.Api.GetGeneratedPrintForm(ApiClass.CurrentApi.AuthTokenCert, printFormId);
                
                if (printFormResult.HasContent)
                {
                    received = printFormResult.HasContent;
                    // The empty file made for the temp name is removed; the PDF takes its name
                    // with the extension changed.
                    var temp = Path.GetTempFileName();
                    pdfPath = Path.ChangeExtension(temp, "pdf");
                    File.Delete(temp);
                    printFormResult.Content.SaveToFile(pdfPath);
                }
                else
                {
                    // RetryAfter is in seconds. With 3, the total wait reaches 3, 6, 9 and then 12
                    // s, so the fourth poll is the last before the 10 s check ends the loop.
                    Thread.Sleep(printFormResult.RetryAfter * 1000);
                }

                // The limit is checked only after a poll and its sleep, so a long RetryAfter can
                // push the wait well past 10 s.
                if (sw.Elapsed.TotalSeconds > 10)
                {
                    break;
                }
            }
            return pdfPath;
        }

        private static DocType GetDocumentType(string knd)
        {
            // Codes not listed below keep the value -1, and it is returned as is.
            var doctype = (DocType)(-1);
            switch (knd)
            {
                case "1115131":
                    doctype = DocType.UniversalTransferDocument;
                    break;
                case "1115127":
                case "1115133":
                    doctype = DocType.UniversalCorrectionDocument;
                    break;
                case "1175004":
                    doctype = DocType.Torg12;
                    break;
                case "1175007":
                    doctype = DocType.AcceptanceCertificate;
                    break;
                case "1115125":
                    doctype = DocType.UniversalTransferDocument;
                    break;
            }
            return doctype;
        }
    }
}
