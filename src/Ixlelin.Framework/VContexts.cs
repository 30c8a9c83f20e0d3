/*
 * VContexts maps names, compared in any case, to string values. It can be filled from a DataRow,
 * from index writes, or by Parse. ToString writes the values as URL-encoded name=value pairs
 * joined by '&', which Parse reads back, so the values can travel as one text field.
 */
namespace Ixlelin.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Web;

    /// <summary>
    /// Named values, names in any case; a missing name reads "".
    /// </summary>
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        public VContexts(DataRow objRow)
        {
            foreach (DataColumn objColumn in objRow.Table.Columns)
            {
                // Invariant culture keeps numbers and dates written the same on any server; a
                // DBNull column becomes "".
                _Values[objColumn.ColumnName] = Convert.ToString(objRow[objColumn], CultureInfo.InvariantCulture);
            }
        }

        public string this[string cName]
        {
            get { return getValue(cName); }
            // Null is stored as "", so a read cannot tell a null write from a missing name.
            set { _Values[cName] = value ?? ""; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public ICollection<string> Names
        {
            get { return _Values.Keys; }
        }

        public string getValue(string cName)
        {
            string cValue;
            return _Values.TryGetValue(cName, out cValue) ? cValue : "";
        }

        public int getInteger(string cName)
        {
            int nValue;
            // A failed parse leaves 0, so "" and "abc" both give 0. NumberStyles.Any also accepts
            // "1,000" as 1000 and "(5)" as −5.
            Int32.TryParse(getValue(cName), NumberStyles.Any, CultureInfo.InvariantCulture, out nValue);
            return nValue;
        }

        public bool getBoolean(string cName)
        {
            string cValue = getValue(cName).Trim().ToUpperInvariant();
            // For example, " yes " and "y" give true; anything else, "" included, gives false.
            return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
        }

        /// <summary>
        /// The values as name=value&amp;name=value, as Parse reads them back.
        /// </summary>
        public override string ToString()
        {
            List<string> cPairs = new List<string>();
            foreach (KeyValuePair<string, string> objPair in _Values)
            {
                // Both sides are encoded, so '&' and '=' inside a value survive the round trip:
                // {A: "x&y"} becomes "A=x%26y".
                cPairs.Add(HttpUtility.UrlEncode(objPair.Key) + "=" + HttpUtility.UrlEncode(objPair.Value));
            }
            return String.Join("&", cPairs);
        }

        public static VContexts Parse(string cValues)
        {
            VContexts objValues = new VContexts();
            System.Collections.Specialized.NameValueCollection objPairs = HttpUtility.ParseQueryString(cValues ?? "");
            foreach (string cName in objPairs.AllKeys)
            {
                // ParseQueryString puts a segment that has no '=' under a null key; such segments
                // are dropped here.
                if (cName != null)
                {
                    // A repeated name comes back comma-joined, so "A=1&A=2" gives "1,2".
                    objValues[cName] = objPairs[cName];
                }
            }
            return objValues;
        }
    }
}
