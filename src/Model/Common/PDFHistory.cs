/*
 * Maps one row of the dbo.PDFHistory table to an object and back. Init loads it from a SELECT
 * built on BASE_QUERY, both in the reader constructor and in Refresh; Save inserts or updates it,
 * and Delete removes it by SeqNum. Each column's property has a snapshot field that Init and the
 * constructors set to the same value. Save writes only the columns whose property differs from its
 * snapshot, then reloads the row. SeqNum 0 marks an object with no row; the insert's identity
 * replaces it and a successful Delete restores 0.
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
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one row of the history of PDF documents produced.
    /// </summary>
    public class PDFHistory : AbstractModel
    {
        /// <summary>
        /// Logger for the exceptions caught in Save, Refresh, Query and Delete.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PDFHistory).FullName);

        /// <summary>
        /// Returned as DefaultFriendlyName; the SQL text names [dbo].[PDFHistory] directly.
        /// </summary>
        public static readonly string TABLE = "PDFHistory";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PDF = "PDF";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_CreatedByUser = "CreatedByUser";
        public static readonly string CN_CreatedByMachine = "CreatedByMachine";
        public static readonly string CN_SourceTable = "SourceTable";
        public static readonly string CN_SourceID = "SourceID";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Used by Save as the sizes of the VarChar parameters for the editable string columns.
        /// </summary>
        public static readonly int PDF_SIZE = 50;
        public static readonly int CREATEDBYUSER_SIZE = 100;
        public static readonly int CREATEDBYMACHINE_SIZE = 100;
        public static readonly int DESCRIPTION_SIZE = 100;
        public static readonly int DETAILS_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The underscore fields are the loaded values Save compares against. Only the
        /// constructors, Init and Delete assign them, and each time they assign the property the
        /// same value.
        /// </summary>
        private int _seqNum;
        private string _pDF;
        /// <summary>
        /// Start null, unlike the string fields, which start empty.
        /// </summary>
        private Date _dateCreated;
        private Time _timeCreated;
        private string _createdByUser;
        private string _createdByMachine;
        /// <summary>
        /// A byte column, read with GetByte and written back by passing the byte property to
        /// AddWithValue.
        /// </summary>
        private byte _sourceTable;
        private int _sourceID;
        private string _description;
        private string _details;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts an unsaved object. SeqNum 0 makes the first Save insert, and with every property
        /// equal to its snapshot nothing counts as edited.
        /// </summary>
        public PDFHistory()
        {
            SeqNum = _seqNum = 0;
            PDF = _pDF = "";
            DateCreated = _dateCreated = null;
            TimeCreated = _timeCreated = null;
            CreatedByUser = _createdByUser = "";
            CreatedByMachine = _createdByMachine = "";
            SourceTable = _sourceTable = 0;
            SourceID = _sourceID = 0;
            Description = _description = "";
            Details = _details = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Builds an object from the reader's current row, in BASE_QUERY's column order. The
        /// parameterless constructor runs first, so AddOnInit(true) is called before Init and
        /// AddOnInit(false) after it.
        /// </summary>
        internal PDFHistory(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Fills each property and its snapshot by ordinal, replacing any unsaved edits. The
        /// ordinals must match BASE_QUERY; for example, ordinal 6 is SourceTable in both.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PDF = _pDF = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            // Both columns are read as strings and turned into Date and Time values by those
            // types' own parsers. The typed getters throw on a database NULL; Refresh and Query
            // catch that exception, Init does not.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(2));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(3));
            CreatedByUser = _createdByUser = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            CreatedByMachine = _createdByMachine = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            SourceTable = _sourceTable = rs.GetByte(6);
            SourceID = _sourceID = rs.GetInt32(7);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            // Only the audit dates are read through SqlHelper.GetNullableDate.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
        }

        /// <summary>
        /// The key has an internal setter and is assigned by Save from the insert's identity.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string PDF { get; set; }
        public Date DateCreated { get; set; }
        public Time TimeCreated { get; set; }
        public string CreatedByUser { get; set; }
        public string CreatedByMachine { get; set; }
        public byte SourceTable { get; set; }
        public int SourceID { get; set; }
        public string Description { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// Audit columns: Init fills them and Delete clears them. Save writes none of them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Zero means not saved. Save picks its Insert or Update branch from this, and Delete
            // resets the key to 0.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // SeqNum 7 gives "7", and an unsaved object gives "0".
            get { return SeqNum + ""; }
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
            // The operation is chosen from SeqNum before PreSave runs, and validation checks that
            // same operation.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and also when validation is skipped.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // When ores reports an error after validation, nothing is written, PostSave
                    // does not run, and ores is returned.
                    if (!ores.IsError)
                    {
                        // Stays null when no column was edited; no result is then recorded and
                        // Refresh is not called.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each edited property appends ",[Col]=@Col" and adds its parameter.
                            // Changing only Description gives ",[Description]=@Description".
                            string set = "";
                            if (PDF != _pDF) { set += ",[PDF]=@PDF"; SqlHelper.AddWithValue(cmd, "@PDF", SqlDbType.VarChar, PDF_SIZE, EvalSqlString(false, true, PDF)); }
                            // DateCreated and TimeCreated are compared with the types' != and
                            // passed to AddWithValue as plain values, unlike the string columns,
                            // which get an explicit VarChar type and size.
                            if (DateCreated != _dateCreated) { set += ",[DateCreated]=@DateCreated"; SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated); }
                            if (TimeCreated != _timeCreated) { set += ",[TimeCreated]=@TimeCreated"; SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated); }
                            if (CreatedByUser != _createdByUser) { set += ",[CreatedByUser]=@CreatedByUser"; SqlHelper.AddWithValue(cmd, "@CreatedByUser", SqlDbType.VarChar, CREATEDBYUSER_SIZE, EvalSqlString(false, true, CreatedByUser)); }
                            if (CreatedByMachine != _createdByMachine) { set += ",[CreatedByMachine]=@CreatedByMachine"; SqlHelper.AddWithValue(cmd, "@CreatedByMachine", SqlDbType.VarChar, CREATEDBYMACHINE_SIZE, EvalSqlString(false, true, CreatedByMachine)); }
                            if (SourceTable != _sourceTable) { set += ",[SourceTable]=@SourceTable"; SqlHelper.AddWithValue(cmd, "@SourceTable", SourceTable); }
                            if (SourceID != _sourceID) { set += ",[SourceID]=@SourceID"; SqlHelper.AddWithValue(cmd, "@SourceID", SourceID); }
                            if (Description != _description) { set += ",[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); }
                            if (Details != _details) { set += ",[Details]=@Details"; SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details)); }
                            // No edited column means no statement. PostSave still runs, with no
                            // Save result in ores.
                            if (set.Length > 0)
                            {
                                // Substring(1) removes the leading comma. A row loaded with no
                                // LastChangedDateTime is matched with IS NULL, because comparing
                                // NULL with = never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[PDFHistory] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Writes all nine editable columns. SeqNum and the audit columns are
                            // left out, and Refresh reads back what the new row holds for them.
                            cmd.CommandText = "INSERT INTO [dbo].[PDFHistory] ([PDF],[DateCreated],[TimeCreated],[CreatedByUser],[CreatedByMachine],[SourceTable],[SourceID],[Description],[Details]) VALUES (@PDF,@DateCreated,@TimeCreated,@CreatedByUser,@CreatedByMachine,@SourceTable,@SourceID,@Description,@Details)";
                            SqlHelper.AddWithValue(cmd, "@PDF", SqlDbType.VarChar, PDF_SIZE, EvalSqlString(false, true, PDF));
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedByUser", SqlDbType.VarChar, CREATEDBYUSER_SIZE, EvalSqlString(false, true, CreatedByUser));
                            SqlHelper.AddWithValue(cmd, "@CreatedByMachine", SqlDbType.VarChar, CREATEDBYMACHINE_SIZE, EvalSqlString(false, true, CreatedByMachine));
                            SqlHelper.AddWithValue(cmd, "@SourceTable", SourceTable);
                            SqlHelper.AddWithValue(cmd, "@SourceID", SourceID);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the new key makes ExistsInDatabase true and lets Refresh
                                // find the row. Init then sets the _seqNum snapshot.
                                SeqNum = res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloads values and snapshots from the stored row so the next
                                // Save compares against it. A false result is ignored, leaving the
                                // edited values and old snapshots in place.
                                Refresh();
                            }
                        }
                        // Runs after the write, even when the write reported an error. It is not
                        // reached when an exception is thrown.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown within the try block is logged and returned in ores rather
                // than thrown to the caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by the current SeqNum through Init, overwriting every property and snapshot.
        /// Returns false when no row matches or the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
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
        public static PDFHistory Get(int seqNum)
        {
            // Get(7) runs BASE_QUERY + "WHERE [SeqNum]=@P0" with @P0 set to 7 and takes the first
            // object found.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<PDFHistory> Query(string sql, params object[] values)
        {
            List<PDFHistory> list = new List<PDFHistory>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // values[i] binds to @P + i, so the SQL must name its placeholders @P0, @P1
                    // and so on, in that order.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new PDFHistory(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            // After a failure partway through the rows, the list still holds the objects read
            // before it.
            return list;
        }

        /// <summary>
        /// Removes the row by SeqNum only, with no LastChangedDateTime match and no PreSave.
        /// Validation for Delete runs unless it is skipped.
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
                        cmd.CommandText = "DELETE FROM [dbo].[PDFHistory] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs whether the delete succeeded or reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are cleared. The other properties
                            // and snapshots stay as they were, so a later Save inserts them again.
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



        /// <summary>
        /// Returns the fixed type name; the key is in DefaultFriendlyIdentity.
        /// </summary>
        public override string ToString()
        {
            return "PDFHistory";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares only the SeqNum values, so two objects loaded for the same row are equal.
            return obj is PDFHistory && Equals(((PDFHistory)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the same key Equals compares. The hash changes when Save assigns a key or
            // Delete resets it.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[PDFHistory].[SeqNum]," + //0
            "[PDFHistory].[PDF]," + //1
            "[PDFHistory].[DateCreated]," + //2
            "[PDFHistory].[TimeCreated]," + //3
            "[PDFHistory].[CreatedByUser]," + //4
            "[PDFHistory].[CreatedByMachine]," + //5
            "[PDFHistory].[SourceTable]," + //6
            "[PDFHistory].[SourceID]," + //7
            "[PDFHistory].[Description]," + //8
            "[PDFHistory].[Details]," + //9
            "[PDFHistory].[InsertedBy]," + //10
            "[PDFHistory].[InsertedDateTime]," + //11
            "[PDFHistory].[LastChangedBy]," + //12
            "[PDFHistory].[LastChangedDateTime] " + //13
            "FROM [dbo].[PDFHistory] WITH(NOLOCK) ";
    }
}
