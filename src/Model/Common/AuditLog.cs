/*
 * Maps one row of the dbo.AuditLog table to an object that can start empty, be copied from another
 * instance, or be filled from a data reader positioned on a row returned by BASE_QUERY. RowVer,
 * read from the table's row-version column converted to BIGINT, is both the identity and the saved
 * flag: zero means the object has not been written yet. Save validates, inserts only when RowVer
 * is zero, stores the version returned by the insert and then calls Refresh to reload the row by
 * that version. The static Get overloads load one or several rows by version, and equality and
 * hashing compare RowVer alone.
 */
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class AuditLog
    {
        /// <summary>
        /// Shared logger that every catch block in this class writes the exception to before
        /// returning its fallback value.
        /// </summary>
        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(AuditLog).FullName);

        #region *** CONSTRUCTORS
        /// <summary>
        /// Text fields start as empty strings instead of null, DateTime starts as null, and RowVer
        /// as 0, so a new instance reports IsInsert.
        /// </summary>
        public AuditLog()
        {
            TableName = "";
            KeyField1 = "";
            KeyField2 = "";
            KeyField3 = "";
            KeyField4 = "";
            FieldName = "";
            OldValue = "";
            NewValue = "";
            UserName = "";
            DateTime = null;
            RowVer = 0;
        }

        /// <summary>
        /// All data fields are copied but RowVer stays 0, so the copy counts as a new entry and
        /// Save would insert it as a separate row; a null source yields a default instance.
        /// </summary>
        public AuditLog(AuditLog auditlog, Boolean clearPrimaryKey = true) : this()
        {
            if (auditlog != null)
            {
                TableName = auditlog.TableName;
                KeyField1 = auditlog.KeyField1;
                KeyField2 = auditlog.KeyField2;
                KeyField3 = auditlog.KeyField3;
                KeyField4 = auditlog.KeyField4;
                FieldName = auditlog.FieldName;
                OldValue = auditlog.OldValue;
                NewValue = auditlog.NewValue;
                UserName = auditlog.UserName;
                DateTime = auditlog.DateTime;

                RowVer = 0;
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal AuditLog(SqlDataReader rs) : this()
        {
            Init(rs);
        }

        /// <summary>
        /// Columns are read by ordinal 0 to 10 in BASE_QUERY's select order, so changing that list
        /// means changing these indexes. SqlDataReader.GetString throws on a NULL value, so only
        /// the date column is read through a nullable accessor.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            TableName = rs.GetString(0).EvalStringIgnoreTab();
            KeyField1 = rs.GetString(1).EvalStringIgnoreTab();
            KeyField2 = rs.GetString(2).EvalStringIgnoreTab();
            KeyField3 = rs.GetString(3).EvalStringIgnoreTab();
            KeyField4 = rs.GetString(4).EvalStringIgnoreTab();
            FieldName = rs.GetString(5).EvalStringIgnoreTab();
            OldValue = rs.GetString(6).EvalStringIgnoreTab();
            NewValue = rs.GetString(7).EvalStringIgnoreTab();
            UserName = rs.GetString(8).EvalStringIgnoreTab();
            DateTime = (DateTime?)rs.GetNullableDate(9);

            // GetInt64 works here because BASE_QUERY converts the row-version column to BIGINT.
            RowVer = rs.GetInt64(10);
        }
        #endregion

        #region *** PROPERTIES
        public string TableName { get; set; }
        public string KeyField1 { get; set; }
        public string KeyField2 { get; set; }
        public string KeyField3 { get; set; }
        public string KeyField4 { get; set; }
        public string FieldName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public string UserName { get; set; }
        public DateTime? DateTime { get; set; }

        /// <summary>
        /// Only the reader initialiser and a successful Save set this, which keeps ExistsInDatabase
        /// tied to a row actually read or written.
        /// </summary>
        public long RowVer { get; internal set; }
        #endregion

        #region *** CONVIENIENCE PROPERTIES
        /// <summary>
        /// Returns true if this DBObject was loaded from the database (timestamp can be used in quaries as update verification)
        /// </summary>
        public bool ExistsInDatabase { get { return RowVer != 0; } }
        /// <summary>
        /// Returns true if this DBObject represents a new database entry (not loaded from DB)
        /// </summary>
        public bool IsInsert { get { return !ExistsInDatabase; } }
        #endregion

        #region *** UTILITY FUNCTIONS
        /// <summary>
        /// Save calls this unless skipValidation is true, and stores the result in
        /// response.Validation.
        /// </summary>
        public IDataValidator GetDataValidator()
        {
            return new NullDataValidator(this);
        }
        /// <summary>
        /// Default Friendly identity if there is no identity defined for this object
        /// </summary>
        public string DefaultFriendlyIdentity => RowVer.ToString();
        /// <summary>
        /// Default Friendly name if there is no name defined for this object
        /// </summary>
        public string DefaultFriendlyName => "AuditLog";
        #endregion

        #region *** DATABASE FUNCTIONS
        /// <summary>
        /// Save changes to database
        /// </summary>
        /// <returns>Error message</returns>
        public OperationResponseList Save(Boolean skipValidation = false)
        {
            // Stays null until the try block creates it, so the catch can tell whether a response
            // still has to be built.
            OperationResponseList response = null;

            IDataValidator validator = null;

            try
            {
                // The command comes from Database.DbLogon.SqlCommand and is disposed at the end of
                // the using block.
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Insert);
                    }

                    // When validation has reported an error, the else branch throws, and the catch
                    // below logs it and adds it to the response.
                    if (!response.IsError)
                    {
                        // An object that already has a RowVer is never updated: no SQL runs and
                        // the response comes back without a Save result.
                        if (!ExistsInDatabase)
                        {
                            // RowVer is absent from the column list because the database assigns
                            // it on insert.
                            command.CommandText = "INSERT INTO [dbo].[AuditLog]"
                                + " ([TableName],[KeyField1],[KeyField2],[KeyField3],[KeyField4],[FieldName],[OldValue],[NewValue],[UserName],[DateTime])"
                                + " VALUES"
                                + " (@TableName,@KeyField1,@KeyField2,@KeyField3,@KeyField4,@FieldName,@OldValue,@NewValue,@UserName,@DateTime)";

                            // Each text value goes through EvalSqlString with allowNull false and
                            // forceUpperCase true and is sent as VarChar with a declared size of
                            // 100.
                            command.AddWithValue("@TableName", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: TableName));
                            command.AddWithValue("@KeyField1", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: KeyField1));
                            command.AddWithValue("@KeyField2", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: KeyField2));
                            command.AddWithValue("@KeyField3", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: KeyField3));
                            command.AddWithValue("@KeyField4", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: KeyField4));
                            command.AddWithValue("@FieldName", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: FieldName));
                            command.AddWithValue("@OldValue", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: OldValue));
                            command.AddWithValue("@NewValue", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: NewValue));
                            command.AddWithValue("@UserName", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: UserName));
                            // DateTime is passed through the two-argument AddWithValue overload,
                            // without an explicit type or size.
                            command.AddWithValue("@DateTime", DateTime);

                            // The call's result is added to the response whether or not it
                            // succeeded, so callers see the SQL outcome next to the validation
                            // outcome.
                            SqlResponse sqlResponse = command.ExecuteInsertUpdateWithRowVerWithErrorReporting();
                            response.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // Storing the returned version flips ExistsInDatabase to true, so
                                // calling Save again on this instance will not insert a second
                                // row.
                                RowVer = sqlResponse.LongIdentity;
                                // Refresh's return value is ignored; if the reload fails, the
                                // object keeps its in-memory values but still has the new RowVer.
                                Refresh();
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Update not allowed");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the validation throw above, ends up here; the response
                // is created if the failure came before it existed.
                LOG.Error(ex);
                if (response == null)
                    response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Refresh the data in this object from the database, using the timestamp as the index value
        /// </summary>
        public bool Refresh()
        {
            // Returns false both when no row matches and when the query throws; in either case the
            // fields are left as they were.
            bool result = false;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // For an unsaved object this looks up version 0, and if no row has that
                    // version the method returns false.
                    command.CommandText = BASE_QUERY + "WHERE [RowVer]=@RowVer";
                    command.AddWithValue("@RowVer", RowVer);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites every field of this same instance, including RowVer,
                            // from the matching row.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }

            return result;
        }
        #endregion

        #region *** STATIC METHODS
        /// <summary>
        /// Ends with a space so callers can append a WHERE clause directly; the NOLOCK hint applies
        /// to every query built from it, and the column order must match Init's ordinals.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [AuditLog].[TableName],[AuditLog].[KeyField1],[AuditLog].[KeyField2],[AuditLog].[KeyField3],[AuditLog].[KeyField4],[AuditLog].[FieldName],[AuditLog].[OldValue],[AuditLog].[NewValue]"
            + ",[AuditLog].[UserName],[AuditLog].[DateTime],CONVERT(BIGINT, [AuditLog].[RowVer]) FROM [dbo].[AuditLog] WITH(NOLOCK) ";

        /// <summary>
        /// Using the timestamp as the index value returns an instance of this object
        /// </summary>
        /// <param name="RowVer"></param>
        /// <returns></returns>
        public static AuditLog Get(long RowVer)
        {
            // Null is returned both when no row has this version and when the query fails, so
            // callers cannot tell the two cases apart.
            AuditLog match = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [RowVer]=@RowVer";
                    command.AddWithValue("@RowVer", RowVer);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            match = new AuditLog(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                match = null;
            }

            return match;
        }

        /// <summary>
        /// Using a list of timestamps, returns a list of AuditLogs
        /// </summary>
        /// <param name="RowVer"></param>
        /// <returns></returns>
        public static List<AuditLog> Get(List<long> RowVer)
        {
            List<AuditLog> rndRouteStops = new List<AuditLog>();

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // AddSqlInClause adds the condition on [RowVer] for the given list, with
                    // parameter names based on "@Param".
                    command.CommandText = BASE_QUERY + "WHERE ";
                    command.AddSqlInClause("@Param", "[RowVer]", RowVer);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // The query has no ORDER BY, so the rows do not necessarily follow the
                        // order of the input list.
                        while (rs.Read())
                        {
                            rndRouteStops.Add(new AuditLog(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On failure the caller gets an empty list, never the rows read before the error.
                rndRouteStops = new List<AuditLog>();
            }

            return rndRouteStops;
        }
        #endregion

        #region *** FRAMEWORK OVERRIDES
        /// <summary>
        /// Returns the DBObject DisplayName property
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed label, not data from the instance.
            return "AuditLog";
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is AuditLog)
            {
                AuditLog o = (AuditLog)obj;
                // Only RowVer is compared, so two unsaved instances (both 0) count as equal even
                // when all their other fields differ.
                return o.RowVer == RowVer;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field Equals compares, so equal objects share a hash code;
            // saving an object changes its hash.
            return RowVer.GetHashCode();
        }
        #endregion
    }
}
