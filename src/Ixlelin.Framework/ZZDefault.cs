/*
 * Fills an empty column value from the screen's stored default. The first call caches every
 * column's default for the current UID_CODE, and later calls reuse that cache.
 */
namespace Ixlelin.Framework
{
    using System;
    using System.Data;
    using System.Globalization;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// A screen's defaults (ZZDEFAULT): the default of a column whose value is empty.
    /// </summary>
    public class ZZDefault : BLogic
    {
        private VContexts _Defaults = null;

        public T getDefault<T>(string cCOLUMN_NAME, T oValue)
        {
            if (_Defaults == null)
            {
                _Defaults = new VContexts();
                foreach (DataRow objRow in Trans.Query("SELECT COLUMN_NAME, DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0", UID_CODE).Rows)
                {
                    _Defaults[objRow[0].ToString()] = objRow[1].ToString();
                }
            }

            // Empty means null, default(T) such as 0 or false, or "": getDefault("QTY", 0) with a
            // stored "5" gives 5.
            bool bEmpty = oValue == null || oValue.Equals(default(T)) || "".Equals(oValue);
            if (!bEmpty || _Defaults.getValue(cCOLUMN_NAME) == "")
            {
                return oValue;
            }
            // Invariant culture parses "1.5" the same under any locale; text that does not fit T
            // throws.
            return (T)Convert.ChangeType(_Defaults.getValue(cCOLUMN_NAME), typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
