/*
 * Holds process-wide static flags; IsDebug and EnableSend both start false.
 */
namespace DiadocSender.Special
{
    public class Properties
    {
        static Properties()
        {
            IsDebug = false;
        }

        public static bool IsDebug { get; set; }

        public static bool EnableSend { get; set; }
    }
}
