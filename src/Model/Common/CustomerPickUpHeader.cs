/*
 * Maps one row of the CustomerPickUpHeader table to an object and writes it back with
 * parameterized INSERT, UPDATE and DELETE commands. Each column has a public property plus a
 * private underscore field. The fields hold the values last loaded or saved and serve as a
 * baseline: Save compares each property with its field to build an UPDATE that sets only changed
 * columns, and ResetFromCached rolls the properties back to that baseline. Init fills both
 * properties and fields from a reader by column position, so BASE_QUERY's column order and Init's
 * ordinals must change together. After a successful write, Save calls Refresh, which re-reads the
 * row and resets the baseline. The static lookups return null or empty lists on failure instead of
 * throwing.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// Equality and hash code depend only on SeqNum, so any two instances that have not been
    /// inserted yet (SeqNum 0) compare equal and share a hash code.
    /// </summary>
    public class CustomerPickUpHeader : AbstractModel
    {
        /// <summary>
        /// Receives the exceptions caught in Save, Refresh, both Get overloads and Delete; GetOpen
        /// and ListHistory swallow theirs without logging.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CustomerPickUpHeader).FullName);

        public static readonly string TABLE = "CustomerPickUpHeader";

        /// <summary>
        /// The SQL text in this class spells column names out literally rather than reading these
        /// constants, so renaming a column means changing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_PickUpDate = "PickUpDate";
        public static readonly string CN_PickupTime = "PickupTime";
        public static readonly string CN_PickupName = "PickupName";
        public static readonly string CN_PickupSignature = "PickupSignature";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These sizes match the parameter sizes Save passes as literals: 80 for PickupName, and -1
        /// for PickupSignature, which SqlClient treats as a MAX-length varchar.
        /// </summary>
        public static readonly int PICKUPDATE_SIZE = 8;
        public static readonly int PICKUPNAME_SIZE = 80;
        public static readonly int PICKUPSIGNATURE_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads (SeqNum is 0, LastChangedDateTime is
        /// 9). The trailing space lets callers append WHERE directly. WITH(NOLOCK) lets reads
        /// return rows from uncommitted transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CustomerPickUpHeader].[SeqNum],[CustomerPickUpHeader].[HeaderSeqNum],[CustomerPickUpHeader].[PickUpDate],[CustomerPickUpHeader].[PickupTime],[CustomerPickUpHeader].[PickupName],[CustomerPickUpHeader].[PickupSignature],[CustomerPickUpHeader].[InsertedBy],[CustomerPickUpHeader].[InsertedDateTime],[CustomerPickUpHeader].[LastChangedBy],[CustomerPickUpHeader].[LastChangedDateTime] FROM [dbo].[CustomerPickUpHeader] WITH(NOLOCK) ";
        /// <summary>
        /// Baseline values from the last load, save or construction; Save treats a property as
        /// changed only when it differs from its field here.
        /// </summary>
        int _seqNum;
        int _headerSeqNum;
        Date _pickUpDate;
        int _pickupTime;
        string _pickupName;
        string _pickupSignature;
        string _insertedBy;
        DateTime? _insertedDateTime;
        string _lastChangedBy;
        DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets each property and its baseline field to the same default, so a new object starts
        /// with no pending changes; SeqNum 0 marks it as not yet in the database. It is the only
        /// path that passes true to AddOnInit.
        /// </summary>
        public CustomerPickUpHeader()
        {
            SeqNum = _seqNum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            PickUpDate = _pickUpDate = null;
            PickupTime = _pickupTime = 0;
            PickupName = _pickupName = "";
            PickupSignature = _pickupSignature = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey, the copy keeps SeqNum 0, so saving it inserts a new
        /// row. With false, it keeps the source's SeqNum, and Save updates that same row. Baselines
        /// are set to the copied values, so the copy starts with no pending changes. A null source
        /// leaves the defaults from this().
        /// </summary>
        public CustomerPickUpHeader(CustomerPickUpHeader customerpickupheader, bool clearPrimaryKey = true)
            : this()
        {
            if (customerpickupheader != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = customerpickupheader.SeqNum;
                }
                HeaderSeqNum = _headerSeqNum = customerpickupheader.HeaderSeqNum;
                PickUpDate = _pickUpDate = customerpickupheader.PickUpDate;
                PickupTime = _pickupTime = customerpickupheader.PickupTime;
                PickupName = _pickupName = customerpickupheader.PickupName;
                PickupSignature = _pickupSignature = customerpickupheader.PickupSignature;
                InsertedBy = _insertedBy = customerpickupheader.InsertedBy;
                InsertedDateTime = _insertedDateTime = customerpickupheader.InsertedDateTime;
                LastChangedBy = _lastChangedBy = customerpickupheader.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = customerpickupheader.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row produced by BASE_QUERY; Init reads it by
        /// ordinal.
        /// </summary>
        internal CustomerPickUpHeader(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 2, 4, 6 and 8 are read with GetString, which throws on a database NULL, so
        /// those columns must hold values; ordinals 5, 7 and 9 go through SqlHelper's nullable
        /// readers. Writing the baseline fields as well means the object has no pending changes
        /// after a load or Refresh.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
            PickUpDate = _pickUpDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(2));
            PickupTime = _pickupTime = rs.GetInt32(3);
            PickupName = _pickupName = rs.GetString(4).EvalStringIgnoreTab();
            PickupSignature = _pickupSignature = SqlHelper.GetNullableString(rs, 5);
            InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies values into the properties only and leaves the baseline fields alone, so
        /// differences become pending changes that the next Save writes. SeqNum is not copied, so
        /// the target row stays this one. LastChangedDateTime is also replaced, and Save uses it in
        /// its WHERE check. AddOnInit runs even when the source is null.
        /// </summary>
        public void Merge(CustomerPickUpHeader customerpickupheader)
        {
            if (customerpickupheader != null)
            {
                HeaderSeqNum = customerpickupheader.HeaderSeqNum;
                PickUpDate = customerpickupheader.PickUpDate;
                PickupTime = customerpickupheader.PickupTime;
                PickupName = customerpickupheader.PickupName;
                PickupSignature = customerpickupheader.PickupSignature;
                InsertedBy = customerpickupheader.InsertedBy;
                InsertedDateTime = customerpickupheader.InsertedDateTime;
                LastChangedBy = customerpickupheader.LastChangedBy;
                LastChangedDateTime = customerpickupheader.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        // -----------------------
        // SECTION: PROPERTIES     
        // -----------------------

        public int SeqNum { get; internal set; }

        /// <summary>
        /// Holds the SeqNum of a Header row; the GetOpen and ListHistory subqueries match it
        /// against [dbo].[Header].[SeqNum].
        /// </summary>
        public int HeaderSeqNum { get; set; }

        public Date PickUpDate { get; set; }

        public int PickupTime { get; set; }

        public string PickupName { get; set; }

        public string PickupSignature { get; set; }

        /// <summary>
        /// The audit properties are never written by Save's INSERT or UPDATE; their values come
        /// from the database through Init, or are cleared by Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        // ------------------------
        // SECTION: VIRTUAL METHODS
        // ------------------------

        public override bool ExistsInDatabase
        {
            // SeqNum is set from the identity returned by the insert in Save and reset to 0 by a
            // successful Delete; Save uses this flag to choose between UPDATE and INSERT.
            get { return this.SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns "0" for an object that has not been inserted yet.
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Runs PreSave, then validation unless skipped. If the result is an error, it stops there
        /// without touching the database and without calling PostSave. Otherwise it runs the UPDATE
        /// or INSERT, refreshes from the database on success, and calls PostSave. Exceptions are
        /// logged and added to the returned list, so the caller always gets a non-null result.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            Zenlavo.Model.Validation.IDataValidator valid = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        // Update.
                        //
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            valid = this.GetDataValidator();
                            ret.Validation = valid.Validate(ModelOperation.Update);
                        }

                        if (!ret.IsError)
                        {
                            // first decides whether a comma precedes the next assignment, and
                            // dirty records whether any column changed. Example: if only
                            // PickupTime and PickupName differ from their baselines, the text
                            // becomes UPDATE ... SET
                            // [PickupTime]=@PickupTime,[PickupName]=@PickupName WHERE ...
                            bool first = true;
                            bool dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[CustomerPickUpHeader] SET "; // 1-part C
                            if (this.HeaderSeqNum != _headerSeqNum)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[HeaderSeqNum]=@HeaderSeqNum";
                                cmd.AddWithValue("@HeaderSeqNum", this.HeaderSeqNum); // 2

                                dirty = true;
                                first = false;
                            }
                            // Only these five columns can be updated; SeqNum and the audit columns
                            // never appear in the SET list.
                            if (this.PickUpDate != _pickUpDate)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PickUpDate]=@PickUpDate";
                                cmd.AddWithValue("@PickUpDate", this.PickUpDate); // 3

                                dirty = true;
                                first = false;
                            }
                            if (this.PickupTime != _pickupTime)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PickupTime]=@PickupTime";
                                cmd.AddWithValue("@PickupTime", this.PickupTime); // 4

                                dirty = true;
                                first = false;
                            }
                            if (this.PickupName != _pickupName)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PickupName]=@PickupName";
                                cmd.AddWithValue("@PickupName", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, this.PickupName)); // 5

                                dirty = true;
                                first = false;
                            }
                            if (this.PickupSignature != _pickupSignature)
                            {
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PickupSignature]=@PickupSignature";
                                cmd.AddWithValue("@PickupSignature", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(true, true, this.PickupSignature)); // 6

                                dirty = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when nothing changed, but in that
                            // case the command is never executed.
                            cmd.CommandText = cmd.CommandText + " WHERE [SeqNum]=@SeqNum "; // 2-part C
                            cmd.AddWithValue("@SeqNum", this.SeqNum); // 7
                            // The row must still hold the LastChangedDateTime this object last
                            // loaded; if another writer changed it, the UPDATE matches no row. The
                            // NULL case needs IS NULL because "= NULL" never matches in SQL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime] IS NULL"; // special 3-part C
                            }
                            else
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime]=@LastChangedDateTime"; // 3-part C
                                cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value); // 8
                            }

                            // With no changed column, no database call and no Refresh happen, but
                            // PostSave below still runs.
                            if (dirty)
                            {
                                Zenlavo.Utility.SqlResponse uret = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", uret);
                                // Refresh reloads every column, including the audit columns, and
                                // resets the baselines, so the saved values are no longer pending
                                // changes.
                                if (!uret.IsError)
                                {
                                    // Update in-memory copy from database.
                                    Refresh();
                                }
                            }
                            this.PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert.
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            valid = this.GetDataValidator();
                            ret.Validation = valid.Validate(ModelOperation.Insert);
                        }

                        if (!ret.IsError)
                        {
                            // SeqNum is not supplied and comes back as the identity. The audit
                            // columns are not supplied either; whatever the row ends up holding
                            // for them is read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[CustomerPickUpHeader] ([HeaderSeqNum],[PickUpDate],[PickupTime],[PickupName],[PickupSignature]) VALUES (@HeaderSeqNum,@PickUpDate,@PickupTime,@PickupName,@PickupSignature)";
                            cmd.AddWithValue("@HeaderSeqNum", this.HeaderSeqNum); // 1-2
                            cmd.AddWithValue("@PickUpDate", this.PickUpDate); // 2-3
                            cmd.AddWithValue("@PickupTime", this.PickupTime); // 3-4
                            cmd.AddWithValue("@PickupName", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, this.PickupName)); // 4-5
                            cmd.AddWithValue("@PickupSignature", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(true, true, this.PickupSignature)); // 5-6
                            // The identity must be copied into SeqNum before Refresh, because
                            // Refresh looks the row up by SeqNum.
                            Zenlavo.Utility.SqlResponse iret = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", iret);
                            if (!iret.IsError)
                            {
                                this.SeqNum = iret.Identity;
                                // Update in-memory copy from database.
                                this.Refresh();
                            }
                            this.PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ret is still null if the failure came before the response list was built, for
                // example while creating the command. In that case the operation type is worked
                // out again from SeqNum at this point.
                LOG.Error(ex);
                if (ret == null)
                {
                    ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                ret.AddResult("Save", ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns false when no row has the current SeqNum, for example after a delete or when
        /// SeqNum is 0. The object's values are then left unchanged. Errors are logged and also
        /// yield false. Save ignores this return value.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", this.SeqNum); // 1

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so callers cannot tell
        /// the two apart.
        /// </summary>
        public static CustomerPickUpHeader Get(int SeqNum)
        {
            CustomerPickUpHeader ret = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum); // 1

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new CustomerPickUpHeader(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// The result follows the database's row order, not the order of the input list. Ids with
        /// no row are simply missing, and any error yields an empty list.
        /// </summary>
        public static List<CustomerPickUpHeader> Get(List<int> SeqNum)
        {
            List<CustomerPickUpHeader> ret = new List<CustomerPickUpHeader>();
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause<int>("@Param", "[SeqNum]", SeqNum); // 1

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new CustomerPickUpHeader(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<CustomerPickUpHeader>();
            }
            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying every baseline back into its property, including
        /// SeqNum and the audit values.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            HeaderSeqNum = _headerSeqNum;
            PickUpDate = _pickUpDate;
            PickupTime = _pickupTime;
            PickupName = _pickupName;
            PickupSignature = _pickupSignature;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, Delete calls no PreSave. PostDelete runs whenever validation passes,
        /// whether or not the DELETE succeeded. On success, only SeqNum and the audit fields are
        /// cleared, and the data columns keep their values; a later Save therefore inserts a new
        /// row with the same data.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator valid = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        valid = this.GetDataValidator();
                        ret.Validation = valid.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CustomerPickUpHeader] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", this.SeqNum);
                        Zenlavo.Utility.SqlResponse dret = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", dret);

                        PostDelete(ret);
                        if (!dret.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }

            return ret;
        }

        public override string ToString()
        {
            // Returns the same text for every instance; it carries no identity.
            return "CustomerPickUpHeader";
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (!(obj is CustomerPickUpHeader))
            {
                return false;
            }
            CustomerPickUpHeader c = (CustomerPickUpHeader)obj;
            // Compares SeqNum only; no other column takes part in equality.
            return c.SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same SeqNum.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Finds the pickups on one invoice that are still open: no signature, an empty name and an
        /// empty PickUpDate string. The subquery uses "=", so more than one Header row with that
        /// Inv_Num raises an SQL error, which is caught here and returned as an empty list without
        /// logging.
        /// </summary>
        public static List<CustomerPickUpHeader> GetOpen(string invoiceNumber)
        {
            var ret = new List<CustomerPickUpHeader>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + $" WHERE [HeaderSeqNum]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum) AND ([PickupSignature] IS NULL OR [PickupSignature]='') AND [PickupName]='' AND PickUpDate=''";
                    cmd.AddWithValue("@InvNum", invoiceNumber);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new CustomerPickUpHeader(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                ret = new List<CustomerPickUpHeader>();
            }
            return ret;
        }

        /// <summary>
        /// Applies the same open-pickup filter as the invoice overload, but across every header.
        /// </summary>
        public static List<CustomerPickUpHeader> GetOpen()
        {
            var ret = new List<CustomerPickUpHeader>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + $" WHERE ([PickupSignature] IS NULL OR [PickupSignature]='') AND [PickupName]='' AND PickUpDate=''";
                 
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new CustomerPickUpHeader(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                ret = new List<CustomerPickUpHeader>();
            }
            return ret;
        }

        /// <summary>
        /// Returns the recorded pickups for one invoice, with name and PickUpDate filled in, sorted
        /// by PickUpDate descending. Like GetOpen, it depends on the single-row Header subquery and
        /// turns any error into an empty list without logging.
        /// </summary>
        public static List<CustomerPickUpHeader> ListHistory(string invoiceNumber)
        {
            var ret = new List<CustomerPickUpHeader>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + $" WHERE [HeaderSeqNum]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum) AND ([PickupSignature] IS NOT NULL OR [PickupSignature]<>'') AND [PickupName]<>'' AND [PickUpDate]<>'' ORDER BY [PickUpDate] DESC";
                    cmd.AddWithValue("@InvNum", invoiceNumber);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new CustomerPickUpHeader(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                ret = new List<CustomerPickUpHeader>();
            }
            return ret;
        }
    }
}
