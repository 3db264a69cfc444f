/*
 * Turns a JSON job-summary request into rows in a SQL Server global temporary table for Clarion
 * reports. JobSummaryClarion reads the request and rewrites the filter's aliases. For report 0,
 * GetDetail3Report fetches the rows, wraps them as Clarion JSON models, loads them into a
 * DataTable and bulk copies that into a newly created table. The caller gets back the table name,
 * "0" when nothing matched, an error message when the bulk copy fails, or an empty string.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Data.SqlClient;
namespace Zenlavo.BusinessLogic.SchedulePro
{
    public class JobSummary
    {

        /// <summary>
        /// jsonInput must be non-null and must produce a model whose Filter is non-null, or the
        /// Replace calls throw.
        /// </summary>
        public static string JobSummaryClarion(string jsonInput) 
        {
            string retval = "";
        
            // Replace single backslashes with double backslashes in Filter
            // since Json.Net decoding drops them
            JobSummaryParametersJsonModel jsonModel =  Newtonsoft.Json.JsonConvert.DeserializeObject<JobSummaryParametersJsonModel>(jsonInput.Replace("\\", "\\\\"));

            // Remap table alias names to Clarion temporary table names to use in Clarion reports
            jsonModel.Filter = jsonModel.Filter.Replace("A.", "[XJOBHDR].");
            // This is a plain, case-sensitive substring replacement, so "A.[Store]" becomes
            // "[XJOBHDR].[Store]". The text inserted by the first pass contains no "B.", so the
            // second pass only rewrites aliases that were in the original filter.
            jsonModel.Filter = jsonModel.Filter.Replace("B.", "[FilterDetails].");

            // Only report 0 is handled, and any other WhichReport value returns an empty string.
            if (jsonModel.WhichReport == 0)
            {
                retval = GetDetail3Report(jsonModel);
            }                  

            return retval;
        }

        /// <summary>
        /// Returns "0" when no rows match, and otherwise whatever PostDataTableToServer returns.
        /// </summary>
        protected static string GetDetail3Report(JobSummaryParametersJsonModel jsonModel)
        {
            string retval = "";
            List<Zenlavo.JsonModel.GridDataSources.JobSummaryDataRowJsonModel_Clarion> Records = new List<Zenlavo.JsonModel.GridDataSources.JobSummaryDataRowJsonModel_Clarion>();

            // Get Job Summary rows
            var rows = Zenlavo.Model.GridDataSources.JobSummaryDataRow.List(jsonModel.Filter, jsonModel.IncludeNote, jsonModel.IncludeContact);

            if (rows.Count == 0)
            {
                retval = "0";
            }
            else
            {
                foreach(Zenlavo.Model.GridDataSources.JobSummaryDataRow row in rows)
                {
                    // Each grid row is wrapped in the Clarion-shaped model, whose properties
                    // LoadDataTable reads and truncates.
                    Records.Add(new Zenlavo.JsonModel.GridDataSources.JobSummaryDataRowJsonModel_Clarion(row));
                }


                System.Data.DataTable table = LoadDataTable(Records);

                // LoadDataTable adds one DataRow per record, so this holds whenever rows was
                // non-empty.
                if (table.Rows.Count > 0)
                {
                    retval = PostDataTableToServer(table);
                }
            }
            return retval;
        }

        private static string PostDataTableToServer(System.Data.DataTable inTable)
        {
            // The "##" prefix makes a SQL Server global temporary table, which other sessions can
            // see by the returned name. The name joins the current date, the time as HHMMSS and
            // the database name with its parentheses removed, since parentheses are not allowed in
            // an unbracketed identifier.
            string tableName = "##JobSummary_" + Zenlavo.Model.Types.Date.Now.ToString() + "_" + Zenlavo.Model.Types.Time.Now.ToHHMMSS() + "_" + Zenlavo.Database.DbLogon.Database.Replace("(","").Replace(")","");

            // Id is an identity key filled by the server and has no bulk-copy mapping. The varchar
            // widths here are the limits LoadDataTable truncates to, so a width changed here must
            // also change there.
            string sql = "CREATE TABLE " + tableName + " ([Id] Int identity Primary Key not null,[StoreHeader] Varchar(50),[DepotHeader] Varchar(50), [CrewHeader] Varchar(50), [JobTypeHeader] Varchar(50), [CustomerHeader] Varchar(50), [SalespersonHeader] Varchar(50), [DateHeader] Varchar(30), [PageBreak] Varchar(30), [Store] Varchar(40), [Depot] Varchar(40), [Crew] Varchar(30), [PrimaryJobType] Varchar(30), [Warehouse] Varchar(30), [Customer] Varchar(80), [Salesperson] Varchar(30), [JobID] Int, [InvNum] Varchar(20), [JobNumber] Varchar(30), [ShipToName] Varchar(30), [ShipToAddress] Varchar(65), [ShipToCity] Varchar(50), [SchDate] Int, [DateDOW] Varchar(30), [Note] Varchar(2000), [Status] Varchar(30), [Qty] Varchar(50), [StartDate] Int, [EndDate] Int, [TimeSlot] Varchar(30), [LineStyle] Varchar(80), [LineStatus] Varchar(30), [Contacts] Varchar(1000), [TrackA] Varchar(30), [TrackB] Varchar(30))";

            string retval = tableName;

            using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = sql;
                // CREATE TABLE runs outside the try below, so a failure here throws to the caller
                // instead of being returned as text.
                sqlCommand.ExecuteNonQuery();

                // The bulk copy uses the command's own connection and transaction, so it writes to
                // the table just created on that connection.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy
                    (
                    sqlCommand.Connection,
                    SqlBulkCopyOptions.Default,
                    sqlCommand.Transaction
                    ))
                {
                    bulkCopy.DestinationTableName = tableName;

                    // Each mapping pairs a DataTable column name with a table column name. With
                    // explicit mappings, unmapped destination columns such as Id take their
                    // identity value. A name that matches no column makes WriteToServer fail, and
                    // that message is then returned.
                    SqlBulkCopyColumnMapping colStoreHeader = new SqlBulkCopyColumnMapping("StoreHeader", "StoreHeader");
                    bulkCopy.ColumnMappings.Add(colStoreHeader);
                    SqlBulkCopyColumnMapping colDepotHeader = new SqlBulkCopyColumnMapping("DepotHeader", "DepotHeader");
                    bulkCopy.ColumnMappings.Add(colDepotHeader);
                    SqlBulkCopyColumnMapping colCrewHeader = new SqlBulkCopyColumnMapping("CrewHeader", "CrewHeader");
                    bulkCopy.ColumnMappings.Add(colCrewHeader);
                    SqlBulkCopyColumnMapping colJobTypeHeader = new SqlBulkCopyColumnMapping("JobTypeHeader", "JobTypeHeader");
                    bulkCopy.ColumnMappings.Add(colJobTypeHeader);
                    SqlBulkCopyColumnMapping colCustomerHeader = new SqlBulkCopyColumnMapping("CustomerHeader", "CustomerHeader");
                    bulkCopy.ColumnMappings.Add(colCustomerHeader);
                    SqlBulkCopyColumnMapping colSalespersonHeader = new SqlBulkCopyColumnMapping("SalespersonHeader", "SalespersonHeader");
                    bulkCopy.ColumnMappings.Add(colSalespersonHeader);
                    SqlBulkCopyColumnMapping colDateHeader = new SqlBulkCopyColumnMapping("DateHeader", "DateHeader");
                    bulkCopy.ColumnMappings.Add(colDateHeader);
                    SqlBulkCopyColumnMapping colPageBreak = new SqlBulkCopyColumnMapping("PageBreak", "PageBreak");
                    bulkCopy.ColumnMappings.Add(colPageBreak);
                    SqlBulkCopyColumnMapping colStore = new SqlBulkCopyColumnMapping("Store", "Store");
                    bulkCopy.ColumnMappings.Add(colStore);
                    SqlBulkCopyColumnMapping colDepot = new SqlBulkCopyColumnMapping("Depot", "Depot");
                    bulkCopy.ColumnMappings.Add(colDepot);
                    SqlBulkCopyColumnMapping colCrew = new SqlBulkCopyColumnMapping("Crew", "Crew");
                    bulkCopy.ColumnMappings.Add(colCrew);
                    SqlBulkCopyColumnMapping colPrimaryJobType = new SqlBulkCopyColumnMapping("PrimaryJobType", "PrimaryJobType");
                    bulkCopy.ColumnMappings.Add(colPrimaryJobType);

                    SqlBulkCopyColumnMapping colWarehouse = new SqlBulkCopyColumnMapping("Warehouse", "Warehouse");
                    bulkCopy.ColumnMappings.Add(colWarehouse);
                    SqlBulkCopyColumnMapping colCustomer = new SqlBulkCopyColumnMapping("Customer", "Customer");
                    bulkCopy.ColumnMappings.Add(colCustomer);
                    SqlBulkCopyColumnMapping colSalesperson = new SqlBulkCopyColumnMapping("Salesperson", "Salesperson");
                    bulkCopy.ColumnMappings.Add(colSalesperson);
                    SqlBulkCopyColumnMapping colJobID = new SqlBulkCopyColumnMapping("JobID", "JobID");
                    bulkCopy.ColumnMappings.Add(colJobID);
                    SqlBulkCopyColumnMapping colInvNum = new SqlBulkCopyColumnMapping("InvNum", "InvNum");
                    bulkCopy.ColumnMappings.Add(colInvNum);
                    SqlBulkCopyColumnMapping colJobNumber = new SqlBulkCopyColumnMapping("JobNumber", "JobNumber");
                    bulkCopy.ColumnMappings.Add(colJobNumber);
                    SqlBulkCopyColumnMapping colShipToName = new SqlBulkCopyColumnMapping("ShipToName", "ShipToName");
                    bulkCopy.ColumnMappings.Add(colShipToName);
                    SqlBulkCopyColumnMapping colShipToAddress = new SqlBulkCopyColumnMapping("ShipToAddress", "ShipToAddress");
                    bulkCopy.ColumnMappings.Add(colShipToAddress);
                    SqlBulkCopyColumnMapping colShipToCity = new SqlBulkCopyColumnMapping("ShipToCity", "ShipToCity");
                    bulkCopy.ColumnMappings.Add(colShipToCity);
                    SqlBulkCopyColumnMapping colSchDate = new SqlBulkCopyColumnMapping("SchDate", "SchDate");
                    bulkCopy.ColumnMappings.Add(colSchDate);
                    SqlBulkCopyColumnMapping colDateDOW = new SqlBulkCopyColumnMapping("DateDOW", "DateDOW");
                    bulkCopy.ColumnMappings.Add(colDateDOW);
                    SqlBulkCopyColumnMapping colNote = new SqlBulkCopyColumnMapping("Note", "Note");
                    bulkCopy.ColumnMappings.Add(colNote);
                    SqlBulkCopyColumnMapping colStatus = new SqlBulkCopyColumnMapping("Status", "Status");
                    bulkCopy.ColumnMappings.Add(colStatus);
                    SqlBulkCopyColumnMapping colQty = new SqlBulkCopyColumnMapping("Qty", "Qty");
                    bulkCopy.ColumnMappings.Add(colQty);
                    SqlBulkCopyColumnMapping colStartDate = new SqlBulkCopyColumnMapping("StartDate", "StartDate");
                    bulkCopy.ColumnMappings.Add(colStartDate);
                    SqlBulkCopyColumnMapping colEndDate = new SqlBulkCopyColumnMapping("EndDate", "EndDate");
                    bulkCopy.ColumnMappings.Add(colEndDate);
                    SqlBulkCopyColumnMapping colTimeSlot = new SqlBulkCopyColumnMapping("TimeSlot", "TimeSlot");
                    bulkCopy.ColumnMappings.Add(colTimeSlot);
                    SqlBulkCopyColumnMapping colLineStyle = new SqlBulkCopyColumnMapping("LineStyle", "LineStyle");
                    bulkCopy.ColumnMappings.Add(colLineStyle);
                    SqlBulkCopyColumnMapping colLineStatus = new SqlBulkCopyColumnMapping("LineStatus", "LineStatus");
                    bulkCopy.ColumnMappings.Add(colLineStatus);
                    SqlBulkCopyColumnMapping colContacts = new SqlBulkCopyColumnMapping("Contacts", "Contacts");
                    bulkCopy.ColumnMappings.Add(colContacts);
                    SqlBulkCopyColumnMapping colTrackA = new SqlBulkCopyColumnMapping("TrackA", "TrackA");
                    bulkCopy.ColumnMappings.Add(colTrackA);
                    SqlBulkCopyColumnMapping colTrackB = new SqlBulkCopyColumnMapping("TrackB", "TrackB");
                    bulkCopy.ColumnMappings.Add(colTrackB);

                    // Success and failure both come back as text, and a table name can be told
                    // from an error message because it starts with "##".
                    try
                    {
                       // write the data in the inTable
                       bulkCopy.WriteToServer(inTable);
                    }
                    catch (Exception ex)
                    {
                        // this handles the case where the records are rejected;
                        // the error message is returned instead of the table name

                        retval = ex.Message;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Builds an in-memory table whose column names match the bulk-copy mappings. JobID,
        /// SchDate, StartDate and EndDate are int, and every other column is string.
        /// </summary>
        private static System.Data.DataTable LoadDataTable(List<Zenlavo.JsonModel.GridDataSources.JobSummaryDataRowJsonModel_Clarion> inRecords)
        {
            System.Data.DataTable outTable = new System.Data.DataTable();
            outTable.Columns.Add(new System.Data.DataColumn("StoreHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("DepotHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("CrewHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("JobTypeHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("CustomerHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("SalespersonHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("DateHeader", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("PageBreak", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Store", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Depot", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Crew", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("PrimaryJobType", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Warehouse", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Customer", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Salesperson", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("JobID", typeof(int)));
            outTable.Columns.Add(new System.Data.DataColumn("InvNum", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("JobNumber", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("ShipToName", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("ShipToAddress", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("ShipToCity", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("SchDate", typeof(int)));
            outTable.Columns.Add(new System.Data.DataColumn("DateDOW", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Note", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Status", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Qty", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("StartDate", typeof(int)));
            outTable.Columns.Add(new System.Data.DataColumn("EndDate", typeof(int)));
            outTable.Columns.Add(new System.Data.DataColumn("TimeSlot", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("LineStyle", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("LineStatus", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("Contacts", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("TrackA", typeof(string)));
            outTable.Columns.Add(new System.Data.DataColumn("TrackB", typeof(string)));


            // Adds one DataRow per record, in input order. Every string property must be non-null,
            // since Length is read before Substring.
            foreach (Zenlavo.JsonModel.GridDataSources.JobSummaryDataRowJsonModel_Clarion tableRow in inRecords)
            {
                System.Data.DataRow newRow =  outTable.NewRow();
                // Each string is cut to its column width with Substring(0, Math.Min(length,
                // width)). A 95-character StoreHeader keeps its first 50 characters, while a
                // 12-character one is kept whole. This stops the bulk copy from rejecting values
                // longer than their varchar columns.
                newRow["StoreHeader"] = tableRow.StoreHeader.Substring(0, Math.Min(tableRow.StoreHeader.Length, 50));
                newRow["DepotHeader"] = tableRow.DepotHeader.Substring(0, Math.Min(tableRow.DepotHeader.Length, 50));
                newRow["CrewHeader"] = tableRow.CrewHeader.Substring(0, Math.Min(tableRow.CrewHeader.Length, 50));
                newRow["JobTypeHeader"] =  tableRow.JobTypeHeader.Substring(0, Math.Min(tableRow.JobTypeHeader.Length, 50));
                newRow["CustomerHeader"] = tableRow.CustomerHeader.Substring(0, Math.Min(tableRow.CustomerHeader.Length, 50));
                newRow["SalespersonHeader"] = tableRow.SalespersonHeader.Substring(0, Math.Min(tableRow.SalespersonHeader.Length, 50));
                newRow["DateHeader"] = tableRow.DateHeader.Substring(0, Math.Min(tableRow.DateHeader.Length, 30));
                newRow["PageBreak"] = tableRow.PageBreak.Substring(0, Math.Min(tableRow.PageBreak.Length, 30));
                newRow["Store"] = tableRow.Store.Substring(0, Math.Min(tableRow.Store.Length, 40));
                newRow["Depot"] = tableRow.Depot.Substring(0, Math.Min(tableRow.Depot.Length, 40));
                newRow["Crew"] = tableRow.Crew.Substring(0, Math.Min(tableRow.Crew.Length, 30));
                newRow["PrimaryJobType"] = tableRow.PrimaryJobType.Substring(0, Math.Min(tableRow.PrimaryJobType.Length, 30));
                newRow["Warehouse"] = tableRow.Warehouse.Substring(0, Math.Min(tableRow.Warehouse.Length, 30));
                // Customer is cut at 80 to match its Varchar(80), and ShipToAddress below at 65.
                newRow["Customer"] = tableRow.Customer.Substring(0, Math.Min(tableRow.Customer.Length, 80));
                newRow["Salesperson"] = tableRow.Salesperson.Substring(0, Math.Min(tableRow.Salesperson.Length, 30));
                // Integer columns are copied unchanged, with no truncation.
                newRow["JobID"] = tableRow.JobID;
                newRow["InvNum"] = tableRow.InvNum.Substring(0, Math.Min(tableRow.InvNum.Length, 20));
                newRow["JobNumber"] = tableRow.JobNumber.Substring(0, Math.Min(tableRow.JobNumber.Length, 30));
                newRow["ShipToName"] = tableRow.ShipToName.Substring(0, Math.Min(tableRow.ShipToName.Length, 30));
                newRow["ShipToAddress"] = tableRow.ShipToAddress.Substring(0, Math.Min(tableRow.ShipToAddress.Length, 65));
                newRow["ShipToCity"] = tableRow.ShipToCity.Substring(0, Math.Min(tableRow.ShipToCity.Length, 50));

                newRow["SchDate"] = tableRow.SchDate;

                newRow["DateDOW"] = tableRow.DateDOW.Substring(0, Math.Min(tableRow.DateDOW.Length, 30));
                // Note and Contacts have the widest limits, 2000 and 1000, matching their Varchar
                // sizes.
                newRow["Note"] = tableRow.Note.Substring(0, Math.Min(tableRow.Note.Length, 2000));
                newRow["Status"] = tableRow.Status.Substring(0, Math.Min(tableRow.Status.Length, 30));
                newRow["Qty"] = tableRow.Qty.Substring(0, Math.Min(tableRow.Qty.Length, 50));

                newRow["StartDate"] = tableRow.StartDate;
                newRow["EndDate"] = tableRow.EndDate;

                newRow["TimeSlot"] = tableRow.TimeSlot.Substring(0, Math.Min(tableRow.TimeSlot.Length, 30));
                newRow["LineStyle"] = tableRow.LineStyle.Substring(0, Math.Min(tableRow.LineStyle.Length, 80));
                newRow["LineStatus"] = tableRow.LineStatus.Substring(0, Math.Min(tableRow.LineStatus.Length, 30));
                newRow["Contacts"] = tableRow.Contacts.Substring(0, Math.Min(tableRow.Contacts.Length, 1000));
                newRow["TrackA"] = tableRow.TrackA.Substring(0, Math.Min(tableRow.TrackA.Length, 30));
                newRow["TrackB"] = tableRow.TrackB.Substring(0, Math.Min(tableRow.TrackB.Length, 30));

                outTable.Rows.Add(newRow);
            }

            return outTable;
        }

    }

    /// <summary>
    /// The request shape read by JobSummaryClarion. The empty constructor means members missing
    /// from the JSON keep their defaults: Filter null, flags false, WhichReport 0.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class JobSummaryParametersJsonModel
    {
        [Newtonsoft.Json.JsonConstructor]
        public JobSummaryParametersJsonModel()
        {

        }
        /// <summary>
        /// 0 selects the detail report, and no other value produces output.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int WhichReport { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool IncludeContact { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool IncludeNote { get; set; }
        /// <summary>
        /// SQL condition text written with aliases A and B, which JobSummaryClarion rewrites to the
        /// temporary table names before use.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string Filter { get; set; }
    }

}
