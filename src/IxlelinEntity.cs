/*
 * Maps rows of four tables (ZNRIGHTM, ZNROLETM, ZUPRGHDM and ZNRTCDTM) to entity classes whose
 * properties each carry an AttributeMapping that names the table and column. Every field starts at
 * a fixed empty value: strings at "", flags at false, dates at DateTime.MinValue and the integer
 * at 0. A new entity therefore reads as blank until the mapping layer fills it. ZNRIGHTMEntity
 * carries the most logic: ZZDocsPermission.AccessRight filters ZNRIGHTM on UID_CODE, on the column
 * "ALLOW_" plus the right's name, and on LOGON_ID. XConvert.ToDateTimeString prints a
 * DateTime.MinValue date as an empty string.
 */
using System;

namespace Ixlelin.Entity
{
    /// <summary>
    /// One row of ZNRIGHTM: the rights of a role on a program, keyed by ROLE_CODE and UID_CODE.
    /// </summary>
    public class ZNRIGHTMEntity : Dot.StreamObject.EntityObject
    {
        /// <summary>
        /// Half of the row's key with UID_CODE. A row is a role's rights on one program, so one
        /// role appears once per program it is granted on.
        /// </summary>
        private string _ROLE_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ROLE_CODE")]
        public string ROLE_CODE
        {
            get { return _ROLE_CODE; }
            set { _ROLE_CODE = value; }
        }
        /// <summary>
        /// The program code. AccessRight matches it exactly against the program it is asked about,
        /// so a differing code or case finds no row.
        /// </summary>
        private string _UID_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "UID_CODE")]
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        /// <summary>
        /// AccessRight builds its column name as "ALLOW_" plus the right it is given, so a right
        /// named "ACCESS" tests this flag. A row whose flag is false never grants that right.
        /// </summary>
        private bool _ALLOW_ACCESS = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ACCESS")]
        public bool ALLOW_ACCESS
        {
            get { return _ALLOW_ACCESS; }
            set { _ALLOW_ACCESS = value; }
        }
        /// <summary>
        /// Reached by a right named "ADDNEW" through the same "ALLOW_" prefix rule.
        /// </summary>
        private bool _ALLOW_ADDNEW = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ADDNEW")]
        public bool ALLOW_ADDNEW
        {
            get { return _ALLOW_ADDNEW; }
            set { _ALLOW_ADDNEW = value; }
        }
        /// <summary>
        /// Reached by a right named "UPDATE". The four flag names must stay in step with the right
        /// names callers pass, or the query names a column that does not exist.
        /// </summary>
        private bool _ALLOW_UPDATE = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_UPDATE")]
        public bool ALLOW_UPDATE
        {
            get { return _ALLOW_UPDATE; }
            set { _ALLOW_UPDATE = value; }
        }
        /// <summary>
        /// Reached by a right named "DELETE". It defaults to false, so an entity built in code
        /// grants nothing until this is set.
        /// </summary>
        private bool _ALLOW_DELETE = false;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_DELETE")]
        public bool ALLOW_DELETE
        {
            get { return _ALLOW_DELETE; }
            set { _ALLOW_DELETE = value; }
        }
        /// <summary>
        /// The first of six access codes. The UID02603B view offers ZNRIGHTM.ACCESS_RT_CODE01 to 06
        /// as lookup columns, so each one can be searched on.
        /// </summary>
        private string _ACCESS_RT_CODE01 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE01")]
        public string ACCESS_RT_CODE01
        {
            get { return _ACCESS_RT_CODE01; }
            set { _ACCESS_RT_CODE01 = value; }
        }
        /// <summary>
        /// Second access code, with the same empty default and the same lookup use as the first.
        /// </summary>
        private string _ACCESS_RT_CODE02 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE02")]
        public string ACCESS_RT_CODE02
        {
            get { return _ACCESS_RT_CODE02; }
            set { _ACCESS_RT_CODE02 = value; }
        }
        /// <summary>
        /// Third access code.
        /// </summary>
        private string _ACCESS_RT_CODE03 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE03")]
        public string ACCESS_RT_CODE03
        {
            get { return _ACCESS_RT_CODE03; }
            set { _ACCESS_RT_CODE03 = value; }
        }
        /// <summary>
        /// Fourth access code.
        /// </summary>
        private string _ACCESS_RT_CODE04 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE04")]
        public string ACCESS_RT_CODE04
        {
            get { return _ACCESS_RT_CODE04; }
            set { _ACCESS_RT_CODE04 = value; }
        }
        /// <summary>
        /// Fifth access code.
        /// </summary>
        private string _ACCESS_RT_CODE05 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE05")]
        public string ACCESS_RT_CODE05
        {
            get { return _ACCESS_RT_CODE05; }
            set { _ACCESS_RT_CODE05 = value; }
        }
        /// <summary>
        /// Sixth access code, the last one the view's lookup list names.
        /// </summary>
        private string _ACCESS_RT_CODE06 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ACCESS_RT_CODE06")]
        public string ACCESS_RT_CODE06
        {
            get { return _ACCESS_RT_CODE06; }
            set { _ACCESS_RT_CODE06 = value; }
        }
        /// <summary>
        /// DateTime.MinValue marks a date that was never set; XConvert.ToDateTimeString turns
        /// exactly this value into an empty string instead of year 0001.
        /// </summary>
        private DateTime _ZADD_DATE = System.DateTime.MinValue;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }
        /// <summary>
        /// Logon that added the row; empty until something writes it.
        /// </summary>
        private string _ZADD_USER = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }
        /// <summary>
        /// Change date, with the same MinValue convention as ZADD_DATE, so an unchanged row shows a
        /// blank date.
        /// </summary>
        private DateTime _ZCHG_DATE = System.DateTime.MinValue;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }
        /// <summary>
        /// Logon of the last change; empty until something writes it.
        /// </summary>
        private string _ZCHG_USER = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }
        /// <summary>
        /// First of six security codes, each starting as an empty string.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }
        private string _ZSECURITY_CODE2 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }
        private string _ZSECURITY_CODE3 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }
        private string _ZSECURITY_CODE4 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }
        private string _ZSECURITY_CODE5 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }
        private string _ZSECURITY_CODE6 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }
        /// <summary>
        /// An integer right that starts at 0 on a new entity.
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
        /// <summary>
        /// AccessRight accepts a row when this equals the asking logon or the literal "Everyone". A
        /// row with "Everyone" therefore grants its flags to every logon on that program.
        /// </summary>
        private string _LOGON_ID = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRIGHTM", ColumnName = "LOGON_ID")]
        public string LOGON_ID
        {
            get { return _LOGON_ID; }
            set { _LOGON_ID = value; }
        }
    }

    /// <summary>
    /// One role of ZNROLETM.
    /// </summary>
    public class ZNROLETMEntity : Dot.StreamObject.EntityObject
    {
        /// <summary>
        /// Role code, the key that ZNRIGHTM.ROLE_CODE refers to.
        /// </summary>
        private string _ROLE_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNROLETM", ColumnName = "ROLE_CODE")]
        public string ROLE_CODE
        {
            get { return _ROLE_CODE; }
            set { _ROLE_CODE = value; }
        }
        /// <summary>
        /// The UID02603B view has a ROLE_NAME01 field that it renders read-only, so the role name
        /// is shown but cannot be edited there.
        /// </summary>
        private string _ROLE_NAME01 = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNROLETM", ColumnName = "ROLE_NAME01")]
        public string ROLE_NAME01
        {
            get { return _ROLE_NAME01; }
            set { _ROLE_NAME01 = value; }
        }
    }

    /// <summary>
    /// One program of ZUPRGHDM.
    /// </summary>
    public class ZUPRGHDMEntity : Dot.StreamObject.EntityObject
    {
        /// <summary>
        /// Program code that ZNRIGHTM.UID_CODE refers to.
        /// </summary>
        private string _UID_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZUPRGHDM", ColumnName = "UID_CODE")]
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        /// <summary>
        /// The program's short name, empty by default.
        /// </summary>
        private string _ABBR_NAME = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZUPRGHDM", ColumnName = "ABBR_NAME")]
        public string ABBR_NAME
        {
            get { return _ABBR_NAME; }
            set { _ABBR_NAME = value; }
        }
    }

    /// <summary>
    /// One access code of ZNRTCDTM.
    /// </summary>
    public class ZNRTCDTMEntity : Dot.StreamObject.EntityObject
    {
        /// <summary>
        /// One access code value; it is the only column this entity maps.
        /// </summary>
        private string _ACCESS_RT_CODE = "";
        [Dot.StreamObject.AttributeMapping(TableName = "ZNRTCDTM", ColumnName = "ACCESS_RT_CODE")]
        public string ACCESS_RT_CODE
        {
            get { return _ACCESS_RT_CODE; }
            set { _ACCESS_RT_CODE = value; }
        }
    }
}
