/*
 * Builds a VOptionSpec as a field-by-field copy of another one through a constructor on the
 * partial class. It first runs the parameterless constructor. When a source is given, it writes
 * each listed value into both the backing field and the public property, then calls
 * AddOnInit(false). The optional clearPrimaryKey flag decides whether OptionSpecID comes along,
 * while every other value listed here is copied regardless of it. Passing null gives an object
 * with only the parameterless constructor's defaults.
 */
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public partial class VOptionSpec : AbstractModel
    {
        /// <summary>
        /// Chaining to this() puts the parameterless constructor's defaults in place before any
        /// copying. Any member not listed below keeps those defaults in the copy rather than taking
        /// the source's value. A maintainer who adds a property to the class must add a matching
        /// line here, or copies will quietly lose it. clearPrimaryKey defaults to true, so new
        /// VOptionSpec(other) yields an object without the source's OptionSpecID, while new
        /// VOptionSpec(other, false) keeps it.
        /// </summary>
        public VOptionSpec(VOptionSpec voptionspec, bool clearPrimaryKey = true)
            : this()
        {
            // A null source is accepted rather than rejected. The object is then exactly what
            // this() produced, and the AddOnInit(false) call at the end of this block is not made
            // for it.
            if (voptionspec != null)
            {
                // With the default of true, OptionSpecID and _optionSpecID keep their values from
                // this(), so the copy does not share the source's key. Passing false copies the
                // key, and both objects then carry the same OptionSpecID.
                if (!clearPrimaryKey)
                {
                    // Every assignment in this block uses the same chained form, and assignment
                    // groups from the right. The backing field is assigned first, and the value of
                    // that assignment is then passed to the property setter. Any logic in a setter
                    // therefore runs while its own field already holds the new value, and a setter
                    // that compares the incoming value against its field will find them equal.
                    this.OptionSpecID = this._optionSpecID = voptionspec.OptionSpecID;
                }
                // ProjectID and OptionCategoryID are copied whatever clearPrimaryKey says, so a
                // copy with a cleared key still carries the same ProjectID and OptionCategoryID as
                // its source.
                this.ProjectID = this._projectID = voptionspec.ProjectID;
                this.OptionCategoryID = this._optionCategoryID = voptionspec.OptionCategoryID;
                this.ZENLAVOProductID = this._zenlaVoProductID = voptionspec.ZENLAVOProductID;
                this.MillStyle = this._millStyle = voptionspec.MillStyle;
                this.PrivateStyle = this._privateStyle = voptionspec.PrivateStyle;
                this.Supplier = this._supplier = voptionspec.Supplier;
                this.Group = this._group = voptionspec.Group;
                // Order matters if setters read other fields. When the setter on this line runs,
                // fields assigned on earlier lines already hold the source's values, but fields
                // assigned further down still hold the defaults from this(). For example, a Width
                // setter that consulted _cost would see the default, because Cost is copied two
                // lines later.
                this.Width = this._width = voptionspec.Width;
                this.Length = this._length = voptionspec.Length;
                this.Cost = this._cost = voptionspec.Cost;
                this.UseTax = this._useTax = voptionspec.UseTax;
                // From Labor down to DiagNetSell, one group of twelve values is copied: Labor,
                // ZENLAVOLaborID, GP, GrossSell, SalesTax and NetSell, then the same six with a
                // Diag prefix. The PatternN blocks below repeat this shape.
                this.Labor = this._labor = voptionspec.Labor;
                this.ZENLAVOLaborID = this._zenlaVoLaborID = voptionspec.ZENLAVOLaborID;
                this.GP = this._gP = voptionspec.GP;
                // Values are copied exactly as stored, and none is recomputed from the others
                // here. NetSell in the copy equals the source's NetSell rather than being rebuilt
                // from GrossSell and SalesTax, and the same holds for the Diag values.
                this.GrossSell = this._grossSell = voptionspec.GrossSell;
                this.SalesTax = this._salesTax = voptionspec.SalesTax;
                this.NetSell = this._netSell = voptionspec.NetSell;
                this.DiagLabor = this._diagLabor = voptionspec.DiagLabor;
                this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = voptionspec.ZENLAVODiagLaborID;
                this.DiagGP = this._diagGP = voptionspec.DiagGP;
                this.DiagGrossSell = this._diagGrossSell = voptionspec.DiagGrossSell;
                this.DiagSalesTax = this._diagSalesTax = voptionspec.DiagSalesTax;
                this.DiagNetSell = this._diagNetSell = voptionspec.DiagNetSell;
                // DateRemoved and DateAdded are taken from the source, not set to the time of
                // copying, so a copy of a spec with a DateRemoved carries that same DateRemoved.
                this.DateRemoved = this._dateRemoved = voptionspec.DateRemoved;
                this.DateAdded = this._dateAdded = voptionspec.DateAdded;
                this.Units = this._units = voptionspec.Units;
                this.PrivateSupplier = this._privateSupplier = voptionspec.PrivateSupplier;
                this.Description = this._description = voptionspec.Description;
                this.CheckQty = this._checkQty = voptionspec.CheckQty;
                this.Description2 = this._description2 = voptionspec.Description2;
                this.LaborPC = this._laborPC = voptionspec.LaborPC;
                // UnusedString is copied like any other value despite its name. Dropping this line
                // would leave the copy with the default from this().
                this.UnusedString = this._unusedString = voptionspec.UnusedString;
                this.PrivStyleNum = this._privStyleNum = voptionspec.PrivStyleNum;
                this.TUType = this._tUType = voptionspec.TUType;
                // Pattern1 through Pattern10 each get twelve lines in a fixed order: Labor,
                // LaborRFMSID, GP, GrossSell, SalesTax and NetSell, then DiagLabor,
                // DiagLaborRFMSID, DiagGP, DiagGrossSell, DiagSalesTax and DiagNetSell, giving 120
                // lines in all. The pattern groups use LaborRFMSID and DiagLaborRFMSID in the
                // positions where the top group uses ZENLAVOLaborID and ZENLAVODiagLaborID. When
                // editing a pattern, check that both sides of each line name the same pattern
                // number, because a mismatched pair still compiles when the types agree.
                this.Pattern1Labor = this._pattern1Labor = voptionspec.Pattern1Labor;
                this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = voptionspec.Pattern1LaborRFMSID;
                this.Pattern1GP = this._pattern1GP = voptionspec.Pattern1GP;
                this.Pattern1GrossSell = this._pattern1GrossSell = voptionspec.Pattern1GrossSell;
                this.Pattern1SalesTax = this._pattern1SalesTax = voptionspec.Pattern1SalesTax;
                this.Pattern1NetSell = this._pattern1NetSell = voptionspec.Pattern1NetSell;
                this.Pattern1DiagLabor = this._pattern1DiagLabor = voptionspec.Pattern1DiagLabor;
                this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = voptionspec.Pattern1DiagLaborRFMSID;
                this.Pattern1DiagGP = this._pattern1DiagGP = voptionspec.Pattern1DiagGP;
                this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = voptionspec.Pattern1DiagGrossSell;
                this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = voptionspec.Pattern1DiagSalesTax;
                this.Pattern1DiagNetSell = this._pattern1DiagNetSell = voptionspec.Pattern1DiagNetSell;
                // Pattern2 starts here, with the same twelve-line shape as Pattern1 and every name
                // carrying the 2.
                this.Pattern2Labor = this._pattern2Labor = voptionspec.Pattern2Labor;
                this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = voptionspec.Pattern2LaborRFMSID;
                this.Pattern2GP = this._pattern2GP = voptionspec.Pattern2GP;
                this.Pattern2GrossSell = this._pattern2GrossSell = voptionspec.Pattern2GrossSell;
                this.Pattern2SalesTax = this._pattern2SalesTax = voptionspec.Pattern2SalesTax;
                this.Pattern2NetSell = this._pattern2NetSell = voptionspec.Pattern2NetSell;
                this.Pattern2DiagLabor = this._pattern2DiagLabor = voptionspec.Pattern2DiagLabor;
                this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = voptionspec.Pattern2DiagLaborRFMSID;
                this.Pattern2DiagGP = this._pattern2DiagGP = voptionspec.Pattern2DiagGP;
                this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = voptionspec.Pattern2DiagGrossSell;
                this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = voptionspec.Pattern2DiagSalesTax;
                this.Pattern2DiagNetSell = this._pattern2DiagNetSell = voptionspec.Pattern2DiagNetSell;
                this.Pattern3Labor = this._pattern3Labor = voptionspec.Pattern3Labor;
                this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = voptionspec.Pattern3LaborRFMSID;
                this.Pattern3GP = this._pattern3GP = voptionspec.Pattern3GP;
                this.Pattern3GrossSell = this._pattern3GrossSell = voptionspec.Pattern3GrossSell;
                this.Pattern3SalesTax = this._pattern3SalesTax = voptionspec.Pattern3SalesTax;
                this.Pattern3NetSell = this._pattern3NetSell = voptionspec.Pattern3NetSell;
                this.Pattern3DiagLabor = this._pattern3DiagLabor = voptionspec.Pattern3DiagLabor;
                this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = voptionspec.Pattern3DiagLaborRFMSID;
                this.Pattern3DiagGP = this._pattern3DiagGP = voptionspec.Pattern3DiagGP;
                this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = voptionspec.Pattern3DiagGrossSell;
                this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = voptionspec.Pattern3DiagSalesTax;
                this.Pattern3DiagNetSell = this._pattern3DiagNetSell = voptionspec.Pattern3DiagNetSell;
                this.Pattern4Labor = this._pattern4Labor = voptionspec.Pattern4Labor;
                this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = voptionspec.Pattern4LaborRFMSID;
                this.Pattern4GP = this._pattern4GP = voptionspec.Pattern4GP;
                this.Pattern4GrossSell = this._pattern4GrossSell = voptionspec.Pattern4GrossSell;
                this.Pattern4SalesTax = this._pattern4SalesTax = voptionspec.Pattern4SalesTax;
                this.Pattern4NetSell = this._pattern4NetSell = voptionspec.Pattern4NetSell;
                this.Pattern4DiagLabor = this._pattern4DiagLabor = voptionspec.Pattern4DiagLabor;
                this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = voptionspec.Pattern4DiagLaborRFMSID;
                this.Pattern4DiagGP = this._pattern4DiagGP = voptionspec.Pattern4DiagGP;
                this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = voptionspec.Pattern4DiagGrossSell;
                this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = voptionspec.Pattern4DiagSalesTax;
                this.Pattern4DiagNetSell = this._pattern4DiagNetSell = voptionspec.Pattern4DiagNetSell;
                this.Pattern5Labor = this._pattern5Labor = voptionspec.Pattern5Labor;
                this.Pattern5LaborRFMSID = this._pattern5LaborRFMSID = voptionspec.Pattern5LaborRFMSID;
                this.Pattern5GP = this._pattern5GP = voptionspec.Pattern5GP;
                this.Pattern5GrossSell = this._pattern5GrossSell = voptionspec.Pattern5GrossSell;
                this.Pattern5SalesTax = this._pattern5SalesTax = voptionspec.Pattern5SalesTax;
                this.Pattern5NetSell = this._pattern5NetSell = voptionspec.Pattern5NetSell;
                this.Pattern5DiagLabor = this._pattern5DiagLabor = voptionspec.Pattern5DiagLabor;
                this.Pattern5DiagLaborRFMSID = this._pattern5DiagLaborRFMSID = voptionspec.Pattern5DiagLaborRFMSID;
                this.Pattern5DiagGP = this._pattern5DiagGP = voptionspec.Pattern5DiagGP;
                this.Pattern5DiagGrossSell = this._pattern5DiagGrossSell = voptionspec.Pattern5DiagGrossSell;
                this.Pattern5DiagSalesTax = this._pattern5DiagSalesTax = voptionspec.Pattern5DiagSalesTax;
                this.Pattern5DiagNetSell = this._pattern5DiagNetSell = voptionspec.Pattern5DiagNetSell;
                this.Pattern6Labor = this._pattern6Labor = voptionspec.Pattern6Labor;
                this.Pattern6LaborRFMSID = this._pattern6LaborRFMSID = voptionspec.Pattern6LaborRFMSID;
                this.Pattern6GP = this._pattern6GP = voptionspec.Pattern6GP;
                this.Pattern6GrossSell = this._pattern6GrossSell = voptionspec.Pattern6GrossSell;
                this.Pattern6SalesTax = this._pattern6SalesTax = voptionspec.Pattern6SalesTax;
                this.Pattern6NetSell = this._pattern6NetSell = voptionspec.Pattern6NetSell;
                this.Pattern6DiagLabor = this._pattern6DiagLabor = voptionspec.Pattern6DiagLabor;
                this.Pattern6DiagLaborRFMSID = this._pattern6DiagLaborRFMSID = voptionspec.Pattern6DiagLaborRFMSID;
                this.Pattern6DiagGP = this._pattern6DiagGP = voptionspec.Pattern6DiagGP;
                this.Pattern6DiagGrossSell = this._pattern6DiagGrossSell = voptionspec.Pattern6DiagGrossSell;
                this.Pattern6DiagSalesTax = this._pattern6DiagSalesTax = voptionspec.Pattern6DiagSalesTax;
                this.Pattern6DiagNetSell = this._pattern6DiagNetSell = voptionspec.Pattern6DiagNetSell;
                this.Pattern7Labor = this._pattern7Labor = voptionspec.Pattern7Labor;
                this.Pattern7LaborRFMSID = this._pattern7LaborRFMSID = voptionspec.Pattern7LaborRFMSID;
                this.Pattern7GP = this._pattern7GP = voptionspec.Pattern7GP;
                this.Pattern7GrossSell = this._pattern7GrossSell = voptionspec.Pattern7GrossSell;
                this.Pattern7SalesTax = this._pattern7SalesTax = voptionspec.Pattern7SalesTax;
                this.Pattern7NetSell = this._pattern7NetSell = voptionspec.Pattern7NetSell;
                this.Pattern7DiagLabor = this._pattern7DiagLabor = voptionspec.Pattern7DiagLabor;
                this.Pattern7DiagLaborRFMSID = this._pattern7DiagLaborRFMSID = voptionspec.Pattern7DiagLaborRFMSID;
                this.Pattern7DiagGP = this._pattern7DiagGP = voptionspec.Pattern7DiagGP;
                this.Pattern7DiagGrossSell = this._pattern7DiagGrossSell = voptionspec.Pattern7DiagGrossSell;
                this.Pattern7DiagSalesTax = this._pattern7DiagSalesTax = voptionspec.Pattern7DiagSalesTax;
                this.Pattern7DiagNetSell = this._pattern7DiagNetSell = voptionspec.Pattern7DiagNetSell;
                this.Pattern8Labor = this._pattern8Labor = voptionspec.Pattern8Labor;
                this.Pattern8LaborRFMSID = this._pattern8LaborRFMSID = voptionspec.Pattern8LaborRFMSID;
                this.Pattern8GP = this._pattern8GP = voptionspec.Pattern8GP;
                this.Pattern8GrossSell = this._pattern8GrossSell = voptionspec.Pattern8GrossSell;
                this.Pattern8SalesTax = this._pattern8SalesTax = voptionspec.Pattern8SalesTax;
                this.Pattern8NetSell = this._pattern8NetSell = voptionspec.Pattern8NetSell;
                this.Pattern8DiagLabor = this._pattern8DiagLabor = voptionspec.Pattern8DiagLabor;
                this.Pattern8DiagLaborRFMSID = this._pattern8DiagLaborRFMSID = voptionspec.Pattern8DiagLaborRFMSID;
                this.Pattern8DiagGP = this._pattern8DiagGP = voptionspec.Pattern8DiagGP;
                this.Pattern8DiagGrossSell = this._pattern8DiagGrossSell = voptionspec.Pattern8DiagGrossSell;
                this.Pattern8DiagSalesTax = this._pattern8DiagSalesTax = voptionspec.Pattern8DiagSalesTax;
                this.Pattern8DiagNetSell = this._pattern8DiagNetSell = voptionspec.Pattern8DiagNetSell;
                this.Pattern9Labor = this._pattern9Labor = voptionspec.Pattern9Labor;
                this.Pattern9LaborRFMSID = this._pattern9LaborRFMSID = voptionspec.Pattern9LaborRFMSID;
                this.Pattern9GP = this._pattern9GP = voptionspec.Pattern9GP;
                this.Pattern9GrossSell = this._pattern9GrossSell = voptionspec.Pattern9GrossSell;
                this.Pattern9SalesTax = this._pattern9SalesTax = voptionspec.Pattern9SalesTax;
                this.Pattern9NetSell = this._pattern9NetSell = voptionspec.Pattern9NetSell;
                this.Pattern9DiagLabor = this._pattern9DiagLabor = voptionspec.Pattern9DiagLabor;
                this.Pattern9DiagLaborRFMSID = this._pattern9DiagLaborRFMSID = voptionspec.Pattern9DiagLaborRFMSID;
                this.Pattern9DiagGP = this._pattern9DiagGP = voptionspec.Pattern9DiagGP;
                this.Pattern9DiagGrossSell = this._pattern9DiagGrossSell = voptionspec.Pattern9DiagGrossSell;
                this.Pattern9DiagSalesTax = this._pattern9DiagSalesTax = voptionspec.Pattern9DiagSalesTax;
                this.Pattern9DiagNetSell = this._pattern9DiagNetSell = voptionspec.Pattern9DiagNetSell;
                // Pattern10 is the last pattern copied. A new pattern added to the class would
                // need its own twelve lines after this block, plus its Use and DiagUse flags in
                // the lists that follow.
                this.Pattern10Labor = this._pattern10Labor = voptionspec.Pattern10Labor;
                this.Pattern10LaborRFMSID = this._pattern10LaborRFMSID = voptionspec.Pattern10LaborRFMSID;
                this.Pattern10GP = this._pattern10GP = voptionspec.Pattern10GP;
                this.Pattern10GrossSell = this._pattern10GrossSell = voptionspec.Pattern10GrossSell;
                this.Pattern10SalesTax = this._pattern10SalesTax = voptionspec.Pattern10SalesTax;
                this.Pattern10NetSell = this._pattern10NetSell = voptionspec.Pattern10NetSell;
                this.Pattern10DiagLabor = this._pattern10DiagLabor = voptionspec.Pattern10DiagLabor;
                this.Pattern10DiagLaborRFMSID = this._pattern10DiagLaborRFMSID = voptionspec.Pattern10DiagLaborRFMSID;
                this.Pattern10DiagGP = this._pattern10DiagGP = voptionspec.Pattern10DiagGP;
                this.Pattern10DiagGrossSell = this._pattern10DiagGrossSell = voptionspec.Pattern10DiagGrossSell;
                this.Pattern10DiagSalesTax = this._pattern10DiagSalesTax = voptionspec.Pattern10DiagSalesTax;
                this.Pattern10DiagNetSell = this._pattern10DiagNetSell = voptionspec.Pattern10DiagNetSell;
                // StdUse plus Pattern1Use to Pattern10Use form eleven flags, one for the top group
                // and one for each pattern. Each is copied on its own, so the copy keeps exactly
                // the source's selection.
                this.StdUse = this._stdUse = voptionspec.StdUse;
                this.Pattern1Use = this._pattern1Use = voptionspec.Pattern1Use;
                this.Pattern2Use = this._pattern2Use = voptionspec.Pattern2Use;
                this.Pattern3Use = this._pattern3Use = voptionspec.Pattern3Use;
                this.Pattern4Use = this._pattern4Use = voptionspec.Pattern4Use;
                this.Pattern5Use = this._pattern5Use = voptionspec.Pattern5Use;
                this.Pattern6Use = this._pattern6Use = voptionspec.Pattern6Use;
                this.Pattern7Use = this._pattern7Use = voptionspec.Pattern7Use;
                this.Pattern8Use = this._pattern8Use = voptionspec.Pattern8Use;
                this.Pattern9Use = this._pattern9Use = voptionspec.Pattern9Use;
                this.Pattern10Use = this._pattern10Use = voptionspec.Pattern10Use;
                // DiagUse and Pattern1DiagUse to Pattern10DiagUse are the matching eleven flags
                // for the Diag values, copied the same way.
                this.DiagUse = this._diagUse = voptionspec.DiagUse;
                this.Pattern1DiagUse = this._pattern1DiagUse = voptionspec.Pattern1DiagUse;
                this.Pattern2DiagUse = this._pattern2DiagUse = voptionspec.Pattern2DiagUse;
                this.Pattern3DiagUse = this._pattern3DiagUse = voptionspec.Pattern3DiagUse;
                this.Pattern4DiagUse = this._pattern4DiagUse = voptionspec.Pattern4DiagUse;
                this.Pattern5DiagUse = this._pattern5DiagUse = voptionspec.Pattern5DiagUse;
                this.Pattern6DiagUse = this._pattern6DiagUse = voptionspec.Pattern6DiagUse;
                this.Pattern7DiagUse = this._pattern7DiagUse = voptionspec.Pattern7DiagUse;
                this.Pattern8DiagUse = this._pattern8DiagUse = voptionspec.Pattern8DiagUse;
                this.Pattern9DiagUse = this._pattern9DiagUse = voptionspec.Pattern9DiagUse;
                this.Pattern10DiagUse = this._pattern10DiagUse = voptionspec.Pattern10DiagUse;
                // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are copied
                // from the source as they are. This constructor does not stamp them with the
                // current user or time, so a copy reports the source's insert and change details
                // until something else sets them.
                this.InsertedBy = this._insertedBy = voptionspec.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = voptionspec.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = voptionspec.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = voptionspec.LastChangedDateTime;
                // SelectedCost is the last value copied, so its setter is the final one to run
                // before AddOnInit.
                this.SelectedCost = this._selectedCost = voptionspec.SelectedCost;
                // AddOnInit(false) runs only after every field and property above has been set, so
                // whatever it does sees the complete copied state. Moving a copy line below this
                // call would change what it sees.
                AddOnInit(false);
            }
        }
    }
}
