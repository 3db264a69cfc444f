/*
 * Maps one row of the Api_Data table to an object that can be built in code, read from a
 * SqlDataReader, or round-tripped through JSON, and stores it with plain SQL commands. SeqNum is
 * the row's identity: zero marks an object not yet stored, Save inserts it and keeps the new
 * identity, and later Saves update that same row. The static Query and Get read rows through the
 * private reader constructor, which depends on the six-column order of their SELECT lists. Each
 * database method catches every exception and reports failure through its return value (false,
 * null or an empty list) instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.Rest
{
    [JsonObject]
    public class ApiData
    {
        /// <summary>
        /// Identity of the stored row; zero or below means unsaved, and Save branches on this to
        /// choose INSERT or UPDATE.
        /// </summary>
        private int _seqNum;
        private int _apiLogin;
        private int _apiApplication;
        private int _posEqu;
        private string _filter;
        /// <summary>
        /// JSON text of the payload; the public constructor turns a null payload into an empty
        /// string, while the JSON path and Delete can leave it null, which Save then writes as an
        /// empty string.
        /// </summary>
        private string _data;

        /// <summary>
        /// Json.NET uses this to build an instance before filling the [JsonProperty] properties,
        /// and the other constructors chain to it so every field starts from these defaults.
        /// </summary>
        [JsonConstructor]
        private ApiData()
        {
            _seqNum = 0;
            _apiLogin = 0;
            _apiApplication = 0;
            _posEqu = 0;
            _filter = "";
            _data = null;
        }

        public ApiData(int apiLogin, int apiApplication, int posEqu, string filter, object data) : this()
        {
            _apiLogin = apiLogin;
            _apiApplication = apiApplication;
            _posEqu = posEqu;
            _filter = filter;

            // The payload is serialized here, so Data holds text, not the object; e.g. new { A = 1
            // } becomes {"A":1}, and a null payload becomes "" rather than the text null.
            if (data == null)
            {
                _data = "";
            }
            else
            {
                _data = JsonConvert.SerializeObject(data);
            }
        }

        //[SeqNum],[ApiLogin],[ApiApplication],[PosEqu],[Filter],[Data]
        private ApiData(SqlDataReader rs) : this()
        {
            // Reads by ordinal, so the SELECT column order in Query and Get must stay SeqNum,
            // ApiLogin, ApiApplication, PosEqu, Filter, Data; GetString throws on a NULL Filter or
            // Data, and the caller's catch turns that into its failure result.
            _seqNum = rs.GetInt32(0);
            _apiLogin = rs.GetInt32(1);
            _apiApplication = rs.GetInt32(2);
            _posEqu = rs.GetInt32(3);
            _filter = rs.GetString(4);
            _data = rs.GetString(5);
        }

        /*
         * Properties
         */
        [JsonProperty]
        public int SeqNum { get { return _seqNum; } set { _seqNum = value; } }
        [JsonProperty]
        public int ApiLogin { get { return _apiLogin; } set { _apiLogin = value; } }
        [JsonProperty]
        public int ApiApplication { get { return _apiApplication; } set { _apiApplication = value; } }
        [JsonProperty]
        public int PosEqu { get { return _posEqu; } set { _posEqu = value; } }
        [JsonProperty]
        public string Filter { get { return _filter; } set { _filter = value; } }
        [JsonProperty]
        public string Data { get { return _data; } set { _data = value; } }

        /*
         * Instance Methods
         */
        public bool Save()
        {
            // Returns true only when the insert yields a positive identity or
            // SqlHelper.ExecuteUpdate reports success; an exception gives false and leaves _seqNum
            // as it was before the failing call.
            bool rv = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    // Example: a new object (SeqNum 0) takes the INSERT branch; once it receives,
                    // say, 42, the next Save runs the UPDATE with @SeqNum 42. A SeqNum set by hand
                    // to a number with no row still goes to UPDATE, not INSERT.
                    if (_seqNum <= 0)
                    {
                        cmd.CommandText = "INSERT INTO [dbo].[Api_Data] ([ApiLogin],[ApiApplication],[PosEqu],[Filter],[Data]) VALUES (@ApiLogin,@ApiApplication,@PosEqu,@Filter,@Data)";
                        cmd.Parameters.AddWithValue("@ApiLogin", _apiLogin);
                        cmd.Parameters.AddWithValue("@ApiApplication", _apiApplication);
                        cmd.Parameters.AddWithValue("@PosEqu", _posEqu);
                        cmd.Parameters.AddWithValue("@Filter", _filter);
                        // Data can be null after Delete or JSON input, so it is written as an
                        // empty string.
                        cmd.Parameters.AddWithValue("@Data", _data ?? "");

                        // The returned identity becomes this object's SeqNum, which later updates,
                        // Delete, Equals and GetHashCode all rely on.
                        _seqNum = SqlHelper.ExecuteInsertWithIdentity(cmd);
                        rv = _seqNum > 0;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE [dbo].[Api_Data] SET [ApiLogin]=@ApiLogin,[ApiApplication]=@ApiApplication,[PosEqu]=@PosEqu,[Filter]=@Filter,[Data]=@Data WHERE [SeqNum]=@SeqNum";
                        cmd.Parameters.AddWithValue("@ApiLogin", _apiLogin);
                        cmd.Parameters.AddWithValue("@ApiApplication", _apiApplication);
                        cmd.Parameters.AddWithValue("@PosEqu", _posEqu);
                        cmd.Parameters.AddWithValue("@Filter", _filter);
                        cmd.Parameters.AddWithValue("@Data", _data ?? "");
                        cmd.Parameters.AddWithValue("@SeqNum", _seqNum);

                        // Every column is rewritten from the current fields, so the object must be
                        // fully loaded (for example through Get) before changes are saved.
                        rv = SqlHelper.ExecuteUpdate(cmd, null);
                    }
                }
            }
            catch (Exception ex)
            {
                rv = false;
            }
            return rv;
        }

        public bool Delete()
        {
            // Deletes the row named by the current SeqNum; on success the fields return to their
            // defaults, so a later Save inserts a fresh row with a new identity rather than
            // restoring the old one.
            bool rv = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[Api_Data] WHERE [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SeqNum", _seqNum);
                    rv = SqlHelper.ExecuteDelete(cmd);
                    if (rv)
                    {
                        //Clear the objects member variables
                        _seqNum = 0;
                        _apiLogin = 0;
                        _apiApplication = 0;
                        _posEqu = 0;
                        _filter = "";
                        _data = null;
                    }
                }
            }
            catch (Exception ex)
            {
                rv = false;
            }
            return rv;
        }

        public override string ToString()
        {
            return _seqNum.ToString();
        }

        public override bool Equals(object obj)
        {
            // Identity is the SeqNum alone, so two instances loaded from the same row are equal,
            // and any two unsaved instances (SeqNum 0) also compare equal.
            return obj != null && obj is ApiData && ((ApiData)obj).SeqNum == _seqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same SeqNum that Equals compares; since Save assigns SeqNum on insert, an
            // instance's hash changes once it is stored.
            return _seqNum.GetHashCode();
        }

        /*
         * Class Methods
         */
        public static List<ApiData> Query(Model.Query.QueryParameters queryParameters)
        {
            // Rows come back without an ORDER BY; on an exception the partly filled list is
            // dropped and an empty one returned, so empty can mean either no match or a failure.
            List<ApiData> rv = new List<ApiData>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The text stops after WHERE; the next call receives the command with the
                    // [Filter] column and the @QPToken name, and each check below appends an AND
                    // clause and its matching parameter only when that parameter is present in
                    // queryParameters.
                    cmd.CommandText = "SELECT [SeqNum],[ApiLogin],[ApiApplication],[PosEqu],[Filter],[Data] FROM [dbo].[Api_Data] WITH(NOLOCK) WHERE ";
                    queryParameters.AddParametersToSql(cmd, "[Filter]", "@QPToken", false);
                    if (queryParameters.HasParameter(Model.Query.ParameterNames.API_LOGIN))
                    {
                        cmd.CommandText += " AND [ApiLogin]=@ApiLogin ";
                        cmd.Parameters.AddWithValue("@ApiLogin", queryParameters.GetParameter<int>(Model.Query.ParameterNames.API_LOGIN, 0));
                    }
                    if (queryParameters.HasParameter(Model.Query.ParameterNames.API_APPLICATION))
                    {
                        cmd.CommandText += " AND [ApiApplication]=@ApiApplication ";
                        cmd.Parameters.AddWithValue("@ApiApplication", queryParameters.GetParameter<int>(Model.Query.ParameterNames.API_APPLICATION, 0));
                    }
                    if (queryParameters.HasParameter(Model.Query.ParameterNames.POSEQU))
                    {
                        cmd.CommandText += " AND [PosEqu]=@PosEqu ";
                        cmd.Parameters.AddWithValue("@PosEqu", queryParameters.GetParameter<int>(Model.Query.ParameterNames.POSEQU, 0));
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rv.Add(new ApiData(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rv = new List<ApiData>();
            }
            return rv;
        }
        public static ApiData Get(int seqNum)
        {
            // Returns null both when no row has that SeqNum and when the query fails.
            ApiData rv = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [SeqNum],[ApiLogin],[ApiApplication],[PosEqu],[Filter],[Data] FROM [dbo].[Api_Data] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SeqNum", seqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            rv = new ApiData(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                rv = null;
            }
            return rv;
        }
        /// <summary>
        /// Deletes by identity without touching any loaded instance, which keeps the old SeqNum; a
        /// later Save on such an instance would run an UPDATE against the removed SeqNum.
        /// </summary>
        public static bool Delete(int seqNum)
        {
            bool rv = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[Api_Data] WHERE [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SeqNum", seqNum);
                    rv = SqlHelper.ExecuteDelete(cmd);
                }
            }
            catch (Exception ex)
            {
                rv = false;
            }
            return rv;
        }
    }
}
