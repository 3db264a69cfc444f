/*
 * Carries a BusyProcess record between JSON and the domain model, keyed by SeqNum. Domain records
 * go out through the public constructor or ToJsonModel. Incoming JSON passes through the private
 * constructor and then GenerateModel, which overwrites every field of the record Get finds for
 * SeqNum, or of a new one. Equality and hashing use SeqNum only.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common {

    [JsonObject]
    public class BusyProcessJsonModel {

        /// <summary>
        /// Runs before Newtonsoft.Json fills properties, so an omitted IsRunning stays false and an
        /// omitted LastRun stays null.
        /// </summary>
        [JsonConstructor]
        private BusyProcessJsonModel() {
            SeqNum = default(int);
            Hostname = "";
            AppName = "";
            ProcessName = "";
            NetAddress = "";
            IsRunning = default(bool);
            LastRun = default(System.DateTime?);
            InsertedBy = "";
            InsertedDateTime = default(System.DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(System.DateTime?);
        }

        public BusyProcessJsonModel(BusyProcess busyprocess) : this() {

            // With no source the instance keeps its defaults, SeqNum 0 and IsRunning false;
            // otherwise values are copied unchanged.
            if (busyprocess != null) {
                SeqNum = busyprocess.SeqNum;
                Hostname = busyprocess.Hostname;
                AppName = busyprocess.AppName;
                ProcessName = busyprocess.ProcessName;
                NetAddress = busyprocess.NetAddress;
                IsRunning = busyprocess.IsRunning;
                LastRun = busyprocess.LastRun;
                InsertedBy = busyprocess.InsertedBy;
                InsertedDateTime = busyprocess.InsertedDateTime;
                LastChangedBy = busyprocess.LastChangedBy;
                LastChangedDateTime = busyprocess.LastChangedDateTime;
            }
        }     

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Hostname { get; set; }
        [JsonProperty]
        public string AppName { get; set; }
        [JsonProperty]
        public string ProcessName { get; set; }
        [JsonProperty]
        public string NetAddress { get; set; }
        [JsonProperty]
        public bool IsRunning { get; set; }
        [JsonProperty]
        public System.DateTime? LastRun { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        public BusyProcess GenerateModel() {

            // An existing record found by SeqNum is reused and updated; a null result leads to a
            // new BusyProcess.
            BusyProcess model = BusyProcess.Get(SeqNum);

            if (model == null) {
                model = new BusyProcess();
            }

            model.SeqNum = SeqNum;
            model.Hostname = Hostname;
            model.AppName = AppName;
            model.ProcessName = ProcessName;
            model.NetAddress = NetAddress;
            // IsRunning and LastRun are taken as sent, so a JSON body lacking them sets the record
            // to IsRunning false with a null LastRun.
            model.IsRunning = IsRunning;
            model.LastRun = LastRun;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString() {
            return "BusyProcessJsonModel";
        }

        public override bool Equals(object obj) {
            // Two instances with the same SeqNum are equal even if their Hostname or IsRunning
            // differ.
            return (obj != null && obj is BusyProcessJsonModel && ((BusyProcessJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            // Uses the same key as Equals; SeqNum 5 hashes to 5.
            return SeqNum.GetHashCode();
        }

        public static List<BusyProcessJsonModel> ToJsonModel(List<BusyProcess> models) {
            List<BusyProcessJsonModel> jsonModels = new List<BusyProcessJsonModel>();
            // Null input gives an empty list rather than null.
            if (models != null) {
                foreach (BusyProcess model in models) {
                    jsonModels.Add(new BusyProcessJsonModel(model));
                }
            }
            return jsonModels;
        }

    }

}
