/*
 * Maps one row of the RXE_Warranty table, a key plus CCAName, WarrantyRank and four audit columns,
 * to an object with parameterised load, insert, update and delete. Every column has a public
 * property for the working value and a private underscore field for the value last read or copied.
 * Save compares these to write only changed columns and then calls Refresh, which resets both from
 * the stored row. A SeqNum of zero routes Save to an insert; a non-zero one routes it to an update
 * guarded by LastChangedDateTime. Errors are logged and returned in the response or as false, null
 * or an empty list.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model class for the RXE_Warranty table
    /// </summary>
    public class RXE_Warranty : AbstractModel
    {
        #region Static Variables

        /// <summary>
        /// Per-type logger; every catch below writes the exception here before turning it into a
        /// return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_Warranty).FullName);

        #endregion

        #region Table Add Ons

        /// <summary>
        /// Table name used by every statement and by DefaultFriendlyName. BASE_QUERY reads it
        /// during static initialization, which runs top to bottom, so this declaration must stay
        /// above BASE_QUERY or the FROM clause would get a null name.
        /// </summary>
        public static readonly string TABLE = nameof(RXE_Warranty);
        /// <summary>
        /// Column names as stored in the table; the statements below spell them out as literals
        /// instead of using these constants.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CCAName = "CCAName";
        public static readonly string CN_WarrantyRank = "WarrantyRank";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int CCANAME_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Cached Values

        /// <summary>
        /// Values as last loaded or copied. Save's update compares each property with its field
        /// here, and ResetFromCached restores from them.
        /// </summary>
        private int _seqNum;
        private string _cCAName;
        private int _warrantyRank;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Unsaved instance: key 0, so ExistsInDatabase is false, CCAName and audit names empty,
        /// dates null, and every property equal to its cached field, so nothing is pending.
        /// </summary>
        public RXE_Warranty()
        {
            // ID Read/write
            this.SeqNum = _seqNum = 0;

            // Read/write
            this.CCAName = _cCAName = this.CCAName = "";
            this.WarrantyRank = _warrantyRank = 0;

            // Read only
            this.InsertedBy = _insertedBy = this.InsertedBy = "";
            this.InsertedDateTime = _insertedDateTime = this.InsertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = this.LastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = this.LastChangedDateTime = null;

            // Only this constructor passes true; the others chain to it first and then call
            // AddOnInit again with false after copying or reading values.
            AddOnInit(true);
        }

        /// <summary> 
        /// Create a copy of the supplied model instance.
        /// </summary>
        public RXE_Warranty(RXE_Warranty rxe_warranty, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the defaults stay and AddOnInit runs only once.
            if (rxe_warranty != null)
            {
                // clearPrimaryKey defaults to true, leaving SeqNum 0 so the first Save inserts a
                // new row. Passing false keeps the source key, so copying row 7 and saving updates
                // row 7.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = rxe_warranty.SeqNum;
                }
                // Properties and cached fields both take the source's current values, so only
                // edits made to the copy afterwards count as changes for an update.
                CCAName = _cCAName = rxe_warranty.CCAName;
                WarrantyRank = _warrantyRank = rxe_warranty.WarrantyRank;
                InsertedBy = _insertedBy = rxe_warranty.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_warranty.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_warranty.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_warranty.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Reads the reader's current row; the caller must already have advanced it with Read, as
        /// Get does.
        /// </summary>
        internal RXE_Warranty(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 6 follow the select list of BASE_QUERY, so the two must change together.
        /// Each value sets property and cache alike, dropping any unsaved edit. GetString throws on
        /// a database NULL, so CCAName, InsertedBy and LastChangedBy must hold values in the row.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // ID Read/write
            SeqNum = _seqNum = rs.GetInt32(0);

            // Read/write
            CCAName = _cCAName = Utilities.EvalStringIgnoreTab(rs.GetString(1)); // char(20)
            WarrantyRank = _warrantyRank = rs.GetInt32(2);

            // Read only
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3)); // char(100)
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5)); // char(100)
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);

        }

        #endregion

        #region Merging

        /// <summary>
        /// Merge the non-ID non-read-only properties with passed instance
        /// </summary>
        public void Merge(RXE_Warranty rxe_warranty)
        {
            // Only the properties are replaced; the cached fields keep the loaded values, so a
            // following Save writes a changed CCAName or WarrantyRank.
            if (rxe_warranty != null)
            {
				// ID is immutable

                CCAName = rxe_warranty.CCAName;
                WarrantyRank = rxe_warranty.WarrantyRank;

                // Read only
                InsertedBy = rxe_warranty.InsertedBy;
                // The merged LastChangedDateTime is what the next update puts in its WHERE clause
                // as the concurrency check.
                InsertedDateTime = rxe_warranty.InsertedDateTime;
                LastChangedBy = rxe_warranty.LastChangedBy;
                LastChangedDateTime = rxe_warranty.LastChangedDateTime;

            }
            // Called whether or not an instance was passed in.
            AddOnInit(false);
        }

        #endregion

        #region Instance Data Members

        /// <summary>
        /// Identity key, settable only within the assembly; Save fills it from the identity
        /// produced by the insert.
        /// </summary>
        public int SeqNum { get; internal set; }

        public string CCAName { get; set; }

        public int WarrantyRank { get; set; }

        /// <summary>
        /// Audit values are never sent by Save; they come only from Init, the copy constructor or
        /// Merge.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region Property Indicator/Status Methods

        public override bool ExistsInDatabase
        {
            get
            {
                // Zero means not stored. Delete puts the key back to zero, so the instance then
                // saves as a new row.
                return this.SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        #endregion

        #region Default Identifiers

        /// <summary>
        /// Something short that the User can use to identify a specific record in the table (which may be used in association with the default Friendly Name, if any).
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string result = "";
                // An unsaved instance shows "0".
                result = SeqNum.ToString();
                return result;
            }
        }

        /// <summary>
        /// Something short like "User", "Order", "Invoice", "Item"
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Identical to TABLE.
                return TABLE;
            }
        }

        #endregion

        #region CRUD Methods

        /// <summary>
        /// Update or insert is chosen by ExistsInDatabase. PreSave runs first, then validation
        /// unless skipped, and SQL is issued only if the response has no error by then. PostSave
        /// follows on every path that passes that check, even an update with no changed column.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator v = null;
            try
            {
                // Command from DbLogon, disposed at the end of the block, after execution.
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        // VALIDATION
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            response.Validation = v.Validate(ModelOperation.Update);
                        }
                        // An error already in the response, from PreSave or validation, skips both
                        // the SQL and PostSave.
                        if (!response.IsError)
                        {
                            // first controls the comma between SET items; anyUpdates records
                            // whether any property differs from its cached value.
                            bool first = true;
                            bool anyUpdates = false;
                            cmd.CommandText = "UPDATE [dbo].["+TABLE+"] SET ";

                            // CCAName
                            if (this.CCAName != _cCAName)
                            {
                                // string != compares text by value, so the column is sent only
                                // when CCAName differs from the loaded text.
                                cmd.CommandText += (first ? "" : ",") + "[CCAName]=@CCAName";
                                // Sent as a VarChar of size 20, the column width, after passing
                                // through EvalSqlString.
                                cmd.AddWithValue("@CCAName", SqlDbType.VarChar, 20, EvalSqlString(false, true, this.CCAName));
                                anyUpdates = true;
                                first = false;
                            }

                            // WarrantyRank
                            if (this.WarrantyRank != _warrantyRank)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WarrantyRank]=@WarrantyRank";
                                cmd.AddWithValue("@WarrantyRank", this.WarrantyRank);
                                anyUpdates = true;
                                first = false;
                            }

                            // Where
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is bound even when no column changed, since the
                            // WHERE text is assembled before anyUpdates is checked.
                            cmd.AddWithValue("@SeqNum", this.SeqNum);

                            // Check LastChangedDateTime in where clause to determine whether it changed from underneath us...
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                // The row must still carry the LastChangedDateTime read earlier,
                                // or the WHERE matches nothing. NULL needs IS NULL because = never
                                // matches it. With only WarrantyRank changed and a timestamp
                                // present, the text is UPDATE [dbo].[RXE_Warranty] SET
                                // [WarrantyRank]=@WarrantyRank WHERE [SeqNum]=@SeqNum AND
                                // [LastChangedDateTime]=@LastChangedDateTime.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // Nothing changed means an empty SET list, so nothing executes and no
                            // Save result is recorded.
                            if (anyUpdates)
                            {
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", res);
                                if (!res.IsError)
                                {
                                    // Brings properties and cache back in line with the stored
                                    // row; the boolean returned is not checked.
                                    Refresh();
                                }   
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        // VALIDATION
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            response.Validation = v.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Only CCAName and WarrantyRank are inserted. The key comes from the
                            // identity, and the other columns are filled by the database and
                            // picked up by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] (" +
                                                "[CCAName]" +
                                                ",[WarrantyRank]" +
                                            ") VALUES (" +
                                                "@CCAName" +
                                                ",@WarrantyRank" +
                                            ")";
                            // Same VarChar typing and size as in the update branch.
                            cmd.AddWithValue("@CCAName", SqlDbType.VarChar, 20, EvalSqlString(false, true, this.CCAName));
                            cmd.AddWithValue("@WarrantyRank", this.WarrantyRank);
                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Update this instance with the auto created values
                                this.SeqNum = res.Identity;

                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); response.AddResult("Save", e); }
            // If an exception struck before response was assigned, the catch created one, using
            // ExistsInDatabase to choose between Update and Insert.
            return response;
        }
        /// <summary>
        /// Refresh this instance from the database (by full primary key)
        /// </summary>
        public override bool Refresh()
        {
            // False when no row carries this SeqNum, SeqNum 0 included, or when the query fails;
            // the instance is then left as it was.
            bool result = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = false; }
            return result;
        }
        /// <summary>
        /// Get an instance from the DB by full primary key
        /// </summary>
        public static RXE_Warranty Get(int SeqNum)
        {
            // A null result covers both no matching row and a logged exception.
            RXE_Warranty result = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new RXE_Warranty(rs);
                        }
                        else
                        {
                            result = null;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = null; }
            return result;
        }
        public static List<RXE_Warranty> Get(List<int> SeqNum)
        {
            // Rows arrive in database order, as BASE_QUERY has no ORDER BY; ids with no row are
            // just missing from the result.
            List<RXE_Warranty> result = new List<RXE_Warranty>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Adds the condition on [SeqNum] for the given ids after the WHERE already in
                    // the command text.
                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new RXE_Warranty(rs));
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = new List<RXE_Warranty>(); }
            // On any exception the partly filled list is replaced by an empty one.
            return result;
        }

        /// <summary>
        /// Redo this model instance with cached values from the database 
        /// </summary>
        public void ResetFromCached ()
        {
            // Throws away edits since the last load or copy, Merge included. After a Delete this
            // restores the cleared key and audit values but CCAName and WarrantyRank as last
            // loaded.
            SeqNum = _seqNum;
            CCAName = _cCAName;
            WarrantyRank = _warrantyRank;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with this SeqNum. PostDelete runs whenever the statement ran, error or
        /// not, and before the instance is cleared.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // VALIDATION
                    if (!skipValidation)
                    {
                        v = GetDataValidator();
                        response.Validation = v.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", this.SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", res);
                        PostDelete(response);
                        if (!res.IsError)
                        {
                            // After a successful delete the key and audit values are cleared and
                            // ExistsInDatabase becomes false. CCAName and WarrantyRank stay, with
                            // their cached values, so another Save inserts them as a new row.
                            SeqNum = _seqNum = 0;
                            _insertedBy = this.InsertedBy = "";
                            _insertedDateTime = this.InsertedDateTime = null;
                            _lastChangedBy = this.LastChangedBy = "";
                            _lastChangedDateTime = this.LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); response.AddResult("Delete", e); }
            return response;
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Column order here is what Init's ordinals assume, and the trailing space allows WHERE to
        /// be appended directly. WITH(NOLOCK) avoids shared locks, so reads may return other
        /// transactions' uncommitted data.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
                "[RXE_Warranty].[SeqNum]" +
                ",[RXE_Warranty].[CCAName]" +
                ",[RXE_Warranty].[WarrantyRank]" +
                ",[RXE_Warranty].[InsertedBy]" +
                ",[RXE_Warranty].[InsertedDateTime]" +
                ",[RXE_Warranty].[LastChangedBy]" +
                ",[RXE_Warranty].[LastChangedDateTime] " +
            "FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";

        public override string ToString()
        {
            // Yields the type name only, no row data.
            return nameof(RXE_Warranty);
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so all unsaved instances, each with key 0, count as equal.
            return (obj != null && obj is RXE_Warranty && ((RXE_Warranty)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals. The value shifts when Save sets the identity or Delete
            // clears it, so an instance held in a hashed collection across those calls stays under
            // its previous hash.
            return this.SeqNum.GetHashCode();
        }

        #endregion

    }
}
