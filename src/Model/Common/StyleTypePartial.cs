#define UseAspNetLogger

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;

using NLog;

using Zenlavo.Database;

namespace Zenlavo.Model.Common {
  /// <summary>
  /// Instance of the generic StyleType class
  /// </summary>

  public partial class StyleType
  {
        /// <summary>
        /// Returns the list of all StyleTypes
        /// </summary>
        /// <returns>All StyleTypes in the database, ordered by Style</returns>
        public static List<StyleType> List() {
            List<StyleType> l = new List<StyleType>();
            // There is no try/catch here, so database errors propagate to the caller.
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                cmd.CommandText = BASE_QUERY + " ORDER BY [Style] ASC";
                using (SqlDataReader rs = cmd.ExecuteReader()) {
                    while (rs.Read()) {
                        l.Add(new StyleType(rs));
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Gets a object with the matching Style field
        /// </summary>
        /// <returns>The matching StyleType, or null if none was found</returns>
        public static StyleType Get(string desc) {
            StyleType res = null;
            try {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                    // If several rows share the Style, only the first row read is returned.
                    cmd.CommandText = BASE_QUERY + "WHERE [Style]=@Style";
                    SqlHelper.AddWithValue(cmd, "@Style", desc);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            res = new StyleType(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                res = null;
            }
            return res;

        }

        /// <summary>
        /// Gets a the description based on the integer value. Also known as the CodeValue.
        /// </summary>
        /// <returns></returns>
        public static string Verbose(int value) {
            string s = "";
            // Returns an empty string when no row has this key or the lookup fails.
            StyleType r = Get(value);
            if (r != null) {
                s = r.Style;
            }
            return s;
        }

        /// <summary>
        /// A helper function to remove references to this StyleType id/seqnum value in the PriceList table.
        /// </summary>
        /// <param name="mr"></param>
        protected override void PostDelete(OperationResponseList mr) {
            // Runs after the delete attempt. References are cleared only if no error has been
            // recorded.
            if (mr.IsError == false) {
                Zenlavo.BusinessLogic.Products.SupportTableHelper.RemoveRefsToDeletedRecord("StyleType", "PriceList", this.SeqNum);
            }
        }

        /// <summary>
        /// Scans the table EC_832Product looking for unique Pid_Type values and inserts them into the table StyleType
        /// </summary>
        public static void InsertRecordsFromNewEC832ProductData() {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
                // Values are cut to 80 characters to fit STYLE_SIZE. Empty values and styles
                // already present are skipped, and DISTINCT stops the same style being inserted
                // twice in one run.
                cmd.CommandText = "INSERT INTO StyleType ([Style]) SELECT DISTINCT(SUBSTRING([Pid_Type],1,80)) FROM EC_832Product WITH (NOLOCK) WHERE [Pid_Type] <> '' AND SUBSTRING([Pid_Type],1,80) NOT IN (SELECT DISTINCT([Style]) FROM StyleType WITH (NOLOCK)) ";
                cmd.ExecuteNonQuery();
            }
        }  
    
  } // end class StyleType
} // end namespace Zenlavo.Model.Common
