/*
 * Shared base for PDF builders: static Verdana fonts at 8, 7 and 6 points, each plain and bold,
 * plus an NLog logger per instance. Because the fonts are static, each font object is one and the
 * same for all subclasses.
 */
using MigraDocCore.DocumentObjectModel;
using NLog;

namespace DiadocSender.FileProccecing.Pdf
{
    public abstract class MigraDocBase
    {
        protected static Font fontRegular = new Font { Name = "Verdana", Size = 8 };
        protected static Font fontRegularBold = new Font { Name = "Verdana", Size = 8, Bold = true };
        protected static Font fontSimple = new Font("Verdana", 7);
        protected static Font fontSimpleBold = new Font("Verdana", 7) { Bold = true };
        protected static Font fontSmallBold = new Font("Verdana", 6) { Bold = true };
        protected static Font fontSmall = new Font("Verdana", 6);
        internal readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
