/*
 * Maps one row of the RXE_Exception_Detail table to an editable object and loads, inserts, updates
 * and deletes that row. Each column has a public property holding the working value and a private
 * underscore field holding the value as last loaded or saved. Save compares the two sets to decide
 * between INSERT and a partial UPDATE. Init and every constructor set both copies together.
 * Refresh reloads the row after each successful write, so the properties and the snapshot match
 * the stored row again. Failures are logged and returned as responses or as null or empty results
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data.SqlClient;

using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;



namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Table-backed model built on AbstractModel. Instances come from the constructors or from the
    /// static Get methods, and are written back through Save and Delete.
    /// </summary>
    public class RXE_Exception_Detail : AbstractModel
    {
        /// <summary>
        /// NLog logger named after the full type name. Each catch block in this class writes the
        /// caught exception here before turning it into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Exception_Detail).FullName);
    
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName. The CN_ constants below give each
        /// column name as it appears in the table.
        /// </summary>
        public static readonly String TABLE = "RXE_Exception_Detail";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_ExceptionSeqNum = "ExceptionSeqNum";
        public static readonly String CN_PricelevelMapSeqNum = "PricelevelMapSeqNum";
        public static readonly String CN_Active = "Active";
        public static readonly String CN_Margin = "Margin";
        public static readonly String CN_FrtAmt = "FrtAmt";
        public static readonly String CN_OverHeadAmt = "OverHeadAmt";
        public static readonly String CN_EverGuardAmt = "EverGuardAmt";
        public static readonly String CN_PadAmt = "PadAmt";
        public static readonly String CN_LaborAmt = "LaborAmt";
        public static readonly String CN_User1Amt = "User1Amt";
        public static readonly String CN_User2Amt = "User2Amt";
        public static readonly String CN_User3Amt = "User3Amt";
        public static readonly String CN_User4Amt = "User4Amt";
        public static readonly String CN_User5Amt = "User5Amt";
        public static readonly String CN_User6Amt = "User6Amt";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Columns are listed in the fixed order that Init reads by ordinal (0 for SeqNum through
        /// 19 for LastChangedDateTime), so adding or moving a column here means changing Init too.
        /// WITH(NOLOCK) reads without taking shared locks, so a read can see rows another
        /// transaction has not yet committed. The trailing space lets callers append a WHERE clause
        /// straight on.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [RXE_Exception_Detail].[SeqNum],[RXE_Exception_Detail].[ExceptionSeqNum],[RXE_Exception_Detail].[PricelevelMapSeqNum],[RXE_Exception_Detail].[Active],[RXE_Exception_Detail].[Margin],[RXE_Exception_Detail].[FrtAmt],[RXE_Exception_Detail].[OverHeadAmt],[RXE_Exception_Detail].[EverGuardAmt],[RXE_Exception_Detail].[PadAmt],[RXE_Exception_Detail].[LaborAmt],[RXE_Exception_Detail].[User1Amt],[RXE_Exception_Detail].[User2Amt],[RXE_Exception_Detail].[User3Amt],[RXE_Exception_Detail].[User4Amt],[RXE_Exception_Detail].[User5Amt],[RXE_Exception_Detail].[User6Amt],[RXE_Exception_Detail].[InsertedBy],[RXE_Exception_Detail].[InsertedDateTime],[RXE_Exception_Detail].[LastChangedBy],[RXE_Exception_Detail].[LastChangedDateTime] FROM [dbo].[RXE_Exception_Detail] WITH(NOLOCK) ";

        /// <summary>
        /// The underscore fields hold the snapshot of the row as last loaded or saved. Save
        /// compares each property with its field to find changed columns, and ResetFromCached
        /// copies these fields back into the properties.
        /// </summary>
        private int _seqNum;
        private int _exceptionSeqNum;
        private int _pricelevelMapSeqNum;
        private bool _active;
        private double _margin;
        private double _frtAmt;
        private double _overHeadAmt;
        private double _everGuardAmt;
        private double _padAmt;
        private double _laborAmt;
        private double _user1Amt;
        private double _user2Amt;
        private double _user3Amt;
        private double _user4Amt;
        private double _user5Amt;
        private double _user6Amt;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region "Constructors"

        /// <summary>
        /// Sets each property and its snapshot to the same default, so a new object reports no
        /// pending changes. SeqNum 0 marks it as not yet stored, which makes Save insert it.
        /// </summary>
        public RXE_Exception_Detail() : base() 
        {
            SeqNum = _seqNum = 0;
            ExceptionSeqNum = _exceptionSeqNum = 0;
            PricelevelMapSeqNum = _pricelevelMapSeqNum = 0;
            Active = _active = false;
            Margin = _margin = 0.0;
            FrtAmt = _frtAmt = 0.0;
            OverHeadAmt = _overHeadAmt = 0.0;
            EverGuardAmt = _everGuardAmt = 0.0;
            PadAmt = _padAmt = 0.0;
            LaborAmt = _laborAmt = 0.0;
            User1Amt = _user1Amt = 0.0;
            User2Amt = _user2Amt = 0.0;
            User3Amt = _user3Amt = 0.0;
            User4Amt = _user4Amt = 0.0;
            User5Amt = _user5Amt = 0.0;
            User6Amt = _user6Amt = 0.0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Passes true only here; the copy, reader and Merge paths pass false.
            AddOnInit(true);
        }

        // The cloneable logic is code in the class on purpose. This will make it easier to change the code if needed and
        // each class can be unique as needed. Avoid abstract classes that are 'extended' for this ad it is
        // allows for MUCH more customization if each class has its own code to do this instead of a blank abstract
        // class needing to be extended.
        public RXE_Exception_Detail(RXE_Exception_Detail rxe_exception_detail, bool clearPrimaryKey = true) : this() 
        {
            // A null source leaves the defaults from this() in place, and AddOnInit then runs only
            // once, with true.
            if (rxe_exception_detail != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                // inserts a new row instead of updating the source's row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = rxe_exception_detail.SeqNum;
                }
                // Snapshots are taken from the source's current property values, not from its
                // snapshot fields. A copy that keeps its key therefore shows no pending changes,
                // even if the source had unsaved edits.
                ExceptionSeqNum = _exceptionSeqNum = rxe_exception_detail.ExceptionSeqNum;
                PricelevelMapSeqNum = _pricelevelMapSeqNum = rxe_exception_detail.PricelevelMapSeqNum;
                Active = _active = rxe_exception_detail.Active;
                Margin = _margin = rxe_exception_detail.Margin;
                FrtAmt = _frtAmt = rxe_exception_detail.FrtAmt;
                OverHeadAmt = _overHeadAmt = rxe_exception_detail.OverHeadAmt;
                EverGuardAmt = _everGuardAmt = rxe_exception_detail.EverGuardAmt;
                PadAmt = _padAmt = rxe_exception_detail.PadAmt;
                LaborAmt = _laborAmt = rxe_exception_detail.LaborAmt;
                User1Amt = _user1Amt = rxe_exception_detail.User1Amt;
                User2Amt = _user2Amt = rxe_exception_detail.User2Amt;
                User3Amt = _user3Amt = rxe_exception_detail.User3Amt;
                User4Amt = _user4Amt = rxe_exception_detail.User4Amt;
                User5Amt = _user5Amt = rxe_exception_detail.User5Amt;
                User6Amt = _user6Amt = rxe_exception_detail.User6Amt;
                InsertedBy = _insertedBy = rxe_exception_detail.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_exception_detail.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_exception_detail.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_exception_detail.LastChangedDateTime;
                // Runs after the defaults constructor has already called AddOnInit(true), so a
                // copied object sees both calls.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row. Used by both Get overloads, which call
        /// it only after Read has returned true.
        /// </summary>
        internal RXE_Exception_Detail(SqlDataReader rs) : this() 
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads the current reader row into both the properties and the snapshot, so afterwards
        /// Save finds no changed columns. Refresh calls it too, which makes a reload discard any
        /// unsaved edits.
        /// </summary>
        private void Init(SqlDataReader rs) 
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ExceptionSeqNum = _exceptionSeqNum = rs.GetInt32(1);
            PricelevelMapSeqNum = _pricelevelMapSeqNum = rs.GetInt32(2);
            // The Active column is read as a single byte and turned into bool through
            // Utilities.ConvertType.
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            Margin = _margin = rs.GetDouble(4);
            FrtAmt = _frtAmt = rs.GetDouble(5);
            OverHeadAmt = _overHeadAmt = rs.GetDouble(6);
            EverGuardAmt = _everGuardAmt = rs.GetDouble(7);
            PadAmt = _padAmt = rs.GetDouble(8);
            LaborAmt = _laborAmt = rs.GetDouble(9);
            User1Amt = _user1Amt = rs.GetDouble(10);
            User2Amt = _user2Amt = rs.GetDouble(11);
            User3Amt = _user3Amt = rs.GetDouble(12);
            User4Amt = _user4Amt = rs.GetDouble(13);
            User5Amt = _user5Amt = rs.GetDouble(14);
            User6Amt = _user6Amt = rs.GetDouble(15);
            // The string audit columns go through Utilities.EvalStringIgnoreTab before they are
            // stored.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            // The date columns go through SqlHelper.GetNullableDate, so they can come back as
            // null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 17);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only and leaves the snapshot alone.
        /// The object keeps its own row identity, and the next Save writes the columns that now
        /// differ, such as a new Margin. The audit properties are copied as well, but Save never
        /// writes them, and the Refresh after a successful save replaces them with the stored
        /// values.
        /// </summary>
        public void Merge(RXE_Exception_Detail rxe_exception_detail) 
        {
            if (rxe_exception_detail != null)
            {
                ExceptionSeqNum = rxe_exception_detail.ExceptionSeqNum;
                PricelevelMapSeqNum = rxe_exception_detail.PricelevelMapSeqNum;
                Active = rxe_exception_detail.Active;
                Margin = rxe_exception_detail.Margin;
                FrtAmt = rxe_exception_detail.FrtAmt;
                OverHeadAmt = rxe_exception_detail.OverHeadAmt;
                EverGuardAmt = rxe_exception_detail.EverGuardAmt;
                PadAmt = rxe_exception_detail.PadAmt;
                LaborAmt = rxe_exception_detail.LaborAmt;
                User1Amt = rxe_exception_detail.User1Amt;
                User2Amt = rxe_exception_detail.User2Amt;
                User3Amt = rxe_exception_detail.User3Amt;
                User4Amt = rxe_exception_detail.User4Amt;
                User5Amt = rxe_exception_detail.User5Amt;
                User6Amt = rxe_exception_detail.User6Amt;
                InsertedBy = rxe_exception_detail.InsertedBy;
                InsertedDateTime = rxe_exception_detail.InsertedDateTime;
                LastChangedBy = rxe_exception_detail.LastChangedBy;
                LastChangedDateTime = rxe_exception_detail.LastChangedDateTime;
            }
            // Sits outside the null check, so it runs even when there was nothing to merge.
            AddOnInit(false);
        }

        #endregion "Constructors"

        #region "Base Properties"

        /// <summary>
        /// Setter is internal, so code outside this assembly cannot change the key that decides
        /// between insert and update. Inside this class it is set by Init, by a successful insert
        /// from the returned identity, and reset to 0 by a successful Delete.
        /// </summary>
        public int SeqNum
        {
            get; 
            internal set;
        }

        /// <summary>
        /// Plain editable columns like this one are compared with their snapshot field in Save, and
        /// a differing value is added to the UPDATE's SET list.
        /// </summary>
        public int ExceptionSeqNum
        {
            get; 
            set;
        }

        public int PricelevelMapSeqNum
        {
            get; 
            set;
        }

        public bool Active
        {
            get; 
            set;
        }

        public double Margin
        {
            get; 
            set;
        }

        public double FrtAmt
        {
            get; 
            set;
        }

        public double OverHeadAmt
        {
            get; 
            set;
        }

        public double EverGuardAmt
        {
            get; 
            set;
        }

        public double PadAmt
        {
            get; 
            set;
        }

        public double LaborAmt
        {
            get; 
            set;
        }

        public double User1Amt
        {
            get; 
            set;
        }

        public double User2Amt
        {
            get; 
            set;
        }

        public double User3Amt
        {
            get; 
            set;
        }

        public double User4Amt
        {
            get; 
            set;
        }

        public double User5Amt
        {
            get; 
            set;
        }

        public double User6Amt
        {
            get; 
            set;
        }

        /// <summary>
        /// The four audit properties have internal setters and appear in neither the INSERT nor the
        /// UPDATE. Their values come only from reads of the stored row, from copies and merges, or
        /// from the reset in Delete.
        /// </summary>
        public string InsertedBy
        {
            get; 
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get; 
            internal set;
        }

        public string LastChangedBy
        {
            get; 
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get; 
            internal set;
        }
        #endregion "Base Properties"

        /// <summary>
        /// The key alone decides whether the row is treated as stored: any non-zero SeqNum counts.
        /// Save uses this to choose between UPDATE and INSERT.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Exact opposite of ExistsInDatabase, so it is true for a fresh object and for one just
        /// deleted.
        /// </summary>
        public override bool IsInsert 
        {
	        get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Returns the key as text, which is "0" for an object not yet inserted.
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Branches on ExistsInDatabase. Each branch builds an OperationResponseList, calls
        /// PreSave, and runs validation unless skipValidation is set. It writes only if no error
        /// has been recorded by then, and then calls PostSave. When an error is recorded before the
        /// write, neither the SQL nor PostSave runs. Exceptions are logged and added to the
        /// responses instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) 
        {
            OperationResponseList responses = null;
            IDataValidator dataValidator = null;

            try
            {
                // The command comes from Database.DbLogon and is disposed when this block ends,
                // including when an exception leaves it.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it records is in the
                        // responses before responses.IsError is checked.
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!responses.IsError)
                        {
                            // firstSet controls the commas between SET items, and changed records
                            // whether any column differs from its snapshot. With only Margin
                            // changed from 0.1 to 0.15, the text becomes "UPDATE
                            // [dbo].[RXE_Exception_Detail] SET [Margin]=@Margin WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            bool firstSet = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[RXE_Exception_Detail] SET ";

                            // Each block below adds one column, with its parameter, only when the
                            // property differs from the value last loaded. Columns that were not
                            // edited are therefore never overwritten by this update.
                            if (ExceptionSeqNum != _exceptionSeqNum)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[ExceptionSeqNum]=@ExceptionSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ExceptionSeqNum", ExceptionSeqNum);
                                changed = true;
                                firstSet = false;
                            }

                            if (PricelevelMapSeqNum != _pricelevelMapSeqNum)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[PricelevelMapSeqNum]=@PricelevelMapSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PricelevelMapSeqNum", PricelevelMapSeqNum);
                                changed = true;
                                firstSet = false;
                            }

                            if (Active != _active)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[Active]=@Active";
                                SqlHelper.AddWithValue(cmd, "@Active", Active);
                                changed = true;
                                firstSet = false;
                            }

                            // The double columns are compared with exact inequality, so any
                            // difference in the stored value counts as a change.
                            if (Margin != _margin)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[Margin]=@Margin";
                                SqlHelper.AddWithValue(cmd, "@Margin", Margin);
                                changed = true;
                                firstSet = false;
                            }

                            if (FrtAmt != _frtAmt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[FrtAmt]=@FrtAmt";
                                SqlHelper.AddWithValue(cmd, "@FrtAmt", FrtAmt);
                                changed = true;
                                firstSet = false;
                            }

                            if (OverHeadAmt != _overHeadAmt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[OverHeadAmt]=@OverHeadAmt";
                                SqlHelper.AddWithValue(cmd, "@OverHeadAmt", OverHeadAmt);
                                changed = true;
                                firstSet = false;
                            }

                            if (EverGuardAmt != _everGuardAmt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[EverGuardAmt]=@EverGuardAmt";
                                SqlHelper.AddWithValue(cmd, "@EverGuardAmt", EverGuardAmt);
                                changed = true;
                                firstSet = false;
                            }

                            if (PadAmt != _padAmt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[PadAmt]=@PadAmt";
                                SqlHelper.AddWithValue(cmd, "@PadAmt", PadAmt);
                                changed = true;
                                firstSet = false;
                            }

                            if (LaborAmt != _laborAmt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[LaborAmt]=@LaborAmt";
                                SqlHelper.AddWithValue(cmd, "@LaborAmt", LaborAmt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User1Amt != _user1Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User1Amt]=@User1Amt";
                                SqlHelper.AddWithValue(cmd, "@User1Amt", User1Amt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User2Amt != _user2Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User2Amt]=@User2Amt";
                                SqlHelper.AddWithValue(cmd, "@User2Amt", User2Amt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User3Amt != _user3Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User3Amt]=@User3Amt";
                                SqlHelper.AddWithValue(cmd, "@User3Amt", User3Amt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User4Amt != _user4Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User4Amt]=@User4Amt";
                                SqlHelper.AddWithValue(cmd, "@User4Amt", User4Amt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User5Amt != _user5Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User5Amt]=@User5Amt";
                                SqlHelper.AddWithValue(cmd, "@User5Amt", User5Amt);
                                changed = true;
                                firstSet = false;
                            }

                            if (User6Amt != _user6Amt)
                            {
                                cmd.CommandText += (firstSet ? "" : ",") + "[User6Amt]=@User6Amt";
                                SqlHelper.AddWithValue(cmd, "@User6Amt", User6Amt);
                                changed = true;
                                firstSet = false;
                            }

                            // The key and the LastChangedDateTime condition are always appended,
                            // even when no column changed. In that case the SET list stays empty,
                            // but the command is never run.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // Matching on the LastChangedDateTime held by this object makes the
                            // update apply only to the row version that was loaded. If the stored
                            // value has moved on since then, the WHERE clause matches nothing. A
                            // null value must be tested with IS NULL, because comparing NULL with
                            // = is never true in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, no statement is sent and no "Save" result is
                            // added, but PostSave still runs below.
                            if (changed)
                            {
                                // The update is run through
                                // SqlHelper.ExecuteUpdateWithErrorReporting with an argument of 1,
                                // and its response is added to the list under "Save".
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Reloading after a successful update resets the snapshot to
                                    // the new values, so a second Save without edits writes
                                    // nothing. It also picks up the stored audit values, which
                                    // this class never writes itself.
                                    Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: every editable column is written whether or not it was
                        // changed. SeqNum and the audit columns are left out of the column list.
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            cmd.CommandText =
                            "INSERT INTO [dbo].[RXE_Exception_Detail] ([ExceptionSeqNum],[PricelevelMapSeqNum],[Active],[Margin],[FrtAmt],[OverHeadAmt],[EverGuardAmt],[PadAmt],[LaborAmt],[User1Amt],[User2Amt],[User3Amt],[User4Amt],[User5Amt],[User6Amt]) VALUES (@ExceptionSeqNum,@PricelevelMapSeqNum,@Active,@Margin,@FrtAmt,@OverHeadAmt,@EverGuardAmt,@PadAmt,@LaborAmt,@User1Amt,@User2Amt,@User3Amt,@User4Amt,@User5Amt,@User6Amt)";
                            SqlHelper.AddWithValue(cmd, "@ExceptionSeqNum", ExceptionSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PricelevelMapSeqNum", PricelevelMapSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@Margin", Margin);
                            SqlHelper.AddWithValue(cmd, "@FrtAmt", FrtAmt);
                            SqlHelper.AddWithValue(cmd, "@OverHeadAmt", OverHeadAmt);
                            SqlHelper.AddWithValue(cmd, "@EverGuardAmt", EverGuardAmt);
                            SqlHelper.AddWithValue(cmd, "@PadAmt", PadAmt);
                            SqlHelper.AddWithValue(cmd, "@LaborAmt", LaborAmt);
                            SqlHelper.AddWithValue(cmd, "@User1Amt", User1Amt);
                            SqlHelper.AddWithValue(cmd, "@User2Amt", User2Amt);
                            SqlHelper.AddWithValue(cmd, "@User3Amt", User3Amt);
                            SqlHelper.AddWithValue(cmd, "@User4Amt", User4Amt);
                            SqlHelper.AddWithValue(cmd, "@User5Amt", User5Amt);
                            SqlHelper.AddWithValue(cmd, "@User6Amt", User6Amt);

                            // Runs the INSERT and returns the new row's identity value in
                            // resp.Identity.
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", resp);

                            if (!resp.IsError)
                            {
                                // The key must be set before Refresh, because Refresh looks the
                                // row up by SeqNum. It also makes ExistsInDatabase true, so the
                                // next Save takes the update path.
                                SeqNum = resp.Identity;
                                Refresh();
                            }

                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and recorded with the responses rather than thrown, so
                // callers must check the returned list.
                LOG.Error(ex);
                // If the failure came before any responses object was created, for example while
                // getting the command, one is built here so the exception can still be returned.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", ex);
            }
            return responses;
        }

        /// <summary>
        /// Reloads this object's row by SeqNum and returns whether a row was found. When none is
        /// found, or an error occurs, it returns false and leaves the properties and snapshot as
        /// they were.
        /// </summary>
        public override bool Refresh() 
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Reuses BASE_QUERY so the column order matches the ordinals that Init reads.
                    cmd.CommandText = BASE_QUERY + 
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // SeqNum is the key, so at most the first row is read.
                        if (rs.Read())
                        {
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here cannot be told apart from a missing row, because both return
                // false.
                LOG.Error(ex);
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Loads one row by key. Returns null when no row matches, and also when the query throws,
        /// with the error only logged.
        /// </summary>
        public static RXE_Exception_Detail Get(Int32 SeqNum)
        {
            RXE_Exception_Detail ret = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + 
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and AddOnInit(false), so the
                            // returned object starts with no pending changes.
                            ret = new RXE_Exception_Detail(rs);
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
        /// Loads every row whose SeqNum is in the list, using an IN clause that
        /// SqlHelper.AddSqlInClause appends after "WHERE " and fills with parameters. Rows come
        /// back in the order the reader returns them, and keys with no matching row are simply
        /// absent.
        /// </summary>
        public static List<RXE_Exception_Detail> Get(List<Int32> SeqNum)
        {
            List<RXE_Exception_Detail> ret = new List<RXE_Exception_Detail>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + 
                        "WHERE ";
                    SqlHelper.AddSqlInClause<Int32>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new RXE_Exception_Detail(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the partly filled list is dropped, and an empty list is returned
                // instead.
                ret = new List<RXE_Exception_Detail>();
            }
            return ret;
        }

        #region "Reset to Last Save"

        /// <summary>
        /// Undoes unsaved edits by copying the snapshot back into every property, including SeqNum.
        /// After a Merge this restores the values as they were before the merge, but only when the
        /// snapshot was not replaced by a later load or save in between.
        /// </summary>
        public void ResetFromCached() 
        {
            SeqNum = _seqNum;
            ExceptionSeqNum = _exceptionSeqNum;
            PricelevelMapSeqNum = _pricelevelMapSeqNum;
            Active = _active;
            Margin = _margin;
            FrtAmt = _frtAmt;
            OverHeadAmt = _overHeadAmt;
            EverGuardAmt = _everGuardAmt;
            PadAmt = _padAmt;
            LaborAmt = _laborAmt;
            User1Amt = _user1Amt;
            User2Amt = _user2Amt;
            User3Amt = _user3Amt;
            User4Amt = _user4Amt;
            User5Amt = _user5Amt;
            User6Amt = _user6Amt;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion "Reset to Last Save"

        /// <summary>
        /// Deletes the row with this object's SeqNum after optional validation. An error from
        /// validation, from the delete or from an exception is returned in the responses, not
        /// thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) 
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Unlike Save, this method has no pre-delete hook before validation.
                    if (!skipValidation) 
                    {
                        dataValidator = GetDataValidator();
                        responses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // Only a validation error can be recorded at this point, so the delete runs
                    // unless validation failed.
                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[RXE_Exception_Detail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", resp);
                        // PostDelete runs whether or not the delete succeeded. It runs before the
                        // key is cleared below, so it still sees the deleted row's SeqNum.
                        PostDelete(responses);

                        // On success the key and audit values are cleared in both the properties
                        // and the snapshot. The object then counts as new, and a later Save would
                        // insert its remaining column values as a fresh row under a new key.
                        if (!resp.IsError)
                        {
                            SeqNum = _seqNum = 0;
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
                responses.AddResult("Delete", ex);
            } 

            return responses;
        }

        /// <summary>
        /// Always returns the type name and includes no field values.
        /// </summary>
        public override string ToString()
        {
            return "RXE_Exception_Detail";
        }

        /// <summary>
        /// Equality depends only on SeqNum. Every instance not yet inserted has SeqNum 0, so all
        /// such instances compare equal to each other.
        /// </summary>
        public override bool Equals(object obj) 
        {
            return obj != null && obj is RXE_Exception_Detail && ((RXE_Exception_Detail)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes only SeqNum, which keeps it consistent with Equals. A key that changes after
        /// insert or delete also changes the hash, so an object stored in a hash-based collection
        /// can no longer be found under its old hash.
        /// </summary>
        public override int GetHashCode() 
        {
            return SeqNum.GetHashCode();
        }
    }
}
