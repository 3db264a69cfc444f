/*
 * Reads retainage details for a list of invoice sequence numbers and returns them keyed by invoice
 * number. The SQL joins group headers, group details and invoice headers, and keeps only invoices
 * whose balance is nonzero. It takes the final billed date from the group's primary invoice. Each
 * result row goes through the private reader constructor, whose column positions follow the SELECT
 * list. The parameterless constructor gives JSON deserialization a fully defaulted object.
 */
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.Accounting.AR {
    public class RetainageInfo {
        [JsonConstructor]
        public RetainageInfo() {
            this.OrderSeqnum = 0;
            this.InvoiceNumber = "";
            this.RetainagePercent = 0.0;
            this.RetainageBilled = false;
            this.RetainageDays = 0;
            this.OrderAgeFrom = null;
            this.FinalBilledDate = null;
            this.RetainageAmount = 0.0;
            this.BillingGroupName = "";
        }

        /// <summary>
        /// Reads columns by position 0 through 8, so the SELECT in GetRetainageInfoList must keep
        /// this column order. The typed getters neither convert SQL types nor accept NULL columns.
        /// </summary>
        private RetainageInfo(SqlDataReader rs) : this() {
            this.OrderSeqnum = rs.GetInt32(0);
            this.InvoiceNumber = rs.GetString(1);
            this.RetainagePercent = rs.GetDouble(2);
            // RetainageBilled is true only for the byte value 1; any other value gives false.
            this.RetainageBilled = (rs.GetByte(3) == 1);
            this.RetainageDays = rs.GetInt32(4);
            this.OrderAgeFrom = Date.DateFromString(rs.GetString(5));
            this.FinalBilledDate = Date.DateFromString(rs.GetString(6));
            this.RetainageAmount = rs.GetDouble(7);
            this.BillingGroupName = rs.GetString(8);
        }

        [JsonProperty]
        public int OrderSeqnum { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public double RetainagePercent { get; set; }

        [JsonProperty]
        public bool RetainageBilled { get; set; }

        [JsonProperty]
        public int RetainageDays { get; set; }

        [JsonProperty]
        public Date OrderAgeFrom { get; set; }

        [JsonProperty]
        public Date FinalBilledDate { get; set; }

        [JsonProperty]
        public double RetainageAmount { get; set; }

        [JsonProperty]
        public string BillingGroupName { get; set; }

        public static Dictionary<string, RetainageInfo> GetRetainageInfoList(List<int> invoiceSeqNums) {
            var list = new Dictionary<string, RetainageInfo>();
            using (var command = DbLogon.SqlCommand) {
                command.CommandText = @"SELECT C.SeqNum,C.Inv_Num,RetainagePercent,A.RetainageBilled,RetainageDays, C.AgeFrom, D.AgeFrom FinalBilledDate, RetainageAmount, A.[Description] FROM dbo.GroupHead A WITH(NOLOCK) Join dbo.GroupDetail B WITH(NOLOCK) On B.GroupHeadSeqNum = A.SeqNum Join dbo.Header C On C.SeqNum = B.HeaderSeqNum Join Header D WITH(NOLOCK) On A.PrimaryInvoice = D.SeqNum WHERE C.Balance != 0 ";
                command.AddSqlInClause("@Inv", "C.[SeqNum]", invoiceSeqNums, true, false);

                using (var reader = command.ExecuteReader()) {
                    while (reader.Read()) {
                        var item = new RetainageInfo(reader);
                        // An invoice can come back on more than one row. The first row read for an
                        // invoice number is kept and later rows for it are dropped.
                        if (!list.ContainsKey(item.InvoiceNumber)) {
                            list.Add(item.InvoiceNumber, item);
                        }
                    }
                }
            }

            return list;
        }
    }
}
