/*
 * Builds a SELECT statement over one entity's table from conditions, sort keys and a row limit.
 * NewCondition creates each Condition for the table named by the entity type's mappings and keeps
 * it, so anything set on the returned Condition later still reaches ToSQL. ToSQL joins the
 * non-empty condition terms with AND, appends ORDER BY in the order OrderBy was called, and adds
 * LIMIT when Top is above zero. The caller's value list is handed to each condition in turn.
 */
namespace Dot.StreamObject
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Which rows of an entity's table to read: conditions, order and a top count (0 = all).
    /// </summary>
    public class CriteriaRetrieve
    {
        private Type _EntityType;
        private int _Top = 0;
        private List<string> _OrderBy = new List<string>();
        private List<Condition> _Conditions = new List<Condition>();

        public CriteriaRetrieve(Type objEntityType)
        {
            _EntityType = objEntityType;
        }

        public Type EntityType
        {
            get { return _EntityType; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public void OrderBy(string cColumn, bool bAscending)
        {
            // Each call adds one sort key, and keys apply in call order: OrderBy("A", true) then
            // OrderBy("B", false) gives ORDER BY A's column ASC, B's column DESC, each as
            // Condition.Column writes it.
            _OrderBy.Add(Condition.Column(cColumn) + (bAscending ? " ASC" : " DESC"));
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition(EntityObject.TableName(_EntityType));
            _Conditions.Add(objCondition);
            return objCondition;
        }

        internal string ToSQL(List<object> objValues)
        {
            string cSQL = "SELECT * FROM " + EntityObject.TableName(_EntityType);
            string cWhere = "";
            foreach (Condition objCondition in _Conditions)
            {
                string cTerm = objCondition.ToSQL(objValues);
                // A condition that yields an empty term is skipped, so an unused condition adds
                // neither a WHERE nor a stray AND.
                if (cTerm != "")
                {
                    // The first kept term opens the WHERE and later ones join with AND, e.g. terms
                    // t1 and t2 give " WHERE t1 AND t2".
                    cWhere += (cWhere == "" ? " WHERE " : " AND ") + cTerm;
                }
            }
            cSQL += cWhere;
            if (_OrderBy.Count > 0)
            {
                cSQL += " ORDER BY " + String.Join(", ", _OrderBy);
            }
            // A Top of 0 or below adds no LIMIT, so every matching row is read.
            if (_Top > 0)
            {
                cSQL += " LIMIT " + _Top;
            }
            return cSQL;
        }
    }
}
