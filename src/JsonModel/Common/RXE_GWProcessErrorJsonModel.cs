/*
 * Moves one process-error record between the Zenlavo.Model.Common.RXE_GWProcessError domain object
 * and JSON. Going out, the public constructor copies all twelve fields off a domain object, and
 * ToJsonModel repeats that over a list. Coming in, Json.NET creates the object through the private
 * constructor and then sets the properties present in the JSON. GenerateModel turns the result
 * back into a domain object keyed by SeqNum, and equality and hashing also rest on SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_GWProcessErrorJsonModel
    {

        /// <summary>
        /// Json.NET calls this parameterless constructor and then sets only the properties present
        /// in the JSON, so any missing member keeps these defaults: empty strings, null dates, zero
        /// numbers and false.
        /// </summary>
        [JsonConstructor]
        private RXE_GWProcessErrorJsonModel()
        {
            this.SeqNum = 0;
            this.PackageNumber = @"";
            this.Process_DateTime = null;
            this.Location = @"";
            this.Details = @"";
            this.JobNumber = @"";
            this.ReportToCCA = false;
            this.ProcessListSeqNum = 0;
            this.InsertedBy = @"";
            this.InsertedDateTime = null;
            this.LastChangedBy = @"";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chaining to this() first means a null argument still gives an object full of defaults,
        /// with SeqNum 0. Values are copied as they are, so a null string on the domain object
        /// replaces the empty-string default.
        /// </summary>
        public RXE_GWProcessErrorJsonModel(Zenlavo.Model.Common.RXE_GWProcessError rxe_gwprocesserror) : this()
        {
            if (rxe_gwprocesserror != null)
            {
                this.SeqNum = rxe_gwprocesserror.SeqNum;
                this.PackageNumber = rxe_gwprocesserror.PackageNumber;
                this.Process_DateTime = rxe_gwprocesserror.Process_DateTime;
                this.Location = rxe_gwprocesserror.Location;
                this.Details = rxe_gwprocesserror.Details;
                this.JobNumber = rxe_gwprocesserror.JobNumber;
                this.ReportToCCA = rxe_gwprocesserror.ReportToCCA;
                this.ProcessListSeqNum = rxe_gwprocesserror.ProcessListSeqNum;
                this.InsertedBy = rxe_gwprocesserror.InsertedBy;
                this.InsertedDateTime = rxe_gwprocesserror.InsertedDateTime;
                this.LastChangedBy = rxe_gwprocesserror.LastChangedBy;
                this.LastChangedDateTime = rxe_gwprocesserror.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PackageNumber { get; set; }

        [JsonProperty]
        public DateTime? Process_DateTime { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        [JsonProperty]
        public string Details { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        [JsonProperty]
        public bool ReportToCCA { get; set; }

        [JsonProperty]
        public int ProcessListSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Fetches the object for SeqNum and builds a new one when Get returns null. Either way all
        /// twelve fields, SeqNum included, are then overwritten from this model, so a value left
        /// null or empty in the JSON replaces what the fetched object held. The object is only
        /// returned here, with no further call on it.
        /// </summary>
        public Zenlavo.Model.Common.RXE_GWProcessError GenerateModel()
        {
            Zenlavo.Model.Common.RXE_GWProcessError rxe_gwprocesserror = Zenlavo.Model.Common.RXE_GWProcessError.Get(@SeqNum);
            if (rxe_gwprocesserror == null)
            {
                rxe_gwprocesserror = new Zenlavo.Model.Common.RXE_GWProcessError();
            }
            rxe_gwprocesserror.SeqNum = SeqNum;
            rxe_gwprocesserror.PackageNumber = PackageNumber;
            rxe_gwprocesserror.Process_DateTime = Process_DateTime;
            rxe_gwprocesserror.Location = Location;
            rxe_gwprocesserror.Details = Details;
            rxe_gwprocesserror.JobNumber = JobNumber;
            rxe_gwprocesserror.ReportToCCA = ReportToCCA;
            rxe_gwprocesserror.ProcessListSeqNum = ProcessListSeqNum;
            rxe_gwprocesserror.InsertedBy = InsertedBy;
            rxe_gwprocesserror.InsertedDateTime = InsertedDateTime;
            rxe_gwprocesserror.LastChangedBy = LastChangedBy;
            rxe_gwprocesserror.LastChangedDateTime = LastChangedDateTime;

            return rxe_gwprocesserror;
        }


        public override string ToString()
        {
            return "RXE_GWProcessErrorJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two models built from null domain objects both have SeqNum 0
        /// and count as equal even if their other fields are later set differently.
        /// </summary>
        public override bool Equals(object obj)
        {

            return obj != null && obj is RXE_GWProcessErrorJsonModel && ((RXE_GWProcessErrorJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, never null. Otherwise the output keeps the input's
        /// order and count, and a null element becomes a default-filled entry.
        /// </summary>
        public static List<RXE_GWProcessErrorJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_GWProcessError> models)
        {
            List<RXE_GWProcessErrorJsonModel> result = new List<RXE_GWProcessErrorJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RXE_GWProcessErrorJsonModel(model));
                }
            }
            return result;
        }

    }
}
