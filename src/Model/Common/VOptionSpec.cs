/*
 * Holds one option spec as private fields, with no methods or accessors of its own, and inherits
 * from AbstractModel. The fields fall into identity keys, product text and size values, a standard
 * and a diagonal pricing block, ten numbered pattern blocks that each repeat both pricing shapes,
 * twenty-two use flags that pair with those blocks, and audit fields. Until assigned, numeric
 * fields are zero, flags false, strings null and the nullable timestamps null.
 */
using System;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    /// <summary> 
    /// A class representing a database record in table dbo.OptionSpecs.
    /// </summary> 
    public partial class VOptionSpec : AbstractModel
    {
        /// <summary>
        /// Four integer identifiers. Ints default to zero, so a zero here reads the same as a key
        /// that was never assigned.
        /// </summary>
        private int _optionSpecID;
        private int _projectID;
        private int _optionCategoryID;
        private int _zenlaVoProductID;
        /// <summary>
        /// Text fields stay null, not empty, until assigned, so code that reads them must handle
        /// null.
        /// </summary>
        private string _millStyle;
        private string _privateStyle;
        private string _supplier;
        private string _group;
        /// <summary>
        /// Width and length are doubles, so fractional sizes are kept, and nothing here bounds or
        /// rounds them.
        /// </summary>
        private double _width;
        private double _length;
        /// <summary>
        /// Cost and use tax stand on their own, ahead of the standard pricing block that starts at
        /// _labor.
        /// </summary>
        private double _cost;
        private double _useTax;
        /// <summary>
        /// Standard pricing block of six fields in a fixed order: labour amount, labour ID, GP,
        /// gross sell, sales tax and net sell. Every other pricing block repeats this order, giving
        /// 2 + 10 × 2 = 22 blocks and 132 fields, so a field added to one shape needs a counterpart
        /// in each block.
        /// </summary>
        private double _labor;
        private int _zenlaVoLaborID;
        private double _gP;
        private double _grossSell;
        private double _salesTax;
        private double _netSell;
        /// <summary>
        /// Diagonal counterpart of the standard block, in the same six-field order with the Diag
        /// prefix. Its ID field keeps the ZenlaVo prefix, like the standard one.
        /// </summary>
        private double _diagLabor;
        private int _zenlaVoDiagLaborID;
        private double _diagGP;
        private double _diagGrossSell;
        private double _diagSalesTax;
        private double _diagNetSell;
        /// <summary>
        /// Removal and addition dates use the Date type from Zenlavo.Model.Types, while the audit
        /// timestamps further down are nullable DateTime.
        /// </summary>
        private Date _dateRemoved;
        private Date _dateAdded;
        private string _units;
        private string _privateSupplier;
        private string _description;
        /// <summary>
        /// _checkQty, and _tUType below, are plain bools, so they default to false and have no
        /// unset state.
        /// </summary>
        private bool _checkQty;
        private string _description2;
        private string _laborPC;
        private string _unusedString;
        private string _privStyleNum;
        private bool _tUType;
        /// <summary>
        /// Pattern 1 starts the ten numbered pattern blocks. Each has twelve fields, the standard
        /// six followed by the diagonal six, so for pattern n the labour field is _pattern{n}Labor
        /// and the diagonal ID is _pattern{n}DiagLaborRFMSID. Ten blocks of twelve give 120 fields,
        /// ending at _pattern10DiagNetSell.
        /// </summary>
        private double _pattern1Labor;
        /// <summary>
        /// Pattern labour IDs use the RFMSID suffix, while the standard and diagonal IDs use the
        /// ZenlaVo prefix. Keep these names as they are when matching them to columns.
        /// </summary>
        private int _pattern1LaborRFMSID;
        private double _pattern1GP;
        private double _pattern1GrossSell;
        private double _pattern1SalesTax;
        private double _pattern1NetSell;
        private double _pattern1DiagLabor;
        private int _pattern1DiagLaborRFMSID;
        private double _pattern1DiagGP;
        private double _pattern1DiagGrossSell;
        private double _pattern1DiagSalesTax;
        private double _pattern1DiagNetSell;
        /// <summary>
        /// Pattern 2 keeps the exact order of pattern 1, and patterns 3 to 10 follow in steps of
        /// twelve fields.
        /// </summary>
        private double _pattern2Labor;
        private int _pattern2LaborRFMSID;
        private double _pattern2GP;
        private double _pattern2GrossSell;
        private double _pattern2SalesTax;
        private double _pattern2NetSell;
        private double _pattern2DiagLabor;
        private int _pattern2DiagLaborRFMSID;
        private double _pattern2DiagGP;
        private double _pattern2DiagGrossSell;
        private double _pattern2DiagSalesTax;
        private double _pattern2DiagNetSell;
        private double _pattern3Labor;
        private int _pattern3LaborRFMSID;
        private double _pattern3GP;
        private double _pattern3GrossSell;
        private double _pattern3SalesTax;
        private double _pattern3NetSell;
        private double _pattern3DiagLabor;
        private int _pattern3DiagLaborRFMSID;
        private double _pattern3DiagGP;
        private double _pattern3DiagGrossSell;
        private double _pattern3DiagSalesTax;
        private double _pattern3DiagNetSell;
        private double _pattern4Labor;
        private int _pattern4LaborRFMSID;
        private double _pattern4GP;
        private double _pattern4GrossSell;
        private double _pattern4SalesTax;
        private double _pattern4NetSell;
        private double _pattern4DiagLabor;
        private int _pattern4DiagLaborRFMSID;
        private double _pattern4DiagGP;
        private double _pattern4DiagGrossSell;
        private double _pattern4DiagSalesTax;
        private double _pattern4DiagNetSell;
        private double _pattern5Labor;
        private int _pattern5LaborRFMSID;
        private double _pattern5GP;
        private double _pattern5GrossSell;
        private double _pattern5SalesTax;
        private double _pattern5NetSell;
        private double _pattern5DiagLabor;
        private int _pattern5DiagLaborRFMSID;
        private double _pattern5DiagGP;
        private double _pattern5DiagGrossSell;
        private double _pattern5DiagSalesTax;
        private double _pattern5DiagNetSell;
        private double _pattern6Labor;
        private int _pattern6LaborRFMSID;
        private double _pattern6GP;
        private double _pattern6GrossSell;
        private double _pattern6SalesTax;
        private double _pattern6NetSell;
        private double _pattern6DiagLabor;
        private int _pattern6DiagLaborRFMSID;
        private double _pattern6DiagGP;
        private double _pattern6DiagGrossSell;
        private double _pattern6DiagSalesTax;
        private double _pattern6DiagNetSell;
        private double _pattern7Labor;
        private int _pattern7LaborRFMSID;
        private double _pattern7GP;
        private double _pattern7GrossSell;
        private double _pattern7SalesTax;
        private double _pattern7NetSell;
        private double _pattern7DiagLabor;
        private int _pattern7DiagLaborRFMSID;
        private double _pattern7DiagGP;
        private double _pattern7DiagGrossSell;
        private double _pattern7DiagSalesTax;
        private double _pattern7DiagNetSell;
        private double _pattern8Labor;
        private int _pattern8LaborRFMSID;
        private double _pattern8GP;
        private double _pattern8GrossSell;
        private double _pattern8SalesTax;
        private double _pattern8NetSell;
        private double _pattern8DiagLabor;
        private int _pattern8DiagLaborRFMSID;
        private double _pattern8DiagGP;
        private double _pattern8DiagGrossSell;
        private double _pattern8DiagSalesTax;
        private double _pattern8DiagNetSell;
        private double _pattern9Labor;
        private int _pattern9LaborRFMSID;
        private double _pattern9GP;
        private double _pattern9GrossSell;
        private double _pattern9SalesTax;
        private double _pattern9NetSell;
        private double _pattern9DiagLabor;
        private int _pattern9DiagLaborRFMSID;
        private double _pattern9DiagGP;
        private double _pattern9DiagGrossSell;
        private double _pattern9DiagSalesTax;
        private double _pattern9DiagNetSell;
        private double _pattern10Labor;
        private int _pattern10LaborRFMSID;
        private double _pattern10GP;
        private double _pattern10GrossSell;
        private double _pattern10SalesTax;
        private double _pattern10NetSell;
        private double _pattern10DiagLabor;
        private int _pattern10DiagLaborRFMSID;
        private double _pattern10DiagGP;
        private double _pattern10DiagGrossSell;
        private double _pattern10DiagSalesTax;
        private double _pattern10DiagNetSell;
        /// <summary>
        /// Use flags, one for each of the 22 pricing blocks: _stdUse, then patterns 1 to 10, then
        /// _diagUse and the ten diagonal pattern flags. The flags group all standard blocks before
        /// all diagonal ones, while the pricing fields interleave each pattern's two halves, so
        /// match flags to blocks by name, not by position.
        /// </summary>
        private bool _stdUse;
        private bool _pattern1Use;
        private bool _pattern2Use;
        private bool _pattern3Use;
        private bool _pattern4Use;
        private bool _pattern5Use;
        private bool _pattern6Use;
        private bool _pattern7Use;
        private bool _pattern8Use;
        private bool _pattern9Use;
        private bool _pattern10Use;
        /// <summary>
        /// Diagonal flags begin here. For example, _pattern3DiagUse pairs with the block from
        /// _pattern3DiagLabor to _pattern3DiagNetSell.
        /// </summary>
        private bool _diagUse;
        private bool _pattern1DiagUse;
        private bool _pattern2DiagUse;
        private bool _pattern3DiagUse;
        private bool _pattern4DiagUse;
        private bool _pattern5DiagUse;
        private bool _pattern6DiagUse;
        private bool _pattern7DiagUse;
        private bool _pattern8DiagUse;
        private bool _pattern9DiagUse;
        private bool _pattern10DiagUse;
        /// <summary>
        /// Audit fields. The timestamps are nullable, so a record can carry a user name without a
        /// time, and both stay null until assigned.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// _selectedCost sits apart from the 22 use flags, after the audit fields, and defaults to
        /// false.
        /// </summary>
        private bool _selectedCost;
    }
}
