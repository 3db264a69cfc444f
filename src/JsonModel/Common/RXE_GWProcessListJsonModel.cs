/*
 * Maps one process-list record between Zenlavo.Model.Common.RXE_GWProcessList and JSON, covering
 * twenty fields that include two counters, a byte-sized Processed value, a Delta flag and six
 * nullable timestamps. A domain object becomes a JSON model through the public constructor, or
 * many at once through ToJsonModel. JSON becomes a JSON model through Json.NET, which uses the
 * private constructor and then the setters. GenerateModel carries the values back onto a domain
 * object found by SeqNum or newly made, and SeqNum alone decides equality and the hash code.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every property carries [JsonProperty] without a name, so the JSON keys are exactly the
    /// property names, for example ImportCompleteDT, and renaming a property changes the serialized
    /// form.
    /// </summary>
    [JsonObject]
    public class RXE_GWProcessListJsonModel
    {

        /// <summary>
        /// Json.NET runs this before applying the JSON, so any absent member keeps the value set
        /// here. Processed, the counts and the sequence numbers start at 0, Delta at false, the
        /// strings empty and all six dates null.
        /// </summary>
        [JsonConstructor]
        private RXE_GWProcessListJsonModel()
        {
            this.SeqNum = 0;
            this.PackageNumber = @"";
            this.PackageName = @"";
            this.PkgSettingsSeqNum = 0;
            this.FilePath = @"";
            this.Processed = 0;
            this.Status = @"";
            this.ProcessCount = 0;
            this.TotalCount = 0;
            this.Delta = false;
            this.DLStartDT = null;
            this.DLCompleteDT = null;
            this.ImportCompleteDT = null;
            this.GWFileName = @"";
            this.GuidSeqNum = 0;
            this.ImportStartDT = null;
            this.InsertedBy = @"";
            this.InsertedDateTime = null;
            this.LastChangedBy = @"";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// A null argument leaves the defaults from this() in place. Otherwise each field is copied
        /// unchanged, so null strings and null dates on the domain object carry over.
        /// </summary>
        public RXE_GWProcessListJsonModel(Zenlavo.Model.Common.RXE_GWProcessList rxe_gwprocesslist) : this()
        {
            if (rxe_gwprocesslist != null)
            {
                this.SeqNum = rxe_gwprocesslist.SeqNum;
                this.PackageNumber = rxe_gwprocesslist.PackageNumber;
                this.PackageName = rxe_gwprocesslist.PackageName;
                this.PkgSettingsSeqNum = rxe_gwprocesslist.PkgSettingsSeqNum;
                this.FilePath = rxe_gwprocesslist.FilePath;
                this.Processed = rxe_gwprocesslist.Processed;
                this.Status = rxe_gwprocesslist.Status;
                this.ProcessCount = rxe_gwprocesslist.ProcessCount;
                this.TotalCount = rxe_gwprocesslist.TotalCount;
                this.Delta = rxe_gwprocesslist.Delta;
                this.DLStartDT = rxe_gwprocesslist.DLStartDT;
                this.DLCompleteDT = rxe_gwprocesslist.DLCompleteDT;
                this.ImportCompleteDT = rxe_gwprocesslist.ImportCompleteDT;
                this.GWFileName = rxe_gwprocesslist.GWFileName;
                this.GuidSeqNum = rxe_gwprocesslist.GuidSeqNum;
                this.ImportStartDT = rxe_gwprocesslist.ImportStartDT;
                this.InsertedBy = rxe_gwprocesslist.InsertedBy;
                this.InsertedDateTime = rxe_gwprocesslist.InsertedDateTime;
                this.LastChangedBy = rxe_gwprocesslist.LastChangedBy;
                this.LastChangedDateTime = rxe_gwprocesslist.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PackageNumber { get; set; }

        [JsonProperty]
        public string PackageName { get; set; }

        [JsonProperty]
        public int PkgSettingsSeqNum { get; set; }

        [JsonProperty]
        public string FilePath { get; set; }

        /// <summary>
        /// Held as a byte, so only 0 through 255 fit here, unlike the int counters beside it.
        /// </summary>
        [JsonProperty]
        public byte Processed { get; set; }

        [JsonProperty]
        public string Status { get; set; }

        [JsonProperty]
        public int ProcessCount { get; set; }

        [JsonProperty]
        public int TotalCount { get; set; }

        [JsonProperty]
        public bool Delta { get; set; }

        [JsonProperty]
        public DateTime? DLStartDT { get; set; }

        [JsonProperty]
        public DateTime? DLCompleteDT { get; set; }

        [JsonProperty]
        public DateTime? ImportCompleteDT { get; set; }

        [JsonProperty]
        public string GWFileName { get; set; }

        [JsonProperty]
        public int GuidSeqNum { get; set; }

        [JsonProperty]
        public DateTime? ImportStartDT { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.RXE_GWProcessList GenerateModel()
        {
            Zenlavo.Model.Common.RXE_GWProcessList rxe_gwprocesslist = Zenlavo.Model.Common.RXE_GWProcessList.Get(@SeqNum);
            if (rxe_gwprocesslist == null)
            {
                rxe_gwprocesslist = new Zenlavo.Model.Common.RXE_GWProcessList();
            }
            rxe_gwprocesslist.SeqNum = SeqNum;
            rxe_gwprocesslist.PackageNumber = PackageNumber;
            rxe_gwprocesslist.PackageName = PackageName;
            rxe_gwprocesslist.PkgSettingsSeqNum = PkgSettingsSeqNum;
            rxe_gwprocesslist.FilePath = FilePath;
            rxe_gwprocesslist.Processed = Processed;
            rxe_gwprocesslist.Status = Status;
            rxe_gwprocesslist.ProcessCount = ProcessCount;
            rxe_gwprocesslist.TotalCount = TotalCount;
            rxe_gwprocesslist.Delta = Delta;
            rxe_gwprocesslist.DLStartDT = DLStartDT;
            rxe_gwprocesslist.DLCompleteDT = DLCompleteDT;
            rxe_gwprocesslist.ImportCompleteDT = ImportCompleteDT;
            rxe_gwprocesslist.GWFileName = GWFileName;
            rxe_gwprocesslist.GuidSeqNum = GuidSeqNum;
            rxe_gwprocesslist.ImportStartDT = ImportStartDT;
            rxe_gwprocesslist.InsertedBy = InsertedBy;
            rxe_gwprocesslist.InsertedDateTime = InsertedDateTime;
            rxe_gwprocesslist.LastChangedBy = LastChangedBy;
            rxe_gwprocesslist.LastChangedDateTime = LastChangedDateTime;

            return rxe_gwprocesslist;
        }


        public override string ToString()
        {
            return "RXE_GWProcessListJsonModel";
        }

        /// <summary>
        /// Equality ignores every field but SeqNum, so a model with a changed Status or changed
        /// counts still equals an older one with the same SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {

            return obj != null && obj is RXE_GWProcessListJsonModel && ((RXE_GWProcessListJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Int32.GetHashCode returns the value itself, so SeqNum 42 hashes to 42. Hashing on the
        /// same field as Equals keeps these models consistent as dictionary keys or set members.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input. Otherwise it gives one entry per element in the
        /// same order, and a null element becomes a default-filled model.
        /// </summary>
        public static List<RXE_GWProcessListJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_GWProcessList> models)
        {
            List<RXE_GWProcessListJsonModel> result = new List<RXE_GWProcessListJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RXE_GWProcessListJsonModel(model));
                }
            }
            return result;
        }

    }
}
