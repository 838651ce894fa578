// Stand-in for the maker's framework Ixlelin.Framework and Ixlelin.Framework.Util, which can't be had:
// only the members UID02603B calls, doing the work its callers expect. ZZDataPermission is a plain
// stand-in for the framework's row-level security service: no restriction, empty codes, right 0.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using Dot.StreamObject;
using Ixlelin.Entity;

namespace Ixlelin.Framework
{
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + " " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    /// <summary>
    /// Traces to the standard error stream; Debug only while IXLELIN_DEBUG_LOG is set.
    /// </summary>
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(cFile + ": " + cText);
        }

        public static void Error(string cFile, Exception e)
        {
            Console.Error.WriteLine(cFile + ": " + e);
        }
    }

    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
    }

    public class ZZCaptions
    {
    }

    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
    }

    /// <summary>
    /// The application's settings: the appSettings of the program's config, which a test may change.
    /// </summary>
    public class ZZSetting
    {
        public static NameValueCollection AppSettings = new NameValueCollection(ConfigurationManager.AppSettings);

        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        /// <summary>
        /// The setting, or cDefault when it is not set, read as true when "YES", "Y" or "TRUE".
        /// </summary>
        public bool getBoolean(string cName, string cDefault)
        {
            string cValue = (AppSettings[cName] ?? cDefault).Trim().ToUpperInvariant();
            return cValue == "YES" || cValue == "Y" || cValue == "TRUE";
        }
    }

    /// <summary>
    /// Fills an empty or false field with the setting named UID_CODE + "." + the field's name.
    /// </summary>
    public class ZZDefault
    {
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        public string getDefault(string cName, string cValue)
        {
            if (!string.IsNullOrEmpty(cValue)) return cValue;
            return ZZSetting.AppSettings[UID_CODE + "." + cName] ?? cValue;
        }

        public bool getDefault(string cName, bool bValue)
        {
            return bValue || new ZZSetting().getBoolean(UID_CODE + "." + cName, "NO");
        }
    }

    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        /// <summary>
        /// "yyyy/MM/dd HH:mm:ss", or empty for a date never set.
        /// </summary>
        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }

    /// <summary>
    /// Answers whether a logon holds a right on a program: a ZNRIGHTM row of the program, whose
    /// LOGON_ID is the logon or "Everyone", with the ALLOW_ flag of that right set.
    /// </summary>
    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string cProgram, string cLogon, string cRight)
        {
            CriteriaRetrieve oCriteria = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
            oCriteria.Top = 1;
            Condition oCondition = oCriteria.NewCondition();
            oCondition.Equals("UID_CODE", cProgram);
            oCondition.Equals("ALLOW_" + cRight, true);
            oCondition.NewCondition().Equals("LOGON_ID", cLogon);
            oCondition.NewCondition().Equals("LOGON_ID", "Everyone");
            return Trans.RetrieveEntitys(oCriteria).Count > 0;
        }
    }

    /// <summary>
    /// Plain stand-in for the framework's row-level security service, whose profiles no table here
    /// holds: it restricts nothing, and its security codes are empty and its right 0.
    /// </summary>
    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; }
        public string ZZLOGON_ID { get; set; }
        public ZZAccessAuth ACCESS_AUTH = new ZZAccessAuth();

        public void DataAccessRight() { }
        public void AccessCondition(Condition objCondition) { }
        public void UpdateCondition(Condition objCondition) { }
        public void DeleteCondition(Condition objCondition) { }
    }

    public class ZZAccessAuth
    {
        public string getValue(string cName) { return ""; }
        public int getInteger(string cName) { return 0; }
    }

    /// <summary>
    /// Sets PK_COLUMN_BIT when the column is part of the table's primary key.
    /// </summary>
    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; set; }

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = Trans.KeyColumns(cTable).Contains(cColumn);
        }
    }

    /// <summary>
    /// Loads a query definition, shipped as a resource named by its id with one TABLE.COLUMN a line,
    /// into oZZQLite.
    /// </summary>
    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite;

        public void Process(string cQueryId)
        {
            oZZQLite = new ZZQLite(Trans, Restrict);
            using (StreamReader oReader = new StreamReader(typeof(ZZSQLStatement).Assembly.GetManifestResourceStream(cQueryId)))
            {
                for (string cLine = oReader.ReadLine(); cLine != null; cLine = oReader.ReadLine())
                {
                    string[] cParts = cLine.Trim().Split('.');
                    if (cParts.Length == 2) oZZQLite.AttributeMappings.Add(new AttributeMapping { TableName = cParts[0], ColumnName = cParts[1], Name = cParts[1] });
                }
            }
        }
    }

    public class ZZQLite
    {
        private StreamContext oContext;
        private int nRestrict;
        private Condition oCondition = new Condition();
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public string SQLStatement = "";

        internal ZZQLite(StreamContext objContext, int nRows)
        {
            oContext = objContext;
            nRestrict = nRows;
        }

        /// <summary>
        /// The column's text must contain the value; an empty column adds nothing.
        /// </summary>
        public void AddXWhereClause(string cPrefix, string cColumn, string cValue)
        {
            if (!string.IsNullOrEmpty(cColumn)) oCondition.Expression(cPrefix + cColumn, cValue);
        }

        /// <summary>
        /// Builds SQLStatement, limited to Restrict rows, and leaves its values on the context for QueryRows.
        /// </summary>
        public void Make()
        {
            List<string> oColumns = new List<string>();
            List<string> oTables = new List<string>();
            foreach (AttributeMapping oMapping in AttributeMappings)
            {
                oColumns.Add(Condition.Quote(oMapping.TableName + "." + oMapping.ColumnName));
                if (!oTables.Contains(Condition.Quote(oMapping.TableName))) oTables.Add(Condition.Quote(oMapping.TableName));
            }
            oContext.oPending = oContext.NewCommand("");
            string cWhere = oCondition.ToSql(oContext.oPending);
            SQLStatement = "SELECT " + string.Join(", ", oColumns) + " FROM " + string.Join(", ", oTables)
                + (cWhere == "" ? "" : " WHERE " + cWhere) + (nRestrict > 0 ? " LIMIT " + nRestrict : "");
        }
    }
}

namespace Ixlelin.Framework.Util
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cText)
        {
            return string.IsNullOrEmpty(cText);
        }
    }

    /// <summary>
    /// Splits the text on Separator, Base64-decodes each part when DecodeBase64, then splits it once
    /// on Separatorb into a name and its value. A missing name reads as empty.
    /// </summary>
    public class Spliter
    {
        private string cText;
        internal Dictionary<string, string> oValues = new Dictionary<string, string>();

        public Spliter(string cValue)
        {
            cText = cValue ?? "";
        }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            oValues.Clear();
            foreach (string cPart in cText.Split(Separator))
            {
                if (cPart == "") continue;
                string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPart)) : cPart;
                string[] cNameValue = cPair.Split(new char[] { Separatorb }, 2);
                oValues[cNameValue[0]] = cNameValue.Length > 1 ? cNameValue[1] : "";
            }
        }

        public string this[string cName]
        {
            get
            {
                string cValue;
                return oValues.TryGetValue(cName, out cValue) ? cValue : "";
            }
        }
    }
}
