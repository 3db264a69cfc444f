/*
 * Loads job cost rows for one close month as read-only records, with customer name and invoice
 * type taken from the matching invoice header. List keeps rows whose delivery date matches the
 * month pattern, whose header invoice type is blank or L, and whose ERRM is zero. It then passes
 * each reader row to the private constructor.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Journal
{
    public class JobCostRow
    {
        #region Constructors

        /// <summary>
        /// Ordinals 0 to 10 follow the SELECT list, and Coalesce turns the two Header columns into
        /// empty strings when they are null, so GetString does not throw on them.
        /// </summary>
        private JobCostRow(SqlDataReader rs)
        {
            CA_RecycleFee = rs.GetDouble(0);
            // Del_Date is read as text, so the column must hold a string the Date constructor
            // accepts.
            Del_Date = new Date(rs.GetString(1));
            Inv_Num = rs.GetString(2);
            MatGrsCost = rs.GetDouble(3);
            MiscTax = rs.GetDouble(4);
            SalesTax = rs.GetDouble(5);
            Store = rs.GetInt32(6);
            Tot_Sales = rs.GetDouble(7);
            // The flag is stored as a byte, and any nonzero value becomes true: 1 or 2 give true,
            // 0 gives false.
            Voided = Convert.ToBoolean(rs.GetByte(8));
            Cust_Name = rs.GetString(9);
            Inv_Type = InvoiceTypeMethods.GetInvoiceType(rs.GetString(10));
        }

        #endregion


        #region Properties

        public double CA_RecycleFee { get; private set; }

        public Date Del_Date { get; private set; }

        public string Inv_Num { get; private set; }

        public double MatGrsCost { get; private set; }

        public double MiscTax { get; private set; }

        public double SalesTax { get; private set; }

        public int Store { get; private set; }

        public double Tot_Sales { get; private set; }

        public bool Voided { get; private set; }

        public string Cust_Name { get; private set; }
        public InvoiceType Inv_Type { get; private set; }

        #endregion


        #region Methods

        public static List<JobCostRow> List(Date inCloseDate)
        {
            List<JobCostRow> list = new List<JobCostRow>();

            using (SqlCommand Command = DbLogon.SqlCommand)
            {
                // Money columns are rounded to two decimals before reading, and NOLOCK reads
                // without shared locks, so uncommitted changes can appear in the result.
                Command.CommandText =
                    $"Select Round([JOBCOST].[CA_RecycleFee],2),[JOBCOST].[Del_Date],[JOBCOST].[Inv_Num],Round([JOBCOST].[MatGrsCost],2),Round([JOBCOST].[MiscTax],2),Round([JOBCOST].[SalesTax],2),[JOBCOST].[Store_Loc],Round([JOBCOST].[Tot_Sales],2),[JOBCOST].[Voided],Coalesce([Header].[Cust_Name],''),Coalesce([Header].[Inv_Type],'') " +
                        $"From [JobCost] WITH(NOLOCK)" +
                    $"Left Outer Join [Header] On [JobCost].[Inv_Num] = [Header].[Inv_Num] " +
                        $"Where [JOBCOST].[Del_Date] Like @P1 and" +
                        $"[Header].[Inv_Type] in ('','L') and " +
                        $"[Header].[ERRM] = 0";

                SqlHelper.AddWithLikeValue(Command, "@P1", inCloseDate.ToYearMonth(), true);

                using (SqlDataReader rs = Command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        list.Add(new JobCostRow(rs));
                    }
                }
            }

            return list;
        }

        #endregion
    }
}
