/*
 * Holds three conversion options, three exception types that each pass only a message to
 * Exception, and event data carrying one text message; none of these types has logic beyond
 * storing values.
 */
using System;
using DiadocSender.Classes;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NLog;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public class ConvertParameter
    {
        public bool MesurePack { get; set; }
        public bool OzonData { get; set; }
        public bool IsAutomatic { get; set; }
    }

    public class NotUpdException : Exception
    {
        public NotUpdException(string message) : base(message) { }
    }

    public class NotMxException : Exception
    {
        public NotMxException(string message) : base(message) { }

    }

    public class NotOzonException : Exception
    {
        public NotOzonException(string message) : base(message) { }

    }

    public class MessageEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
