/*
 * Moves one VOptionSpec record to and from JSON with Newtonsoft.Json. On the way out, the public
 * constructor copies every property of a VOptionSpec into this model, and the serializer writes
 * those properties. On the way in, Newtonsoft builds the model through the private constructor,
 * which sets defaults, and then sets each property found in the JSON; GenerateModel then fetches
 * the stored record by OptionSpecID, or starts a new one when the lookup returns null, and
 * overwrites all its properties from the model. ToJsonModel maps a whole list at once, and
 * equality and hashing use OptionSpecID alone. The same member list appears in four places:
 * defaults, copy-in, declarations and GenerateModel, so a member added to one must be added to all
 * four.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// [JsonObject] with no arguments leaves Newtonsoft in opt-out mode, and each property below
    /// also carries [JsonProperty] without a name, so under the default contract resolver its JSON
    /// key is the C# property name as written, for example "OptionSpecID" or
    /// "Pattern10DiagNetSell". Reading matches keys case-insensitively by default. Renaming a
    /// property renames its key, and a payload that still sends the old key has it ignored by
    /// default, which leaves that property at its constructor default.
    /// </summary>
    [JsonObject]

    public class VOptionSpecJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this private constructor for every deserialized instance because of
        /// [JsonConstructor], then sets each property present in the JSON, so any key the payload
        /// leaves out keeps the value chosen here. Because it is private, code outside the class
        /// can only build an instance through the VOptionSpec overload.
        /// </summary>
        [JsonConstructor] private VOptionSpecJsonModel()
        {
            // The numeric, bool and date assignments in this block restate the values an
            // auto-property already starts with (0, 0.0, false, null). Only the string assignments
            // change the starting state, moving those strings from null to the empty string.
            OptionSpecID = 0;
            ProjectID = 0;
            OptionCategoryID = 0;
            ZENLAVOProductID = 0;
            // Strings start empty rather than null, so a payload that omits MillStyle yields ""
            // here. A payload that sends "MillStyle": null still stores null, because Newtonsoft's
            // default null handling assigns the null token. Code reading these strings therefore
            // cannot count on them being non-null.
            MillStyle = "";
            PrivateStyle = "";
            Supplier = "";
            Group = "";
            Width = 0.0;
            Length = 0.0;
            Cost = 0.0;
            UseTax = 0.0;
            Labor = 0.0;
            ZENLAVOLaborID = 0;
            GP = 0.0;
            GrossSell = 0.0;
            SalesTax = 0.0;
            NetSell = 0.0;
            DiagLabor = 0.0;
            ZENLAVODiagLaborID = 0;
            DiagGP = 0.0;
            DiagGrossSell = 0.0;
            DiagSalesTax = 0.0;
            DiagNetSell = 0.0;
            // DateRemoved and DateAdded are of type Date and accept null, so Date is a reference
            // type here. Null is also what a JSON object without these keys leaves behind, and
            // GenerateModel passes that null on to the record.
            DateRemoved = null;
            DateAdded = null;
            Units = "";
            PrivateSupplier = "";
            Description = "";
            CheckQty = false;
            Description2 = "";
            LaborPC = "";
            UnusedString = "";
            PrivStyleNum = "";
            TUType = false;
            // The defaults for pattern blocks 1 to 10 all follow the same twelve-line shape and
            // are all zero. A freshly deserialized instance whose JSON names no pattern members
            // therefore has every pattern amount and ID at 0.
            Pattern1Labor = 0.0;
            Pattern1LaborRFMSID = 0;
            Pattern1GP = 0.0;
            Pattern1GrossSell = 0.0;
            Pattern1SalesTax = 0.0;
            Pattern1NetSell = 0.0;
            Pattern1DiagLabor = 0.0;
            Pattern1DiagLaborRFMSID = 0;
            Pattern1DiagGP = 0.0;
            Pattern1DiagGrossSell = 0.0;
            Pattern1DiagSalesTax = 0.0;
            Pattern1DiagNetSell = 0.0;
            Pattern2Labor = 0.0;
            Pattern2LaborRFMSID = 0;
            Pattern2GP = 0.0;
            Pattern2GrossSell = 0.0;
            Pattern2SalesTax = 0.0;
            Pattern2NetSell = 0.0;
            Pattern2DiagLabor = 0.0;
            Pattern2DiagLaborRFMSID = 0;
            Pattern2DiagGP = 0.0;
            Pattern2DiagGrossSell = 0.0;
            Pattern2DiagSalesTax = 0.0;
            Pattern2DiagNetSell = 0.0;
            Pattern3Labor = 0.0;
            Pattern3LaborRFMSID = 0;
            Pattern3GP = 0.0;
            Pattern3GrossSell = 0.0;
            Pattern3SalesTax = 0.0;
            Pattern3NetSell = 0.0;
            Pattern3DiagLabor = 0.0;
            Pattern3DiagLaborRFMSID = 0;
            Pattern3DiagGP = 0.0;
            Pattern3DiagGrossSell = 0.0;
            Pattern3DiagSalesTax = 0.0;
            Pattern3DiagNetSell = 0.0;
            Pattern4Labor = 0.0;
            Pattern4LaborRFMSID = 0;
            Pattern4GP = 0.0;
            Pattern4GrossSell = 0.0;
            Pattern4SalesTax = 0.0;
            Pattern4NetSell = 0.0;
            Pattern4DiagLabor = 0.0;
            Pattern4DiagLaborRFMSID = 0;
            Pattern4DiagGP = 0.0;
            Pattern4DiagGrossSell = 0.0;
            Pattern4DiagSalesTax = 0.0;
            Pattern4DiagNetSell = 0.0;
            Pattern5Labor = 0.0;
            Pattern5LaborRFMSID = 0;
            Pattern5GP = 0.0;
            Pattern5GrossSell = 0.0;
            Pattern5SalesTax = 0.0;
            Pattern5NetSell = 0.0;
            Pattern5DiagLabor = 0.0;
            Pattern5DiagLaborRFMSID = 0;
            Pattern5DiagGP = 0.0;
            Pattern5DiagGrossSell = 0.0;
            Pattern5DiagSalesTax = 0.0;
            Pattern5DiagNetSell = 0.0;
            Pattern6Labor = 0.0;
            Pattern6LaborRFMSID = 0;
            Pattern6GP = 0.0;
            Pattern6GrossSell = 0.0;
            Pattern6SalesTax = 0.0;
            Pattern6NetSell = 0.0;
            Pattern6DiagLabor = 0.0;
            Pattern6DiagLaborRFMSID = 0;
            Pattern6DiagGP = 0.0;
            Pattern6DiagGrossSell = 0.0;
            Pattern6DiagSalesTax = 0.0;
            Pattern6DiagNetSell = 0.0;
            Pattern7Labor = 0.0;
            Pattern7LaborRFMSID = 0;
            Pattern7GP = 0.0;
            Pattern7GrossSell = 0.0;
            Pattern7SalesTax = 0.0;
            Pattern7NetSell = 0.0;
            Pattern7DiagLabor = 0.0;
            Pattern7DiagLaborRFMSID = 0;
            Pattern7DiagGP = 0.0;
            Pattern7DiagGrossSell = 0.0;
            Pattern7DiagSalesTax = 0.0;
            Pattern7DiagNetSell = 0.0;
            Pattern8Labor = 0.0;
            Pattern8LaborRFMSID = 0;
            Pattern8GP = 0.0;
            Pattern8GrossSell = 0.0;
            Pattern8SalesTax = 0.0;
            Pattern8NetSell = 0.0;
            Pattern8DiagLabor = 0.0;
            Pattern8DiagLaborRFMSID = 0;
            Pattern8DiagGP = 0.0;
            Pattern8DiagGrossSell = 0.0;
            Pattern8DiagSalesTax = 0.0;
            Pattern8DiagNetSell = 0.0;
            Pattern9Labor = 0.0;
            Pattern9LaborRFMSID = 0;
            Pattern9GP = 0.0;
            Pattern9GrossSell = 0.0;
            Pattern9SalesTax = 0.0;
            Pattern9NetSell = 0.0;
            Pattern9DiagLabor = 0.0;
            Pattern9DiagLaborRFMSID = 0;
            Pattern9DiagGP = 0.0;
            Pattern9DiagGrossSell = 0.0;
            Pattern9DiagSalesTax = 0.0;
            Pattern9DiagNetSell = 0.0;
            Pattern10Labor = 0.0;
            Pattern10LaborRFMSID = 0;
            Pattern10GP = 0.0;
            Pattern10GrossSell = 0.0;
            Pattern10SalesTax = 0.0;
            Pattern10NetSell = 0.0;
            Pattern10DiagLabor = 0.0;
            Pattern10DiagLaborRFMSID = 0;
            Pattern10DiagGP = 0.0;
            Pattern10DiagGrossSell = 0.0;
            Pattern10DiagSalesTax = 0.0;
            Pattern10DiagNetSell = 0.0;
            // The Use flags come in two families of eleven: StdUse with Pattern1Use to
            // Pattern10Use, and DiagUse with Pattern1DiagUse to Pattern10DiagUse. All of them
            // start false, so a JSON body that names none of them turns every flag off once
            // GenerateModel copies them across.
            StdUse = false;
            Pattern1Use = false;
            Pattern2Use = false;
            Pattern3Use = false;
            Pattern4Use = false;
            Pattern5Use = false;
            Pattern6Use = false;
            Pattern7Use = false;
            Pattern8Use = false;
            Pattern9Use = false;
            Pattern10Use = false;
            DiagUse = false;
            Pattern1DiagUse = false;
            Pattern2DiagUse = false;
            Pattern3DiagUse = false;
            Pattern4DiagUse = false;
            Pattern5DiagUse = false;
            Pattern6DiagUse = false;
            Pattern7DiagUse = false;
            Pattern8DiagUse = false;
            Pattern9DiagUse = false;
            Pattern10DiagUse = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SelectedCost = false;
        }

        /// <summary>
        /// Builds the outbound form of a record. It runs the private constructor first, so a null
        /// argument produces an instance holding only the defaults (OptionSpecID 0, empty strings,
        /// false flags, null dates) instead of throwing. ToJsonModel relies on this for null
        /// entries in its list.
        /// </summary>
        public VOptionSpecJsonModel(VOptionSpec voptionspec) : this()
        {
            // Only this check guards the copy. Without it, a null argument would throw
            // NullReferenceException at the first property read.
            if (voptionspec != null)
            {
                // Every property is copied one for one, with no conversion, rounding or
                // validation, so the JSON shows exactly what the VOptionSpec held. For example, a
                // record Cost of 12.5 appears as 12.5 in the JSON.
                OptionSpecID = voptionspec.OptionSpecID;
                ProjectID = voptionspec.ProjectID;
                OptionCategoryID = voptionspec.OptionCategoryID;
                ZENLAVOProductID = voptionspec.ZENLAVOProductID;
                // A null string on the record overwrites the empty default. Strings copied here
                // may therefore be null, and Newtonsoft's default null handling then writes them
                // to JSON as null.
                MillStyle = voptionspec.MillStyle;
                PrivateStyle = voptionspec.PrivateStyle;
                Supplier = voptionspec.Supplier;
                Group = voptionspec.Group;
                // Amounts are copied as stored. Nothing here recomputes GrossSell, SalesTax or
                // NetSell from Cost, Labor or GP, so the JSON repeats whatever totals the record
                // holds, whether or not they agree with the other amounts.
                Width = voptionspec.Width;
                Length = voptionspec.Length;
                Cost = voptionspec.Cost;
                UseTax = voptionspec.UseTax;
                Labor = voptionspec.Labor;
                ZENLAVOLaborID = voptionspec.ZENLAVOLaborID;
                GP = voptionspec.GP;
                GrossSell = voptionspec.GrossSell;
                SalesTax = voptionspec.SalesTax;
                NetSell = voptionspec.NetSell;
                DiagLabor = voptionspec.DiagLabor;
                ZENLAVODiagLaborID = voptionspec.ZENLAVODiagLaborID;
                DiagGP = voptionspec.DiagGP;
                DiagGrossSell = voptionspec.DiagGrossSell;
                DiagSalesTax = voptionspec.DiagSalesTax;
                DiagNetSell = voptionspec.DiagNetSell;
                // Date is a reference type, so these two assignments share the record's Date
                // instances with this model instead of copying them. A null date stays null.
                DateRemoved = voptionspec.DateRemoved;
                DateAdded = voptionspec.DateAdded;
                Units = voptionspec.Units;
                PrivateSupplier = voptionspec.PrivateSupplier;
                Description = voptionspec.Description;
                CheckQty = voptionspec.CheckQty;
                Description2 = voptionspec.Description2;
                LaborPC = voptionspec.LaborPC;
                UnusedString = voptionspec.UnusedString;
                PrivStyleNum = voptionspec.PrivStyleNum;
                TUType = voptionspec.TUType;
                // The ten pattern blocks are copied in numeric order with identical member
                // sequences, so pattern N on the model holds pattern N of the record. A copy typed
                // against the wrong number, such as Pattern3GP into Pattern2GP, would still
                // compile, because every member has the same type as its counterparts in the other
                // blocks.
                Pattern1Labor = voptionspec.Pattern1Labor;
                Pattern1LaborRFMSID = voptionspec.Pattern1LaborRFMSID;
                Pattern1GP = voptionspec.Pattern1GP;
                Pattern1GrossSell = voptionspec.Pattern1GrossSell;
                Pattern1SalesTax = voptionspec.Pattern1SalesTax;
                Pattern1NetSell = voptionspec.Pattern1NetSell;
                Pattern1DiagLabor = voptionspec.Pattern1DiagLabor;
                Pattern1DiagLaborRFMSID = voptionspec.Pattern1DiagLaborRFMSID;
                Pattern1DiagGP = voptionspec.Pattern1DiagGP;
                Pattern1DiagGrossSell = voptionspec.Pattern1DiagGrossSell;
                Pattern1DiagSalesTax = voptionspec.Pattern1DiagSalesTax;
                Pattern1DiagNetSell = voptionspec.Pattern1DiagNetSell;
                Pattern2Labor = voptionspec.Pattern2Labor;
                Pattern2LaborRFMSID = voptionspec.Pattern2LaborRFMSID;
                Pattern2GP = voptionspec.Pattern2GP;
                Pattern2GrossSell = voptionspec.Pattern2GrossSell;
                Pattern2SalesTax = voptionspec.Pattern2SalesTax;
                Pattern2NetSell = voptionspec.Pattern2NetSell;
                Pattern2DiagLabor = voptionspec.Pattern2DiagLabor;
                Pattern2DiagLaborRFMSID = voptionspec.Pattern2DiagLaborRFMSID;
                Pattern2DiagGP = voptionspec.Pattern2DiagGP;
                Pattern2DiagGrossSell = voptionspec.Pattern2DiagGrossSell;
                Pattern2DiagSalesTax = voptionspec.Pattern2DiagSalesTax;
                Pattern2DiagNetSell = voptionspec.Pattern2DiagNetSell;
                Pattern3Labor = voptionspec.Pattern3Labor;
                Pattern3LaborRFMSID = voptionspec.Pattern3LaborRFMSID;
                Pattern3GP = voptionspec.Pattern3GP;
                Pattern3GrossSell = voptionspec.Pattern3GrossSell;
                Pattern3SalesTax = voptionspec.Pattern3SalesTax;
                Pattern3NetSell = voptionspec.Pattern3NetSell;
                Pattern3DiagLabor = voptionspec.Pattern3DiagLabor;
                Pattern3DiagLaborRFMSID = voptionspec.Pattern3DiagLaborRFMSID;
                Pattern3DiagGP = voptionspec.Pattern3DiagGP;
                Pattern3DiagGrossSell = voptionspec.Pattern3DiagGrossSell;
                Pattern3DiagSalesTax = voptionspec.Pattern3DiagSalesTax;
                Pattern3DiagNetSell = voptionspec.Pattern3DiagNetSell;
                Pattern4Labor = voptionspec.Pattern4Labor;
                Pattern4LaborRFMSID = voptionspec.Pattern4LaborRFMSID;
                Pattern4GP = voptionspec.Pattern4GP;
                Pattern4GrossSell = voptionspec.Pattern4GrossSell;
                Pattern4SalesTax = voptionspec.Pattern4SalesTax;
                Pattern4NetSell = voptionspec.Pattern4NetSell;
                Pattern4DiagLabor = voptionspec.Pattern4DiagLabor;
                Pattern4DiagLaborRFMSID = voptionspec.Pattern4DiagLaborRFMSID;
                Pattern4DiagGP = voptionspec.Pattern4DiagGP;
                Pattern4DiagGrossSell = voptionspec.Pattern4DiagGrossSell;
                Pattern4DiagSalesTax = voptionspec.Pattern4DiagSalesTax;
                Pattern4DiagNetSell = voptionspec.Pattern4DiagNetSell;
                Pattern5Labor = voptionspec.Pattern5Labor;
                Pattern5LaborRFMSID = voptionspec.Pattern5LaborRFMSID;
                Pattern5GP = voptionspec.Pattern5GP;
                Pattern5GrossSell = voptionspec.Pattern5GrossSell;
                Pattern5SalesTax = voptionspec.Pattern5SalesTax;
                Pattern5NetSell = voptionspec.Pattern5NetSell;
                Pattern5DiagLabor = voptionspec.Pattern5DiagLabor;
                Pattern5DiagLaborRFMSID = voptionspec.Pattern5DiagLaborRFMSID;
                Pattern5DiagGP = voptionspec.Pattern5DiagGP;
                Pattern5DiagGrossSell = voptionspec.Pattern5DiagGrossSell;
                Pattern5DiagSalesTax = voptionspec.Pattern5DiagSalesTax;
                Pattern5DiagNetSell = voptionspec.Pattern5DiagNetSell;
                Pattern6Labor = voptionspec.Pattern6Labor;
                Pattern6LaborRFMSID = voptionspec.Pattern6LaborRFMSID;
                Pattern6GP = voptionspec.Pattern6GP;
                Pattern6GrossSell = voptionspec.Pattern6GrossSell;
                Pattern6SalesTax = voptionspec.Pattern6SalesTax;
                Pattern6NetSell = voptionspec.Pattern6NetSell;
                Pattern6DiagLabor = voptionspec.Pattern6DiagLabor;
                Pattern6DiagLaborRFMSID = voptionspec.Pattern6DiagLaborRFMSID;
                Pattern6DiagGP = voptionspec.Pattern6DiagGP;
                Pattern6DiagGrossSell = voptionspec.Pattern6DiagGrossSell;
                Pattern6DiagSalesTax = voptionspec.Pattern6DiagSalesTax;
                Pattern6DiagNetSell = voptionspec.Pattern6DiagNetSell;
                Pattern7Labor = voptionspec.Pattern7Labor;
                Pattern7LaborRFMSID = voptionspec.Pattern7LaborRFMSID;
                Pattern7GP = voptionspec.Pattern7GP;
                Pattern7GrossSell = voptionspec.Pattern7GrossSell;
                Pattern7SalesTax = voptionspec.Pattern7SalesTax;
                Pattern7NetSell = voptionspec.Pattern7NetSell;
                Pattern7DiagLabor = voptionspec.Pattern7DiagLabor;
                Pattern7DiagLaborRFMSID = voptionspec.Pattern7DiagLaborRFMSID;
                Pattern7DiagGP = voptionspec.Pattern7DiagGP;
                Pattern7DiagGrossSell = voptionspec.Pattern7DiagGrossSell;
                Pattern7DiagSalesTax = voptionspec.Pattern7DiagSalesTax;
                Pattern7DiagNetSell = voptionspec.Pattern7DiagNetSell;
                Pattern8Labor = voptionspec.Pattern8Labor;
                Pattern8LaborRFMSID = voptionspec.Pattern8LaborRFMSID;
                Pattern8GP = voptionspec.Pattern8GP;
                Pattern8GrossSell = voptionspec.Pattern8GrossSell;
                Pattern8SalesTax = voptionspec.Pattern8SalesTax;
                Pattern8NetSell = voptionspec.Pattern8NetSell;
                Pattern8DiagLabor = voptionspec.Pattern8DiagLabor;
                Pattern8DiagLaborRFMSID = voptionspec.Pattern8DiagLaborRFMSID;
                Pattern8DiagGP = voptionspec.Pattern8DiagGP;
                Pattern8DiagGrossSell = voptionspec.Pattern8DiagGrossSell;
                Pattern8DiagSalesTax = voptionspec.Pattern8DiagSalesTax;
                Pattern8DiagNetSell = voptionspec.Pattern8DiagNetSell;
                Pattern9Labor = voptionspec.Pattern9Labor;
                Pattern9LaborRFMSID = voptionspec.Pattern9LaborRFMSID;
                Pattern9GP = voptionspec.Pattern9GP;
                Pattern9GrossSell = voptionspec.Pattern9GrossSell;
                Pattern9SalesTax = voptionspec.Pattern9SalesTax;
                Pattern9NetSell = voptionspec.Pattern9NetSell;
                Pattern9DiagLabor = voptionspec.Pattern9DiagLabor;
                Pattern9DiagLaborRFMSID = voptionspec.Pattern9DiagLaborRFMSID;
                Pattern9DiagGP = voptionspec.Pattern9DiagGP;
                Pattern9DiagGrossSell = voptionspec.Pattern9DiagGrossSell;
                Pattern9DiagSalesTax = voptionspec.Pattern9DiagSalesTax;
                Pattern9DiagNetSell = voptionspec.Pattern9DiagNetSell;
                Pattern10Labor = voptionspec.Pattern10Labor;
                Pattern10LaborRFMSID = voptionspec.Pattern10LaborRFMSID;
                Pattern10GP = voptionspec.Pattern10GP;
                Pattern10GrossSell = voptionspec.Pattern10GrossSell;
                Pattern10SalesTax = voptionspec.Pattern10SalesTax;
                Pattern10NetSell = voptionspec.Pattern10NetSell;
                Pattern10DiagLabor = voptionspec.Pattern10DiagLabor;
                Pattern10DiagLaborRFMSID = voptionspec.Pattern10DiagLaborRFMSID;
                Pattern10DiagGP = voptionspec.Pattern10DiagGP;
                Pattern10DiagGrossSell = voptionspec.Pattern10DiagGrossSell;
                Pattern10DiagSalesTax = voptionspec.Pattern10DiagSalesTax;
                Pattern10DiagNetSell = voptionspec.Pattern10DiagNetSell;
                // The twenty-two Use flags are copied by name. The class keeps no rule tying a Use
                // flag to its pattern's amounts, so a pattern can be flagged off while its amounts
                // stay non-zero, and both travel to JSON.
                StdUse = voptionspec.StdUse;
                Pattern1Use = voptionspec.Pattern1Use;
                Pattern2Use = voptionspec.Pattern2Use;
                Pattern3Use = voptionspec.Pattern3Use;
                Pattern4Use = voptionspec.Pattern4Use;
                Pattern5Use = voptionspec.Pattern5Use;
                Pattern6Use = voptionspec.Pattern6Use;
                Pattern7Use = voptionspec.Pattern7Use;
                Pattern8Use = voptionspec.Pattern8Use;
                Pattern9Use = voptionspec.Pattern9Use;
                Pattern10Use = voptionspec.Pattern10Use;
                DiagUse = voptionspec.DiagUse;
                Pattern1DiagUse = voptionspec.Pattern1DiagUse;
                Pattern2DiagUse = voptionspec.Pattern2DiagUse;
                Pattern3DiagUse = voptionspec.Pattern3DiagUse;
                Pattern4DiagUse = voptionspec.Pattern4DiagUse;
                Pattern5DiagUse = voptionspec.Pattern5DiagUse;
                Pattern6DiagUse = voptionspec.Pattern6DiagUse;
                Pattern7DiagUse = voptionspec.Pattern7DiagUse;
                Pattern8DiagUse = voptionspec.Pattern8DiagUse;
                Pattern9DiagUse = voptionspec.Pattern9DiagUse;
                Pattern10DiagUse = voptionspec.Pattern10DiagUse;
                InsertedBy = voptionspec.InsertedBy;
                // DateTime? is a value type, so these are value copies, unlike the Date properties
                // above, which share instances with the record.
                InsertedDateTime = voptionspec.InsertedDateTime;
                LastChangedBy = voptionspec.LastChangedBy;
                LastChangedDateTime = voptionspec.LastChangedDateTime;
                SelectedCost = voptionspec.SelectedCost;
            }
        }

        /// <summary>
        /// OptionSpecID is the identity for everything in this class: Equals and GetHashCode
        /// compare only this value, and GenerateModel passes it to VOptionSpec.Get to choose the
        /// record to update.
        /// </summary>
        [JsonProperty]
        public int OptionSpecID { get; set; }
        /// <summary>
        /// ProjectID and OptionCategoryID are copied but take no part in the lookup. GenerateModel
        /// writes them over the found record, so a JSON body with a different ProjectID changes the
        /// record's ProjectID to that value.
        /// </summary>
        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public int OptionCategoryID { get; set; }
        /// <summary>
        /// ZENLAVOProductID is a plain int with no existence check here. 0 is both its default and
        /// what an omitted key yields.
        /// </summary>
        [JsonProperty]
        public int ZENLAVOProductID { get; set; }
        [JsonProperty]
        public string MillStyle { get; set; }
        [JsonProperty]
        public string PrivateStyle { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string Group { get; set; }
        /// <summary>
        /// Width and Length take any double the JSON holds, including 0 and fractions such as 12.5.
        /// An omitted key leaves 0.0.
        /// </summary>
        [JsonProperty]
        public double Width { get; set; }
        [JsonProperty]
        public double Length { get; set; }
        /// <summary>
        /// Cost, UseTax and Labor are plain doubles with no range or sign check, so a negative Cost
        /// binds and reaches the record unchanged.
        /// </summary>
        [JsonProperty]
        public double Cost { get; set; }
        [JsonProperty]
        public double UseTax { get; set; }
        [JsonProperty]
        public double Labor { get; set; }
        /// <summary>
        /// ZENLAVOLaborID sits in the top-level block where each pattern block has
        /// PatternNLaborRFMSID instead. Both are ints and are copied as given.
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
        /// <summary>
        /// The Diag members mirror the top-level Labor to NetSell members one for one, with
        /// ZENLAVODiagLaborID in place of ZENLAVOLaborID. They are separate values and are never
        /// derived from the non-Diag ones here.
        /// </summary>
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
        /// The JsonConverter attribute hands this property to ZenlavoDateConverter in place of
        /// Newtonsoft's own handling. The attribute applies per property, so a new Date property
        /// gets the same treatment only if it carries the attribute too.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateRemoved { get; set; }
        /// <summary>
        /// DateAdded uses the same converter. Null is its default when the JSON leaves the key out.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateAdded { get; set; }
        /// <summary>
        /// Units is free text with no check against any list. An omitted key gives the empty
        /// string.
        /// </summary>
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string PrivateSupplier { get; set; }
        /// <summary>
        /// Description and Description2 are separate strings copied independently; neither falls
        /// back to the other when empty.
        /// </summary>
        [JsonProperty]
        public string Description { get; set; }
        /// <summary>
        /// CheckQty and TUType are bools that default to false. A client that leaves them out of
        /// the JSON therefore clears them on the record when GenerateModel runs.
        /// </summary>
        [JsonProperty]
        public bool CheckQty { get; set; }
        [JsonProperty]
        public string Description2 { get; set; }
        /// <summary>
        /// LaborPC is a string, not a number, so any numeric content travels as text and is not
        /// parsed here.
        /// </summary>
        [JsonProperty]
        public string LaborPC { get; set; }
        /// <summary>
        /// Whatever its name suggests, UnusedString is a live member like the others: it is
        /// declared with [JsonProperty], serialized, copied in, and written back to the record by
        /// GenerateModel, so a value sent in JSON does reach the record.
        /// </summary>
        [JsonProperty]
        public string UnusedString { get; set; }
        /// <summary>
        /// PrivStyleNum is a string, so leading zeros or letters in it survive the round trip
        /// unchanged.
        /// </summary>
        [JsonProperty]
        public string PrivStyleNum { get; set; }
        [JsonProperty]
        public bool TUType { get; set; }
        /// <summary>
        /// Each pattern block repeats twelve members in a fixed order: Labor, LaborRFMSID, GP,
        /// GrossSell, SalesTax and NetSell, then the six Diag counterparts. The top-level block
        /// above has the same shape, except that its ID members are ZENLAVOLaborID and
        /// ZENLAVODiagLaborID.
        /// </summary>
        [JsonProperty]
        public double Pattern1Labor { get; set; }
        /// <summary>
        /// The RFMSID members are ints, not doubles, like the ZENLAVO ID members. They start at 0,
        /// and JSON that omits them leaves 0, which GenerateModel then writes onto the record.
        /// </summary>
        [JsonProperty]
        public int Pattern1LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern1GP { get; set; }
        [JsonProperty]
        public double Pattern1GrossSell { get; set; }
        [JsonProperty]
        public double Pattern1SalesTax { get; set; }
        [JsonProperty]
        public double Pattern1NetSell { get; set; }
        /// <summary>
        /// Pattern1DiagLabor begins the Diag half of pattern 1, which mirrors the first six members
        /// of the block in the same order.
        /// </summary>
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
        /// <summary>
        /// Each of patterns 2 to 10 repeats pattern 1's twelve members exactly, differing only in
        /// the number in the name. JSON keys follow the same numbering, for example
        /// "Pattern7DiagSalesTax".
        /// </summary>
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
        /// <summary>
        /// Pattern numbers run from 1 to 10 with no array, collection or indexer behind them, so a
        /// caller reaches pattern 5's amounts by naming Pattern5Labor and its neighbours directly.
        /// </summary>
        [JsonProperty]
        public double Pattern5Labor { get; set; }
        [JsonProperty]
        public int Pattern5LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern5GP { get; set; }
        [JsonProperty]
        public double Pattern5GrossSell { get; set; }
        [JsonProperty]
        public double Pattern5SalesTax { get; set; }
        [JsonProperty]
        public double Pattern5NetSell { get; set; }
        [JsonProperty]
        public double Pattern5DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern5DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern5DiagGP { get; set; }
        [JsonProperty]
        public double Pattern5DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern5DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern5DiagNetSell { get; set; }
        [JsonProperty]
        public double Pattern6Labor { get; set; }
        [JsonProperty]
        public int Pattern6LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern6GP { get; set; }
        [JsonProperty]
        public double Pattern6GrossSell { get; set; }
        [JsonProperty]
        public double Pattern6SalesTax { get; set; }
        [JsonProperty]
        public double Pattern6NetSell { get; set; }
        [JsonProperty]
        public double Pattern6DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern6DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern6DiagGP { get; set; }
        [JsonProperty]
        public double Pattern6DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern6DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern6DiagNetSell { get; set; }
        [JsonProperty]
        public double Pattern7Labor { get; set; }
        [JsonProperty]
        public int Pattern7LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern7GP { get; set; }
        [JsonProperty]
        public double Pattern7GrossSell { get; set; }
        [JsonProperty]
        public double Pattern7SalesTax { get; set; }
        [JsonProperty]
        public double Pattern7NetSell { get; set; }
        [JsonProperty]
        public double Pattern7DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern7DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern7DiagGP { get; set; }
        [JsonProperty]
        public double Pattern7DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern7DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern7DiagNetSell { get; set; }
        [JsonProperty]
        public double Pattern8Labor { get; set; }
        [JsonProperty]
        public int Pattern8LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern8GP { get; set; }
        [JsonProperty]
        public double Pattern8GrossSell { get; set; }
        [JsonProperty]
        public double Pattern8SalesTax { get; set; }
        [JsonProperty]
        public double Pattern8NetSell { get; set; }
        [JsonProperty]
        public double Pattern8DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern8DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern8DiagGP { get; set; }
        [JsonProperty]
        public double Pattern8DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern8DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern8DiagNetSell { get; set; }
        [JsonProperty]
        public double Pattern9Labor { get; set; }
        [JsonProperty]
        public int Pattern9LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern9GP { get; set; }
        [JsonProperty]
        public double Pattern9GrossSell { get; set; }
        [JsonProperty]
        public double Pattern9SalesTax { get; set; }
        [JsonProperty]
        public double Pattern9NetSell { get; set; }
        [JsonProperty]
        public double Pattern9DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern9DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern9DiagGP { get; set; }
        [JsonProperty]
        public double Pattern9DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern9DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern9DiagNetSell { get; set; }
        /// <summary>
        /// Pattern10 closes the numbered blocks. Following the existing shape, another pattern
        /// would need twelve amount members plus matching Use and DiagUse flags, each added in all
        /// four lists.
        /// </summary>
        [JsonProperty]
        public double Pattern10Labor { get; set; }
        [JsonProperty]
        public int Pattern10LaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern10GP { get; set; }
        [JsonProperty]
        public double Pattern10GrossSell { get; set; }
        [JsonProperty]
        public double Pattern10SalesTax { get; set; }
        [JsonProperty]
        public double Pattern10NetSell { get; set; }
        [JsonProperty]
        public double Pattern10DiagLabor { get; set; }
        [JsonProperty]
        public int Pattern10DiagLaborRFMSID { get; set; }
        [JsonProperty]
        public double Pattern10DiagGP { get; set; }
        [JsonProperty]
        public double Pattern10DiagGrossSell { get; set; }
        [JsonProperty]
        public double Pattern10DiagSalesTax { get; set; }
        [JsonProperty]
        public double Pattern10DiagNetSell { get; set; }
        /// <summary>
        /// StdUse heads the first flag family and has no number; Pattern1Use to Pattern10Use follow
        /// it.
        /// </summary>
        [JsonProperty]
        public bool StdUse { get; set; }
        [JsonProperty]
        public bool Pattern1Use { get; set; }
        [JsonProperty]
        public bool Pattern2Use { get; set; }
        [JsonProperty]
        public bool Pattern3Use { get; set; }
        [JsonProperty]
        public bool Pattern4Use { get; set; }
        [JsonProperty]
        public bool Pattern5Use { get; set; }
        [JsonProperty]
        public bool Pattern6Use { get; set; }
        [JsonProperty]
        public bool Pattern7Use { get; set; }
        [JsonProperty]
        public bool Pattern8Use { get; set; }
        [JsonProperty]
        public bool Pattern9Use { get; set; }
        [JsonProperty]
        public bool Pattern10Use { get; set; }
        /// <summary>
        /// DiagUse heads the second family, followed by Pattern1DiagUse to Pattern10DiagUse, which
        /// match the Diag members of each block by name.
        /// </summary>
        [JsonProperty]
        public bool DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern1DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern2DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern3DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern4DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern5DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern6DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern7DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern8DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern9DiagUse { get; set; }
        [JsonProperty]
        public bool Pattern10DiagUse { get; set; }
        /// <summary>
        /// InsertedBy and LastChangedBy are plain strings taken from the record or the JSON.
        /// Nothing in this class fills them from a current user or clock.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// This is DateTime? rather than Date and carries no converter attribute, so it is written
        /// in whatever format the serializer settings use for DateTime, which is ISO 8601 under
        /// Newtonsoft's defaults.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// SelectedCost is a single flag for the whole record, outside the pattern blocks, and it
        /// round-trips like the Use flags.
        /// </summary>
        [JsonProperty]
        public bool SelectedCost { get; set; }

        /// <summary>
        /// Turns deserialized data back into a VOptionSpec: it looks the record up by OptionSpecID,
        /// falls back to a new VOptionSpec when the lookup returns null, then overwrites every
        /// property from this model. Because it copies all members, a JSON body carrying only some
        /// keys resets the rest to the constructor defaults. Sending
        /// {"OptionSpecID":42,"Cost":10.5} loads record 42 and sets Cost to 10.5, and it also sets
        /// MillStyle to "", Width to 0 and every Use flag to false.
        /// </summary>
        public VOptionSpec GenerateModel()
        {
            // The ID used for the lookup comes straight from the JSON, so the payload chooses
            // which stored record gets updated.
            VOptionSpec voptionspec = VOptionSpec.Get(OptionSpecID);
            if (voptionspec == null)
            {
                // The fallback object still receives the JSON's OptionSpecID below. A model with
                // ID 42 whose lookup returned null therefore yields a new VOptionSpec carrying 42,
                // not a fresh ID.
                voptionspec = new VOptionSpec();
            }

            // On a found record this writes back the same ID that was used for the lookup; on a
            // new one, it is the only thing that gives the object an ID.
            voptionspec.OptionSpecID = OptionSpecID;
            voptionspec.ProjectID = ProjectID;
            voptionspec.OptionCategoryID = OptionCategoryID;
            voptionspec.ZENLAVOProductID = ZENLAVOProductID;
            voptionspec.MillStyle = MillStyle;
            voptionspec.PrivateStyle = PrivateStyle;
            voptionspec.Supplier = Supplier;
            voptionspec.Group = Group;
            voptionspec.Width = Width;
            voptionspec.Length = Length;
            voptionspec.Cost = Cost;
            voptionspec.UseTax = UseTax;
            voptionspec.Labor = Labor;
            voptionspec.ZENLAVOLaborID = ZENLAVOLaborID;
            voptionspec.GP = GP;
            voptionspec.GrossSell = GrossSell;
            voptionspec.SalesTax = SalesTax;
            voptionspec.NetSell = NetSell;
            voptionspec.DiagLabor = DiagLabor;
            voptionspec.ZENLAVODiagLaborID = ZENLAVODiagLaborID;
            voptionspec.DiagGP = DiagGP;
            voptionspec.DiagGrossSell = DiagGrossSell;
            voptionspec.DiagSalesTax = DiagSalesTax;
            voptionspec.DiagNetSell = DiagNetSell;
            // The record receives this model's Date instances themselves, so after the call both
            // objects refer to the same Date objects.
            voptionspec.DateRemoved = DateRemoved;
            voptionspec.DateAdded = DateAdded;
            voptionspec.Units = Units;
            voptionspec.PrivateSupplier = PrivateSupplier;
            voptionspec.Description = Description;
            voptionspec.CheckQty = CheckQty;
            voptionspec.Description2 = Description2;
            voptionspec.LaborPC = LaborPC;
            voptionspec.UnusedString = UnusedString;
            voptionspec.PrivStyleNum = PrivStyleNum;
            voptionspec.TUType = TUType;
            // Pattern members are written back in the same numeric order they were read in. If
            // this list and the copying constructor fall out of step, with a member present in one
            // but not the other, a round trip would drop or reset that member without any error.
            voptionspec.Pattern1Labor = Pattern1Labor;
            voptionspec.Pattern1LaborRFMSID = Pattern1LaborRFMSID;
            voptionspec.Pattern1GP = Pattern1GP;
            voptionspec.Pattern1GrossSell = Pattern1GrossSell;
            voptionspec.Pattern1SalesTax = Pattern1SalesTax;
            voptionspec.Pattern1NetSell = Pattern1NetSell;
            voptionspec.Pattern1DiagLabor = Pattern1DiagLabor;
            voptionspec.Pattern1DiagLaborRFMSID = Pattern1DiagLaborRFMSID;
            voptionspec.Pattern1DiagGP = Pattern1DiagGP;
            voptionspec.Pattern1DiagGrossSell = Pattern1DiagGrossSell;
            voptionspec.Pattern1DiagSalesTax = Pattern1DiagSalesTax;
            voptionspec.Pattern1DiagNetSell = Pattern1DiagNetSell;
            voptionspec.Pattern2Labor = Pattern2Labor;
            voptionspec.Pattern2LaborRFMSID = Pattern2LaborRFMSID;
            voptionspec.Pattern2GP = Pattern2GP;
            voptionspec.Pattern2GrossSell = Pattern2GrossSell;
            voptionspec.Pattern2SalesTax = Pattern2SalesTax;
            voptionspec.Pattern2NetSell = Pattern2NetSell;
            voptionspec.Pattern2DiagLabor = Pattern2DiagLabor;
            voptionspec.Pattern2DiagLaborRFMSID = Pattern2DiagLaborRFMSID;
            voptionspec.Pattern2DiagGP = Pattern2DiagGP;
            voptionspec.Pattern2DiagGrossSell = Pattern2DiagGrossSell;
            voptionspec.Pattern2DiagSalesTax = Pattern2DiagSalesTax;
            voptionspec.Pattern2DiagNetSell = Pattern2DiagNetSell;
            voptionspec.Pattern3Labor = Pattern3Labor;
            voptionspec.Pattern3LaborRFMSID = Pattern3LaborRFMSID;
            voptionspec.Pattern3GP = Pattern3GP;
            voptionspec.Pattern3GrossSell = Pattern3GrossSell;
            voptionspec.Pattern3SalesTax = Pattern3SalesTax;
            voptionspec.Pattern3NetSell = Pattern3NetSell;
            voptionspec.Pattern3DiagLabor = Pattern3DiagLabor;
            voptionspec.Pattern3DiagLaborRFMSID = Pattern3DiagLaborRFMSID;
            voptionspec.Pattern3DiagGP = Pattern3DiagGP;
            voptionspec.Pattern3DiagGrossSell = Pattern3DiagGrossSell;
            voptionspec.Pattern3DiagSalesTax = Pattern3DiagSalesTax;
            voptionspec.Pattern3DiagNetSell = Pattern3DiagNetSell;
            voptionspec.Pattern4Labor = Pattern4Labor;
            voptionspec.Pattern4LaborRFMSID = Pattern4LaborRFMSID;
            voptionspec.Pattern4GP = Pattern4GP;
            voptionspec.Pattern4GrossSell = Pattern4GrossSell;
            voptionspec.Pattern4SalesTax = Pattern4SalesTax;
            voptionspec.Pattern4NetSell = Pattern4NetSell;
            voptionspec.Pattern4DiagLabor = Pattern4DiagLabor;
            voptionspec.Pattern4DiagLaborRFMSID = Pattern4DiagLaborRFMSID;
            voptionspec.Pattern4DiagGP = Pattern4DiagGP;
            voptionspec.Pattern4DiagGrossSell = Pattern4DiagGrossSell;
            voptionspec.Pattern4DiagSalesTax = Pattern4DiagSalesTax;
            voptionspec.Pattern4DiagNetSell = Pattern4DiagNetSell;
            voptionspec.Pattern5Labor = Pattern5Labor;
            voptionspec.Pattern5LaborRFMSID = Pattern5LaborRFMSID;
            voptionspec.Pattern5GP = Pattern5GP;
            voptionspec.Pattern5GrossSell = Pattern5GrossSell;
            voptionspec.Pattern5SalesTax = Pattern5SalesTax;
            voptionspec.Pattern5NetSell = Pattern5NetSell;
            voptionspec.Pattern5DiagLabor = Pattern5DiagLabor;
            voptionspec.Pattern5DiagLaborRFMSID = Pattern5DiagLaborRFMSID;
            voptionspec.Pattern5DiagGP = Pattern5DiagGP;
            voptionspec.Pattern5DiagGrossSell = Pattern5DiagGrossSell;
            voptionspec.Pattern5DiagSalesTax = Pattern5DiagSalesTax;
            voptionspec.Pattern5DiagNetSell = Pattern5DiagNetSell;
            voptionspec.Pattern6Labor = Pattern6Labor;
            voptionspec.Pattern6LaborRFMSID = Pattern6LaborRFMSID;
            voptionspec.Pattern6GP = Pattern6GP;
            voptionspec.Pattern6GrossSell = Pattern6GrossSell;
            voptionspec.Pattern6SalesTax = Pattern6SalesTax;
            voptionspec.Pattern6NetSell = Pattern6NetSell;
            voptionspec.Pattern6DiagLabor = Pattern6DiagLabor;
            voptionspec.Pattern6DiagLaborRFMSID = Pattern6DiagLaborRFMSID;
            voptionspec.Pattern6DiagGP = Pattern6DiagGP;
            voptionspec.Pattern6DiagGrossSell = Pattern6DiagGrossSell;
            voptionspec.Pattern6DiagSalesTax = Pattern6DiagSalesTax;
            voptionspec.Pattern6DiagNetSell = Pattern6DiagNetSell;
            voptionspec.Pattern7Labor = Pattern7Labor;
            voptionspec.Pattern7LaborRFMSID = Pattern7LaborRFMSID;
            voptionspec.Pattern7GP = Pattern7GP;
            voptionspec.Pattern7GrossSell = Pattern7GrossSell;
            voptionspec.Pattern7SalesTax = Pattern7SalesTax;
            voptionspec.Pattern7NetSell = Pattern7NetSell;
            voptionspec.Pattern7DiagLabor = Pattern7DiagLabor;
            voptionspec.Pattern7DiagLaborRFMSID = Pattern7DiagLaborRFMSID;
            voptionspec.Pattern7DiagGP = Pattern7DiagGP;
            voptionspec.Pattern7DiagGrossSell = Pattern7DiagGrossSell;
            voptionspec.Pattern7DiagSalesTax = Pattern7DiagSalesTax;
            voptionspec.Pattern7DiagNetSell = Pattern7DiagNetSell;
            voptionspec.Pattern8Labor = Pattern8Labor;
            voptionspec.Pattern8LaborRFMSID = Pattern8LaborRFMSID;
            voptionspec.Pattern8GP = Pattern8GP;
            voptionspec.Pattern8GrossSell = Pattern8GrossSell;
            voptionspec.Pattern8SalesTax = Pattern8SalesTax;
            voptionspec.Pattern8NetSell = Pattern8NetSell;
            voptionspec.Pattern8DiagLabor = Pattern8DiagLabor;
            voptionspec.Pattern8DiagLaborRFMSID = Pattern8DiagLaborRFMSID;
            voptionspec.Pattern8DiagGP = Pattern8DiagGP;
            voptionspec.Pattern8DiagGrossSell = Pattern8DiagGrossSell;
            voptionspec.Pattern8DiagSalesTax = Pattern8DiagSalesTax;
            voptionspec.Pattern8DiagNetSell = Pattern8DiagNetSell;
            voptionspec.Pattern9Labor = Pattern9Labor;
            voptionspec.Pattern9LaborRFMSID = Pattern9LaborRFMSID;
            voptionspec.Pattern9GP = Pattern9GP;
            voptionspec.Pattern9GrossSell = Pattern9GrossSell;
            voptionspec.Pattern9SalesTax = Pattern9SalesTax;
            voptionspec.Pattern9NetSell = Pattern9NetSell;
            voptionspec.Pattern9DiagLabor = Pattern9DiagLabor;
            voptionspec.Pattern9DiagLaborRFMSID = Pattern9DiagLaborRFMSID;
            voptionspec.Pattern9DiagGP = Pattern9DiagGP;
            voptionspec.Pattern9DiagGrossSell = Pattern9DiagGrossSell;
            voptionspec.Pattern9DiagSalesTax = Pattern9DiagSalesTax;
            voptionspec.Pattern9DiagNetSell = Pattern9DiagNetSell;
            voptionspec.Pattern10Labor = Pattern10Labor;
            voptionspec.Pattern10LaborRFMSID = Pattern10LaborRFMSID;
            voptionspec.Pattern10GP = Pattern10GP;
            voptionspec.Pattern10GrossSell = Pattern10GrossSell;
            voptionspec.Pattern10SalesTax = Pattern10SalesTax;
            voptionspec.Pattern10NetSell = Pattern10NetSell;
            voptionspec.Pattern10DiagLabor = Pattern10DiagLabor;
            voptionspec.Pattern10DiagLaborRFMSID = Pattern10DiagLaborRFMSID;
            voptionspec.Pattern10DiagGP = Pattern10DiagGP;
            voptionspec.Pattern10DiagGrossSell = Pattern10DiagGrossSell;
            voptionspec.Pattern10DiagSalesTax = Pattern10DiagSalesTax;
            voptionspec.Pattern10DiagNetSell = Pattern10DiagNetSell;
            // All twenty-two flags are written even when false, so a false value from JSON clears
            // a flag that was true on the stored record.
            voptionspec.StdUse = StdUse;
            voptionspec.Pattern1Use = Pattern1Use;
            voptionspec.Pattern2Use = Pattern2Use;
            voptionspec.Pattern3Use = Pattern3Use;
            voptionspec.Pattern4Use = Pattern4Use;
            voptionspec.Pattern5Use = Pattern5Use;
            voptionspec.Pattern6Use = Pattern6Use;
            voptionspec.Pattern7Use = Pattern7Use;
            voptionspec.Pattern8Use = Pattern8Use;
            voptionspec.Pattern9Use = Pattern9Use;
            voptionspec.Pattern10Use = Pattern10Use;
            voptionspec.DiagUse = DiagUse;
            voptionspec.Pattern1DiagUse = Pattern1DiagUse;
            voptionspec.Pattern2DiagUse = Pattern2DiagUse;
            voptionspec.Pattern3DiagUse = Pattern3DiagUse;
            voptionspec.Pattern4DiagUse = Pattern4DiagUse;
            voptionspec.Pattern5DiagUse = Pattern5DiagUse;
            voptionspec.Pattern6DiagUse = Pattern6DiagUse;
            voptionspec.Pattern7DiagUse = Pattern7DiagUse;
            voptionspec.Pattern8DiagUse = Pattern8DiagUse;
            voptionspec.Pattern9DiagUse = Pattern9DiagUse;
            voptionspec.Pattern10DiagUse = Pattern10DiagUse;
            // Audit fields are overwritten from the JSON as well. InsertedBy and InsertedDateTime
            // on an existing record take whatever the client sent, including empty or null.
            voptionspec.InsertedBy = InsertedBy;
            voptionspec.InsertedDateTime = InsertedDateTime;
            voptionspec.LastChangedBy = LastChangedBy;
            voptionspec.LastChangedDateTime = LastChangedDateTime;
            voptionspec.SelectedCost = SelectedCost;
            // This method makes no save call. The caller gets the updated or new object and
            // decides whether to persist it.
            return voptionspec;
        }

        /// <summary>
        /// Returns a fixed string for every instance, so log lines built from it cannot tell two
        /// models apart; OptionSpecID is what distinguishes them.
        /// </summary>
        public override string ToString()
        {
            return "VOptionSpecJsonModel";
        }

        /// <summary>
        /// Two models are equal when they share an OptionSpecID, whatever else differs: two
        /// instances with ID 42 but Costs of 10 and 20 compare equal. Models built from JSON
        /// without an ID all carry 0 and are therefore equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is test returns false for null and for objects of other types, and it also
            // admits subclasses of this model. The cast runs only after that test has passed, so
            // it cannot throw.
            return ((obj != null) && (obj is VOptionSpecJsonModel) && (((VOptionSpecJsonModel)obj).OptionSpecID == OptionSpecID));
        }

        /// <summary>
        /// Hashes on OptionSpecID alone to stay consistent with Equals. Int's hash code is the
        /// value itself, so ID 42 hashes to 42.
        /// </summary>
        public override int GetHashCode()
        {
            // OptionSpecID has a public setter, so changing it after the model has gone into a
            // HashSet or become a Dictionary key leaves the model filed under its old hash, where
            // lookups no longer find it.
            return OptionSpecID.GetHashCode();
        }

        /// <summary>
        /// Maps a list of records to a list of JSON models in the same order, producing one model
        /// per element.
        /// </summary>
        public static List<VOptionSpecJsonModel> ToJsonModel(List<VOptionSpec> models)
        {
            // A new list is always returned. Callers get an empty list, never null, when the input
            // is null or empty, and it serializes as [] rather than null.
            List<VOptionSpecJsonModel> jsonModels = new List<VOptionSpecJsonModel>();
            if (models != null)
            {
                // Elements are not filtered. A null element passes through to the constructor,
                // which yields a default model, so [record, null] produces two models, the second
                // with OptionSpecID 0.
                foreach (VOptionSpec voptionspec in models)
                {
                    jsonModels.Add(new VOptionSpecJsonModel(voptionspec));
                }
            }
            // The returned list is separate from the input list, so adding or removing entries in
            // one does not affect the other. The Date instances inside the models are still shared
            // with the records.
            return jsonModels;
        }

    }
}
