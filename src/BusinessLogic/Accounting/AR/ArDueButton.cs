/*
 * Runs the aged-receivables query on Header and maps each result row into an ArDueButton. Query
 * gives the supplied filter a new SqlCommand and writes the SELECT, which computes Days and the
 * four aging buckets. BuildFilter then appends the filter's conditions, and the rows are read in
 * order. A null filter or any exception yields an empty list.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find.AR;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    /// <summary>
    /// One row of the aged-balance query; the balance lands in exactly one of Current, Over31,
    /// Over61 or Over91.
    /// </summary>
    public class ArDueButton
    {
        #region constructor/destructor
        private ArDueButton()
        {
            this.InvoiceSeqNum = 0;
            this.InvoiceNumber = "";
            this.CustomerName = "";

            this.CustomerSeqNum = 0;
            this.InvoiceDate = null;
            this.DeliveredDate = null;
            this.GrandInvoiceTotal = 0;
            this.TotalPaid = 0;
            this.Balance = 0;
            this.Days = 0;
            this.Current = 0;
            this.Over31 = 0;
            this.Over61 = 0;
            this.Over91 = 0;
            this.JobName = "";
            this.JobAddress1 = "";
            this.JobNumber = "";
            this.Telephone1 = "";
        }
        /// <summary>
        /// Column ordinals follow the SELECT list in Query, from SeqNum (0) through Telephone1
        /// (17).
        /// </summary>
        private ArDueButton(SqlDataReader rs) : this()
        {
            this.InvoiceSeqNum = rs.GetInt32(0);
            this.InvoiceNumber = rs.GetString(1);
            this.CustomerName = rs.GetString(2);

            this.CustomerSeqNum = rs.GetInt32(3);
            // Inv_Date and Del_Date come back as strings and are parsed into Date values.
            this.InvoiceDate = Date.DateFromString(rs.GetString(4));
            this.DeliveredDate = Date.DateFromString(rs.GetString(5));
            this.GrandInvoiceTotal = rs.GetDouble(6);
            this.TotalPaid = rs.GetDouble(7);
            this.Balance = rs.GetDouble(8);
            this.Days = rs.GetInt32(9);
            this.Current = rs.GetDouble(10);
            this.Over31 = rs.GetDouble(11);
            this.Over61 = rs.GetDouble(12);
            this.Over91 = rs.GetDouble(13);
            this.JobName = rs.GetString(14);
            this.JobAddress1 = rs.GetString(15);
            this.JobNumber = rs.GetString(16);
            this.Telephone1 = rs.GetString(17);
        }
        #endregion

        #region properties
        public int InvoiceSeqNum { get; private set; }
        public string InvoiceNumber { get; private set; }
        public string CustomerName { get; private set; }

        public int CustomerSeqNum { get; private set; }
        public Date InvoiceDate { get; private set; }
        public Date DeliveredDate { get; private set; }
        public double GrandInvoiceTotal { get; private set; }
        public double TotalPaid { get; private set; }
        public double Balance { get; private set; }
        public int Days { get; private set; }
        public double Current { get; private set; }
        public double Over31 { get; private set; }
        public double Over61 { get; private set; }
        public double Over91 { get; private set; }
        public string JobName { get; private set; }
        public string JobAddress1 { get; private set; }
        public string JobNumber { get; private set; }
        /// <summary>
        /// Unlike the other properties, Telephone1 has a public setter, so code outside the class
        /// can change it after loading.
        /// </summary>
        public string Telephone1 { get; set; }

        #endregion

        #region public methods
        /// <summary>
        /// Returns an empty list without querying when the filter is null.
        /// </summary>
        public static List<ArDueButton> Query(ArDueButtonFilter arDataFilter)
        {
            List<ArDueButton> lst = new List<ArDueButton>();
            try
            {
                if (arDataFilter != null)
                {
                    using (SqlCommand sqlCommand = arDataFilter.SqlCommand = DbLogon.SqlCommand)
                    {
                        // Days is the absolute difference between D1 of Del_Date and D1 of the
                        // latest receipt's Pay_Date, ignoring receipts with SeqNum 0, and falls
                        // back to 0 through COALESCE when that difference is null. The buckets use
                        // ABS of D1(Del_Date) minus D1(AgeFrom): a difference of 30 goes to
                        // Current, 45 or 60 to Over31, 90 to Over61, and 91 to Over91. Each bucket
                        // holds Balance rounded to two places, and the others hold 0.
                        arDataFilter.SqlCommand.CommandText = "SELECT [SeqNum],[Inv_Num],[Cust_Name],[CustSeqNum],[Inv_Date],[Del_Date],[Grand_Inv_Total],[Tot_Pay],ROUND([Balance],2) AS [Balance],ABS(COALESCE([dbo].D1([header].[Del_Date])-[dbo].D1(dbo.DateTimeToZENLAVODate((SELECT TOP 1 [Pay_Date] FROM [dbo].[Receipt] WITH(NOLOCK) WHERE Inv_Num=[Header].[Inv_Num] AND SeqNum <> 0 ORDER BY [Pay_Date] Desc))), CAST( 0 AS int))) AS [Days]," + System.Environment.NewLine +
                            "CASE " + System.Environment.NewLine +
                            "  WHEN ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))<=30 THEN ROUND([Balance],2) " + System.Environment.NewLine +
                            "  ELSE 0 " + System.Environment.NewLine +
                            "END AS [Current]," + System.Environment.NewLine +
                            "CASE " + System.Environment.NewLine +
                            "  WHEN ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))>30 AND ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))<=60 THEN ROUND([Balance],2) " + System.Environment.NewLine +
                            "  ELSE 0 " + System.Environment.NewLine +
                            "END AS [Over31]," + System.Environment.NewLine +
                            "CASE " + System.Environment.NewLine +
                            "  WHEN ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))>60 AND ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))<=90 THEN ROUND([Balance],2) " + System.Environment.NewLine +
                            "  ELSE 0 " + System.Environment.NewLine +
                            "END AS [Over61]," + System.Environment.NewLine +
                            "CASE " + System.Environment.NewLine +
                            "  WHEN ABS(([dbo].D1([header].[Del_Date])-[dbo].D1([AgeFrom])))>90 THEN ROUND([Balance],2) " + System.Environment.NewLine +
                            "  ELSE 0 " + System.Environment.NewLine +
                            "END AS [Over91]," + System.Environment.NewLine +
                            "[Job_Name],[JobAddr1],[JobNumber],[Telephone1] FROM [dbo].[Header] WITH(NOLOCK) ";
                        // Called after the SELECT text is in place, so the filter's conditions are
                        // added after FROM [Header].
                        arDataFilter.BuildFilter(false);
                        using (SqlDataReader sqlReader = arDataFilter.SqlCommand.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                lst.Add(new ArDueButton(sqlReader));
                            }
                        }
                    }
                }
            }
            catch (Exception) { lst = new List<ArDueButton>(); }
            // Because of the catch above, a query failure reaches the caller as an empty list, the
            // same as no matches.
            return lst;
        }
        #endregion
    }
}
