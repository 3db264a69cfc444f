/*
 * Maps one row of the POShipTo table to an editable object and runs every read, insert, update and
 * delete for it. Loads and saves both write the backing fields (`_pO_Num` and so on) alongside the
 * public properties, so those fields always hold the last known database state. Save compares each
 * property against its backing field and updates only the columns that differ. Save turns into an
 * INSERT when SeqNum is 0, and both branches end in Refresh, which reloads the row and resets the
 * backing fields. Updates are guarded by the row's LastChangedDateTime, so a stale copy cannot
 * overwrite a newer one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One instance per shipping-destination row. SeqNum is the database key, and PO_Num with
    /// Line_Num is a second way to look a row up (see Get(string, int)).
    /// </summary>
    public class POShipTo : AbstractModel
    {
        /// <summary>
        /// LOG receives the exceptions swallowed by the catch blocks below. TABLE doubles as
        /// DefaultFriendlyName.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(POShipTo).FullName); public static readonly string TABLE = "POShipTo";
        /// <summary>
        /// Column-name constants for the POShipTo table. The SQL strings in this class spell the
        /// names out inline rather than using these constants, so renaming a column means changing
        /// both.
        /// </summary>
        public static readonly string CN_PO_Num = "PO_Num";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_Ship_Name = "Ship_Name";
        public static readonly string CN_Ship_Addr1 = "Ship_Addr1";
        public static readonly string CN_Ship_Addr2 = "Ship_Addr2";
        public static readonly string CN_Ship_City = "Ship_City";
        public static readonly string CN_Ship_State = "Ship_State";
        public static readonly string CN_Ship_Zip = "Ship_Zip";
        public static readonly string CN_Contact = "Contact";
        public static readonly string CN_Contact_Email = "Contact_Email";
        public static readonly string CN_Ship_Tele = "Ship_Tele";
        public static readonly string CN_Ship_Via = "Ship_Via";
        public static readonly string CN_Ship_To_Notes = "Ship_To_Notes";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These lengths are passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int PO_NUM_SIZE = 8;
        public static readonly int SHIP_NAME_SIZE = 80;
        public static readonly int SHIP_ADDR1_SIZE = 30;
        public static readonly int SHIP_ADDR2_SIZE = 30;
        public static readonly int SHIP_CITY_SIZE = 30;
        public static readonly int SHIP_STATE_SIZE = 5;
        public static readonly int SHIP_ZIP_SIZE = 10;
        public static readonly int CONTACT_SIZE = 30;
        public static readonly int CONTACT_EMAIL_SIZE = 100;
        public static readonly int SHIP_TELE_SIZE = 12;
        public static readonly int SHIP_VIA_SIZE = 20;
        public static readonly int SHIP_TO_NOTES_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here fixes the ordinals Init reads by position (0 = PO_Num through 17 =
        /// LastChangedDateTime), so adding or reordering columns requires the same change in Init.
        /// The trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) makes these
        /// reads take no shared locks on SQL Server, so they can see uncommitted data from other
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [POShipTo].[PO_Num],[POShipTo].[Line_Num],[POShipTo].[Ship_Name],[POShipTo].[Ship_Addr1],[POShipTo].[Ship_Addr2],[POShipTo].[Ship_City],[POShipTo].[Ship_State],[POShipTo].[Ship_Zip],[POShipTo].[Contact],[POShipTo].[Contact_Email],[POShipTo].[Ship_Tele],[POShipTo].[Ship_Via],[POShipTo].[Ship_To_Notes],[POShipTo].[SeqNum],[POShipTo].[InsertedBy],[POShipTo].[InsertedDateTime],[POShipTo].[LastChangedBy],[POShipTo].[LastChangedDateTime] FROM [dbo].[POShipTo] WITH(NOLOCK) ";
        /// <summary>
        /// Backing fields form a snapshot of the last loaded or saved values. The properties hold
        /// the working values. Save compares the two to build its SET list, and ResetFromCached
        /// copies the snapshot back.
        /// </summary>
        private string _pO_Num = null;
        private int _line_Num = 0;
        private string _ship_Name = null;
        private string _ship_Addr1 = null;
        private string _ship_Addr2 = null;
        private string _ship_City = null;
        private string _ship_State = null;
        private string _ship_Zip = null;
        private string _contact = null;
        private string _contact_Email = null;
        private string _ship_Tele = null;
        private string _ship_Via = null;
        private string _ship_To_Notes = null;
        private int _seqNum = 0;
        private string _insertedBy = null;
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = null;
        private DateTime? _lastChangedDateTime = null;
        /// <summary>
        /// Sets strings to "" and dates to null, and sets snapshot and properties to the same
        /// values, so a fresh object has nothing dirty. SeqNum 0 makes ExistsInDatabase false, so
        /// its first Save inserts.
        /// </summary>
        public POShipTo()
            : base()
        {
            _pO_Num = PO_Num = "";
            _line_Num = Line_Num = 0;
            _ship_Name = Ship_Name = "";
            _ship_Addr1 = Ship_Addr1 = "";
            _ship_Addr2 = Ship_Addr2 = "";
            _ship_City = Ship_City = "";
            _ship_State = Ship_State = "";
            _ship_Zip = Ship_Zip = "";
            _contact = Contact = "";
            _contact_Email = Contact_Email = "";
            _ship_Tele = Ship_Tele = "";
            _ship_Via = Ship_Via = "";
            _ship_To_Notes = Ship_To_Notes = "";
            _seqNum = SeqNum = 0;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            // A new object passes true to AddOnInit. The copy, reader and merge paths pass false.
            AddOnInit(true);
        }
        /// <summary>
        /// Copies all values and snapshots from another instance. With the default clearPrimaryKey
        /// = true, SeqNum stays 0 from this(), so the copy counts as a new row and its Save inserts
        /// a duplicate of the source's data. With false, the copy points at the same row and its
        /// Save updates it. A null source leaves the defaults from this(), and AddOnInit then runs
        /// only once, with true.
        /// </summary>
        public POShipTo(POShipTo poshipto, bool clearPrimaryKey = true)
            : this()
        {
            if (poshipto != null)
            {
                _pO_Num = PO_Num = poshipto.PO_Num;
                _line_Num = Line_Num = poshipto.Line_Num;
                _ship_Name = Ship_Name = poshipto.Ship_Name;
                _ship_Addr1 = Ship_Addr1 = poshipto.Ship_Addr1;
                _ship_Addr2 = Ship_Addr2 = poshipto.Ship_Addr2;
                _ship_City = Ship_City = poshipto.Ship_City;
                _ship_State = Ship_State = poshipto.Ship_State;
                _ship_Zip = Ship_Zip = poshipto.Ship_Zip;
                _contact = Contact = poshipto.Contact;
                _contact_Email = Contact_Email = poshipto.Contact_Email;
                _ship_Tele = Ship_Tele = poshipto.Ship_Tele;
                _ship_Via = Ship_Via = poshipto.Ship_Via;
                _ship_To_Notes = Ship_To_Notes = poshipto.Ship_To_Notes;
                // The key is copied only when asked for. Leaving it 0 is what turns the copy into
                // an insert candidate.
                if (!clearPrimaryKey) { _seqNum = SeqNum = poshipto.SeqNum; }
                _insertedBy = InsertedBy = poshipto.InsertedBy;
                _insertedDateTime = InsertedDateTime = poshipto.InsertedDateTime;
                _lastChangedBy = LastChangedBy = poshipto.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = poshipto.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Builds an instance from the current row of a reader. The reader must be positioned on a
        /// row produced by BASE_QUERY, because Init reads by ordinal.
        /// </summary>
        internal POShipTo(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Fills both properties and snapshot from the reader, which marks the object clean.
        /// Refresh reuses this. The string columns are read with GetString, which throws on a
        /// database NULL, so these columns are expected to be non-null. Only the two dates go
        /// through the nullable helper.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            _pO_Num = PO_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            _line_Num = Line_Num = rs.GetInt32(1);
            _ship_Name = Ship_Name = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            _ship_Addr1 = Ship_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            _ship_Addr2 = Ship_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _ship_City = Ship_City = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            _ship_State = Ship_State = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            _ship_Zip = Ship_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _contact = Contact = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            _contact_Email = Contact_Email = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            _ship_Tele = Ship_Tele = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            _ship_Via = Ship_Via = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            _ship_To_Notes = Ship_To_Notes = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            _seqNum = SeqNum = rs.GetInt32(13);
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 15);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
        }
        /// <summary>
        /// Copies the source's editable and audit values into the properties only. SeqNum and the
        /// snapshot fields stay as they were, so a following Save updates this object's own row and
        /// writes every column that differs from what was loaded. AddOnInit(false) runs even when
        /// the source is null.
        /// </summary>
        public void Merge(POShipTo poshipto)
        {
            if (poshipto != null)
            {
                PO_Num = poshipto.PO_Num;
                Line_Num = poshipto.Line_Num;
                Ship_Name = poshipto.Ship_Name;
                Ship_Addr1 = poshipto.Ship_Addr1;
                Ship_Addr2 = poshipto.Ship_Addr2;
                Ship_City = poshipto.Ship_City;
                Ship_State = poshipto.Ship_State;
                Ship_Zip = poshipto.Ship_Zip;
                Contact = poshipto.Contact;
                Contact_Email = poshipto.Contact_Email;
                Ship_Tele = poshipto.Ship_Tele;
                Ship_Via = poshipto.Ship_Via;
                Ship_To_Notes = poshipto.Ship_To_Notes;
                InsertedBy = poshipto.InsertedBy;
                InsertedDateTime = poshipto.InsertedDateTime;
                LastChangedBy = poshipto.LastChangedBy;
                LastChangedDateTime = poshipto.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        /// <summary>
        /// Working values. Changes here stay in memory until Save. The audit properties and SeqNum
        /// below have internal setters and are never written by Save.
        /// </summary>
        public string PO_Num { get; set; }
        public int Line_Num { get; set; }
        public string Ship_Name { get; set; }
        public string Ship_Addr1 { get; set; }
        public string Ship_Addr2 { get; set; }
        public string Ship_City { get; set; }
        public string Ship_State { get; set; }
        public string Ship_Zip { get; set; }
        public string Contact { get; set; }
        public string Contact_Email { get; set; }
        public string Ship_Tele { get; set; }
        public string Ship_Via { get; set; }
        public string Ship_To_Notes { get; set; }
        public int SeqNum { get; internal set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// SeqNum 0 means "not yet inserted". Insert sets it from the identity value, and a
        /// successful Delete sets it back to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (!(SeqNum == 0)); }
        }
        public override bool IsInsert
        {
            get { return (!ExistsInDatabase); }
        }
        /// <summary>
        /// Gives "0" for an object that has not been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        /// <summary>
        /// Returns an OperationResponseList and never throws. Validation errors, SQL errors and
        /// exceptions all land in the returned list. PreSave and PostSave run only on the path
        /// where validation passed, and PostSave runs even when the SQL itself failed.
        /// skipValidation = true bypasses GetDataValidator entirely.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retval = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        retval = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes on the object is
                        // what gets validated and written.
                        PreSave(retval, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retval.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!retval.IsError)
                        {
                            // first controls comma placement between SET items. save records
                            // whether any column changed at all.
                            Boolean first = true;
                            Boolean save = false;
                            cmd.CommandText = "UPDATE [dbo].[POShipTo] SET ";
                            // Each changed column adds one "[col]=@col" item and one parameter.
                            // For example, if only Ship_City and Contact changed, the text becomes
                            // "UPDATE [dbo].[POShipTo] SET
                            // [Ship_City]=@Ship_City,[Contact]=@Contact WHERE ...". These checks
                            // use reference-style string inequality against the snapshot, so
                            // setting a property back to its loaded value means no write.
                            if (PO_Num != _pO_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PO_Num]=@PO_Num";
                                SqlHelper.AddWithValue(cmd, "@PO_Num", System.Data.SqlDbType.VarChar, PO_NUM_SIZE, EvalSqlString(false,true,PO_Num));
                                save = true;
                                first = false;
                            }
                            if (!(Line_Num == _line_Num))
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                                save = true;
                                first = false;
                            }
                            if (Ship_Name != _ship_Name)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Name]=@Ship_Name";
                                SqlHelper.AddWithValue(cmd, "@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, EvalSqlString(false,true,Ship_Name));
                                save = true;
                                first = false;
                            }
                            if (Ship_Addr1 != _ship_Addr1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Addr1]=@Ship_Addr1";
                                SqlHelper.AddWithValue(cmd, "@Ship_Addr1", System.Data.SqlDbType.VarChar, SHIP_ADDR1_SIZE, EvalSqlString(false,true,Ship_Addr1));
                                save = true;
                                first = false;
                            }
                            if (Ship_Addr2 != _ship_Addr2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Addr2]=@Ship_Addr2";
                                SqlHelper.AddWithValue(cmd, "@Ship_Addr2", System.Data.SqlDbType.VarChar, SHIP_ADDR2_SIZE, EvalSqlString(false,true,Ship_Addr2));
                                save = true;
                                first = false;
                            }
                            if (Ship_City != _ship_City)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_City]=@Ship_City";
                                SqlHelper.AddWithValue(cmd, "@Ship_City", System.Data.SqlDbType.VarChar, SHIP_CITY_SIZE, EvalSqlString(false,true,Ship_City));
                                save = true;
                                first = false;
                            }
                            if (Ship_State != _ship_State)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_State]=@Ship_State";
                                SqlHelper.AddWithValue(cmd, "@Ship_State", System.Data.SqlDbType.VarChar, SHIP_STATE_SIZE, EvalSqlString(false,true,Ship_State));
                                save = true;
                                first = false;
                            }
                            if (Ship_Zip != _ship_Zip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Zip]=@Ship_Zip";
                                SqlHelper.AddWithValue(cmd, "@Ship_Zip", System.Data.SqlDbType.VarChar, SHIP_ZIP_SIZE, EvalSqlString(false,true,Ship_Zip));
                                save = true;
                                first = false;
                            }
                            if (Contact != _contact)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Contact]=@Contact";
                                SqlHelper.AddWithValue(cmd, "@Contact", System.Data.SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false,true,Contact));
                                save = true;
                                first = false;
                            }
                            if (Contact_Email != _contact_Email)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Contact_Email]=@Contact_Email";
                                SqlHelper.AddWithValue(cmd, "@Contact_Email", System.Data.SqlDbType.VarChar, CONTACT_EMAIL_SIZE, EvalSqlString(false,true,Contact_Email));
                                save = true;
                                first = false;
                            }
                            if (Ship_Tele != _ship_Tele)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Tele]=@Ship_Tele";
                                SqlHelper.AddWithValue(cmd, "@Ship_Tele", System.Data.SqlDbType.VarChar, SHIP_TELE_SIZE, EvalSqlString(false,true,Ship_Tele));
                                save = true;
                                first = false;
                            }
                            if (Ship_Via != _ship_Via)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_Via]=@Ship_Via";
                                SqlHelper.AddWithValue(cmd, "@Ship_Via", System.Data.SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false,true,Ship_Via));
                                save = true;
                                first = false;
                            }
                            if (Ship_To_Notes != _ship_To_Notes)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Ship_To_Notes]=@Ship_To_Notes";
                                SqlHelper.AddWithValue(cmd, "@Ship_To_Notes", System.Data.SqlDbType.VarChar, SHIP_TO_NOTES_SIZE, EvalSqlString(false,true,Ship_To_Notes));
                                save = true;
                                first = false;
                            }
                            // SeqNum is never in the SET list, so an update can't move the row to
                            // another key. The audit columns are also never written from here.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // This is an optimistic concurrency check. The update matches only if
                            // the row's LastChangedDateTime still equals the value this object
                            // loaded. If another save changed it in between, the WHERE clause
                            // matches no row. A null timestamp needs IS NULL because "= NULL"
                            // never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // With no changed columns the command is never executed, so no SQL
                            // error can occur. PostSave still runs, and the result holds no "Save"
                            // entry.
                            if (save)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                retval.AddResult("Save", response);
                                // Reloading after a successful update brings in the new audit
                                // values, including LastChangedDateTime, and resets the snapshot.
                                // A second Save without edits then does nothing, and its
                                // concurrency check uses the new timestamp.
                                if (!response.IsError) { Refresh(); }
                            }
                            PostSave(retval, skipValidation);
                        }
                    }
                    else
                    {
                        retval = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(retval, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            retval.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!retval.IsError)
                        {
                            // The insert lists only the editable columns. SeqNum comes back as the
                            // identity value, and the audit columns are read back by the Refresh
                            // that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[POShipTo] ([PO_Num],[Line_Num],[Ship_Name],[Ship_Addr1],[Ship_Addr2],[Ship_City],[Ship_State],[Ship_Zip],[Contact],[Contact_Email],[Ship_Tele],[Ship_Via],[Ship_To_Notes]) VALUES (@PO_Num,@Line_Num,@Ship_Name,@Ship_Addr1,@Ship_Addr2,@Ship_City,@Ship_State,@Ship_Zip,@Contact,@Contact_Email,@Ship_Tele,@Ship_Via,@Ship_To_Notes)";
                            SqlHelper.AddWithValue(cmd, "@PO_Num", System.Data.SqlDbType.VarChar, PO_NUM_SIZE, EvalSqlString(false,true,PO_Num));
                            SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                            SqlHelper.AddWithValue(cmd, "@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, EvalSqlString(false,true,Ship_Name));
                            SqlHelper.AddWithValue(cmd, "@Ship_Addr1", System.Data.SqlDbType.VarChar, SHIP_ADDR1_SIZE, EvalSqlString(false,true,Ship_Addr1));
                            SqlHelper.AddWithValue(cmd, "@Ship_Addr2", System.Data.SqlDbType.VarChar, SHIP_ADDR2_SIZE, EvalSqlString(false,true,Ship_Addr2));
                            SqlHelper.AddWithValue(cmd, "@Ship_City", System.Data.SqlDbType.VarChar, SHIP_CITY_SIZE, EvalSqlString(false,true,Ship_City));
                            SqlHelper.AddWithValue(cmd, "@Ship_State", System.Data.SqlDbType.VarChar, SHIP_STATE_SIZE, EvalSqlString(false,true,Ship_State));
                            SqlHelper.AddWithValue(cmd, "@Ship_Zip", System.Data.SqlDbType.VarChar, SHIP_ZIP_SIZE, EvalSqlString(false,true,Ship_Zip));
                            SqlHelper.AddWithValue(cmd, "@Contact", System.Data.SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false,true,Contact));
                            SqlHelper.AddWithValue(cmd, "@Contact_Email", System.Data.SqlDbType.VarChar, CONTACT_EMAIL_SIZE, EvalSqlString(false,true,Contact_Email));
                            SqlHelper.AddWithValue(cmd, "@Ship_Tele", System.Data.SqlDbType.VarChar, SHIP_TELE_SIZE, EvalSqlString(false,true,Ship_Tele));
                            SqlHelper.AddWithValue(cmd, "@Ship_Via", System.Data.SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false,true,Ship_Via));
                            SqlHelper.AddWithValue(cmd, "@Ship_To_Notes", System.Data.SqlDbType.VarChar, SHIP_TO_NOTES_SIZE, EvalSqlString(false,true,Ship_To_Notes));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            retval.AddResult("Save", response);
                            // Setting SeqNum before Refresh matters, because Refresh selects by
                            // SeqNum. With the key still at 0 it would not load the new row.
                            if (!response.IsError) { SeqNum = response.Identity; Refresh(); }
                            PostSave(retval, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception raised before retval was created, for example while getting the
                // command, still produces a response. Its operation is picked from
                // ExistsInDatabase the same way the normal path picks it.
                if (retval == null) retval = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                retval.AddResult("Save", ex);
            }
            return retval;
        }
        /// <summary>
        /// Reloads this object's row by SeqNum through Init, which overwrites unsaved edits and
        /// resets the snapshot. Returns false when no row matches, including when SeqNum is 0, and
        /// also on any exception, which is logged. In both cases the current values are left
        /// untouched.
        /// </summary>
        public override bool Refresh()
        {
            Boolean output = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            output = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                output = false;
            }
            return output;
        }
        /// <summary>
        /// Loads one row by key. Returns null both when no row exists and when the query throws, so
        /// callers can't tell those cases apart. The exception goes only to the log.
        /// </summary>
        public static POShipTo Get(int SeqNum)
        {
            POShipTo output = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            output = new POShipTo(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                output = null;
            }
            return output;
        }
        /// <summary>
        /// Loads every row whose SeqNum is in the list through an IN clause built by
        /// SqlHelper.AddSqlInClause and appended after "WHERE ". Rows come back in whatever order
        /// the server returns, missing keys are simply absent, and any exception yields an empty
        /// list.
        /// </summary>
        public static List<POShipTo> Get(List<int> SeqNum)
        {
            List<POShipTo> output = new List<POShipTo>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            output.Add(new POShipTo(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                output = new List<POShipTo>();
            }
            return output;
        }
        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into every property, including
        /// SeqNum and the audit values. Nothing is read from the database.
        /// </summary>
        public void ResetFromCached()
        {
            PO_Num = _pO_Num;
            Line_Num = _line_Num;
            Ship_Name = _ship_Name;
            Ship_Addr1 = _ship_Addr1;
            Ship_Addr2 = _ship_Addr2;
            Ship_City = _ship_City;
            Ship_State = _ship_State;
            Ship_Zip = _ship_Zip;
            Contact = _contact;
            Contact_Email = _contact_Email;
            Ship_Tele = _ship_Tele;
            Ship_Via = _ship_Via;
            Ship_To_Notes = _ship_To_Notes;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Validates, deletes the row by SeqNum and returns the outcome. Exceptions are logged and
        /// added to the result instead of being thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        retval.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!retval.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[POShipTo] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        retval.AddResult("Delete", response);
                        // PostDelete runs once the delete command has executed, whether or not the
                        // response reports an error.
                        PostDelete(retval);
                        if (!response.IsError)
                        {
                            // After a successful delete only the key and audit values are cleared,
                            // in both properties and snapshot. The address fields keep their data,
                            // so a later Save sees SeqNum 0 and inserts them again as a new row.
                            _seqNum = SeqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retval.AddResult("Delete", ex);
            }
            return retval;
        }
        /// <summary>
        /// Returns the same constant text for every instance and includes no field values.
        /// </summary>
        public override string ToString()
        {
            return "POShipTo";
        }
        /// <summary>
        /// Identity is by SeqNum alone, so any two unsaved instances (both SeqNum 0) are equal and
        /// share a hash code, which matters when they are used in sets or as dictionary keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (((obj != null) && (obj is POShipTo)) && (((POShipTo)obj).SeqNum == this.SeqNum));
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Save and Delete call this for a fresh validator each time, passing the operation kind so
        /// rules can differ per operation.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new POShipToValidator(this);
        }
        /// <summary>
        /// Looks a row up by PO number and line. If several rows match, the first row the reader
        /// returns is used, and the query has no ORDER BY. A missing row or an exception both yield
        /// null, and this method does not log the exception.
        /// </summary>
        public static POShipTo Get(String poNum, int lineNum)
        {
            POShipTo output = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends in a space, so the leading space here only adds a
                    // harmless second one.
                    cmd.CommandText = BASE_QUERY + " WHERE [PO_Num]=@PONum AND [Line_Num]=@LineNum";
                    SqlHelper.AddWithValue(cmd, "@PONum", poNum);
                    SqlHelper.AddWithValue(cmd, "@LineNum", lineNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            output = new POShipTo(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                output = null;
            }
            return output;
        }
        
        /// <summary>
        /// Builds an unsaved ship-to from the order's job address for the given PO number and line.
        /// The caller must call Save to insert it. Returns null when order is null or its header
        /// reports no job shipping info.
        /// </summary>
        public static POShipTo Create(Order order, String poNum, int poLine)
        {
            POShipTo output = null;
            if (order != null && order.Header.HasJobShipInfo())
            {
                output = new POShipTo();
                output.PO_Num = poNum;
                output.Line_Num = poLine;
                output.Ship_Name = order.Job_Name;
                output.Ship_Addr1 = order.JobAddr1;
                output.Ship_Addr2 = order.JobAddr2;
                output.Ship_City = order.Job_City;
                output.Ship_State = order.Job_State;
                output.Ship_Zip = order.Job_Zip;
                // Contact, Contact_Email, Ship_Via and Ship_To_Notes are not set here and stay ""
                // from the constructor.
                output.Ship_Tele = order.JobNumber;
            }
            return output;
        }
    }
}
