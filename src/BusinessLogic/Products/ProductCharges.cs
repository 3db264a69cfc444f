/*
 * Loads per-product freight and load charges from the price list for costing, keyed by price list
 * seq num. Callers pass either seq nums directly or inventory rows, whose seq nums are gathered
 * and sent through the same query. Each returned row is mapped by column position into a
 * ProductCharges whose values can only be read.
 */
using Zenlavo.Database;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Products
{
    public class ProductCharges
    {
        #region DataMembers
        private Int32 _seqNum;
        private Double _freightFactor;
        private Double _load;
        private Double _loadPercent;
        #endregion

        #region Properties
        public Int32 SeqNum { get { return _seqNum; } }
        public Double FreightFactor { get { return _freightFactor; } }
        public Double Load { get { return _load; } }
        public Double LoadPercent { get { return _loadPercent; } }
        #endregion

        #region Constructors
        public ProductCharges()
        {
            _seqNum = 0;
            _freightFactor = 0;
            _load = 0;
            _loadPercent = 0;
        }

        /// <summary>
        /// Columns are read by ordinal, so their order must match BASE_QUERY: seq num, freight
        /// factor, load, then FreeNumeric, which is stored as LoadPercent.
        /// </summary>
        public ProductCharges(SqlDataReader dr) : this() {
            _seqNum = dr.GetInt32(0);
            _freightFactor = dr.GetDouble(1);
            _load = dr.GetDouble(2);
            _loadPercent = dr.GetDouble(3);
        }
        #endregion

        #region SQL Queries
        /// <summary>
        /// The NOLOCK hint reads without taking shared locks, so rows that other transactions are
        /// changing can be read uncommitted. The trailing space keeps the WHERE appended later
        /// apart from the table hint.
        /// </summary>
        private static String BASE_QUERY =
            @"Select [SeqNum], [Freight_Factor], [Load], [FreeNumeric] from PriceList with (Nolock) ";
        #endregion

        #region Static DAO methods
        /// <summary>
        /// An empty list returns null, not an empty dictionary, and runs no query. Otherwise
        /// AddSqlInClause appends the SeqNum IN condition after WHERE. Seq nums with no PriceList
        /// row are simply absent from the result, and a SeqNum returned twice would make
        /// Dictionary.Add throw.
        /// </summary>
        public static Dictionary<Int32, ProductCharges> GetAdditionalFreightFeesForCosting(List<Int32> inProductSeqNums) {
            Dictionary<Int32, ProductCharges> aDict = null;
            if (inProductSeqNums.Count != 0)
            {
                using (SqlCommand aSqlCommand = DbLogon.SqlCommand)
                {
                    aSqlCommand.CommandText = BASE_QUERY + " WHERE ";
                    
                    SqlHelper.AddSqlInClause(aSqlCommand, "@ListSeqNum", "SeqNum", inProductSeqNums, false, false);
                    SqlHelper.DumpSqlCommand(aSqlCommand, false);

                    using(SqlDataReader rs = aSqlCommand.ExecuteReader())
                    {
                        aDict = new Dictionary<Int32, ProductCharges>();
                        while (rs.Read())
                        {
                            aDict.Add(rs.GetInt32(0), new ProductCharges(rs));
                        }
                    }
                }
            }
            return aDict;
        }

        /// <summary>
        /// Seq nums repeated across rows are passed on unchanged; an IN list still matches each
        /// price list row once. An empty row list leads to a null result.
        /// </summary>
        public static Dictionary<Int32, ProductCharges> GetAdditionalFreightFeesForCosting(List<InventoryDataRow> invDataRows)
        {
            List<Int32> prSeqNums = new List<Int32>();

            foreach (InventoryDataRow invDataRow in invDataRows)
            {
                prSeqNums.Add(invDataRow.PriceListSeqNum);
            }
            return ProductCharges.GetAdditionalFreightFeesForCosting(prSeqNums);
        }
        #endregion
    }
}
