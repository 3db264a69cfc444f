using NLog;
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
    /// Description for model LineGroup.
    /// </summary>
    public class LineGroup : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(LineGroup).FullName);

        /// <summary>
        /// name of table: LineGroup
        /// </summary>
        public static readonly string TABLE = "LineGroup";
        /// <summary>
        /// column name: SeqNum
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// column name: GroupNo
        /// </summary>
        public static readonly string CN_GroupNo = "GroupNo";
        /// <summary>
        /// column name: Description
        /// </summary>
        public static readonly string CN_Description = "Description";
        /// <summary>
        /// column name: Color
        /// </summary>
        public static readonly string CN_Color = "Color";
        /// <summary>
        /// column name: Inactive
        /// </summary>
        public static readonly string CN_Inactive = "Inactive";
        /// <summary>
        /// column name: Pr_Codes
        /// </summary>
        public static readonly string CN_Pr_Codes = "Pr_Codes";
        /// <summary>
        /// column name: InsertedBy
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// column name: InsertedDateTime
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// column name: LastChangedBy
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// column name: LastChangedDateTime
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// size of database column: Description - 60 varchar(60) (0 if binary field)
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 60;
        /// <summary>
        /// size of database column: Pr_Codes - 300 varchar(300) (0 if binary field)
        /// </summary>
        public static readonly int PR_CODES_SIZE = 300;
        /// <summary>
        /// size of database column: InsertedBy - 100 varchar(100) (0 if binary field)
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// size of database column: LastChangedBy - 100 varchar(100) (0 if binary field)
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // cached values as loaded from the database
        private int _seqNum;
        private int _groupNo;
        private string _description;
        private int _color;
        private bool _inactive;
        private string _pr_Codes;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        /// <summary>
        /// Creates a new LineGroup.
        /// </summary>
        public LineGroup()
        {
            // Each property and its cached twin are set together; Save compares the two to decide
            // which columns to update, so they must start equal.
            SeqNum = _seqNum = 0;

            GroupNo = _groupNo = 0;
            Description = _description = "";
            Color = _color = 0;
            Inactive = _inactive = false;
            Pr_Codes = _pr_Codes = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// public LineGroup copy constructor.
        /// </summary>
        /// <param name="linegroup">model to make copy of</param>
        /// <param name="clearPrimaryKey">optional parameter, default is true.</param>
        public LineGroup(LineGroup linegroup, bool clearPrimaryKey = true)
            : this()
        {
            if (linegroup != null)
            {
                // primary key
                if (!clearPrimaryKey)
                {
                    // By default the key is left at 0, so the copy counts as new and Save inserts
                    // it as another row instead of updating the source row.
                    SeqNum = _seqNum = linegroup.SeqNum;
                }

                // normal fields
                GroupNo = _groupNo = linegroup.GroupNo;
                Description = _description = linegroup.Description;
                Color = _color = linegroup.Color;
                Inactive = _inactive = linegroup.Inactive;
                Pr_Codes = _pr_Codes = linegroup.Pr_Codes;
                InsertedBy = _insertedBy = linegroup.InsertedBy;
                InsertedDateTime = _insertedDateTime = linegroup.InsertedDateTime;
                LastChangedBy = _lastChangedBy = linegroup.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = linegroup.LastChangedDateTime;

                // The cached fields were set to the copied values, so the copy starts out
                // unchanged from the source's current values, not from what the source last
                // loaded.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// internal constructor to create LineGroup from database record.
        /// </summary>
        /// <param name="rs">SqlDataReader object.</param>
        internal LineGroup(SqlDataReader rs)
            : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// private initialization method to populate member variables from database.
        /// </summary>
        /// <param name="rs">SqlDataReader object.</param>
        private void Init(SqlDataReader rs)

        {
            SeqNum = _seqNum = rs.GetInt32(0);
            GroupNo = _groupNo = rs.GetInt32(1);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Color = _color = rs.GetInt32(3);
            // The Inactive bit column is read as a bool here.
            Inactive = _inactive = rs.GetBoolean(4);
            Pr_Codes = _pr_Codes = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Merge given LineGroup into current model.
        /// </summary>
        /// <param name="linegroup">model to get values from</param>
        public void Merge(LineGroup linegroup)
        {
            if (linegroup != null)
            {
                // copy all updatable fields
                GroupNo = linegroup.GroupNo;
                Description = linegroup.Description;
                Color = linegroup.Color;
                Inactive = linegroup.Inactive;
                Pr_Codes = linegroup.Pr_Codes;
                InsertedBy = linegroup.InsertedBy;
                InsertedDateTime = linegroup.InsertedDateTime;
                LastChangedBy = linegroup.LastChangedBy;
                LastChangedDateTime = linegroup.LastChangedDateTime;
            }

            AddOnInit(false);
        }


        /// <summary>
        /// public attribute wrapper around LineGroup member variable "SeqNum".
        /// database info:
        /// DataType=int
        ///  Size=0
        ///  AllowDBNull=False
        ///  IsKey=True
        ///  IsAuto=True
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "GroupNo".
        /// database info:
        /// DataType=int
        ///  Size=0
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public int GroupNo { get; set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "Description".
        /// database info:
        /// DataType=varchar
        ///  Size=60
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "Color".
        /// database info:
        /// DataType=int
        ///  Size=0
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "Inactive".
        /// database info:
        /// DataType=bit
        ///  Size=0
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public bool Inactive { get; set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "Pr_Codes".
        /// database info:
        /// DataType=varchar
        ///  Size=300
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public string Pr_Codes { get; set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "InsertedBy".
        /// database info:
        /// DataType=varchar
        ///  Size=100
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "InsertedDateTime".
        /// database info:
        /// DataType=datetime
        ///  Size=0
        ///  AllowDBNull=True
        ///  IsKey=False
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "LastChangedBy".
        /// database info:
        /// DataType=varchar
        ///  Size=100
        ///  AllowDBNull=False
        ///  IsKey=False
        /// </summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>
        /// public attribute wrapper around LineGroup member variable "LastChangedDateTime".
        /// database info:
        /// DataType=datetime
        ///  Size=0
        ///  AllowDBNull=True
        ///  IsKey=False
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// Indicator of LineGroup row existence. Returns true if key member variables <> 0
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Zero is the "not yet saved" marker, since identity values assigned by the database
            // are taken to start above zero.
            get { return (SeqNum != 0); }
        }

        /// <summary>
        /// Indicator of insert operation. Returns true if ExistsInDatabase is false
        /// </summary>
        public override bool IsInsert
        {
            get { return (!ExistsInDatabase); }
        }

        /// <summary>
        /// Friendly identity string made up of key member variables
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Friendly name of this model, defined as "LineGroup".
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Save method will perform a insert if it is a new LineGroup (where key memvars == 0) or an update if it is.
        /// Data checks are made at the database level, specificaly last changed date.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ors = null;
            IDataValidator validator = null;


            try
            {
                // retrieve database connection
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // determine operation
                    if (ExistsInDatabase)
                    {
                        // operation
                        ors = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // do any pre save processing
                        PreSave(ors, skipValidation);

                        // instantiate data validator
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ors.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!ors.IsError)
                        {
                            // define update command
                            Boolean first = true;
                            bool isChg = false;
                            // The SET list is assembled only from fields whose current value
                            // differs from the cached copy loaded from the database, so an
                            // unchanged column is never written back. Audit fields are never in
                            // the list; the database side is left to maintain them.
                            comm.CommandText = "UPDATE [dbo].[LineGroup] SET ";

                            if (GroupNo != _groupNo)
                            {
                                comm.CommandText += (first ? "" : ",") + "[GroupNo]=@GroupNo";
                                SqlHelper.AddWithValue(comm, "@GroupNo", GroupNo);
                                isChg = true; first = false;
                            }
                            if (Description != _description)
                            {
                                comm.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                // The value is passed as varchar with the column size, so text
                                // longer than the column is limited by the parameter size rather
                                // than by this code.
                                SqlHelper.AddWithValue(comm, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                isChg = true; first = false;
                            }
                            if (Color != _color)
                            {
                                comm.CommandText += (first ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(comm, "@Color", Color);
                                isChg = true; first = false;
                            }
                            if (Inactive != _inactive)
                            {
                                comm.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(comm, "@Inactive", Inactive);
                                isChg = true; first = false;
                            }
                            if (Pr_Codes != _pr_Codes)
                            {
                                comm.CommandText += (first ? "" : ",") + "[Pr_Codes]=@Pr_Codes";
                                SqlHelper.AddWithValue(comm, "@Pr_Codes", SqlDbType.VarChar, PR_CODES_SIZE, EvalSqlString(false, true, Pr_Codes));
                                isChg = true; first = false;
                            }

                            // The WHERE clause is appended even when nothing changed, so a
                            // clause-free SET is never sent; when isChg stays false the command is
                            // simply not executed.
                            comm.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
                            // optimistic concurrency check via LastChangedDateTime
                            if (!LastChangedDateTime.HasValue)
                            {
                                // A null timestamp cannot be compared with "=", because NULL never
                                // equals NULL in SQL, so the IS NULL form is needed for rows that
                                // have never been changed.
                                comm.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                comm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(comm, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // save row if any field has changed
                            if (isChg)
                            {
                                // The expected affected-row count is 1; zero rows means the
                                // concurrency check or key match failed, and that is reported as
                                // an error.
                                SqlResponse save = SqlHelper.ExecuteUpdateWithErrorReporting(comm, 1);
                                ors.AddResult("Save", save); // don't mask failures
                                if (!save.IsError)
                                {
                                    // refresh member variables if save was successful
                                    Refresh();
                                }
                            }

                            // post save functionality
                            PostSave(ors, skipValidation);
                        }
                    }
                    else
                    {
                        // operation
                        ors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // do any pre save processing
                        PreSave(ors, skipValidation);

                        // instantiate data validator
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ors.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ors.IsError)
                        {
                            // define insert command
                            comm.CommandText = "INSERT INTO [dbo].[LineGroup] ([GroupNo],[Description],[Color],[Inactive],[Pr_Codes]" +
                                ") VALUES (@GroupNo,@Description,@Color,@Inactive,@Pr_Codes" +
                                ")";
                            SqlHelper.AddWithValue(comm, "@GroupNo", GroupNo);
                            SqlHelper.AddWithValue(comm, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(comm, "@Color", Color);
                            SqlHelper.AddWithValue(comm, "@Inactive", Inactive);
                            SqlHelper.AddWithValue(comm, "@Pr_Codes", SqlDbType.VarChar, PR_CODES_SIZE, EvalSqlString(false, true, Pr_Codes));

                            // execute insert with error reporting
                            SqlResponse save = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(comm);
                            ors.AddResult("Save", save); // don't mask failures
                            if (!save.IsError)
                            {
                                // retrieve primary key 
                                SeqNum = save.Identity;
                                // refresh member variables if save was successful
                                Refresh();
                            }

                            // post save functionality
                            PostSave(ors, skipValidation);
                        }
                    }// ExistsInDatabase
                } // SqlCommand
            }
            catch (Exception e)
            {
                // exception catch / log / return response style
                LOG.Error(e);
                // If the exception is thrown before ors is assigned, for example while obtaining
                // the command, a list is created here to carry it.
                if (ors == null) ors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ors.AddResult("Save", e);
            }

            return ors;
        }

        /// <summary>
        /// Refreshes the memeber variables for LineGroup model.
        /// </summary>
        /// <returns>True if refresh was successful, false if not.</returns>
        public override bool Refresh()
        {
            Boolean result = false;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // When no row matches, for example after another user deleted it, this returns
                    // false and leaves all fields unchanged.
                    comm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        } // rs.Read
                    } // using SqlDataReader
                } // using SqlCommand
            }
            catch (Exception e)
            {
                // exception catch / log / return response style
                LOG.Error(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// static accessor method to create LineGroup from the database. 
        /// </summary>
        /// <param name="SeqNum">primary search parameter</param>
        /// <returns>populated model if successful, null if not</returns>
        public static LineGroup Get(int SeqNum)
        {
            LineGroup result = null;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        // Returns null both when no row has this key and when the query throws, so
                        // callers cannot tell the two apart.
                        if (rs.Read())
                        {
                            result = new LineGroup(rs);
                        } // rs.Read
                    } // using SqlDataReader
                } // using SqlCommand
            }
            catch (Exception e)
            {
                // exception catch / log / return response style
                LOG.Error(e);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// static accessor method to retrieve a list of LineGroup. 
        /// </summary>
        /// <param name="SeqNum">list of primary key search parameters</param>
        /// <returns>populated list of model.</returns>
        public static List<LineGroup> Get(List<int> SeqNum)
        {
            List<LineGroup> result = new List<LineGroup>();
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // The IN clause is added by the helper from the key list; on an error the
                    // result is an empty list, not a partial one.
                    comm.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(comm, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new LineGroup(rs));
                        } // rs.Read
                    } // using SqlDataReader
                } // using SqlCommand
            }
            catch (Exception e)
            {
                // exception catch / log / return response style
                LOG.Error(e);
                result = new List<LineGroup>();
            }
            return result;
        }

        /// <summary>
        /// Resets all member variables to the initial loaded copy
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;

            GroupNo = _groupNo;
            Description = _description;
            Color = _color;
            Inactive = _inactive;
            Pr_Codes = _pr_Codes;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete data keyed by member variables.
        /// </summary>
        /// <param name="skipValidation">optional parameter, default false.</param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // initialize response object
            OperationResponseList ors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                // retrieve database connection
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // instantiate data validator
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ors.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ors.IsError)
                    {
                        // build delete command
                        comm.CommandText = "DELETE FROM [dbo].[LineGroup] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);

                        // execute delete with error reporting
                        SqlResponse delete = SqlHelper.ExecuteDeleteWithErrorReporting(comm);
                        ors.AddResult("Delete", delete);

                        // call post delete function
                        PostDelete(ors);

                        // clear data if delete was successfull
                        if (!delete.IsError)
                        {
                            SeqNum = _seqNum = 0;

                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    } // has error response
                } // using SqlCommand
            }
            catch (Exception e)
            {
                // exception catch / log / return response style
                LOG.Error(e);
                ors.AddResult("Delete", e);
            }
            return ors; // return operation results

        }

        /// <summary>
        /// Override of to string method.
        /// </summary>
        /// <returns>the type name as string.</returns>
        public override string ToString()
        {
            return "LineGroup";
        }

        /// <summary>
        /// Equals method for LineGroup type.
        /// </summary>
        /// <param name="obj">object instance.</param>
        /// <returns>value equality result</returns>
        public override bool Equals(object obj)
        {
            return ((obj != null)
                && (obj is LineGroup)
                && ((LineGroup)obj).SeqNum == SeqNum
                );

        }

        /// <summary>
        /// hash function for LineGroup
        /// </summary>
        /// <returns>hash code of the primary key</returns>
        public override int GetHashCode()
        {
            int hash = 0
                + SeqNum.GetHashCode()
                ;
            return hash;
        }

        /// <summary>
        /// internal base query shared by various operations
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[LineGroup].[SeqNum],[LineGroup].[GroupNo],[LineGroup].[Description],[LineGroup].[Color],[LineGroup].[Inactive],[LineGroup].[Pr_Codes],[LineGroup].[InsertedBy],[LineGroup].[InsertedDateTime],[LineGroup].[LastChangedBy],[LineGroup].[LastChangedDateTime] " +
            "FROM [dbo].[LineGroup] WITH(NOLOCK) "
       ;

        /// <summary>
        /// static listing method with most commmon search options.
        /// </summary>
        /// <param name="activeOnly">parameter to filter active only.</param>
        /// <returns>populated list of model if successful, empty list if not.</returns>
        public static List<LineGroup> List(bool activeOnly)
        {
            List<LineGroup> ics = new List<LineGroup>();
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // base query
                    comm.CommandText = BASE_QUERY;

                    if (activeOnly)
                    {
                        // Inactive is a bit column, so 0 selects the active groups.
                        comm.CommandText += " WHERE [Inactive]=0 ";
                    }

                    comm.CommandText += " ORDER BY [SeqNum] ASC";

                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ics.Add(new LineGroup(rs));
                        } // read
                    } // using SqlDataReader
                } // using SqlCommand
            }
            catch (Exception)
            {
                ics = new List<LineGroup>();
            }
            return ics;
        }

    }
}
