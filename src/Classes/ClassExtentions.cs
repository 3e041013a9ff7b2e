/*
 * Small extension helpers for the rest of the program. They parse decimals under either culture,
 * collect every nested control of one type, return a WebResponse even for HTTP error statuses, and
 * reformat numeric strings with a fixed count of decimals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace DiadocSender.Classes
{
    public static class ClassExtentions
    {
        public static decimal ConvertToDecimal(this string value)
        {
            // The current culture is tried first, then the invariant culture, so "1.5" still
            // parses under a comma-decimal culture. With only AllowDecimalPoint set, signs and
            // thousands separators are rejected. If both attempts fail, the result is 0.
            if (!decimal.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out decimal result))
                decimal.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result);

            return result;
        }

        public static List<T> GetAllControls<T>(this Control container) where T : Control
        {
            var controls = new List<T>();

            if (container.Controls.Count > 0)
            {
                // Matching direct children are added before recursion into every child. This means
                // deeper descendants, including those inside T-typed controls, are also collected.
                controls.AddRange(container.Controls.OfType<T>());
                foreach (Control c in container.Controls)
                {
                    controls.AddRange(c.GetAllControls<T>());
                }
            }
            return controls;
        }

        public static WebResponse GetResponseWithoutException(this WebRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            try
            {
                return request.GetResponse();
            }
            catch (WebException e)
            {
                // Failures without a response, such as name-resolution or timeout errors, are
                // rethrown unchanged.
                if (e.Response == null)
                {
                    throw;
                }

                // For HTTP error statuses, the error response is returned as if it succeeded, so
                // the caller must check its status code and dispose it.
                return e.Response;
            }
        }

        /// <summary>
        /// With decimals = -1 the culture's default number of decimals is used, otherwise exactly
        /// decimals. For example, "12.345" with 2 gives "12.35" under an invariant culture.
        /// </summary>
        public static string TransformDecimal(this string input, int decimals = -1)
        {
            // The placeholder values "-" and "--" and the empty string all map to "0".
            if(input == "--" || input == "-" || input == string.Empty)
                return "0";

            try
            {
                string format = (decimals == -1) ? "F" : "F" + decimals;
                // Convert.ToDecimal parses with the current culture, and the result is also
                // formatted with it. Unparsable text falls to the catch block and gives "0".
                return Convert.ToDecimal(input).ToString(format);
            }
            catch (Exception)
            {

                return "0";
            }
        }
    }
}
