/*
 * Converts between the VProjectSpec domain model and a flat JSON shape that has one property for
 * each model property. On the way out, the public constructor copies a model into a new instance,
 * and ToJsonModel does the same for a list. On the way in, Json.NET builds an instance through the
 * private constructor and fills whatever properties the JSON carries. GenerateModel then copies
 * every value onto a VProjectSpec that is either fetched by ProjectSpecID or newly created. The
 * defaults, the copy-from constructor, the declarations and GenerateModel all list the same
 * properties, so adding a property means touching all four together. Equality and hashing rest
 * only on ProjectSpecID.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every public property also carries JsonProperty with no name argument, so each JSON key is
    /// the property name exactly as spelled. Renaming a property changes the wire format that
    /// clients send and read.
    /// </summary>
    [JsonObject]
    public class VProjectSpecJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing and then assigns only the
        /// properties present in the incoming JSON. Anything absent keeps the value set here: 0 for
        /// numbers and IDs, an empty string for text, false for flags and null for the dates. These
        /// defaults matter later, because GenerateModel copies every property onto the model,
        /// defaults included.
        /// </summary>
        [JsonConstructor]
        private VProjectSpecJsonModel()
        {
            // Zero is also the ProjectSpecID that Equals and GetHashCode see for any instance
            // built from JSON that omits the ID, or built from a null model.
            this.ProjectSpecID = 0;
            this.ProjectID = 0;
            this.ProductCategoryID = 0;
            this.ZENLAVOProductID = 0;
            this.TUType = "";
            this.MillStyle = "";
            this.PrivateStyle = "";
            this.Supplier = "";
            this.Group = "";
            this.Width = 0;
            this.Length = 0;
            this.Cost = 0;
            this.UseTax = 0;
            this.Labor = 0;
            this.ZENLAVOLaborID = 0;
            this.GP = 0;
            this.GrossSell = 0;
            this.SalesTax = 0;
            this.NetSell = 0;
            this.DiagLabor = 0;
            this.ZENLAVODiagLaborID = 0;
            this.DiagGP = 0;
            this.DiagGrossSell = 0;
            this.DiagSalesTax = 0;
            this.DiagNetSell = 0;
            // The Date properties and the two DateTime? audit stamps start as null rather than a
            // sentinel value, so dates absent from the JSON stay null through GenerateModel.
            this.DateAdded = null;
            this.DateRemoved = null;
            this.PrivateSupplier = "";
            this.Units = "";
            this.Description = "";
            // Every bool starts false, so any flag left out of the JSON is switched off on the
            // model once GenerateModel runs.
            this.CheckQty = false;
            this.DiagUse = false;
            this.Pattern1Labor = 0;
            this.Pattern1LaborRFMSID = 0;
            this.Pattern1GP = 0;
            this.Pattern1GrossSell = 0;
            this.Pattern1SalesTax = 0;
            this.Pattern1NetSell = 0;
            this.Pattern1Use = false;
            this.StdUse = false;
            this.LaborPC = "";
            this.UnusedString = "";
            this.Pattern1DiagLabor = 0;
            this.Pattern1DiagLaborRFMSID = 0;
            this.Pattern1DiagGP = 0;
            this.Pattern1DiagGrossSell = 0;
            this.Pattern1DiagSalesTax = 0;
            this.Pattern1DiagNetSell = 0;
            this.Pattern2Labor = 0;
            this.Pattern2LaborRFMSID = 0;
            this.Pattern2GP = 0;
            this.Pattern2GrossSell = 0;
            this.Pattern2SalesTax = 0;
            this.Pattern2NetSell = 0;
            this.Pattern2DiagLabor = 0;
            this.Pattern2DiagLaborRFMSID = 0;
            this.Pattern2DiagGP = 0;
            this.Pattern2DiagGrossSell = 0;
            this.Pattern2DiagSalesTax = 0;
            this.Pattern2DiagNetSell = 0;
            this.Pattern2Use = false;
            this.Pattern3Labor = 0;
            this.Pattern3LaborRFMSID = 0;
            this.Pattern3GP = 0;
            this.Pattern3GrossSell = 0;
            this.Pattern3SalesTax = 0;
            this.Pattern3NetSell = 0;
            this.Pattern3DiagLabor = 0;
            this.Pattern3DiagLaborRFMSID = 0;
            this.Pattern3DiagGP = 0;
            this.Pattern3DiagGrossSell = 0;
            this.Pattern3DiagSalesTax = 0;
            this.Pattern3DiagNetSell = 0;
            this.Pattern3Use = false;
            this.Pattern4Labor = 0;
            this.Pattern4LaborRFMSID = 0;
            this.Pattern4GP = 0;
            this.Pattern4GrossSell = 0;
            this.Pattern4SalesTax = 0;
            this.Pattern4NetSell = 0;
            this.Pattern4DiagLabor = 0;
            this.Pattern4DiagLaborRFMSID = 0;
            this.Pattern4DiagGP = 0;
            this.Pattern4DiagGrossSell = 0;
            this.Pattern4DiagSalesTax = 0;
            this.Pattern4DiagNetSell = 0;
            this.Pattern4Use = false;
            this.Pattern1DiagUse = false;
            this.Pattern2DiagUse = false;
            this.Pattern3DiagUse = false;
            this.Pattern4DiagUse = false;
            this.PrivStyleNum = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.SelectedCost = false;
        }

        /// <summary>
        /// Copies a loaded VProjectSpec for output. The chained call to the private constructor
        /// runs first. When vprojectspec is null, every property therefore keeps its default, and
        /// the result is a model with ProjectSpecID 0 rather than an exception.
        /// </summary>
        public VProjectSpecJsonModel(VProjectSpec vprojectspec) : this()
        {
            if (vprojectspec != null)
            {
                this.ProjectSpecID = vprojectspec.ProjectSpecID;
                this.ProjectID = vprojectspec.ProjectID;
                this.ProductCategoryID = vprojectspec.ProductCategoryID;
                this.ZENLAVOProductID = vprojectspec.ZENLAVOProductID;
                // Strings are assigned as they are, so a null string on the model replaces the
                // empty-string default set by the private constructor.
                this.TUType = vprojectspec.TUType;
                this.MillStyle = vprojectspec.MillStyle;
                this.PrivateStyle = vprojectspec.PrivateStyle;
                this.Supplier = vprojectspec.Supplier;
                this.Group = vprojectspec.Group;
                this.Width = vprojectspec.Width;
                this.Length = vprojectspec.Length;
                this.Cost = vprojectspec.Cost;
                this.UseTax = vprojectspec.UseTax;
                this.Labor = vprojectspec.Labor;
                this.ZENLAVOLaborID = vprojectspec.ZENLAVOLaborID;
                this.GP = vprojectspec.GP;
                this.GrossSell = vprojectspec.GrossSell;
                this.SalesTax = vprojectspec.SalesTax;
                this.NetSell = vprojectspec.NetSell;
                this.DiagLabor = vprojectspec.DiagLabor;
                this.ZENLAVODiagLaborID = vprojectspec.ZENLAVODiagLaborID;
                this.DiagGP = vprojectspec.DiagGP;
                this.DiagGrossSell = vprojectspec.DiagGrossSell;
                this.DiagSalesTax = vprojectspec.DiagSalesTax;
                this.DiagNetSell = vprojectspec.DiagNetSell;
                // The Date values pass straight through here. Formatting them for JSON happens
                // later, in ZenlavoDateConverter during serialization.
                this.DateAdded = vprojectspec.DateAdded;
                this.DateRemoved = vprojectspec.DateRemoved;
                this.PrivateSupplier = vprojectspec.PrivateSupplier;
                this.Units = vprojectspec.Units;
                this.Description = vprojectspec.Description;
                this.CheckQty = vprojectspec.CheckQty;
                this.DiagUse = vprojectspec.DiagUse;
                this.Pattern1Labor = vprojectspec.Pattern1Labor;
                this.Pattern1LaborRFMSID = vprojectspec.Pattern1LaborRFMSID;
                this.Pattern1GP = vprojectspec.Pattern1GP;
                this.Pattern1GrossSell = vprojectspec.Pattern1GrossSell;
                this.Pattern1SalesTax = vprojectspec.Pattern1SalesTax;
                this.Pattern1NetSell = vprojectspec.Pattern1NetSell;
                this.Pattern1Use = vprojectspec.Pattern1Use;
                this.StdUse = vprojectspec.StdUse;
                this.LaborPC = vprojectspec.LaborPC;
                this.UnusedString = vprojectspec.UnusedString;
                this.Pattern1DiagLabor = vprojectspec.Pattern1DiagLabor;
                this.Pattern1DiagLaborRFMSID = vprojectspec.Pattern1DiagLaborRFMSID;
                this.Pattern1DiagGP = vprojectspec.Pattern1DiagGP;
                this.Pattern1DiagGrossSell = vprojectspec.Pattern1DiagGrossSell;
                this.Pattern1DiagSalesTax = vprojectspec.Pattern1DiagSalesTax;
                this.Pattern1DiagNetSell = vprojectspec.Pattern1DiagNetSell;
                this.Pattern2Labor = vprojectspec.Pattern2Labor;
                this.Pattern2LaborRFMSID = vprojectspec.Pattern2LaborRFMSID;
                this.Pattern2GP = vprojectspec.Pattern2GP;
                this.Pattern2GrossSell = vprojectspec.Pattern2GrossSell;
                this.Pattern2SalesTax = vprojectspec.Pattern2SalesTax;
                this.Pattern2NetSell = vprojectspec.Pattern2NetSell;
                this.Pattern2DiagLabor = vprojectspec.Pattern2DiagLabor;
                this.Pattern2DiagLaborRFMSID = vprojectspec.Pattern2DiagLaborRFMSID;
                this.Pattern2DiagGP = vprojectspec.Pattern2DiagGP;
                this.Pattern2DiagGrossSell = vprojectspec.Pattern2DiagGrossSell;
                this.Pattern2DiagSalesTax = vprojectspec.Pattern2DiagSalesTax;
                this.Pattern2DiagNetSell = vprojectspec.Pattern2DiagNetSell;
                this.Pattern2Use = vprojectspec.Pattern2Use;
                this.Pattern3Labor = vprojectspec.Pattern3Labor;
                this.Pattern3LaborRFMSID = vprojectspec.Pattern3LaborRFMSID;
                this.Pattern3GP = vprojectspec.Pattern3GP;
                this.Pattern3GrossSell = vprojectspec.Pattern3GrossSell;
                this.Pattern3SalesTax = vprojectspec.Pattern3SalesTax;
                this.Pattern3NetSell = vprojectspec.Pattern3NetSell;
                this.Pattern3DiagLabor = vprojectspec.Pattern3DiagLabor;
                this.Pattern3DiagLaborRFMSID = vprojectspec.Pattern3DiagLaborRFMSID;
                this.Pattern3DiagGP = vprojectspec.Pattern3DiagGP;
                this.Pattern3DiagGrossSell = vprojectspec.Pattern3DiagGrossSell;
                this.Pattern3DiagSalesTax = vprojectspec.Pattern3DiagSalesTax;
                this.Pattern3DiagNetSell = vprojectspec.Pattern3DiagNetSell;
                this.Pattern3Use = vprojectspec.Pattern3Use;
                this.Pattern4Labor = vprojectspec.Pattern4Labor;
                this.Pattern4LaborRFMSID = vprojectspec.Pattern4LaborRFMSID;
                this.Pattern4GP = vprojectspec.Pattern4GP;
                this.Pattern4GrossSell = vprojectspec.Pattern4GrossSell;
                this.Pattern4SalesTax = vprojectspec.Pattern4SalesTax;
                this.Pattern4NetSell = vprojectspec.Pattern4NetSell;
                this.Pattern4DiagLabor = vprojectspec.Pattern4DiagLabor;
                this.Pattern4DiagLaborRFMSID = vprojectspec.Pattern4DiagLaborRFMSID;
                this.Pattern4DiagGP = vprojectspec.Pattern4DiagGP;
                this.Pattern4DiagGrossSell = vprojectspec.Pattern4DiagGrossSell;
                this.Pattern4DiagSalesTax = vprojectspec.Pattern4DiagSalesTax;
                this.Pattern4DiagNetSell = vprojectspec.Pattern4DiagNetSell;
                this.Pattern4Use = vprojectspec.Pattern4Use;
                this.Pattern1DiagUse = vprojectspec.Pattern1DiagUse;
                this.Pattern2DiagUse = vprojectspec.Pattern2DiagUse;
                this.Pattern3DiagUse = vprojectspec.Pattern3DiagUse;
                this.Pattern4DiagUse = vprojectspec.Pattern4DiagUse;
                this.PrivStyleNum = vprojectspec.PrivStyleNum;
                // The audit names and timestamps are exposed to clients here and are accepted back
                // from them unchanged through GenerateModel.
                this.InsertedBy = vprojectspec.InsertedBy;
                this.InsertedDateTime = vprojectspec.InsertedDateTime;
                this.LastChangedBy = vprojectspec.LastChangedBy;
                this.LastChangedDateTime = vprojectspec.LastChangedDateTime;
                this.SelectedCost = vprojectspec.SelectedCost;
            }
        }

        /// <summary>
        /// ProjectSpecID is the identity of this model. GenerateModel uses it to look up the
        /// existing VProjectSpec, and Equals and GetHashCode compare and hash nothing else.
        /// </summary>
        [JsonProperty]
        public int ProjectSpecID { get; set; }

        [JsonProperty]
        public int ProjectID { get; set; }

        [JsonProperty]
        public int ProductCategoryID { get; set; }

        [JsonProperty]
        public int ZENLAVOProductID { get; set; }

        [JsonProperty]
        public string TUType { get; set; }

        [JsonProperty]
        public string MillStyle { get; set; }

        [JsonProperty]
        public string PrivateStyle { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Group { get; set; }

        /// <summary>
        /// Width and Length are doubles, like the money fields below, and are copied without
        /// rounding in both directions.
        /// </summary>
        [JsonProperty]
        public double Width { get; set; }

        [JsonProperty]
        public double Length { get; set; }

        [JsonProperty]
        public double Cost { get; set; }

        [JsonProperty]
        public double UseTax { get; set; }

        [JsonProperty]
        public double Labor { get; set; }

        /// <summary>
        /// ZENLAVOLaborID is an int paired with the double Labor. Both ints and doubles left out of
        /// the JSON arrive as 0.
        /// </summary>
        [JsonProperty]
        public int ZENLAVOLaborID { get; set; }

        [JsonProperty]
        public double GP { get; set; }

        [JsonProperty]
        public double GrossSell { get; set; }

        [JsonProperty]
        public double SalesTax { get; set; }

        [JsonProperty]
        public double NetSell { get; set; }

        [JsonProperty]
        public double DiagLabor { get; set; }

        [JsonProperty]
        public int ZENLAVODiagLaborID { get; set; }

        [JsonProperty]
        public double DiagGP { get; set; }

        [JsonProperty]
        public double DiagGrossSell { get; set; }

        [JsonProperty]
        public double DiagSalesTax { get; set; }

        [JsonProperty]
        public double DiagNetSell { get; set; }

        /// <summary>
        /// The custom converter handles DateAdded and DateRemoved because they are of the project's
        /// own Date type, not DateTime. Their JSON format is whatever ZenlavoDateConverter writes
        /// and reads, so clients must send the same format back.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateAdded { get; set; }

        /// <summary>
        /// DateRemoved stays null when the JSON omits it or when the source model's value is null,
        /// and GenerateModel then writes that null onto the model.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateRemoved { get; set; }

        [JsonProperty]
        public string PrivateSupplier { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public bool CheckQty { get; set; }

        /// <summary>
        /// DiagUse goes with the standard Diag values above. The pattern layouts have their own
        /// Pattern1DiagUse to Pattern4DiagUse flags, declared near the end of the class.
        /// </summary>
        [JsonProperty]
        public bool DiagUse { get; set; }

        [JsonProperty]
        public double Pattern1Labor { get; set; }

        [JsonProperty]
        public int Pattern1LaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern1GP { get; set; }

        [JsonProperty]
        public double Pattern1GrossSell { get; set; }

        /// <summary>
        /// The per-layout pricing fields repeat one fixed group: Labor, a labour ID, GP, GrossSell,
        /// SalesTax and NetSell, with a matching Diag group and Use flags. Standard uses
        /// ZENLAVOLaborID and ZENLAVODiagLaborID for its IDs, while the four pattern layouts use
        /// the RFMSID names. A client mapping layouts generically has to account for that naming
        /// difference.
        /// </summary>
        [JsonProperty]
        public double Pattern1SalesTax { get; set; }

        [JsonProperty]
        public double Pattern1NetSell { get; set; }

        [JsonProperty]
        public bool Pattern1Use { get; set; }

        /// <summary>
        /// StdUse is declared among the Pattern1 members rather than beside the standard fields,
        /// but clients read it by its key, so its position does not change the JSON contract.
        /// </summary>
        [JsonProperty]
        public bool StdUse { get; set; }

        [JsonProperty]
        public string LaborPC { get; set; }

        /// <summary>
        /// UnusedString is still copied in both directions. Whatever the client sends, including
        /// the empty-string default when the key is omitted, is written to the model by
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public string UnusedString { get; set; }

        [JsonProperty]
        public double Pattern1DiagLabor { get; set; }

        [JsonProperty]
        public int Pattern1DiagLaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern1DiagGP { get; set; }

        [JsonProperty]
        public double Pattern1DiagGrossSell { get; set; }

        [JsonProperty]
        public double Pattern1DiagSalesTax { get; set; }

        [JsonProperty]
        public double Pattern1DiagNetSell { get; set; }

        [JsonProperty]
        public double Pattern2Labor { get; set; }

        [JsonProperty]
        public int Pattern2LaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern2GP { get; set; }

        [JsonProperty]
        public double Pattern2GrossSell { get; set; }

        [JsonProperty]
        public double Pattern2SalesTax { get; set; }

        [JsonProperty]
        public double Pattern2NetSell { get; set; }

        [JsonProperty]
        public double Pattern2DiagLabor { get; set; }

        [JsonProperty]
        public int Pattern2DiagLaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern2DiagGP { get; set; }

        [JsonProperty]
        public double Pattern2DiagGrossSell { get; set; }

        [JsonProperty]
        public double Pattern2DiagSalesTax { get; set; }

        [JsonProperty]
        public double Pattern2DiagNetSell { get; set; }

        [JsonProperty]
        public bool Pattern2Use { get; set; }

        [JsonProperty]
        public double Pattern3Labor { get; set; }

        [JsonProperty]
        public int Pattern3LaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern3GP { get; set; }

        [JsonProperty]
        public double Pattern3GrossSell { get; set; }

        [JsonProperty]
        public double Pattern3SalesTax { get; set; }

        [JsonProperty]
        public double Pattern3NetSell { get; set; }

        [JsonProperty]
        public double Pattern3DiagLabor { get; set; }

        [JsonProperty]
        public int Pattern3DiagLaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern3DiagGP { get; set; }

        [JsonProperty]
        public double Pattern3DiagGrossSell { get; set; }

        [JsonProperty]
        public double Pattern3DiagSalesTax { get; set; }

        [JsonProperty]
        public double Pattern3DiagNetSell { get; set; }

        [JsonProperty]
        public bool Pattern3Use { get; set; }

        [JsonProperty]
        public double Pattern4Labor { get; set; }

        [JsonProperty]
        public int Pattern4LaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern4GP { get; set; }

        [JsonProperty]
        public double Pattern4GrossSell { get; set; }

        [JsonProperty]
        public double Pattern4SalesTax { get; set; }

        [JsonProperty]
        public double Pattern4NetSell { get; set; }

        [JsonProperty]
        public double Pattern4DiagLabor { get; set; }

        [JsonProperty]
        public int Pattern4DiagLaborRFMSID { get; set; }

        [JsonProperty]
        public double Pattern4DiagGP { get; set; }

        [JsonProperty]
        public double Pattern4DiagGrossSell { get; set; }

        [JsonProperty]
        public double Pattern4DiagSalesTax { get; set; }

        [JsonProperty]
        public double Pattern4DiagNetSell { get; set; }

        [JsonProperty]
        public bool Pattern4Use { get; set; }

        /// <summary>
        /// The four pattern Diag flags follow all four pattern groups instead of sitting inside
        /// each group.
        /// </summary>
        [JsonProperty]
        public bool Pattern1DiagUse { get; set; }

        [JsonProperty]
        public bool Pattern2DiagUse { get; set; }

        [JsonProperty]
        public bool Pattern3DiagUse { get; set; }

        [JsonProperty]
        public bool Pattern4DiagUse { get; set; }

        [JsonProperty]
        public string PrivStyleNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// These DateTime? stamps carry no JsonConverter attribute. Unlike DateAdded and
        /// DateRemoved, they are written and read by Json.NET's own DateTime handling under
        /// whatever serializer settings are in use, so one object can hold dates in two different
        /// formats.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// SelectedCost defaults to false, so a client that leaves it out clears it on the model in
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public bool SelectedCost { get; set; }

        /// <summary>
        /// Turns posted JSON back into a VProjectSpec. VProjectSpec.Get is asked for the row with
        /// this ProjectSpecID; if it returns null, a new VProjectSpec is built instead. Every
        /// property is then overwritten from this instance, so the update is whole rather than
        /// partial. For example, a stored spec has Cost 12.5 and Description "A", and the client
        /// posts only {"ProjectSpecID":7,"Description":"B"}. Deserialization leaves Cost at 0, so
        /// the returned model has Cost 0 and Description "B". The method only assigns values and
        /// makes no save call itself.
        /// </summary>
        public VProjectSpec GenerateModel()
        {
            VProjectSpec vprojectspec = VProjectSpec.Get(this.ProjectSpecID);
            if (vprojectspec == null)
            {
                // A new VProjectSpec goes through the same assignments as a fetched one, so the
                // next line writes the ID from the JSON onto it.
                vprojectspec = new VProjectSpec();
            }
            // Assigning the ID first ties a newly created model to the same ID the lookup used.
            vprojectspec.ProjectSpecID = this.ProjectSpecID;
            vprojectspec.ProjectID = this.ProjectID;
            vprojectspec.ProductCategoryID = this.ProductCategoryID;
            vprojectspec.ZENLAVOProductID = this.ZENLAVOProductID;
            vprojectspec.TUType = this.TUType;
            vprojectspec.MillStyle = this.MillStyle;
            vprojectspec.PrivateStyle = this.PrivateStyle;
            vprojectspec.Supplier = this.Supplier;
            vprojectspec.Group = this.Group;
            vprojectspec.Width = this.Width;
            vprojectspec.Length = this.Length;
            vprojectspec.Cost = this.Cost;
            vprojectspec.UseTax = this.UseTax;
            vprojectspec.Labor = this.Labor;
            vprojectspec.ZENLAVOLaborID = this.ZENLAVOLaborID;
            vprojectspec.GP = this.GP;
            vprojectspec.GrossSell = this.GrossSell;
            vprojectspec.SalesTax = this.SalesTax;
            vprojectspec.NetSell = this.NetSell;
            vprojectspec.DiagLabor = this.DiagLabor;
            vprojectspec.ZENLAVODiagLaborID = this.ZENLAVODiagLaborID;
            vprojectspec.DiagGP = this.DiagGP;
            vprojectspec.DiagGrossSell = this.DiagGrossSell;
            vprojectspec.DiagSalesTax = this.DiagSalesTax;
            vprojectspec.DiagNetSell = this.DiagNetSell;
            // ZenlavoDateConverter has already parsed the Date values during deserialization, so
            // no date conversion is needed here.
            vprojectspec.DateAdded = this.DateAdded;
            vprojectspec.DateRemoved = this.DateRemoved;
            vprojectspec.PrivateSupplier = this.PrivateSupplier;
            vprojectspec.Units = this.Units;
            vprojectspec.Description = this.Description;
            vprojectspec.CheckQty = this.CheckQty;
            vprojectspec.DiagUse = this.DiagUse;
            vprojectspec.Pattern1Labor = this.Pattern1Labor;
            vprojectspec.Pattern1LaborRFMSID = this.Pattern1LaborRFMSID;
            vprojectspec.Pattern1GP = this.Pattern1GP;
            vprojectspec.Pattern1GrossSell = this.Pattern1GrossSell;
            vprojectspec.Pattern1SalesTax = this.Pattern1SalesTax;
            vprojectspec.Pattern1NetSell = this.Pattern1NetSell;
            vprojectspec.Pattern1Use = this.Pattern1Use;
            vprojectspec.StdUse = this.StdUse;
            vprojectspec.LaborPC = this.LaborPC;
            vprojectspec.UnusedString = this.UnusedString;
            vprojectspec.Pattern1DiagLabor = this.Pattern1DiagLabor;
            vprojectspec.Pattern1DiagLaborRFMSID = this.Pattern1DiagLaborRFMSID;
            vprojectspec.Pattern1DiagGP = this.Pattern1DiagGP;
            vprojectspec.Pattern1DiagGrossSell = this.Pattern1DiagGrossSell;
            vprojectspec.Pattern1DiagSalesTax = this.Pattern1DiagSalesTax;
            vprojectspec.Pattern1DiagNetSell = this.Pattern1DiagNetSell;
            vprojectspec.Pattern2Labor = this.Pattern2Labor;
            vprojectspec.Pattern2LaborRFMSID = this.Pattern2LaborRFMSID;
            vprojectspec.Pattern2GP = this.Pattern2GP;
            vprojectspec.Pattern2GrossSell = this.Pattern2GrossSell;
            vprojectspec.Pattern2SalesTax = this.Pattern2SalesTax;
            vprojectspec.Pattern2NetSell = this.Pattern2NetSell;
            vprojectspec.Pattern2DiagLabor = this.Pattern2DiagLabor;
            vprojectspec.Pattern2DiagLaborRFMSID = this.Pattern2DiagLaborRFMSID;
            vprojectspec.Pattern2DiagGP = this.Pattern2DiagGP;
            vprojectspec.Pattern2DiagGrossSell = this.Pattern2DiagGrossSell;
            vprojectspec.Pattern2DiagSalesTax = this.Pattern2DiagSalesTax;
            vprojectspec.Pattern2DiagNetSell = this.Pattern2DiagNetSell;
            vprojectspec.Pattern2Use = this.Pattern2Use;
            vprojectspec.Pattern3Labor = this.Pattern3Labor;
            vprojectspec.Pattern3LaborRFMSID = this.Pattern3LaborRFMSID;
            vprojectspec.Pattern3GP = this.Pattern3GP;
            vprojectspec.Pattern3GrossSell = this.Pattern3GrossSell;
            vprojectspec.Pattern3SalesTax = this.Pattern3SalesTax;
            vprojectspec.Pattern3NetSell = this.Pattern3NetSell;
            vprojectspec.Pattern3DiagLabor = this.Pattern3DiagLabor;
            vprojectspec.Pattern3DiagLaborRFMSID = this.Pattern3DiagLaborRFMSID;
            vprojectspec.Pattern3DiagGP = this.Pattern3DiagGP;
            vprojectspec.Pattern3DiagGrossSell = this.Pattern3DiagGrossSell;
            vprojectspec.Pattern3DiagSalesTax = this.Pattern3DiagSalesTax;
            vprojectspec.Pattern3DiagNetSell = this.Pattern3DiagNetSell;
            vprojectspec.Pattern3Use = this.Pattern3Use;
            vprojectspec.Pattern4Labor = this.Pattern4Labor;
            vprojectspec.Pattern4LaborRFMSID = this.Pattern4LaborRFMSID;
            vprojectspec.Pattern4GP = this.Pattern4GP;
            vprojectspec.Pattern4GrossSell = this.Pattern4GrossSell;
            vprojectspec.Pattern4SalesTax = this.Pattern4SalesTax;
            vprojectspec.Pattern4NetSell = this.Pattern4NetSell;
            vprojectspec.Pattern4DiagLabor = this.Pattern4DiagLabor;
            vprojectspec.Pattern4DiagLaborRFMSID = this.Pattern4DiagLaborRFMSID;
            vprojectspec.Pattern4DiagGP = this.Pattern4DiagGP;
            vprojectspec.Pattern4DiagGrossSell = this.Pattern4DiagGrossSell;
            vprojectspec.Pattern4DiagSalesTax = this.Pattern4DiagSalesTax;
            vprojectspec.Pattern4DiagNetSell = this.Pattern4DiagNetSell;
            vprojectspec.Pattern4Use = this.Pattern4Use;
            vprojectspec.Pattern1DiagUse = this.Pattern1DiagUse;
            vprojectspec.Pattern2DiagUse = this.Pattern2DiagUse;
            vprojectspec.Pattern3DiagUse = this.Pattern3DiagUse;
            vprojectspec.Pattern4DiagUse = this.Pattern4DiagUse;
            vprojectspec.PrivStyleNum = this.PrivStyleNum;
            // Audit fields are taken from the client as sent. Nothing here stamps the current user
            // or time, and an omitted LastChangedDateTime becomes null on the model.
            vprojectspec.InsertedBy = this.InsertedBy;
            vprojectspec.InsertedDateTime = this.InsertedDateTime;
            vprojectspec.LastChangedBy = this.LastChangedBy;
            vprojectspec.LastChangedDateTime = this.LastChangedDateTime;
            vprojectspec.SelectedCost = this.SelectedCost;
            // When Get found a model, this returns that same object, now modified, so any other
            // holder of that reference sees the new values.
            return vprojectspec;
        }
        /// <summary>
        /// Returns a fixed type name with no field values, so log lines and debugger displays show
        /// which type this is, not which spec.
        /// </summary>
        public override string ToString()
        {
            return "VProjectSpecJsonModel";
        }
        /// <summary>
        /// Two instances are equal when their ProjectSpecID values match, whatever their other
        /// fields hold: ID 42 with Cost 5 equals ID 42 with Cost 9. All instances with ID 0, such
        /// as those built from a null model or from JSON without an ID, are equal to each other, so
        /// a HashSet or Distinct keeps only one of them. Objects of other types, including
        /// VProjectSpec itself, are never equal to this model.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VProjectSpecJsonModel && ((VProjectSpecJsonModel)obj).ProjectSpecID.Equals(this.ProjectSpecID);
        }
        /// <summary>
        /// Hashes the same single field that Equals compares, so equal objects share a hash. For an
        /// int the hash is the value itself, so ID 42 hashes to 42. ProjectSpecID has a public
        /// setter, so changing it while an instance sits in a hashed collection leaves the instance
        /// filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProjectSpecID.GetHashCode();
        }
        /// <summary>
        /// Wraps each VProjectSpec in a new JSON model and keeps the list order. A null list gives
        /// an empty list, never null. A null element still yields an entry built from defaults by
        /// the constructor. For example, a list of three with a null in the middle returns three
        /// models, and the middle one has ProjectSpecID 0 and empty strings.
        /// </summary>
        public static List<VProjectSpecJsonModel> ToJsonModel(List<VProjectSpec> models)
        {
            List<VProjectSpecJsonModel> R = new List<VProjectSpecJsonModel>();
            if (models != null)
            {
                foreach (VProjectSpec m in models)
                {
                    R.Add(new VProjectSpecJsonModel(m));
                }
            }
            return R;
        }

    }
}
