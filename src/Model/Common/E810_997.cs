/*
 * Maps one row of the E810_997 table to an object that can be inserted, updated, reloaded, fetched
 * by key and deleted through parameterized SQL. Each column value is held twice: once in a public
 * property that callers edit, and once in a private underscore field that remembers the value last
 * loaded or assigned together with it. Save compares the two copies to decide which columns go
 * into an UPDATE, or writes every editable column in an INSERT when Seq_Num is 0. Refresh, Get and
 * the reader constructor all fill both copies through Init, which reads columns by position in
 * BASE_QUERY's order, so that order and Init must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Each instance stands for one row, keyed by the integer Seq_Num, where 0 means the row has
    /// not been stored yet. Changes made through the properties stay in memory until Save runs, and
    /// ResetFromCached can undo them. Equality and hashing rest only on Seq_Num, so the class can
    /// be used as a dictionary key only while that key does not change.
    /// </summary>
    public class E810_997 : AbstractModel
    {
        #region Private Data Members

        /**
        * Instance variables
        */
        private string _iSA;
        /// <summary>
        /// From _iSA through _lastChangedDateTime, each underscore field caches the value of the
        /// property with the same name as it stood after the last constructor, Init call or Delete.
        /// Save writes a column in an UPDATE only when the property differs from its cached field,
        /// so assigning a property without touching its field is what marks that column as changed.
        /// </summary>
        private string _iSA_1;
        private string _iSA_2;
        private string _iSA_3;
        private string _iSA_4;
        private string _iSA_5;
        private string _iSA_6;
        private string _iSA_7;
        private string _iSA_8;
        private string _iSA_9;
        private string _iSA_10;
        private string _iSA_11;
        private string _iSA_12;
        private string _iSA_13;
        private string _iSA_14;
        private string _iSA_15;
        private string _iSA_16;
        private string _iSA_End;
        private string _gS;
        private string _gS_1;
        private string _gS_2;
        private string _gS_3;
        private string _gS_4;
        private string _gS_5;
        private string _gS_6;
        private string _gS_7;
        private string _gS_8;
        private string _gS_End;
        private string _sT;
        private string _sT_1;
        private string _sT_2;
        private string _sT_End;
        private string _aK1;
        private string _aK1_1;
        private string _aK1_2;
        private string _aK1_End;
        private string _aK9;
        private string _aK9_1;
        private string _aK9_2;
        private string _aK9_3;
        private string _aK9_4;
        private string _aK9_End;
        private string _sE;
        private string _sE_1;
        private string _sE_2;
        private string _sE_End;
        private string _gE;
        private string _gE_1;
        private string _gE_2;
        private string _gE_End;
        private string _iEA;
        private string _iEA_1;
        private string _iEA_2;
        /// <summary>
        /// DocType, AuditDate, AuditTime and Seq_Num are the integer columns: Init reads them with
        /// GetInt32, and Save binds them through the AddWithValue overload that takes no SQL type
        /// or length, unlike the string columns.
        /// </summary>
        private int    _docType;
        private string _direction;
        private int    _auditDate;
        private int    _auditTime;
        /// <summary>
        /// Cached key. ResetFromCached copies it back into Seq_Num, and a successful Delete sets
        /// both it and the property to 0, which makes ExistsInDatabase false again.
        /// </summary>
        private int    _seq_Num;
        /// <summary>
        /// The four audit caches are filled by the constructors and Init but are never compared in
        /// Save, because neither the UPDATE nor the INSERT writes these columns; their values only
        /// change here when a row is read back.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Nullable, so a row whose date column holds NULL is represented as null rather than a
        /// default DateTime; the UPDATE's concurrency check depends on telling these two apart.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion
        #region Static data members

        /// <summary>
        /// One NLog logger named after the full type name, shared by every instance; every catch
        /// block in Save, Refresh, both Get overloads and Delete writes the caught exception to it
        /// before turning the failure into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(E810_997).FullName);

        /// <summary>
        /// DefaultFriendlyName returns this value, while the SELECT, UPDATE, INSERT and DELETE
        /// statements in this class spell the table name out literally, so renaming the table means
        /// changing those strings as well as this constant.
        /// </summary>
        public static readonly string TABLE                 = "E810_997";            // the name of the table in the database that stores the fields of this class.

        /* Names of columns in the database, these are used when constructing SQL queries */
        public static readonly string CN_ISA                 = "ISA";
        /// <summary>
        /// Each CN_ constant holds a column name exactly as it appears in brackets in BASE_QUERY
        /// and in the statements built by Save and Delete, giving other code the same spelling
        /// without repeating string literals.
        /// </summary>
        public static readonly string CN_ISA_1               = "ISA_1";
        public static readonly string CN_ISA_2               = "ISA_2";
        public static readonly string CN_ISA_3               = "ISA_3";
        public static readonly string CN_ISA_4               = "ISA_4";
        public static readonly string CN_ISA_5               = "ISA_5";
        public static readonly string CN_ISA_6               = "ISA_6";
        public static readonly string CN_ISA_7               = "ISA_7";
        public static readonly string CN_ISA_8               = "ISA_8";
        public static readonly string CN_ISA_9               = "ISA_9";
        public static readonly string CN_ISA_10              = "ISA_10";
        public static readonly string CN_ISA_11              = "ISA_11";
        public static readonly string CN_ISA_12              = "ISA_12";
        public static readonly string CN_ISA_13              = "ISA_13";
        public static readonly string CN_ISA_14              = "ISA_14";
        public static readonly string CN_ISA_15              = "ISA_15";
        public static readonly string CN_ISA_16              = "ISA_16";
        public static readonly string CN_ISA_End             = "ISA_End";
        public static readonly string CN_GS                  = "GS";
        public static readonly string CN_GS_1                = "GS_1";
        public static readonly string CN_GS_2                = "GS_2";
        public static readonly string CN_GS_3                = "GS_3";
        public static readonly string CN_GS_4                = "GS_4";
        public static readonly string CN_GS_5                = "GS_5";
        public static readonly string CN_GS_6                = "GS_6";
        public static readonly string CN_GS_7                = "GS_7";
        public static readonly string CN_GS_8                = "GS_8";
        public static readonly string CN_GS_End              = "GS_End";
        public static readonly string CN_ST                  = "ST";
        public static readonly string CN_ST_1                = "ST_1";
        public static readonly string CN_ST_2                = "ST_2";
        public static readonly string CN_ST_End              = "ST_End";
        public static readonly string CN_AK1                 = "AK1";
        public static readonly string CN_AK1_1               = "AK1_1";
        public static readonly string CN_AK1_2               = "AK1_2";
        public static readonly string CN_AK1_End             = "AK1_End";
        public static readonly string CN_AK9                 = "AK9";
        public static readonly string CN_AK9_1               = "AK9_1";
        public static readonly string CN_AK9_2               = "AK9_2";
        public static readonly string CN_AK9_3               = "AK9_3";
        public static readonly string CN_AK9_4               = "AK9_4";
        public static readonly string CN_AK9_End             = "AK9_End";
        public static readonly string CN_SE                  = "SE";
        public static readonly string CN_SE_1                = "SE_1";
        public static readonly string CN_SE_2                = "SE_2";
        public static readonly string CN_SE_End              = "SE_End";
        public static readonly string CN_GE                  = "GE";
        public static readonly string CN_GE_1                = "GE_1";
        public static readonly string CN_GE_2                = "GE_2";
        public static readonly string CN_GE_End              = "GE_End";
        public static readonly string CN_IEA                 = "IEA";
        public static readonly string CN_IEA_1               = "IEA_1";
        public static readonly string CN_IEA_2               = "IEA_2";
        public static readonly string CN_DocType             = "DocType";
        public static readonly string CN_Direction           = "Direction";
        public static readonly string CN_AuditDate           = "AuditDate";
        public static readonly string CN_AuditTime           = "AuditTime";
        public static readonly string CN_Seq_Num             = "Seq_Num";
        public static readonly string CN_InsertedBy          = "InsertedBy";
        public static readonly string CN_InsertedDateTime    = "InsertedDateTime";
        public static readonly string CN_LastChangedBy       = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Public 100-character length limits for the two user-name audit columns, readable by
        /// other code; nothing shown in this class compares a value against them.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE     = 100;
        public static readonly int LASTCHANGEDBY_SIZE  = 100;

        /// <summary>
        /// The SELECT lists all 62 columns in a fixed order, and that order is the ordinal
        /// numbering Init relies on: ISA is 0, ISA_End 17, GS 18, IEA_2 52, DocType 53, Seq_Num 57
        /// and LastChangedDateTime 61. WITH(NOLOCK) is the SQL Server hint that reads without
        /// taking shared locks, so a read may see uncommitted data. The text ends with a space
        /// after the table hint so that callers can append "WHERE ..." directly.
        /// </summary>
        internal static string  BASE_QUERY = "SELECT " +
            "[E810_997].[ISA]," +
            "[E810_997].[ISA_1]," +
            "[E810_997].[ISA_2]," +
            "[E810_997].[ISA_3]," +
            "[E810_997].[ISA_4]," +
            "[E810_997].[ISA_5]," +
            "[E810_997].[ISA_6]," +
            "[E810_997].[ISA_7]," +
            "[E810_997].[ISA_8]," +
            "[E810_997].[ISA_9]," +
            "[E810_997].[ISA_10]," +
            "[E810_997].[ISA_11]," +
            "[E810_997].[ISA_12]," +
            "[E810_997].[ISA_13]," +
            "[E810_997].[ISA_14]," +
            "[E810_997].[ISA_15]," +
            "[E810_997].[ISA_16]," +
            "[E810_997].[ISA_End]," +
            "[E810_997].[GS]," +
            "[E810_997].[GS_1]," +
            "[E810_997].[GS_2]," +
            "[E810_997].[GS_3]," +
            "[E810_997].[GS_4]," +
            "[E810_997].[GS_5]," +
            "[E810_997].[GS_6]," +
            "[E810_997].[GS_7]," +
            "[E810_997].[GS_8]," +
            "[E810_997].[GS_End]," +
            "[E810_997].[ST]," +
            "[E810_997].[ST_1]," +
            "[E810_997].[ST_2]," +
            "[E810_997].[ST_End]," +
            "[E810_997].[AK1]," +
            "[E810_997].[AK1_1]," +
            "[E810_997].[AK1_2]," +
            "[E810_997].[AK1_End]," +
            "[E810_997].[AK9]," +
            "[E810_997].[AK9_1]," +
            "[E810_997].[AK9_2]," +
            "[E810_997].[AK9_3]," +
            "[E810_997].[AK9_4]," +
            "[E810_997].[AK9_End]," +
            "[E810_997].[SE]," +
            "[E810_997].[SE_1]," +
            "[E810_997].[SE_2]," +
            "[E810_997].[SE_End]," +
            "[E810_997].[GE]," +
            "[E810_997].[GE_1]," +
            "[E810_997].[GE_2]," +
            "[E810_997].[GE_End]," +
            "[E810_997].[IEA]," +
            "[E810_997].[IEA_1]," +
            "[E810_997].[IEA_2]," +
            "[E810_997].[DocType]," +
            "[E810_997].[Direction]," +
            "[E810_997].[AuditDate]," +
            "[E810_997].[AuditTime]," +
            "[E810_997].[Seq_Num]," +
            "[E810_997].[InsertedBy]," +
            "[E810_997].[InsertedDateTime]," +
            "[E810_997].[LastChangedBy]," +
            "[E810_997].[LastChangedDateTime] " +
            "FROM [dbo].[E810_997] WITH(NOLOCK) " ;

        #endregion

		#region Constructors
         /// <summary>
        /// Default constructor - create an instance and populate data members with default values.
        /// </summary>
        public E810_997() : base()
        {
            // Every property and its cached field start from the same value, so a fresh instance
            // has no differences between the two copies; string columns start as empty strings
            // rather than null.
            _iSA = ISA = "";
            _iSA_1 = ISA_1 = "";
            _iSA_2 = ISA_2 = "";
            _iSA_3 = ISA_3 = "";
            _iSA_4 = ISA_4 = "";
            _iSA_5 = ISA_5 = "";
            _iSA_6 = ISA_6 = "";
            _iSA_7 = ISA_7 = "";
            _iSA_8 = ISA_8 = "";
            _iSA_9 = ISA_9 = "";
            _iSA_10 = ISA_10 = "";
            _iSA_11 = ISA_11 = "";
            _iSA_12 = ISA_12 = "";
            _iSA_13 = ISA_13 = "";
            _iSA_14 = ISA_14 = "";
            _iSA_15 = ISA_15 = "";
            _iSA_16 = ISA_16 = "";
            _iSA_End = ISA_End = "";
            _gS = GS = "";
            _gS_1 = GS_1 = "";
            _gS_2 = GS_2 = "";
            _gS_3 = GS_3 = "";
            _gS_4 = GS_4 = "";
            _gS_5 = GS_5 = "";
            _gS_6 = GS_6 = "";
            _gS_7 = GS_7 = "";
            _gS_8 = GS_8 = "";
            _gS_End = GS_End = "";
            _sT = ST = "";
            _sT_1 = ST_1 = "";
            _sT_2 = ST_2 = "";
            _sT_End = ST_End = "";
            _aK1 = AK1 = "";
            _aK1_1 = AK1_1 = "";
            _aK1_2 = AK1_2 = "";
            _aK1_End = AK1_End = "";
            _aK9 = AK9 = "";
            _aK9_1 = AK9_1 = "";
            _aK9_2 = AK9_2 = "";
            _aK9_3 = AK9_3 = "";
            _aK9_4 = AK9_4 = "";
            _aK9_End = AK9_End = "";
            _sE = SE = "";
            _sE_1 = SE_1 = "";
            _sE_2 = SE_2 = "";
            _sE_End = SE_End = "";
            _gE = GE = "";
            _gE_1 = GE_1 = "";
            _gE_2 = GE_2 = "";
            _gE_End = GE_End = "";
            _iEA = IEA = "";
            _iEA_1 = IEA_1 = "";
            _iEA_2 = IEA_2 = "";
            // The integer columns start at 0, which for DocType, AuditDate and AuditTime is simply
            // a value that an INSERT will write if the caller does not set them.
            _docType = DocType = 0;
            _direction = Direction = "";
            _auditDate = AuditDate = 0;
            _auditTime = AuditTime = 0;
            // A Seq_Num of 0 is what ExistsInDatabase reads as "not stored", so a newly built
            // instance always takes the INSERT branch of Save.
            _seq_Num = Seq_Num = 0;
            _insertedBy = InsertedBy = "";
            // Both audit timestamps start as null; an instance keeps them null until a Refresh or
            // Get reads a row.
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            // The default constructor passes true to AddOnInit, while the copy constructor, the
            // reader constructor and Merge all pass false; the constructors that chain to this one
            // therefore reach AddOnInit twice, first with true and then with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. It first runs the default constructor, then overwrites both copies of
        /// each value with the source's public properties, so the new instance starts with no
        /// pending differences even if the source had unsaved edits. With the default
        /// clearPrimaryKey of true, Seq_Num stays 0 and a Save inserts a new row holding the same
        /// column values.
        /// </summary>
        public E810_997(E810_997 e810_997, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the instance exactly as the default constructor built it, and
            // in that case AddOnInit(false) is not called.
            if( e810_997 != null )
            {
                _iSA = ISA = e810_997.ISA;
                _iSA_1 = ISA_1 = e810_997.ISA_1;
                _iSA_2 = ISA_2 = e810_997.ISA_2;
                _iSA_3 = ISA_3 = e810_997.ISA_3;
                _iSA_4 = ISA_4 = e810_997.ISA_4;
                _iSA_5 = ISA_5 = e810_997.ISA_5;
                _iSA_6 = ISA_6 = e810_997.ISA_6;
                _iSA_7 = ISA_7 = e810_997.ISA_7;
                _iSA_8 = ISA_8 = e810_997.ISA_8;
                _iSA_9 = ISA_9 = e810_997.ISA_9;
                _iSA_10 = ISA_10 = e810_997.ISA_10;
                _iSA_11 = ISA_11 = e810_997.ISA_11;
                _iSA_12 = ISA_12 = e810_997.ISA_12;
                _iSA_13 = ISA_13 = e810_997.ISA_13;
                _iSA_14 = ISA_14 = e810_997.ISA_14;
                _iSA_15 = ISA_15 = e810_997.ISA_15;
                _iSA_16 = ISA_16 = e810_997.ISA_16;
                _iSA_End = ISA_End = e810_997.ISA_End;
                _gS = GS = e810_997.GS;
                _gS_1 = GS_1 = e810_997.GS_1;
                _gS_2 = GS_2 = e810_997.GS_2;
                _gS_3 = GS_3 = e810_997.GS_3;
                _gS_4 = GS_4 = e810_997.GS_4;
                _gS_5 = GS_5 = e810_997.GS_5;
                _gS_6 = GS_6 = e810_997.GS_6;
                _gS_7 = GS_7 = e810_997.GS_7;
                _gS_8 = GS_8 = e810_997.GS_8;
                _gS_End = GS_End = e810_997.GS_End;
                _sT = ST = e810_997.ST;
                _sT_1 = ST_1 = e810_997.ST_1;
                _sT_2 = ST_2 = e810_997.ST_2;
                _sT_End = ST_End = e810_997.ST_End;
                _aK1 = AK1 = e810_997.AK1;
                _aK1_1 = AK1_1 = e810_997.AK1_1;
                _aK1_2 = AK1_2 = e810_997.AK1_2;
                _aK1_End = AK1_End = e810_997.AK1_End;
                _aK9 = AK9 = e810_997.AK9;
                _aK9_1 = AK9_1 = e810_997.AK9_1;
                _aK9_2 = AK9_2 = e810_997.AK9_2;
                _aK9_3 = AK9_3 = e810_997.AK9_3;
                _aK9_4 = AK9_4 = e810_997.AK9_4;
                _aK9_End = AK9_End = e810_997.AK9_End;
                _sE = SE = e810_997.SE;
                _sE_1 = SE_1 = e810_997.SE_1;
                _sE_2 = SE_2 = e810_997.SE_2;
                _sE_End = SE_End = e810_997.SE_End;
                _gE = GE = e810_997.GE;
                _gE_1 = GE_1 = e810_997.GE_1;
                _gE_2 = GE_2 = e810_997.GE_2;
                _gE_End = GE_End = e810_997.GE_End;
                _iEA = IEA = e810_997.IEA;
                _iEA_1 = IEA_1 = e810_997.IEA_1;
                _iEA_2 = IEA_2 = e810_997.IEA_2;
                // Values are taken from the source's properties, not its cached fields, so the
                // copy reflects what the source currently shows rather than what was last loaded.
                _docType = DocType = e810_997.DocType;
                _direction = Direction = e810_997.Direction;
                _auditDate = AuditDate = e810_997.AuditDate;
                _auditTime = AuditTime = e810_997.AuditTime;
                // Only when the caller passes clearPrimaryKey as false does the copy keep the
                // source's key. For example, copying an instance with Seq_Num 42 gives 0 by
                // default and 42 when false is passed; with 42 the copy's Save updates the same
                // row as the source.
                if ( !clearPrimaryKey )
                {
                    _seq_Num = Seq_Num = e810_997.Seq_Num;
                }
                // The audit values are copied whatever clearPrimaryKey is, so a key-cleared copy
                // can carry the source's LastChangedDateTime until its INSERT succeeds and Refresh
                // replaces it with the new row's values.
                _insertedBy = InsertedBy = e810_997.InsertedBy;
                _insertedDateTime = InsertedDateTime = e810_997.InsertedDateTime;
                _lastChangedBy = LastChangedBy = e810_997.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = e810_997.LastChangedDateTime;
                // Runs only inside the null check, after every value has been copied.
                AddOnInit(false);
            }
        }

        /**
        * Create an instance and populate data members
        */
        internal E810_997(SqlDataReader rs) : this()
        {
            // Used by the Get overloads for each row read; the reader must already be positioned
            // on a row by Read, and its columns must follow BASE_QUERY's order.
            Init(rs);
            AddOnInit(false);
        }

         /// <summary>
         /// Fills both copies of every column from the current reader row by ordinal, so after Init
         /// the instance has no pending differences. Refresh calls it as well, which is how a
         /// reload throws away unsaved property edits.
         /// </summary>
         private void Init(SqlDataReader rs)
         {
            // GetString needs a non-null value in each of these string columns. Each value then
            // passes through Utilities.EvalStringIgnoreTab before being stored in both the
            // property and its cached field.
            _iSA = ISA = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            _iSA_1 = ISA_1 = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            _iSA_2 = ISA_2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            _iSA_3 = ISA_3 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            _iSA_4 = ISA_4 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _iSA_5 = ISA_5 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            _iSA_6 = ISA_6 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            _iSA_7 = ISA_7 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _iSA_8 = ISA_8 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            _iSA_9 = ISA_9 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            _iSA_10 = ISA_10 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            _iSA_11 = ISA_11 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            _iSA_12 = ISA_12 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            _iSA_13 = ISA_13 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            _iSA_14 = ISA_14 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            _iSA_15 = ISA_15 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            _iSA_16 = ISA_16 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            // Ordinals run in the same order as the field declarations: the 18 ISA columns take 0
            // to 17, so GS starts at 18, and GS_End at 27 closes the ten GS columns.
            _iSA_End = ISA_End = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            _gS = GS = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            _gS_1 = GS_1 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            _gS_2 = GS_2 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            _gS_3 = GS_3 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            _gS_4 = GS_4 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            _gS_5 = GS_5 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            _gS_6 = GS_6 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            _gS_7 = GS_7 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            _gS_8 = GS_8 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            _gS_End = GS_End = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            _sT = ST = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            _sT_1 = ST_1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            _sT_2 = ST_2 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            _sT_End = ST_End = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            _aK1 = AK1 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            _aK1_1 = AK1_1 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            _aK1_2 = AK1_2 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            _aK1_End = AK1_End = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            _aK9 = AK9 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            _aK9_1 = AK9_1 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            _aK9_2 = AK9_2 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            _aK9_3 = AK9_3 = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            _aK9_4 = AK9_4 = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            _aK9_End = AK9_End = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            _sE = SE = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            _sE_1 = SE_1 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            _sE_2 = SE_2 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            _sE_End = SE_End = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            _gE = GE = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            _gE_1 = GE_1 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            _gE_2 = GE_2 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            _gE_End = GE_End = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            _iEA = IEA = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            _iEA_1 = IEA_1 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            _iEA_2 = IEA_2 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            // Ordinal 53 is the first column after the 53 string columns numbered 0 to 52, and it
            // is read as a 32-bit integer.
            _docType = DocType = rs.GetInt32(53);
            _direction = Direction = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            _auditDate = AuditDate = rs.GetInt32(55);
            _auditTime = AuditTime = rs.GetInt32(56);
            // The key sits at ordinal 57, between the audit time and the audit user columns; both
            // the property and the cached field receive it, so ResetFromCached will restore this
            // value.
            _seq_Num = Seq_Num = rs.GetInt32(57);
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            // SqlHelper.GetNullableDate is given the reader and ordinal 59; the result is stored
            // as a DateTime? in both copies, and ordinal 61 is read the same way for
            // LastChangedDateTime.
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 59);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 61);
        }
      #endregion
		#region Business Logic Methods

        /**
        * Copies values from another E810_997 to this one.  Does not copy primary key.
        */
        public void Merge( E810_997 e810_997 )
        {
            // A null argument copies nothing, but AddOnInit(false) below still runs.
            if( e810_997 != null )
            {
            // Only the public properties are assigned here; the cached fields keep their old
            // values. So after a Merge, every column whose value differs from what was last loaded
            // counts as changed, and the next Save on a stored instance writes those columns in
            // its UPDATE.
            ISA = e810_997.ISA;
            ISA_1 = e810_997.ISA_1;
            ISA_2 = e810_997.ISA_2;
            ISA_3 = e810_997.ISA_3;
            ISA_4 = e810_997.ISA_4;
            ISA_5 = e810_997.ISA_5;
            ISA_6 = e810_997.ISA_6;
            ISA_7 = e810_997.ISA_7;
            ISA_8 = e810_997.ISA_8;
            ISA_9 = e810_997.ISA_9;
            ISA_10 = e810_997.ISA_10;
            ISA_11 = e810_997.ISA_11;
            ISA_12 = e810_997.ISA_12;
            ISA_13 = e810_997.ISA_13;
            ISA_14 = e810_997.ISA_14;
            ISA_15 = e810_997.ISA_15;
            ISA_16 = e810_997.ISA_16;
            ISA_End = e810_997.ISA_End;
            GS = e810_997.GS;
            GS_1 = e810_997.GS_1;
            GS_2 = e810_997.GS_2;
            GS_3 = e810_997.GS_3;
            GS_4 = e810_997.GS_4;
            GS_5 = e810_997.GS_5;
            GS_6 = e810_997.GS_6;
            GS_7 = e810_997.GS_7;
            GS_8 = e810_997.GS_8;
            GS_End = e810_997.GS_End;
            ST = e810_997.ST;
            ST_1 = e810_997.ST_1;
            ST_2 = e810_997.ST_2;
            ST_End = e810_997.ST_End;
            AK1 = e810_997.AK1;
            AK1_1 = e810_997.AK1_1;
            AK1_2 = e810_997.AK1_2;
            AK1_End = e810_997.AK1_End;
            AK9 = e810_997.AK9;
            AK9_1 = e810_997.AK9_1;
            AK9_2 = e810_997.AK9_2;
            AK9_3 = e810_997.AK9_3;
            AK9_4 = e810_997.AK9_4;
            AK9_End = e810_997.AK9_End;
            SE = e810_997.SE;
            SE_1 = e810_997.SE_1;
            SE_2 = e810_997.SE_2;
            SE_End = e810_997.SE_End;
            GE = e810_997.GE;
            GE_1 = e810_997.GE_1;
            GE_2 = e810_997.GE_2;
            GE_End = e810_997.GE_End;
            IEA = e810_997.IEA;
            IEA_1 = e810_997.IEA_1;
            IEA_2 = e810_997.IEA_2;
            DocType = e810_997.DocType;
            Direction = e810_997.Direction;
            AuditDate = e810_997.AuditDate;
            AuditTime = e810_997.AuditTime;
            // Seq_Num is the one column skipped, so merging never moves this instance to another
            // row, while the audit properties are copied across even though Save never writes
            // them.
            InsertedBy = e810_997.InsertedBy;
            InsertedDateTime = e810_997.InsertedDateTime;
            LastChangedBy = e810_997.LastChangedBy;
            LastChangedDateTime = e810_997.LastChangedDateTime;
            }
            // Sits outside the null check, so it runs whether or not anything was merged.
            AddOnInit(false);
        }

        #endregion
		#region Public Properties

        /**
        * Accessor for ISA
        * 
        */
        public string ISA { get; set; }

        /**
        * Accessor for ISA_1
        * 
        */
        public string ISA_1 { get; set; }

        /**
        * Accessor for ISA_2
        * 
        */
        public string ISA_2 { get; set; }

        /**
        * Accessor for ISA_3
        * 
        */
        public string ISA_3 { get; set; }

        /**
        * Accessor for ISA_4
        * 
        */
        public string ISA_4 { get; set; }

        /**
        * Accessor for ISA_5
        * 
        */
        public string ISA_5 { get; set; }

        /**
        * Accessor for ISA_6
        * 
        */
        public string ISA_6 { get; set; }

        /**
        * Accessor for ISA_7
        * 
        */
        public string ISA_7 { get; set; }

        /**
        * Accessor for ISA_8
        * 
        */
        public string ISA_8 { get; set; }

        /**
        * Accessor for ISA_9
        * 
        */
        public string ISA_9 { get; set; }

        /**
        * Accessor for ISA_10
        * 
        */
        public string ISA_10 { get; set; }

        /**
        * Accessor for ISA_11
        * 
        */
        public string ISA_11 { get; set; }

        /**
        * Accessor for ISA_12
        * 
        */
        public string ISA_12 { get; set; }

        /**
        * Accessor for ISA_13
        * 
        */
        public string ISA_13 { get; set; }

        /**
        * Accessor for ISA_14
        * 
        */
        public string ISA_14 { get; set; }

        /**
        * Accessor for ISA_15
        * 
        */
        public string ISA_15 { get; set; }

        /**
        * Accessor for ISA_16
        * 
        */
        public string ISA_16 { get; set; }

        /**
        * Accessor for ISA_End
        * 
        */
        public string ISA_End { get; set; }

        /**
        * Accessor for GS
        * 
        */
        public string GS { get; set; }

        /**
        * Accessor for GS_1
        * 
        */
        public string GS_1 { get; set; }

        /**
        * Accessor for GS_2
        * 
        */
        public string GS_2 { get; set; }

        /**
        * Accessor for GS_3
        * 
        */
        public string GS_3 { get; set; }

        /**
        * Accessor for GS_4
        * 
        */
        public string GS_4 { get; set; }

        /**
        * Accessor for GS_5
        * 
        */
        public string GS_5 { get; set; }

        /**
        * Accessor for GS_6
        * 
        */
        public string GS_6 { get; set; }

        /**
        * Accessor for GS_7
        * 
        */
        public string GS_7 { get; set; }

        /**
        * Accessor for GS_8
        * 
        */
        public string GS_8 { get; set; }

        /**
        * Accessor for GS_End
        * 
        */
        public string GS_End { get; set; }

        /**
        * Accessor for ST
        * 
        */
        public string ST { get; set; }

        /**
        * Accessor for ST_1
        * 
        */
        public string ST_1 { get; set; }

        /**
        * Accessor for ST_2
        * 
        */
        public string ST_2 { get; set; }

        /**
        * Accessor for ST_End
        * 
        */
        public string ST_End { get; set; }

        /**
        * Accessor for AK1
        * 
        */
        public string AK1 { get; set; }

        /**
        * Accessor for AK1_1
        * 
        */
        public string AK1_1 { get; set; }

        /**
        * Accessor for AK1_2
        * 
        */
        public string AK1_2 { get; set; }

        /**
        * Accessor for AK1_End
        * 
        */
        public string AK1_End { get; set; }

        /**
        * Accessor for AK9
        * 
        */
        public string AK9 { get; set; }

        /**
        * Accessor for AK9_1
        * 
        */
        public string AK9_1 { get; set; }

        /**
        * Accessor for AK9_2
        * 
        */
        public string AK9_2 { get; set; }

        /**
        * Accessor for AK9_3
        * 
        */
        public string AK9_3 { get; set; }

        /**
        * Accessor for AK9_4
        * 
        */
        public string AK9_4 { get; set; }

        /**
        * Accessor for AK9_End
        * 
        */
        public string AK9_End { get; set; }

        /**
        * Accessor for SE
        * 
        */
        public string SE { get; set; }

        /**
        * Accessor for SE_1
        * 
        */
        public string SE_1 { get; set; }

        /**
        * Accessor for SE_2
        * 
        */
        public string SE_2 { get; set; }

        /**
        * Accessor for SE_End
        * 
        */
        public string SE_End { get; set; }

        /**
        * Accessor for GE
        * 
        */
        public string GE { get; set; }

        /**
        * Accessor for GE_1
        * 
        */
        public string GE_1 { get; set; }

        /**
        * Accessor for GE_2
        * 
        */
        public string GE_2 { get; set; }

        /**
        * Accessor for GE_End
        * 
        */
        public string GE_End { get; set; }

        /**
        * Accessor for IEA
        * 
        */
        public string IEA { get; set; }

        /**
        * Accessor for IEA_1
        * 
        */
        public string IEA_1 { get; set; }

        /**
        * Accessor for IEA_2
        * 
        */
        public string IEA_2 { get; set; }

        /**
        * Accessor for DocType
        * 
        */
        public int DocType { get; set; }

        /**
        * Accessor for Direction
        * 
        */
        public string Direction { get; set; }

        /**
        * Accessor for AuditDate
        * 
        */
        public int AuditDate { get; set; }

        /**
        * Accessor for AuditTime
        * 
        */
        public int AuditTime { get; set; }

        /**
        * Accessor for Seq_Num
        * Primary key
        * 
        */
        public int Seq_Num { get; internal set; }

        /**
        * Accessor for InsertedBy
        * 
        * This property is read-only.
        * Maximum size is 100 characters.
        */
        public string InsertedBy { get; internal set; }

        /**
        * Accessor for InsertedDateTime
        * 
        * This property is read-only.
        * Nullable
        */
        public DateTime? InsertedDateTime { get; internal set; }

        /**
        * Accessor for LastChangedBy
        * 
        * This property is read-only.
        * Maximum size is 100 characters.
        */
        public string LastChangedBy { get; internal set; }

        /**
        * Accessor for LastChangedDateTime
        * 
        * This property is read-only.
        * Nullable
        */
        public DateTime? LastChangedDateTime { get; internal set; }

        /**
        * True if this instance has been stored in the database
        */
        public override bool ExistsInDatabase
        {
            // Any non-zero key, negative ones included, counts as stored. Delete and the default
            // constructor both leave 0, while a successful INSERT assigns the identity returned by
            // the database.
            get { return Seq_Num != 0; }
        }

        /**
        * True if saving this instance would insert a new row
        */
        public override bool IsInsert
        {
            // Save uses ExistsInDatabase directly to pick its branch; this property gives the
            // opposite answer, and Save's catch block uses it to label a response it has to create
            // itself.
            get { return !ExistsInDatabase; }
        }

        /**
        * The primary key as a string
        */
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key in its plain decimal form: Seq_Num 42 gives "42", and an unsaved
                // instance gives "0".
                return Seq_Num.ToString();
            }
        }

        /**
        * The name of the table
        */
        public override string DefaultFriendlyName
        {
            // Always the same table name, whatever the instance holds.
            get { return TABLE; }
        }
         #endregion
        #region Instance management functions

        /**
        * Save this instance to the database
        * @param skipValidation Defaults to false
        * @return An OperationResponseList object that contains an OperationResponse object that wraps the SqlResponse object
        */
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it; if an exception is thrown before then, the
            // catch block builds a fallback response so that callers never receive null.
            OperationResponseList operationResponse = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends, including when an exception
                // escapes to the catch below; each branch puts its own text and parameters on it.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                                        // The branch is chosen from Seq_Num alone: 0 means INSERT
                                        // and any other value means UPDATE, so a copy made with
                                        // its key cleared always inserts.
                                        if ( ExistsInDatabase )
                    {
                        operationResponse = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        // PreSave runs before validation and gets the same response object, so
                        // whatever it adds is present when IsError is checked below.
                        PreSave(operationResponse, skipValidation);
                        // Validation is skipped entirely when skipValidation is true; otherwise
                        // the validator's result is attached to the response for the Update
                        // operation.
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When an error has been recorded, no SQL runs and PostSave is not called;
                        // the response is returned carrying the error.
                        if ( !operationResponse.IsError )
                        {
                            // first true means no comma yet. The first
                            // changed column is written without a leading comma, and after that
                            // every column gets one. For example, if ISA and GS changed, the text
                            // becomes SET [ISA]=@ISA,[GS]=@GS.
                            bool first = true;      // Prefix with a comma, too lazy to check every time where I need to use it.
                            bool requiresUpdate = false;  // Will track if an update query is even needed
                            // The SET list is built from changed columns only, each bound as a
                            // named parameter, so column values never become part of the SQL text.
                            cmd.CommandText = "UPDATE [dbo].[E810_997] SET ";
                            // Include columns that need to be updated
                            
                            if ( ISA != _iSA )
                            {
                                // Say only ISA changed: first is still true, so no comma is added
                                // and the text becomes "UPDATE [dbo].[E810_997] SET [ISA]=@ISA";
                                // each later changed column then adds its own comma.
                                cmd.CommandText += ( (!first?",":"") + "[ISA]=@ISA" );
                                // Each string column is bound as SqlDbType.Char with a fixed
                                // length, 4 here; the lengths in the UPDATE match those in the
                                // INSERT, so a change to a column's size must be made in both
                                // places.
                                SqlHelper.AddWithValue(cmd, "@ISA", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, ISA));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_1 != _iSA_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_1]=@ISA_1" );
                                SqlHelper.AddWithValue(cmd, "@ISA_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_2 != _iSA_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_2]=@ISA_2" );
                                SqlHelper.AddWithValue(cmd, "@ISA_2", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, ISA_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_3 != _iSA_3 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_3]=@ISA_3" );
                                SqlHelper.AddWithValue(cmd, "@ISA_3", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_3));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_4 != _iSA_4 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_4]=@ISA_4" );
                                SqlHelper.AddWithValue(cmd, "@ISA_4", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, ISA_4));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_5 != _iSA_5 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_5]=@ISA_5" );
                                SqlHelper.AddWithValue(cmd, "@ISA_5", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_5));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_6 != _iSA_6 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_6]=@ISA_6" );
                                // ISA_6 is bound with a length of 16, one of the widest Char
                                // columns in this table along with ISA_8, GS_2 and GS_3.
                                SqlHelper.AddWithValue(cmd, "@ISA_6", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, ISA_6));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_7 != _iSA_7 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_7]=@ISA_7" );
                                SqlHelper.AddWithValue(cmd, "@ISA_7", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_7));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_8 != _iSA_8 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_8]=@ISA_8" );
                                SqlHelper.AddWithValue(cmd, "@ISA_8", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, ISA_8));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_9 != _iSA_9 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_9]=@ISA_9" );
                                SqlHelper.AddWithValue(cmd, "@ISA_9", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, ISA_9));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_10 != _iSA_10 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_10]=@ISA_10" );
                                SqlHelper.AddWithValue(cmd, "@ISA_10", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, ISA_10));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_11 != _iSA_11 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_11]=@ISA_11" );
                                SqlHelper.AddWithValue(cmd, "@ISA_11", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_11));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_12 != _iSA_12 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_12]=@ISA_12" );
                                SqlHelper.AddWithValue(cmd, "@ISA_12", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, ISA_12));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_13 != _iSA_13 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_13]=@ISA_13" );
                                SqlHelper.AddWithValue(cmd, "@ISA_13", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, ISA_13));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_14 != _iSA_14 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_14]=@ISA_14" );
                                SqlHelper.AddWithValue(cmd, "@ISA_14", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_14));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_15 != _iSA_15 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_15]=@ISA_15" );
                                SqlHelper.AddWithValue(cmd, "@ISA_15", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_15));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_16 != _iSA_16 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_16]=@ISA_16" );
                                // ISA_16 is bound with a length of 1, the same as Direction
                                // further down.
                                SqlHelper.AddWithValue(cmd, "@ISA_16", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, ISA_16));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ISA_End != _iSA_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ISA_End]=@ISA_End" );
                                SqlHelper.AddWithValue(cmd, "@ISA_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS != _gS )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS]=@GS" );
                                SqlHelper.AddWithValue(cmd, "@GS", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_1 != _gS_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_1]=@GS_1" );
                                SqlHelper.AddWithValue(cmd, "@GS_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_2 != _gS_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_2]=@GS_2" );
                                SqlHelper.AddWithValue(cmd, "@GS_2", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, GS_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_3 != _gS_3 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_3]=@GS_3" );
                                SqlHelper.AddWithValue(cmd, "@GS_3", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, GS_3));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_4 != _gS_4 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_4]=@GS_4" );
                                SqlHelper.AddWithValue(cmd, "@GS_4", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, GS_4));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_5 != _gS_5 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_5]=@GS_5" );
                                SqlHelper.AddWithValue(cmd, "@GS_5", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, GS_5));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_6 != _gS_6 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_6]=@GS_6" );
                                SqlHelper.AddWithValue(cmd, "@GS_6", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, GS_6));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_7 != _gS_7 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_7]=@GS_7" );
                                SqlHelper.AddWithValue(cmd, "@GS_7", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS_7));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_8 != _gS_8 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_8]=@GS_8" );
                                SqlHelper.AddWithValue(cmd, "@GS_8", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, GS_8));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GS_End != _gS_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GS_End]=@GS_End" );
                                SqlHelper.AddWithValue(cmd, "@GS_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, GS_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ST != _sT )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ST]=@ST" );
                                SqlHelper.AddWithValue(cmd, "@ST", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ST));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ST_1 != _sT_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ST_1]=@ST_1" );
                                SqlHelper.AddWithValue(cmd, "@ST_1", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, ST_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ST_2 != _sT_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ST_2]=@ST_2" );
                                SqlHelper.AddWithValue(cmd, "@ST_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, ST_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( ST_End != _sT_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[ST_End]=@ST_End" );
                                SqlHelper.AddWithValue(cmd, "@ST_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ST_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK1 != _aK1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK1]=@AK1" );
                                SqlHelper.AddWithValue(cmd, "@AK1", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, AK1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK1_1 != _aK1_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK1_1]=@AK1_1" );
                                SqlHelper.AddWithValue(cmd, "@AK1_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, AK1_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK1_2 != _aK1_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK1_2]=@AK1_2" );
                                SqlHelper.AddWithValue(cmd, "@AK1_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, AK1_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK1_End != _aK1_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK1_End]=@AK1_End" );
                                SqlHelper.AddWithValue(cmd, "@AK1_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK1_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9 != _aK9 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9]=@AK9" );
                                SqlHelper.AddWithValue(cmd, "@AK9", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, AK9));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9_1 != _aK9_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9_1]=@AK9_1" );
                                SqlHelper.AddWithValue(cmd, "@AK9_1", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK9_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9_2 != _aK9_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9_2]=@AK9_2" );
                                SqlHelper.AddWithValue(cmd, "@AK9_2", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, AK9_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9_3 != _aK9_3 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9_3]=@AK9_3" );
                                SqlHelper.AddWithValue(cmd, "@AK9_3", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, AK9_3));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9_4 != _aK9_4 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9_4]=@AK9_4" );
                                SqlHelper.AddWithValue(cmd, "@AK9_4", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, AK9_4));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AK9_End != _aK9_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AK9_End]=@AK9_End" );
                                SqlHelper.AddWithValue(cmd, "@AK9_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK9_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( SE != _sE )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[SE]=@SE" );
                                SqlHelper.AddWithValue(cmd, "@SE", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, SE));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( SE_1 != _sE_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[SE_1]=@SE_1" );
                                SqlHelper.AddWithValue(cmd, "@SE_1", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, SE_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( SE_2 != _sE_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[SE_2]=@SE_2" );
                                SqlHelper.AddWithValue(cmd, "@SE_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, SE_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( SE_End != _sE_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[SE_End]=@SE_End" );
                                SqlHelper.AddWithValue(cmd, "@SE_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, SE_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GE != _gE )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GE]=@GE" );
                                SqlHelper.AddWithValue(cmd, "@GE", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GE));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GE_1 != _gE_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GE_1]=@GE_1" );
                                SqlHelper.AddWithValue(cmd, "@GE_1", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, GE_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GE_2 != _gE_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GE_2]=@GE_2" );
                                SqlHelper.AddWithValue(cmd, "@GE_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, GE_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( GE_End != _gE_End )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[GE_End]=@GE_End" );
                                SqlHelper.AddWithValue(cmd, "@GE_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, GE_End));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( IEA != _iEA )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[IEA]=@IEA" );
                                SqlHelper.AddWithValue(cmd, "@IEA", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, IEA));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( IEA_1 != _iEA_1 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[IEA_1]=@IEA_1" );
                                SqlHelper.AddWithValue(cmd, "@IEA_1", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, IEA_1));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( IEA_2 != _iEA_2 )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[IEA_2]=@IEA_2" );
                                SqlHelper.AddWithValue(cmd, "@IEA_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, IEA_2));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( DocType != _docType )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[DocType]=@DocType" );
                                // An integer column goes through the overload without a type or
                                // length, so its SQL type comes from the value passed in.
                                SqlHelper.AddWithValue(cmd, "@DocType", DocType);
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( Direction != _direction )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[Direction]=@Direction" );
                                // Direction is a one-character Char column, bound in the same way
                                // as the other string columns.
                                SqlHelper.AddWithValue(cmd, "@Direction", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Direction));
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AuditDate != _auditDate )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AuditDate]=@AuditDate" );
                                // AuditDate and AuditTime are compared and bound as plain
                                // integers, the same way as DocType.
                                SqlHelper.AddWithValue(cmd, "@AuditDate", AuditDate);
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            if ( AuditTime != _auditTime )
                            {
                                cmd.CommandText += ( (!first?",":"") + "[AuditTime]=@AuditTime" );
                                SqlHelper.AddWithValue(cmd, "@AuditTime", AuditTime);
                                requiresUpdate = true;
                                first = false;
                            }
                            
                            // The key condition is appended whether or not any column changed. If
                            // only AuditTime changed and LastChangedDateTime is null, the full
                            // text is "UPDATE [dbo].[E810_997] SET [AuditTime]=@AuditTime WHERE
                            // [Seq_Num]=@Seq_Num AND [LastChangedDateTime] IS NULL".
                            cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

                            // Check for concurrent change
                            if ( LastChangedDateTime == null )
                            {
                                // SQL needs IS NULL here because a comparison with = never matches
                                // a NULL column, so a parameter bound to null would never find the
                                // row.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The update only matches the row if its LastChangedDateTime still
                                // equals the value this instance loaded; if another writer has
                                // changed the row since, no row matches.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // run the command
                            if ( requiresUpdate )
                            {
                                // Runs only when at least one column differed; with no changes
                                // nothing is executed, Refresh is skipped and the response holds
                                // no "Save" result. The 1 is passed through to the helper
                                // alongside the command.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponse.AddResult("Save", response);
                                if ( !response.IsError )
                                {
                                    // Refresh reloads the row through Init, so after a successful
                                    // update the cached fields match the properties again, and an
                                    // immediate second Save finds nothing to write.
                                    Refresh();  // This updates LastChangedDateTime
                                }
                            }
                            
                            // PostSave runs whenever validation passed, even if no UPDATE was
                            // needed and even if the update reported an error.
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert branch, reached only when Seq_Num is 0; PreSave, validation and
                        // the error check follow the same order as in the update branch, but for
                        // the Insert operation.
                        operationResponse = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave(operationResponse, skipValidation);
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if ( !operationResponse.IsError )
                        {
                            // The column list names 57 columns, all except Seq_Num and the four
                            // audit columns, so those five are never written by this class; their
                            // stored values only show up here when Refresh reads the row back.
                            cmd.CommandText =   "INSERT INTO [dbo].[E810_997] ([ISA],[ISA_1],[ISA_2],[ISA_3],[ISA_4],[ISA_5],[ISA_6],[ISA_7],[ISA_8],[ISA_9],[ISA_10],[ISA_11],[ISA_12],[ISA_13],[ISA_14],[ISA_15],[ISA_16],[ISA_End],[GS],[GS_1],[GS_2],[GS_3],[GS_4],[GS_5],[GS_6],[GS_7],[GS_8],[GS_End],[ST],[ST_1],[ST_2],[ST_End],[AK1],[AK1_1],[AK1_2],[AK1_End],[AK9],[AK9_1],[AK9_2],[AK9_3],[AK9_4],[AK9_End],[SE],[SE_1],[SE_2],[SE_End],[GE],[GE_1],[GE_2],[GE_End],[IEA],[IEA_1],[IEA_2],[DocType],[Direction],[AuditDate],[AuditTime]) VALUES (@ISA,@ISA_1,@ISA_2,@ISA_3,@ISA_4,@ISA_5,@ISA_6,@ISA_7,@ISA_8,@ISA_9,@ISA_10,@ISA_11,@ISA_12,@ISA_13,@ISA_14,@ISA_15,@ISA_16,@ISA_End,@GS,@GS_1,@GS_2,@GS_3,@GS_4,@GS_5,@GS_6,@GS_7,@GS_8,@GS_End,@ST,@ST_1,@ST_2,@ST_End,@AK1,@AK1_1,@AK1_2,@AK1_End,@AK9,@AK9_1,@AK9_2,@AK9_3,@AK9_4,@AK9_End,@SE,@SE_1,@SE_2,@SE_End,@GE,@GE_1,@GE_2,@GE_End,@IEA,@IEA_1,@IEA_2,@DocType,@Direction,@AuditDate,@AuditTime)";
                            // Unlike the update, every editable column is bound whether or not it
                            // changed, with the same Char types and lengths as the update branch,
                            // so any difference between the two lists would make the two branches
                            // store values differently.
                            SqlHelper.AddWithValue(cmd, "@ISA", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, ISA));
                            SqlHelper.AddWithValue(cmd, "@ISA_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_1));
                            SqlHelper.AddWithValue(cmd, "@ISA_2", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, ISA_2));
                            SqlHelper.AddWithValue(cmd, "@ISA_3", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_3));
                            SqlHelper.AddWithValue(cmd, "@ISA_4", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, ISA_4));
                            SqlHelper.AddWithValue(cmd, "@ISA_5", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_5));
                            SqlHelper.AddWithValue(cmd, "@ISA_6", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, ISA_6));
                            SqlHelper.AddWithValue(cmd, "@ISA_7", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ISA_7));
                            SqlHelper.AddWithValue(cmd, "@ISA_8", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, ISA_8));
                            SqlHelper.AddWithValue(cmd, "@ISA_9", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, ISA_9));
                            SqlHelper.AddWithValue(cmd, "@ISA_10", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, ISA_10));
                            SqlHelper.AddWithValue(cmd, "@ISA_11", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_11));
                            SqlHelper.AddWithValue(cmd, "@ISA_12", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, ISA_12));
                            SqlHelper.AddWithValue(cmd, "@ISA_13", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, ISA_13));
                            SqlHelper.AddWithValue(cmd, "@ISA_14", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_14));
                            SqlHelper.AddWithValue(cmd, "@ISA_15", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_15));
                            SqlHelper.AddWithValue(cmd, "@ISA_16", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, ISA_16));
                            SqlHelper.AddWithValue(cmd, "@ISA_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ISA_End));
                            SqlHelper.AddWithValue(cmd, "@GS", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS));
                            SqlHelper.AddWithValue(cmd, "@GS_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS_1));
                            SqlHelper.AddWithValue(cmd, "@GS_2", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, GS_2));
                            SqlHelper.AddWithValue(cmd, "@GS_3", System.Data.SqlDbType.Char, 16, EvalSqlString(false, true, GS_3));
                            SqlHelper.AddWithValue(cmd, "@GS_4", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, GS_4));
                            SqlHelper.AddWithValue(cmd, "@GS_5", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, GS_5));
                            SqlHelper.AddWithValue(cmd, "@GS_6", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, GS_6));
                            SqlHelper.AddWithValue(cmd, "@GS_7", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GS_7));
                            SqlHelper.AddWithValue(cmd, "@GS_8", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, GS_8));
                            SqlHelper.AddWithValue(cmd, "@GS_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, GS_End));
                            SqlHelper.AddWithValue(cmd, "@ST", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, ST));
                            SqlHelper.AddWithValue(cmd, "@ST_1", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, ST_1));
                            SqlHelper.AddWithValue(cmd, "@ST_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, ST_2));
                            SqlHelper.AddWithValue(cmd, "@ST_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, ST_End));
                            SqlHelper.AddWithValue(cmd, "@AK1", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, AK1));
                            SqlHelper.AddWithValue(cmd, "@AK1_1", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, AK1_1));
                            SqlHelper.AddWithValue(cmd, "@AK1_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, AK1_2));
                            SqlHelper.AddWithValue(cmd, "@AK1_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK1_End));
                            SqlHelper.AddWithValue(cmd, "@AK9", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, AK9));
                            SqlHelper.AddWithValue(cmd, "@AK9_1", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK9_1));
                            SqlHelper.AddWithValue(cmd, "@AK9_2", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, AK9_2));
                            SqlHelper.AddWithValue(cmd, "@AK9_3", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, AK9_3));
                            SqlHelper.AddWithValue(cmd, "@AK9_4", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, AK9_4));
                            SqlHelper.AddWithValue(cmd, "@AK9_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, AK9_End));
                            SqlHelper.AddWithValue(cmd, "@SE", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, SE));
                            SqlHelper.AddWithValue(cmd, "@SE_1", System.Data.SqlDbType.Char, 11, EvalSqlString(false, true, SE_1));
                            SqlHelper.AddWithValue(cmd, "@SE_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, SE_2));
                            SqlHelper.AddWithValue(cmd, "@SE_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, SE_End));
                            SqlHelper.AddWithValue(cmd, "@GE", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, GE));
                            SqlHelper.AddWithValue(cmd, "@GE_1", System.Data.SqlDbType.Char, 7, EvalSqlString(false, true, GE_1));
                            SqlHelper.AddWithValue(cmd, "@GE_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, GE_2));
                            SqlHelper.AddWithValue(cmd, "@GE_End", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, GE_End));
                            SqlHelper.AddWithValue(cmd, "@IEA", System.Data.SqlDbType.Char, 4, EvalSqlString(false, true, IEA));
                            SqlHelper.AddWithValue(cmd, "@IEA_1", System.Data.SqlDbType.Char, 6, EvalSqlString(false, true, IEA_1));
                            SqlHelper.AddWithValue(cmd, "@IEA_2", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, IEA_2));
                            SqlHelper.AddWithValue(cmd, "@DocType", DocType);
                            SqlHelper.AddWithValue(cmd, "@Direction", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Direction));
                            SqlHelper.AddWithValue(cmd, "@AuditDate", AuditDate);
                            SqlHelper.AddWithValue(cmd, "@AuditTime", AuditTime);
                            // The helper runs the INSERT and returns a response whose Identity is
                            // then used as the new key.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponse.AddResult("Save", response);
                            
                            // On success the instance takes the returned identity as its Seq_Num
                            // and reloads itself, which refreshes every cached field and moves it
                            // to the update branch for later saves. If Refresh fails, the key is
                            // still set but the rest keeps its in-memory values.
                            if ( !response.IsError )
                            {
                                // Set the ID property
                                this.Seq_Num = response.Identity;
                                // Re-get the object so data members like LastChanged and CreationTime get set appropriately
                                Refresh();
                            }
                            
                            // As in the update branch, PostSave runs whether or not the insert
                            // itself reported an error.
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    
                }
            }
            catch ( Exception ex )
            {
                // Any exception from building or running the command is logged and recorded on the
                // response rather than thrown, so callers must inspect the response to detect
                // failure.
                LOG.Error(ex);
                if ( operationResponse == null )
                {
                    // The operation is chosen from the current key; after an INSERT has already
                    // set Seq_Num, this path is not taken because the response already exists.
                    operationResponse = new OperationResponseList( IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this );
                }
                operationResponse.AddResult("Save", ex);
            }

            // Returns the response built by the chosen branch, or the fallback created in the
            // catch block.
            return operationResponse;
        }

        /**
        * Reload this instance from the database
        * @returns <code>true</code> if object reloaded, <code>false</code> if failure
        */
        public override bool Refresh()
        {
            // Returns false both when no row matches and when an exception is thrown; in neither
            // case are any values changed.
            bool success = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                   // Looks up the current Seq_Num, so for an unsaved instance with key 0 this
                   // normally reads no row and returns false.
                   cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
                   SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                   using (SqlDataReader rs = cmd.ExecuteReader())
                   {
                      if( rs.Read() )
                      {
                         // Init overwrites every property and cached field from the row,
                         // discarding any unsaved edits the caller had made.
                         Init(rs);
                         success = true;
                    }
                   }
                }
            }
            catch ( Exception ex )
            {
                LOG.Error(ex);
                // The exception is logged and the failure is reported only through the false
                // return value.
                success = false;
            }

            return success;
        }

        /**
        * Returns instance with the specified ID
        * @param Seq_Num The primary key matching the object to be returned
        * @returns An initialized instance.  Null if none was loaded.
        */
        public static E810_997 Get( int Seq_Num )
        {
            // Stays null when no row has the given key, and is also set to null if the query
            // throws, so a null result does not tell the caller which of the two happened.
            E810_997 o = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num" ;
                SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num );
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if ( rs.Read() )
                    {
                        // The reader constructor fills both copies from the row, so the returned
                        // instance has no pending changes and Save would issue no UPDATE until a
                        // property is edited.
                        o = new E810_997(rs);
                        // Transient properties are populated along with everything else.
                    }
                }
                }
            }
            catch ( Exception ex )
            {
                LOG.Error(ex);
                // The error is logged, and the caller sees the same null as for a key that matched
                // no row.
                o = null;
            }
            return o;
        }

        /**
        * Returns a list of instances with the specified IDs
        * @param Seq_Num The primary keys matching the objects to be returned.
        * @returns A list of initialized instances.
        */
        public static List<E810_997> Get( List<int> Seq_Num )
        {
            // Builds one instance per returned row; keys that match no row are simply absent from
            // the list, and the rows come back in the order the database returns them, which need
            // not be the order of the input list.
            List<E810_997> l = new List<E810_997>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                cmd.CommandText = BASE_QUERY + "WHERE " ;
                // The text so far ends in "WHERE ", and AddSqlInClause is given the command, the
                // parameter prefix "@Param", the key column and the requested keys to complete the
                // filter.
                SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while( rs.Read() )
                    {
                        l.Add( new E810_997(rs) );
                    }
                }
                }
            }
            catch ( Exception ex)
            {
                LOG.Error(ex);
                // Any failure returns a new empty list, so rows already read before the exception
                // are dropped and the result looks the same as a query that found nothing.
                l = new List<E810_997>();
            }

            return l;
        }

        /// <summary>
        /// Reset any data members of this Object that have changed back to their last cached value.
        /// </summary>
        public void ResetFromCached()
        {
            
            // Copies every cached field back into its property, which undoes edits made since the
            // last load and leaves Save with no UPDATE to issue.
            ISA = _iSA;
            ISA_1 = _iSA_1;
            ISA_2 = _iSA_2;
            ISA_3 = _iSA_3;
            ISA_4 = _iSA_4;
            ISA_5 = _iSA_5;
            ISA_6 = _iSA_6;
            ISA_7 = _iSA_7;
            ISA_8 = _iSA_8;
            ISA_9 = _iSA_9;
            ISA_10 = _iSA_10;
            ISA_11 = _iSA_11;
            ISA_12 = _iSA_12;
            ISA_13 = _iSA_13;
            ISA_14 = _iSA_14;
            ISA_15 = _iSA_15;
            ISA_16 = _iSA_16;
            ISA_End = _iSA_End;
            GS = _gS;
            GS_1 = _gS_1;
            GS_2 = _gS_2;
            GS_3 = _gS_3;
            GS_4 = _gS_4;
            GS_5 = _gS_5;
            GS_6 = _gS_6;
            GS_7 = _gS_7;
            GS_8 = _gS_8;
            GS_End = _gS_End;
            ST = _sT;
            ST_1 = _sT_1;
            ST_2 = _sT_2;
            ST_End = _sT_End;
            AK1 = _aK1;
            AK1_1 = _aK1_1;
            AK1_2 = _aK1_2;
            AK1_End = _aK1_End;
            AK9 = _aK9;
            AK9_1 = _aK9_1;
            AK9_2 = _aK9_2;
            AK9_3 = _aK9_3;
            AK9_4 = _aK9_4;
            AK9_End = _aK9_End;
            SE = _sE;
            SE_1 = _sE_1;
            SE_2 = _sE_2;
            SE_End = _sE_End;
            GE = _gE;
            GE_1 = _gE_1;
            GE_2 = _gE_2;
            GE_End = _gE_End;
            IEA = _iEA;
            IEA_1 = _iEA_1;
            IEA_2 = _iEA_2;
            DocType = _docType;
            Direction = _direction;
            AuditDate = _auditDate;
            AuditTime = _auditTime;
            // The key is restored too, so an instance whose Seq_Num was changed returns to the row
            // it was loaded from; after a successful Delete the cached key is 0, so this leaves
            // the instance unsaved.
            Seq_Num = _seq_Num;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /**
        * Delete the instance corresponding to this object from the database.
        * @param skipValidation Defaults to false
        * @returns An OperationResponseList describing the result of the delete
        */
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created up front, unlike in Save, so the catch block always has one
            // to record a failure on; Delete also calls no PreSave.
            OperationResponseList operationResponse = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // As in Save, skipValidation bypasses the validator entirely; when validation
                    // records an error, no DELETE runs and PostDelete is not called.
                    if ( !skipValidation )
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if ( !operationResponse.IsError )
                    {
                        // Deletes by key only, with no LastChangedDateTime check, so a row changed
                        // by another writer since this instance loaded it is still deleted.
                        cmd.CommandText = "DELETE FROM [dbo].[E810_997] WHERE [Seq_Num]=@Seq_Num";
                        SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                        
                        // run the query
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponse.AddResult("Delete", response);
                        // PostDelete receives the response before the key is cleared and is called
                        // whether or not the delete reported an error.
                        PostDelete(operationResponse);
                        
                        // After a successful delete the key and the four audit values are reset in
                        // both copies, but every other column keeps its values, so a later Save
                        // inserts a new row with the same data.
                        if ( !response.IsError )
                        {
                            // Mark this object as no longer existing in the database by clearing its ID
                            Seq_Num = _seq_Num = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                LOG.Error(ex);
                operationResponse.AddResult("Delete", ex);
            }

            return operationResponse;
        }
        
        /**
        * Returns a string that represents the current object.
        * @returns A string that represents the current object.
        */
        public override String ToString()
        {
            // Always the table name, regardless of the key or any column value.
            return "E810_997" ;
        }

        /**
         * Returns if the given object is equal to this object.
         * To test equality, this method only checks the table name, key length and
         * key values and not every object property.
         * @param obj The object to compare this object to.
         * @returns <code>true</code> if the given object is equal to this object
         */
        public override Boolean Equals( Object obj )
        {
            // Two instances are equal when both are E810_997 objects with the same Seq_Num,
            // whatever their other columns hold. For example, two objects loaded from row 42 are
            // equal, and so are any two unsaved instances, since both have key 0.
            return ( obj != null && obj is E810_997 && ((E810_997)obj).Seq_Num == this.Seq_Num);
        }

        /**
         * Returns the hash code of this object. 
         * @returns The hash code of this object
         */
        public override int GetHashCode()
        {
            // Uses the same single key as Equals, so instances that compare equal always share a
            // hash code; changing Seq_Num while an instance sits in a hash-based collection
            // changes this value too.
            return Seq_Num.GetHashCode();
        }

        #endregion
    }
}
