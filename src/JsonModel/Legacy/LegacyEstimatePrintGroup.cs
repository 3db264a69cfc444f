/*
 * Loads print group rows (id, name and print order) from the JePrGDtl table and exposes them as
 * JSON objects. List() takes a command from Database.DbLogon, runs one SELECT, and builds one
 * object per row through the reader constructor. That constructor depends on the SELECT's column
 * order. Any exception during the query or the reads gives an empty list, so an empty result can
 * mean either no rows or a failure.
 */
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyEstimatePrintGroup
    {
        private int _id;
        private string _name;
        private int _order;

        /// <summary>
        /// Newtonsoft uses this private constructor when deserializing. It sets the defaults (0,
        /// empty string, 0), and the reader constructor chains to it.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacyEstimatePrintGroup() {
            this._id = 0;
            this._name = "";
            this._order = 0;
        }
        /// <summary>
        /// Reads columns by position, so it must match List's SELECT: 0 is SysId (int), 1 is
        /// GroupName (string) and 2 is PrintOrder (int). GetString throws on a NULL name, and
        /// List's catch then discards every row.
        /// </summary>
        private LegacyEstimatePrintGroup(System.Data.SqlClient.SqlDataReader rs) : this() {
            this._id = rs.GetInt32(0);
            this._name = Utilities.EvalString(rs.GetString(1));
            this._order = rs.GetInt32(2);
        }

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int Id
        {
            get { return this._id; }
            private set { this._id = value; }
        }

        [Newtonsoft.Json.JsonProperty]
        public string Name
        {
            get { return this._name; }
            private set { this._name = value; }
        }
        
        [Newtonsoft.Json.JsonProperty]
        public int Order
        {
            get { return this._order; }
            private set { this._order = value; }
        }
        #endregion Properties
        
        #region Static Methods
        public static List<LegacyEstimatePrintGroup> List()
        {
            List<LegacyEstimatePrintGroup> ret = new List<LegacyEstimatePrintGroup>();
            // An exception at any point, even after some rows were read, replaces the whole result
            // with an empty list.
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Rows come back sorted by GroupName, not PrintOrder. A caller that wants
                    // print order must sort on Order itself.
                    cmd.CommandText = @"SELECT [SysId],[GroupName],[PrintOrder] " +
                                      @"FROM [dbo].[JePrGDtl] WITH(NOLOCK) " +
                                      @"ORDER BY [GroupName] ASC";
                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new LegacyEstimatePrintGroup(rs));
                        }
                    }
                }
            }
            catch (System.Exception) { ret = new List<LegacyEstimatePrintGroup>(); }
            return ret;
        }
        #endregion Static Methods
    }
}
