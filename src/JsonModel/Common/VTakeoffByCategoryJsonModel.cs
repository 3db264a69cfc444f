/*
 * Maps a VTakeoffByCategory record to and from a flat object that Newtonsoft.Json can serialize,
 * with one JSON property per field. Deserialization goes through the private constructor, which
 * fills every property with a default before any incoming values are applied. The public
 * constructor chains to that constructor and then copies each field from a model. GenerateModel
 * works in the other direction: it fetches a model by TakeCatID, or creates one when the fetch
 * gives null, and then overwrites every field from this object. ToJsonModel converts whole lists,
 * and equality and hashing depend on TakeCatID alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using System.Data.SqlClient;


namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents user-friendly JSON record
    /// </summary>
    [JsonObject()]
    public class VTakeoffByCategoryJsonModel
    {
        #region Constructor(s)
        /// <summary>
        /// The JsonConstructor attribute lets Newtonsoft.Json call this private constructor while
        /// deserializing. Any property missing from the incoming JSON therefore keeps the default
        /// set here rather than the bare type default. For strings, a missing Area stays "" instead
        /// of null.
        /// </summary>
        [JsonConstructor]
        private VTakeoffByCategoryJsonModel()
        {
            // Ids start at 0. A JSON body with no TakeCatID reaches GenerateModel with 0, and that
            // 0 is passed unchanged to VTakeoffByCategory.Get.
            this.TakeCatID = 0;
            this.TakeoffID = 0;
            this.PlanID = 0;
            this.Area = "";
            this.StandardFloor = "";
            this.ProjectID = 0;
            this.ProductCategoryID = 0;
            this.Print = false;
            // Every FBA value starts at 0.0, so an FBA key left out of the JSON reads as zero
            // rather than failing deserialization.
            this.FBASTD = 0.0;
            this.FBAA = 0.0;
            this.FBA1 = 0.0;
            this.FBA2 = 0.0;
            this.FBA3 = 0.0;
            this.FBA4 = 0.0;
            this.FBA5 = 0.0;
            this.FBA6 = 0.0;
            this.FBA7 = 0.0;
            this.FBA8 = 0.0;
            this.FBA9 = 0.0;
            this.FBA10 = 0.0;
            this.FBA11 = 0.0;
            this.FBA12 = 0.0;
            this.FBA13 = 0.0;
            this.FBA14 = 0.0;
            this.FBA15 = 0.0;
            this.FBA16 = 0.0;
            this.FBA17 = 0.0;
            this.FBA18 = 0.0;
            this.FBA19 = 0.0;
            this.FBA20 = 0.0;
            this.FBA21 = 0.0;
            this.FBA22 = 0.0;
            this.FBA23 = 0.0;
            this.FBA24 = 0.0;
            this.FBA25 = 0.0;
            this.FBA26 = 0.0;
            this.FBA27 = 0.0;
            this.FBA28 = 0.0;
            this.FBA29 = 0.0;
            this.FBA30 = 0.0;
            this.StdSCDescription = "";
            this.StdSCRFMSProductID = 0;
            this.StdPrivateStyle = "";
            this.StdProductCode = "";
            this.StdSCCost = 0.0;
            this.StdUseTax = 0.0;
            this.StdSCGP = 0.0;
            this.StdGrossSell = 0.0;
            this.StdSalesTax = 0.0;
            this.StdNetSell = 0.0;
            this.UpgSCDescription = "";
            this.UpgSCRFMSProductID = 0;
            this.UpgPrivateStyle = "";
            this.UpgProductCode = "";
            this.UpgSCCost = 0.0;
            this.UpgUseTax = 0.0;
            this.UpgSCGP = 0.0;
            this.UpgGrossSell = 0.0;
            this.UpgSalesTax = 0.0;
            this.UpgNetSell = 0.0;
            this.PrintDiag = false;
            this.FBADdctStd = false;
            this.PrintPattern1 = false;
            this.PrintPattern2 = false;
            this.PrintPattern3 = false;
            this.UnusedString = "";
            this.PrintPattern4 = false;
            this.PrintPattern1Diag = false;
            this.PrintPattern2Diag = false;
            this.PrintPattern3Diag = false;
            this.PrintPattern4Diag = false;
            this.InsertedBy = "";
            // Both timestamps are nullable and start as null. This keeps "not supplied" separate
            // from a real date, which would not be possible with DateTime.MinValue.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the private constructor first, so every property holds its default before
        /// copying begins. A null argument therefore yields an all-default object instead of
        /// throwing.
        /// </summary>
        public VTakeoffByCategoryJsonModel(VTakeoffByCategory vtakeoffbycategory)
            : this()
        {
            // With a null model the defaults from this() stay in place. That is how ToJsonModel
            // copes with null entries in a list.
            if (vtakeoffbycategory != null)
            {
                // Fields are copied one by one in declaration order. A field added to
                // VTakeoffByCategory must also be added here, in the private constructor and in
                // GenerateModel, or it will not round-trip.
                this.TakeCatID = vtakeoffbycategory.TakeCatID;
                this.TakeoffID = vtakeoffbycategory.TakeoffID;
                this.PlanID = vtakeoffbycategory.PlanID;
                // Strings from the model replace the "" defaults exactly as they are, so a null
                // Area in the model becomes null here too.
                this.Area = vtakeoffbycategory.Area;
                this.StandardFloor = vtakeoffbycategory.StandardFloor;
                this.ProjectID = vtakeoffbycategory.ProjectID;
                this.ProductCategoryID = vtakeoffbycategory.ProductCategoryID;
                this.Print = vtakeoffbycategory.Print;
                this.FBASTD = vtakeoffbycategory.FBASTD;
                this.FBAA = vtakeoffbycategory.FBAA;
                this.FBA1 = vtakeoffbycategory.FBA1;
                this.FBA2 = vtakeoffbycategory.FBA2;
                this.FBA3 = vtakeoffbycategory.FBA3;
                this.FBA4 = vtakeoffbycategory.FBA4;
                this.FBA5 = vtakeoffbycategory.FBA5;
                this.FBA6 = vtakeoffbycategory.FBA6;
                this.FBA7 = vtakeoffbycategory.FBA7;
                this.FBA8 = vtakeoffbycategory.FBA8;
                this.FBA9 = vtakeoffbycategory.FBA9;
                this.FBA10 = vtakeoffbycategory.FBA10;
                this.FBA11 = vtakeoffbycategory.FBA11;
                this.FBA12 = vtakeoffbycategory.FBA12;
                this.FBA13 = vtakeoffbycategory.FBA13;
                this.FBA14 = vtakeoffbycategory.FBA14;
                this.FBA15 = vtakeoffbycategory.FBA15;
                this.FBA16 = vtakeoffbycategory.FBA16;
                this.FBA17 = vtakeoffbycategory.FBA17;
                this.FBA18 = vtakeoffbycategory.FBA18;
                this.FBA19 = vtakeoffbycategory.FBA19;
                this.FBA20 = vtakeoffbycategory.FBA20;
                this.FBA21 = vtakeoffbycategory.FBA21;
                this.FBA22 = vtakeoffbycategory.FBA22;
                this.FBA23 = vtakeoffbycategory.FBA23;
                this.FBA24 = vtakeoffbycategory.FBA24;
                this.FBA25 = vtakeoffbycategory.FBA25;
                this.FBA26 = vtakeoffbycategory.FBA26;
                this.FBA27 = vtakeoffbycategory.FBA27;
                this.FBA28 = vtakeoffbycategory.FBA28;
                this.FBA29 = vtakeoffbycategory.FBA29;
                this.FBA30 = vtakeoffbycategory.FBA30;
                this.StdSCDescription = vtakeoffbycategory.StdSCDescription;
                this.StdSCRFMSProductID = vtakeoffbycategory.StdSCRFMSProductID;
                this.StdPrivateStyle = vtakeoffbycategory.StdPrivateStyle;
                this.StdProductCode = vtakeoffbycategory.StdProductCode;
                this.StdSCCost = vtakeoffbycategory.StdSCCost;
                this.StdUseTax = vtakeoffbycategory.StdUseTax;
                this.StdSCGP = vtakeoffbycategory.StdSCGP;
                this.StdGrossSell = vtakeoffbycategory.StdGrossSell;
                this.StdSalesTax = vtakeoffbycategory.StdSalesTax;
                this.StdNetSell = vtakeoffbycategory.StdNetSell;
                this.UpgSCDescription = vtakeoffbycategory.UpgSCDescription;
                this.UpgSCRFMSProductID = vtakeoffbycategory.UpgSCRFMSProductID;
                this.UpgPrivateStyle = vtakeoffbycategory.UpgPrivateStyle;
                this.UpgProductCode = vtakeoffbycategory.UpgProductCode;
                this.UpgSCCost = vtakeoffbycategory.UpgSCCost;
                this.UpgUseTax = vtakeoffbycategory.UpgUseTax;
                this.UpgSCGP = vtakeoffbycategory.UpgSCGP;
                this.UpgGrossSell = vtakeoffbycategory.UpgGrossSell;
                this.UpgSalesTax = vtakeoffbycategory.UpgSalesTax;
                this.UpgNetSell = vtakeoffbycategory.UpgNetSell;
                this.PrintDiag = vtakeoffbycategory.PrintDiag;
                this.FBADdctStd = vtakeoffbycategory.FBADdctStd;
                this.PrintPattern1 = vtakeoffbycategory.PrintPattern1;
                this.PrintPattern2 = vtakeoffbycategory.PrintPattern2;
                this.PrintPattern3 = vtakeoffbycategory.PrintPattern3;
                this.UnusedString = vtakeoffbycategory.UnusedString;
                this.PrintPattern4 = vtakeoffbycategory.PrintPattern4;
                this.PrintPattern1Diag = vtakeoffbycategory.PrintPattern1Diag;
                this.PrintPattern2Diag = vtakeoffbycategory.PrintPattern2Diag;
                this.PrintPattern3Diag = vtakeoffbycategory.PrintPattern3Diag;
                this.PrintPattern4Diag = vtakeoffbycategory.PrintPattern4Diag;
                this.InsertedBy = vtakeoffbycategory.InsertedBy;
                // Nullable timestamps are copied directly, so a model with no inserted time
                // serializes that property as JSON null.
                this.InsertedDateTime = vtakeoffbycategory.InsertedDateTime;
                this.LastChangedBy = vtakeoffbycategory.LastChangedBy;
                this.LastChangedDateTime = vtakeoffbycategory.LastChangedDateTime;
            }
        }
        #endregion


        #region Public Properties
/// <summary>
/// Each property carries JsonProperty with no name argument. The JSON key therefore follows the C#
/// property name unless the serializer settings rename it.
/// </summary>
[JsonProperty()]
public int TakeCatID { get; set; }
[JsonProperty()]
public int TakeoffID { get; set; }
[JsonProperty()]
public int PlanID { get; set; }
[JsonProperty()]
public string Area { get; set; }
[JsonProperty()]
public string StandardFloor { get; set; }
[JsonProperty()]
public int ProjectID { get; set; }
[JsonProperty()]
public int ProductCategoryID { get; set; }
[JsonProperty()]
public bool Print { get; set; }
/// <summary>
/// FBASTD, FBAA and FBA1 through FBA30 are all doubles, copied with no rounding or validation in
/// either direction.
/// </summary>
[JsonProperty()]
public double FBASTD { get; set; }
[JsonProperty()]
public double FBAA { get; set; }
[JsonProperty()]
public double FBA1 { get; set; }
[JsonProperty()]
public double FBA2 { get; set; }
[JsonProperty()]
public double FBA3 { get; set; }
[JsonProperty()]
public double FBA4 { get; set; }
[JsonProperty()]
public double FBA5 { get; set; }
[JsonProperty()]
public double FBA6 { get; set; }
[JsonProperty()]
public double FBA7 { get; set; }
[JsonProperty()]
public double FBA8 { get; set; }
[JsonProperty()]
public double FBA9 { get; set; }
[JsonProperty()]
public double FBA10 { get; set; }
[JsonProperty()]
public double FBA11 { get; set; }
[JsonProperty()]
public double FBA12 { get; set; }
[JsonProperty()]
public double FBA13 { get; set; }
[JsonProperty()]
public double FBA14 { get; set; }
[JsonProperty()]
public double FBA15 { get; set; }
[JsonProperty()]
public double FBA16 { get; set; }
[JsonProperty()]
public double FBA17 { get; set; }
[JsonProperty()]
public double FBA18 { get; set; }
[JsonProperty()]
public double FBA19 { get; set; }
[JsonProperty()]
public double FBA20 { get; set; }
[JsonProperty()]
public double FBA21 { get; set; }
[JsonProperty()]
public double FBA22 { get; set; }
[JsonProperty()]
public double FBA23 { get; set; }
[JsonProperty()]
public double FBA24 { get; set; }
[JsonProperty()]
public double FBA25 { get; set; }
[JsonProperty()]
public double FBA26 { get; set; }
[JsonProperty()]
public double FBA27 { get; set; }
[JsonProperty()]
public double FBA28 { get; set; }
[JsonProperty()]
public double FBA29 { get; set; }
[JsonProperty()]
public double FBA30 { get; set; }
/// <summary>
/// The Std properties and the Upg properties form two parallel groups with identical types, each
/// mapped field for field.
/// </summary>
[JsonProperty()]
public string StdSCDescription { get; set; }
[JsonProperty()]
public int StdSCRFMSProductID { get; set; }
[JsonProperty()]
public string StdPrivateStyle { get; set; }
[JsonProperty()]
public string StdProductCode { get; set; }
[JsonProperty()]
public double StdSCCost { get; set; }
[JsonProperty()]
public double StdUseTax { get; set; }
[JsonProperty()]
public double StdSCGP { get; set; }
[JsonProperty()]
public double StdGrossSell { get; set; }
[JsonProperty()]
public double StdSalesTax { get; set; }
[JsonProperty()]
public double StdNetSell { get; set; }
[JsonProperty()]
public string UpgSCDescription { get; set; }
[JsonProperty()]
public int UpgSCRFMSProductID { get; set; }
[JsonProperty()]
public string UpgPrivateStyle { get; set; }
[JsonProperty()]
public string UpgProductCode { get; set; }
[JsonProperty()]
public double UpgSCCost { get; set; }
[JsonProperty()]
public double UpgUseTax { get; set; }
[JsonProperty()]
public double UpgSCGP { get; set; }
[JsonProperty()]
public double UpgGrossSell { get; set; }
[JsonProperty()]
public double UpgSalesTax { get; set; }
[JsonProperty()]
public double UpgNetSell { get; set; }
[JsonProperty()]
public bool PrintDiag { get; set; }
[JsonProperty()]
public bool FBADdctStd { get; set; }
[JsonProperty()]
public bool PrintPattern1 { get; set; }
[JsonProperty()]
public bool PrintPattern2 { get; set; }
[JsonProperty()]
public bool PrintPattern3 { get; set; }
/// <summary>
/// UnusedString is serialized and copied in both directions like every other property.
/// </summary>
[JsonProperty()]
public string UnusedString { get; set; }
[JsonProperty()]
public bool PrintPattern4 { get; set; }
[JsonProperty()]
public bool PrintPattern1Diag { get; set; }
[JsonProperty()]
public bool PrintPattern2Diag { get; set; }
[JsonProperty()]
public bool PrintPattern3Diag { get; set; }
[JsonProperty()]
public bool PrintPattern4Diag { get; set; }
[JsonProperty()]
public string InsertedBy { get; set; }
/// <summary>
/// A nullable DateTime, so JSON null and a missing key both leave it null after deserialization.
/// </summary>
[JsonProperty()]
public DateTime? InsertedDateTime { get; set; }
[JsonProperty()]
public string LastChangedBy { get; set; }
[JsonProperty()]
public DateTime? LastChangedDateTime { get; set; }
        #endregion

        
        #region Helper method(s)
        /// <summary>
        /// Builds the domain model from this object's current values. The result can be an existing
        /// record or a fresh instance, depending on what VTakeoffByCategory.Get returns for
        /// TakeCatID.
        /// </summary>
        public VTakeoffByCategory GenerateModel()
        {
            // Example: with TakeCatID 42, if Get returns an object, that same object is updated
            // and returned. If Get returns null, a new VTakeoffByCategory is created and given
            // TakeCatID 42 a few lines below.
            VTakeoffByCategory result = VTakeoffByCategory.Get(this.TakeCatID);
            if (result == null)
            {
                // This fallback means the method never returns null, whatever Get does with an
                // unknown or zero id.
                result = new VTakeoffByCategory();
            }
                // Every field is overwritten, including InsertedBy and InsertedDateTime, with no
                // merge against the values Get loaded. A property omitted from the JSON therefore
                // carries its constructor default into the model. For example, an omitted
                // InsertedDateTime sets the model's value to null.
                result.TakeCatID = this.TakeCatID;
                result.TakeoffID = this.TakeoffID;
                result.PlanID = this.PlanID;
                result.Area = this.Area;
                result.StandardFloor = this.StandardFloor;
                result.ProjectID = this.ProjectID;
                result.ProductCategoryID = this.ProductCategoryID;
                result.Print = this.Print;
                result.FBASTD = this.FBASTD;
                result.FBAA = this.FBAA;
                result.FBA1 = this.FBA1;
                result.FBA2 = this.FBA2;
                result.FBA3 = this.FBA3;
                result.FBA4 = this.FBA4;
                result.FBA5 = this.FBA5;
                result.FBA6 = this.FBA6;
                result.FBA7 = this.FBA7;
                result.FBA8 = this.FBA8;
                result.FBA9 = this.FBA9;
                result.FBA10 = this.FBA10;
                result.FBA11 = this.FBA11;
                result.FBA12 = this.FBA12;
                result.FBA13 = this.FBA13;
                result.FBA14 = this.FBA14;
                result.FBA15 = this.FBA15;
                result.FBA16 = this.FBA16;
                result.FBA17 = this.FBA17;
                result.FBA18 = this.FBA18;
                result.FBA19 = this.FBA19;
                result.FBA20 = this.FBA20;
                result.FBA21 = this.FBA21;
                result.FBA22 = this.FBA22;
                result.FBA23 = this.FBA23;
                result.FBA24 = this.FBA24;
                result.FBA25 = this.FBA25;
                result.FBA26 = this.FBA26;
                result.FBA27 = this.FBA27;
                result.FBA28 = this.FBA28;
                result.FBA29 = this.FBA29;
                result.FBA30 = this.FBA30;
                result.StdSCDescription = this.StdSCDescription;
                result.StdSCRFMSProductID = this.StdSCRFMSProductID;
                result.StdPrivateStyle = this.StdPrivateStyle;
                result.StdProductCode = this.StdProductCode;
                result.StdSCCost = this.StdSCCost;
                result.StdUseTax = this.StdUseTax;
                result.StdSCGP = this.StdSCGP;
                result.StdGrossSell = this.StdGrossSell;
                result.StdSalesTax = this.StdSalesTax;
                result.StdNetSell = this.StdNetSell;
                result.UpgSCDescription = this.UpgSCDescription;
                result.UpgSCRFMSProductID = this.UpgSCRFMSProductID;
                result.UpgPrivateStyle = this.UpgPrivateStyle;
                result.UpgProductCode = this.UpgProductCode;
                result.UpgSCCost = this.UpgSCCost;
                result.UpgUseTax = this.UpgUseTax;
                result.UpgSCGP = this.UpgSCGP;
                result.UpgGrossSell = this.UpgGrossSell;
                result.UpgSalesTax = this.UpgSalesTax;
                result.UpgNetSell = this.UpgNetSell;
                result.PrintDiag = this.PrintDiag;
                result.FBADdctStd = this.FBADdctStd;
                result.PrintPattern1 = this.PrintPattern1;
                result.PrintPattern2 = this.PrintPattern2;
                result.PrintPattern3 = this.PrintPattern3;
                result.UnusedString = this.UnusedString;
                result.PrintPattern4 = this.PrintPattern4;
                result.PrintPattern1Diag = this.PrintPattern1Diag;
                result.PrintPattern2Diag = this.PrintPattern2Diag;
                result.PrintPattern3Diag = this.PrintPattern3Diag;
                result.PrintPattern4Diag = this.PrintPattern4Diag;
                result.InsertedBy = this.InsertedBy;
                result.InsertedDateTime = this.InsertedDateTime;
                result.LastChangedBy = this.LastChangedBy;
                result.LastChangedDateTime = this.LastChangedDateTime;
            // No save call is made here; the caller receives the populated object and decides what
            // to do with it.
            return result;
        }

        /// <summary>
        /// Returns a fixed type name with no field values, so two different records print the same
        /// text.
        /// </summary>
        public override string ToString() 
        {
            return "VTakeoffByCategoryJsonModel";
        }

        /// <summary>
        /// Two instances are equal when they share a TakeCatID, even if every other field differs.
        /// The is check makes any other type unequal, including a VTakeoffByCategory model with the
        /// same id.
        /// </summary>
        public override bool Equals(object obj)
        {            
            return ((obj != null) && (obj is VTakeoffByCategoryJsonModel) && (((VTakeoffByCategoryJsonModel)obj).TakeCatID == this.TakeCatID));
        }

        /// <summary>
        /// Hashing uses only TakeCatID, which matches Equals. In a HashSet, a second instance with
        /// the same TakeCatID counts as a duplicate.
        /// </summary>
        public override int GetHashCode()
        {
            return this.TakeCatID.GetHashCode();
        }
        #endregion

        #region Static Method(s)
        /// <summary>
        /// Converts a list of models in their original order. A null list yields an empty list
        /// rather than null.
        /// </summary>
        public static List<VTakeoffByCategoryJsonModel> ToJsonModel(List<VTakeoffByCategory> models)
        {
            List<VTakeoffByCategoryJsonModel> result = new List<VTakeoffByCategoryJsonModel>();
            if (models != null)
            {                
                foreach (VTakeoffByCategory model in models)
                {
                    // Each element goes through the public constructor, so a null element becomes
                    // an all-default object with TakeCatID 0 instead of throwing.
                    result.Add(new VTakeoffByCategoryJsonModel(model));
                }
            }
            return result;
        }
        #endregion
    }
}
