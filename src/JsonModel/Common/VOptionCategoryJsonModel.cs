/*
 * Converts option category records between the domain type VOptionCategory and a flat shape that
 * Json.NET reads and writes, one property per field. Outbound, the public constructor copies every
 * field from a domain object, and the static ToJsonModel maps a whole list the same way. Inbound,
 * Json.NET builds an instance through the private constructor, which gives every property an
 * empty, zero, false or null starting value, and then sets whichever properties the JSON carries.
 * GenerateModel then loads or creates the domain object by OptionCategoryID and overwrites all of
 * its fields from this instance. Equality and hashing rest on OptionCategoryID alone.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each property below carries JsonProperty with no name argument, so the JSON key for each
    /// value is the C# property name as written. Renaming, adding or removing a property changes
    /// the wire format that every client of this shape must match. A new property must also be
    /// added to the default block, the copying constructor and GenerateModel; otherwise it stays at
    /// its default in whichever direction was missed.
    /// </summary>
    [JsonObject]
    public class VOptionCategoryJsonModel
    {
        #region JSON Ctor
        /// <summary>
        /// JsonConstructor lets Json.NET use this constructor during deserialization even though it
        /// is private. Json.NET calls it first and then assigns only the properties present in the
        /// payload, so every property starts from a known value and any property absent from the
        /// JSON keeps that value. Outside the class, this constructor is reached only through the
        /// public one, which chains to it.
        /// </summary>
        [JsonConstructor]
        private VOptionCategoryJsonModel()
        {
            // Both identifiers start at 0. A payload without OptionCategoryID therefore
            // deserializes with ID 0, and GenerateModel passes that 0 to VOptionCategory.Get.
            // Equals also treats all such ID-0 instances as equal to one another, whatever their
            // other fields hold.
            OptionCategoryID = 0;
            ProjectID = 0;
            // String properties start as empty strings rather than null. A model built here reads
            // as empty for any string the JSON omits. An explicit null in the JSON, or a null
            // copied from the domain object by the public constructor, still replaces the empty
            // string, so readers cannot rely on non-null strings in every case.
            ZENLAVOProductCode = "";
            CategoryName = "";
            CategoryType = "";
            Participation = 0;
            // Numeric fields start at 0, which for doubles is 0.0. After deserialization a missing
            // value and a genuine zero look the same, so nothing downstream can tell whether a
            // client omitted DesignFee or sent 0 for it.
            DesignFee = 0;
            SFIncrease = 0;
            DiagSFIncrease = 0;
            DiagDefaultLabor = 0;
            DiagDefZENLAVOLaborID = 0;
            DiagOBIIncrease = 0;
            OBIStdGP = 0;
            OBIUpgGP = 0;
            // Booleans default to false. An omitted flag such as Tax, Grout or UserInstalled
            // therefore reads as off after deserialization, and GenerateModel writes that false
            // onto the domain object even if the stored record had the flag set.
            Tax = false;
            TaxPercent = 0;
            DefaultGP = 0;
            DefaultLabor = 0;
            ZENLAVODefLaborID = 0;
            UserInstalled = false;
            Grout = false;
            // GrpStd, GrpA and Grp1 through Grp30 make 32 string slots, all starting empty. These
            // slots appear in the same order in the default block, the copying constructor, the
            // property declarations and GenerateModel, so comparing the four blocks side by side
            // shows any entry missing from one of them.
            GrpStd = "";
            GrpA = "";
            Grp1 = "";
            Grp2 = "";
            Grp3 = "";
            Grp4 = "";
            Grp5 = "";
            Grp6 = "";
            Grp7 = "";
            Grp8 = "";
            Grp9 = "";
            Grp10 = "";
            Grp11 = "";
            Grp12 = "";
            Grp13 = "";
            Grp14 = "";
            Grp15 = "";
            Grp16 = "";
            Grp17 = "";
            Grp18 = "";
            Grp19 = "";
            Grp20 = "";
            Grp21 = "";
            Grp22 = "";
            Grp23 = "";
            Grp24 = "";
            Grp25 = "";
            Grp26 = "";
            Grp27 = "";
            Grp28 = "";
            Grp29 = "";
            Grp30 = "";
            ZENLAVOGrout = "";
            ZENLAVOGroutID = 0;
            // OBIGPA and OBIGP1 through OBIGP30 are 31 numeric slots. Unlike the Grp run, this run
            // has no Std member; OBIStdGP and OBIUpgGP are separate properties and are not tied to
            // the numbered slots by any code here.
            OBIGPA = 0;
            OBIGP1 = 0;
            OBIGP2 = 0;
            OBIGP3 = 0;
            OBIGP4 = 0;
            OBIGP5 = 0;
            OBIGP6 = 0;
            OBIGP7 = 0;
            OBIGP8 = 0;
            OBIGP9 = 0;
            OBIGP10 = 0;
            OBIGP11 = 0;
            OBIGP12 = 0;
            OBIGP13 = 0;
            OBIGP14 = 0;
            OBIGP15 = 0;
            OBIGP16 = 0;
            OBIGP17 = 0;
            OBIGP18 = 0;
            OBIGP19 = 0;
            OBIGP20 = 0;
            OBIGP21 = 0;
            OBIGP22 = 0;
            OBIGP23 = 0;
            OBIGP24 = 0;
            OBIGP25 = 0;
            OBIGP26 = 0;
            OBIGP27 = 0;
            OBIGP28 = 0;
            OBIGP29 = 0;
            OBIGP30 = 0;
            // PRTCPTNA and PRTCPTN1 through PRTCPTN30 are another run of 31 doubles. They are
            // separate from the single Participation value set earlier; each is copied on its own,
            // and no code in this class derives one from another.
            PRTCPTNA = 0;
            PRTCPTN1 = 0;
            PRTCPTN2 = 0;
            PRTCPTN3 = 0;
            PRTCPTN4 = 0;
            PRTCPTN5 = 0;
            PRTCPTN6 = 0;
            PRTCPTN7 = 0;
            PRTCPTN8 = 0;
            PRTCPTN9 = 0;
            PRTCPTN10 = 0;
            PRTCPTN11 = 0;
            PRTCPTN12 = 0;
            PRTCPTN13 = 0;
            PRTCPTN14 = 0;
            PRTCPTN15 = 0;
            PRTCPTN16 = 0;
            PRTCPTN17 = 0;
            PRTCPTN18 = 0;
            PRTCPTN19 = 0;
            PRTCPTN20 = 0;
            PRTCPTN21 = 0;
            PRTCPTN22 = 0;
            PRTCPTN23 = 0;
            PRTCPTN24 = 0;
            PRTCPTN25 = 0;
            PRTCPTN26 = 0;
            PRTCPTN27 = 0;
            PRTCPTN28 = 0;
            PRTCPTN29 = 0;
            PRTCPTN30 = 0;
            // Each of Grout2 to Grout4 is a name string paired with an int ID, starting at "" and
            // 0. The pairing exists only in the names: nothing here checks that an ID matches its
            // name, so a payload can change one without the other.
            ZENLAVOGrout2 = "";
            ZENLAVOGrout2ID = 0;
            ZENLAVOGrout3 = "";
            ZENLAVOGrout3ID = 0;
            ZENLAVOGrout4 = "";
            ZENLAVOGrout4ID = 0;
            OECatNote = "";
            // EstInstallDate and the two audit timestamps start as null rather than a placeholder
            // date. An omitted date stays absent, and GenerateModel then writes null onto the
            // domain object, which clears any date the stored record held.
            EstInstallDate = null;
            UnusedString = "";
            OEPrtcptn = false;
            OEPrtcptnRFMSID = 0;
            OEPrtcptnProduct = "";
            GroutPC = "";
            // The two method flags start false and StandardDeductPercent starts at 0. They are set
            // independently, so a payload may carry a percent while StandardDeductMethod is false;
            // this class neither links nor checks them.
            StandardPricingMethod = false;
            StandardDeductMethod = false;
            StandardDeductPercent = 0;
            OELabor = false;
            ProdCatID = 0;
            IndependentCat = false;
            WasteIncrease = 0;
            // TU1 to TU10 each have a Name and a UnitType, making 20 strings, all starting empty.
            // The Name and UnitType for the same index are set separately, so an entry can have a
            // name with no unit type or the reverse.
            TU1Name = "";
            TU2Name = "";
            TU3Name = "";
            TU4Name = "";
            TU5Name = "";
            TU6Name = "";
            TU7Name = "";
            TU8Name = "";
            TU9Name = "";
            TU10Name = "";
            TU1UnitType = "";
            TU2UnitType = "";
            TU3UnitType = "";
            TU4UnitType = "";
            TU5UnitType = "";
            TU6UnitType = "";
            TU7UnitType = "";
            TU8UnitType = "";
            TU9UnitType = "";
            TU10UnitType = "";
            // Pattern1 to Pattern10 each have ten fields: Name, Inc, DefLbr, DefLbrRFMSID,
            // DiagName, DiagInc, DiagDefLbr, DiagDefLbrRFMSID, OBIInc and OBIDiagInc. That is 100
            // properties in all. The Name fields are strings, the RFMSID fields are ints, and the
            // rest are doubles; every group follows the same order in each block.
            Pattern1Name = "";
            Pattern1Inc = 0;
            Pattern1DefLbr = 0;
            Pattern1DefLbrRFMSID = 0;
            Pattern1DiagName = "";
            Pattern1DiagInc = 0;
            Pattern1DiagDefLbr = 0;
            Pattern1DiagDefLbrRFMSID = 0;
            Pattern1OBIInc = 0;
            Pattern1OBIDiagInc = 0;
            Pattern2Name = "";
            Pattern2Inc = 0;
            Pattern2DefLbr = 0;
            Pattern2DefLbrRFMSID = 0;
            Pattern2DiagName = "";
            Pattern2DiagInc = 0;
            Pattern2DiagDefLbr = 0;
            Pattern2DiagDefLbrRFMSID = 0;
            Pattern2OBIInc = 0;
            Pattern2OBIDiagInc = 0;
            Pattern3Name = "";
            Pattern3Inc = 0;
            Pattern3DefLbr = 0;
            Pattern3DefLbrRFMSID = 0;
            Pattern3DiagName = "";
            Pattern3DiagInc = 0;
            Pattern3DiagDefLbr = 0;
            Pattern3DiagDefLbrRFMSID = 0;
            Pattern3OBIInc = 0;
            Pattern3OBIDiagInc = 0;
            Pattern4Name = "";
            Pattern4Inc = 0;
            Pattern4DefLbr = 0;
            Pattern4DefLbrRFMSID = 0;
            Pattern4DiagName = "";
            Pattern4DiagInc = 0;
            Pattern4DiagDefLbr = 0;
            Pattern4DiagDefLbrRFMSID = 0;
            Pattern4OBIInc = 0;
            Pattern4OBIDiagInc = 0;
            Pattern5Name = "";
            Pattern5Inc = 0;
            Pattern5DefLbr = 0;
            Pattern5DefLbrRFMSID = 0;
            Pattern5DiagName = "";
            Pattern5DiagInc = 0;
            Pattern5DiagDefLbr = 0;
            Pattern5DiagDefLbrRFMSID = 0;
            Pattern5OBIInc = 0;
            Pattern5OBIDiagInc = 0;
            Pattern6Name = "";
            Pattern6Inc = 0;
            Pattern6DefLbr = 0;
            Pattern6DefLbrRFMSID = 0;
            Pattern6DiagName = "";
            Pattern6DiagInc = 0;
            Pattern6DiagDefLbr = 0;
            Pattern6DiagDefLbrRFMSID = 0;
            Pattern6OBIInc = 0;
            Pattern6OBIDiagInc = 0;
            Pattern7Name = "";
            Pattern7Inc = 0;
            Pattern7DefLbr = 0;
            Pattern7DefLbrRFMSID = 0;
            Pattern7DiagName = "";
            Pattern7DiagInc = 0;
            Pattern7DiagDefLbr = 0;
            Pattern7DiagDefLbrRFMSID = 0;
            Pattern7OBIInc = 0;
            Pattern7OBIDiagInc = 0;
            Pattern8Name = "";
            Pattern8Inc = 0;
            Pattern8DefLbr = 0;
            Pattern8DefLbrRFMSID = 0;
            Pattern8DiagName = "";
            Pattern8DiagInc = 0;
            Pattern8DiagDefLbr = 0;
            Pattern8DiagDefLbrRFMSID = 0;
            Pattern8OBIInc = 0;
            Pattern8OBIDiagInc = 0;
            Pattern9Name = "";
            Pattern9Inc = 0;
            Pattern9DefLbr = 0;
            Pattern9DefLbrRFMSID = 0;
            Pattern9DiagName = "";
            Pattern9DiagInc = 0;
            Pattern9DiagDefLbr = 0;
            Pattern9DiagDefLbrRFMSID = 0;
            Pattern9OBIInc = 0;
            Pattern9OBIDiagInc = 0;
            Pattern10Name = "";
            Pattern10Inc = 0;
            Pattern10DefLbr = 0;
            Pattern10DefLbrRFMSID = 0;
            Pattern10DiagName = "";
            Pattern10DiagInc = 0;
            Pattern10DiagDefLbr = 0;
            Pattern10DiagDefLbrRFMSID = 0;
            Pattern10OBIInc = 0;
            Pattern10OBIDiagInc = 0;
            // The audit fields start as an empty name and a null time. Nothing in this class
            // stamps the current user or clock, so a deserialized model carries only the audit
            // values the client sent.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        #endregion JSON Ctor

        /// <summary>
        /// Builds the JSON shape from a domain object for output. It first chains to the private
        /// constructor, so every property already has its default before any copying begins. This
        /// is also why a null argument gives a fully defaulted model rather than one with null
        /// strings.
        /// </summary>
        public VOptionCategoryJsonModel(VOptionCategory voptioncategory)
        : this()
        {
            // When the argument is null, nothing is copied and the result has OptionCategoryID 0
            // with every other property at its default; the caller gets an object instead of an
            // exception. Otherwise each assignment below replaces the default with the source
            // value as it stands, so a null string on the source arrives here as null, not as an
            // empty string.
            if (voptioncategory != null)
            {
                OptionCategoryID = voptioncategory.OptionCategoryID;
                ProjectID = voptioncategory.ProjectID;
                ZENLAVOProductCode = voptioncategory.ZENLAVOProductCode;
                CategoryName = voptioncategory.CategoryName;
                CategoryType = voptioncategory.CategoryType;
                // Participation is copied as a single double. The numbered PRTCPTN fields further
                // down are copied one by one, and this value is not computed from them.
                Participation = voptioncategory.Participation;
                DesignFee = voptioncategory.DesignFee;
                SFIncrease = voptioncategory.SFIncrease;
                DiagSFIncrease = voptioncategory.DiagSFIncrease;
                DiagDefaultLabor = voptioncategory.DiagDefaultLabor;
                DiagDefZENLAVOLaborID = voptioncategory.DiagDefZENLAVOLaborID;
                DiagOBIIncrease = voptioncategory.DiagOBIIncrease;
                OBIStdGP = voptioncategory.OBIStdGP;
                OBIUpgGP = voptioncategory.OBIUpgGP;
                Tax = voptioncategory.Tax;
                TaxPercent = voptioncategory.TaxPercent;
                DefaultGP = voptioncategory.DefaultGP;
                DefaultLabor = voptioncategory.DefaultLabor;
                ZENLAVODefLaborID = voptioncategory.ZENLAVODefLaborID;
                UserInstalled = voptioncategory.UserInstalled;
                Grout = voptioncategory.Grout;
                GrpStd = voptioncategory.GrpStd;
                GrpA = voptioncategory.GrpA;
                Grp1 = voptioncategory.Grp1;
                Grp2 = voptioncategory.Grp2;
                Grp3 = voptioncategory.Grp3;
                Grp4 = voptioncategory.Grp4;
                Grp5 = voptioncategory.Grp5;
                Grp6 = voptioncategory.Grp6;
                Grp7 = voptioncategory.Grp7;
                Grp8 = voptioncategory.Grp8;
                Grp9 = voptioncategory.Grp9;
                Grp10 = voptioncategory.Grp10;
                Grp11 = voptioncategory.Grp11;
                Grp12 = voptioncategory.Grp12;
                Grp13 = voptioncategory.Grp13;
                Grp14 = voptioncategory.Grp14;
                Grp15 = voptioncategory.Grp15;
                Grp16 = voptioncategory.Grp16;
                Grp17 = voptioncategory.Grp17;
                Grp18 = voptioncategory.Grp18;
                Grp19 = voptioncategory.Grp19;
                Grp20 = voptioncategory.Grp20;
                Grp21 = voptioncategory.Grp21;
                Grp22 = voptioncategory.Grp22;
                Grp23 = voptioncategory.Grp23;
                Grp24 = voptioncategory.Grp24;
                Grp25 = voptioncategory.Grp25;
                Grp26 = voptioncategory.Grp26;
                Grp27 = voptioncategory.Grp27;
                Grp28 = voptioncategory.Grp28;
                Grp29 = voptioncategory.Grp29;
                Grp30 = voptioncategory.Grp30;
                ZENLAVOGrout = voptioncategory.ZENLAVOGrout;
                ZENLAVOGroutID = voptioncategory.ZENLAVOGroutID;
                OBIGPA = voptioncategory.OBIGPA;
                OBIGP1 = voptioncategory.OBIGP1;
                OBIGP2 = voptioncategory.OBIGP2;
                OBIGP3 = voptioncategory.OBIGP3;
                OBIGP4 = voptioncategory.OBIGP4;
                OBIGP5 = voptioncategory.OBIGP5;
                OBIGP6 = voptioncategory.OBIGP6;
                OBIGP7 = voptioncategory.OBIGP7;
                OBIGP8 = voptioncategory.OBIGP8;
                OBIGP9 = voptioncategory.OBIGP9;
                OBIGP10 = voptioncategory.OBIGP10;
                OBIGP11 = voptioncategory.OBIGP11;
                OBIGP12 = voptioncategory.OBIGP12;
                OBIGP13 = voptioncategory.OBIGP13;
                OBIGP14 = voptioncategory.OBIGP14;
                OBIGP15 = voptioncategory.OBIGP15;
                OBIGP16 = voptioncategory.OBIGP16;
                OBIGP17 = voptioncategory.OBIGP17;
                OBIGP18 = voptioncategory.OBIGP18;
                OBIGP19 = voptioncategory.OBIGP19;
                OBIGP20 = voptioncategory.OBIGP20;
                OBIGP21 = voptioncategory.OBIGP21;
                OBIGP22 = voptioncategory.OBIGP22;
                OBIGP23 = voptioncategory.OBIGP23;
                OBIGP24 = voptioncategory.OBIGP24;
                OBIGP25 = voptioncategory.OBIGP25;
                OBIGP26 = voptioncategory.OBIGP26;
                OBIGP27 = voptioncategory.OBIGP27;
                OBIGP28 = voptioncategory.OBIGP28;
                OBIGP29 = voptioncategory.OBIGP29;
                OBIGP30 = voptioncategory.OBIGP30;
                PRTCPTNA = voptioncategory.PRTCPTNA;
                PRTCPTN1 = voptioncategory.PRTCPTN1;
                PRTCPTN2 = voptioncategory.PRTCPTN2;
                PRTCPTN3 = voptioncategory.PRTCPTN3;
                PRTCPTN4 = voptioncategory.PRTCPTN4;
                PRTCPTN5 = voptioncategory.PRTCPTN5;
                PRTCPTN6 = voptioncategory.PRTCPTN6;
                PRTCPTN7 = voptioncategory.PRTCPTN7;
                PRTCPTN8 = voptioncategory.PRTCPTN8;
                PRTCPTN9 = voptioncategory.PRTCPTN9;
                PRTCPTN10 = voptioncategory.PRTCPTN10;
                PRTCPTN11 = voptioncategory.PRTCPTN11;
                PRTCPTN12 = voptioncategory.PRTCPTN12;
                PRTCPTN13 = voptioncategory.PRTCPTN13;
                PRTCPTN14 = voptioncategory.PRTCPTN14;
                PRTCPTN15 = voptioncategory.PRTCPTN15;
                PRTCPTN16 = voptioncategory.PRTCPTN16;
                PRTCPTN17 = voptioncategory.PRTCPTN17;
                PRTCPTN18 = voptioncategory.PRTCPTN18;
                PRTCPTN19 = voptioncategory.PRTCPTN19;
                PRTCPTN20 = voptioncategory.PRTCPTN20;
                PRTCPTN21 = voptioncategory.PRTCPTN21;
                PRTCPTN22 = voptioncategory.PRTCPTN22;
                PRTCPTN23 = voptioncategory.PRTCPTN23;
                PRTCPTN24 = voptioncategory.PRTCPTN24;
                PRTCPTN25 = voptioncategory.PRTCPTN25;
                PRTCPTN26 = voptioncategory.PRTCPTN26;
                PRTCPTN27 = voptioncategory.PRTCPTN27;
                PRTCPTN28 = voptioncategory.PRTCPTN28;
                PRTCPTN29 = voptioncategory.PRTCPTN29;
                PRTCPTN30 = voptioncategory.PRTCPTN30;
                // The three extra grout pairs are copied as name and ID side by side. Keeping each
                // pair adjacent in every block makes it easier to see when only half of a pair has
                // been added or removed.
                ZENLAVOGrout2 = voptioncategory.ZENLAVOGrout2;
                ZENLAVOGrout2ID = voptioncategory.ZENLAVOGrout2ID;
                ZENLAVOGrout3 = voptioncategory.ZENLAVOGrout3;
                ZENLAVOGrout3ID = voptioncategory.ZENLAVOGrout3ID;
                ZENLAVOGrout4 = voptioncategory.ZENLAVOGrout4;
                ZENLAVOGrout4ID = voptioncategory.ZENLAVOGrout4ID;
                OECatNote = voptioncategory.OECatNote;
                EstInstallDate = voptioncategory.EstInstallDate;
                UnusedString = voptioncategory.UnusedString;
                OEPrtcptn = voptioncategory.OEPrtcptn;
                OEPrtcptnRFMSID = voptioncategory.OEPrtcptnRFMSID;
                OEPrtcptnProduct = voptioncategory.OEPrtcptnProduct;
                GroutPC = voptioncategory.GroutPC;
                StandardPricingMethod = voptioncategory.StandardPricingMethod;
                StandardDeductMethod = voptioncategory.StandardDeductMethod;
                StandardDeductPercent = voptioncategory.StandardDeductPercent;
                OELabor = voptioncategory.OELabor;
                ProdCatID = voptioncategory.ProdCatID;
                IndependentCat = voptioncategory.IndependentCat;
                WasteIncrease = voptioncategory.WasteIncrease;
                TU1Name = voptioncategory.TU1Name;
                TU2Name = voptioncategory.TU2Name;
                TU3Name = voptioncategory.TU3Name;
                TU4Name = voptioncategory.TU4Name;
                TU5Name = voptioncategory.TU5Name;
                TU6Name = voptioncategory.TU6Name;
                TU7Name = voptioncategory.TU7Name;
                TU8Name = voptioncategory.TU8Name;
                TU9Name = voptioncategory.TU9Name;
                TU10Name = voptioncategory.TU10Name;
                TU1UnitType = voptioncategory.TU1UnitType;
                TU2UnitType = voptioncategory.TU2UnitType;
                TU3UnitType = voptioncategory.TU3UnitType;
                TU4UnitType = voptioncategory.TU4UnitType;
                TU5UnitType = voptioncategory.TU5UnitType;
                TU6UnitType = voptioncategory.TU6UnitType;
                TU7UnitType = voptioncategory.TU7UnitType;
                TU8UnitType = voptioncategory.TU8UnitType;
                TU9UnitType = voptioncategory.TU9UnitType;
                TU10UnitType = voptioncategory.TU10UnitType;
                Pattern1Name = voptioncategory.Pattern1Name;
                Pattern1Inc = voptioncategory.Pattern1Inc;
                Pattern1DefLbr = voptioncategory.Pattern1DefLbr;
                Pattern1DefLbrRFMSID = voptioncategory.Pattern1DefLbrRFMSID;
                Pattern1DiagName = voptioncategory.Pattern1DiagName;
                Pattern1DiagInc = voptioncategory.Pattern1DiagInc;
                Pattern1DiagDefLbr = voptioncategory.Pattern1DiagDefLbr;
                Pattern1DiagDefLbrRFMSID = voptioncategory.Pattern1DiagDefLbrRFMSID;
                Pattern1OBIInc = voptioncategory.Pattern1OBIInc;
                Pattern1OBIDiagInc = voptioncategory.Pattern1OBIDiagInc;
                Pattern2Name = voptioncategory.Pattern2Name;
                Pattern2Inc = voptioncategory.Pattern2Inc;
                Pattern2DefLbr = voptioncategory.Pattern2DefLbr;
                Pattern2DefLbrRFMSID = voptioncategory.Pattern2DefLbrRFMSID;
                Pattern2DiagName = voptioncategory.Pattern2DiagName;
                Pattern2DiagInc = voptioncategory.Pattern2DiagInc;
                Pattern2DiagDefLbr = voptioncategory.Pattern2DiagDefLbr;
                Pattern2DiagDefLbrRFMSID = voptioncategory.Pattern2DiagDefLbrRFMSID;
                Pattern2OBIInc = voptioncategory.Pattern2OBIInc;
                Pattern2OBIDiagInc = voptioncategory.Pattern2OBIDiagInc;
                Pattern3Name = voptioncategory.Pattern3Name;
                Pattern3Inc = voptioncategory.Pattern3Inc;
                Pattern3DefLbr = voptioncategory.Pattern3DefLbr;
                Pattern3DefLbrRFMSID = voptioncategory.Pattern3DefLbrRFMSID;
                Pattern3DiagName = voptioncategory.Pattern3DiagName;
                Pattern3DiagInc = voptioncategory.Pattern3DiagInc;
                Pattern3DiagDefLbr = voptioncategory.Pattern3DiagDefLbr;
                Pattern3DiagDefLbrRFMSID = voptioncategory.Pattern3DiagDefLbrRFMSID;
                Pattern3OBIInc = voptioncategory.Pattern3OBIInc;
                Pattern3OBIDiagInc = voptioncategory.Pattern3OBIDiagInc;
                Pattern4Name = voptioncategory.Pattern4Name;
                Pattern4Inc = voptioncategory.Pattern4Inc;
                Pattern4DefLbr = voptioncategory.Pattern4DefLbr;
                Pattern4DefLbrRFMSID = voptioncategory.Pattern4DefLbrRFMSID;
                Pattern4DiagName = voptioncategory.Pattern4DiagName;
                Pattern4DiagInc = voptioncategory.Pattern4DiagInc;
                Pattern4DiagDefLbr = voptioncategory.Pattern4DiagDefLbr;
                Pattern4DiagDefLbrRFMSID = voptioncategory.Pattern4DiagDefLbrRFMSID;
                Pattern4OBIInc = voptioncategory.Pattern4OBIInc;
                Pattern4OBIDiagInc = voptioncategory.Pattern4OBIDiagInc;
                Pattern5Name = voptioncategory.Pattern5Name;
                Pattern5Inc = voptioncategory.Pattern5Inc;
                Pattern5DefLbr = voptioncategory.Pattern5DefLbr;
                Pattern5DefLbrRFMSID = voptioncategory.Pattern5DefLbrRFMSID;
                Pattern5DiagName = voptioncategory.Pattern5DiagName;
                Pattern5DiagInc = voptioncategory.Pattern5DiagInc;
                Pattern5DiagDefLbr = voptioncategory.Pattern5DiagDefLbr;
                Pattern5DiagDefLbrRFMSID = voptioncategory.Pattern5DiagDefLbrRFMSID;
                Pattern5OBIInc = voptioncategory.Pattern5OBIInc;
                Pattern5OBIDiagInc = voptioncategory.Pattern5OBIDiagInc;
                Pattern6Name = voptioncategory.Pattern6Name;
                Pattern6Inc = voptioncategory.Pattern6Inc;
                Pattern6DefLbr = voptioncategory.Pattern6DefLbr;
                Pattern6DefLbrRFMSID = voptioncategory.Pattern6DefLbrRFMSID;
                Pattern6DiagName = voptioncategory.Pattern6DiagName;
                Pattern6DiagInc = voptioncategory.Pattern6DiagInc;
                Pattern6DiagDefLbr = voptioncategory.Pattern6DiagDefLbr;
                Pattern6DiagDefLbrRFMSID = voptioncategory.Pattern6DiagDefLbrRFMSID;
                Pattern6OBIInc = voptioncategory.Pattern6OBIInc;
                Pattern6OBIDiagInc = voptioncategory.Pattern6OBIDiagInc;
                Pattern7Name = voptioncategory.Pattern7Name;
                Pattern7Inc = voptioncategory.Pattern7Inc;
                Pattern7DefLbr = voptioncategory.Pattern7DefLbr;
                Pattern7DefLbrRFMSID = voptioncategory.Pattern7DefLbrRFMSID;
                Pattern7DiagName = voptioncategory.Pattern7DiagName;
                Pattern7DiagInc = voptioncategory.Pattern7DiagInc;
                Pattern7DiagDefLbr = voptioncategory.Pattern7DiagDefLbr;
                Pattern7DiagDefLbrRFMSID = voptioncategory.Pattern7DiagDefLbrRFMSID;
                Pattern7OBIInc = voptioncategory.Pattern7OBIInc;
                Pattern7OBIDiagInc = voptioncategory.Pattern7OBIDiagInc;
                Pattern8Name = voptioncategory.Pattern8Name;
                Pattern8Inc = voptioncategory.Pattern8Inc;
                Pattern8DefLbr = voptioncategory.Pattern8DefLbr;
                Pattern8DefLbrRFMSID = voptioncategory.Pattern8DefLbrRFMSID;
                Pattern8DiagName = voptioncategory.Pattern8DiagName;
                Pattern8DiagInc = voptioncategory.Pattern8DiagInc;
                Pattern8DiagDefLbr = voptioncategory.Pattern8DiagDefLbr;
                Pattern8DiagDefLbrRFMSID = voptioncategory.Pattern8DiagDefLbrRFMSID;
                Pattern8OBIInc = voptioncategory.Pattern8OBIInc;
                Pattern8OBIDiagInc = voptioncategory.Pattern8OBIDiagInc;
                Pattern9Name = voptioncategory.Pattern9Name;
                Pattern9Inc = voptioncategory.Pattern9Inc;
                Pattern9DefLbr = voptioncategory.Pattern9DefLbr;
                Pattern9DefLbrRFMSID = voptioncategory.Pattern9DefLbrRFMSID;
                Pattern9DiagName = voptioncategory.Pattern9DiagName;
                Pattern9DiagInc = voptioncategory.Pattern9DiagInc;
                Pattern9DiagDefLbr = voptioncategory.Pattern9DiagDefLbr;
                Pattern9DiagDefLbrRFMSID = voptioncategory.Pattern9DiagDefLbrRFMSID;
                Pattern9OBIInc = voptioncategory.Pattern9OBIInc;
                Pattern9OBIDiagInc = voptioncategory.Pattern9OBIDiagInc;
                Pattern10Name = voptioncategory.Pattern10Name;
                Pattern10Inc = voptioncategory.Pattern10Inc;
                Pattern10DefLbr = voptioncategory.Pattern10DefLbr;
                Pattern10DefLbrRFMSID = voptioncategory.Pattern10DefLbrRFMSID;
                Pattern10DiagName = voptioncategory.Pattern10DiagName;
                Pattern10DiagInc = voptioncategory.Pattern10DiagInc;
                Pattern10DiagDefLbr = voptioncategory.Pattern10DiagDefLbr;
                Pattern10DiagDefLbrRFMSID = voptioncategory.Pattern10DiagDefLbrRFMSID;
                Pattern10OBIInc = voptioncategory.Pattern10OBIInc;
                Pattern10OBIDiagInc = voptioncategory.Pattern10OBIDiagInc;
                // Audit fields are copied exactly as stored on the domain object, so the output
                // shows who inserted and last changed the record, not who asked for it. A null
                // timestamp on the source is written out as JSON null.
                InsertedBy = voptioncategory.InsertedBy;
                InsertedDateTime = voptioncategory.InsertedDateTime;
                LastChangedBy = voptioncategory.LastChangedBy;
                LastChangedDateTime = voptioncategory.LastChangedDateTime;
            }
        }

        #region Public Properties
        /// <summary>
        /// OptionCategoryID is the key GenerateModel uses to find an existing record, and it is the
        /// only input to Equals and GetHashCode. If it is changed on an instance that sits in a
        /// HashSet or is used as a dictionary key, the instance stays filed under its old hash and
        /// lookups stop finding it.
        /// </summary>
        [JsonProperty]
        public int OptionCategoryID { get; set; }
        /// <summary>
        /// ProjectID is copied in both directions without any check against the stored record.
        /// GenerateModel overwrites the loaded record's ProjectID with whatever the payload
        /// carries, including 0 when the payload omits it.
        /// </summary>
        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public string ZENLAVOProductCode { get; set; }
        [JsonProperty]
        public string CategoryName { get; set; }
        [JsonProperty]
        public string CategoryType { get; set; }
        /// <summary>
        /// No range or scale is enforced on this or the other doubles. Whatever number the client
        /// sends, negative or very large, reaches the domain object unchanged through
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public double Participation { get; set; }
        [JsonProperty]
        public double DesignFee { get; set; }
        [JsonProperty]
        public double SFIncrease { get; set; }
        [JsonProperty]
        public double DiagSFIncrease { get; set; }
        [JsonProperty]
        public double DiagDefaultLabor { get; set; }
        [JsonProperty]
        public int DiagDefZENLAVOLaborID { get; set; }
        [JsonProperty]
        public double DiagOBIIncrease { get; set; }
        [JsonProperty]
        public double OBIStdGP { get; set; }
        [JsonProperty]
        public double OBIUpgGP { get; set; }
        /// <summary>
        /// Tax and TaxPercent are independent properties, and no code in this class makes one
        /// depend on the other. A payload can therefore carry Tax true with TaxPercent 0, or a
        /// nonzero percent with Tax false, and both reach the domain object as sent.
        /// </summary>
        [JsonProperty]
        public bool Tax { get; set; }
        [JsonProperty]
        public double TaxPercent { get; set; }
        [JsonProperty]
        public double DefaultGP { get; set; }
        [JsonProperty]
        public double DefaultLabor { get; set; }
        [JsonProperty]
        public int ZENLAVODefLaborID { get; set; }
        [JsonProperty]
        public bool UserInstalled { get; set; }
        /// <summary>
        /// The Grout flag is not linked to the ZENLAVOGrout name and ID properties or their
        /// numbered variants. Setting Grout to false leaves those values in place, and they are
        /// still serialized and copied.
        /// </summary>
        [JsonProperty]
        public bool Grout { get; set; }
        /// <summary>
        /// The Grp strings get no length or format check here. An empty string and a null both pass
        /// through unchanged, and a consumer that needs to tell them apart sees whichever one the
        /// source or the payload supplied.
        /// </summary>
        [JsonProperty]
        public string GrpStd { get; set; }
        [JsonProperty]
        public string GrpA { get; set; }
        [JsonProperty]
        public string Grp1 { get; set; }
        [JsonProperty]
        public string Grp2 { get; set; }
        [JsonProperty]
        public string Grp3 { get; set; }
        [JsonProperty]
        public string Grp4 { get; set; }
        [JsonProperty]
        public string Grp5 { get; set; }
        [JsonProperty]
        public string Grp6 { get; set; }
        [JsonProperty]
        public string Grp7 { get; set; }
        [JsonProperty]
        public string Grp8 { get; set; }
        [JsonProperty]
        public string Grp9 { get; set; }
        [JsonProperty]
        public string Grp10 { get; set; }
        [JsonProperty]
        public string Grp11 { get; set; }
        [JsonProperty]
        public string Grp12 { get; set; }
        [JsonProperty]
        public string Grp13 { get; set; }
        [JsonProperty]
        public string Grp14 { get; set; }
        [JsonProperty]
        public string Grp15 { get; set; }
        [JsonProperty]
        public string Grp16 { get; set; }
        [JsonProperty]
        public string Grp17 { get; set; }
        [JsonProperty]
        public string Grp18 { get; set; }
        [JsonProperty]
        public string Grp19 { get; set; }
        [JsonProperty]
        public string Grp20 { get; set; }
        [JsonProperty]
        public string Grp21 { get; set; }
        [JsonProperty]
        public string Grp22 { get; set; }
        [JsonProperty]
        public string Grp23 { get; set; }
        [JsonProperty]
        public string Grp24 { get; set; }
        [JsonProperty]
        public string Grp25 { get; set; }
        [JsonProperty]
        public string Grp26 { get; set; }
        [JsonProperty]
        public string Grp27 { get; set; }
        [JsonProperty]
        public string Grp28 { get; set; }
        [JsonProperty]
        public string Grp29 { get; set; }
        [JsonProperty]
        public string Grp30 { get; set; }
        /// <summary>
        /// ZENLAVOGrout and ZENLAVOGroutID form the first name and ID pair; Grout2 to Grout4 follow
        /// later in the class. Nothing here confirms that the ID and the name refer to the same
        /// entry.
        /// </summary>
        [JsonProperty]
        public string ZENLAVOGrout { get; set; }
        [JsonProperty]
        public int ZENLAVOGroutID { get; set; }
        /// <summary>
        /// Each OBIGP slot is an independent double. Json.NET accepts integer or fractional JSON
        /// numbers for these properties, so a client sending 20 or 20.0 produces the same value.
        /// </summary>
        [JsonProperty]
        public double OBIGPA { get; set; }
        [JsonProperty]
        public double OBIGP1 { get; set; }
        [JsonProperty]
        public double OBIGP2 { get; set; }
        [JsonProperty]
        public double OBIGP3 { get; set; }
        [JsonProperty]
        public double OBIGP4 { get; set; }
        [JsonProperty]
        public double OBIGP5 { get; set; }
        [JsonProperty]
        public double OBIGP6 { get; set; }
        [JsonProperty]
        public double OBIGP7 { get; set; }
        [JsonProperty]
        public double OBIGP8 { get; set; }
        [JsonProperty]
        public double OBIGP9 { get; set; }
        [JsonProperty]
        public double OBIGP10 { get; set; }
        [JsonProperty]
        public double OBIGP11 { get; set; }
        [JsonProperty]
        public double OBIGP12 { get; set; }
        [JsonProperty]
        public double OBIGP13 { get; set; }
        [JsonProperty]
        public double OBIGP14 { get; set; }
        [JsonProperty]
        public double OBIGP15 { get; set; }
        [JsonProperty]
        public double OBIGP16 { get; set; }
        [JsonProperty]
        public double OBIGP17 { get; set; }
        [JsonProperty]
        public double OBIGP18 { get; set; }
        [JsonProperty]
        public double OBIGP19 { get; set; }
        [JsonProperty]
        public double OBIGP20 { get; set; }
        [JsonProperty]
        public double OBIGP21 { get; set; }
        [JsonProperty]
        public double OBIGP22 { get; set; }
        [JsonProperty]
        public double OBIGP23 { get; set; }
        [JsonProperty]
        public double OBIGP24 { get; set; }
        [JsonProperty]
        public double OBIGP25 { get; set; }
        [JsonProperty]
        public double OBIGP26 { get; set; }
        [JsonProperty]
        public double OBIGP27 { get; set; }
        [JsonProperty]
        public double OBIGP28 { get; set; }
        [JsonProperty]
        public double OBIGP29 { get; set; }
        [JsonProperty]
        public double OBIGP30 { get; set; }
        /// <summary>
        /// The PRTCPTN slots carry no default beyond 0 and no checks. A payload that sends only
        /// some of them, say PRTCPTN1 and PRTCPTN2, leaves the remaining 29 numbered slots and
        /// PRTCPTNA at 0, and GenerateModel writes those zeros over the stored values.
        /// </summary>
        [JsonProperty]
        public double PRTCPTNA { get; set; }
        [JsonProperty]
        public double PRTCPTN1 { get; set; }
        [JsonProperty]
        public double PRTCPTN2 { get; set; }
        [JsonProperty]
        public double PRTCPTN3 { get; set; }
        [JsonProperty]
        public double PRTCPTN4 { get; set; }
        [JsonProperty]
        public double PRTCPTN5 { get; set; }
        [JsonProperty]
        public double PRTCPTN6 { get; set; }
        [JsonProperty]
        public double PRTCPTN7 { get; set; }
        [JsonProperty]
        public double PRTCPTN8 { get; set; }
        [JsonProperty]
        public double PRTCPTN9 { get; set; }
        [JsonProperty]
        public double PRTCPTN10 { get; set; }
        [JsonProperty]
        public double PRTCPTN11 { get; set; }
        [JsonProperty]
        public double PRTCPTN12 { get; set; }
        [JsonProperty]
        public double PRTCPTN13 { get; set; }
        [JsonProperty]
        public double PRTCPTN14 { get; set; }
        [JsonProperty]
        public double PRTCPTN15 { get; set; }
        [JsonProperty]
        public double PRTCPTN16 { get; set; }
        [JsonProperty]
        public double PRTCPTN17 { get; set; }
        [JsonProperty]
        public double PRTCPTN18 { get; set; }
        [JsonProperty]
        public double PRTCPTN19 { get; set; }
        [JsonProperty]
        public double PRTCPTN20 { get; set; }
        [JsonProperty]
        public double PRTCPTN21 { get; set; }
        [JsonProperty]
        public double PRTCPTN22 { get; set; }
        [JsonProperty]
        public double PRTCPTN23 { get; set; }
        [JsonProperty]
        public double PRTCPTN24 { get; set; }
        [JsonProperty]
        public double PRTCPTN25 { get; set; }
        [JsonProperty]
        public double PRTCPTN26 { get; set; }
        [JsonProperty]
        public double PRTCPTN27 { get; set; }
        [JsonProperty]
        public double PRTCPTN28 { get; set; }
        [JsonProperty]
        public double PRTCPTN29 { get; set; }
        [JsonProperty]
        public double PRTCPTN30 { get; set; }
        /// <summary>
        /// The second to fourth grout name and ID pairs behave like the first pair: each half is
        /// copied and serialized separately, with no check that a nonzero ID comes with a non-empty
        /// name.
        /// </summary>
        [JsonProperty]
        public string ZENLAVOGrout2 { get; set; }
        [JsonProperty]
        public int ZENLAVOGrout2ID { get; set; }
        [JsonProperty]
        public string ZENLAVOGrout3 { get; set; }
        [JsonProperty]
        public int ZENLAVOGrout3ID { get; set; }
        [JsonProperty]
        public string ZENLAVOGrout4 { get; set; }
        [JsonProperty]
        public int ZENLAVOGrout4ID { get; set; }
        /// <summary>
        /// OECatNote is free text with no length limit in this class. It starts empty and is copied
        /// unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public string OECatNote { get; set; }
        /// <summary>
        /// This date is read and written through ZenlavoDateConverter, not Json.NET's default date
        /// handling. Any other client must use the same text form for the value to parse.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstInstallDate { get; set; }
        /// <summary>
        /// Despite its name, UnusedString starts with a default, is copied in both directions and
        /// is serialized like every other string. Removing it would therefore change the JSON shape
        /// that clients exchange.
        /// </summary>
        [JsonProperty]
        public string UnusedString { get; set; }
        /// <summary>
        /// The OEPrtcptn flag sits next to OEPrtcptnRFMSID and OEPrtcptnProduct, but nothing here
        /// clears or checks those two based on the flag. When the flag is false, their values are
        /// still copied and written out.
        /// </summary>
        [JsonProperty]
        public bool OEPrtcptn { get; set; }
        [JsonProperty]
        public int OEPrtcptnRFMSID { get; set; }
        [JsonProperty]
        public string OEPrtcptnProduct { get; set; }
        [JsonProperty]
        public string GroutPC { get; set; }
        /// <summary>
        /// The two pricing and deduct flags and the deduct percent are plain values. No code in
        /// this class chooses between methods or applies the percent; it only carries them between
        /// JSON and the domain object.
        /// </summary>
        [JsonProperty]
        public bool StandardPricingMethod { get; set; }
        [JsonProperty]
        public bool StandardDeductMethod { get; set; }
        [JsonProperty]
        public double StandardDeductPercent { get; set; }
        [JsonProperty]
        public bool OELabor { get; set; }
        /// <summary>
        /// ProdCatID is an int that defaults to 0, and IndependentCat is a separate boolean.
        /// Neither is checked against the other here, and a missing ProdCatID reaches the domain
        /// object as 0.
        /// </summary>
        [JsonProperty]
        public int ProdCatID { get; set; }
        [JsonProperty]
        public bool IndependentCat { get; set; }
        /// <summary>
        /// WasteIncrease is a plain double copied as sent. No unit or range applies to it in this
        /// class.
        /// </summary>
        [JsonProperty]
        public double WasteIncrease { get; set; }
        /// <summary>
        /// TU entries are declared Name first and then UnitType, for indexes 1 to 10. Adding an
        /// eleventh entry means adding both strings in all four blocks.
        /// </summary>
        [JsonProperty]
        public string TU1Name { get; set; }
        [JsonProperty]
        public string TU2Name { get; set; }
        [JsonProperty]
        public string TU3Name { get; set; }
        [JsonProperty]
        public string TU4Name { get; set; }
        [JsonProperty]
        public string TU5Name { get; set; }
        [JsonProperty]
        public string TU6Name { get; set; }
        [JsonProperty]
        public string TU7Name { get; set; }
        [JsonProperty]
        public string TU8Name { get; set; }
        [JsonProperty]
        public string TU9Name { get; set; }
        [JsonProperty]
        public string TU10Name { get; set; }
        [JsonProperty]
        public string TU1UnitType { get; set; }
        [JsonProperty]
        public string TU2UnitType { get; set; }
        [JsonProperty]
        public string TU3UnitType { get; set; }
        [JsonProperty]
        public string TU4UnitType { get; set; }
        [JsonProperty]
        public string TU5UnitType { get; set; }
        [JsonProperty]
        public string TU6UnitType { get; set; }
        [JsonProperty]
        public string TU7UnitType { get; set; }
        [JsonProperty]
        public string TU8UnitType { get; set; }
        [JsonProperty]
        public string TU9UnitType { get; set; }
        [JsonProperty]
        public string TU10UnitType { get; set; }
        /// <summary>
        /// Each Pattern group repeats the same ten-field layout. When changing the layout, apply
        /// the change to all ten groups in the defaults, the copying constructor, the property
        /// declarations and GenerateModel; otherwise one pattern index will serialize a different
        /// set of keys from the others.
        /// </summary>
        [JsonProperty]
        public string Pattern1Name { get; set; }
        [JsonProperty]
        public double Pattern1Inc { get; set; }
        [JsonProperty]
        public double Pattern1DefLbr { get; set; }
        [JsonProperty]
        public int Pattern1DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern1DiagName { get; set; }
        [JsonProperty]
        public double Pattern1DiagInc { get; set; }
        [JsonProperty]
        public double Pattern1DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern1DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern1OBIInc { get; set; }
        [JsonProperty]
        public double Pattern1OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern2Name { get; set; }
        [JsonProperty]
        public double Pattern2Inc { get; set; }
        [JsonProperty]
        public double Pattern2DefLbr { get; set; }
        [JsonProperty]
        public int Pattern2DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern2DiagName { get; set; }
        [JsonProperty]
        public double Pattern2DiagInc { get; set; }
        [JsonProperty]
        public double Pattern2DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern2DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern2OBIInc { get; set; }
        [JsonProperty]
        public double Pattern2OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern3Name { get; set; }
        [JsonProperty]
        public double Pattern3Inc { get; set; }
        [JsonProperty]
        public double Pattern3DefLbr { get; set; }
        [JsonProperty]
        public int Pattern3DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern3DiagName { get; set; }
        [JsonProperty]
        public double Pattern3DiagInc { get; set; }
        [JsonProperty]
        public double Pattern3DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern3DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern3OBIInc { get; set; }
        [JsonProperty]
        public double Pattern3OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern4Name { get; set; }
        [JsonProperty]
        public double Pattern4Inc { get; set; }
        [JsonProperty]
        public double Pattern4DefLbr { get; set; }
        [JsonProperty]
        public int Pattern4DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern4DiagName { get; set; }
        [JsonProperty]
        public double Pattern4DiagInc { get; set; }
        [JsonProperty]
        public double Pattern4DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern4DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern4OBIInc { get; set; }
        [JsonProperty]
        public double Pattern4OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern5Name { get; set; }
        [JsonProperty]
        public double Pattern5Inc { get; set; }
        [JsonProperty]
        public double Pattern5DefLbr { get; set; }
        [JsonProperty]
        public int Pattern5DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern5DiagName { get; set; }
        [JsonProperty]
        public double Pattern5DiagInc { get; set; }
        [JsonProperty]
        public double Pattern5DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern5DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern5OBIInc { get; set; }
        [JsonProperty]
        public double Pattern5OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern6Name { get; set; }
        [JsonProperty]
        public double Pattern6Inc { get; set; }
        [JsonProperty]
        public double Pattern6DefLbr { get; set; }
        [JsonProperty]
        public int Pattern6DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern6DiagName { get; set; }
        [JsonProperty]
        public double Pattern6DiagInc { get; set; }
        [JsonProperty]
        public double Pattern6DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern6DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern6OBIInc { get; set; }
        [JsonProperty]
        public double Pattern6OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern7Name { get; set; }
        [JsonProperty]
        public double Pattern7Inc { get; set; }
        [JsonProperty]
        public double Pattern7DefLbr { get; set; }
        [JsonProperty]
        public int Pattern7DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern7DiagName { get; set; }
        [JsonProperty]
        public double Pattern7DiagInc { get; set; }
        [JsonProperty]
        public double Pattern7DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern7DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern7OBIInc { get; set; }
        [JsonProperty]
        public double Pattern7OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern8Name { get; set; }
        [JsonProperty]
        public double Pattern8Inc { get; set; }
        [JsonProperty]
        public double Pattern8DefLbr { get; set; }
        [JsonProperty]
        public int Pattern8DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern8DiagName { get; set; }
        [JsonProperty]
        public double Pattern8DiagInc { get; set; }
        [JsonProperty]
        public double Pattern8DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern8DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern8OBIInc { get; set; }
        [JsonProperty]
        public double Pattern8OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern9Name { get; set; }
        [JsonProperty]
        public double Pattern9Inc { get; set; }
        [JsonProperty]
        public double Pattern9DefLbr { get; set; }
        [JsonProperty]
        public int Pattern9DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern9DiagName { get; set; }
        [JsonProperty]
        public double Pattern9DiagInc { get; set; }
        [JsonProperty]
        public double Pattern9DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern9DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern9OBIInc { get; set; }
        [JsonProperty]
        public double Pattern9OBIDiagInc { get; set; }
        [JsonProperty]
        public string Pattern10Name { get; set; }
        [JsonProperty]
        public double Pattern10Inc { get; set; }
        [JsonProperty]
        public double Pattern10DefLbr { get; set; }
        [JsonProperty]
        public int Pattern10DefLbrRFMSID { get; set; }
        [JsonProperty]
        public string Pattern10DiagName { get; set; }
        [JsonProperty]
        public double Pattern10DiagInc { get; set; }
        [JsonProperty]
        public double Pattern10DiagDefLbr { get; set; }
        [JsonProperty]
        public int Pattern10DiagDefLbrRFMSID { get; set; }
        [JsonProperty]
        public double Pattern10OBIInc { get; set; }
        [JsonProperty]
        public double Pattern10OBIDiagInc { get; set; }
        /// <summary>
        /// The audit name strings start empty and are carried through unchanged. This class never
        /// fills them from the caller's identity.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Unlike EstInstallDate, the audit timestamps are nullable DateTime values with no
        /// converter attribute, so Json.NET's default date handling reads and writes them. When
        /// null, they are written as JSON null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion Public Properties

        /// <summary>
        /// Turns a deserialized payload back into a domain object. It first looks for an existing
        /// record by OptionCategoryID and falls back to a new one, then overwrites every field from
        /// this instance. The caller receives the object and decides what to do with it; this
        /// method calls nothing to persist it.
        /// </summary>
        public VOptionCategory GenerateModel()
        {
            // The lookup uses whatever ID the payload carried, including 0 when the JSON omitted
            // OptionCategoryID, because the private constructor set 0 before Json.NET populated
            // the properties.
            VOptionCategory voptioncategory = VOptionCategory.Get(OptionCategoryID);
            // When no record is found, a blank VOptionCategory is created. The assignments that
            // follow give it the payload's ID. For example, a payload with OptionCategoryID 42
            // that matches no stored record yields a new object whose OptionCategoryID is 42, not
            // an ID chosen elsewhere.
            if (voptioncategory == null)
            {
                voptioncategory = new VOptionCategory();
            }

            // Every field is overwritten, not merged. Suppose a payload carries only
            // OptionCategoryID 7 and CategoryName, and record 7 has DesignFee 12.5. The found
            // record comes back with the new name, DesignFee 0 and every other field at the
            // constructor defaults, because the omitted values were never distinguished from real
            // ones.
            voptioncategory.OptionCategoryID = this.OptionCategoryID;
            voptioncategory.ProjectID = this.ProjectID;
            voptioncategory.ZENLAVOProductCode = this.ZENLAVOProductCode;
            voptioncategory.CategoryName = this.CategoryName;
            voptioncategory.CategoryType = this.CategoryType;
            voptioncategory.Participation = this.Participation;
            voptioncategory.DesignFee = this.DesignFee;
            voptioncategory.SFIncrease = this.SFIncrease;
            voptioncategory.DiagSFIncrease = this.DiagSFIncrease;
            voptioncategory.DiagDefaultLabor = this.DiagDefaultLabor;
            voptioncategory.DiagDefZENLAVOLaborID = this.DiagDefZENLAVOLaborID;
            voptioncategory.DiagOBIIncrease = this.DiagOBIIncrease;
            voptioncategory.OBIStdGP = this.OBIStdGP;
            voptioncategory.OBIUpgGP = this.OBIUpgGP;
            voptioncategory.Tax = this.Tax;
            voptioncategory.TaxPercent = this.TaxPercent;
            voptioncategory.DefaultGP = this.DefaultGP;
            voptioncategory.DefaultLabor = this.DefaultLabor;
            voptioncategory.ZENLAVODefLaborID = this.ZENLAVODefLaborID;
            voptioncategory.UserInstalled = this.UserInstalled;
            voptioncategory.Grout = this.Grout;
            voptioncategory.GrpStd = this.GrpStd;
            voptioncategory.GrpA = this.GrpA;
            voptioncategory.Grp1 = this.Grp1;
            voptioncategory.Grp2 = this.Grp2;
            voptioncategory.Grp3 = this.Grp3;
            voptioncategory.Grp4 = this.Grp4;
            voptioncategory.Grp5 = this.Grp5;
            voptioncategory.Grp6 = this.Grp6;
            voptioncategory.Grp7 = this.Grp7;
            voptioncategory.Grp8 = this.Grp8;
            voptioncategory.Grp9 = this.Grp9;
            voptioncategory.Grp10 = this.Grp10;
            voptioncategory.Grp11 = this.Grp11;
            voptioncategory.Grp12 = this.Grp12;
            voptioncategory.Grp13 = this.Grp13;
            voptioncategory.Grp14 = this.Grp14;
            voptioncategory.Grp15 = this.Grp15;
            voptioncategory.Grp16 = this.Grp16;
            voptioncategory.Grp17 = this.Grp17;
            voptioncategory.Grp18 = this.Grp18;
            voptioncategory.Grp19 = this.Grp19;
            voptioncategory.Grp20 = this.Grp20;
            voptioncategory.Grp21 = this.Grp21;
            voptioncategory.Grp22 = this.Grp22;
            voptioncategory.Grp23 = this.Grp23;
            voptioncategory.Grp24 = this.Grp24;
            voptioncategory.Grp25 = this.Grp25;
            voptioncategory.Grp26 = this.Grp26;
            voptioncategory.Grp27 = this.Grp27;
            voptioncategory.Grp28 = this.Grp28;
            voptioncategory.Grp29 = this.Grp29;
            voptioncategory.Grp30 = this.Grp30;
            voptioncategory.ZENLAVOGrout = this.ZENLAVOGrout;
            voptioncategory.ZENLAVOGroutID = this.ZENLAVOGroutID;
            voptioncategory.OBIGPA = this.OBIGPA;
            voptioncategory.OBIGP1 = this.OBIGP1;
            voptioncategory.OBIGP2 = this.OBIGP2;
            voptioncategory.OBIGP3 = this.OBIGP3;
            voptioncategory.OBIGP4 = this.OBIGP4;
            voptioncategory.OBIGP5 = this.OBIGP5;
            voptioncategory.OBIGP6 = this.OBIGP6;
            voptioncategory.OBIGP7 = this.OBIGP7;
            voptioncategory.OBIGP8 = this.OBIGP8;
            voptioncategory.OBIGP9 = this.OBIGP9;
            voptioncategory.OBIGP10 = this.OBIGP10;
            voptioncategory.OBIGP11 = this.OBIGP11;
            voptioncategory.OBIGP12 = this.OBIGP12;
            voptioncategory.OBIGP13 = this.OBIGP13;
            voptioncategory.OBIGP14 = this.OBIGP14;
            voptioncategory.OBIGP15 = this.OBIGP15;
            voptioncategory.OBIGP16 = this.OBIGP16;
            voptioncategory.OBIGP17 = this.OBIGP17;
            voptioncategory.OBIGP18 = this.OBIGP18;
            voptioncategory.OBIGP19 = this.OBIGP19;
            voptioncategory.OBIGP20 = this.OBIGP20;
            voptioncategory.OBIGP21 = this.OBIGP21;
            voptioncategory.OBIGP22 = this.OBIGP22;
            voptioncategory.OBIGP23 = this.OBIGP23;
            voptioncategory.OBIGP24 = this.OBIGP24;
            voptioncategory.OBIGP25 = this.OBIGP25;
            voptioncategory.OBIGP26 = this.OBIGP26;
            voptioncategory.OBIGP27 = this.OBIGP27;
            voptioncategory.OBIGP28 = this.OBIGP28;
            voptioncategory.OBIGP29 = this.OBIGP29;
            voptioncategory.OBIGP30 = this.OBIGP30;
            voptioncategory.PRTCPTNA = this.PRTCPTNA;
            voptioncategory.PRTCPTN1 = this.PRTCPTN1;
            voptioncategory.PRTCPTN2 = this.PRTCPTN2;
            voptioncategory.PRTCPTN3 = this.PRTCPTN3;
            voptioncategory.PRTCPTN4 = this.PRTCPTN4;
            voptioncategory.PRTCPTN5 = this.PRTCPTN5;
            voptioncategory.PRTCPTN6 = this.PRTCPTN6;
            voptioncategory.PRTCPTN7 = this.PRTCPTN7;
            voptioncategory.PRTCPTN8 = this.PRTCPTN8;
            voptioncategory.PRTCPTN9 = this.PRTCPTN9;
            voptioncategory.PRTCPTN10 = this.PRTCPTN10;
            voptioncategory.PRTCPTN11 = this.PRTCPTN11;
            voptioncategory.PRTCPTN12 = this.PRTCPTN12;
            voptioncategory.PRTCPTN13 = this.PRTCPTN13;
            voptioncategory.PRTCPTN14 = this.PRTCPTN14;
            voptioncategory.PRTCPTN15 = this.PRTCPTN15;
            voptioncategory.PRTCPTN16 = this.PRTCPTN16;
            voptioncategory.PRTCPTN17 = this.PRTCPTN17;
            voptioncategory.PRTCPTN18 = this.PRTCPTN18;
            voptioncategory.PRTCPTN19 = this.PRTCPTN19;
            voptioncategory.PRTCPTN20 = this.PRTCPTN20;
            voptioncategory.PRTCPTN21 = this.PRTCPTN21;
            voptioncategory.PRTCPTN22 = this.PRTCPTN22;
            voptioncategory.PRTCPTN23 = this.PRTCPTN23;
            voptioncategory.PRTCPTN24 = this.PRTCPTN24;
            voptioncategory.PRTCPTN25 = this.PRTCPTN25;
            voptioncategory.PRTCPTN26 = this.PRTCPTN26;
            voptioncategory.PRTCPTN27 = this.PRTCPTN27;
            voptioncategory.PRTCPTN28 = this.PRTCPTN28;
            voptioncategory.PRTCPTN29 = this.PRTCPTN29;
            voptioncategory.PRTCPTN30 = this.PRTCPTN30;
            voptioncategory.ZENLAVOGrout2 = this.ZENLAVOGrout2;
            voptioncategory.ZENLAVOGrout2ID = this.ZENLAVOGrout2ID;
            voptioncategory.ZENLAVOGrout3 = this.ZENLAVOGrout3;
            voptioncategory.ZENLAVOGrout3ID = this.ZENLAVOGrout3ID;
            voptioncategory.ZENLAVOGrout4 = this.ZENLAVOGrout4;
            voptioncategory.ZENLAVOGrout4ID = this.ZENLAVOGrout4ID;
            voptioncategory.OECatNote = this.OECatNote;
            // An omitted or null EstInstallDate in the payload clears the date on the returned
            // object, even when the stored record had one.
            voptioncategory.EstInstallDate = this.EstInstallDate;
            voptioncategory.UnusedString = this.UnusedString;
            voptioncategory.OEPrtcptn = this.OEPrtcptn;
            voptioncategory.OEPrtcptnRFMSID = this.OEPrtcptnRFMSID;
            voptioncategory.OEPrtcptnProduct = this.OEPrtcptnProduct;
            voptioncategory.GroutPC = this.GroutPC;
            voptioncategory.StandardPricingMethod = this.StandardPricingMethod;
            voptioncategory.StandardDeductMethod = this.StandardDeductMethod;
            voptioncategory.StandardDeductPercent = this.StandardDeductPercent;
            voptioncategory.OELabor = this.OELabor;
            voptioncategory.ProdCatID = this.ProdCatID;
            voptioncategory.IndependentCat = this.IndependentCat;
            voptioncategory.WasteIncrease = this.WasteIncrease;
            voptioncategory.TU1Name = this.TU1Name;
            voptioncategory.TU2Name = this.TU2Name;
            voptioncategory.TU3Name = this.TU3Name;
            voptioncategory.TU4Name = this.TU4Name;
            voptioncategory.TU5Name = this.TU5Name;
            voptioncategory.TU6Name = this.TU6Name;
            voptioncategory.TU7Name = this.TU7Name;
            voptioncategory.TU8Name = this.TU8Name;
            voptioncategory.TU9Name = this.TU9Name;
            voptioncategory.TU10Name = this.TU10Name;
            voptioncategory.TU1UnitType = this.TU1UnitType;
            voptioncategory.TU2UnitType = this.TU2UnitType;
            voptioncategory.TU3UnitType = this.TU3UnitType;
            voptioncategory.TU4UnitType = this.TU4UnitType;
            voptioncategory.TU5UnitType = this.TU5UnitType;
            voptioncategory.TU6UnitType = this.TU6UnitType;
            voptioncategory.TU7UnitType = this.TU7UnitType;
            voptioncategory.TU8UnitType = this.TU8UnitType;
            voptioncategory.TU9UnitType = this.TU9UnitType;
            voptioncategory.TU10UnitType = this.TU10UnitType;
            voptioncategory.Pattern1Name = this.Pattern1Name;
            voptioncategory.Pattern1Inc = this.Pattern1Inc;
            voptioncategory.Pattern1DefLbr = this.Pattern1DefLbr;
            voptioncategory.Pattern1DefLbrRFMSID = this.Pattern1DefLbrRFMSID;
            voptioncategory.Pattern1DiagName = this.Pattern1DiagName;
            voptioncategory.Pattern1DiagInc = this.Pattern1DiagInc;
            voptioncategory.Pattern1DiagDefLbr = this.Pattern1DiagDefLbr;
            voptioncategory.Pattern1DiagDefLbrRFMSID = this.Pattern1DiagDefLbrRFMSID;
            voptioncategory.Pattern1OBIInc = this.Pattern1OBIInc;
            voptioncategory.Pattern1OBIDiagInc = this.Pattern1OBIDiagInc;
            voptioncategory.Pattern2Name = this.Pattern2Name;
            voptioncategory.Pattern2Inc = this.Pattern2Inc;
            voptioncategory.Pattern2DefLbr = this.Pattern2DefLbr;
            voptioncategory.Pattern2DefLbrRFMSID = this.Pattern2DefLbrRFMSID;
            voptioncategory.Pattern2DiagName = this.Pattern2DiagName;
            voptioncategory.Pattern2DiagInc = this.Pattern2DiagInc;
            voptioncategory.Pattern2DiagDefLbr = this.Pattern2DiagDefLbr;
            voptioncategory.Pattern2DiagDefLbrRFMSID = this.Pattern2DiagDefLbrRFMSID;
            voptioncategory.Pattern2OBIInc = this.Pattern2OBIInc;
            voptioncategory.Pattern2OBIDiagInc = this.Pattern2OBIDiagInc;
            voptioncategory.Pattern3Name = this.Pattern3Name;
            voptioncategory.Pattern3Inc = this.Pattern3Inc;
            voptioncategory.Pattern3DefLbr = this.Pattern3DefLbr;
            voptioncategory.Pattern3DefLbrRFMSID = this.Pattern3DefLbrRFMSID;
            voptioncategory.Pattern3DiagName = this.Pattern3DiagName;
            voptioncategory.Pattern3DiagInc = this.Pattern3DiagInc;
            voptioncategory.Pattern3DiagDefLbr = this.Pattern3DiagDefLbr;
            voptioncategory.Pattern3DiagDefLbrRFMSID = this.Pattern3DiagDefLbrRFMSID;
            voptioncategory.Pattern3OBIInc = this.Pattern3OBIInc;
            voptioncategory.Pattern3OBIDiagInc = this.Pattern3OBIDiagInc;
            voptioncategory.Pattern4Name = this.Pattern4Name;
            voptioncategory.Pattern4Inc = this.Pattern4Inc;
            voptioncategory.Pattern4DefLbr = this.Pattern4DefLbr;
            voptioncategory.Pattern4DefLbrRFMSID = this.Pattern4DefLbrRFMSID;
            voptioncategory.Pattern4DiagName = this.Pattern4DiagName;
            voptioncategory.Pattern4DiagInc = this.Pattern4DiagInc;
            voptioncategory.Pattern4DiagDefLbr = this.Pattern4DiagDefLbr;
            voptioncategory.Pattern4DiagDefLbrRFMSID = this.Pattern4DiagDefLbrRFMSID;
            voptioncategory.Pattern4OBIInc = this.Pattern4OBIInc;
            voptioncategory.Pattern4OBIDiagInc = this.Pattern4OBIDiagInc;
            voptioncategory.Pattern5Name = this.Pattern5Name;
            voptioncategory.Pattern5Inc = this.Pattern5Inc;
            voptioncategory.Pattern5DefLbr = this.Pattern5DefLbr;
            voptioncategory.Pattern5DefLbrRFMSID = this.Pattern5DefLbrRFMSID;
            voptioncategory.Pattern5DiagName = this.Pattern5DiagName;
            voptioncategory.Pattern5DiagInc = this.Pattern5DiagInc;
            voptioncategory.Pattern5DiagDefLbr = this.Pattern5DiagDefLbr;
            voptioncategory.Pattern5DiagDefLbrRFMSID = this.Pattern5DiagDefLbrRFMSID;
            voptioncategory.Pattern5OBIInc = this.Pattern5OBIInc;
            voptioncategory.Pattern5OBIDiagInc = this.Pattern5OBIDiagInc;
            voptioncategory.Pattern6Name = this.Pattern6Name;
            voptioncategory.Pattern6Inc = this.Pattern6Inc;
            voptioncategory.Pattern6DefLbr = this.Pattern6DefLbr;
            voptioncategory.Pattern6DefLbrRFMSID = this.Pattern6DefLbrRFMSID;
            voptioncategory.Pattern6DiagName = this.Pattern6DiagName;
            voptioncategory.Pattern6DiagInc = this.Pattern6DiagInc;
            voptioncategory.Pattern6DiagDefLbr = this.Pattern6DiagDefLbr;
            voptioncategory.Pattern6DiagDefLbrRFMSID = this.Pattern6DiagDefLbrRFMSID;
            voptioncategory.Pattern6OBIInc = this.Pattern6OBIInc;
            voptioncategory.Pattern6OBIDiagInc = this.Pattern6OBIDiagInc;
            voptioncategory.Pattern7Name = this.Pattern7Name;
            voptioncategory.Pattern7Inc = this.Pattern7Inc;
            voptioncategory.Pattern7DefLbr = this.Pattern7DefLbr;
            voptioncategory.Pattern7DefLbrRFMSID = this.Pattern7DefLbrRFMSID;
            voptioncategory.Pattern7DiagName = this.Pattern7DiagName;
            voptioncategory.Pattern7DiagInc = this.Pattern7DiagInc;
            voptioncategory.Pattern7DiagDefLbr = this.Pattern7DiagDefLbr;
            voptioncategory.Pattern7DiagDefLbrRFMSID = this.Pattern7DiagDefLbrRFMSID;
            voptioncategory.Pattern7OBIInc = this.Pattern7OBIInc;
            voptioncategory.Pattern7OBIDiagInc = this.Pattern7OBIDiagInc;
            voptioncategory.Pattern8Name = this.Pattern8Name;
            voptioncategory.Pattern8Inc = this.Pattern8Inc;
            voptioncategory.Pattern8DefLbr = this.Pattern8DefLbr;
            voptioncategory.Pattern8DefLbrRFMSID = this.Pattern8DefLbrRFMSID;
            voptioncategory.Pattern8DiagName = this.Pattern8DiagName;
            voptioncategory.Pattern8DiagInc = this.Pattern8DiagInc;
            voptioncategory.Pattern8DiagDefLbr = this.Pattern8DiagDefLbr;
            voptioncategory.Pattern8DiagDefLbrRFMSID = this.Pattern8DiagDefLbrRFMSID;
            voptioncategory.Pattern8OBIInc = this.Pattern8OBIInc;
            voptioncategory.Pattern8OBIDiagInc = this.Pattern8OBIDiagInc;
            voptioncategory.Pattern9Name = this.Pattern9Name;
            voptioncategory.Pattern9Inc = this.Pattern9Inc;
            voptioncategory.Pattern9DefLbr = this.Pattern9DefLbr;
            voptioncategory.Pattern9DefLbrRFMSID = this.Pattern9DefLbrRFMSID;
            voptioncategory.Pattern9DiagName = this.Pattern9DiagName;
            voptioncategory.Pattern9DiagInc = this.Pattern9DiagInc;
            voptioncategory.Pattern9DiagDefLbr = this.Pattern9DiagDefLbr;
            voptioncategory.Pattern9DiagDefLbrRFMSID = this.Pattern9DiagDefLbrRFMSID;
            voptioncategory.Pattern9OBIInc = this.Pattern9OBIInc;
            voptioncategory.Pattern9OBIDiagInc = this.Pattern9OBIDiagInc;
            voptioncategory.Pattern10Name = this.Pattern10Name;
            voptioncategory.Pattern10Inc = this.Pattern10Inc;
            voptioncategory.Pattern10DefLbr = this.Pattern10DefLbr;
            voptioncategory.Pattern10DefLbrRFMSID = this.Pattern10DefLbrRFMSID;
            voptioncategory.Pattern10DiagName = this.Pattern10DiagName;
            voptioncategory.Pattern10DiagInc = this.Pattern10DiagInc;
            voptioncategory.Pattern10DiagDefLbr = this.Pattern10DiagDefLbr;
            voptioncategory.Pattern10DiagDefLbrRFMSID = this.Pattern10DiagDefLbrRFMSID;
            voptioncategory.Pattern10OBIInc = this.Pattern10OBIInc;
            voptioncategory.Pattern10OBIDiagInc = this.Pattern10OBIDiagInc;
            // The audit values come from the payload; GenerateModel does not stamp them. A client
            // that echoes back the values it received writes those same values onto the record,
            // while one that omits them writes empty names and null times.
            voptioncategory.InsertedBy = this.InsertedBy;
            voptioncategory.InsertedDateTime = this.InsertedDateTime;
            voptioncategory.LastChangedBy = this.LastChangedBy;
            voptioncategory.LastChangedDateTime = this.LastChangedDateTime;

            // The returned instance is the one VOptionCategory.Get produced when a record was
            // found, now with its properties changed, or the newly created object otherwise.
            return voptioncategory;
        }

        #region Misc. Overrides

        /// <summary>
        /// Returns the same fixed text for every instance, with no ID or field values. Logs and
        /// debugger views using ToString therefore cannot tell two models apart.
        /// </summary>
        public override string ToString()
        {
            return "VOptionCategoryJsonModel";
        }

        /// <summary>
        /// Two models are equal when their OptionCategoryID values match, regardless of any other
        /// field. Collections that rely on Equals, such as Contains, Distinct or a HashSet, treat
        /// two payloads for the same ID as one item, even if their contents differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is test already rejects null, so the explicit null check only makes that case
            // visible. Instances of any subclass of VOptionCategoryJsonModel also pass the test
            // and are compared by ID.
            if (obj == null || !(obj is VOptionCategoryJsonModel))
            {
                return false;
            }
            VOptionCategoryJsonModel voptioncategory = (VOptionCategoryJsonModel)obj;
            // Only the key is compared. For example, two instances with OptionCategoryID 0 and
            // different CategoryName values are equal.
            return (voptioncategory.OptionCategoryID == OptionCategoryID);
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal instances always produce the
        /// same hash code, as hashed collections require. This hash changes whenever
        /// OptionCategoryID is reassigned.
        /// </summary>
        public override int GetHashCode()
        {
            return OptionCategoryID.GetHashCode();
        }

        #endregion Misc. Overrides

        #region Static Conversion
        /// <summary>
        /// Maps a list of domain objects to JSON models in the same order, using the copying
        /// constructor for each element.
        /// </summary>
        public static List<VOptionCategoryJsonModel> ToJsonModel(List<VOptionCategory> models)
        {
            List<VOptionCategoryJsonModel> jsonArray = new List<VOptionCategoryJsonModel>();
            // A null input list gives an empty list rather than null, so callers can serialize or
            // iterate over the result without checking it first.
            if (models != null)
            {
                foreach (VOptionCategory voptioncategory in models)
                {
                    // A null element in the input does not throw: the copying constructor turns it
                    // into a defaulted model with OptionCategoryID 0. Duplicates are kept as
                    // separate entries, so a list of three with one null yields three models, even
                    // though any two with the same ID compare as equal.
                    jsonArray.Add(new VOptionCategoryJsonModel(voptioncategory));
                }
            }
            return jsonArray;
        }
        #endregion Static Conversion
    }
}
