/*
 * Builds a light summary of personnel rows for list display: a few identifying and pay columns per
 * employee plus two yes/no flags. One query joins Personnel to the newest comment number per
 * record and to a count of attachment rows per record, each defaulting to zero through COALESCE,
 * so employees with neither still appear. Each row becomes an object through the private reader
 * constructor, which sets defaults and then overwrites them by column position. The three loaders
 * share that query, the filtered one passes the command to a find object first, and each returns
 * an empty list on any failure.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite {
    /// <summary>
    /// This is a little class that improves performance of the employee list...
    /// </summary>
    public class EmployeeLightweight {
        // This logger
        private static readonly Logger LOG
            = LogManager.GetLogger(typeof(EmployeeLightweight).FullName);

        // This is the base query...
        private static string BASE_QUERY =
                "SELECT " + // Start of query...
                "P.[Seqnum], " + // 0
                "P.[WorkerID], " + // 1
                "P.[SS_Number], " + // 2
                "P.[FirstName], " + // 3
                "P.[LastName], " + // 4
                "P.[Telephone], " + // 5
                "P.[MobileTele], " + // 6
                "P.[Pay_Type], " + // 7
                "P.[Tax_Type], " + // 8
                "P.[Pay_Cycle], " + // 9
                "COALESCE(C.[SeqNum],0) AS [CommentSeqNum], " + // 10
                "COALESCE([Attachments].[Cnt],0) as [HasAttachments], " + // 11
                "P.[PTO_Year] " + // 12
                "FROM Personnel P " +
                "LEFT JOIN (SELECT [RecSeqNum], MAX([SeqNum]) AS [SeqNum] " +
                    "FROM Comments WHERE [FileCode]='020' GROUP BY [RecSeqNum]) AS C " +
                "ON (P.SeqNum = C.RecSeqNum) " +
                "LEFT JOIN (SELECT [InvType], [ParamOne] as PerSeqNum, COUNT(*) AS Cnt " +
                    "FROM ZENLAVOPict WHERE [InvType]=21 GROUP BY [InvType],[ParamOne]) AS Attachments " +
                "ON (Attachments.PerSeqNum = P.SeqNum) ";

        /// <summary>
        /// Objects built directly keep these defaults; the tax type starts as Employee, while pay
        /// type and pay cycle start as Unknown.
        /// </summary>
        public EmployeeLightweight() {
            SeqNum = 0;
            FirstName = "";
            LastName = "";
            Telephone = "";
            SSN = "";
            PayType = Zenlavo.Model.Flags.EmployeePayType.Unknown;
            EmployeeTaxType = Zenlavo.Model.Flags.EmployeeTaxType.Employee;
            PayCycle = Zenlavo.Model.Flags.PayCycle.Unknown;
            WorkerId = 0;
            HasComments = false;
            HasAttachments = false;
            PTOYear = 0;
        }

        /// <summary>
        /// this() sets the defaults before Init overwrites the fields from the current row, so the
        /// reader must already be positioned on a row by Read.
        /// </summary>
        private EmployeeLightweight(SqlDataReader reader): this() {
            Init(reader);
        }

        public int SeqNum { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Telephone { get; set; }
        public string MobileTelephone { get; set; }
        public string SSN { get; set; }
        public Zenlavo.Model.Flags.EmployeePayType PayType { get; set; }
        public Zenlavo.Model.Flags.EmployeeTaxType EmployeeTaxType { get; set; }
        public Zenlavo.Model.Flags.PayCycle PayCycle { get; set; }
        public int WorkerId { get; set; }
        public bool HasComments { get; set; }
        public bool HasAttachments { get; set; }
        public int PTOYear { get; set; }

        /// <summary>
        /// Columns are read by ordinal, so these indexes must match the column order in BASE_QUERY,
        /// from Seqnum at 0 through PTO_Year at 12. Inserting or reordering a column there shifts
        /// every later field.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum = SqlHelper.GetInt32(rs, 0, 0);
            WorkerId = SqlHelper.GetInt32(rs, 1, 0);
            SSN = SqlHelper.GetString(rs, 2, String.Empty);
            FirstName = SqlHelper.GetString(rs, 3, String.Empty);
            LastName = SqlHelper.GetString(rs, 4, String.Empty);
            Telephone = SqlHelper.GetString(rs, 5, String.Empty);
            MobileTelephone = SqlHelper.GetString(rs, 6, String.Empty);
            String payTypeStr = SqlHelper.GetString(rs, 7, String.Empty);
            // Pay type, tax type and pay cycle are stored as text and converted by their own
            // helper methods.
            PayType = Zenlavo.Model.Flags.EmployeePayTypeMethods.StringToEmployeePayType(payTypeStr);
            String taxTypeStr = SqlHelper.GetString(rs, 8, String.Empty);
            EmployeeTaxType = Zenlavo.Model.Flags.EmployeeTaxTypeMethods.StringToEmployeeTaxType(taxTypeStr);
            String payCycleStr = SqlHelper.GetString(rs, 9, String.Empty);
            PayCycle = Zenlavo.Model.Flags.PayCycleMethods.StringToPayCycle(payCycleStr);
            int commentId = SqlHelper.GetInt32(rs, 10, 0);
            // Column 10 is the highest comment SeqNum for the employee, or 0 from COALESCE when
            // there are none; for example, a highest SeqNum of 57 gives true and no comments gives
            // false.
            HasComments = commentId > 0;
            int pictId = SqlHelper.GetInt32(rs, 11, 0);
            // Column 11 counts the attachment rows with InvType 21 for this employee; for example,
            // 3 rows give true and none gives 0 and false.
            HasAttachments = pictId > 0;
            PTOYear = SqlHelper.GetInt32(rs, 12, 0);
        }

        /// <summary>
        /// Retrieve all employees that exist.
        /// </summary>
        /// <returns></returns>
        public static List<EmployeeLightweight> GetAll() {
            List<EmployeeLightweight> employees = new List<EmployeeLightweight>();

            // Any exception while opening, querying or reading is logged and the list is replaced
            // by a new empty one, so rows read before the failure are dropped.
            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = command.ExecuteReader()) {
                        while (rs.Read()) {
                            // The join to Comments is grouped per employee, so each employee
                            // appears once in this list.
                            employees.Add(new EmployeeLightweight(rs));
                        }
                    }
                }
            } catch (Exception exe) {
                LOG.Error(exe);
                employees = new List<EmployeeLightweight>();
            }

            return employees;
        }

        /// <summary>
        /// Retrieves all employees that exist.  This doesn't filter!
        /// </summary>
        /// <returns></returns>
        public static List<EmployeeLightweight> Get() {
            // This runs the same unfiltered query as GetAll and builds its list the same way.
            List<EmployeeLightweight> employees
                = new List<EmployeeLightweight>();

            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = command.ExecuteReader()) {
                        while (rs.Read()) {
                            employees.Add(new EmployeeLightweight(rs));
                        }
                    }
                }
            } catch (Exception exe) {
                LOG.Error(exe);
                employees = new List<EmployeeLightweight>();
            }

            return employees;
        }

        /// <summary>
        /// A null personnelFind throws inside the try, so the error is logged and an empty list is
        /// returned.
        /// </summary>
        public static List<EmployeeLightweight> Get(PersonnelFind personnelFind) {
            List<EmployeeLightweight> employees 
                = new List<EmployeeLightweight>();

            try {
                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY;

                    // BuildFilter is called with the command already holding the base query and
                    // before ExecuteReader, so whatever it does to the command takes effect in
                    // this query.
                    personnelFind.SqlCommand = command;
                    personnelFind.BuildFilter(false);

                    using (SqlDataReader rs = command.ExecuteReader()) {
                        while (rs.Read()) {
                            employees.Add(new EmployeeLightweight(rs));
                        }
                    }
                }
            } catch (Exception exe) {
                LOG.Error(exe);
                employees = new List<EmployeeLightweight>();
            }

            return employees;
        }

        private String FormatTelephone(String telephone) {
            String ret = telephone;

            try {
                string telephoneClean = telephone.Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", "").Trim();

                if (telephoneClean.Length == 7) {
                    string part1 = telephoneClean.Substring(0, 3);
                    string part2 = telephoneClean.Substring(3, 4);

                    ret = String.Format("{0}-{1}", part1, part2);
                } else if (telephoneClean.Length == 10) {
                    string part1 = telephoneClean.Substring(0, 3);
                    string part2 = telephoneClean.Substring(3, 3);
                    string part3 = telephoneClean.Substring(6, 4);

                    ret = String.Format("({0}) {1}-{2}", part1, part2, part3);
                }
            } catch (Exception) {
                ret = telephone;
            }

            return ret;
        }

    }
}
