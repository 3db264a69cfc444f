/*
 * Sets up a newly created VOptionSpec so that every member starts from a known empty value instead
 * of whatever the language would give it. The constructor works through the members in groups:
 * identifiers and measurements, the standard and diagonal pricing amounts, descriptive text, ten
 * repeated pattern pricing blocks, the use flags, and the audit fields. Each statement writes the
 * private backing field first and then passes that same value to the public property. Only after
 * every member holds its default does it call AddOnInit(true), so that call always sees a fully
 * reset object.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public partial class VOptionSpec : AbstractModel
    {
        #region Constructors
        /// <summary>
        /// Parameterless constructor. A member added to the class that has no matching line here
        /// keeps the language default: null for strings, zero for numbers and false for flags. It
        /// would not get the empty-string or zero value that the members below receive.
        /// </summary>
        public VOptionSpec()
        {
            // In the chained form `this.X = this._x = 0`, the inner assignment runs first and
            // stores 0 in the backing field. That assignment expression has the field's type and
            // value, and the result is what the property setter receives. For example, if
            // _optionSpecID is an int, the field becomes 0 first and the OptionSpecID setter is
            // then called with 0.
            this.OptionSpecID = this._optionSpecID = 0;
            this.ProjectID = this._projectID = 0;
            this.OptionCategoryID = this._optionCategoryID = 0;
            this.ZENLAVOProductID = this._zenlaVoProductID = 0;
            // Text members get "" rather than null. Code that reads them straight after
            // construction can therefore call string methods such as Length or Trim without a null
            // check.
            this.MillStyle = this._millStyle = "";
            this.PrivateStyle = this._privateStyle = "";
            this.Supplier = this._supplier = "";
            this.Group = this._group = "";
            // The dimensions, cost, tax, labor and sell amounts all start at zero. A fresh spec
            // therefore carries no price until values are loaded or assigned.
            this.Width = this._width = 0;
            this.Length = this._length = 0;
            this.Cost = this._cost = 0;
            this.UseTax = this._useTax = 0;
            this.Labor = this._labor = 0;
            this.ZENLAVOLaborID = this._zenlaVoLaborID = 0;
            this.GP = this._gP = 0;
            this.GrossSell = this._grossSell = 0;
            this.SalesTax = this._salesTax = 0;
            this.NetSell = this._netSell = 0;
            // The Diag group repeats the standard labor, ID, GP, gross sell, sales tax and net
            // sell members as a separate set. Each member is zeroed independently of its standard
            // counterpart.
            this.DiagLabor = this._diagLabor = 0;
            this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = 0;
            this.DiagGP = this._diagGP = 0;
            this.DiagGrossSell = this._diagGrossSell = 0;
            this.DiagSalesTax = this._diagSalesTax = 0;
            this.DiagNetSell = this._diagNetSell = 0;
            // Assigning null here compiles only because both the field and the property accept
            // null. The two date members therefore start empty rather than holding a default date.
            this.DateRemoved = this._dateRemoved = null;
            this.DateAdded = this._dateAdded = null;
            this.Units = this._units = "";
            this.PrivateSupplier = this._privateSupplier = "";
            this.Description = this._description = "";
            // CheckQty starts as false, like every boolean set in this constructor.
            this.CheckQty = this._checkQty = false;
            this.Description2 = this._description2 = "";
            this.LaborPC = this._laborPC = "";
            this.UnusedString = this._unusedString = "";
            this.PrivStyleNum = this._privStyleNum = "";
            this.TUType = this._tUType = false;
            // Pattern1 through Pattern10 each repeat the same twelve members: labor, its ID, GP,
            // gross sell, sales tax and net sell, plus the Diag version of each. Adding another
            // pattern, or another member to a pattern, means adding lines to every block in the
            // same order. Otherwise one pattern would be left with language defaults.
            this.Pattern1Labor = this._pattern1Labor = 0;
            this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = 0;
            this.Pattern1GP = this._pattern1GP = 0;
            this.Pattern1GrossSell = this._pattern1GrossSell = 0;
            this.Pattern1SalesTax = this._pattern1SalesTax = 0;
            this.Pattern1NetSell = this._pattern1NetSell = 0;
            this.Pattern1DiagLabor = this._pattern1DiagLabor = 0;
            this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = 0;
            this.Pattern1DiagGP = this._pattern1DiagGP = 0;
            this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = 0;
            this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = 0;
            this.Pattern1DiagNetSell = this._pattern1DiagNetSell = 0;
            // The Pattern2 block mirrors Pattern1 member for member. The same holds for each later
            // block, up to Pattern10.
            this.Pattern2Labor = this._pattern2Labor = 0;
            this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = 0;
            this.Pattern2GP = this._pattern2GP = 0;
            this.Pattern2GrossSell = this._pattern2GrossSell = 0;
            this.Pattern2SalesTax = this._pattern2SalesTax = 0;
            this.Pattern2NetSell = this._pattern2NetSell = 0;
            this.Pattern2DiagLabor = this._pattern2DiagLabor = 0;
            this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = 0;
            this.Pattern2DiagGP = this._pattern2DiagGP = 0;
            this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = 0;
            this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = 0;
            this.Pattern2DiagNetSell = this._pattern2DiagNetSell = 0;
            this.Pattern3Labor = this._pattern3Labor = 0;
            this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = 0;
            this.Pattern3GP = this._pattern3GP = 0;
            this.Pattern3GrossSell = this._pattern3GrossSell = 0;
            this.Pattern3SalesTax = this._pattern3SalesTax = 0;
            this.Pattern3NetSell = this._pattern3NetSell = 0;
            this.Pattern3DiagLabor = this._pattern3DiagLabor = 0;
            this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = 0;
            this.Pattern3DiagGP = this._pattern3DiagGP = 0;
            this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = 0;
            this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = 0;
            this.Pattern3DiagNetSell = this._pattern3DiagNetSell = 0;
            this.Pattern4Labor = this._pattern4Labor = 0;
            this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = 0;
            this.Pattern4GP = this._pattern4GP = 0;
            this.Pattern4GrossSell = this._pattern4GrossSell = 0;
            this.Pattern4SalesTax = this._pattern4SalesTax = 0;
            this.Pattern4NetSell = this._pattern4NetSell = 0;
            this.Pattern4DiagLabor = this._pattern4DiagLabor = 0;
            this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = 0;
            this.Pattern4DiagGP = this._pattern4DiagGP = 0;
            this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = 0;
            this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = 0;
            this.Pattern4DiagNetSell = this._pattern4DiagNetSell = 0;
            this.Pattern5Labor = this._pattern5Labor = 0;
            this.Pattern5LaborRFMSID = this._pattern5LaborRFMSID = 0;
            this.Pattern5GP = this._pattern5GP = 0;
            this.Pattern5GrossSell = this._pattern5GrossSell = 0;
            this.Pattern5SalesTax = this._pattern5SalesTax = 0;
            this.Pattern5NetSell = this._pattern5NetSell = 0;
            this.Pattern5DiagLabor = this._pattern5DiagLabor = 0;
            this.Pattern5DiagLaborRFMSID = this._pattern5DiagLaborRFMSID = 0;
            this.Pattern5DiagGP = this._pattern5DiagGP = 0;
            this.Pattern5DiagGrossSell = this._pattern5DiagGrossSell = 0;
            this.Pattern5DiagSalesTax = this._pattern5DiagSalesTax = 0;
            this.Pattern5DiagNetSell = this._pattern5DiagNetSell = 0;
            this.Pattern6Labor = this._pattern6Labor = 0;
            this.Pattern6LaborRFMSID = this._pattern6LaborRFMSID = 0;
            this.Pattern6GP = this._pattern6GP = 0;
            this.Pattern6GrossSell = this._pattern6GrossSell = 0;
            this.Pattern6SalesTax = this._pattern6SalesTax = 0;
            this.Pattern6NetSell = this._pattern6NetSell = 0;
            this.Pattern6DiagLabor = this._pattern6DiagLabor = 0;
            this.Pattern6DiagLaborRFMSID = this._pattern6DiagLaborRFMSID = 0;
            this.Pattern6DiagGP = this._pattern6DiagGP = 0;
            this.Pattern6DiagGrossSell = this._pattern6DiagGrossSell = 0;
            this.Pattern6DiagSalesTax = this._pattern6DiagSalesTax = 0;
            this.Pattern6DiagNetSell = this._pattern6DiagNetSell = 0;
            this.Pattern7Labor = this._pattern7Labor = 0;
            this.Pattern7LaborRFMSID = this._pattern7LaborRFMSID = 0;
            this.Pattern7GP = this._pattern7GP = 0;
            this.Pattern7GrossSell = this._pattern7GrossSell = 0;
            this.Pattern7SalesTax = this._pattern7SalesTax = 0;
            this.Pattern7NetSell = this._pattern7NetSell = 0;
            this.Pattern7DiagLabor = this._pattern7DiagLabor = 0;
            this.Pattern7DiagLaborRFMSID = this._pattern7DiagLaborRFMSID = 0;
            this.Pattern7DiagGP = this._pattern7DiagGP = 0;
            this.Pattern7DiagGrossSell = this._pattern7DiagGrossSell = 0;
            this.Pattern7DiagSalesTax = this._pattern7DiagSalesTax = 0;
            this.Pattern7DiagNetSell = this._pattern7DiagNetSell = 0;
            this.Pattern8Labor = this._pattern8Labor = 0;
            this.Pattern8LaborRFMSID = this._pattern8LaborRFMSID = 0;
            this.Pattern8GP = this._pattern8GP = 0;
            this.Pattern8GrossSell = this._pattern8GrossSell = 0;
            this.Pattern8SalesTax = this._pattern8SalesTax = 0;
            this.Pattern8NetSell = this._pattern8NetSell = 0;
            this.Pattern8DiagLabor = this._pattern8DiagLabor = 0;
            this.Pattern8DiagLaborRFMSID = this._pattern8DiagLaborRFMSID = 0;
            this.Pattern8DiagGP = this._pattern8DiagGP = 0;
            this.Pattern8DiagGrossSell = this._pattern8DiagGrossSell = 0;
            this.Pattern8DiagSalesTax = this._pattern8DiagSalesTax = 0;
            this.Pattern8DiagNetSell = this._pattern8DiagNetSell = 0;
            this.Pattern9Labor = this._pattern9Labor = 0;
            this.Pattern9LaborRFMSID = this._pattern9LaborRFMSID = 0;
            this.Pattern9GP = this._pattern9GP = 0;
            this.Pattern9GrossSell = this._pattern9GrossSell = 0;
            this.Pattern9SalesTax = this._pattern9SalesTax = 0;
            this.Pattern9NetSell = this._pattern9NetSell = 0;
            this.Pattern9DiagLabor = this._pattern9DiagLabor = 0;
            this.Pattern9DiagLaborRFMSID = this._pattern9DiagLaborRFMSID = 0;
            this.Pattern9DiagGP = this._pattern9DiagGP = 0;
            this.Pattern9DiagGrossSell = this._pattern9DiagGrossSell = 0;
            this.Pattern9DiagSalesTax = this._pattern9DiagSalesTax = 0;
            this.Pattern9DiagNetSell = this._pattern9DiagNetSell = 0;
            this.Pattern10Labor = this._pattern10Labor = 0;
            this.Pattern10LaborRFMSID = this._pattern10LaborRFMSID = 0;
            this.Pattern10GP = this._pattern10GP = 0;
            this.Pattern10GrossSell = this._pattern10GrossSell = 0;
            this.Pattern10SalesTax = this._pattern10SalesTax = 0;
            this.Pattern10NetSell = this._pattern10NetSell = 0;
            this.Pattern10DiagLabor = this._pattern10DiagLabor = 0;
            this.Pattern10DiagLaborRFMSID = this._pattern10DiagLaborRFMSID = 0;
            this.Pattern10DiagGP = this._pattern10DiagGP = 0;
            this.Pattern10DiagGrossSell = this._pattern10DiagGrossSell = 0;
            this.Pattern10DiagSalesTax = this._pattern10DiagSalesTax = 0;
            this.Pattern10DiagNetSell = this._pattern10DiagNetSell = 0;
            // The use flags come in two parallel runs of eleven. StdUse with Pattern1Use to
            // Pattern10Use forms the first, and DiagUse with Pattern1DiagUse to Pattern10DiagUse
            // forms the second. All twenty-two start as false, so no pricing set is switched on in
            // a new object.
            this.StdUse = this._stdUse = false;
            this.Pattern1Use = this._pattern1Use = false;
            this.Pattern2Use = this._pattern2Use = false;
            this.Pattern3Use = this._pattern3Use = false;
            this.Pattern4Use = this._pattern4Use = false;
            this.Pattern5Use = this._pattern5Use = false;
            this.Pattern6Use = this._pattern6Use = false;
            this.Pattern7Use = this._pattern7Use = false;
            this.Pattern8Use = this._pattern8Use = false;
            this.Pattern9Use = this._pattern9Use = false;
            this.Pattern10Use = this._pattern10Use = false;
            // DiagUse opens the diagonal run of flags. It is kept separate from StdUse, so each of
            // the two runs can be switched on without the other.
            this.DiagUse = this._diagUse = false;
            this.Pattern1DiagUse = this._pattern1DiagUse = false;
            this.Pattern2DiagUse = this._pattern2DiagUse = false;
            this.Pattern3DiagUse = this._pattern3DiagUse = false;
            this.Pattern4DiagUse = this._pattern4DiagUse = false;
            this.Pattern5DiagUse = this._pattern5DiagUse = false;
            this.Pattern6DiagUse = this._pattern6DiagUse = false;
            this.Pattern7DiagUse = this._pattern7DiagUse = false;
            this.Pattern8DiagUse = this._pattern8DiagUse = false;
            this.Pattern9DiagUse = this._pattern9DiagUse = false;
            this.Pattern10DiagUse = this._pattern10DiagUse = false;
            // The audit members start blank: the user names are empty strings and the timestamps
            // are null. A new object therefore carries no record of who inserted or last changed
            // it.
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            // SelectedCost is the last member set. It starts as false, like the use flags.
            this.SelectedCost = this._selectedCost = false;
            // AddOnInit runs last, after all members above have their defaults. Anything it reads
            // or overrides sees the reset values, not the language defaults. Moving this call
            // earlier would let the assignments below it overwrite whatever it set.
            AddOnInit(true);
        }
        #endregion
    }
}
