/*
 * Holds one record's values as flat properties and lets another instance's values be copied in
 * with a single call. Merge overwrites every property declared here except OptionSpecID, then
 * calls AddOnInit(false) whether or not a source was passed. OptionSpecID can only be set inside
 * the assembly and drives ExistsInDatabase and IsInsert, so a record keeps its own identity across
 * a Merge while taking on the source's values. The priced fields follow one shape: a base set, a
 * Diag set, and ten numbered Pattern groups of twelve properties each, with one Use flag per set.
 */
using System;

namespace Zenlavo.Model.Common
{
  public partial class VOptionSpec : AbstractModel
  {
    /// <summary>
    /// Copies by plain assignment and overwrites rather than filling gaps. A source Cost of 0
    /// replaces a target Cost of 12.5, and a null Description replaces a filled one. OptionSpecID
    /// is not copied: merging a source with ID 42 into a fresh instance with ID 0 leaves the target
    /// at 0, so IsInsert stays true, and a target with ID 7 keeps 7. A property added to this class
    /// keeps its old value during Merge unless a matching line is added below.
    /// </summary>
    public void Merge(VOptionSpec voptionspec)
    {
      // A null source skips every assignment and leaves the instance's values as they were, but
      // execution still reaches the AddOnInit call after this block.
      if (voptionspec != null)
      {
        // Each line writes a distinct auto-property that has no setter logic, so the order of
        // these assignments does not change the result. OptionSpecID is left out of the copy.
        ProjectID = voptionspec.ProjectID;
        OptionCategoryID = voptionspec.OptionCategoryID;
        ZENLAVOProductID = voptionspec.ZENLAVOProductID;
        MillStyle = voptionspec.MillStyle;
        PrivateStyle = voptionspec.PrivateStyle;
        Supplier = voptionspec.Supplier;
        Group = voptionspec.Group;
        Width = voptionspec.Width;
        Length = voptionspec.Length;
        Cost = voptionspec.Cost;
        UseTax = voptionspec.UseTax;
        // The labor amount and its labor ID are copied together, so the target never ends up with
        // the source's amount attached to its own old ID. The Diag and Pattern groups below repeat
        // this pairing.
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
        // Both dates are taken from the source as they are, so the target's own DateAdded is
        // replaced rather than kept.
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
        // Each of the ten Pattern groups copies the same twelve fields in the same order: Labor,
        // its RFMSID labor ID, GP, GrossSell, SalesTax and NetSell, then the Diag counterparts.
        // Keeping the blocks aligned with the property declarations lets each group be checked
        // against the twelve properties it mirrors.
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
        // The Use flags come after all pricing groups. StdUse and Pattern1Use to Pattern10Use form
        // one set of eleven, and DiagUse with the ten Pattern Diag flags forms another eleven.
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
        // These audit properties have internal setters, but Merge runs inside the class and can
        // still write them. The target therefore takes on the source's insert and last-change
        // stamps, including null ones.
        InsertedBy = voptionspec.InsertedBy;
        InsertedDateTime = voptionspec.InsertedDateTime;
        LastChangedBy = voptionspec.LastChangedBy;
        LastChangedDateTime = voptionspec.LastChangedDateTime;
        // SelectedCost is the last value copied. The copy order matches declaration order from
        // ProjectID through SelectedCost.
        SelectedCost = voptionspec.SelectedCost;
      }

      // Runs on every path, including a null source, and after all assignments. It therefore sees
      // the merged values rather than the old ones, and moving it above the block would change
      // that.
      this.AddOnInit(false);
    }

    /// <summary>
    /// This is the record key. ExistsInDatabase tests only whether it is 0. The internal setter
    /// stops code outside the assembly from assigning it, and Merge leaves it untouched, so
    /// identity never moves with copied values.
    /// </summary>
    public int OptionSpecID { get; internal set; }

    public int ProjectID { get; set; }

    public int OptionCategoryID { get; set; }

    public int ZENLAVOProductID { get; set; }

