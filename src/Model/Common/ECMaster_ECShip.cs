/*
 * Maps one row of the ECMaster_ECShip table to an object and back, reading, inserting, updating
 * and deleting it through a SqlCommand taken from DbLogon. Every row read goes through BASE_QUERY
 * and Init, which fill each property and also a private copy of the value as loaded. Save compares
 * the properties against those copies to build an UPDATE of only the edited columns, or inserts
 * all editable columns when the key is zero, then calls Refresh so the copies and the audit
 * columns match the database again. Delete clears the key and the audit values so the same object
 * can later be saved as a new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Master copy of a client's ECShip row (a ship-to address sent to trading partners), told apart by
    /// ClientPhone.
    /// </summary>
    public class ECMaster_ECShip : AbstractModel
    {
        /// <summary>
        /// Failures in Save, Refresh, Query and Delete are caught and written to this logger
        /// instead of being thrown to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster_ECShip).FullName);

        /// <summary>
        /// Returned as DefaultFriendlyName; the SQL statements below spell the table name out
        /// rather than reading it from here, so renaming the table means changing both.
        /// </summary>
        public static readonly string TABLE = "ECMaster_ECShip";
        /// <summary>
        /// Each CN_ value is the same text as a bracketed column name in BASE_QUERY and in the
        /// INSERT and UPDATE statements.
        /// </summary>
        public static readonly string CN_SQL_SeqNum = "SQL_SeqNum";
        public static readonly string CN_FileCode = "FileCode";
        public static readonly string CN_ShipToName = "ShipToName";
        public static readonly string CN_ShipToAddr1 = "ShipToAddr1";
        public static readonly string CN_ShipToAddr2 = "ShipToAddr2";
        public static readonly string CN_ShipToCity = "ShipToCity";
        public static readonly string CN_ShipToState = "ShipToState";
        public static readonly string CN_ShipToZip = "ShipToZip";
        public static readonly string CN_ShipToCounty = "ShipToCounty";
        public static readonly string CN_ShipToContact = "ShipToContact";
        public static readonly string CN_ShipToTelephone = "ShipToTelephone";
        public static readonly string CN_ShipToFax = "ShipToFax";
        public static readonly string CN_ShipToModem = "ShipToModem";
        public static readonly string CN_ShipToEmail = "ShipToEmail";
        public static readonly string CN_ShipToEmail2 = "ShipToEmail2";
        public static readonly string CN_ShipToComments = "ShipToComments";
        public static readonly string CN_Xtra1 = "Xtra1";
        public static readonly string CN_ClientPhone = "ClientPhone";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes handed to the VarChar parameters in Save, so for example ShipToState goes to the
        /// server as a VarChar parameter of size 5; if a column width changes in the database, the
        /// matching constant here must change with it.
        /// </summary>
        public static readonly int SHIPTONAME_SIZE = 50;
        public static readonly int SHIPTOADDR1_SIZE = 30;
        public static readonly int SHIPTOADDR2_SIZE = 30;
        public static readonly int SHIPTOCITY_SIZE = 30;
        public static readonly int SHIPTOSTATE_SIZE = 5;
        public static readonly int SHIPTOZIP_SIZE = 10;
        public static readonly int SHIPTOCOUNTY_SIZE = 50;
        public static readonly int SHIPTOCONTACT_SIZE = 50;
        public static readonly int SHIPTOTELEPHONE_SIZE = 14;
        public static readonly int SHIPTOFAX_SIZE = 14;
        public static readonly int SHIPTOMODEM_SIZE = 50;
        public static readonly int SHIPTOEMAIL_SIZE = 100;
        public static readonly int SHIPTOEMAIL2_SIZE = 100;
        public static readonly int SHIPTOCOMMENTS_SIZE = 255;
        public static readonly int XTRA1_SIZE = 50;
        public static readonly int CLIENTPHONE_SIZE = 14;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last set by the constructor or Init; Save treats any property
        /// that differs from its snapshot as edited. Only the constructors, Init and Delete write
        /// these fields.
        /// </summary>
        private int _sQL_SeqNum;
        private byte _fileCode;
        private string _shipToName;
        private string _shipToAddr1;
        private string _shipToAddr2;
        private string _shipToCity;
        private string _shipToState;
        private string _shipToZip;
        private string _shipToCounty;
        private string _shipToContact;
        private string _shipToTelephone;
        private string _shipToFax;
        private string _shipToModem;
        private string _shipToEmail;
        private string _shipToEmail2;
        private string _shipToComments;
        private string _xtra1;
        private string _clientPhone;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new object starts with every property equal to its snapshot, so nothing counts as
        /// edited, and with key 0, so ExistsInDatabase is false and the first Save inserts.
        /// </summary>
        public ECMaster_ECShip()
        {
            SQL_SeqNum = _sQL_SeqNum = 0;
            FileCode = _fileCode = 0;
            ShipToName = _shipToName = "";
            ShipToAddr1 = _shipToAddr1 = "";
            ShipToAddr2 = _shipToAddr2 = "";
            ShipToCity = _shipToCity = "";
            ShipToState = _shipToState = "";
            ShipToZip = _shipToZip = "";
            ShipToCounty = _shipToCounty = "";
            ShipToContact = _shipToContact = "";
            ShipToTelephone = _shipToTelephone = "";
            ShipToFax = _shipToFax = "";
            ShipToModem = _shipToModem = "";
            ShipToEmail = _shipToEmail = "";
            ShipToEmail2 = _shipToEmail2 = "";
            ShipToComments = _shipToComments = "";
            Xtra1 = _xtra1 = "";
            ClientPhone = _clientPhone = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // For a row loaded through the reader constructor this runs first with true, because
            // this() is chained, and then again with false after Init.
            AddOnInit(true);
        }

        /// <summary>
        /// Expects a reader already positioned on a row whose columns come in BASE_QUERY order; the
        /// defaults from this() are overwritten by Init.
        /// </summary>
        internal ECMaster_ECShip(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so it only works with BASE_QUERY's column order. GetString throws on a
        /// SQL NULL, so only the two date columns, read through GetNullableDate, may be NULL.
        /// Setting each property and its snapshot together marks every column as unchanged, which
        /// is how Refresh resets change tracking after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SQL_SeqNum = _sQL_SeqNum = rs.GetInt32(0);
            FileCode = _fileCode = rs.GetByte(1);
            ShipToName = _shipToName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ShipToAddr1 = _shipToAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ShipToAddr2 = _shipToAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ShipToCity = _shipToCity = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ShipToState = _shipToState = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            ShipToZip = _shipToZip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ShipToCounty = _shipToCounty = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            ShipToContact = _shipToContact = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            ShipToTelephone = _shipToTelephone = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            ShipToFax = _shipToFax = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            ShipToModem = _shipToModem = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ShipToEmail = _shipToEmail = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ShipToEmail2 = _shipToEmail2 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ShipToComments = _shipToComments = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Xtra1 = _xtra1 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            ClientPhone = _clientPhone = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            // Save never sends InsertedBy, InsertedDateTime, LastChangedBy or LastChangedDateTime,
            // and their setters are internal, so these values reach the object only from a read
            // row or from the resets in the constructor and Delete.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 19);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            // The value read here is the one the next update puts in its WHERE clause.
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 21);
        }

        /// <summary>
        /// The row key; 0 stands for a row not yet stored. The internal setter keeps code outside
        /// the assembly from pointing the object at another row.
        /// </summary>
        public int SQL_SeqNum { get; internal set; }
        public byte FileCode { get; set; }
        public string ShipToName { get; set; }
        public string ShipToAddr1 { get; set; }
        public string ShipToAddr2 { get; set; }
        public string ShipToCity { get; set; }
        public string ShipToState { get; set; }
        public string ShipToZip { get; set; }
        public string ShipToCounty { get; set; }
        public string ShipToContact { get; set; }
        public string ShipToTelephone { get; set; }
        public string ShipToFax { get; set; }
        public string ShipToModem { get; set; }
        public string ShipToEmail { get; set; }
        public string ShipToEmail2 { get; set; }
        public string ShipToComments { get; set; }
        public string Xtra1 { get; set; }
        public string ClientPhone { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // An identity value of 0 handed back by an insert would make the row look unsaved, so
            // this test relies on stored keys being non-zero.
            get { return SQL_SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // An unsaved object reports "0".
            get { return SQL_SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Insert or Update is fixed here from the key as it stands on entry, and that same
            // operation is what validation receives.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Runs before validation and before the change comparison, so any value it
                    // sets on the object is validated and, on an update, counted as an edit.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // With skipValidation, Validation is not set and only errors already in
                        // ores can stop the write.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // On an error no statement runs and PostSave is not called.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each edited column appends ",[Col]=@Col" and adds its parameter;
                            // Substring(1) below drops the leading comma. Example: editing only
                            // ShipToCity and ShipToZip gives
                            // ",[ShipToCity]=@ShipToCity,[ShipToZip]=@ShipToZip", so the statement
                            // reads SET [ShipToCity]=@ShipToCity,[ShipToZip]=@ShipToZip.
                            string set = "";
                            // FileCode is the only non-string column here and is added as a plain
                            // value, without a type or size.
                            if (FileCode != _fileCode) { set += ",[FileCode]=@FileCode"; SqlHelper.AddWithValue(cmd, "@FileCode", FileCode); }
                            // String != is an ordinal, case-sensitive comparison, so a change only
                            // in letter case still counts as an edit and is written.
                            if (ShipToName != _shipToName) { set += ",[ShipToName]=@ShipToName"; SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, ShipToName)); }
                            if (ShipToAddr1 != _shipToAddr1) { set += ",[ShipToAddr1]=@ShipToAddr1"; SqlHelper.AddWithValue(cmd, "@ShipToAddr1", SqlDbType.VarChar, SHIPTOADDR1_SIZE, EvalSqlString(false, true, ShipToAddr1)); }
                            if (ShipToAddr2 != _shipToAddr2) { set += ",[ShipToAddr2]=@ShipToAddr2"; SqlHelper.AddWithValue(cmd, "@ShipToAddr2", SqlDbType.VarChar, SHIPTOADDR2_SIZE, EvalSqlString(false, true, ShipToAddr2)); }
                            if (ShipToCity != _shipToCity) { set += ",[ShipToCity]=@ShipToCity"; SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, ShipToCity)); }
                            if (ShipToState != _shipToState) { set += ",[ShipToState]=@ShipToState"; SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, ShipToState)); }
                            if (ShipToZip != _shipToZip) { set += ",[ShipToZip]=@ShipToZip"; SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, ShipToZip)); }
                            if (ShipToCounty != _shipToCounty) { set += ",[ShipToCounty]=@ShipToCounty"; SqlHelper.AddWithValue(cmd, "@ShipToCounty", SqlDbType.VarChar, SHIPTOCOUNTY_SIZE, EvalSqlString(false, true, ShipToCounty)); }
                            if (ShipToContact != _shipToContact) { set += ",[ShipToContact]=@ShipToContact"; SqlHelper.AddWithValue(cmd, "@ShipToContact", SqlDbType.VarChar, SHIPTOCONTACT_SIZE, EvalSqlString(false, true, ShipToContact)); }
                            if (ShipToTelephone != _shipToTelephone) { set += ",[ShipToTelephone]=@ShipToTelephone"; SqlHelper.AddWithValue(cmd, "@ShipToTelephone", SqlDbType.VarChar, SHIPTOTELEPHONE_SIZE, EvalSqlString(false, true, ShipToTelephone)); }
                            if (ShipToFax != _shipToFax) { set += ",[ShipToFax]=@ShipToFax"; SqlHelper.AddWithValue(cmd, "@ShipToFax", SqlDbType.VarChar, SHIPTOFAX_SIZE, EvalSqlString(false, true, ShipToFax)); }
                            if (ShipToModem != _shipToModem) { set += ",[ShipToModem]=@ShipToModem"; SqlHelper.AddWithValue(cmd, "@ShipToModem", SqlDbType.VarChar, SHIPTOMODEM_SIZE, EvalSqlString(false, true, ShipToModem)); }
                            if (ShipToEmail != _shipToEmail) { set += ",[ShipToEmail]=@ShipToEmail"; SqlHelper.AddWithValue(cmd, "@ShipToEmail", SqlDbType.VarChar, SHIPTOEMAIL_SIZE, EvalSqlString(false, true, ShipToEmail)); }
                            if (ShipToEmail2 != _shipToEmail2) { set += ",[ShipToEmail2]=@ShipToEmail2"; SqlHelper.AddWithValue(cmd, "@ShipToEmail2", SqlDbType.VarChar, SHIPTOEMAIL2_SIZE, EvalSqlString(false, true, ShipToEmail2)); }
                            if (ShipToComments != _shipToComments) { set += ",[ShipToComments]=@ShipToComments"; SqlHelper.AddWithValue(cmd, "@ShipToComments", SqlDbType.VarChar, SHIPTOCOMMENTS_SIZE, EvalSqlString(false, true, ShipToComments)); }
                            if (Xtra1 != _xtra1) { set += ",[Xtra1]=@Xtra1"; SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, EvalSqlString(false, true, Xtra1)); }
                            if (ClientPhone != _clientPhone) { set += ",[ClientPhone]=@ClientPhone"; SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone)); }
                            // When nothing was edited, no statement runs, res stays null, no
                            // result is added and the row is not reloaded, but PostSave still
                            // runs.
                            if (set.Length > 0)
                            {
                                // The check uses the LastChangedDateTime property, which only Init
                                // and Delete set, so it holds the value from the last load. SQL
                                // equality never matches NULL, which is why a row with no stamp
                                // needs the separate IS NULL form.
                                cmd.CommandText = "UPDATE [dbo].[ECMaster_ECShip] SET " + set.Substring(1) + " WHERE [SQL_SeqNum]=@SQL_SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // With a stale timestamp the WHERE matches no row; the expected
                                // count of 1 passed here is what turns that into an error in res.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Sends the seventeen editable columns; SQL_SeqNum and the four audit
                            // columns are not part of the INSERT and are read back by Refresh
                            // below.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMaster_ECShip] ([FileCode],[ShipToName],[ShipToAddr1],[ShipToAddr2],[ShipToCity],[ShipToState],[ShipToZip],[ShipToCounty],[ShipToContact],[ShipToTelephone],[ShipToFax],[ShipToModem],[ShipToEmail],[ShipToEmail2],[ShipToComments],[Xtra1],[ClientPhone]) VALUES (@FileCode,@ShipToName,@ShipToAddr1,@ShipToAddr2,@ShipToCity,@ShipToState,@ShipToZip,@ShipToCounty,@ShipToContact,@ShipToTelephone,@ShipToFax,@ShipToModem,@ShipToEmail,@ShipToEmail2,@ShipToComments,@Xtra1,@ClientPhone)";
                            SqlHelper.AddWithValue(cmd, "@FileCode", FileCode);
                            SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, ShipToName));
                            SqlHelper.AddWithValue(cmd, "@ShipToAddr1", SqlDbType.VarChar, SHIPTOADDR1_SIZE, EvalSqlString(false, true, ShipToAddr1));
                            SqlHelper.AddWithValue(cmd, "@ShipToAddr2", SqlDbType.VarChar, SHIPTOADDR2_SIZE, EvalSqlString(false, true, ShipToAddr2));
                            SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, ShipToCity));
                            SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, ShipToState));
                            SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, ShipToZip));
                            SqlHelper.AddWithValue(cmd, "@ShipToCounty", SqlDbType.VarChar, SHIPTOCOUNTY_SIZE, EvalSqlString(false, true, ShipToCounty));
                            SqlHelper.AddWithValue(cmd, "@ShipToContact", SqlDbType.VarChar, SHIPTOCONTACT_SIZE, EvalSqlString(false, true, ShipToContact));
                            SqlHelper.AddWithValue(cmd, "@ShipToTelephone", SqlDbType.VarChar, SHIPTOTELEPHONE_SIZE, EvalSqlString(false, true, ShipToTelephone));
                            SqlHelper.AddWithValue(cmd, "@ShipToFax", SqlDbType.VarChar, SHIPTOFAX_SIZE, EvalSqlString(false, true, ShipToFax));
                            SqlHelper.AddWithValue(cmd, "@ShipToModem", SqlDbType.VarChar, SHIPTOMODEM_SIZE, EvalSqlString(false, true, ShipToModem));
                            SqlHelper.AddWithValue(cmd, "@ShipToEmail", SqlDbType.VarChar, SHIPTOEMAIL_SIZE, EvalSqlString(false, true, ShipToEmail));
                            SqlHelper.AddWithValue(cmd, "@ShipToEmail2", SqlDbType.VarChar, SHIPTOEMAIL2_SIZE, EvalSqlString(false, true, ShipToEmail2));
                            SqlHelper.AddWithValue(cmd, "@ShipToComments", SqlDbType.VarChar, SHIPTOCOMMENTS_SIZE, EvalSqlString(false, true, ShipToComments));
                            SqlHelper.AddWithValue(cmd, "@Xtra1", SqlDbType.VarChar, XTRA1_SIZE, EvalSqlString(false, true, Xtra1));
                            SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone));
                            // The identity has to be stored before Refresh, which looks the row up
                            // by SQL_SeqNum.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // From here on ExistsInDatabase is true, so a second Save on this
                                // object runs an update.
                                SQL_SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update with no edited columns.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading sets every snapshot to the stored values, so the next
                                // Save sees no edits, and fills in the audit columns. The bool it
                                // returns is ignored; if the reload fails, the object keeps the
                                // snapshots it had before the save.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown in PreSave, validation or PostSave, ends up
                // in the response, so callers must check ores rather than catch.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Overwrites every property and snapshot with the stored row, so unsaved edits are lost.
        /// Returns false when no row has the key, as for an unsaved object with key 0, and also
        /// when the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SQL_SeqNum]=@SQL_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static ECMaster_ECShip Get(int sQL_SeqNum)
        {
            // Query names its parameters by position, so the single key given here becomes @P0.
            return Query(BASE_QUERY + "WHERE [SQL_SeqNum]=@P0", sQL_SeqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<ECMaster_ECShip> Query(string sql, params object[] values)
        {
            // values[0] becomes @P0, values[1] becomes @P1 and so on, so the SQL text must use
            // exactly those names. If an exception is thrown after some rows have been read, those
            // rows stay in the returned list.
            List<ECMaster_ECShip> list = new List<ECMaster_ECShip>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row builds a new object through the reader constructor, so
                            // every result starts with no edits pending.
                            list.Add(new ECMaster_ECShip(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Deletes by key alone, without the LastChangedDateTime check that Save uses, so the row
        /// is removed even if it was changed after this object loaded it.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ECMaster_ECShip] WHERE [SQL_SeqNum]=@SQL_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                        // PostDelete runs whether or not the delete succeeded, after the result is
                        // added, so the outcome is visible to it through ores.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SQL_SeqNum = _sQL_SeqNum = 0;
                            // The editable properties and their snapshots are left as they were,
                            // so a Save after a Delete inserts a row with the same field values.
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Gives only the type name, not the key or any field value.
            return "ECMaster_ECShip";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // object.Equals on the two boxed ints compares their values, so two objects loaded
            // separately from the same row are equal.
            return obj is ECMaster_ECShip && Equals(((ECMaster_ECShip)obj).SQL_SeqNum, SQL_SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the key alone, matching Equals; because the first Save of a new object
            // changes the key, its hash code changes at that point too.
            return SQL_SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ECMaster_ECShip].[SQL_SeqNum]," + //0
            "[ECMaster_ECShip].[FileCode]," + //1
            "[ECMaster_ECShip].[ShipToName]," + //2
            "[ECMaster_ECShip].[ShipToAddr1]," + //3
            "[ECMaster_ECShip].[ShipToAddr2]," + //4
            "[ECMaster_ECShip].[ShipToCity]," + //5
            "[ECMaster_ECShip].[ShipToState]," + //6
            "[ECMaster_ECShip].[ShipToZip]," + //7
            "[ECMaster_ECShip].[ShipToCounty]," + //8
            "[ECMaster_ECShip].[ShipToContact]," + //9
            "[ECMaster_ECShip].[ShipToTelephone]," + //10
            "[ECMaster_ECShip].[ShipToFax]," + //11
            "[ECMaster_ECShip].[ShipToModem]," + //12
            "[ECMaster_ECShip].[ShipToEmail]," + //13
            "[ECMaster_ECShip].[ShipToEmail2]," + //14
            "[ECMaster_ECShip].[ShipToComments]," + //15
            "[ECMaster_ECShip].[Xtra1]," + //16
            "[ECMaster_ECShip].[ClientPhone]," + //17
            "[ECMaster_ECShip].[InsertedBy]," + //18
            "[ECMaster_ECShip].[InsertedDateTime]," + //19
            "[ECMaster_ECShip].[LastChangedBy]," + //20
            "[ECMaster_ECShip].[LastChangedDateTime] " + //21
            "FROM [dbo].[ECMaster_ECShip] WITH(NOLOCK) ";
    }
}
