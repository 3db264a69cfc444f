/*
 * Holds the private state of a product category record as plain fields with no logic of their own,
 * inside a partial class derived from AbstractModel. Nothing here reads or writes the fields, so
 * each starts at its type's default: 0 for numbers, false for flags, and null for strings and the
 * nullable timestamps.
 */
using System;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common {
	public partial class VProductCategory : AbstractModel {
		#region Private Fields
        /// <summary>
        /// Integer identifiers default to 0 until assigned, so these fields alone cannot tell a
        /// stored 0 apart from an ID that was never set.
        /// </summary>
        private int _productCategoryID;
        private int _projectID;
        private string _zenlaVoProductCode;
        private string _productCategoryName;
        private string _productCategoryType;
        private string _padTakeoffType;
        /// <summary>
        /// Rates and amounts from here on are doubles, so a value such as 0.1 is stored as a binary
        /// approximation and exact equality checks between two of them can fail.
        /// </summary>
        private double _participation;
        private double _designFee;
        private double _deduct;
        private double _tUDeduct;
        private double _sFIncrease;
        private double _diagSFIncrease;
        /// <summary>
        /// Each default-labor double is paired with an int ID field: _diagDefaultLabor with
        /// _diagZENLAVODefLaborID just below, and _defaultLabor with _zenlaVoDefLaborID further
        /// down.
        /// </summary>
        private double _diagDefaultLabor;
        private int _diagZENLAVODefLaborID;
        private double _diagFBAIncrease;
        private double _fBAStdGP;
        private double _fBAUpgGP;
        /// <summary>
        /// _tax and _taxPrcnt are separate fields, so the percentage keeps whatever value it holds
        /// even while the flag is false.
        /// </summary>
        private bool _tax;
        private double _taxPrcnt;
        private double _defaultGP;
        private double _defaultLabor;
        private int _zenlaVoDefLaborID;
        private bool _userInstalled;
        private bool _tUNone;
        private bool _grout;
        private bool _base;
        private bool _quarterRound;
        private bool _threshold;
        private bool _reducer;
        private bool _stairNosing;
        private bool _tMolding;
        /// <summary>
        /// Ten numbered other-trim flags, 1 through 10, each independent of the rest.
        /// </summary>
        private bool _otherTrim1;
        private bool _otherTrim2;
        private bool _otherTrim3;
        private bool _otherTrim4;
        private bool _otherTrim5;
        private bool _otherTrim6;
        private bool _otherTrim7;
        private bool _otherTrim8;
        private bool _otherTrim9;
        private bool _otherTrim10;
        private bool _pad;
        /// <summary>
        /// Underlayment flags come in two parallel sets of eight with the same suffixes, one
        /// prefixed w and one prefixed c: HardiBacker, VinylMembrane, ParticleBoard and OtherUnder1
        /// through OtherUnder5.
        /// </summary>
        private bool _wHardiBacker;
        private bool _wVinylMembrane;
        private bool _wParticleBoard;
        private bool _wOtherUnder1;
        private bool _wOtherUnder2;
        private bool _wOtherUnder3;
        private bool _wOtherUnder4;
        private bool _wOtherUnder5;
        private bool _cHardiBacker;
        private bool _cVinylMembrane;
        private bool _cParticleBoard;
        private bool _cOtherUnder1;
        private bool _cOtherUnder2;
        private bool _cOtherUnder3;
        private bool _cOtherUnder4;
        private bool _cOtherUnder5;
        private bool _manualDeduct;
        /// <summary>
        /// Uses the Date type from Zenlavo.Model.Types rather than System.DateTime, unlike the
        /// nullable audit timestamps at the end of the class.
        /// </summary>
        private Zenlavo.Model.Types.Date _estInstallDate;
        /// <summary>
        /// Group strings run Std, A, then 1 through 30, giving 32 fields in all.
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
        /// Grout appears as four name-and-ID pairs: this unnumbered pair, then pairs 2, 3 and 4,
        /// which are declared after the _pRTCPTN block.
        /// </summary>
        private string _zenlaVoGrout;
        private int _zenlaVoGroutID;
        /// <summary>
        /// The _fBAGP doubles here and the _pRTCPTN doubles below each run A then 1 through 30, 31
        /// fields per block. Neither block has a Std entry, so they share every suffix of the group
        /// strings except _grpStd.
        /// </summary>
        private double _fBAGPA;
        private double _fBAGP1;
        private double _fBAGP2;
        private double _fBAGP3;
        private double _fBAGP4;
        private double _fBAGP5;
        private double _fBAGP6;
        private double _fBAGP7;
        private double _fBAGP8;
        private double _fBAGP9;
        private double _fBAGP10;
        private double _fBAGP11;
        private double _fBAGP12;
        private double _fBAGP13;
        private double _fBAGP14;
        private double _fBAGP15;
        private double _fBAGP16;
        private double _fBAGP17;
        private double _fBAGP18;
        private double _fBAGP19;
        private double _fBAGP20;
        private double _fBAGP21;
        private double _fBAGP22;
        private double _fBAGP23;
        private double _fBAGP24;
        private double _fBAGP25;
        private double _fBAGP26;
        private double _fBAGP27;
        private double _fBAGP28;
        private double _fBAGP29;
        private double _fBAGP30;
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
        /// <summary>
        /// Patterns 1 to 3 each get a name, an increase, a default labor value, a labor ID and an
        /// FBA increase. Pattern 4 gets the same five fields further down, after the method flags
        /// and order-quantity percentages.
        /// </summary>
        private string _pattern1Name;
        private string _pattern2Name;
        private string _pattern3Name;
        private double _pattern1Inc;
        private double _pattern2Inc;
        private double _pattern3Inc;
        private double _pattern1DefLbr;
        private double _pattern2DefLbr;
        private double _pattern3DefLbr;
        private int _pattern1DefLbrRFMSID;
        private int _pattern2DefLbrRFMSID;
        private int _pattern3DefLbrRFMSID;
        private double _pattern1FBAInc;
        private double _pattern2FBAInc;
        private double _pattern3FBAInc;
        private bool _addtlDeductMethod;
        private bool _orderQtyMethod;
        private string _oECatNote;
        private string _unusedString;
        private bool _standardPriceMethod;
        private bool _oEPrtcptn;
        private int _oEPrtcptnRFMSID;
        private string _oEPrtcptnProduct;
        private string _groutPC;
        /// <summary>
        /// The order-quantity and deduct percentages are doubles. Nothing here fixes whether they
        /// hold a fraction such as 0.1 or a whole percentage such as 10.
        /// </summary>
        private double _padOrderQtyPrcnt;
        private double _wAreaOrderQtyPrcnt;
        private double _standardDeductPrcnt;
        private bool _oELabor;
        private string _pattern4Name;
        private double _pattern4Inc;
        private double _pattern4DefLbr;
        private int _pattern4DefLbrRFMSID;
        private double _pattern4FBAInc;
        /// <summary>
        /// Diag variants for all four patterns are declared together, as blocks of four per kind:
        /// increase, default labor, labor ID and FBA increase.
        /// </summary>
        private double _pattern1DiagInc;
        private double _pattern2DiagInc;
        private double _pattern3DiagInc;
        private double _pattern4DiagInc;
        private double _pattern1DiagDefLbr;
        private double _pattern2DiagDefLbr;
        private double _pattern3DiagDefLbr;
        private double _pattern4DiagDefLbr;
        private int _pattern1DiagDefLbrRFMSID;
        private int _pattern2DiagDefLbrRFMSID;
        private int _pattern3DiagDefLbrRFMSID;
        private int _pattern4DiagDefLbrRFMSID;
        private double _pattern1FBADiagInc;
        private double _pattern2FBADiagInc;
        private double _pattern3FBADiagInc;
        private double _pattern4FBADiagInc;
        private bool _underlaymentTakeoff;
        private string _insertedBy;
        /// <summary>
        /// Audit timestamps are nullable, so null rather than DateTime.MinValue marks a time that
        /// was never recorded. The matching user-name strings likewise start as null.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
		#endregion Private Fields
	}
}
