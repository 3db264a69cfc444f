using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common {
    /// <summary>
    /// Data-transfer record for one barcode master entry, keyed by the integer ZENLAVOBarcode. UPC
    /// is a separate string and takes no part in equality or lookup.
    /// </summary>
    [JsonObject]
    public class InventoryBarcodeMasterJsonModel {
        /// <summary>
        /// Unlike the audit fields and UPC, Store and the descriptive strings default to null. JSON
        /// that omits them deserializes to null, not to an empty string.
        /// </summary>
        [JsonConstructor]
        private InventoryBarcodeMasterJsonModel() {
            this.ZENLAVOBarcode = 0;
            // Store is a nullable int, so a missing store stays distinguishable from store 0.
            this.Store = null;
            this.Pr_Code = null;
            this.Item_Num = null;
            this.Style = null;
            this.Color = null;
            this.RunLot = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.UPC = "";
        }

        /// <summary>
        /// A null record leaves the defaults, with ZENLAVOBarcode 0 and the descriptive fields
        /// null.
        /// </summary>
        public InventoryBarcodeMasterJsonModel(Zenlavo.Model.Common.InventoryBarcodeMaster inventorybarcodemaster) : this() {
            if(inventorybarcodemaster != null) { 
                this.ZENLAVOBarcode = inventorybarcodemaster.ZENLAVOBarcode;
                this.Store = inventorybarcodemaster.Store;
                this.Pr_Code = inventorybarcodemaster.Pr_Code;
                this.Item_Num = inventorybarcodemaster.Item_Num;
                this.Style = inventorybarcodemaster.Style;
                this.Color = inventorybarcodemaster.Color;
                this.RunLot = inventorybarcodemaster.RunLot;
                this.InsertedBy = inventorybarcodemaster.InsertedBy;
                this.InsertedDateTime = inventorybarcodemaster.InsertedDateTime;
                this.LastChangedBy = inventorybarcodemaster.LastChangedBy;
                this.LastChangedDateTime = inventorybarcodemaster.LastChangedDateTime;
                this.UPC = inventorybarcodemaster.UPC;
            }
        }

        [JsonProperty]
        public int ZENLAVOBarcode { get; set; }

        [JsonProperty]
        public int? Store { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public string Item_Num { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string RunLot { get; set; }

        /// <summary>
        /// The user that created the record.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The date/time the record was created.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// The user that updated the record.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// The date/time the record was updated.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string UPC { get; set; }

        /// <summary>
        /// Reuses the stored entry with ZENLAVOBarcode when Get returns one, and creates a new
        /// record otherwise. All fields are overwritten, so any null field sent here also becomes
        /// null on the stored entry.
        /// </summary>
        public Zenlavo.Model.Common.InventoryBarcodeMaster GenerateModel() {
            Zenlavo.Model.Common.InventoryBarcodeMaster inventorybarcodemaster = Zenlavo.Model.Common.InventoryBarcodeMaster.Get(this.ZENLAVOBarcode);
            if(inventorybarcodemaster == null) { 
                inventorybarcodemaster = new Zenlavo.Model.Common.InventoryBarcodeMaster();
            }
            inventorybarcodemaster.ZENLAVOBarcode = this.ZENLAVOBarcode;
            inventorybarcodemaster.Store = this.Store;
            inventorybarcodemaster.Pr_Code = this.Pr_Code;
            inventorybarcodemaster.Item_Num = this.Item_Num;
            inventorybarcodemaster.Style = this.Style;
            inventorybarcodemaster.Color = this.Color;
            inventorybarcodemaster.RunLot = this.RunLot;
            inventorybarcodemaster.InsertedBy = this.InsertedBy;
            inventorybarcodemaster.InsertedDateTime = this.InsertedDateTime;
            inventorybarcodemaster.LastChangedBy = this.LastChangedBy;
            inventorybarcodemaster.LastChangedDateTime = this.LastChangedDateTime;
            inventorybarcodemaster.UPC = this.UPC;
            return inventorybarcodemaster;
        }

        public override string ToString() {
            return "InventoryBarcodeMasterJsonModel";
        }

        /// <summary>
        /// Compares ZENLAVOBarcode only. Entries with the same UPC but different barcodes are not
        /// equal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is InventoryBarcodeMasterJsonModel && ((InventoryBarcodeMasterJsonModel)obj).ZENLAVOBarcode == this.ZENLAVOBarcode;
        }

        /// <summary>
        /// Matches Equals. The barcode must not change while the instance is a hash key.
        /// </summary>
        public override int GetHashCode() {
            return this.ZENLAVOBarcode.GetHashCode();
        }

        /// <summary>
        /// A null input gives an empty list. Null entries become default records.
        /// </summary>
        public static List<InventoryBarcodeMasterJsonModel> ToJsonModel(List<Zenlavo.Model.Common.InventoryBarcodeMaster> models) {
            List<InventoryBarcodeMasterJsonModel> json = new List<InventoryBarcodeMasterJsonModel>();
            if(models != null) {
                foreach(var model in models) {
                    json.Add(new InventoryBarcodeMasterJsonModel(model));
                }
            }
            return json;
        }
    }
}
