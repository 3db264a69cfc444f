/*
 * Maps one row of the RXE_Load_Placement table to an object and writes it back. Every column is
 * held twice: as a public property that callers edit, and as a private snapshot that Init fills
 * when a row is read. Save compares each property with its snapshot. A zero SeqNum sends it down
 * the insert path, which takes the new key from the returned identity. Otherwise it updates only
 * the columns that differ, and only while the stored LastChangedDateTime still matches. After a
 * successful write, Refresh re-reads the row through Init, so the snapshot again equals the
 * database. The static lookups, Refresh, Save and Delete catch exceptions, log them, and report
 * failure through their return values.
 */
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Validation;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Each instance carries two copies of every column: the public properties, which callers edit,
    /// and the private underscore fields, which hold the values as last loaded, copied or cleared.
    /// Save's update path and ResetFromCached both depend on that split. A new column therefore
    /// needs a property, a cached field, a BASE_QUERY entry at the matching ordinal in Init, and
    /// handling in every constructor, Merge, Save and ResetFromCached.
    /// </summary>
    public class RXE_Load_Placement : AbstractModel
    {
        /// <summary>
        /// DefaultFriendlyName returns this table name, but ToString and all of the SQL text spell
        /// the name out as literals. Renaming the table therefore means editing those strings as
        /// well as this field.
        /// </summary>
        public static readonly string TABLE = "RXE_Load_Placement";

        /// <summary>
        /// These column-name constants match the bracketed names in BASE_QUERY and in the INSERT
        /// and UPDATE text. Those strings are written out literally rather than built from these
        /// constants, so the two sets must be kept in step by hand.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_XE_ProductType_SeqNum = "XE_ProductType_SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_Frt = "Frt";
        public static readonly string CN_FrtType = "FrtType";
        public static readonly string CN_FrtMatOnly = "FrtMatOnly";
        public static readonly string CN_OverHead = "OverHead";
        public static readonly string CN_OverHeadType = "OverHeadType";
        public static readonly string CN_OverHeadMatOnly = "OverHeadMatOnly";
        public static readonly string CN_EverGuard = "EverGuard";
        public static readonly string CN_EverGuardType = "EverGuardType";
        public static readonly string CN_EverGuardMatOnly = "EverGuardMatOnly";
        public static readonly string CN_Pad = "Pad";
        public static readonly string CN_PadType = "PadType";
        public static readonly string CN_PadMatOnly = "PadMatOnly";
        public static readonly string CN_Labor = "Labor";
        public static readonly string CN_LaborType = "LaborType";
        public static readonly string CN_LaborMatOnly = "LaborMatOnly";
        public static readonly string CN_User1 = "User1";
        public static readonly string CN_User1Type = "User1Type";
        public static readonly string CN_User1MatOnly = "User1MatOnly";
        public static readonly string CN_User2 = "User2";
        public static readonly string CN_User2Type = "User2Type";
        public static readonly string CN_User2MatOnly = "User2MatOnly";
        public static readonly string CN_User3 = "User3";
        public static readonly string CN_User3Type = "User3Type";
        public static readonly string CN_User3MatOnly = "User3MatOnly";
        public static readonly string CN_User4 = "User4";
        public static readonly string CN_User4Type = "User4Type";
        public static readonly string CN_User4MatOnly = "User4MatOnly";
        public static readonly string CN_User5 = "User5";
        public static readonly string CN_User5Type = "User5Type";
        public static readonly string CN_User5MatOnly = "User5MatOnly";
        public static readonly string CN_User6 = "User6";
        public static readonly string CN_User6Type = "User6Type";
        public static readonly string CN_User6MatOnly = "User6MatOnly";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Size values paired with the InsertedBy and LastChangedBy columns. Save never writes
        /// either column, and their values reach this class only through Init.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        /// <summary>
        /// Shared NLog logger named after the full type name. Every catch block in this class logs
        /// its exception here before turning it into a failed response, a null, false or an empty
        /// list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Load_Placement).FullName);
        internal static string BASE_QUERY = "SELECT " +
                            "[RXE_Load_Placement].[SeqNum],[RXE_Load_Placement].[XE_ProductType_SeqNum],[RXE_Load_Placement].[Store],[RXE_Load_Placement].[Frt],[RXE_Load_Placement].[FrtType],[RXE_Load_Placement].[FrtMatOnly],[RXE_Load_Placement].[OverHead],[RXE_Load_Placement].[OverHeadType],[RXE_Load_Placement].[OverHeadMatOnly],[RXE_Load_Placement].[EverGuard],[RXE_Load_Placement].[EverGuardType],[RXE_Load_Placement].[EverGuardMatOnly],[RXE_Load_Placement].[Pad],[RXE_Load_Placement].[PadType],[RXE_Load_Placement].[PadMatOnly],[RXE_Load_Placement].[Labor],[RXE_Load_Placement].[LaborType],[RXE_Load_Placement].[LaborMatOnly],[RXE_Load_Placement].[User1],[RXE_Load_Placement].[User1Type],[RXE_Load_Placement].[User1MatOnly],[RXE_Load_Placement].[User2],[RXE_Load_Placement].[User2Type],[RXE_Load_Placement].[User2MatOnly],[RXE_Load_Placement].[User3],[RXE_Load_Placement].[User3Type],[RXE_Load_Placement].[User3MatOnly],[RXE_Load_Placement].[User4],[RXE_Load_Placement].[User4Type],[RXE_Load_Placement].[User4MatOnly],[RXE_Load_Placement].[User5],[RXE_Load_Placement].[User5Type],[RXE_Load_Placement].[User5MatOnly],[RXE_Load_Placement].[User6],[RXE_Load_Placement].[User6Type],[RXE_Load_Placement].[User6MatOnly],[RXE_Load_Placement].[InsertedBy],[RXE_Load_Placement].[InsertedDateTime],[RXE_Load_Placement].[LastChangedBy],[RXE_Load_Placement].[LastChangedDateTime] " +
                            "FROM [dbo].[RXE_Load_Placement] WITH(NOLOCK) ";

        #region Cached values
        /// <summary>
        /// Snapshot of each column as last read by Init, set by a constructor, or cleared by
        /// Delete. Save's update path writes a column only when its property differs from this
        /// snapshot, and ResetFromCached copies these values back onto the properties. Merge and
        /// ordinary property setters leave the snapshot untouched.
        /// </summary>
        private int _seqNum;
        private int _xE_ProductType_SeqNum;
        private int _store;
        private int _frt;
        private int _frtType;
        private bool _frtMatOnly;
        private int _overHead;
        private int _overHeadType;
        private bool _overHeadMatOnly;
        private int _everGuard;
        private int _everGuardType;
        private bool _everGuardMatOnly;
        private int _pad;
        private int _padType;
        private bool _padMatOnly;
        private int _labor;
        private int _laborType;
        private bool _laborMatOnly;
        private int _user1;
        private int _user1Type;
        private bool _user1MatOnly;
        private int _user2;
        private int _user2Type;
        private bool _user2MatOnly;
        private int _user3;
        private int _user3Type;
        private bool _user3MatOnly;
        private int _user4;
        private int _user4Type;
        private bool _user4MatOnly;
        private int _user5;
        private int _user5Type;
        private bool _user5MatOnly;
        private int _user6;
        private int _user6Type;
        private bool _user6MatOnly;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts every instance as an unsaved row: integers zero, flags false, audit names empty
        /// and audit times null. Properties and snapshot are equal, so nothing counts as changed.
        /// Because SeqNum is zero, ExistsInDatabase is false and Save from this state inserts. The
        /// other two constructors chain here first, so this AddOnInit(true) runs before their own
        /// AddOnInit(false).
        /// </summary>
        public RXE_Load_Placement()
        {
            this.SeqNum = _seqNum = 0;
            this.XE_ProductType_SeqNum = _xE_ProductType_SeqNum = 0;
            this.Store = _store = 0;
            this.Frt = _frt = 0;
            this.FrtType = _frtType = 0;
            this.FrtMatOnly = _frtMatOnly = false;
            this.OverHead = _overHead = 0;
            this.OverHeadType = _overHeadType = 0;
            this.OverHeadMatOnly = _overHeadMatOnly = false;
            this.EverGuard = _everGuard = 0;
            this.EverGuardType = _everGuardType = 0;
            this.EverGuardMatOnly = _everGuardMatOnly = false;
            this.Pad = _pad = 0;
            this.PadType = _padType = 0;
            this.PadMatOnly = _padMatOnly = false;
            this.Labor = _labor = 0;
            this.LaborType = _laborType = 0;
            this.LaborMatOnly = _laborMatOnly = false;
            this.User1 = _user1 = 0;
            this.User1Type = _user1Type = 0;
            this.User1MatOnly = _user1MatOnly = false;
            this.User2 = _user2 = 0;
            this.User2Type = _user2Type = 0;
            this.User2MatOnly = _user2MatOnly = false;
            this.User3 = _user3 = 0;
            this.User3Type = _user3Type = 0;
            this.User3MatOnly = _user3MatOnly = false;
            this.User4 = _user4 = 0;
            this.User4Type = _user4Type = 0;
            this.User4MatOnly = _user4MatOnly = false;
            this.User5 = _user5 = 0;
            this.User5Type = _user5Type = 0;
            this.User5MatOnly = _user5MatOnly = false;
            this.User6 = _user6 = 0;
            this.User6Type = _user6Type = 0;
            this.User6MatOnly = _user6MatOnly = false;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // This is the only call in the class that passes true. The copy constructor, the
            // reader constructor and Merge each pass false after their values are in place.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column into both properties and snapshot, except the key by default. With
        /// clearPrimaryKey left true, SeqNum stays 0 from the chained constructor, so saving the
        /// copy inserts a new row. With false, the copy keeps the source's SeqNum, and because
        /// snapshot equals properties, an immediate Save finds no changed column. A null source
        /// leaves the blank state and skips the second AddOnInit call.
        /// </summary>
        public RXE_Load_Placement(RXE_Load_Placement rxe_load_placement, bool clearPrimaryKey = true)
            : this()
        {
            if (rxe_load_placement != null)
            {
                // Only the key depends on this flag. Every other column, the audit fields
                // included, is copied either way.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = rxe_load_placement.SeqNum;
                }
                this.XE_ProductType_SeqNum = _xE_ProductType_SeqNum = rxe_load_placement.XE_ProductType_SeqNum;
                this.Store = _store = rxe_load_placement.Store;
                this.Frt = _frt = rxe_load_placement.Frt;
                this.FrtType = _frtType = rxe_load_placement.FrtType;
                this.FrtMatOnly = _frtMatOnly = rxe_load_placement.FrtMatOnly;
                this.OverHead = _overHead = rxe_load_placement.OverHead;
                this.OverHeadType = _overHeadType = rxe_load_placement.OverHeadType;
                this.OverHeadMatOnly = _overHeadMatOnly = rxe_load_placement.OverHeadMatOnly;
                this.EverGuard = _everGuard = rxe_load_placement.EverGuard;
                this.EverGuardType = _everGuardType = rxe_load_placement.EverGuardType;
                this.EverGuardMatOnly = _everGuardMatOnly = rxe_load_placement.EverGuardMatOnly;
                this.Pad = _pad = rxe_load_placement.Pad;
                this.PadType = _padType = rxe_load_placement.PadType;
                this.PadMatOnly = _padMatOnly = rxe_load_placement.PadMatOnly;
                this.Labor = _labor = rxe_load_placement.Labor;
                this.LaborType = _laborType = rxe_load_placement.LaborType;
                this.LaborMatOnly = _laborMatOnly = rxe_load_placement.LaborMatOnly;
                this.User1 = _user1 = rxe_load_placement.User1;
                this.User1Type = _user1Type = rxe_load_placement.User1Type;
                this.User1MatOnly = _user1MatOnly = rxe_load_placement.User1MatOnly;
                this.User2 = _user2 = rxe_load_placement.User2;
                this.User2Type = _user2Type = rxe_load_placement.User2Type;
                this.User2MatOnly = _user2MatOnly = rxe_load_placement.User2MatOnly;
                this.User3 = _user3 = rxe_load_placement.User3;
                this.User3Type = _user3Type = rxe_load_placement.User3Type;
                this.User3MatOnly = _user3MatOnly = rxe_load_placement.User3MatOnly;
                this.User4 = _user4 = rxe_load_placement.User4;
                this.User4Type = _user4Type = rxe_load_placement.User4Type;
                this.User4MatOnly = _user4MatOnly = rxe_load_placement.User4MatOnly;
                this.User5 = _user5 = rxe_load_placement.User5;
                this.User5Type = _user5Type = rxe_load_placement.User5Type;
                this.User5MatOnly = _user5MatOnly = rxe_load_placement.User5MatOnly;
                this.User6 = _user6 = rxe_load_placement.User6;
                this.User6Type = _user6Type = rxe_load_placement.User6Type;
                this.User6MatOnly = _user6MatOnly = rxe_load_placement.User6MatOnly;
                // The audit values are copied even though Save never writes them. For a copy that
                // keeps its key, the copied LastChangedDateTime is the value its next update must
                // find in the row.
                this.InsertedBy = _insertedBy = rxe_load_placement.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = rxe_load_placement.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = rxe_load_placement.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = rxe_load_placement.LastChangedDateTime;

                // This call is reached only for a non-null source, after every copied value has
                // been assigned.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Builds an instance from the reader's current row. The caller must already have called
        /// Read and must have selected BASE_QUERY's columns in that order, because Init reads by
        /// ordinal. Both Get overloads use this constructor, and exceptions thrown by Init are not
        /// caught here.
        /// </summary>
        internal RXE_Load_Placement(SqlDataReader rs)
            :
            this()
        {
            // Init overwrites the defaults set by the chained constructor. So AddOnInit(true) from
            // that constructor runs against the blank values, and AddOnInit(false) here runs
            // against the loaded row.
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Loads all 40 columns by ordinal into both properties and snapshot, so afterwards the
        /// instance counts as unchanged. Refresh also uses it to reload an existing instance, which
        /// is how a successful Save ends with the snapshot matching the stored row. The ordinals
        /// must line up with BASE_QUERY: inserting or reordering a column there shifts every later
        /// index.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 throws when the column holds a database null, so every integer column must
            // be non-null for a row to load. The int fields have no way to hold a null.
            this.SeqNum = _seqNum = rs.GetInt32( 0);
            this.XE_ProductType_SeqNum = _xE_ProductType_SeqNum = rs.GetInt32( 1);
            this.Store = _store = rs.GetInt32( 2);
            this.Frt = _frt = rs.GetInt32( 3);
            this.FrtType = _frtType = rs.GetInt32( 4);
            // The flag columns are read as a single byte, so their type must be one that
            // SqlDataReader returns as byte; otherwise GetByte throws. The byte then goes through
            // Utilities.ConvertType<bool> with false as the second argument. Save writes the same
            // flags back as C# bool parameters.
            this.FrtMatOnly = _frtMatOnly = Utilities.ConvertType<bool>(rs.GetByte( 5), false);
            this.OverHead = _overHead = rs.GetInt32( 6);
            this.OverHeadType = _overHeadType = rs.GetInt32( 7);
            this.OverHeadMatOnly = _overHeadMatOnly = Utilities.ConvertType<bool>(rs.GetByte( 8), false);
            this.EverGuard = _everGuard = rs.GetInt32( 9);
            this.EverGuardType = _everGuardType = rs.GetInt32( 10);
            this.EverGuardMatOnly = _everGuardMatOnly = Utilities.ConvertType<bool>(rs.GetByte( 11), false);
            this.Pad = _pad = rs.GetInt32( 12);
            this.PadType = _padType = rs.GetInt32( 13);
            this.PadMatOnly = _padMatOnly = Utilities.ConvertType<bool>(rs.GetByte( 14), false);
            this.Labor = _labor = rs.GetInt32( 15);
            this.LaborType = _laborType = rs.GetInt32( 16);
            this.LaborMatOnly = _laborMatOnly = Utilities.ConvertType<bool>(rs.GetByte( 17), false);
            this.User1 = _user1 = rs.GetInt32( 18);
            this.User1Type = _user1Type = rs.GetInt32( 19);
            this.User1MatOnly = _user1MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 20), false);
            this.User2 = _user2 = rs.GetInt32( 21);
            this.User2Type = _user2Type = rs.GetInt32( 22);
            this.User2MatOnly = _user2MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 23), false);
            this.User3 = _user3 = rs.GetInt32( 24);
            this.User3Type = _user3Type = rs.GetInt32( 25);
            this.User3MatOnly = _user3MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 26), false);
            this.User4 = _user4 = rs.GetInt32( 27);
            this.User4Type = _user4Type = rs.GetInt32( 28);
            this.User4MatOnly = _user4MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 29), false);
            this.User5 = _user5 = rs.GetInt32( 30);
            this.User5Type = _user5Type = rs.GetInt32( 31);
            this.User5MatOnly = _user5MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 32), false);
            this.User6 = _user6 = rs.GetInt32( 33);
            this.User6Type = _user6Type = rs.GetInt32( 34);
            this.User6MatOnly = _user6MatOnly = Utilities.ConvertType<bool>(rs.GetByte( 35), false);
            // GetString also throws on a database null, so InsertedBy and LastChangedBy must hold
            // a value for a row to load. The text passes through Utilities.EvalStringIgnoreTab
            // before it is stored in the property and snapshot.
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString( 36));
            // The audit times go through SqlHelper.GetNullableDate by ordinal, which is how the
            // DateTime? fields can end up null. A null LastChangedDateTime switches Save's
            // concurrency condition to IS NULL.
            this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 37);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString( 38));
            this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 39);
        }
        #endregion

        /// <summary>
        /// Helper method to easily merge properties of this model from another instance.
        /// </summary>
        /// <param name="rxe_load_placement"></param>
        public void Merge(RXE_Load_Placement rxe_load_placement)
        {
            // Copies every column except SeqNum, but onto the properties only, leaving the
            // snapshot unchanged. On an existing row, any merged value that differs from the
            // snapshot is written by the next Save. The merged LastChangedDateTime becomes the
            // value the update's WHERE clause must match. A null source copies nothing, but
            // AddOnInit(false) below still runs.
            if (rxe_load_placement != null)
            {
                this.XE_ProductType_SeqNum = rxe_load_placement.XE_ProductType_SeqNum;
                this.Store = rxe_load_placement.Store;
                this.Frt = rxe_load_placement.Frt;
                this.FrtType = rxe_load_placement.FrtType;
                this.FrtMatOnly = rxe_load_placement.FrtMatOnly;
                this.OverHead = rxe_load_placement.OverHead;
                this.OverHeadType = rxe_load_placement.OverHeadType;
                this.OverHeadMatOnly = rxe_load_placement.OverHeadMatOnly;
                this.EverGuard = rxe_load_placement.EverGuard;
                this.EverGuardType = rxe_load_placement.EverGuardType;
                this.EverGuardMatOnly = rxe_load_placement.EverGuardMatOnly;
                this.Pad = rxe_load_placement.Pad;
                this.PadType = rxe_load_placement.PadType;
                this.PadMatOnly = rxe_load_placement.PadMatOnly;
                this.Labor = rxe_load_placement.Labor;
                this.LaborType = rxe_load_placement.LaborType;
                this.LaborMatOnly = rxe_load_placement.LaborMatOnly;
                this.User1 = rxe_load_placement.User1;
                this.User1Type = rxe_load_placement.User1Type;
                this.User1MatOnly = rxe_load_placement.User1MatOnly;
                this.User2 = rxe_load_placement.User2;
                this.User2Type = rxe_load_placement.User2Type;
                this.User2MatOnly = rxe_load_placement.User2MatOnly;
                this.User3 = rxe_load_placement.User3;
                this.User3Type = rxe_load_placement.User3Type;
                this.User3MatOnly = rxe_load_placement.User3MatOnly;
                this.User4 = rxe_load_placement.User4;
                this.User4Type = rxe_load_placement.User4Type;
                this.User4MatOnly = rxe_load_placement.User4MatOnly;
                this.User5 = rxe_load_placement.User5;
                this.User5Type = rxe_load_placement.User5Type;
                this.User5MatOnly = rxe_load_placement.User5MatOnly;
                this.User6 = rxe_load_placement.User6;
                this.User6Type = rxe_load_placement.User6Type;
                this.User6MatOnly = rxe_load_placement.User6MatOnly;
                this.InsertedBy = rxe_load_placement.InsertedBy;
                this.InsertedDateTime = rxe_load_placement.InsertedDateTime;
                this.LastChangedBy = rxe_load_placement.LastChangedBy;
                this.LastChangedDateTime = rxe_load_placement.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties

        /// <summary>
        /// SeqNum is set only within this assembly: by Init on load, by Save from the insert
        /// identity, by Delete back to zero, and by a constructor or ResetFromCached. A value of
        /// zero means not yet stored. That single test drives ExistsInDatabase, IsInsert, Equals
        /// and GetHashCode.
        /// </summary>
        public int SeqNum {  get; internal set; }

        /// <summary>
        /// The editable columns have public setters. Changing one marks it for the next update only
        /// because it then differs from its snapshot field; no flag or event is raised.
        /// </summary>
        public int XE_ProductType_SeqNum {  get; set; }

        public int Store {  get; set; }

        public int Frt {  get; set; }

        public int FrtType {  get; set; }

        public bool FrtMatOnly {  get; set; }

        public int OverHead {  get; set; }

        public int OverHeadType {  get; set; }

        public bool OverHeadMatOnly {  get; set; }

        public int EverGuard {  get; set; }

        public int EverGuardType {  get; set; }

        public bool EverGuardMatOnly {  get; set; }

        public int Pad {  get; set; }

        public int PadType {  get; set; }

        public bool PadMatOnly {  get; set; }

        public int Labor {  get; set; }

        public int LaborType {  get; set; }

        public bool LaborMatOnly {  get; set; }

        public int User1 {  get; set; }

        public int User1Type {  get; set; }

        public bool User1MatOnly {  get; set; }

        public int User2 {  get; set; }

        public int User2Type {  get; set; }

        public bool User2MatOnly {  get; set; }

        public int User3 {  get; set; }

        public int User3Type {  get; set; }

        public bool User3MatOnly {  get; set; }

        public int User4 {  get; set; }

        public int User4Type {  get; set; }

        public bool User4MatOnly {  get; set; }

        public int User5 {  get; set; }

        public int User5Type {  get; set; }

        public bool User5MatOnly {  get; set; }

        public int User6 {  get; set; }

        public int User6Type {  get; set; }

        public bool User6MatOnly {  get; set; }

        /// <summary>
        /// The audit columns have internal setters and never appear in the INSERT or UPDATE text.
        /// Their values arrive only when Init reads the row, for example during the Refresh that
        /// follows each successful save.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Besides being read back from the row, this value acts as a concurrency token. An update
        /// matches only if the stored LastChangedDateTime equals it, or if both are null.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        public override bool ExistsInDatabase
        {
            get
            {
                // A new instance has SeqNum 0, and a successful insert sets it from the returned
                // identity. For example, 0 means Save inserts, while 57 means Save updates row 57.
                // A successful Delete resets the key to 0.
                return (this.SeqNum != 0);
            }
        }

        /// <summary>
        /// Always the inverse of ExistsInDatabase, so both change together whenever SeqNum moves
        /// between zero and a real key.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return (!this.ExistsInDatabase);
            }
        }

        /// <summary>
        /// Shows the key as text, so an unsaved instance reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Every instance reports the table name, whatever its data.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return RXE_Load_Placement.TABLE;
            }
        }

        /// <summary>
        /// Method to save this model.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch picks Update or Insert. The catch block relies on this to
            // know whether it still has to create the response.
            OperationResponseList response = null;
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;
            try
            {
                // The command comes from Zenlavo.Database.DbLogon.SqlCommand and is disposed when
                // this block ends. All text and parameters for one save are added to this single
                // command, so each branch builds its statement from nothing.
                using (SqlCommand dbc = Zenlavo.Database.DbLogon.SqlCommand)
                { 

                    // The branch depends on SeqNum alone: nonzero updates, zero inserts. An
                    // instance loaded with Get, or copied with clearPrimaryKey false, therefore
                    // updates its existing row.
                    if (this.ExistsInDatabase) 
                    {
                        // ** UPDATE PROCESS
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation in both branches. Whatever it changes is
                        // what gets validated and then compared against the snapshot.
                        PreSave(response, skipValidation);

                        // With skipValidation true, no validator is fetched and the response keeps
                        // only what PreSave left in it. Otherwise the validator is asked about an
                        // Update, while the insert branch asks about an Insert.
                        if (!skipValidation)
                        {
                            dataValidator = base.GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // An error left by PreSave or validation stops the update here. No SQL
                        // runs and PostSave is not called, so the caller receives only the error
                        // response.
                        if (!response.IsError)
                        {
                            // first decides whether a comma goes before the next assignment.
                            // doSave records whether any column differed at all.
                            bool first = true;
                            bool doSave = false; //True if data to save.
                            // The SET list is built column by column; each block adds an
                            // assignment and its parameter only when the property differs from its
                            // snapshot. For example, if only Store and Pad changed, the finished
                            // text is UPDATE [dbo].[RXE_Load_Placement] SET
                            // [Store]=@Store,[Pad]=@Pad WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            dbc.CommandText = "UPDATE [dbo].[RXE_Load_Placement] SET ";

                            // Each comparison is against the snapshot, not against the database. A
                            // value that was changed and then set back before saving produces no
                            // assignment.
                            if (this.XE_ProductType_SeqNum != _xE_ProductType_SeqNum) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[XE_ProductType_SeqNum]=@XE_ProductType_SeqNum";
                                SqlHelper.AddWithValue(dbc, "@XE_ProductType_SeqNum", this.XE_ProductType_SeqNum);
                                doSave = true;
                                first = false;
                            }
                            if (this.Store != _store) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(dbc, "@Store", this.Store);
                                doSave = true;
                                first = false;
                            }
                            if (this.Frt != _frt) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[Frt]=@Frt";
                                SqlHelper.AddWithValue(dbc, "@Frt", this.Frt);
                                doSave = true;
                                first = false;
                            }
                            if (this.FrtType != _frtType) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[FrtType]=@FrtType";
                                SqlHelper.AddWithValue(dbc, "@FrtType", this.FrtType);
                                doSave = true;
                                first = false;
                            }
                            // Flags take the same path as integers. A changed bool is sent as a
                            // bool parameter, and Init later reads the stored value back as a
                            // byte.
                            if (this.FrtMatOnly != _frtMatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[FrtMatOnly]=@FrtMatOnly";
                                SqlHelper.AddWithValue(dbc, "@FrtMatOnly", this.FrtMatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.OverHead != _overHead) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[OverHead]=@OverHead";
                                SqlHelper.AddWithValue(dbc, "@OverHead", this.OverHead);
                                doSave = true;
                                first = false;
                            }
                            if (this.OverHeadType != _overHeadType) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[OverHeadType]=@OverHeadType";
                                SqlHelper.AddWithValue(dbc, "@OverHeadType", this.OverHeadType);
                                doSave = true;
                                first = false;
                            }
                            if (this.OverHeadMatOnly != _overHeadMatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[OverHeadMatOnly]=@OverHeadMatOnly";
                                SqlHelper.AddWithValue(dbc, "@OverHeadMatOnly", this.OverHeadMatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.EverGuard != _everGuard) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[EverGuard]=@EverGuard";
                                SqlHelper.AddWithValue(dbc, "@EverGuard", this.EverGuard);
                                doSave = true;
                                first = false;
                            }
                            if (this.EverGuardType != _everGuardType) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[EverGuardType]=@EverGuardType";
                                SqlHelper.AddWithValue(dbc, "@EverGuardType", this.EverGuardType);
                                doSave = true;
                                first = false;
                            }
                            if (this.EverGuardMatOnly != _everGuardMatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[EverGuardMatOnly]=@EverGuardMatOnly";
                                SqlHelper.AddWithValue(dbc, "@EverGuardMatOnly", this.EverGuardMatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.Pad != _pad) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[Pad]=@Pad";
                                SqlHelper.AddWithValue(dbc, "@Pad", this.Pad);
                                doSave = true;
                                first = false;
                            }
                            if (this.PadType != _padType) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[PadType]=@PadType";
                                SqlHelper.AddWithValue(dbc, "@PadType", this.PadType);
                                doSave = true;
                                first = false;
                            }
                            if (this.PadMatOnly != _padMatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[PadMatOnly]=@PadMatOnly";
                                SqlHelper.AddWithValue(dbc, "@PadMatOnly", this.PadMatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.Labor != _labor) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[Labor]=@Labor";
                                SqlHelper.AddWithValue(dbc, "@Labor", this.Labor);
                                doSave = true;
                                first = false;
                            }
                            if (this.LaborType != _laborType) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[LaborType]=@LaborType";
                                SqlHelper.AddWithValue(dbc, "@LaborType", this.LaborType);
                                doSave = true;
                                first = false;
                            }
                            if (this.LaborMatOnly != _laborMatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[LaborMatOnly]=@LaborMatOnly";
                                SqlHelper.AddWithValue(dbc, "@LaborMatOnly", this.LaborMatOnly);
                                doSave = true;
                                first = false;
                            }
                            // The User1 to User6 groups repeat the pattern of the fixed groups
                            // above: value, type and flag are compared separately. Changing only
                            // User3Type, for instance, adds just [User3Type]=@User3Type.
                            if (this.User1 != _user1) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User1]=@User1";
                                SqlHelper.AddWithValue(dbc, "@User1", this.User1);
                                doSave = true;
                                first = false;
                            }
                            if (this.User1Type != _user1Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User1Type]=@User1Type";
                                SqlHelper.AddWithValue(dbc, "@User1Type", this.User1Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User1MatOnly != _user1MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User1MatOnly]=@User1MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User1MatOnly", this.User1MatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.User2 != _user2) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User2]=@User2";
                                SqlHelper.AddWithValue(dbc, "@User2", this.User2);
                                doSave = true;
                                first = false;
                            }
                            if (this.User2Type != _user2Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User2Type]=@User2Type";
                                SqlHelper.AddWithValue(dbc, "@User2Type", this.User2Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User2MatOnly != _user2MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User2MatOnly]=@User2MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User2MatOnly", this.User2MatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.User3 != _user3) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User3]=@User3";
                                SqlHelper.AddWithValue(dbc, "@User3", this.User3);
                                doSave = true;
                                first = false;
                            }
                            if (this.User3Type != _user3Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User3Type]=@User3Type";
                                SqlHelper.AddWithValue(dbc, "@User3Type", this.User3Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User3MatOnly != _user3MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User3MatOnly]=@User3MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User3MatOnly", this.User3MatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.User4 != _user4) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User4]=@User4";
                                SqlHelper.AddWithValue(dbc, "@User4", this.User4);
                                doSave = true;
                                first = false;
                            }
                            if (this.User4Type != _user4Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User4Type]=@User4Type";
                                SqlHelper.AddWithValue(dbc, "@User4Type", this.User4Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User4MatOnly != _user4MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User4MatOnly]=@User4MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User4MatOnly", this.User4MatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.User5 != _user5) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User5]=@User5";
                                SqlHelper.AddWithValue(dbc, "@User5", this.User5);
                                doSave = true;
                                first = false;
                            }
                            if (this.User5Type != _user5Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User5Type]=@User5Type";
                                SqlHelper.AddWithValue(dbc, "@User5Type", this.User5Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User5MatOnly != _user5MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User5MatOnly]=@User5MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User5MatOnly", this.User5MatOnly);
                                doSave = true;
                                first = false;
                            }
                            if (this.User6 != _user6) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User6]=@User6";
                                SqlHelper.AddWithValue(dbc, "@User6", this.User6);
                                doSave = true;
                                first = false;
                            }
                            if (this.User6Type != _user6Type) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User6Type]=@User6Type";
                                SqlHelper.AddWithValue(dbc, "@User6Type", this.User6Type);
                                doSave = true;
                                first = false;
                            }
                            if (this.User6MatOnly != _user6MatOnly) 
                            {
                                dbc.CommandText += (first ? "" : ",") + "[User6MatOnly]=@User6MatOnly";
                                SqlHelper.AddWithValue(dbc, "@User6MatOnly", this.User6MatOnly);
                                doSave = true;
                                first = false;
                            }
                            // The key condition is added whether or not any column changed, so the
                            // text is always complete. It is executed only when doSave is true.
                            dbc.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(dbc, "@SeqNum", this.SeqNum);
                            // This is the concurrency check: the row must still carry the
                            // LastChangedDateTime this instance holds. SQL equality never matches
                            // a null, so a null property is tested with IS NULL instead. A row
                            // read with a null time is matched by IS NULL, while one read with a
                            // value must still hold exactly that value.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                dbc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The check uses the property, not the snapshot field. The two
                                // differ only after Merge or an internal setter has changed the
                                // property since the last load.
                                dbc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(dbc, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // When no column differs, the command is never executed and no Save
                            // result is added, yet PostSave still runs below.
                            if (doSave)
                            {
                                // The outcome comes back in sqlResponse and is recorded under
                                // "Save" rather than thrown. If the WHERE clause matches no row,
                                // for example because another writer changed LastChangedDateTime,
                                // nothing in the table changes.
                                Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(dbc, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading after a successful update brings the snapshot and
                                    // audit values in line with the stored row, so the next Save
                                    // starts with no differences. Refresh reports its own failures
                                    // only through its return value, which is ignored here.
                                    Refresh();
                                }
                            } //No data has been changed.

                            // PostSave runs whether or not anything was written, and whether the
                            // write succeeded or failed. It receives the response with any error
                            // already in it.
                            PostSave(response, skipValidation);
                        }
                    } 
                    else 
                    {
                        // ** INSERT PROCESS **
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert branch mirrors the update branch: PreSave, optional
                        // validation, then the write only when the response holds no error.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = base.GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {

                            // Every editable column is sent, changed or not. SeqNum is left to the
                            // database identity and the four audit columns are not listed, so
                            // whatever values the table gives them only appear after the Refresh
                            // below.
                            dbc.CommandText = "INSERT INTO [dbo].[RXE_Load_Placement] " +
                                "([XE_ProductType_SeqNum],[Store],[Frt],[FrtType],[FrtMatOnly],[OverHead],[OverHeadType],[OverHeadMatOnly],[EverGuard],[EverGuardType],[EverGuardMatOnly],[Pad],[PadType],[PadMatOnly],[Labor],[LaborType],[LaborMatOnly],[User1],[User1Type],[User1MatOnly],[User2],[User2Type],[User2MatOnly],[User3],[User3Type],[User3MatOnly],[User4],[User4Type],[User4MatOnly],[User5],[User5Type],[User5MatOnly],[User6],[User6Type],[User6MatOnly]) VALUES " +
                                "(@XE_ProductType_SeqNum,@Store,@Frt,@FrtType,@FrtMatOnly,@OverHead,@OverHeadType,@OverHeadMatOnly,@EverGuard,@EverGuardType,@EverGuardMatOnly,@Pad,@PadType,@PadMatOnly,@Labor,@LaborType,@LaborMatOnly,@User1,@User1Type,@User1MatOnly,@User2,@User2Type,@User2MatOnly,@User3,@User3Type,@User3MatOnly,@User4,@User4Type,@User4MatOnly,@User5,@User5Type,@User5MatOnly,@User6,@User6Type,@User6MatOnly)";
                            // Parameter names must match the placeholders in the VALUES list one
                            // for one; a placeholder without a parameter makes the command fail
                            // when it runs.
                            SqlHelper.AddWithValue(dbc, "@XE_ProductType_SeqNum", this.XE_ProductType_SeqNum);
                            SqlHelper.AddWithValue(dbc, "@Store", this.Store);
                            SqlHelper.AddWithValue(dbc, "@Frt", this.Frt);
                            SqlHelper.AddWithValue(dbc, "@FrtType", this.FrtType);
                            SqlHelper.AddWithValue(dbc, "@FrtMatOnly", this.FrtMatOnly);
                            SqlHelper.AddWithValue(dbc, "@OverHead", this.OverHead);
                            SqlHelper.AddWithValue(dbc, "@OverHeadType", this.OverHeadType);
                            SqlHelper.AddWithValue(dbc, "@OverHeadMatOnly", this.OverHeadMatOnly);
                            SqlHelper.AddWithValue(dbc, "@EverGuard", this.EverGuard);
                            SqlHelper.AddWithValue(dbc, "@EverGuardType", this.EverGuardType);
                            SqlHelper.AddWithValue(dbc, "@EverGuardMatOnly", this.EverGuardMatOnly);
                            SqlHelper.AddWithValue(dbc, "@Pad", this.Pad);
                            SqlHelper.AddWithValue(dbc, "@PadType", this.PadType);
                            SqlHelper.AddWithValue(dbc, "@PadMatOnly", this.PadMatOnly);
                            SqlHelper.AddWithValue(dbc, "@Labor", this.Labor);
                            SqlHelper.AddWithValue(dbc, "@LaborType", this.LaborType);
                            SqlHelper.AddWithValue(dbc, "@LaborMatOnly", this.LaborMatOnly);
                            SqlHelper.AddWithValue(dbc, "@User1", this.User1);
                            SqlHelper.AddWithValue(dbc, "@User1Type", this.User1Type);
                            SqlHelper.AddWithValue(dbc, "@User1MatOnly", this.User1MatOnly);
                            SqlHelper.AddWithValue(dbc, "@User2", this.User2);
                            SqlHelper.AddWithValue(dbc, "@User2Type", this.User2Type);
                            SqlHelper.AddWithValue(dbc, "@User2MatOnly", this.User2MatOnly);
                            SqlHelper.AddWithValue(dbc, "@User3", this.User3);
                            SqlHelper.AddWithValue(dbc, "@User3Type", this.User3Type);
                            SqlHelper.AddWithValue(dbc, "@User3MatOnly", this.User3MatOnly);
                            SqlHelper.AddWithValue(dbc, "@User4", this.User4);
                            SqlHelper.AddWithValue(dbc, "@User4Type", this.User4Type);
                            SqlHelper.AddWithValue(dbc, "@User4MatOnly", this.User4MatOnly);
                            SqlHelper.AddWithValue(dbc, "@User5", this.User5);
                            SqlHelper.AddWithValue(dbc, "@User5Type", this.User5Type);
                            SqlHelper.AddWithValue(dbc, "@User5MatOnly", this.User5MatOnly);
                            SqlHelper.AddWithValue(dbc, "@User6", this.User6);
                            SqlHelper.AddWithValue(dbc, "@User6Type", this.User6Type);
                            SqlHelper.AddWithValue(dbc, "@User6MatOnly", this.User6MatOnly);

                            // The helper runs the insert and returns the new key in
                            // sqlResponse.Identity. A failure is recorded in sqlResponse rather
                            // than thrown, and leaves SeqNum at 0.
                            Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbc);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting the key before Refresh is what lets Refresh find the new
                                // row. It also flips ExistsInDatabase, so a later Save of this
                                // instance updates instead of inserting again. Only the property
                                // is set here; Init inside Refresh then sets the snapshot field
                                // too.
                                this.SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            // As on the update path, PostSave sees the response whether the insert
                            // succeeded or not.
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception thrown before either branch created the response, such as while
                // obtaining the command, still yields a response. Its operation is chosen from the
                // key at that moment, and the exception is added as the "Save" result.
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save",e);
            } 
            return response;
        }

        /// <summary>
        /// Reloads this row by its current SeqNum and, through Init, overwrites both properties and
        /// snapshot, discarding unsaved edits. It returns true only when a row was found. False
        /// covers both a missing row and a caught exception, and when no row matches the instance
        /// is left untouched. With SeqNum 0 it simply queries for key 0.
        /// </summary>
        public override bool Refresh()
        {
            bool value = false;
            try
            {
                using (SqlCommand dbc = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    dbc.CommandText = BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(dbc, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        // Only the first row is read, since SeqNum identifies a single row.
                        if (rs.Read()) 
                        {
                            Init(rs);
                            value = true;
                        }
                    }
                }
            } 
            catch (Exception e)
            {
                LOG.Error(e);
                value = false;
            } 
            return value;
        }
        
        /// <summary>
        /// Loads one row by key. It returns null both when no row matches and when an exception was
        /// caught and logged, so the result alone cannot tell the two apart.
        /// </summary>
        public static RXE_Load_Placement Get(int SeqNum) 
        {
            RXE_Load_Placement value = null;
            try
            {
                using (SqlCommand dbc = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    dbc.CommandText = BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(dbc, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        if (rs.Read()) 
                        {
                            // The reader constructor fills properties and snapshot from the
                            // current row, so the returned instance starts unchanged and will
                            // update that row when saved.
                            value = new RXE_Load_Placement(rs);
                        }
                    }
                }
            } 
            catch (Exception e)
            {
                LOG.Error(e);
                value = null;
            } 
            return value;
        }
        
        /// <summary>
        /// Loads every row whose SeqNum is in the list, in whatever order the database returns
        /// them. Keys with no row are simply absent from the result. Any exception is logged and
        /// yields an empty list.
        /// </summary>
        public static List<RXE_Load_Placement> Get(List<int> SeqNum) 
        {
            List<RXE_Load_Placement> value = new List<RXE_Load_Placement>();
            try
            {
                using (SqlCommand dbc = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    dbc.CommandText = BASE_QUERY+"WHERE ";
                    // SqlHelper.AddSqlInClause receives the command, a "@Param" prefix, the column
                    // name and the keys. It must complete the condition, because BASE_QUERY +
                    // "WHERE " alone is not a valid statement.
                    SqlHelper.AddSqlInClause<int>(dbc, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        while (rs.Read()) 
                        {
                            value.Add(new RXE_Load_Placement(rs));
                        }
                    }
                }
            } 
            catch (Exception e)
            {
                LOG.Error(e);
                // A fresh empty list replaces any rows read before the failure, so a partial
                // result is never returned.
                value = new List<RXE_Load_Placement>();
            } 
            return value;
        }

        /// <summary>
        /// Reset the data in this instance back to the data in this object
        /// that was set on instantiation or after last save.
        /// </summary>
        public void ResetFromCached() 
        {
            // Restores every property from the snapshot, key and audit fields included. This
            // undoes edits and Merge calls made since the last load, copy, save or delete, so a
            // Save afterwards finds no differing column. Nothing is read from the database.
            this.SeqNum = _seqNum;
            this.XE_ProductType_SeqNum = _xE_ProductType_SeqNum;
            this.Store = _store;
            this.Frt = _frt;
            this.FrtType = _frtType;
            this.FrtMatOnly = _frtMatOnly;
            this.OverHead = _overHead;
            this.OverHeadType = _overHeadType;
            this.OverHeadMatOnly = _overHeadMatOnly;
            this.EverGuard = _everGuard;
            this.EverGuardType = _everGuardType;
            this.EverGuardMatOnly = _everGuardMatOnly;
            this.Pad = _pad;
            this.PadType = _padType;
            this.PadMatOnly = _padMatOnly;
            this.Labor = _labor;
            this.LaborType = _laborType;
            this.LaborMatOnly = _laborMatOnly;
            this.User1 = _user1;
            this.User1Type = _user1Type;
            this.User1MatOnly = _user1MatOnly;
            this.User2 = _user2;
            this.User2Type = _user2Type;
            this.User2MatOnly = _user2MatOnly;
            this.User3 = _user3;
            this.User3Type = _user3Type;
            this.User3MatOnly = _user3MatOnly;
            this.User4 = _user4;
            this.User4Type = _user4Type;
            this.User4MatOnly = _user4MatOnly;
            this.User5 = _user5;
            this.User5Type = _user5Type;
            this.User5MatOnly = _user5MatOnly;
            this.User6 = _user6;
            this.User6Type = _user6Type;
            this.User6MatOnly = _user6MatOnly;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this instance of this model from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before anything else, unlike in Save, so the catch block can always append
            // to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand dbc = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Validation runs only when skipValidation is false. No pre-step like Save's
                    // PreSave runs before it.
                    if (!skipValidation)
                    {
                        dataValidator = base.GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        // Deletes by key alone, without the LastChangedDateTime condition that
                        // Save's update uses. With SeqNum 0 it targets key 0.
                        dbc.CommandText = "DELETE FROM [dbo].[RXE_Load_Placement] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(dbc, "@SeqNum", this.SeqNum);
                        Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(dbc);
                        response.AddResult("Delete", sqlResponse);

                        // PostDelete runs once the delete has been attempted, whether or not it
                        // failed. It runs before the key is cleared, so this instance's SeqNum is
                        // still readable then.
                        PostDelete(response);

                        if (!sqlResponse.IsError)
                        {
                            // Only the key and audit fields are cleared, in both properties and
                            // snapshot. The editable columns keep their values, so a later Save of
                            // this instance inserts them as a new row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete",e);
            }
            return response;
        }
        
        /// <summary>
        /// Returns the fixed table name for every instance, without the key or any column values.
        /// </summary>
        public override string ToString() 
        {
            return "RXE_Load_Placement";
        }
        
        /// <summary>
        /// Equality depends on the key alone. Two instances of the same row are equal whatever
        /// their other values, and any two unsaved instances, both with SeqNum 0, are equal too.
        /// </summary>
        public override bool Equals(object obj) 
        {
            return (obj != null && obj is RXE_Load_Placement && ((RXE_Load_Placement)obj).SeqNum == this.SeqNum);
        }
        
        /// <summary>
        /// Hashes only SeqNum, matching Equals. The hash changes when an insert assigns the key or
        /// a delete clears it, so an instance held in a hash-based collection across a save or
        /// delete stays filed under its old hash.
        /// </summary>
        public override int GetHashCode() 
        {
            return this.SeqNum.GetHashCode();
        }
    }
}
