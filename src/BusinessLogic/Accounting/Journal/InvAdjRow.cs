/*
 * Loads inventory adjustment rows that are flagged for posting at journal close and dated in the
 * close month, and keeps them as JSON-serializable records. List runs one query and builds each
 * row through the private reader constructor. That constructor first chains to the parameterless
 * one, so every field starts with a default. PostType is not in the query and stays empty until a
 * caller sets it.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    [JsonObject]
    public class InvAdjRow
    {
        #region Constructors

        /// <summary>
        /// Json.NET calls this private constructor when deserializing and then assigns each
        /// [JsonProperty], so strings missing from the JSON stay empty rather than null.
        /// </summary>
        [JsonConstructor]
        private InvAdjRow()
        {
            Adj_Desc = "";

            GrossMat = 0;

            Invent_Num = "";

            ItemSeqNum = 0;

            Pr_Code = "";

            Store_Loc = 0;

            Supplier = "";

            PostType = "";
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Reads columns by ordinal, so positions 0 to 6 must keep matching the SELECT order in
        /// List.
        /// </summary>
        private InvAdjRow(SqlDataReader rs)
            : this()
        {
            Adj_Desc = rs.GetString(0);

            GrossMat = rs.GetDouble(1);

            Invent_Num = rs.GetString(2);

            ItemSeqNum = rs.GetInt32(3);

            Pr_Code = rs.GetString(4);

            Store_Loc = rs.GetInt32(5);

            Supplier = rs.GetString(6);

            PostType = "";
        }


        #endregion


        #region Properties

        [JsonProperty]
        public string Adj_Desc { get; set; }


        [JsonProperty]
        public double GrossMat { get; set; }


        [JsonProperty]
        public string Invent_Num { get; set; }


        [JsonProperty]
        public int ItemSeqNum { get; set; }


        [JsonProperty]
        public string Pr_Code { get; set; }


        [JsonProperty]
        public int Store_Loc { get; set; }


        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string PostType { get; set; }


        #endregion


        #region Methods

        /// <summary>
        /// Returns an empty list when no rows match, and disposes the reader and the command before
        /// returning.
        /// </summary>
        public static List<InvAdjRow> List(Date inCloseDate)
        {
            List<InvAdjRow> list = new List<InvAdjRow>();

            using (SqlCommand Command = DbLogon.SqlCommand)
            {
                // GrossMat is rounded to two decimals in SQL, so 10.4449 arrives as 10.44.
                Command.CommandText =
                    "Select " +
                        "[InvAdj].[Adj_Desc]," +
                        "Round([InvAdj].[GrossMat],2)," +
                        "[InvAdj].[Invent_Num]," +
                        "[InvAdj].[ItemSeqNum]," +
                        "[InvAdj].[Pr_Code]," +
                        "[InvAdj].[Store_Loc]," +
                        "[InvAdj].[Supplier] " +
                    "from [InvAdj] " +
                    "Where [InvAdj].[Adj_Date] like @P1 " +
                    "AND PostatJournalClose = 1";

                // The parameter is built from the close date's year and month and matched with
                // LIKE against Adj_Date, not compared as an exact date.
                SqlHelper.AddWithLikeValue(Command, "@P1", inCloseDate.ToYearMonth(), true);

                using (SqlDataReader rs = Command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        list.Add(new InvAdjRow(rs));
                    }
                }
            }

            return list;
        }

        #endregion
    }
}
