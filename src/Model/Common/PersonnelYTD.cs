/*
 * Maps rows of the dbo.PersonnelYTD table to objects and back, with static reads and bulk deletes
 * beside per-row save, refresh and delete. Each instance keeps two copies of its columns: the
 * public properties a caller edits, and private fields holding the values last loaded. Init fills
 * both copies from a reader whose column order is fixed by BASE_QUERY. Save builds an UPDATE from
 * only the properties that differ from those fields, and after a successful write Refresh reads
 * the row back through Init so both copies match the database again. The static readers build
 * parameterized SELECTs on BASE_QUERY and catch every exception, logging it (except in List) and
 * returning an empty list, null, 0 or false instead.
 */
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using NLog;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A SeqNum of 0 marks an object that has no row yet; ExistsInDatabase, IsInsert, Save, Equals
    /// and GetHashCode all depend on that value.
    /// </summary>
    public class PersonnelYTD : AbstractModel, IPersonnelYTD
    {
        /// <summary>
        /// These underscore fields hold the values as last set by a constructor, Init or Delete,
        /// while the matching properties hold pending edits. Save compares the two to choose its
        /// SET columns, and ResetFromCached copies these fields back over the properties.
        /// </summary>
        private int _seqNum;
        private int _perSeqNum;
        private string _type;
        private string _state;
        private int _act;
        private byte _sub;
        private double? _amount;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Each call builds a new validator bound to this instance; Save and Delete call it only
        /// when skipValidation is false.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new PersonnelYTDValidator(this);
        }

        /// <summary>
        /// Empties the whole table with TRUNCATE, which in SQL Server also resets the identity
        /// seed, so the next inserted row's SeqNum starts again from the seed. The result of
        /// ExecuteDelete is returned, and any exception is logged and yields false.
        /// </summary>
        public static bool Truncate()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = "TRUNCATE table [dbo].[PersonnelYTD]";
                    retVal = SqlHelper.ExecuteDelete(sqlCommand);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Removes every row like Truncate but with a plain DELETE, which leaves the identity
        /// counter where it was, so new SeqNum values keep rising. This static method is distinct
        /// from the instance Delete(bool) below, which removes one row.
        /// </summary>
        public static bool Delete()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = "DELETE FROM [dbo].[PersonnelYTD]";
                    retVal = SqlHelper.ExecuteDelete(sqlCommand);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Sums Amount for one person, narrowed by each optional filter that is given. A string
        /// filter counts only when non-null and non-empty, while actCode and subCode count whenever
        /// they have a value, so 0 filters for Act=0 here, unlike the list Get overload where 0
        /// means no filter. For example GetYTDAmt(42, "F", null, 0) sums the rows with PerSeqNum
        /// 42, Type "F" and Act 0.
        /// </summary>
        public static double GetYTDAmt(int personnelSeqNum,
            string deductionType = null,
            string stateAbbr = null,
            int? actCode = null,
            int? subCode = null)
        {
            double retVal = 0;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // The trailing space lets each AND clause below be appended directly, and each
                    // value goes in as a parameter rather than being spliced into the SQL text.
                    sqlCommand.CommandText = "SELECT SUM([Amount]) FROM PersonnelYTD WHERE [PerSeqNum]=@PersonnelSeqNum ";
                    SqlHelper.AddWithValue(sqlCommand, "@PersonnelSeqNum", personnelSeqNum);

                    if (!String.IsNullOrEmpty(deductionType))
                    {
                        sqlCommand.CommandText += " AND [Type]=@Type ";
                        SqlHelper.AddWithValue(sqlCommand, "@Type", deductionType);
                    }

                    if (!String.IsNullOrEmpty(stateAbbr))
                    {
                        sqlCommand.CommandText += " AND [State]=@State ";
                        SqlHelper.AddWithValue(sqlCommand, "@State", stateAbbr);
                    }

                    if (actCode != null)
                    {
                        sqlCommand.CommandText += " AND [Act]=@Act ";
                        SqlHelper.AddWithValue(sqlCommand, "@Act", actCode.Value);
                    }

                    if (subCode != null)
                    {
                        sqlCommand.CommandText += " AND [Sub]=@Sub ";
                        SqlHelper.AddWithValue(sqlCommand, "@Sub", subCode.Value);
                    }
                    // Any exception also gives 0, so a zero return doesn't tell an empty total
                    // apart from a failed query.
                    retVal = SqlHelper.ExecuteScalar<double>(sqlCommand, 0);
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                retVal = 0;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the rows from BASE_QUERY that the find selects; an error is logged and gives an
        /// empty list.
        /// </summary>
        public static List<PersonnelYTD> Get(PersonnelYTDFind personnelYTDFind)
        {
            // A null find skips the query and returns this empty list.
            List<PersonnelYTD> retVal = new List<PersonnelYTD>();
            try
            {
                if (personnelYTDFind != null)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        personnelYTDFind.SqlCommand = sqlCommand;

                        // IMPORTANT: "BuildFilter()" must be called AFTER "SqlCommand" property is set.
                        personnelYTDFind.SqlCommand.CommandText = BASE_QUERY;
                        personnelYTDFind.BuildFilter();

                        // Each row goes through the reader constructor, which maps columns by
                        // ordinal in BASE_QUERY order.
                        using (SqlDataReader SqlDataReader = personnelYTDFind.SqlCommand.ExecuteReader())
                        {
                            while (SqlDataReader.Read())
                            {
                                retVal.Add(new PersonnelYTD(SqlDataReader));
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                // An exception replaces any rows read so far with an empty list, so a caller never
                // gets a partial result.
                retVal = new List<PersonnelYTD>();
            }
            return retVal;
        }

        /// <summary>
        /// Returns every row for one person with no other filter. An unknown person gives an empty
        /// list, but an exception gives null rather than an empty list, so callers must check for
        /// null.
        /// </summary>
        public static List<PersonnelYTD> GetByPersonnelSeqNum(int personnelSeqNum)
        {
            List<PersonnelYTD> retVal = new List<PersonnelYTD>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, which keeps this WHERE from running into the
                    // WITH(NOLOCK) hint.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [PerSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", personnelSeqNum);
                    using (SqlDataReader dr = sqlCommand.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retVal.Add(new PersonnelYTD(dr));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Lists the rows for one person, narrowed the way GetYTDAmt narrows its sum, except that
        /// actCode and subCode filter only when greater than zero. A null compares false under
        /// lifted comparison, and 0 or a negative value is ignored, so Get(42, null, null, 0, 3)
        /// returns rows with Sub 3 and any Act. On an exception it returns null.
        /// </summary>
        public static List<PersonnelYTD> Get(int personnelSeqNum,
            string deductionType = null,
            string stateAbbr = null,
            int? actCode = null,
            int? subCode = null)
        {
            List<PersonnelYTD> retVal = new List<PersonnelYTD>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY +
                    "WHERE [PerSeqNum]=@SeqNum ";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", personnelSeqNum);

                    if (!String.IsNullOrEmpty(deductionType))
                    {
                        sqlCommand.CommandText += " AND [Type]=@Type ";
                        SqlHelper.AddWithValue(sqlCommand, "@Type", deductionType);
                    }

                    if (!String.IsNullOrEmpty(stateAbbr))
                    {
                        sqlCommand.CommandText += " AND [State]=@State ";
                        SqlHelper.AddWithValue(sqlCommand, "@State", stateAbbr);
                    }

                    if (actCode > 0)
                    {
                        sqlCommand.CommandText += " AND [Act]=@Act ";
                        // actCode is passed as the nullable itself; it can't be null here because
                        // the test above passed.
                        SqlHelper.AddWithValue(sqlCommand, "@Act", actCode);
                    }

                    if (subCode > 0)
                    {
                        sqlCommand.CommandText += " AND [Sub]=@Sub ";
                        SqlHelper.AddWithValue(sqlCommand, "@Sub", subCode);
                    }
                    using (SqlDataReader dr = sqlCommand.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retVal.Add(new PersonnelYTD(dr));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                retVal = null;
            }
            return retVal;
        }
        /// <summary>
        /// Runs the same filtered query as Get(PersonnelYTDFind), but an exception is swallowed
        /// without being logged and yields an empty list.
        /// </summary>
        public static List<PersonnelYTD> List(PersonnelYTDFind personnelYTDFind)
        {
            List<PersonnelYTD> retVal = new List<PersonnelYTD>();
            try
            {
                if (personnelYTDFind != null)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        personnelYTDFind.SqlCommand = sqlCommand;

                        // IMPORTANT: "BuildFilter()" must be called AFTER "SqlCommand" property is set.
                        personnelYTDFind.SqlCommand.CommandText = BASE_QUERY;
                        personnelYTDFind.BuildFilter();

                        using (SqlDataReader SqlDataReader = personnelYTDFind.SqlCommand.ExecuteReader())
                        {
                            while (SqlDataReader.Read())
                            {
                                retVal.Add(new PersonnelYTD(SqlDataReader));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = new List<PersonnelYTD>();
            }
            return retVal;
        }
        /// <summary>
        /// SeqNum and the audit columns can be set only from within this assembly; in this class
        /// they are filled from the database, from the insert's identity, or cleared by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PerSeqNum { get; set; }
        public string Type { get; set; }
        public string State { get; set; }
        public int Act { get; set; }
        public byte Sub { get; set; }
        public double? Amount { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// A row counts as existing once it has a nonzero SeqNum, which comes from a read or from
        /// the identity returned by an insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (SeqNum != 0); }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return PersonnelYTD.TABLE; }
        }

        /// <summary>
        /// Both copies of every column start at the same default, so a new object has no pending
        /// differences. AddOnInit is passed true here and false in the other constructors.
        /// </summary>
        public PersonnelYTD() : base()
        {
            _seqNum = SeqNum = 0;
            _perSeqNum = PerSeqNum = 0;
            _type = Type = "";
            _state = State = "";
            _act = Act = 0;
            _sub = Sub = 0;
            _amount = Amount = null;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            AddOnInit(true);
        }
        /// <summary>
        /// Copies another record. With clearPrimaryKey left true, SeqNum stays 0, so Save on the
        /// copy inserts a new row. The audit columns are copied, but the INSERT never writes them,
        /// and the Refresh after the insert replaces them with the stored values. A null source
        /// leaves the defaults from this() and skips AddOnInit(false).
        /// </summary>
        public PersonnelYTD(PersonnelYTD personnelytd, bool clearPrimaryKey = true)
            : this()
        {
            if (personnelytd != null)
            {
                if (!clearPrimaryKey)   // allow cloning of primary key too...
                    _seqNum = SeqNum = personnelytd.SeqNum;
                _perSeqNum = PerSeqNum = personnelytd.PerSeqNum;
                _type = Type = personnelytd.Type;
                _state = State = personnelytd.State;
                _act = Act = personnelytd.Act;
                _sub = Sub = personnelytd.Sub;
                _amount = Amount = personnelytd.Amount;
                _insertedBy = InsertedBy = personnelytd.InsertedBy;
                _insertedDateTime = InsertedDateTime = personnelytd.InsertedDateTime;
                _lastChangedBy = LastChangedBy = personnelytd.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = personnelytd.LastChangedDateTime;

                AddOnInit(false);
            }
        }
        /// <summary>
        /// Used by every reader in this class; the reader must already be positioned on a row by
        /// Read().
        /// </summary>
        internal PersonnelYTD(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position, so indexes 0 to 10 must match the SELECT list in BASE_QUERY;
        /// reordering that list without changing these indexes loads the wrong columns or throws a
        /// cast error. Sub uses GetByte, which needs the column to come back as tinyint. Setting
        /// both the fields and the properties leaves the record with no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            _seqNum = SeqNum = rs.GetInt32(0);
            _perSeqNum = PerSeqNum = rs.GetInt32(1);
            _type = Type = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            _state = State = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            _act = Act = rs.GetInt32(4);
            _sub = Sub = rs.GetByte(5);
            _amount = Amount = SqlHelper.GetNullableDouble(rs, 6);
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Copies every column but SeqNum onto the properties only and leaves the cached fields
        /// alone, so a later Save on an existing row writes each merged value that differs from
        /// what was loaded. This object keeps its own identity, and AddOnInit(false) runs even when
        /// the source is null.
        /// </summary>
        public void Merge(PersonnelYTD personnelytd)
        {
            if (personnelytd != null)
            {
                // overwrite without a check
                PerSeqNum = personnelytd.PerSeqNum;
                Type = personnelytd.Type;
                State = personnelytd.State;
                Act = personnelytd.Act;
                Sub = personnelytd.Sub;
                Amount = personnelytd.Amount;
                InsertedBy = personnelytd.InsertedBy;
                InsertedDateTime = personnelytd.InsertedDateTime;
                LastChangedBy = personnelytd.LastChangedBy;
                LastChangedDateTime = personnelytd.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// Updates when SeqNum is nonzero and inserts otherwise. Both branches create the response
        /// list, run PreSave, validate unless skipped, and write only if the list holds no error;
        /// PostSave runs only on that path.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retValOpRpList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        retValOpRpList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(retValOpRpList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            retValOpRpList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!retValOpRpList.IsError) // update
                        {
                            // firstParam decides whether a comma goes before the next assignment,
                            // and hasUpdateParams records whether any column changed. If only Type
                            // and Amount changed, the text becomes SET
                            // [Type]=@Type,[Amount]=@Amount followed by the WHERE clause.
                            bool firstParam = true;
                            bool hasUpdateParams = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[PersonnelYTD] SET ";

                            // Each column is compared with its cached field, so only edited
                            // columns are written; the audit columns never appear in the SET list.
                            if (PerSeqNum != _perSeqNum)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
                                SqlHelper.AddWithValue(sqlCommand, "@PerSeqNum", PerSeqNum);
                                hasUpdateParams = true;
                                firstParam = false;
                            }
                            if (Type != _type)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[Type]=@Type";
                                // Type and State are sent as fixed-length char parameters of 1 and
                                // 5 characters, the same in the update and the insert.
                                SqlHelper.AddWithValue(sqlCommand, "@Type", SqlDbType.Char, 1,
                                    EvalSqlString(false, true, Type));
                                hasUpdateParams = true;
                                firstParam = false;
                            }
                            if (State != _state)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.Char, 5,
                                    EvalSqlString(false, true, State));
                                hasUpdateParams = true;
                                firstParam = false;
                            }
                            if (Act != _act)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[Act]=@Act";
                                SqlHelper.AddWithValue(sqlCommand, "@Act", Act);
                                hasUpdateParams = true;
                                firstParam = false;
                            }
                            if (Sub != _sub)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[Sub]=@Sub";
                                SqlHelper.AddWithValue(sqlCommand, "@Sub", Sub);
                                hasUpdateParams = true;
                                firstParam = false;
                            }
                            // Amount is a nullable double, so a change from null to a value, or
                            // back, also counts as a difference.
                            if (Amount != _amount)
                            {
                                sqlCommand.CommandText += (firstParam ? "" : ",") + "[Amount]=@Amount";
                                SqlHelper.AddWithValue(sqlCommand, "@Amount", Amount);
                                hasUpdateParams = true;
                                firstParam = false;
                            }

                            // WHERE clause
                            sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The row must still carry the LastChangedDateTime this object last
                            // read; if another writer changed it in between, the WHERE matches no
                            // row and the affected count differs from the expected 1 passed below.
                            // A null timestamp needs IS NULL, since = NULL never matches.
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                            // this prevents overwriting someone elses changes
                            if (LastChangedDateTime == null)
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, no SQL runs and no result is added, but
                            // PostSave still runs.
                            if (hasUpdateParams)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, expectedRowsAffected: 1);
                                retValOpRpList.AddResult("Save", sqlResponse);
                                // A successful update re-reads the row so that the cached fields,
                                // and the timestamp used by the next concurrency check, match the
                                // database.
                                if (!sqlResponse.IsError)
                                    Refresh(); // refresh to get the updated _lastChangedBy AND _lastChangedDateTime
                            }
                            PostSave(retValOpRpList, skipValidation);
                        }
                    }
                    else // insert
                    {
                        retValOpRpList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(retValOpRpList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            retValOpRpList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!retValOpRpList.IsError)
                        {
                            // Only the six data columns are written; SeqNum and the audit columns
                            // are left for the database to fill.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[PersonnelYTD] ([PerSeqNum],[Type],[State],[Act],[Sub],[Amount]) VALUES (@PerSeqNum,@Type,@State,@Act,@Sub,@Amount)";
                            
                            SqlHelper.AddWithValue(sqlCommand, "@PerSeqNum", PerSeqNum);
                            SqlHelper.AddWithValue(sqlCommand, "@Type", SqlDbType.Char, 1,
                                EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.Char, 5,
                                EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(sqlCommand, "@Act", Act);
                            SqlHelper.AddWithValue(sqlCommand, "@Sub", Sub);
                            SqlHelper.AddWithValue(sqlCommand, "@Amount", Amount);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            retValOpRpList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The new identity becomes SeqNum before Refresh, which looks the
                                // row up by SeqNum. Only the property is set here, and _seqNum
                                // stays 0 until Init overwrites it.
                                SeqNum = sqlResponse.Identity;
                                Refresh(); // refresh to get the updated _lastChangedBy AND _lastChangedDateTime
                            }
                            PostSave(retValOpRpList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The exception may come before the list was created, so one is made here from the
                // current ExistsInDatabase state to carry the error.
                if (retValOpRpList == null)
                    retValOpRpList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                retValOpRpList.AddResult("Save", ex);
            }

            return retValOpRpList;
        }

        /// <summary>
        /// Re-reads the row for the current SeqNum through Init, which overwrites both properties
        /// and cached fields and discards unsaved edits. A missing row leaves the object unchanged
        /// and returns false, as does an exception.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                        if (rs.Read())
                        {
                            Init(rs);
                            retVal = true;
                        }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails.
        /// </summary>
        public static PersonnelYTD Get(int SeqNum)
        {
            PersonnelYTD retVal = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                        if (rs.Read())
                            retVal = new PersonnelYTD(rs);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// BASE_QUERY is left ending in WHERE, so AddSqlInClause must append the condition on
        /// [SeqNum] for the SQL to be complete. Rows come back in whatever order the database
        /// returns them, and an exception gives an empty list.
        /// </summary>
        public static List<PersonnelYTD> Get(List<int> SeqNum)
        {
            List<PersonnelYTD> retLst = new List<PersonnelYTD>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                            retLst.Add(new PersonnelYTD(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retLst = new List<PersonnelYTD>();
            }
            return retLst;
        }

        /// <summary>
        /// Throws away pending edits, including any from Merge, by copying the cached fields back;
        /// nothing is read from the database.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PerSeqNum = _perSeqNum;
            Type = _type;
            State = _state;
            Act = _act;
            Sub = _sub;
            Amount = _amount;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this row by SeqNum, after validation unless it is skipped. PostDelete runs after
        /// the attempt whether or not it succeeded. On success the key and audit columns are
        /// cleared, so ExistsInDatabase turns false and a later Save inserts the remaining data as
        /// a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retValOpRpList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        retValOpRpList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!retValOpRpList.IsError)
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[PersonnelYTD] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        retValOpRpList.AddResult("Delete", sqlResponse);
                        PostDelete(retValOpRpList);
                        if (!sqlResponse.IsError)
                        {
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
                retValOpRpList.AddResult("Delete", ex);
            }

            return retValOpRpList;
        }

        public override string ToString()
        {
            return "PersonnelYTD";
        }

        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, so any two unsaved records, both with 0, compare
            // equal, and the hash code changes when an insert assigns SeqNum.
            return obj != null && obj is PersonnelYTD && ((PersonnelYTD)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(PersonnelYTD).FullName);

        /// <summary>
        /// Table and column names as they appear in the SQL; TABLE is also returned as
        /// DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "PersonnelYTD";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PerSeqNum = "PerSeqNum";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_State = "State";
        public static readonly string CN_Act = "Act";
        public static readonly string CN_Sub = "Sub";
        public static readonly string CN_Amount = "Amount";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads. WITH(NOLOCK) reads without taking
        /// shared locks, so results can include uncommitted changes. The trailing space lets
        /// callers append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [PersonnelYTD].[SeqNum],[PersonnelYTD].[PerSeqNum],[PersonnelYTD].[Type],[PersonnelYTD].[State],[PersonnelYTD].[Act],[PersonnelYTD].[Sub],[PersonnelYTD].[Amount],[PersonnelYTD].[InsertedBy],[PersonnelYTD].[InsertedDateTime],[PersonnelYTD].[LastChangedBy],[PersonnelYTD].[LastChangedDateTime] FROM [dbo].[PersonnelYTD] WITH(NOLOCK) ";
    }
}
