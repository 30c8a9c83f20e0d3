/*
 * Holds the parts of one SELECT and assembles them into SQLStatement. The constructor splits the
 * select list into AttributeMappings, and AddXWhereClause collects search terms in _XWhere. Make
 * joins the where clause, those terms, the order and the Restrict into the statement text.
 * SQLStatement keeps the text of the last Make, so Make has to run again after any later
 * AddXWhereClause or Restrict change.
 */
namespace Ixlelin.Framework
{
    using System;
    using System.Collections.Generic;

    using Dot.StreamObject;

    /// <summary>
    /// A query: its select list of TABLE.COLUMN [AS NAME], its from, where and order clauses, the
    /// lookups added to its where clause and its Restrict; Make() writes SQLStatement.
    /// </summary>
    public class ZZQLite
    {
        private string _Select = "";
        private string _From = "";
        private string _Where = "";
        private string _OrderBy = "";
        private int _Restrict = 0;
        private string _SQLStatement = "";
        private List<string> _XWhere = new List<string>();
        /// <summary>
        /// One mapping per comma-separated select item, in the order the items appear.
        /// </summary>
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();

        public ZZQLite(string cSelect, string cFrom, string cWhere, string cOrderBy)
        {
            _Select = cSelect;
            _From = cFrom;
            _Where = cWhere;
            _OrderBy = cOrderBy;

            foreach (string cItem in cSelect.Split(','))
            {
                // Only the exact spellings " AS " and " as " split an item into its column and its
                // alias.
                string[] cParts = cItem.Trim().Split(new string[] { " AS ", " as " }, StringSplitOptions.None);
                AttributeMapping objAttributeMapping = new AttributeMapping();
                // Example: "DORHDTM.DO_NO AS NO" gives table DORHDTM, column DO_NO and name NO.
                // "DO_NO" has no dot, so nDot is -1, the table is "" and Substring(0) keeps the
                // whole column.
                int nDot = cParts[0].IndexOf('.');
                objAttributeMapping.TableName = nDot > 0 ? cParts[0].Substring(0, nDot).Trim() : "";
                objAttributeMapping.ColumnName = cParts[0].Substring(nDot + 1).Trim();
                objAttributeMapping.Name = cParts.Length > 1 ? cParts[1].Trim() : "";
                _AttributeMappings.Add(objAttributeMapping);
            }
        }

        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }

        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }

        public String SQLStatement
        {
            get { return _SQLStatement; }
        }

        /// <summary>
        /// Rows whose column's text holds cValue, in any case. cMode "" takes one column;
        /// ZZLOOKUP_ANY_COLUMN any of the ';'-separated columns. A blank column or value adds nothing.
        /// </summary>
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            if (Dot.StreamObject.Util.IsNullOrEmpty(cColumns) || Dot.StreamObject.Util.IsNullOrEmpty(cValue))
            {
                return;
            }

            // Backslashes are escaped first so the escapes added for % and _ are not doubled.
            // Quotes are doubled for the literal, so " 50%_a " becomes '%50\%\_a%'.
            string cPattern = "'%" + cValue.Trim().Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("'", "''") + "%'";
            List<string> cTerms = new List<string>();
            // For any other mode the whole cColumns string is one column, even if it holds ';'.
            foreach (string cColumn in cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
            {
                if (cColumn.Trim() != "")
                {
                    // The CAST lets ILIKE match non-text columns, and ILIKE ignores case.
                    cTerms.Add("CAST(" + Condition.Column(cColumn.Trim()) + " AS TEXT) ILIKE " + cPattern);
                }
            }
            // If every split column was blank, no term is added.
            if (cTerms.Count > 0)
            {
                _XWhere.Add("(" + String.Join(" OR ", cTerms) + ")");
            }
        }

        public void Make()
        {
            // Make works on a copy, so calling it again does not add the where clause to _XWhere
            // twice.
            List<string> cWhere = new List<string>(_XWhere);
            if (_Where.Trim() != "")
            {
                // The base where clause is bracketed and placed first, so any OR inside it cannot
                // bind across the ANDed lookups.
                cWhere.Insert(0, "(" + _Where + ")");
            }

            _SQLStatement = "SELECT " + _Select + " FROM " + _From;
            if (cWhere.Count > 0)
            {
                _SQLStatement += " WHERE " + String.Join(" AND ", cWhere);
            }
            if (_OrderBy.Trim() != "")
            {
                _SQLStatement += " ORDER BY " + _OrderBy;
            }
            // A Restrict of 0 or below adds no LIMIT.
            if (_Restrict > 0)
            {
                _SQLStatement += " LIMIT " + _Restrict;
            }
        }
    }
}
