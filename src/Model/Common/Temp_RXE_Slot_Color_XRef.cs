using Zenlavo.Model;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// Temp_RXE_Slot_Color_XRef object for table 'Temp_RXE_Slot_Color_XRef'.
    /// </summary>
    public class Temp_RXE_Slot_Color_XRef : AbstractModel
    {
        #region Constants
        /// <summary>
        /// A <see cref="NLog.Logger"/> instance.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Temp_RXE_Slot_Color_XRef).FullName);

        /// <summary>
        /// The table name.
        /// </summary>
        public static readonly string TABLE = "Temp_RXE_Slot_Color_XRef";

        /// <summary>
        /// The primary key column name.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// The column name for the RXE_SlotSeqNum field.
        /// </summary>
        public static readonly string CN_RXE_SlotSeqNum = "RXE_SlotSeqNum";

        /// <summary>
        /// The column name for the ColorSeqNum field.
        /// </summary>
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";

        /// <summary>
        /// The column name for the InsertedBy field.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The column name for the InsertedDateTime field.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The column name for the LastChangedBy field.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The column name for the LastChangedDateTime field.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum size of the field.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Maximum size of the field.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads columns by position 0 to 6 in this order, so any change to the column list
        /// here must match the indexes in Init. NOLOCK reads may see rows that are not yet
        /// committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Temp_RXE_Slot_Color_XRef].[SeqNum],[Temp_RXE_Slot_Color_XRef].[RXE_SlotSeqNum],[Temp_RXE_Slot_Color_XRef].[ColorSeqNum],[Temp_RXE_Slot_Color_XRef].[InsertedBy],[Temp_RXE_Slot_Color_XRef].[InsertedDateTime],[Temp_RXE_Slot_Color_XRef].[LastChangedBy],[Temp_RXE_Slot_Color_XRef].[LastChangedDateTime] FROM [dbo].[Temp_RXE_Slot_Color_XRef] WITH(NOLOCK) ";
        #endregion

        #region Variables
        /// <summary>
        /// These fields hold the values last loaded or saved. Save writes only properties that
        /// differ from them, and ResetFromCached restores them.
        /// </summary>
        private int _seqNum;
        private int _rXE_SlotSeqNum;
        private int _colorSeqNum;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// A constructor with default values.
        /// </summary>
        public Temp_RXE_Slot_Color_XRef() :
            base()
        {
            // Property and field are set together so a new instance has no pending changes. A
            // SeqNum of 0 makes the first Save an insert.
            this.SeqNum = _seqNum = 0;
            this.RXE_SlotSeqNum = _rXE_SlotSeqNum = 0;
            this.ColorSeqNum = _colorSeqNum = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// A constructor that clones an instance of an existing one.
        /// </summary>
        /// <param name="temp_rxe_slot_color_xref">The model to clone.</param>
        /// <param name="clearPrimaryKey">Whether or not to clear the primary key.</param>
        public Temp_RXE_Slot_Color_XRef(Temp_RXE_Slot_Color_XRef temp_rxe_slot_color_xref, bool clearPrimaryKey = true) :
            this()
        {
            if (temp_rxe_slot_color_xref != null)
            {
                // By default the copy has no key, so saving it inserts a new row instead of
                // overwriting the source row.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = temp_rxe_slot_color_xref.SeqNum;
                }

                // The copy's cached fields take the source's current values, so edits on the
                // source that have not been saved are not treated as changes in the copy.
                this.RXE_SlotSeqNum = _rXE_SlotSeqNum = temp_rxe_slot_color_xref.RXE_SlotSeqNum;
                this.ColorSeqNum = _colorSeqNum = temp_rxe_slot_color_xref.ColorSeqNum;
                this.InsertedBy = _insertedBy = temp_rxe_slot_color_xref.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = temp_rxe_slot_color_xref.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = temp_rxe_slot_color_xref.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = temp_rxe_slot_color_xref.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// A constructor that populates this object from a database <see cref="SqlDataReader"/>.
        /// </summary>
        /// <param name="rs">An ADO.NET <see cref="SqlDataReader"/> that contains our field values.</param>
        internal Temp_RXE_Slot_Color_XRef(SqlDataReader rs) :
            this()
        {
            // The reader must already be on a row. Init replaces the default values and marks
            // everything as unchanged.
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // The indexes follow BASE_QUERY. InsertedBy and LastChangedBy are read with GetString,
            // which throws on NULL, while the dates may be NULL.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.RXE_SlotSeqNum = _rXE_SlotSeqNum = rs.GetInt32(1);
            this.ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merge another <see cref="Temp_RXE_Slot_Color_XRef"/> into this object.
        /// </summary>
        /// <param name="temp_rxe_slot_color_xref">The other <see cref="Temp_RXE_Slot_Color_XRef"/> to merge.</param>
        public void Merge(Temp_RXE_Slot_Color_XRef temp_rxe_slot_color_xref)
        {
            // Only the properties change, so the merged link values become pending changes for the
            // next Save. The key is kept, and AddOnInit(false) is called even when the argument is
            // null.
            if (temp_rxe_slot_color_xref != null)
            {
                this.RXE_SlotSeqNum = temp_rxe_slot_color_xref.RXE_SlotSeqNum;
                this.ColorSeqNum = temp_rxe_slot_color_xref.ColorSeqNum;
                this.InsertedBy = temp_rxe_slot_color_xref.InsertedBy;
                this.InsertedDateTime = temp_rxe_slot_color_xref.InsertedDateTime;
                this.LastChangedBy = temp_rxe_slot_color_xref.LastChangedBy;
                this.LastChangedDateTime = temp_rxe_slot_color_xref.LastChangedDateTime;
            }

            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The primary key.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// These two columns are the only ones that Save writes; the audit columns are read-only
        /// here and are only loaded from the database.
        /// </summary>
        public int RXE_SlotSeqNum { get; set; }

        public int ColorSeqNum { get; set; }

        /// <summary>
        /// The users name that inserted this record.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// The date and time this this record was created.
        /// </summary>
        public Nullable<DateTime> InsertedDateTime { get; internal set; }

        /// <summary>
        /// The users name that changed this record last.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// The date and time this record was last updated.
        /// </summary>
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Does this object exist in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A key of 0 means the record has not been saved.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Is this going to be an insert operation.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// A friendly identity for this table (mostly used for cached data sources).
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// A friendly name for this table and possibly it's primary key(s) (mostly used for cached data sources).
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Saves this object to the database using default validation.
        /// </summary>
        /// <param name="skipValidation">Whether or not to skip validation upon save.</param>
        /// <returns>An <see cref="OperationResponseList"/> instance.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {
                            // Only changed columns go into SET. Example: if only ColorSeqNum
                            // changed, the text is "SET [ColorSeqNum]=@ColorSeqNum".
                            bool first = true;
                            bool changes = false;

                            cmd.CommandText = "UPDATE [dbo].[Temp_RXE_Slot_Color_XRef] SET ";
                            if (this.RXE_SlotSeqNum != _rXE_SlotSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RXE_SlotSeqNum]=@RXE_SlotSeqNum";
                                SqlHelper.AddWithValue(cmd, "@RXE_SlotSeqNum", this.RXE_SlotSeqNum);
                                changes = true;
                                first = false;
                            }
                            if (this.ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
                                changes = true;
                                first = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // The row is updated only while its LastChangedDateTime still equals
                            // the loaded value. NULL needs IS NULL, because "= NULL" never
                            // matches.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Without changes no SQL is sent, but PostSave is still called.
                            if (changes)
                            {
                                var updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                response.AddResult("Save", updateResponse);

                                if (!updateResponse.IsError)
                                {
                                    // Reloading picks up the audit values set by the database and
                                    // resets the cached fields, so the next concurrency check uses
                                    // the new timestamp.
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

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the two link columns are inserted; the key and audit columns
                            // come from the database.
                            cmd.CommandText = "INSERT INTO [dbo].[Temp_RXE_Slot_Color_XRef] ([RXE_SlotSeqNum],[ColorSeqNum]) VALUES (@RXE_SlotSeqNum,@ColorSeqNum)";
                            SqlHelper.AddWithValue(cmd, "@RXE_SlotSeqNum", this.RXE_SlotSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);

                            var insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            response.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                // The key must be set before Refresh, which looks the row up by
                                // SeqNum.
                                this.SeqNum = insertResponse.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Refresh this object with data from the database.
        /// </summary>
        /// <returns>A boolean value indicating success or failure.</returns>
        public override Boolean Refresh()
        {
            // Returns false when the row is gone or the query fails; the instance is then left
            // unchanged.
            Boolean ret = false;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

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
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Loads a <see cref="Temp_RXE_Slot_Color_XRef"/> instance from the database.
        /// </summary>
        /// <param name="SeqNum">The value for this table's PrimaryKey column.</param>
        /// <returns>A <see cref="Temp_RXE_Slot_Color_XRef"/> instance.</returns>
        public static Temp_RXE_Slot_Color_XRef Get(int SeqNum)
        {
            // Returns null for both a missing row and a failed query.
            Temp_RXE_Slot_Color_XRef ret = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Temp_RXE_Slot_Color_XRef(rs);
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
        /// Gets a <see cref="List<T>"/> of <see cref="Temp_RXE_Slot_Color_XRef"/> from the database for a given where clause.
        /// </summary>
        /// <returns>A <see cref="List<T>"/> of <see cref="Temp_RXE_Slot_Color_XRef"/> instances.</returns>
        public static List<Temp_RXE_Slot_Color_XRef> Get(List<int> SeqNum)
        {
            // A failure returns an empty list, which cannot be told apart from no matches. Missing
            // keys are skipped, and the order follows the database.
            List<Temp_RXE_Slot_Color_XRef> ret = new List<Temp_RXE_Slot_Color_XRef>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Temp_RXE_Slot_Color_XRef(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<Temp_RXE_Slot_Color_XRef>();
            }

            return ret;
        }

        /// <summary>
        /// Resets this instances' field values from the cached field values.
        /// </summary>
        public void ResetFromCached()
        {
            // This discards unsaved edits, including a changed key, by restoring the last loaded
            // or saved values.
            this.SeqNum = _seqNum;
            this.RXE_SlotSeqNum = _rXE_SlotSeqNum;
            this.ColorSeqNum = _colorSeqNum;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;        
        }

        /// <summary>
        /// Deletes this object from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The delete has no LastChangedDateTime check, so it removes the row even if someone
            // else has changed it since it was read.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Temp_RXE_Slot_Color_XRef] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        response.AddResult("Delete", sqlResponse);

                        // PostDelete runs before the key is cleared and regardless of whether the
                        // delete succeeded.
                        PostDelete(response);

                        if (!sqlResponse.IsError)
                        {
                            // With the key back to 0, a later Save inserts the same link values
                            // again as a new row.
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
                response.AddResult("Delete", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns a readable string for this instance.
        /// </summary>
        /// <returns>A string with the class name.</returns>
        public override String ToString()
        {
            return "Temp_RXE_Slot_Color_XRef";
        }

        /// <summary>
        /// Returns whether this instance is equal to another.
        /// </summary>
        /// <param name="obj">The other object to compare to this.</param>
        /// <returns>A boolean value indicating equality.</returns>
        public override Boolean Equals(object obj)
        {
            // Equality is by key alone: all unsaved instances compare equal, and the hash code
            // changes whenever SeqNum changes on insert or delete.
            return ((obj is Temp_RXE_Slot_Color_XRef) &&
                (obj != null) && (((Temp_RXE_Slot_Color_XRef)obj).SeqNum == this.SeqNum));
        }

        /// <summary>
        /// Returns this objects' hash code value.
        /// </summary>
        /// <returns>An integer.</returns>
        public override Int32 GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
