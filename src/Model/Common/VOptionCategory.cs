/*
 * Holds the stored settings of one option category within a project as private fields on a model
 * class derived from AbstractModel. Identity and naming come first, then category-wide pricing
 * defaults, group codes with their GP and participation values, four grout selections, ten
 * unit-type slots, ten pattern blocks and insert/change audit stamps. No field has an initializer,
 * so each starts at its type's default: 0 for numbers, false for flags and null for strings and
 * the nullable timestamps.
 */
using System;
using Zenlavo.Model;
using Zenlavo.Model;

namespace Zenlavo.Model.Common 
{
    public partial class VOptionCategory : AbstractModel
    {
		
		/// <summary>
		/// _optionCategoryID and _projectID are plain ints, so an unassigned instance reads as ID 0
		/// rather than as missing.
		/// </summary>
		private int _optionCategoryID;
		private int _projectID;
		private string _zenlaVoProductCode;
		private string _categoryName;
		private string _categoryType;
		/// <summary>
		/// Category-wide pricing defaults. Each plain value has a diagonal counterpart further down
		/// (_diagSFIncrease, _diagDefaultLabor, _diagDefZENLAVOLaborID, _diagOBIIncrease). Keep
		/// each pair together when adding a new default.
		/// </summary>
		private double _participation;
		private double _designFee;
		private double _sFIncrease;
		private double _diagSFIncrease;
		private double _diagDefaultLabor;
		private int _diagDefZENLAVOLaborID;
		private double _diagOBIIncrease;
		/// <summary>
		/// These two GP values sit at category level beside the per-group _oBIGPA.._oBIGP30 set
		/// further down; _oBIStdGP is the only GP field carrying the Std suffix that _grpStd also
		/// uses.
		/// </summary>
		private double _oBIStdGP;
		private double _oBIUpgGP;
		/// <summary>
		/// The _tax flag and _taxPercent are stored independently; nothing here ties the percent to
		/// the flag, so a nonzero percent can coexist with _tax false.
		/// </summary>
		private bool _tax;
		private double _taxPercent;
		private double _defaultGP;
		private double _defaultLabor;
		/// <summary>
		/// The numeric ID pairs with _defaultLabor above. _diagDefZENLAVOLaborID is the matching
		/// ID for _diagDefaultLabor.
		/// </summary>
		private int _zenlaVoDefLaborID;
		private bool _userInstalled;
		private bool _grout;
		/// <summary>
		/// The group strings use the suffixes Std, A and 1 to 30, which gives thirty-two slots. The
		/// _oBIGP and _pRTCPTN sets below use only A and 1 to 30, which gives thirty-one each, so
		/// _grpStd has no same-suffix partner in those sets.
		/// </summary>
		private string _grpStd;
		private string _grpA;
		private string _grp1;
		private string _grp2;
		private string _grp3;
		private string _grp4;
		private string _grp5;
		private string _grp6;
		private string _grp7;
		private string _grp8;
		private string _grp9;
		private string _grp10;
		private string _grp11;
		private string _grp12;
		private string _grp13;
		private string _grp14;
		private string _grp15;
		private string _grp16;
		private string _grp17;
		private string _grp18;
		private string _grp19;
		private string _grp20;
		private string _grp21;
		private string _grp22;
		private string _grp23;
		private string _grp24;
		private string _grp25;
		private string _grp26;
		private string _grp27;
		private string _grp28;
		private string _grp29;
		private string _grp30;
		/// <summary>
		/// Grout selections come as four name/ID pairs: _zenlaVoGrout with _zenlaVoGroutID here,
		/// and 2 to 4 further down. An unset ID reads as 0 and an unset name as null.
		/// </summary>
		private string _zenlaVoGrout;
		private int _zenlaVoGroutID;
		/// <summary>
		/// The values are indexed by the same suffixes as _grpA.._grp30, so _oBIGP7 lines up by
		/// name with _grp7. When adding a slot, extend _grp, _oBIGP and _pRTCPTN together so the
		/// three sets keep matching suffixes.
		/// </summary>
		private double _oBIGPA;
		private double _oBIGP1;
		private double _oBIGP2;
		private double _oBIGP3;
		private double _oBIGP4;
		private double _oBIGP5;
		private double _oBIGP6;
		private double _oBIGP7;
		private double _oBIGP8;
		private double _oBIGP9;
		private double _oBIGP10;
		private double _oBIGP11;
		private double _oBIGP12;
		private double _oBIGP13;
		private double _oBIGP14;
		private double _oBIGP15;
		private double _oBIGP16;
		private double _oBIGP17;
		private double _oBIGP18;
		private double _oBIGP19;
		private double _oBIGP20;
		private double _oBIGP21;
		private double _oBIGP22;
		private double _oBIGP23;
		private double _oBIGP24;
		private double _oBIGP25;
		private double _oBIGP26;
		private double _oBIGP27;
		private double _oBIGP28;
		private double _oBIGP29;
		private double _oBIGP30;
		/// <summary>
		/// This is the per-group counterpart of the category-wide _participation, with one double
		/// per suffix A and 1 to 30.
		/// </summary>
		private double _pRTCPTNA;
		private double _pRTCPTN1;
		private double _pRTCPTN2;
		private double _pRTCPTN3;
		private double _pRTCPTN4;
		private double _pRTCPTN5;
		private double _pRTCPTN6;
		private double _pRTCPTN7;
		private double _pRTCPTN8;
		private double _pRTCPTN9;
		private double _pRTCPTN10;
		private double _pRTCPTN11;
		private double _pRTCPTN12;
		private double _pRTCPTN13;
		private double _pRTCPTN14;
		private double _pRTCPTN15;
		private double _pRTCPTN16;
		private double _pRTCPTN17;
		private double _pRTCPTN18;
		private double _pRTCPTN19;
		private double _pRTCPTN20;
		private double _pRTCPTN21;
		private double _pRTCPTN22;
		private double _pRTCPTN23;
		private double _pRTCPTN24;
		private double _pRTCPTN25;
		private double _pRTCPTN26;
		private double _pRTCPTN27;
		private double _pRTCPTN28;
		private double _pRTCPTN29;
		private double _pRTCPTN30;
		private string _zenlaVoGrout2;
		private int _zenlaVoGrout2ID;
		private string _zenlaVoGrout3;
		private int _zenlaVoGrout3ID;
		private string _zenlaVoGrout4;
		private int _zenlaVoGrout4ID;
		private string _oECatNote;
		/// <summary>
		/// This field uses the model's own Zenlavo.Model.Types.Date type, while the audit stamps at
		/// the end use DateTime?, so the two kinds of date are handled as different types.
		/// </summary>
		private Zenlavo.Model.Types.Date _estInstallDate;
		private string _unusedString;
		/// <summary>
		/// These three fields form a group: the _oEPrtcptn flag, an RFMS ID and a product string.
		/// </summary>
		private bool _oEPrtcptn;
		private int _oEPrtcptnRFMSID;
		private string _oEPrtcptnProduct;
		private string _groutPC;
		/// <summary>
		/// The _standardDeductMethod flag is stored next to _standardDeductPercent in the same way
		/// that _tax sits next to _taxPercent.
		/// </summary>
		private bool _standardPricingMethod;
		private bool _standardDeductMethod;
		private double _standardDeductPercent;
		private bool _oELabor;
		private int _prodCatID;
		private bool _independentCat;
		private double _wasteIncrease;
		/// <summary>
		/// There are ten TU slots, and each has a name here and a unit type string in the matching
		/// _tUnUnitType field below. The slot number is part of the field name, so the slots are
		/// not held in a collection.
		/// </summary>
		private string _tU1Name;
		private string _tU2Name;
		private string _tU3Name;
		private string _tU4Name;
		private string _tU5Name;
		private string _tU6Name;
		private string _tU7Name;
		private string _tU8Name;
		private string _tU9Name;
		private string _tU10Name;
		/// <summary>
		/// The unit type for slot n belongs with _tUnName above. Keep both lists at ten entries
		/// each.
		/// </summary>
		private string _tU1UnitType;
		private string _tU2UnitType;
		private string _tU3UnitType;
		private string _tU4UnitType;
		private string _tU5UnitType;
		private string _tU6UnitType;
		private string _tU7UnitType;
		private string _tU8UnitType;
		private string _tU9UnitType;
		private string _tU10UnitType;
		/// <summary>
		/// Each of the ten pattern blocks repeats the same ten fields in this order: name,
		/// increase, default labor with its RFMS ID, the diag name, the diag increase, the diag
		/// default labor with its RFMS ID, the OBI increase and the OBI diag increase. This mirrors
		/// the category-wide plain/diag pairs at the top, one level down per pattern.
		/// </summary>
		private string _pattern1Name;
		private double _pattern1Inc;
		private double _pattern1DefLbr;
		private int _pattern1DefLbrRFMSID;
		private string _pattern1DiagName;
		private double _pattern1DiagInc;
		private double _pattern1DiagDefLbr;
		private int _pattern1DiagDefLbrRFMSID;
		private double _pattern1OBIInc;
		private double _pattern1OBIDiagInc;
		private string _pattern2Name;
		private double _pattern2Inc;
		private double _pattern2DefLbr;
		private int _pattern2DefLbrRFMSID;
		private string _pattern2DiagName;
		private double _pattern2DiagInc;
		private double _pattern2DiagDefLbr;
		private int _pattern2DiagDefLbrRFMSID;
		private double _pattern2OBIInc;
		private double _pattern2OBIDiagInc;
		private string _pattern3Name;
		private double _pattern3Inc;
		private double _pattern3DefLbr;
		private int _pattern3DefLbrRFMSID;
		private string _pattern3DiagName;
		private double _pattern3DiagInc;
		private double _pattern3DiagDefLbr;
		private int _pattern3DiagDefLbrRFMSID;
		private double _pattern3OBIInc;
		private double _pattern3OBIDiagInc;
		private string _pattern4Name;
		private double _pattern4Inc;
		private double _pattern4DefLbr;
		private int _pattern4DefLbrRFMSID;
		private string _pattern4DiagName;
		private double _pattern4DiagInc;
		private double _pattern4DiagDefLbr;
		private int _pattern4DiagDefLbrRFMSID;
		private double _pattern4OBIInc;
		private double _pattern4OBIDiagInc;
		private string _pattern5Name;
		private double _pattern5Inc;
		private double _pattern5DefLbr;
		private int _pattern5DefLbrRFMSID;
		private string _pattern5DiagName;
		private double _pattern5DiagInc;
		private double _pattern5DiagDefLbr;
		private int _pattern5DiagDefLbrRFMSID;
		private double _pattern5OBIInc;
		private double _pattern5OBIDiagInc;
		private string _pattern6Name;
		private double _pattern6Inc;
		private double _pattern6DefLbr;
		private int _pattern6DefLbrRFMSID;
		private string _pattern6DiagName;
		private double _pattern6DiagInc;
		private double _pattern6DiagDefLbr;
		private int _pattern6DiagDefLbrRFMSID;
		private double _pattern6OBIInc;
		private double _pattern6OBIDiagInc;
		private string _pattern7Name;
		private double _pattern7Inc;
		private double _pattern7DefLbr;
		private int _pattern7DefLbrRFMSID;
		private string _pattern7DiagName;
		private double _pattern7DiagInc;
		private double _pattern7DiagDefLbr;
		private int _pattern7DiagDefLbrRFMSID;
		private double _pattern7OBIInc;
		private double _pattern7OBIDiagInc;
		private string _pattern8Name;
		private double _pattern8Inc;
		private double _pattern8DefLbr;
		private int _pattern8DefLbrRFMSID;
		private string _pattern8DiagName;
		private double _pattern8DiagInc;
		private double _pattern8DiagDefLbr;
		private int _pattern8DiagDefLbrRFMSID;
		private double _pattern8OBIInc;
		private double _pattern8OBIDiagInc;
		private string _pattern9Name;
		private double _pattern9Inc;
		private double _pattern9DefLbr;
		private int _pattern9DefLbrRFMSID;
		private string _pattern9DiagName;
		private double _pattern9DiagInc;
		private double _pattern9DiagDefLbr;
		private int _pattern9DiagDefLbrRFMSID;
		private double _pattern9OBIInc;
		private double _pattern9OBIDiagInc;
		private string _pattern10Name;
		private double _pattern10Inc;
		private double _pattern10DefLbr;
		private int _pattern10DefLbrRFMSID;
		private string _pattern10DiagName;
		private double _pattern10DiagInc;
		private double _pattern10DiagDefLbr;
		private int _pattern10DiagDefLbrRFMSID;
		private double _pattern10OBIInc;
		private double _pattern10OBIDiagInc;
		/// <summary>
		/// Both audit timestamps are DateTime?, so null can mean "never set" instead of DateTime's
		/// default value. The matching user strings likewise stay null until they are assigned.
		/// </summary>
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
    }
}
