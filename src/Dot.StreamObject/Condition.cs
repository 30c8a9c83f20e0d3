namespace Dot.StreamObject
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Terms ANDed together; the child conditions form one OR group ANDed with them.
    /// </summary>
    public class Condition
    {
        private string _TableName = "";
        private List<string> _Terms = new List<string>();
        private List<object> _Values = new List<object>();
        private List<Condition> _Conditions = new List<Condition>();

        internal Condition(string cTableName)
        {
            _TableName = cTableName;
        }

        /// <summary>
        /// The table the condition is on
        /// </summary>
        public String TableName
        {
            get { return _TableName; }
        }

        public void Equals(string cColumn, object oValue)
        {
            AddTerm(Column(cColumn) + " = ", oValue);
        }

        public void GreaterThan(string cColumn, object oValue)
        {
            AddTerm(Column(cColumn) + " > ", oValue);
        }

        public void LessThan(string cColumn, object oValue)
        {
            AddTerm(Column(cColumn) + " < ", oValue);
        }

        /// <summary>
        /// The column's text holds the value, in any case; a blank column or value adds nothing.
        /// </summary>
        public void Expression(string cColumn, string cValue)
        {
            if (!Util.IsNullOrEmpty(cColumn) && !Util.IsNullOrEmpty(cValue))
            {
                // The backslash is doubled before % and _ are escaped, so the backslashes added
                // for them stay single. For example, 5%_a becomes %5\%\_a%, where backslash is the
                // default ILIKE escape in PostgreSQL.
                AddTerm("CAST(" + Column(cColumn.Trim()) + " AS TEXT) ILIKE ", "%" + cValue.Trim().Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%");
            }
        }

        public Condition NewCondition()
        {
            // The child shares this condition's table, and its terms join the OR group with its
            // siblings.
            Condition objCondition = new Condition(_TableName);
            _Conditions.Add(objCondition);
            return objCondition;
        }

        private void AddTerm(string cTerm, object oValue)
        {
            _Terms.Add(cTerm);
            _Values.Add(oValue);
        }

        /// <summary>
        /// A column name, TABLE.COLUMN allowed; anything else is refused.
        /// </summary>
        public static string Column(string cColumn)
        {
            // Column names go into the SQL text as they are, not as parameters, so every term's
            // column passes this check first. For example, ORD.DO_NO passes, while DO_NO; or a
            // name with a space throws.
            if (!Regex.IsMatch(cColumn, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                throw new ArgumentException("Not a column: " + cColumn);
            }
            return cColumn;
        }

        /// <summary>
        /// SQL of the condition with @pN parameters appended to objValues; "" when it has no terms.
        /// </summary>
        internal string ToSQL(List<object> objValues)
        {
            List<string> cParts = new List<string>();
            for (int i = 0; i < _Terms.Count; i++)
            {
                // Parameter numbers continue from objValues.Count, so nested conditions and the
                // caller share one numbering. For example, two terms after three earlier values
                // get @p3 and @p4.
                cParts.Add(_Terms[i] + "@p" + objValues.Count);
                objValues.Add(_Values[i]);
            }

            List<string> cGroup = new List<string>();
            foreach (Condition objCondition in _Conditions)
            {
                string cSQL = objCondition.ToSQL(objValues);
                // Children with no terms are dropped, so an empty child never adds "()" to the OR
                // group.
                if (cSQL != "")
                {
                    cGroup.Add(cSQL);
                }
            }
            if (cGroup.Count > 0)
            {
                cParts.Add("(" + String.Join(" OR ", cGroup) + ")");
            }
            return cParts.Count > 0 ? "(" + String.Join(" AND ", cParts) + ")" : "";
        }
    }
}
