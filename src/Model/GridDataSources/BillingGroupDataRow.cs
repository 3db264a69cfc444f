/*
 * Loads billing groups that match a BillingGroupFind into read-only rows. Query joins each group
 * head to the invoice header of its primary invoice, lets the find object add its filter to the
 * command it shares, and turns every reader row into a BillingGroupDataRow through the private
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    public class BillingGroupDataRow
    {

        /// <summary>
        /// Column positions follow the SELECT in Query: 0 SeqNum, 1 PrimaryInvoice, 2 the joined
        /// invoice number, 3 Description, 4 ProjectNo, and 5 the byte PartialBillGroup flag,
        /// converted to bool.
        /// </summary>
        private BillingGroupDataRow(SqlDataReader rs)
        {
            SeqNum = rs.GetInt32(0);
            PrimaryInvoice = rs.GetInt32(1);
            PrimaryInvoiceNumber = rs.GetString(2);
            Description = rs.GetString(3);
            ProjectNumber = rs.GetString(4);
            PartialBillingGroup = Utilities.ConvertType<bool>(rs.GetByte(5), false);
        }

        public int SeqNum { get; private set; }
        public int PrimaryInvoice { get; private set; }
        public string PrimaryInvoiceNumber { get; private set; }
        public string Description { get; private set; }
        public string ProjectNumber { get; private set; }
        public bool PartialBillingGroup { get; private set; }

        public static List<BillingGroupDataRow> Query(BillingGroupFind billingGroupFind)
        {
            List<BillingGroupDataRow> l = new List<BillingGroupDataRow>();

            try
            {
                // A null find returns the empty list without touching the database. Any exception
                // while querying or reading replaces rows already read with an empty list.
                if (billingGroupFind != null)
                {
                    using (SqlCommand cmd = billingGroupFind.SqlCommand = DbLogon.SqlCommand)
                    {
                        billingGroupFind.SqlCommand.CommandText =
                            @"SELECT G.[SeqNum],G.[PrimaryInvoice],H.[Inv_Num],G.[Description],G.[ProjectNo],G.[PartialBillGroup] FROM [dbo].[GroupHead] G WITH(NOLOCK) JOIN [dbo].[Header] H WITH(NOLOCK) ON G.[PrimaryInvoice]=H.[SeqNum] ";
                        billingGroupFind.BuildFilter(false);

                        using (SqlDataReader rs = billingGroupFind.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                                l.Add(new BillingGroupDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                l = new List<BillingGroupDataRow>();
            }

            return l;
        }
    }
}
