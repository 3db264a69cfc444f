/*
 * Builds a new VProductCategory as a member-by-member copy of an existing one. The constructor
 * first chains to the parameterless constructor, then overwrites that state with the source's
 * values. For each member it writes the private backing field first and the public property
 * second, so the property setter runs while the field already holds the copied value. The primary
 * key is carried over only when the caller passes clearPrimaryKey as false. A null source leaves
 * the object exactly as the parameterless constructor built it, and AddOnInit(false) runs once,
 * after every member has been copied.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public partial class VProductCategory : AbstractModel
    {
        /// <summary>
        /// New (for copy)
        /// </summary>
        public VProductCategory(VProductCategory vproductcategory, bool clearPrimaryKey = true) : this()
        {
            // A null source is not an error. The whole copy block is skipped, AddOnInit included,
            // and the caller gets an instance in the state the chained this() call produced.
            // Nothing signals that no values were taken, so callers that need a real copy must
            // check for null themselves.
            if (vproductcategory != null)
            {
                // The key is copied only when clearPrimaryKey is false. With the default call new
                // VProductCategory(source), the ID stays at whatever this() assigned, so the
                // result stands as a distinct record. With new VProductCategory(source, false),
                // both the field and the property take the source's ProductCategoryID, so the copy
                // shares the source's identity. Code that saves or compares copies by key depends
                // on which of the two forms was used.
                if (!clearPrimaryKey) { _productCategoryID = vproductcategory.ProductCategoryID; ProductCategoryID = vproductcategory.ProductCategoryID; }
                // From here on every member is copied whatever clearPrimaryKey says. Each line
                // writes the backing field first, then the property, and reads the source getter
                // twice, once per assignment. Because the field is written before the setter, any
                // setter logic runs while the field already holds the incoming value. A member
                // added to the class needs a matching line here in the same two-part form; without
                // it, the copy silently keeps the this() value for that member.
                _projectID = vproductcategory.ProjectID; ProjectID = vproductcategory.ProjectID;
                // ProjectID and ZENLAVOProductCode are copied even when the key is cleared, so a
                // default copy still carries the same project and product code as its source.
                _zenlaVoProductCode = vproductcategory.ZENLAVOProductCode; ZENLAVOProductCode = vproductcategory.ZENLAVOProductCode;
                _productCategoryName = vproductcategory.ProductCategoryName; ProductCategoryName = vproductcategory.ProductCategoryName;
                _productCategoryType = vproductcategory.ProductCategoryType; ProductCategoryType = vproductcategory.ProductCategoryType;
                _padTakeoffType = vproductcategory.PadTakeoffType; PadTakeoffType = vproductcategory.PadTakeoffType;
                // Participation and the fee, deduct and increase values that follow are plain
                // value transfers. Nothing is recalculated here, so a copy repeats the source's
                // stored figures rather than deriving them again.
                _participation = vproductcategory.Participation; Participation = vproductcategory.Participation;
                _designFee = vproductcategory.DesignFee; DesignFee = vproductcategory.DesignFee;
                _deduct = vproductcategory.Deduct; Deduct = vproductcategory.Deduct;
                _tUDeduct = vproductcategory.TUDeduct; TUDeduct = vproductcategory.TUDeduct;
                _sFIncrease = vproductcategory.SFIncrease; SFIncrease = vproductcategory.SFIncrease;
                _diagSFIncrease = vproductcategory.DiagSFIncrease; DiagSFIncrease = vproductcategory.DiagSFIncrease;
                _diagDefaultLabor = vproductcategory.DiagDefaultLabor; DiagDefaultLabor = vproductcategory.DiagDefaultLabor;
                // Each ID is copied right next to its companion value, as DiagZENLAVODefLaborID
                // follows DiagDefaultLabor here. The pair in the copy therefore matches the pair
                // in the source.
                _diagZENLAVODefLaborID = vproductcategory.DiagZENLAVODefLaborID; DiagZENLAVODefLaborID = vproductcategory.DiagZENLAVODefLaborID;
                _diagFBAIncrease = vproductcategory.DiagFBAIncrease; DiagFBAIncrease = vproductcategory.DiagFBAIncrease;
                _fBAStdGP = vproductcategory.FBAStdGP; FBAStdGP = vproductcategory.FBAStdGP;
                _fBAUpgGP = vproductcategory.FBAUpgGP; FBAUpgGP = vproductcategory.FBAUpgGP;
                // Tax and TaxPrcnt are copied as two separate members. The constructor does not
                // reconcile one against the other, so whatever combination the source held is
                // repeated in the copy.
                _tax = vproductcategory.Tax; Tax = vproductcategory.Tax;
                _taxPrcnt = vproductcategory.TaxPrcnt; TaxPrcnt = vproductcategory.TaxPrcnt;
                _defaultGP = vproductcategory.DefaultGP; DefaultGP = vproductcategory.DefaultGP;
                _defaultLabor = vproductcategory.DefaultLabor; DefaultLabor = vproductcategory.DefaultLabor;
                // ZENLAVODefLaborID follows DefaultLabor in the same pairing used for the diagonal
                // labor members above.
                _zenlaVoDefLaborID = vproductcategory.ZENLAVODefLaborID; ZENLAVODefLaborID = vproductcategory.ZENLAVODefLaborID;
                _userInstalled = vproductcategory.UserInstalled; UserInstalled = vproductcategory.UserInstalled;

                // Trim settings start here. The ten OtherTrim slots are numbered members, not a
                // collection, so each one is copied by its own line. All ten are taken whatever
                // values the source holds in them.
                _tUNone = vproductcategory.TUNone; TUNone = vproductcategory.TUNone;
                _grout = vproductcategory.Grout; Grout = vproductcategory.Grout;
                _base = vproductcategory.Base; Base = vproductcategory.Base;
                _quarterRound = vproductcategory.QuarterRound; QuarterRound = vproductcategory.QuarterRound;
                _threshold = vproductcategory.Threshold; Threshold = vproductcategory.Threshold;
                _reducer = vproductcategory.Reducer; Reducer = vproductcategory.Reducer;
                _stairNosing = vproductcategory.StairNosing; StairNosing = vproductcategory.StairNosing;
                _tMolding = vproductcategory.TMolding; TMolding = vproductcategory.TMolding;
                _otherTrim1 = vproductcategory.OtherTrim1; OtherTrim1 = vproductcategory.OtherTrim1;
                _otherTrim2 = vproductcategory.OtherTrim2; OtherTrim2 = vproductcategory.OtherTrim2;
                _otherTrim3 = vproductcategory.OtherTrim3; OtherTrim3 = vproductcategory.OtherTrim3;
                _otherTrim4 = vproductcategory.OtherTrim4; OtherTrim4 = vproductcategory.OtherTrim4;
                _otherTrim5 = vproductcategory.OtherTrim5; OtherTrim5 = vproductcategory.OtherTrim5;
                _otherTrim6 = vproductcategory.OtherTrim6; OtherTrim6 = vproductcategory.OtherTrim6;
                _otherTrim7 = vproductcategory.OtherTrim7; OtherTrim7 = vproductcategory.OtherTrim7;
                _otherTrim8 = vproductcategory.OtherTrim8; OtherTrim8 = vproductcategory.OtherTrim8;
                _otherTrim9 = vproductcategory.OtherTrim9; OtherTrim9 = vproductcategory.OtherTrim9;
                _otherTrim10 = vproductcategory.OtherTrim10; OtherTrim10 = vproductcategory.OtherTrim10;
                // Pad is copied separately from PadTakeoffType and PadOrderQtyPrcnt, which sit
                // elsewhere in the list. All three are copied on their own lines, so the copy's
                // pad settings match the source only because each of those lines runs.
                _pad = vproductcategory.Pad; Pad = vproductcategory.Pad;
                // The W-prefixed underlayment members here and the C-prefixed ones below use the
                // same set of names. Both sets are copied in full and in the same order, each
                // member on its own line, with no value taken from one set into the other.
                _wHardiBacker = vproductcategory.WHardiBacker; WHardiBacker = vproductcategory.WHardiBacker;
                _wVinylMembrane = vproductcategory.WVinylMembrane; WVinylMembrane = vproductcategory.WVinylMembrane;
                _wParticleBoard = vproductcategory.WParticleBoard; WParticleBoard = vproductcategory.WParticleBoard;
                _wOtherUnder1 = vproductcategory.WOtherUnder1; WOtherUnder1 = vproductcategory.WOtherUnder1;
                _wOtherUnder2 = vproductcategory.WOtherUnder2; WOtherUnder2 = vproductcategory.WOtherUnder2;
                _wOtherUnder3 = vproductcategory.WOtherUnder3; WOtherUnder3 = vproductcategory.WOtherUnder3;
                _wOtherUnder4 = vproductcategory.WOtherUnder4; WOtherUnder4 = vproductcategory.WOtherUnder4;
                _wOtherUnder5 = vproductcategory.WOtherUnder5; WOtherUnder5 = vproductcategory.WOtherUnder5;
                _cHardiBacker = vproductcategory.CHardiBacker; CHardiBacker = vproductcategory.CHardiBacker;
                _cVinylMembrane = vproductcategory.CVinylMembrane; CVinylMembrane = vproductcategory.CVinylMembrane;
                _cParticleBoard = vproductcategory.CParticleBoard; CParticleBoard = vproductcategory.CParticleBoard;
                _cOtherUnder1 = vproductcategory.COtherUnder1; COtherUnder1 = vproductcategory.COtherUnder1;
                _cOtherUnder2 = vproductcategory.COtherUnder2; COtherUnder2 = vproductcategory.COtherUnder2;
                _cOtherUnder3 = vproductcategory.COtherUnder3; COtherUnder3 = vproductcategory.COtherUnder3;
                _cOtherUnder4 = vproductcategory.COtherUnder4; COtherUnder4 = vproductcategory.COtherUnder4;
                _cOtherUnder5 = vproductcategory.COtherUnder5; COtherUnder5 = vproductcategory.COtherUnder5;
                // ManualDeduct and EstInstallDate are copied as stored. The install date is not
                // reset, so a copy made for a new record still carries the source's date.
                _manualDeduct = vproductcategory.ManualDeduct; ManualDeduct = vproductcategory.ManualDeduct;
                _estInstallDate = vproductcategory.EstInstallDate; EstInstallDate = vproductcategory.EstInstallDate;
                // Thirty-two group members follow, each on its own line: GrpStd, GrpA and Grp1
                // through Grp30. That is 2 named members plus 30 numbered ones, ending at Grp30.
                _grpStd = vproductcategory.GrpStd; GrpStd = vproductcategory.GrpStd;
                _grpA = vproductcategory.GrpA; GrpA = vproductcategory.GrpA;
                _grp1 = vproductcategory.Grp1; Grp1 = vproductcategory.Grp1;
                _grp2 = vproductcategory.Grp2; Grp2 = vproductcategory.Grp2;
                _grp3 = vproductcategory.Grp3; Grp3 = vproductcategory.Grp3;
                _grp4 = vproductcategory.Grp4; Grp4 = vproductcategory.Grp4;
                _grp5 = vproductcategory.Grp5; Grp5 = vproductcategory.Grp5;
                _grp6 = vproductcategory.Grp6; Grp6 = vproductcategory.Grp6;
                _grp7 = vproductcategory.Grp7; Grp7 = vproductcategory.Grp7;
                _grp8 = vproductcategory.Grp8; Grp8 = vproductcategory.Grp8;
                _grp9 = vproductcategory.Grp9; Grp9 = vproductcategory.Grp9;
                _grp10 = vproductcategory.Grp10; Grp10 = vproductcategory.Grp10;
                _grp11 = vproductcategory.Grp11; Grp11 = vproductcategory.Grp11;
                _grp12 = vproductcategory.Grp12; Grp12 = vproductcategory.Grp12;
                _grp13 = vproductcategory.Grp13; Grp13 = vproductcategory.Grp13;
                _grp14 = vproductcategory.Grp14; Grp14 = vproductcategory.Grp14;
                _grp15 = vproductcategory.Grp15; Grp15 = vproductcategory.Grp15;
                _grp16 = vproductcategory.Grp16; Grp16 = vproductcategory.Grp16;
                _grp17 = vproductcategory.Grp17; Grp17 = vproductcategory.Grp17;
                _grp18 = vproductcategory.Grp18; Grp18 = vproductcategory.Grp18;
                _grp19 = vproductcategory.Grp19; Grp19 = vproductcategory.Grp19;
                _grp20 = vproductcategory.Grp20; Grp20 = vproductcategory.Grp20;
                _grp21 = vproductcategory.Grp21; Grp21 = vproductcategory.Grp21;
                _grp22 = vproductcategory.Grp22; Grp22 = vproductcategory.Grp22;
                _grp23 = vproductcategory.Grp23; Grp23 = vproductcategory.Grp23;
                _grp24 = vproductcategory.Grp24; Grp24 = vproductcategory.Grp24;
                _grp25 = vproductcategory.Grp25; Grp25 = vproductcategory.Grp25;
                _grp26 = vproductcategory.Grp26; Grp26 = vproductcategory.Grp26;
                _grp27 = vproductcategory.Grp27; Grp27 = vproductcategory.Grp27;
                _grp28 = vproductcategory.Grp28; Grp28 = vproductcategory.Grp28;
                _grp29 = vproductcategory.Grp29; Grp29 = vproductcategory.Grp29;
                _grp30 = vproductcategory.Grp30; Grp30 = vproductcategory.Grp30;
                // The first grout pair is copied here. Grout pairs 2 through 4 come later, after
                // the participation run, so a change to grout handling has to touch both places.
                _zenlaVoGrout = vproductcategory.ZENLAVOGrout; ZENLAVOGrout = vproductcategory.ZENLAVOGrout;
                _zenlaVoGroutID = vproductcategory.ZENLAVOGroutID; ZENLAVOGroutID = vproductcategory.ZENLAVOGroutID;
                // FBAGPA and FBAGP1 to FBAGP30 use the same A-plus-thirty numbering as GrpA and
                // Grp1 to Grp30 above, giving 31 lines, one per suffix. Each numbered run is
                // written out separately, so adding a thirty-first slot means extending every run
                // on its own.
                _fBAGPA = vproductcategory.FBAGPA; FBAGPA = vproductcategory.FBAGPA;
                _fBAGP1 = vproductcategory.FBAGP1; FBAGP1 = vproductcategory.FBAGP1;
                _fBAGP2 = vproductcategory.FBAGP2; FBAGP2 = vproductcategory.FBAGP2;
                _fBAGP3 = vproductcategory.FBAGP3; FBAGP3 = vproductcategory.FBAGP3;
                _fBAGP4 = vproductcategory.FBAGP4; FBAGP4 = vproductcategory.FBAGP4;
                _fBAGP5 = vproductcategory.FBAGP5; FBAGP5 = vproductcategory.FBAGP5;
                _fBAGP6 = vproductcategory.FBAGP6; FBAGP6 = vproductcategory.FBAGP6;
                _fBAGP7 = vproductcategory.FBAGP7; FBAGP7 = vproductcategory.FBAGP7;
                _fBAGP8 = vproductcategory.FBAGP8; FBAGP8 = vproductcategory.FBAGP8;
                _fBAGP9 = vproductcategory.FBAGP9; FBAGP9 = vproductcategory.FBAGP9;
                _fBAGP10 = vproductcategory.FBAGP10; FBAGP10 = vproductcategory.FBAGP10;
                _fBAGP11 = vproductcategory.FBAGP11; FBAGP11 = vproductcategory.FBAGP11;
                _fBAGP12 = vproductcategory.FBAGP12; FBAGP12 = vproductcategory.FBAGP12;
                _fBAGP13 = vproductcategory.FBAGP13; FBAGP13 = vproductcategory.FBAGP13;
                _fBAGP14 = vproductcategory.FBAGP14; FBAGP14 = vproductcategory.FBAGP14;
                _fBAGP15 = vproductcategory.FBAGP15; FBAGP15 = vproductcategory.FBAGP15;
                _fBAGP16 = vproductcategory.FBAGP16; FBAGP16 = vproductcategory.FBAGP16;
                _fBAGP17 = vproductcategory.FBAGP17; FBAGP17 = vproductcategory.FBAGP17;
                _fBAGP18 = vproductcategory.FBAGP18; FBAGP18 = vproductcategory.FBAGP18;
                _fBAGP19 = vproductcategory.FBAGP19; FBAGP19 = vproductcategory.FBAGP19;
                _fBAGP20 = vproductcategory.FBAGP20; FBAGP20 = vproductcategory.FBAGP20;
                _fBAGP21 = vproductcategory.FBAGP21; FBAGP21 = vproductcategory.FBAGP21;
                _fBAGP22 = vproductcategory.FBAGP22; FBAGP22 = vproductcategory.FBAGP22;
                _fBAGP23 = vproductcategory.FBAGP23; FBAGP23 = vproductcategory.FBAGP23;
                _fBAGP24 = vproductcategory.FBAGP24; FBAGP24 = vproductcategory.FBAGP24;
                _fBAGP25 = vproductcategory.FBAGP25; FBAGP25 = vproductcategory.FBAGP25;
                _fBAGP26 = vproductcategory.FBAGP26; FBAGP26 = vproductcategory.FBAGP26;
                _fBAGP27 = vproductcategory.FBAGP27; FBAGP27 = vproductcategory.FBAGP27;
                _fBAGP28 = vproductcategory.FBAGP28; FBAGP28 = vproductcategory.FBAGP28;
                _fBAGP29 = vproductcategory.FBAGP29; FBAGP29 = vproductcategory.FBAGP29;
                _fBAGP30 = vproductcategory.FBAGP30; FBAGP30 = vproductcategory.FBAGP30;
                // PRTCPTNA and PRTCPTN1 to PRTCPTN30 form a third run with the same suffixes,
                // again 31 lines. Each member is copied independently, one by one.
                _pRTCPTNA = vproductcategory.PRTCPTNA; PRTCPTNA = vproductcategory.PRTCPTNA;
                _pRTCPTN1 = vproductcategory.PRTCPTN1; PRTCPTN1 = vproductcategory.PRTCPTN1;
                _pRTCPTN2 = vproductcategory.PRTCPTN2; PRTCPTN2 = vproductcategory.PRTCPTN2;
                _pRTCPTN3 = vproductcategory.PRTCPTN3; PRTCPTN3 = vproductcategory.PRTCPTN3;
                _pRTCPTN4 = vproductcategory.PRTCPTN4; PRTCPTN4 = vproductcategory.PRTCPTN4;
                _pRTCPTN5 = vproductcategory.PRTCPTN5; PRTCPTN5 = vproductcategory.PRTCPTN5;
                _pRTCPTN6 = vproductcategory.PRTCPTN6; PRTCPTN6 = vproductcategory.PRTCPTN6;
                _pRTCPTN7 = vproductcategory.PRTCPTN7; PRTCPTN7 = vproductcategory.PRTCPTN7;
                _pRTCPTN8 = vproductcategory.PRTCPTN8; PRTCPTN8 = vproductcategory.PRTCPTN8;
                _pRTCPTN9 = vproductcategory.PRTCPTN9; PRTCPTN9 = vproductcategory.PRTCPTN9;
                _pRTCPTN10 = vproductcategory.PRTCPTN10; PRTCPTN10 = vproductcategory.PRTCPTN10;
                _pRTCPTN11 = vproductcategory.PRTCPTN11; PRTCPTN11 = vproductcategory.PRTCPTN11;
                _pRTCPTN12 = vproductcategory.PRTCPTN12; PRTCPTN12 = vproductcategory.PRTCPTN12;
                _pRTCPTN13 = vproductcategory.PRTCPTN13; PRTCPTN13 = vproductcategory.PRTCPTN13;
                _pRTCPTN14 = vproductcategory.PRTCPTN14; PRTCPTN14 = vproductcategory.PRTCPTN14;
                _pRTCPTN15 = vproductcategory.PRTCPTN15; PRTCPTN15 = vproductcategory.PRTCPTN15;
                _pRTCPTN16 = vproductcategory.PRTCPTN16; PRTCPTN16 = vproductcategory.PRTCPTN16;
                _pRTCPTN17 = vproductcategory.PRTCPTN17; PRTCPTN17 = vproductcategory.PRTCPTN17;
                _pRTCPTN18 = vproductcategory.PRTCPTN18; PRTCPTN18 = vproductcategory.PRTCPTN18;
                _pRTCPTN19 = vproductcategory.PRTCPTN19; PRTCPTN19 = vproductcategory.PRTCPTN19;
                _pRTCPTN20 = vproductcategory.PRTCPTN20; PRTCPTN20 = vproductcategory.PRTCPTN20;
                _pRTCPTN21 = vproductcategory.PRTCPTN21; PRTCPTN21 = vproductcategory.PRTCPTN21;
                _pRTCPTN22 = vproductcategory.PRTCPTN22; PRTCPTN22 = vproductcategory.PRTCPTN22;
                _pRTCPTN23 = vproductcategory.PRTCPTN23; PRTCPTN23 = vproductcategory.PRTCPTN23;
                _pRTCPTN24 = vproductcategory.PRTCPTN24; PRTCPTN24 = vproductcategory.PRTCPTN24;
                _pRTCPTN25 = vproductcategory.PRTCPTN25; PRTCPTN25 = vproductcategory.PRTCPTN25;
                _pRTCPTN26 = vproductcategory.PRTCPTN26; PRTCPTN26 = vproductcategory.PRTCPTN26;
                _pRTCPTN27 = vproductcategory.PRTCPTN27; PRTCPTN27 = vproductcategory.PRTCPTN27;
                _pRTCPTN28 = vproductcategory.PRTCPTN28; PRTCPTN28 = vproductcategory.PRTCPTN28;
                _pRTCPTN29 = vproductcategory.PRTCPTN29; PRTCPTN29 = vproductcategory.PRTCPTN29;
                _pRTCPTN30 = vproductcategory.PRTCPTN30; PRTCPTN30 = vproductcategory.PRTCPTN30;
                // Grout slots 2 to 4 repeat the name-plus-ID pairing used for ZENLAVOGrout and
                // ZENLAVOGroutID above. Each name is copied next to its ID, so the copy keeps the
                // source's pairing.
                _zenlaVoGrout2 = vproductcategory.ZENLAVOGrout2; ZENLAVOGrout2 = vproductcategory.ZENLAVOGrout2;
                _zenlaVoGrout2ID = vproductcategory.ZENLAVOGrout2ID; ZENLAVOGrout2ID = vproductcategory.ZENLAVOGrout2ID;
                _zenlaVoGrout3 = vproductcategory.ZENLAVOGrout3; ZENLAVOGrout3 = vproductcategory.ZENLAVOGrout3;
                _zenlaVoGrout3ID = vproductcategory.ZENLAVOGrout3ID; ZENLAVOGrout3ID = vproductcategory.ZENLAVOGrout3ID;
                _zenlaVoGrout4 = vproductcategory.ZENLAVOGrout4; ZENLAVOGrout4 = vproductcategory.ZENLAVOGrout4;
                _zenlaVoGrout4ID = vproductcategory.ZENLAVOGrout4ID; ZENLAVOGrout4ID = vproductcategory.ZENLAVOGrout4ID;
                // Pattern members are grouped by attribute rather than by pattern. For patterns 1
                // to 3 the order is names, then increases, default labor, its RFMSID, and FBA
                // increases. Pattern 4 is copied later in its own block, so all four patterns are
                // complete only after that later block has also run.
                _pattern1Name = vproductcategory.Pattern1Name; Pattern1Name = vproductcategory.Pattern1Name;
                _pattern2Name = vproductcategory.Pattern2Name; Pattern2Name = vproductcategory.Pattern2Name;
                _pattern3Name = vproductcategory.Pattern3Name; Pattern3Name = vproductcategory.Pattern3Name;
                _pattern1Inc = vproductcategory.Pattern1Inc; Pattern1Inc = vproductcategory.Pattern1Inc;
                _pattern2Inc = vproductcategory.Pattern2Inc; Pattern2Inc = vproductcategory.Pattern2Inc;
                _pattern3Inc = vproductcategory.Pattern3Inc; Pattern3Inc = vproductcategory.Pattern3Inc;
                _pattern1DefLbr = vproductcategory.Pattern1DefLbr; Pattern1DefLbr = vproductcategory.Pattern1DefLbr;
                _pattern2DefLbr = vproductcategory.Pattern2DefLbr; Pattern2DefLbr = vproductcategory.Pattern2DefLbr;
                _pattern3DefLbr = vproductcategory.Pattern3DefLbr; Pattern3DefLbr = vproductcategory.Pattern3DefLbr;
                _pattern1DefLbrRFMSID = vproductcategory.Pattern1DefLbrRFMSID; Pattern1DefLbrRFMSID = vproductcategory.Pattern1DefLbrRFMSID;
                _pattern2DefLbrRFMSID = vproductcategory.Pattern2DefLbrRFMSID; Pattern2DefLbrRFMSID = vproductcategory.Pattern2DefLbrRFMSID;
                _pattern3DefLbrRFMSID = vproductcategory.Pattern3DefLbrRFMSID; Pattern3DefLbrRFMSID = vproductcategory.Pattern3DefLbrRFMSID;
                _pattern1FBAInc = vproductcategory.Pattern1FBAInc; Pattern1FBAInc = vproductcategory.Pattern1FBAInc;
                _pattern2FBAInc = vproductcategory.Pattern2FBAInc; Pattern2FBAInc = vproductcategory.Pattern2FBAInc;
                _pattern3FBAInc = vproductcategory.Pattern3FBAInc; Pattern3FBAInc = vproductcategory.Pattern3FBAInc;
                // AddtlDeductMethod, OrderQtyMethod and StandardPriceMethod are copied as plain
                // values, so the copy takes the source's method settings unchanged.
                _addtlDeductMethod = vproductcategory.AddtlDeductMethod; AddtlDeductMethod = vproductcategory.AddtlDeductMethod;
                _orderQtyMethod = vproductcategory.OrderQtyMethod; OrderQtyMethod = vproductcategory.OrderQtyMethod;
                _oECatNote = vproductcategory.OECatNote; OECatNote = vproductcategory.OECatNote;
                // UnusedString is copied like every other member; the constructor makes no
                // exception for it.
                _unusedString = vproductcategory.UnusedString; UnusedString = vproductcategory.UnusedString;
                _standardPriceMethod = vproductcategory.StandardPriceMethod; StandardPriceMethod = vproductcategory.StandardPriceMethod;
                _oEPrtcptn = vproductcategory.OEPrtcptn; OEPrtcptn = vproductcategory.OEPrtcptn;
                // The OE participation value, its RFMSID and its product are copied on consecutive
                // lines, so the three stay together as the source had them.
                _oEPrtcptnRFMSID = vproductcategory.OEPrtcptnRFMSID; OEPrtcptnRFMSID = vproductcategory.OEPrtcptnRFMSID;
                _oEPrtcptnProduct = vproductcategory.OEPrtcptnProduct; OEPrtcptnProduct = vproductcategory.OEPrtcptnProduct;
                _groutPC = vproductcategory.GroutPC; GroutPC = vproductcategory.GroutPC;
                // PadOrderQtyPrcnt, WAreaOrderQtyPrcnt and StandardDeductPrcnt are copied as
                // stored, with no scaling. A value of 10 in the source stays 10 in the copy.
                _padOrderQtyPrcnt = vproductcategory.PadOrderQtyPrcnt; PadOrderQtyPrcnt = vproductcategory.PadOrderQtyPrcnt;
                _wAreaOrderQtyPrcnt = vproductcategory.WAreaOrderQtyPrcnt; WAreaOrderQtyPrcnt = vproductcategory.WAreaOrderQtyPrcnt;
                _standardDeductPrcnt = vproductcategory.StandardDeductPrcnt; StandardDeductPrcnt = vproductcategory.StandardDeductPrcnt;
                _oELabor = vproductcategory.OELabor; OELabor = vproductcategory.OELabor;
                // Pattern 4 gets the same five attributes that patterns 1 to 3 received in the
                // earlier block: name, increase, default labor, its RFMSID and FBA increase.
                _pattern4Name = vproductcategory.Pattern4Name; Pattern4Name = vproductcategory.Pattern4Name;
                _pattern4Inc = vproductcategory.Pattern4Inc; Pattern4Inc = vproductcategory.Pattern4Inc;
                _pattern4DefLbr = vproductcategory.Pattern4DefLbr; Pattern4DefLbr = vproductcategory.Pattern4DefLbr;
                _pattern4DefLbrRFMSID = vproductcategory.Pattern4DefLbrRFMSID; Pattern4DefLbrRFMSID = vproductcategory.Pattern4DefLbrRFMSID;
                _pattern4FBAInc = vproductcategory.Pattern4FBAInc; Pattern4FBAInc = vproductcategory.Pattern4FBAInc;
                // The diagonal pattern members cover all four patterns at once, in four runs of
                // four: increase, default labor, its RFMSID and FBA diagonal increase. That gives
                // 16 lines, ending at Pattern4FBADiagInc.
                _pattern1DiagInc = vproductcategory.Pattern1DiagInc; Pattern1DiagInc = vproductcategory.Pattern1DiagInc;
                _pattern2DiagInc = vproductcategory.Pattern2DiagInc; Pattern2DiagInc = vproductcategory.Pattern2DiagInc;
                _pattern3DiagInc = vproductcategory.Pattern3DiagInc; Pattern3DiagInc = vproductcategory.Pattern3DiagInc;
                _pattern4DiagInc = vproductcategory.Pattern4DiagInc; Pattern4DiagInc = vproductcategory.Pattern4DiagInc;
                _pattern1DiagDefLbr = vproductcategory.Pattern1DiagDefLbr; Pattern1DiagDefLbr = vproductcategory.Pattern1DiagDefLbr;
                _pattern2DiagDefLbr = vproductcategory.Pattern2DiagDefLbr; Pattern2DiagDefLbr = vproductcategory.Pattern2DiagDefLbr;
                _pattern3DiagDefLbr = vproductcategory.Pattern3DiagDefLbr; Pattern3DiagDefLbr = vproductcategory.Pattern3DiagDefLbr;
                _pattern4DiagDefLbr = vproductcategory.Pattern4DiagDefLbr; Pattern4DiagDefLbr = vproductcategory.Pattern4DiagDefLbr;
                _pattern1DiagDefLbrRFMSID = vproductcategory.Pattern1DiagDefLbrRFMSID; Pattern1DiagDefLbrRFMSID = vproductcategory.Pattern1DiagDefLbrRFMSID;
                _pattern2DiagDefLbrRFMSID = vproductcategory.Pattern2DiagDefLbrRFMSID; Pattern2DiagDefLbrRFMSID = vproductcategory.Pattern2DiagDefLbrRFMSID;
                _pattern3DiagDefLbrRFMSID = vproductcategory.Pattern3DiagDefLbrRFMSID; Pattern3DiagDefLbrRFMSID = vproductcategory.Pattern3DiagDefLbrRFMSID;
                _pattern4DiagDefLbrRFMSID = vproductcategory.Pattern4DiagDefLbrRFMSID; Pattern4DiagDefLbrRFMSID = vproductcategory.Pattern4DiagDefLbrRFMSID;
                _pattern1FBADiagInc = vproductcategory.Pattern1FBADiagInc; Pattern1FBADiagInc = vproductcategory.Pattern1FBADiagInc;
                _pattern2FBADiagInc = vproductcategory.Pattern2FBADiagInc; Pattern2FBADiagInc = vproductcategory.Pattern2FBADiagInc;
                _pattern3FBADiagInc = vproductcategory.Pattern3FBADiagInc; Pattern3FBADiagInc = vproductcategory.Pattern3FBADiagInc;
                _pattern4FBADiagInc = vproductcategory.Pattern4FBADiagInc; Pattern4FBADiagInc = vproductcategory.Pattern4FBADiagInc;
                // UnderlaymentTakeoff is the last non-audit member copied. It is a separate member
                // from PadTakeoffType near the top, and each is copied on its own line.
                _underlaymentTakeoff = vproductcategory.UnderlaymentTakeoff; UnderlaymentTakeoff = vproductcategory.UnderlaymentTakeoff;

                // The audit members are copied too. The new object therefore reports the source's
                // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime, since this
                // constructor stamps no new user or time. Code that needs fresh audit values for a
                // copy has to set them after construction.
                _insertedBy = vproductcategory.InsertedBy; InsertedBy = vproductcategory.InsertedBy;
                _insertedDateTime = vproductcategory.InsertedDateTime; InsertedDateTime = vproductcategory.InsertedDateTime;
                _lastChangedBy = vproductcategory.LastChangedBy; LastChangedBy = vproductcategory.LastChangedBy;
                _lastChangedDateTime = vproductcategory.LastChangedDateTime; LastChangedDateTime = vproductcategory.LastChangedDateTime;

                // AddOnInit(false) runs last and inside the null check. It therefore sees the
                // object with every copied value in place, including the key when clearPrimaryKey
                // was false. Moving it above the copy lines would let it act on the values this()
                // set instead of the source's.
                AddOnInit(false);
            }
        }
    }
}
