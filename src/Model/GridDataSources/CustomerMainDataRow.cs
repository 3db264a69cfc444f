/*
 * Fetches the sequence number, customer name and business name for customers chosen by a
 * CustomerFind with ShowMain on and ShowBranch off. Query builds that filter itself, hands it a
 * new command carrying the base select, and calls BuildFilter(true) and SqlHelper.DumpSqlCommand.
 * It then reads each row through the private reader constructor. Any exception discards rows
 * already read and returns an empty list, with nothing logged.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Customer Main data for Customer Branches combo box.
    /// </summary>
    public class CustomerMainDataRow
    {
        static private string Base_Query = "Select [Customer].[SeqNum], [Customer].[Cust_Name], [Customer].[Bus_sold]" +
                                            "from [dbo].[Customer]";
        private CustomerMainDataRow()
        {
            SeqNum = 0;
            CustomerName = "";
            BusinessName = "";
        }

        /// <summary>
        /// Reads by position, so columns 0, 1 and 2 must keep the SeqNum, Cust_Name, Bus_sold order
        /// of Base_Query. A NULL name throws and empties the result.
        /// </summary>
        private CustomerMainDataRow(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            CustomerName = rs.GetString(1);
            BusinessName = rs.GetString(2);
        }

        public int SeqNum { get; set; }
        public string CustomerName { get; set; }
        public string BusinessName { get; set; }

        public static List<CustomerMainDataRow> Query()
        {
            var rval = new List<CustomerMainDataRow>();
            var filter = new CustomerFind();
            filter.ShowBranch=false;
            filter.ShowMain= true;

           if (filter != null)
            {
                try
                {
                   using (var cmd = DbLogon.SqlCommand)
                     {
                        // The filter works on this command, so it must be attached and given its
                        // text before BuildFilter runs.
                        filter.SqlCommand = cmd;
                        filter.SqlCommand.CommandText = Base_Query;
                        filter.BuildFilter(true);
                        SqlHelper.DumpSqlCommand(filter.SqlCommand, false);

                     using (var rs = filter.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                rval.Add(new CustomerMainDataRow(rs));
                            }
                        }
                     }
                }
                catch (Exception)
                {
                    // if we error out and have an exception return a new empty list.
                    rval = new List<CustomerMainDataRow>();
                }
            }

            return rval;
        }
    }
}
