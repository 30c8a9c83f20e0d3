/*
 * Runs parameterized PostgreSQL statements through Npgsql and maps entity objects to rows. It
 * builds the SQL from the property mappings and key columns that EntityObject reports and from a
 * CriteriaRetrieve. Every read and write funnels into Run, which either reuses the context's held
 * connection and transaction or opens a connection for the one call. After Writeable is set, the
 * first statement starts a transaction that stays open until Commit, RollBack or Close. Those
 * three methods reset the shared state, so the next statement starts a new connection.
 */
namespace Dot.StreamObject
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Reflection;
    using Npgsql;

    /// <summary>
    /// The database named DbName (web.config's connection string of that name, else the
    /// IXLELIN_DB environment variable). Not Writeable: a connection per call. Writeable: one
    /// connection and transaction from first use until Commit, RollBack or Close.
    /// </summary>
    public class StreamContext
    {
        private string _ConnectionString = "";
        private bool _Writeable = false;
        private NpgsqlConnection _Connection = null;
        private NpgsqlTransaction _Transaction = null;

        public StreamContext(string cDbName)
        {
            ConnectionStringSettings objSettings = ConfigurationManager.ConnectionStrings[cDbName ?? ""];
            // A null cDbName is looked up as "". When no connection string has that name, the
            // environment variable is used, and that can itself be null.
            _ConnectionString = objSettings != null ? objSettings.ConnectionString : Environment.GetEnvironmentVariable("IXLELIN_DB");
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set { _Writeable = value; }
        }

        #region Entities
        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objRetrieve)
        {
            List<object> objValues = new List<object>();
            DataTable objTable = Query(objRetrieve.ToSQL(objValues), objValues.ToArray());

            List<EntityObject> objEntitys = new List<EntityObject>();
            foreach (DataRow objRow in objTable.Rows)
            {
                // Each row becomes a fresh instance of the criteria's EntityType, which needs a
                // public parameterless constructor for Activator to build it.
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objRetrieve.EntityType);
                objEntity.Load(objRow);
                objEntitys.Add(objEntity);
            }
            return objEntitys;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objRetrieve) where T : EntityObject
        {
            // The cast throws if EntityType is not T or a subtype of it.
            return RetrieveEntitys(objRetrieve).ConvertAll(objEntity => (T)objEntity);
        }

        /// <summary>
        /// The first entity the criteria find, or null.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objRetrieve)
        {
            // This changes the caller's criteria, which keep Top = 1 after the call.
            objRetrieve.Top = 1;
            List<EntityObject> objEntitys = RetrieveEntitys(objRetrieve);
            return objEntitys.Count > 0 ? objEntitys[0] : null;
        }

        /// <summary>
        /// Reads the entity by its key values; Verified tells whether it was found.
        /// </summary>
        public EntityObject RetrieveEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            DataTable objTable = Query(KeyRetrieve(objEntity).ToSQL(objValues), objValues.ToArray());
            // Verified is cleared before the lookup. If no row matches, the entity keeps its own
            // values and Verified stays false.
            objEntity.Verified = false;
            if (objTable.Rows.Count > 0)
            {
                objEntity.Load(objTable.Rows[0]);
            }
            return objEntity;
        }

        /// <summary>
        /// Inserts a new entity, updates a Verified one by its key.
        /// </summary>
        public void SaveChanges(EntityObject objEntity)
        {
            List<string> cNames = new List<string>();
            List<string> cParameters = new List<string>();
            List<string> cColumns = new List<string>();
            List<string> cKeys = new List<string>();
            List<object> objValues = new List<object>();
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in EntityObject.Mappings(objEntity.GetType()))
            {
                object oValue = objMapping.Key.GetValue(objEntity, null);
                string cParameter = "@p" + objValues.Count;
                // An unset DateTime (DateTime.MinValue) is written as NULL rather than as year 1.
                objValues.Add(oValue is DateTime && (DateTime)oValue == DateTime.MinValue ? null : oValue);
                cNames.Add(objMapping.Value.ColumnName);
                cParameters.Add(cParameter);
                cColumns.Add(objMapping.Value.ColumnName + " = " + cParameter);
                if (objMapping.Value.Key)
                {
                    cKeys.Add(objMapping.Value.ColumnName + " = " + cParameter);
                }
            }

            string cTable = EntityObject.TableName(objEntity.GetType());
            if (objEntity.Verified)
            {
                // Key columns share their SET parameter in the WHERE clause. For example, mappings
                // ID (key) and NAME give "UPDATE T SET ID = @p0, NAME = @p1 WHERE ID = @p0".
                Execute("UPDATE " + cTable + " SET " + String.Join(", ", cColumns) + " WHERE " + String.Join(" AND ", cKeys), objValues.ToArray());
            }
            else
            {
                Execute("INSERT INTO " + cTable + " (" + String.Join(", ", cNames) + ") VALUES (" + String.Join(", ", cParameters) + ")", objValues.ToArray());
                // After the insert, the next SaveChanges of the same object updates the row
                // instead of inserting it again.
                objEntity.Verified = true;
            }
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            List<object> objValues = new List<object>();
            string cSQL = KeyRetrieve(objEntity).ToSQL(objValues);
            // This reuses the key query's text from its first " FROM " onward, so "SELECT ... FROM
            // T WHERE (...)" becomes "DELETE FROM T WHERE (...)" with the same parameters.
            Execute("DELETE" + cSQL.Substring(cSQL.IndexOf(" FROM ")), objValues.ToArray());
            objEntity.Verified = false;
        }

        /// <summary>
        /// Builds one condition that ANDs an equality on every key column with the entity's current
        /// value. It throws when the type maps no key column, so a read or delete can never match
        /// by nothing.
        /// </summary>
        private CriteriaRetrieve KeyRetrieve(EntityObject objEntity)
        {
            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(objEntity.GetType());
            Condition objCondition = objRetrieve.NewCondition();
            bool bKey = false;
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in EntityObject.Mappings(objEntity.GetType()))
            {
                if (objMapping.Value.Key)
                {
                    objCondition.Equals(objMapping.Value.ColumnName, objMapping.Key.GetValue(objEntity, null));
                    bKey = true;
                }
            }
            if (!bKey)
            {
                throw new InvalidOperationException("No key: " + EntityObject.TableName(objEntity.GetType()));
            }
            return objRetrieve;
        }
        #endregion

        #region Statements
        /// <summary>
        /// Runs a statement whose parameters @p0, @p1 ... take objValues; returns its rows.
        /// </summary>
        public DataTable Query(string cSQL, params object[] objValues)
        {
            DataTable objTable = new DataTable();
            Run(cSQL, objValues, delegate (NpgsqlCommand objCommand)
            {
                using (NpgsqlDataReader objReader = objCommand.ExecuteReader())
                {
                    for (int i = 0; i < objReader.FieldCount; i++)
                    {
                        // Columns take the reader's names and CLR types. The table's column set
                        // therefore follows whatever the statement selects.
                        objTable.Columns.Add(objReader.GetName(i), objReader.GetFieldType(i));
                    }
                    object[] oValues = new object[objReader.FieldCount];
                    while (objReader.Read())
                    {
                        // One buffer serves every row, because Rows.Add copies the array's values
                        // into a new DataRow.
                        objReader.GetValues(oValues);
                        objTable.Rows.Add(oValues);
                    }
                }
            });
            return objTable;
        }

        public int Execute(string cSQL, params object[] objValues)
        {
            int nRows = 0;
            Run(cSQL, objValues, delegate (NpgsqlCommand objCommand) { nRows = objCommand.ExecuteNonQuery(); });
            return nRows;
        }

        private void Run(string cSQL, object[] objValues, Action<NpgsqlCommand> objAction)
        {
            // A held connection exists only while a Writeable context is inside its transaction.
            NpgsqlConnection objConnection = _Connection;
            if (objConnection == null)
            {
                objConnection = new NpgsqlConnection(_ConnectionString);
                objConnection.Open();
                if (_Writeable)
                {
                    // The connection is stored only when Writeable. That keeps it open past the
                    // finally block, and later calls reuse it together with _Transaction.
                    _Connection = objConnection;
                    _Transaction = objConnection.BeginTransaction();
                }
            }
            try
            {
                using (NpgsqlCommand objCommand = new NpgsqlCommand(cSQL, objConnection, _Transaction))
                {
                    for (int i = 0; i < objValues.Length; i++)
                    {
                        // Parameter names p0, p1 ... match the @p0, @p1 ... placeholders by
                        // position. A null value is sent as DBNull.Value.
                        objCommand.Parameters.AddWithValue("p" + i, objValues[i] ?? DBNull.Value);
                    }
                    objAction(objCommand);
                }
            }
            finally
            {
                // A connection opened for this call alone is closed here, even when the statement
                // throws. The held transactional connection stays open.
                if (objConnection != _Connection)
                {
                    objConnection.Close();
                }
            }
        }
        #endregion

        #region Transaction
        public void Commit()
        {
            // With no transaction open, Commit only closes.
            if (_Transaction != null)
            {
                _Transaction.Commit();
            }
            Close();
        }

        public void RollBack()
        {
            Close();
        }

        /// <summary>
        /// Ends the connection; what was not committed is rolled back.
        /// </summary>
        public void Close()
        {
            if (_Connection != null)
            {
                _Connection.Close();
            }
            // Clearing both fields makes the next statement open a new connection and, if
            // Writeable, a new transaction.
            _Connection = null;
            _Transaction = null;
        }
        #endregion
    }
}
