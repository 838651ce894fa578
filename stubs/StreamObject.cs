// Stand-in for the maker's data layer Dot.StreamObject, which can't be had: entities mapped with
// AttributeMapping are read and written in SQLite through Mono.Data.Sqlite, values always as parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        /// <summary>
        /// True once the entity was read from or saved to the database.
        /// </summary>
        public bool Verified { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Its own terms are ANDed; the groups made by NewCondition are ORed together and ANDed with
    /// the terms. An empty column name adds no term and an empty group is left out.
    /// </summary>
    public class Condition
    {
        private List<string> oTerms = new List<string>();
        private List<object> oValues = new List<object>();
        private List<Condition> oGroups = new List<Condition>();

        public void Equals(string cColumn, object oValue) { Term(cColumn, "{0} = {1}", oValue); }
        public void GreaterThan(string cColumn, object oValue) { Term(cColumn, "{0} > {1}", oValue); }
        public void LessThan(string cColumn, object oValue) { Term(cColumn, "{0} < {1}", oValue); }
        /// <summary>
        /// The column's text contains the value.
        /// </summary>
        public void Expression(string cColumn, object oValue) { Term(cColumn, "instr({0}, {1}) > 0", oValue); }

        public Condition NewCondition()
        {
            Condition oGroup = new Condition();
            oGroups.Add(oGroup);
            return oGroup;
        }

        private void Term(string cColumn, string cFormat, object oValue)
        {
            if (string.IsNullOrEmpty(cColumn)) return;
            oTerms.Add(string.Format(cFormat, Quote(cColumn), "{0}"));
            oValues.Add(oValue);
        }

        internal string ToSql(SqliteCommand oCommand)
        {
            List<string> oParts = new List<string>();
            for (int i = 0; i < oTerms.Count; i++)
            {
                oParts.Add(string.Format(oTerms[i], Parameter(oCommand, oValues[i])));
            }
            List<string> oAlternatives = new List<string>();
            foreach (Condition oGroup in oGroups)
            {
                string cGroup = oGroup.ToSql(oCommand);
                if (cGroup != "") oAlternatives.Add("(" + cGroup + ")");
            }
            if (oAlternatives.Count > 0) oParts.Add("(" + string.Join(" OR ", oAlternatives) + ")");
            return string.Join(" AND ", oParts);
        }

        internal static string Parameter(SqliteCommand oCommand, object oValue)
        {
            string cName = "@p" + oCommand.Parameters.Count;
            oCommand.Parameters.AddWithValue(cName, oValue ?? DBNull.Value);
            return cName;
        }

        /// <summary>
        /// Quotes a COLUMN or TABLE.COLUMN name.
        /// </summary>
        internal static string Quote(string cName)
        {
            return "\"" + cName.Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
        }
    }

    public class CriteriaRetrieve
    {
        internal Type EntityType;
        internal Condition oCondition = new Condition();
        internal List<string> oOrders = new List<string>();

        public CriteriaRetrieve(Type oType)
        {
            EntityType = oType;
        }

        /// <summary>
        /// The most rows to read; 0 reads all.
        /// </summary>
        public int Top { get; set; }

        public Condition NewCondition()
        {
            return oCondition;
        }

        public void OrderBy(string cColumn, bool bAscending)
        {
            oOrders.Add(Condition.Quote(cColumn) + (bAscending ? " ASC" : " DESC"));
        }
    }

    /// <summary>
    /// One connection to the database file dbName. While Writeable, commands run in a transaction
    /// that Commit or RollBack ends; the next command opens a new one, so the context stays usable.
    /// </summary>
    public class StreamContext
    {
        private SqliteConnection oConnection;
        private SqliteTransaction oTransaction;
        internal SqliteCommand oPending;

        public StreamContext(string dbName)
        {
            oConnection = new SqliteConnection("Data Source=" + dbName);
            oConnection.Open();
        }

        public bool Writeable { get; set; }

        public void Commit()
        {
            if (oTransaction != null) oTransaction.Commit();
            oTransaction = null;
        }

        public void RollBack()
        {
            if (oTransaction != null) oTransaction.Rollback();
            oTransaction = null;
        }

        public void Close()
        {
            RollBack();
            oConnection.Close();
        }

        internal SqliteCommand NewCommand(string cSql)
        {
            if (Writeable && oTransaction == null) oTransaction = oConnection.BeginTransaction();
            SqliteCommand oCommand = oConnection.CreateCommand();
            oCommand.Transaction = oTransaction;
            oCommand.CommandText = cSql;
            return oCommand;
        }

        internal List<string> KeyColumns(string cTable)
        {
            List<string> oKeys = new List<string>();
            using (SqliteDataReader oReader = NewCommand("PRAGMA table_info(" + Condition.Quote(cTable) + ")").ExecuteReader())
            {
                while (oReader.Read())
                {
                    if (Convert.ToInt32(oReader["pk"]) > 0) oKeys.Add(Convert.ToString(oReader["name"]));
                }
            }
            return oKeys;
        }

        /// <summary>
        /// The mapped columns of an entity type, by column name, and the table they map to.
        /// </summary>
        private static Dictionary<string, PropertyInfo> Columns(Type oType, out string cTable)
        {
            Dictionary<string, PropertyInfo> oColumns = new Dictionary<string, PropertyInfo>();
            cTable = "";
            foreach (PropertyInfo oProperty in oType.GetProperties())
            {
                AttributeMapping oMapping = (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
                if (oMapping == null || oMapping.TableName == "VARIABLE") continue;
                cTable = oMapping.TableName;
                oColumns[oMapping.ColumnName] = oProperty;
            }
            return oColumns;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            string cTable;
            Dictionary<string, PropertyInfo> oColumns = Columns(objCriteria.EntityType, out cTable);
            SqliteCommand oCommand = NewCommand("");
            string cWhere = objCriteria.oCondition.ToSql(oCommand);
            oCommand.CommandText = "SELECT * FROM " + Condition.Quote(cTable)
                + (cWhere == "" ? "" : " WHERE " + cWhere)
                + (objCriteria.oOrders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", objCriteria.oOrders))
                + (objCriteria.Top > 0 ? " LIMIT " + objCriteria.Top : "");
            List<EntityObject> oList = new List<EntityObject>();
            using (SqliteDataReader oReader = oCommand.ExecuteReader())
            {
                while (oReader.Read())
                {
                    EntityObject oEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                    for (int i = 0; i < oReader.FieldCount; i++)
                    {
                        PropertyInfo oProperty;
                        if (oColumns.TryGetValue(oReader.GetName(i), out oProperty) && !oReader.IsDBNull(i))
                        {
                            oProperty.SetValue(oEntity, Convert.ChangeType(oReader.GetValue(i), oProperty.PropertyType, CultureInfo.InvariantCulture), null);
                        }
                    }
                    oEntity.Verified = true;
                    oList.Add(oEntity);
                }
            }
            return oList;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            return RetrieveEntitys(objCriteria).ConvertAll(oEntity => (T)oEntity);
        }

        /// <summary>
        /// The first entity that meets the criteria, or null.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            List<EntityObject> oList = RetrieveEntitys(objCriteria);
            return oList.Count == 0 ? null : oList[0];
        }

        /// <summary>
        /// Reads the row whose primary key is set on the entity into it, and sets Verified when found.
        /// </summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            CriteriaRetrieve oCriteria = new CriteriaRetrieve(objEntity.GetType());
            oCriteria.oCondition = KeyCondition(objEntity);
            EntityObject oFound = RetrieveEntity(oCriteria);
            if (oFound == null) return;
            string cTable;
            foreach (PropertyInfo oProperty in Columns(objEntity.GetType(), out cTable).Values)
            {
                oProperty.SetValue(objEntity, oProperty.GetValue(oFound, null), null);
            }
            objEntity.Verified = true;
        }

        private Condition KeyCondition(EntityObject objEntity)
        {
            string cTable;
            Dictionary<string, PropertyInfo> oColumns = Columns(objEntity.GetType(), out cTable);
            Condition oCondition = new Condition();
            foreach (string cKey in KeyColumns(cTable))
            {
                oCondition.Equals(cKey, oColumns[cKey].GetValue(objEntity, null));
            }
            return oCondition;
        }

        /// <summary>
        /// Updates the entity's row by its primary key when it is Verified, else inserts it.
        /// </summary>
        public void SaveChanges(EntityObject objEntity)
        {
            string cTable;
            Dictionary<string, PropertyInfo> oColumns = Columns(objEntity.GetType(), out cTable);
            SqliteCommand oCommand = NewCommand("");
            List<string> oNames = new List<string>();
            List<string> oSets = new List<string>();
            List<string> oParameters = new List<string>();
            foreach (KeyValuePair<string, PropertyInfo> oColumn in oColumns)
            {
                string cParameter = Condition.Parameter(oCommand, oColumn.Value.GetValue(objEntity, null));
                oNames.Add(Condition.Quote(oColumn.Key));
                oParameters.Add(cParameter);
                oSets.Add(Condition.Quote(oColumn.Key) + " = " + cParameter);
            }
            if (objEntity.Verified)
            {
                oCommand.CommandText = "UPDATE " + Condition.Quote(cTable) + " SET " + string.Join(", ", oSets)
                    + " WHERE " + KeyCondition(objEntity).ToSql(oCommand);
            }
            else
            {
                oCommand.CommandText = "INSERT INTO " + Condition.Quote(cTable) + " (" + string.Join(", ", oNames)
                    + ") VALUES (" + string.Join(", ", oParameters) + ")";
            }
            oCommand.ExecuteNonQuery();
            objEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            string cTable;
            Columns(objEntity.GetType(), out cTable);
            SqliteCommand oCommand = NewCommand("");
            oCommand.CommandText = "DELETE FROM " + Condition.Quote(cTable) + " WHERE " + KeyCondition(objEntity).ToSql(oCommand);
            oCommand.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Runs CommandText with the values that the statement's maker left on the context, and reads
    /// up to Top rows (0 reads all).
    /// </summary>
    public class QueryRows
    {
        private StreamContext oContext;
        private List<object[]> oRows = new List<object[]>();
        private int nRow;

        public QueryRows(StreamContext objContext)
        {
            oContext = objContext;
        }

        public string CommandText { get; set; }
        public int Top { get; set; }

        public void Open()
        {
            SqliteCommand oCommand = oContext.oPending ?? oContext.NewCommand("");
            oContext.oPending = null;
            oCommand.CommandText = CommandText;
            using (SqliteDataReader oReader = oCommand.ExecuteReader())
            {
                while ((Top == 0 || oRows.Count < Top) && oReader.Read())
                {
                    object[] oRow = new object[oReader.FieldCount];
                    oReader.GetValues(oRow);
                    oRows.Add(oRow);
                }
            }
            nRow = 0;
        }

        public bool EOF
        {
            get { return nRow >= oRows.Count; }
        }

        public void MoveNext()
        {
            nRow++;
        }

        public object this[int i]
        {
            get { return oRows[nRow][i]; }
        }

        public void Close()
        {
            oRows.Clear();
        }
    }

    /// <summary>
    /// A list document: the declared columns and one line a row, each led by its PK_DATA, tab separated.
    /// </summary>
    public class Wxf
    {
        private List<string> oColumns = new List<string>();
        private List<string> oLines = new List<string>();
        private Dictionary<string, object> oRow = new Dictionary<string, object>();

        public string PK_DATA { get; set; }

        public void XDeclareStart()
        {
            oColumns.Clear();
            oLines.Clear();
        }

        public void XDeclare(AttributeMapping objMapping)
        {
            oColumns.Add(objMapping.Name);
        }

        public void XDeclareFinal()
        {
            oLines.Add("PK_DATA\t" + string.Join("\t", oColumns));
        }

        public void AddNew()
        {
            oRow.Clear();
            PK_DATA = "";
        }

        public object this[string cName]
        {
            set { oRow[cName] = value; }
        }

        public void Update()
        {
            oLines.Add(PK_DATA + "\t" + string.Join("\t", oColumns.ConvertAll(cName => oRow.ContainsKey(cName) ? Convert.ToString(oRow[cName]) : "")));
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, oLines) + Environment.NewLine;
        }
    }
}
