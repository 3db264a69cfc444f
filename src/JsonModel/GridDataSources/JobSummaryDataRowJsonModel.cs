/*
 * Carries one job summary grid row to JSON and back. The public constructor first runs the private
 * parameterless one, which Json.NET also uses through JsonConstructor, so every string starts
 * empty and every number at zero before the row's values are copied over. The three schedule dates
 * go through ZenlavoDateConverter, while the other properties use Json.NET's default handling.
 */
using Newtonsoft.Json;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// There is no JsonObject attribute. Each property is opted in with JsonProperty, though
    /// Json.NET's default would already serialize public properties.
    /// </summary>
    public class JobSummaryDataRowJsonModel
    {
        [JsonProperty]
        public int JobID { get; set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string StoreName { get; set; }
        [JsonProperty]
        public string DepotName { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public string PrimaryCrewName { get; set; }
        [JsonProperty]
        public string SecondaryCrewName { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public string JobName { get; set; }
        [JsonProperty]
        public string JobAddress1 { get; set; }
        [JsonProperty]
        public string JobAddress2 { get; set; }
        [JsonProperty]
        public string JobCity { get; set; }
        [JsonProperty]
        public string JobState { get; set; }
        [JsonProperty]
        public string JobZip { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        [JsonProperty]
        public string WarehousePrep { get; set; }
        [JsonProperty]
        public string Salesperson { get; set; }
        [JsonProperty]
        public string JobStatus { get; set; }
        /// <summary>
        /// Stored as a byte, as is TimeID below, so the value can only be 0 to 255; a JSON number
        /// outside that range cannot be read into it.
        /// </summary>
        [JsonProperty]
        public byte JobStatusID { get; set; }
        [JsonProperty]
        public string TimeSlot { get; set; }
        [JsonProperty]
        public byte TimeID { get; set; }
        [JsonProperty]
        public string Track1Description { get; set; }
        [JsonProperty]
        public string Track2Description { get; set; }
        /// <summary>
        /// JobStartDate, JobCompleteDate and InstallDate share ZenlavoDateConverter for reading and
        /// writing. They start at null in the parameterless constructor and keep the source value,
        /// null included, in the row constructor.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date JobStartDate { get; set; }
        [JsonProperty, JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date JobCompleteDate { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty, JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date InstallDate { get; set; }
        [JsonProperty]
        public string DayofWeek { get; set; }
        [JsonProperty]
        public double PrimaryQty { get; set; }
        [JsonProperty]
        public string PrimaryUnitCode { get; set; }
        [JsonProperty]
        public string PrimaryMaterialType { get; set; }
        [JsonProperty]
        public string PrimaryStyle { get; set; }
        [JsonProperty]
        public string PrimaryLineStatus { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Being private, this cannot be called by outside code to build an empty row, but
        /// JsonConstructor lets Json.NET call it during deserialization. Json.NET then fills the
        /// properties present in the JSON and leaves the rest at these defaults.
        /// </summary>
        [JsonConstructor]
        private JobSummaryDataRowJsonModel()
        {
            JobID = 0;
            Store = 0;
            StoreName = "";
            DepotName = "";
            InvoiceNumber = "";
            PrimaryCrewName = "";
            SecondaryCrewName = "";
            CustomerName = "";
            JobName = "";
            JobAddress1 = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            JobNumber = "";
            WarehousePrep = "";
            Salesperson = "";
            JobStatus = "";
            JobStatusID = 0;
            TimeSlot = "";
            TimeID = 0;
            Track1Description = "";
            Track2Description = "";
            JobStartDate = null;
            JobCompleteDate = null;
            Note = "";
            InstallDate = null;
            DayofWeek = "";
            PrimaryQty = 0;
            PrimaryUnitCode = "";
            PrimaryMaterialType = "";
            PrimaryStyle = "";
            PrimaryLineStatus = "";
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Because this chains to this(), a null dataRow still yields an object with empty strings,
        /// zeros and null dates instead of null strings.
        /// </summary>
        public JobSummaryDataRowJsonModel(JobSummaryDataRow dataRow) : this()
        {
            if (dataRow != null)
            {
                // Values are copied straight across with no conversion, so a null string in the
                // source replaces the empty-string default with null.
                JobID = dataRow.JobID;
                Store = dataRow.Store;
                StoreName = dataRow.StoreName;
                DepotName = dataRow.DepotName;
                InvoiceNumber = dataRow.InvoiceNumber;
                PrimaryCrewName = dataRow.PrimaryCrewName;
                SecondaryCrewName = dataRow.SecondaryCrewName;
                CustomerName = dataRow.CustomerName;
                JobName = dataRow.JobName;
                JobAddress1 = dataRow.JobAddress1;
                JobAddress2 = dataRow.JobAddress2;
                JobCity = dataRow.JobCity;
                JobState = dataRow.JobState;
                JobZip = dataRow.JobZip;
                JobNumber = dataRow.JobNumber;
                WarehousePrep = dataRow.WarehousePrep;
                Salesperson = dataRow.Salesperson;
                JobStatus = dataRow.JobStatus;
                JobStatusID = dataRow.JobStatusID;
                TimeSlot = dataRow.TimeSlot;
                TimeID = dataRow.TimeID;
                Track1Description = dataRow.Track1Description;
                Track2Description = dataRow.Track2Description;
                JobStartDate = dataRow.JobStartDate;
                JobCompleteDate = dataRow.JobCompleteDate;
                Note = dataRow.Note;
                InstallDate = dataRow.InstallDate;
                DayofWeek = dataRow.DayofWeek;
                // PrimaryQty is copied as stored, with no unit conversion, unlike the inventory
                // quantities that are converted per product code.
                PrimaryQty = dataRow.PrimaryQty;
                PrimaryUnitCode = dataRow.PrimaryUnitCode;
                PrimaryMaterialType = dataRow.PrimaryMaterialType;
                PrimaryStyle = dataRow.PrimaryStyle;
                PrimaryLineStatus = dataRow.PrimaryLineStatus;
                StoreCaptionLong = dataRow.StoreCaptionLong;
                StoreCaptionShort = dataRow.StoreCaptionShort;
            }
        }

        public JobSummaryDataRow GetModel() 
        {
            return new JobSummaryDataRow();
        }
    }
}
