namespace Ixlelin.Framework.Util
{
    using System;
    using System.Globalization;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// Conversions between the screen's text and the entities' values; unreadable text reads 0.
    /// </summary>
    public class XConvert : BLogic
    {
        public string ToString(object oValue)
        {
            return Convert.ToString(oValue, CultureInfo.InvariantCulture) ?? "";
        }

        public int ToInt(string cValue)
        {
            int nValue;
            Int32.TryParse(cValue, NumberStyles.Any, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        public decimal ToDecimal(string cValue)
        {
            decimal nValue;
            Decimal.TryParse(cValue, NumberStyles.Any, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss; an unset date gives "".
        /// </summary>
        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
