/*
 * Lists product codes from the ProdCode table as code, description and a roll flag. The four list
 * methods share one pattern and differ in their filters: all codes; codes below
 * StartServiceProductCodes; codes at or above it; and codes that also appear in CombineInv. Every
 * query drops both "UNDEFINED" description spellings and appends the hidden-code clause from
 * AddHiddenCodes. Each method returns an empty list on any exception.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyProductCode
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing. It sets an empty code and
        /// description and marks the code as not a roll.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacyProductCode()
        {
            this.Code = "";
            this.Description = "";
            this.IsRoll = false;
        }

        /// <summary>
        /// Reads only columns 0 and 1. GetString requires both to be non-null character data;
        /// otherwise it throws, and the calling method's catch returns an empty list. IsRoll is
        /// computed from the code through ProdCode.InvType rather than read from the row.
        /// </summary>
        private LegacyProductCode(SqlDataReader rs) : this()
        {
            this.Code = rs.GetString(0);
            this.Description = Utilities.EvalString(rs.GetString(1));
            this.IsRoll = ProdCode.InvType(this.Code) == InventoryType.Roll;
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public string Code { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Description { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool IsRoll { get; private set; }
        #endregion Properties

        #region Static Methods
        /// <summary>
        /// orderByNumber only chooses which of two fixed column names goes into ORDER BY, so no
        /// caller text reaches the SQL here. The default sorts by Description.
        /// </summary>
        public static List<LegacyProductCode> ListAllCodes(bool orderByNumber = false)
        {
            List<LegacyProductCode> ret = new List<LegacyProductCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The space after AddHiddenCodes's fragment keeps ORDER BY apart when the
                    // fragment is empty.
                    cmd.CommandText = @"SELECT [Pr_Code],[Description] " +
                                      @"FROM[dbo].[ProdCode] " +
                                      @"WHERE [Description]!='** UNDEFINED **' " +
                                      @"AND [Description]!='**UNDEFINED**' " +
                                      AddHiddenCodes(null) +
                                      @" " +
                                      @"ORDER BY [" + (orderByNumber ? "Pr_Code" : "Description") + @"] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new LegacyProductCode(rs));
                        }
                    }
                }
            }
            catch (Exception) { ret = new List<LegacyProductCode>(); }
            return ret;
        }

        public static List<LegacyProductCode> ListProductCodes()
        {
            List<LegacyProductCode> ret = new List<LegacyProductCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // This method uses a strict < against StartServiceProductCodes and
                    // ListServiceCodes uses >=. A code therefore falls into exactly one of the two
                    // lists. With a boundary of 900, for example, code 899 is a product and code
                    // 900 is a service.
                    cmd.CommandText = @"SELECT [Pr_Code],[Description] " +
                                      @"FROM [dbo].[ProdCode] " +
                                      @"WHERE [Description]!='** UNDEFINED **' " +
                                      @"AND [Description]!='**UNDEFINED**' " +
                                      @"AND [Pr_Code]<" + DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString() +
                                      AddHiddenCodes(null) +
                                      @" " +
                                      @"ORDER BY [Description] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new LegacyProductCode(rs));
                        }
                    }
                }
            }
            catch (Exception) { ret = new List<LegacyProductCode>(); }
            return ret;
        }

        public static List<LegacyProductCode> ListServiceCodes()
        {
            List<LegacyProductCode> ret = new List<LegacyProductCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // This method uses >=, the complement of ListProductCodes's <, so the boundary
                    // code itself counts as a service code.
                    cmd.CommandText = @"SELECT [Pr_Code],[Description] " +
                                      @"FROM[dbo].[ProdCode] " +
                                      @"WHERE [Description]!='** UNDEFINED **' " +
                                      @"AND [Description]!='**UNDEFINED**' " +
                                      @"AND [Pr_Code]>=" + DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString() +
                                      AddHiddenCodes(null) +
                                      @" " +
                                      @"ORDER BY [Description] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new LegacyProductCode(rs));
                        }
                    }
                }
            }
            catch (Exception) { ret = new List<LegacyProductCode>(); }
            return ret;
        }

        public static List<LegacyProductCode> ListInventoryCodes()
        {
            List<LegacyProductCode> ret = new List<LegacyProductCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // DISTINCT collapses repeated code and description pairs produced by the join
                    // with CombineInv. The four extra literal columns are never read, because the
                    // reader constructor uses only ordinals 0 and 1. The hidden-code filter is
                    // qualified with alias C to match the join.
                    cmd.CommandText = @"SELECT DISTINCT C.[Pr_Code], P.[Description],'',NULL,'',NULL " +
                                      @"FROM [dbo].[CombineInv] C WITH(NOLOCK) " +
                                      @"JOIN [dbo].[ProdCode] P WITH(NOLOCK) ON C.[Pr_Code]=P.[Pr_Code] " +
                                      @"WHERE P.[Description]!='** UNDEFINED **' " +
                                      @"AND P.[Description]!='**UNDEFINED**' " +
                                      @"AND C.[Pr_Code]<" + DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString() +
                                      AddHiddenCodes("C") +
                                      @" " +
                                      @"ORDER BY P.[Description] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new LegacyProductCode(rs));
                        }
                    }
                }
            }
            catch (Exception) { ret = new List<LegacyProductCode>(); }
            return ret;
        }

        /// <summary>
        /// Builds a SQL fragment with a leading space from the HiddenPrCodes app setting, and puts
        /// the setting's text inside NOT IN (...) as it is. The setting must therefore be a SQL
        /// value list. For example, "5,12" with alias "C" gives " AND [C].[Pr_Code] NOT IN (5,12)
        /// ". A missing or empty setting, or any exception, gives "", so no codes are filtered out.
        /// </summary>
        private static string AddHiddenCodes(string alias)
        {
            try
            {
                string codes = ConfigurationManager.AppSettings["HiddenPrCodes"];
                if (codes != null && codes.Length > 0)
                {
                    if (alias != null && alias.Length > 0)
                        return @" AND [" + alias + @"].[Pr_Code] NOT IN (" + codes + @") ";
                    else
                        return @" AND [Pr_Code] NOT IN (" + codes + @") ";
                }
                else
                    return "";
            }
            catch (Exception) { return ""; }
        }

        #endregion Static Methods
    }
}
