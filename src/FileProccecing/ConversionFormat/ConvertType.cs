/*
 * Lists conversion kinds; None is the zero value, so a default-initialized ConvertType means None.
 */
using iTextSharp.text.pdf;
using NLog;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Logger = NLog.Logger;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public enum ConvertType
    {
        None,
        UpdSchfDop,
        UpdDop,
        Mx1,
        Mx3,
        Schf
    }
}