    public string MillStyle { get; set; }

    public string PrivateStyle { get; set; }

    public string Supplier { get; set; }

    public string Group { get; set; }

    public double Width { get; set; }

    public double Length { get; set; }

    /// <summary>
    /// Money amounts here are doubles and follow binary floating point: 0.1 + 0.2 yields
    /// 0.30000000000000004. Code that compares sums of these fields needs rounding or a tolerance.
    /// </summary>
    public double Cost { get; set; }

    public double UseTax { get; set; }

    /// <summary>
    /// Labor is paired with ZENLAVOLaborID. The Diag set below mirrors Labor through NetSell with
    /// its own labor ID, ZENLAVODiagLaborID.
    /// </summary>
    public double Labor { get; set; }

    public int ZENLAVOLaborID { get; set; }

    public double GP { get; set; }

    public double GrossSell { get; set; }

    public double SalesTax { get; set; }

    public double NetSell { get; set; }

    /// <summary>
    /// This is the start of the Diag set, six properties that match the base Labor to NetSell set
    /// one for one.
    /// </summary>
    public double DiagLabor { get; set; }

    public int ZENLAVODiagLaborID { get; set; }

    public double DiagGP { get; set; }

    public double DiagGrossSell { get; set; }

    public double DiagSalesTax { get; set; }

    public double DiagNetSell { get; set; }

    /// <summary>
    /// Uses Types.Date rather than DateTime?, unlike the audit timestamps near the end of the
    /// class, so an unset date behaves however that type does.
    /// </summary>
    public Types.Date DateRemoved { get; set; }

    public Types.Date DateAdded { get; set; }

    public string Units { get; set; }

    public string PrivateSupplier { get; set; }

    public string Description { get; set; }

    public bool CheckQty { get; set; }

    public string Description2 { get; set; }

    public string LaborPC { get; set; }

    public string UnusedString { get; set; }

    public string PrivStyleNum { get; set; }

    public bool TUType { get; set; }

    /// <summary>
    /// This starts ten numbered Pattern groups, 120 properties in all. Each group has twelve
    /// properties in the same order as the base set followed by the Diag set.
    /// </summary>
    public double Pattern1Labor { get; set; }

    /// <summary>
    /// The pattern labor IDs use the RFMSID suffix, while the base labor IDs use the ZENLAVO
    /// prefix. Merge keeps these names as they are.
    /// </summary>
    public int Pattern1LaborRFMSID { get; set; }

    public double Pattern1GP { get; set; }

    public double Pattern1GrossSell { get; set; }

    public double Pattern1SalesTax { get; set; }

    public double Pattern1NetSell { get; set; }

    /// <summary>
    /// This is the Diag half of the Pattern1 group. It carries its own RFMSID labor ID, separate
    /// from Pattern1LaborRFMSID.
    /// </summary>
    public double Pattern1DiagLabor { get; set; }

    public int Pattern1DiagLaborRFMSID { get; set; }

    public double Pattern1DiagGP { get; set; }

    public double Pattern1DiagGrossSell { get; set; }

    public double Pattern1DiagSalesTax { get; set; }

    public double Pattern1DiagNetSell { get; set; }

    /// <summary>
    /// Pattern2 repeats the Pattern1 layout exactly. Groups 3 to 10 below follow the same pattern.
    /// </summary>
    public double Pattern2Labor { get; set; }

    public int Pattern2LaborRFMSID { get; set; }

    public double Pattern2GP { get; set; }

    public double Pattern2GrossSell { get; set; }

    public double Pattern2SalesTax { get; set; }

    public double Pattern2NetSell { get; set; }

    public double Pattern2DiagLabor { get; set; }

    public int Pattern2DiagLaborRFMSID { get; set; }

    public double Pattern2DiagGP { get; set; }

    public double Pattern2DiagGrossSell { get; set; }

    public double Pattern2DiagSalesTax { get; set; }

    public double Pattern2DiagNetSell { get; set; }

    public double Pattern3Labor { get; set; }

