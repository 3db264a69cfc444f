/*
 * Finds the use tax for orders with an empty delivery date, keyed by order sequence number.
 * GetUseTaxValues runs BASE_QUERY through the caller's SummaryFind filter with the service product
 * code limit bound to @PC. It reads each order's job location, whether it has service lines, and
 * its material cost totals, then has OrderTotaler compute the tax from these values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Financials
{
    public class UseTaxInfo
    {
        private static string BASE_QUERY = "SELECT A.[SeqNum], A.[Store], A.[Job_City], A.[Job_State], A.[Job_Zip], " +
                                           "COALESCE(B.HasLines,0), COALESCE(C.UseLineTaxMatCostTotal,0), COALESCE(D.MatCostTotal,0) " +
                                           "FROM dbo.[Header] A " +
                                           "LEFT OUTER JOIN (SELECT Count(A.[SeqNum]) AS HasLines, B.[SeqNum] AS OrderSeqNumB FROM dbo.[CustLine] A JOIN dbo.[Header] B ON A.[Inv_Num] = B.[Inv_Num] AND A.[Inv_Type] = B.[Inv_Type] " +
                                           "WHERE A.[Pr_Code] >= @PC AND B.[Del_Date] = '' GROUP BY B.[SeqNum]) B ON A.[SeqNum] = B.OrderSeqNumB " +
                                           "LEFT OUTER JOIN(SELECT COALESCE(Sum(A.[Grs_Cost]* A.[Qty]),0) AS UseLineTaxMatCostTotal, B.[SeqNum] AS OrderSeqNumC FROM dbo.[CustLine] A JOIN dbo.[Header] B ON A.[Inv_Num] = B.[Inv_Num] AND A.[Inv_Type] = B.[Inv_Type] " +
                                           "WHERE A.[Pr_Code] < @PC AND A.[UseTaxLine] = 1 AND B.[Del_Date] = '' GROUP BY B.[SeqNum]) C ON A.[SeqNum] = C.OrderSeqNumC " +
                                           "LEFT OUTER JOIN(SELECT COALESCE(Sum(A.[Grs_Cost]* A.[Qty]),0) AS MatCostTotal, B.[SeqNum] AS OrderSeqNumD FROM dbo.[CustLine] A JOIN dbo.[Header] B ON A.[Inv_Num] = B.[Inv_Num] AND A.[Inv_Type] = B.[Inv_Type] " +
                                           "WHERE A.[Pr_Code] < @PC AND B.[Del_Date] = '' GROUP BY B.[SeqNum]) D ON A.[SeqNum] = D.OrderSeqNumD ";
        public int OrderSeqNum { get; set; }
        public int Store { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public bool HasService { get; set; }
        public double UseLineTaxMatCostTotal { get; set; }
        public double MatCostTotal { get; set; }
        public double UseTax { get; set; }

        public UseTaxInfo()
        {
            OrderSeqNum = 0;
            Store = 0;
            City = ""; 
            State = ""; 
            Zip = "";
            HasService = false;
            UseLineTaxMatCostTotal = 0;
            MatCostTotal = 0;
            UseTax = 0;
        }

        /// <summary>
        /// Column 5 is the service line count; any nonzero count sets HasService.
        /// </summary>
        public UseTaxInfo(SqlDataReader rs) : this()
        {
            OrderSeqNum = rs.GetInt32(0);
            Store = rs.GetInt32(1);
            City = rs.GetString(2);
            State = rs.GetString(3);
            Zip = rs.GetString(4);
            if (rs.GetInt32(5) != 0)
            {
                HasService = true;
            }
            UseLineTaxMatCostTotal = rs.GetDouble(6);
            MatCostTotal = rs.GetDouble(7);
        }

        public static Dictionary<int, UseTaxInfo> GetUseTaxValues(SummaryFind inFind)
        {
            Dictionary<int, UseTaxInfo> tempDict = new Dictionary<int, UseTaxInfo>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    inFind.SqlCommand = cmd;
                    inFind.SqlCommand.CommandText = BASE_QUERY;
                    inFind.BuildFilter(false);
                    // @PC gets the configured starting service product code, converted to a
                    // string.
                    SqlHelper.AddWithValue(cmd, "@PC", DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes.ToString());
                    // Appended as an AND clause, so it needs the text built by BuildFilter to have
                    // a WHERE clause already.
                    inFind.SqlCommand.CommandText += " AND [Del_Date] = ''";
                    using (SqlDataReader rs = inFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            UseTaxInfo temp = new UseTaxInfo(rs);
                            // Dictionary.Add throws if the query returns the same SeqNum twice;
                            // the exception passes to the caller through the rethrow below.
                            tempDict.Add(temp.OrderSeqNum, temp);
                        }
                    }
                }
                foreach (KeyValuePair<int, UseTaxInfo> kvp in tempDict)
                {
                    // A new OrderTotaler is made for each order, and the tax is written back onto
                    // the entry in the dictionary.
                    OrderTotaler o = new OrderTotaler(true);
                    kvp.Value.UseTax = o.CalcUseTax(kvp.Value.Store, kvp.Value.City, kvp.Value.State, kvp.Value.Zip, kvp.Value.HasService, kvp.Value.MatCostTotal, kvp.Value.UseLineTaxMatCostTotal);

                }
            }
            catch (Exception)
            {
                throw;
            }
            return tempDict;
        }
    }
}
