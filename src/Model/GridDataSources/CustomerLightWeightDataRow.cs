/*
 * Loads only the customer name and business name for customers matching a CustomerFind. Query
 * points the find object at a fresh command, sets the base select, lets BuildFilter(true) work on
 * that command, then reads each row into a row object. A null find or any exception yields an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Customer light weight data for out of view speed.
    /// </summary>
    public class CustomerLightWeightDataRow
    {
        static private string BASE_QUERY = "Select [Customer].[Cust_Name], [Customer].[Bus_Sold] from [Customer]";

        private CustomerLightWeightDataRow()
        {
            CustomerName = "";
            BusinessName = "";
        }

        internal CustomerLightWeightDataRow(SqlDataReader rs)
        {
            CustomerName = rs.GetString(0);
            BusinessName = rs.GetString(1);
        }

        public string CustomerName { get; set; }
        public string BusinessName { get; set; }

        /// <summary>
        /// Returns an empty list without touching the database when customerFind is null.
        /// </summary>
        public static List<CustomerLightWeightDataRow> Query(CustomerFind customerFind)
        {
            var rval = new List<CustomerLightWeightDataRow>();

            if (customerFind != null)
            {
                try
                {
                    using (var cmd = customerFind.SqlCommand = DbLogon.SqlCommand)
                    {
                        // The base text is set before BuildFilter, so whatever the filter adds is
                        // not overwritten. The two selected columns must stay in the order the
                        // reader constructor expects.
                        customerFind.SqlCommand.CommandText = BASE_QUERY;
                        customerFind.BuildFilter(true);

                        using (var rs = customerFind.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                rval.Add(new CustomerLightWeightDataRow(rs));
                            }
                        }
                    };
                }
                catch (Exception)
                {
                    // if we error out and have an exception return a new empty list.
                    rval = new List<CustomerLightWeightDataRow>();
                }
            }

            return rval;
        }
    }
}