    public int Pattern3LaborRFMSID { get; set; }

    public double Pattern3GP { get; set; }

    public double Pattern3GrossSell { get; set; }

    public double Pattern3SalesTax { get; set; }

    public double Pattern3NetSell { get; set; }

    public double Pattern3DiagLabor { get; set; }

    public int Pattern3DiagLaborRFMSID { get; set; }

    public double Pattern3DiagGP { get; set; }

    public double Pattern3DiagGrossSell { get; set; }

    public double Pattern3DiagSalesTax { get; set; }

    public double Pattern3DiagNetSell { get; set; }

    public double Pattern4Labor { get; set; }

    public int Pattern4LaborRFMSID { get; set; }

    public double Pattern4GP { get; set; }

    public double Pattern4GrossSell { get; set; }

    public double Pattern4SalesTax { get; set; }

    public double Pattern4NetSell { get; set; }

    public double Pattern4DiagLabor { get; set; }

    public int Pattern4DiagLaborRFMSID { get; set; }

    public double Pattern4DiagGP { get; set; }

    public double Pattern4DiagGrossSell { get; set; }

    public double Pattern4DiagSalesTax { get; set; }

    public double Pattern4DiagNetSell { get; set; }

    public double Pattern5Labor { get; set; }

    public int Pattern5LaborRFMSID { get; set; }

    public double Pattern5GP { get; set; }

    public double Pattern5GrossSell { get; set; }

    public double Pattern5SalesTax { get; set; }

    public double Pattern5NetSell { get; set; }

    public double Pattern5DiagLabor { get; set; }

    public int Pattern5DiagLaborRFMSID { get; set; }

    public double Pattern5DiagGP { get; set; }

    public double Pattern5DiagGrossSell { get; set; }

    public double Pattern5DiagSalesTax { get; set; }

    public double Pattern5DiagNetSell { get; set; }

    public double Pattern6Labor { get; set; }

    public int Pattern6LaborRFMSID { get; set; }

    public double Pattern6GP { get; set; }

    public double Pattern6GrossSell { get; set; }

    public double Pattern6SalesTax { get; set; }

    public double Pattern6NetSell { get; set; }

    public double Pattern6DiagLabor { get; set; }

    public int Pattern6DiagLaborRFMSID { get; set; }

    public double Pattern6DiagGP { get; set; }

    public double Pattern6DiagGrossSell { get; set; }

    public double Pattern6DiagSalesTax { get; set; }

    public double Pattern6DiagNetSell { get; set; }

    public double Pattern7Labor { get; set; }

    public int Pattern7LaborRFMSID { get; set; }

    public double Pattern7GP { get; set; }

    public double Pattern7GrossSell { get; set; }

    public double Pattern7SalesTax { get; set; }

    public double Pattern7NetSell { get; set; }

    public double Pattern7DiagLabor { get; set; }

    public int Pattern7DiagLaborRFMSID { get; set; }

    public double Pattern7DiagGP { get; set; }

    public double Pattern7DiagGrossSell { get; set; }

    public double Pattern7DiagSalesTax { get; set; }

    public double Pattern7DiagNetSell { get; set; }

    public double Pattern8Labor { get; set; }

    public int Pattern8LaborRFMSID { get; set; }

    public double Pattern8GP { get; set; }

    public double Pattern8GrossSell { get; set; }

    public double Pattern8SalesTax { get; set; }

    public double Pattern8NetSell { get; set; }

    public double Pattern8DiagLabor { get; set; }

    public int Pattern8DiagLaborRFMSID { get; set; }

    public double Pattern8DiagGP { get; set; }

    public double Pattern8DiagGrossSell { get; set; }

    public double Pattern8DiagSalesTax { get; set; }

    public double Pattern8DiagNetSell { get; set; }

    public double Pattern9Labor { get; set; }

    public int Pattern9LaborRFMSID { get; set; }

    public double Pattern9GP { get; set; }

    public double Pattern9GrossSell { get; set; }

    public double Pattern9SalesTax { get; set; }

    public double Pattern9NetSell { get; set; }

    public double Pattern9DiagLabor { get; set; }

    public int Pattern9DiagLaborRFMSID { get; set; }

    public double Pattern9DiagGP { get; set; }

    public double Pattern9DiagGrossSell { get; set; }

    public double Pattern9DiagSalesTax { get; set; }

    public double Pattern9DiagNetSell { get; set; }

    /// <summary>
    /// Pattern10 is the last numbered group. No array or loop links the groups, so an eleventh
    /// group would need twelve new properties, two new Use flags and matching lines in Merge.
    /// </summary>
    public double Pattern10Labor { get; set; }

    public int Pattern10LaborRFMSID { get; set; }

    public double Pattern10GP { get; set; }

    public double Pattern10GrossSell { get; set; }

    public double Pattern10SalesTax { get; set; }

    public double Pattern10NetSell { get; set; }

    public double Pattern10DiagLabor { get; set; }

    public int Pattern10DiagLaborRFMSID { get; set; }

    public double Pattern10DiagGP { get; set; }

    public double Pattern10DiagGrossSell { get; set; }

    public double Pattern10DiagSalesTax { get; set; }

    public double Pattern10DiagNetSell { get; set; }

    /// <summary>
    /// StdUse belongs to the base set, and Pattern1Use to Pattern10Use each belong to one numbered
    /// group. All of these bools read false on a new instance until something sets them.
    /// </summary>
    public bool StdUse { get; set; }

    public bool Pattern1Use { get; set; }

    public bool Pattern2Use { get; set; }

    public bool Pattern3Use { get; set; }

    public bool Pattern4Use { get; set; }

    public bool Pattern5Use { get; set; }

    public bool Pattern6Use { get; set; }

    public bool Pattern7Use { get; set; }

    public bool Pattern8Use { get; set; }

    public bool Pattern9Use { get; set; }

    public bool Pattern10Use { get; set; }

    /// <summary>
    /// DiagUse and the Pattern Diag flags that follow form the Diag counterpart of the flags above,
    /// again one flag per group.
    /// </summary>
    public bool DiagUse { get; set; }

    public bool Pattern1DiagUse { get; set; }

    public bool Pattern2DiagUse { get; set; }

    public bool Pattern3DiagUse { get; set; }

    public bool Pattern4DiagUse { get; set; }

    public bool Pattern5DiagUse { get; set; }

    public bool Pattern6DiagUse { get; set; }

    public bool Pattern7DiagUse { get; set; }

    public bool Pattern8DiagUse { get; set; }

    public bool Pattern9DiagUse { get; set; }

    public bool Pattern10DiagUse { get; set; }

    /// <summary>
    /// Audit fields have internal setters, so only code in this assembly can write them. The
    /// DateTime? values are null until stamped, and InsertedBy is null on a new instance.
    /// </summary>
    public string InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public string LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Declared apart from the pricing groups, but Merge copies it like every other settable
    /// property.
    /// </summary>
    public bool SelectedCost { get; set; }

    /// <summary>
    /// This is a key-only check with no database lookup. Any nonzero OptionSpecID counts as
    /// existing, so 7 and -1 both give true and only 0 gives false.
    /// </summary>
    public override bool ExistsInDatabase => this.OptionSpecID != 0;

    /// <summary>
    /// Always the inverse of ExistsInDatabase: an ID of 0 means an insert and an ID of 7 does not.
    /// The answer does not change after Merge, because Merge does not copy the ID.
    /// </summary>
    public override bool IsInsert => !this.ExistsInDatabase;

    public override string DefaultFriendlyIdentity
    {
      get
      {
        // The identity text is just the key. An unsaved record reports "0", so two unsaved records
        // report the same identity.
        return this.OptionSpecID.ToString();
      }
    }

    /// <summary>
    /// Returns the TABLE member for every instance, so the friendly name does not vary with the
    /// record's contents.
    /// </summary>
    public override string DefaultFriendlyName => TABLE;
  }
}
