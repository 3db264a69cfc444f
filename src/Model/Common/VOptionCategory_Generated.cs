/*
 * Holds one option category record as a flat set of settable properties, and a Merge method that
 * overwrites this instance's values with another instance's. Most properties come in runs that
 * repeat with a number or letter suffix: group strings, OBIGP and PRTCPTN doubles, four grout
 * name/ID pairs, ten TU name and unit-type slots, and numbered pattern blocks of ten values each.
 * Merge copies the declared properties other than OptionCategoryID, one assignment each in
 * declaration order, and then calls AddOnInit(false). Either the argument is null and nothing is
 * copied, or each copied value is replaced, nulls and zeros included.
 */
namespace Zenlavo.Model.Common
{
    public partial class VOptionCategory : AbstractModel
{
    /// <summary>
    /// The setter is internal, so only code in this assembly can assign the key, and Merge never
    /// touches it. Merging a source whose OptionCategoryID is 12 into a target holding 7 keeps 7,
    /// while every other copied value follows the source.
    /// </summary>
    public int OptionCategoryID { get; internal set; }
    /// <summary>
    /// A plain int with no range check. Merge copies it like the rest, so a source with ProjectID 0
    /// sets the target's ProjectID to 0 rather than leaving it alone.
    /// </summary>
    public int ProjectID { get; set; }
    /// <summary>
    /// Strings in this class are null on a fresh instance unless set, and nothing here trims,
    /// validates or defaults them.
    /// </summary>
    public string ZENLAVOProductCode { get; set; }
    public string CategoryName { get; set; }
    public string CategoryType { get; set; }
    /// <summary>
    /// A single double, separate from the PRTCPTNA and PRTCPTN1 to PRTCPTN30 run further down.
    /// Merge copies each one on its own, and nothing here computes any of them from another.
    /// </summary>
    public double Participation { get; set; }
    /// <summary>
    /// Every double in this class, fees and increases alike, is stored exactly as assigned, with no
    /// rounding or range check. Negative or very large values pass through Merge unchanged.
    /// </summary>
    public double DesignFee { get; set; }
    /// <summary>
    /// SFIncrease and DiagSFIncrease form a plain/Diag pair, as do DefaultLabor and
    /// DiagDefaultLabor. Each half is an independent double, and no property here derives one half
    /// from the other.
    /// </summary>
    public double SFIncrease { get; set; }
    public double DiagSFIncrease { get; set; }
    public double DiagDefaultLabor { get; set; }
    /// <summary>
    /// An int ID kept next to the double DiagDefaultLabor. ZENLAVODefLaborID plays the same role
    /// beside DefaultLabor, and Merge copies both halves of each pair.
    /// </summary>
    public int DiagDefZENLAVOLaborID { get; set; }
    public double DiagOBIIncrease { get; set; }
    /// <summary>
    /// OBIStdGP and OBIUpgGP are two independent doubles. They are stored apart from the OBIGPA and
    /// OBIGP1 to OBIGP30 run, and Merge copies them at a different point.
    /// </summary>
    public double OBIStdGP { get; set; }
    public double OBIUpgGP { get; set; }
    /// <summary>
    /// Tax and TaxPercent are copied independently and are never checked against each other in this
    /// class. A false Tax with a TaxPercent of 8.25 is therefore a state the model can hold.
    /// </summary>
    public bool Tax { get; set; }
    public double TaxPercent { get; set; }
    public double DefaultGP { get; set; }
    public double DefaultLabor { get; set; }
    public int ZENLAVODefLaborID { get; set; }
    public bool UserInstalled { get; set; }
    /// <summary>
    /// This bool sits apart from the ZENLAVOGrout name/ID pairs, and Merge copies the flag and the
    /// pairs separately. Setting the flag does not require a pair to be filled in.
    /// </summary>
    public bool Grout { get; set; }
    /// <summary>
    /// GrpStd, GrpA and Grp1 through Grp30 make 32 string slots. They share the A and 1 to 30
    /// suffixes with the OBIGP and PRTCPTN runs below, but no code here links a slot in one run to
    /// the same suffix in another.
    /// </summary>
    public string GrpStd { get; set; }
    public string GrpA { get; set; }
    public string Grp1 { get; set; }
    public string Grp2 { get; set; }
    public string Grp3 { get; set; }
    public string Grp4 { get; set; }
    public string Grp5 { get; set; }
    public string Grp6 { get; set; }
    public string Grp7 { get; set; }
    public string Grp8 { get; set; }
    public string Grp9 { get; set; }
    public string Grp10 { get; set; }
    public string Grp11 { get; set; }
    public string Grp12 { get; set; }
    public string Grp13 { get; set; }
    public string Grp14 { get; set; }
    public string Grp15 { get; set; }
    public string Grp16 { get; set; }
    public string Grp17 { get; set; }
    public string Grp18 { get; set; }
    public string Grp19 { get; set; }
    public string Grp20 { get; set; }
    public string Grp21 { get; set; }
    public string Grp22 { get; set; }
    public string Grp23 { get; set; }
    public string Grp24 { get; set; }
    public string Grp25 { get; set; }
    public string Grp26 { get; set; }
    public string Grp27 { get; set; }
    public string Grp28 { get; set; }
    public string Grp29 { get; set; }
    public string Grp30 { get; set; }
    /// <summary>
    /// ZENLAVOGrout through ZENLAVOGrout4 each come as a name and an int ID. Merge copies each
    /// pair side by side, so the two are moved together.
    /// </summary>
    public string ZENLAVOGrout { get; set; }
    public int ZENLAVOGroutID { get; set; }
    /// <summary>
    /// OBIGPA plus OBIGP1 to OBIGP30 give 31 doubles, each zero on a fresh instance until assigned.
    /// </summary>
    public double OBIGPA { get; set; }
    public double OBIGP1 { get; set; }
    public double OBIGP2 { get; set; }
    public double OBIGP3 { get; set; }
    public double OBIGP4 { get; set; }
    public double OBIGP5 { get; set; }
    public double OBIGP6 { get; set; }
    public double OBIGP7 { get; set; }
    public double OBIGP8 { get; set; }
    public double OBIGP9 { get; set; }
    public double OBIGP10 { get; set; }
    public double OBIGP11 { get; set; }
    public double OBIGP12 { get; set; }
    public double OBIGP13 { get; set; }
    public double OBIGP14 { get; set; }
    public double OBIGP15 { get; set; }
    public double OBIGP16 { get; set; }
    public double OBIGP17 { get; set; }
    public double OBIGP18 { get; set; }
    public double OBIGP19 { get; set; }
    public double OBIGP20 { get; set; }
    public double OBIGP21 { get; set; }
    public double OBIGP22 { get; set; }
    public double OBIGP23 { get; set; }
    public double OBIGP24 { get; set; }
    public double OBIGP25 { get; set; }
    public double OBIGP26 { get; set; }
    public double OBIGP27 { get; set; }
    public double OBIGP28 { get; set; }
    public double OBIGP29 { get; set; }
    public double OBIGP30 { get; set; }
    /// <summary>
    /// A second run of 31 doubles with the same A and 1 to 30 suffixes as the OBIGP run. A slot
    /// left unset here stays zero even when the matching OBIGP slot is set.
    /// </summary>
    public double PRTCPTNA { get; set; }
    public double PRTCPTN1 { get; set; }
    public double PRTCPTN2 { get; set; }
    public double PRTCPTN3 { get; set; }
    public double PRTCPTN4 { get; set; }
    public double PRTCPTN5 { get; set; }
    public double PRTCPTN6 { get; set; }
    public double PRTCPTN7 { get; set; }
    public double PRTCPTN8 { get; set; }
    public double PRTCPTN9 { get; set; }
    public double PRTCPTN10 { get; set; }
    public double PRTCPTN11 { get; set; }
    public double PRTCPTN12 { get; set; }
    public double PRTCPTN13 { get; set; }
    public double PRTCPTN14 { get; set; }
    public double PRTCPTN15 { get; set; }
    public double PRTCPTN16 { get; set; }
    public double PRTCPTN17 { get; set; }
    public double PRTCPTN18 { get; set; }
    public double PRTCPTN19 { get; set; }
    public double PRTCPTN20 { get; set; }
    public double PRTCPTN21 { get; set; }
    public double PRTCPTN22 { get; set; }
    public double PRTCPTN23 { get; set; }
    public double PRTCPTN24 { get; set; }
    public double PRTCPTN25 { get; set; }
    public double PRTCPTN26 { get; set; }
    public double PRTCPTN27 { get; set; }
    public double PRTCPTN28 { get; set; }
    public double PRTCPTN29 { get; set; }
    public double PRTCPTN30 { get; set; }
    /// <summary>
    /// The second through fourth grout pairs follow the shape of ZENLAVOGrout and ZENLAVOGroutID. A
    /// null name with ID 0 is what an unassigned pair holds.
    /// </summary>
    public string ZENLAVOGrout2 { get; set; }
    public int ZENLAVOGrout2ID { get; set; }
    public string ZENLAVOGrout3 { get; set; }
    public int ZENLAVOGrout3ID { get; set; }
    public string ZENLAVOGrout4 { get; set; }
    public int ZENLAVOGrout4ID { get; set; }
    public string OECatNote { get; set; }
    /// <summary>
    /// Typed as Zenlavo.Model.Types.Date rather than DateTime, and copied by plain assignment in
    /// Merge like the other properties.
    /// </summary>
    public Zenlavo.Model.Types.Date EstInstallDate { get; set; }
    public string UnusedString { get; set; }
    /// <summary>
    /// A bool flag, an int RFMSID and a product string stored side by side. Merge moves all three,
    /// and nothing here requires the ID or product to be set when the flag is true.
    /// </summary>
    public bool OEPrtcptn { get; set; }
    public int OEPrtcptnRFMSID { get; set; }
    public string OEPrtcptnProduct { get; set; }
    public string GroutPC { get; set; }
    /// <summary>
    /// StandardDeductMethod and StandardDeductPercent share the flag-plus-value shape of Tax and
    /// TaxPercent. Here too, no check ties the percent to the flag.
    /// </summary>
    public bool StandardPricingMethod { get; set; }
    public bool StandardDeductMethod { get; set; }
    public double StandardDeductPercent { get; set; }
    public bool OELabor { get; set; }
    /// <summary>
    /// An int with no link to the other IDs in this class. Like them, it reads 0 until assigned.
    /// </summary>
    public int ProdCatID { get; set; }
    public bool IndependentCat { get; set; }
    public double WasteIncrease { get; set; }
    /// <summary>
    /// TU1Name to TU10Name and TU1UnitType to TU10UnitType form ten slots. The Nth name matches the
    /// Nth unit type by number only, and both are strings that stay null until set.
    /// </summary>
    public string TU1Name { get; set; }
    public string TU2Name { get; set; }
    public string TU3Name { get; set; }
    public string TU4Name { get; set; }
    public string TU5Name { get; set; }
    public string TU6Name { get; set; }
    public string TU7Name { get; set; }
    public string TU8Name { get; set; }
    public string TU9Name { get; set; }
    public string TU10Name { get; set; }
    public string TU1UnitType { get; set; }
    public string TU2UnitType { get; set; }
    public string TU3UnitType { get; set; }
    public string TU4UnitType { get; set; }
    public string TU5UnitType { get; set; }
    public string TU6UnitType { get; set; }
    public string TU7UnitType { get; set; }
    public string TU8UnitType { get; set; }
    public string TU9UnitType { get; set; }
    public string TU10UnitType { get; set; }
    /// <summary>
    /// Each pattern block has ten members in a fixed order: Name, Inc, DefLbr and DefLbrRFMSID,
    /// then the Diag versions of those four, then OBIInc and OBIDiagInc. The two RFMSID members are
    /// the only ints in a block, each paired with the double DefLbr or DiagDefLbr before it.
    /// </summary>
    public string Pattern1Name { get; set; }
    public double Pattern1Inc { get; set; }
    public double Pattern1DefLbr { get; set; }
    public int Pattern1DefLbrRFMSID { get; set; }
    public string Pattern1DiagName { get; set; }
    public double Pattern1DiagInc { get; set; }
    public double Pattern1DiagDefLbr { get; set; }
    public int Pattern1DiagDefLbrRFMSID { get; set; }
    public double Pattern1OBIInc { get; set; }
    public double Pattern1OBIDiagInc { get; set; }
    /// <summary>
    /// Same ten-member shape as Pattern1. Changing the shape of one block means changing every
    /// numbered block and its ten assignments in Merge.
    /// </summary>
    public string Pattern2Name { get; set; }
    public double Pattern2Inc { get; set; }
    public double Pattern2DefLbr { get; set; }
    public int Pattern2DefLbrRFMSID { get; set; }
    public string Pattern2DiagName { get; set; }
    public double Pattern2DiagInc { get; set; }
    public double Pattern2DiagDefLbr { get; set; }
    public int Pattern2DiagDefLbrRFMSID { get; set; }
    public double Pattern2OBIInc { get; set; }
    public double Pattern2OBIDiagInc { get; set; }
    /// <summary>
    /// The pattern blocks are independent: setting Pattern3Name neither requires nor fills any
    /// other Pattern3 value.
    /// </summary>
    public string Pattern3Name { get; set; }
    public double Pattern3Inc { get; set; }
    public double Pattern3DefLbr { get; set; }
    public int Pattern3DefLbrRFMSID { get; set; }
    public string Pattern3DiagName { get; set; }
    public double Pattern3DiagInc { get; set; }
    public double Pattern3DiagDefLbr { get; set; }
    public int Pattern3DiagDefLbrRFMSID { get; set; }
    public double Pattern3OBIInc { get; set; }
    public double Pattern3OBIDiagInc { get; set; }
    public string Pattern4Name { get; set; }
    public double Pattern4Inc { get; set; }
    public double Pattern4DefLbr { get; set; }
    public int Pattern4DefLbrRFMSID { get; set; }
    public string Pattern4DiagName { get; set; }
    public double Pattern4DiagInc { get; set; }
    public double Pattern4DiagDefLbr { get; set; }
    public int Pattern4DiagDefLbrRFMSID { get; set; }
    public double Pattern4OBIInc { get; set; }
    public double Pattern4OBIDiagInc { get; set; }
    public string Pattern5Name { get; set; }
    public double Pattern5Inc { get; set; }
    public double Pattern5DefLbr { get; set; }
    public int Pattern5DefLbrRFMSID { get; set; }
    public string Pattern5DiagName { get; set; }
    public double Pattern5DiagInc { get; set; }
    public double Pattern5DiagDefLbr { get; set; }
    public int Pattern5DiagDefLbrRFMSID { get; set; }
    public double Pattern5OBIInc { get; set; }
    public double Pattern5OBIDiagInc { get; set; }
    /// <summary>
    /// Each value in a block is read and written on its own, so a block can hold a name with zero
    /// increases, or increases with a null name.
    /// </summary>
    public string Pattern6Name { get; set; }
    public double Pattern6Inc { get; set; }
    public double Pattern6DefLbr { get; set; }
    public int Pattern6DefLbrRFMSID { get; set; }
    public string Pattern6DiagName { get; set; }
    public double Pattern6DiagInc { get; set; }
    public double Pattern6DiagDefLbr { get; set; }
    public int Pattern6DiagDefLbrRFMSID { get; set; }
    public double Pattern6OBIInc { get; set; }
    public double Pattern6OBIDiagInc { get; set; }
    public string Pattern7Name { get; set; }
    public double Pattern7Inc { get; set; }
    public double Pattern7DefLbr { get; set; }
    public int Pattern7DefLbrRFMSID { get; set; }
    public string Pattern7DiagName { get; set; }
    public double Pattern7DiagInc { get; set; }
    public double Pattern7DiagDefLbr { get; set; }
    public int Pattern7DiagDefLbrRFMSID { get; set; }
    public double Pattern7OBIInc { get; set; }
    public double Pattern7OBIDiagInc { get; set; }
    public string Pattern8Name { get; set; }
    public double Pattern8Inc { get; set; }
    public double Pattern8DefLbr { get; set; }
    public int Pattern8DefLbrRFMSID { get; set; }
    public string Pattern8DiagName { get; set; }
    public double Pattern8DiagInc { get; set; }
    public double Pattern8DiagDefLbr { get; set; }
    public int Pattern8DiagDefLbrRFMSID { get; set; }
    public double Pattern8OBIInc { get; set; }
    public double Pattern8OBIDiagInc { get; set; }
    public string Pattern9Name { get; set; }
    public double Pattern9Inc { get; set; }
    public double Pattern9DefLbr { get; set; }
    public int Pattern9DefLbrRFMSID { get; set; }
    public string Pattern9DiagName { get; set; }
		/// <summary>
		/// Overwrites this instance from the argument as a full copy, not a patch: a null string,
		/// zero or false in the source replaces whatever the target held. For example, a target
		/// with CategoryName set and TaxPercent 8.25, merged from a source whose CategoryName is
		/// null and TaxPercent 0, ends with CategoryName null and TaxPercent 0. The argument is
		/// only read. A property added to the class needs its own assignment here, or Merge keeps
		/// the target's old value for it.
		/// </summary>
		public void Merge(VOptionCategory voptioncategory) {
			// The null check guards only the copy. AddOnInit below still runs for a null argument,
			// so Merge(null) changes no property yet still makes that call.
			if (voptioncategory!=null) {
				// The properties declared above are auto-implemented, so these assignments have no
				// side effects and their order among themselves does not change the result.
				this.ProjectID=voptioncategory.ProjectID;
				this.ZENLAVOProductCode=voptioncategory.ZENLAVOProductCode;
				this.CategoryName=voptioncategory.CategoryName;
				this.CategoryType=voptioncategory.CategoryType;
				this.Participation=voptioncategory.Participation;
				this.DesignFee=voptioncategory.DesignFee;
				this.SFIncrease=voptioncategory.SFIncrease;
				this.DiagSFIncrease=voptioncategory.DiagSFIncrease;
				this.DiagDefaultLabor=voptioncategory.DiagDefaultLabor;
				this.DiagDefZENLAVOLaborID=voptioncategory.DiagDefZENLAVOLaborID;
				this.DiagOBIIncrease=voptioncategory.DiagOBIIncrease;
				this.OBIStdGP=voptioncategory.OBIStdGP;
				this.OBIUpgGP=voptioncategory.OBIUpgGP;
				this.Tax=voptioncategory.Tax;
				this.TaxPercent=voptioncategory.TaxPercent;
				this.DefaultGP=voptioncategory.DefaultGP;
				this.DefaultLabor=voptioncategory.DefaultLabor;
				this.ZENLAVODefLaborID=voptioncategory.ZENLAVODefLaborID;
				this.UserInstalled=voptioncategory.UserInstalled;
				this.Grout=voptioncategory.Grout;
				// The 32 group strings are copied as references. Strings are immutable, so a later
				// assignment on the source replaces its own reference and never shows up in the
				// target.
				this.GrpStd=voptioncategory.GrpStd;
				this.GrpA=voptioncategory.GrpA;
				this.Grp1=voptioncategory.Grp1;
				this.Grp2=voptioncategory.Grp2;
				this.Grp3=voptioncategory.Grp3;
				this.Grp4=voptioncategory.Grp4;
				this.Grp5=voptioncategory.Grp5;
				this.Grp6=voptioncategory.Grp6;
				this.Grp7=voptioncategory.Grp7;
				this.Grp8=voptioncategory.Grp8;
				this.Grp9=voptioncategory.Grp9;
				this.Grp10=voptioncategory.Grp10;
				this.Grp11=voptioncategory.Grp11;
				this.Grp12=voptioncategory.Grp12;
				this.Grp13=voptioncategory.Grp13;
				this.Grp14=voptioncategory.Grp14;
				this.Grp15=voptioncategory.Grp15;
				this.Grp16=voptioncategory.Grp16;
				this.Grp17=voptioncategory.Grp17;
				this.Grp18=voptioncategory.Grp18;
				this.Grp19=voptioncategory.Grp19;
				this.Grp20=voptioncategory.Grp20;
				this.Grp21=voptioncategory.Grp21;
				this.Grp22=voptioncategory.Grp22;
				this.Grp23=voptioncategory.Grp23;
				this.Grp24=voptioncategory.Grp24;
				this.Grp25=voptioncategory.Grp25;
				this.Grp26=voptioncategory.Grp26;
				this.Grp27=voptioncategory.Grp27;
				this.Grp28=voptioncategory.Grp28;
				this.Grp29=voptioncategory.Grp29;
				this.Grp30=voptioncategory.Grp30;
				this.ZENLAVOGrout=voptioncategory.ZENLAVOGrout;
				this.ZENLAVOGroutID=voptioncategory.ZENLAVOGroutID;
				// The OBIGP run is copied right after the first grout pair, following declaration
				// order. ZENLAVOGrout2 to 4 come only after PRTCPTN30, so the four grout pairs are
				// not copied next to each other.
				this.OBIGPA=voptioncategory.OBIGPA;
				this.OBIGP1=voptioncategory.OBIGP1;
				this.OBIGP2=voptioncategory.OBIGP2;
				this.OBIGP3=voptioncategory.OBIGP3;
				this.OBIGP4=voptioncategory.OBIGP4;
				this.OBIGP5=voptioncategory.OBIGP5;
				this.OBIGP6=voptioncategory.OBIGP6;
				this.OBIGP7=voptioncategory.OBIGP7;
				this.OBIGP8=voptioncategory.OBIGP8;
				this.OBIGP9=voptioncategory.OBIGP9;
				this.OBIGP10=voptioncategory.OBIGP10;
				this.OBIGP11=voptioncategory.OBIGP11;
				this.OBIGP12=voptioncategory.OBIGP12;
				this.OBIGP13=voptioncategory.OBIGP13;
				this.OBIGP14=voptioncategory.OBIGP14;
				this.OBIGP15=voptioncategory.OBIGP15;
				this.OBIGP16=voptioncategory.OBIGP16;
				this.OBIGP17=voptioncategory.OBIGP17;
				this.OBIGP18=voptioncategory.OBIGP18;
				this.OBIGP19=voptioncategory.OBIGP19;
				this.OBIGP20=voptioncategory.OBIGP20;
				this.OBIGP21=voptioncategory.OBIGP21;
				this.OBIGP22=voptioncategory.OBIGP22;
				this.OBIGP23=voptioncategory.OBIGP23;
				this.OBIGP24=voptioncategory.OBIGP24;
				this.OBIGP25=voptioncategory.OBIGP25;
				this.OBIGP26=voptioncategory.OBIGP26;
				this.OBIGP27=voptioncategory.OBIGP27;
				this.OBIGP28=voptioncategory.OBIGP28;
				this.OBIGP29=voptioncategory.OBIGP29;
				this.OBIGP30=voptioncategory.OBIGP30;
				// Doubles copy by value, so the target gets its own number, and NaN or infinity in
				// the source arrives unchanged.
				this.PRTCPTNA=voptioncategory.PRTCPTNA;
				this.PRTCPTN1=voptioncategory.PRTCPTN1;
				this.PRTCPTN2=voptioncategory.PRTCPTN2;
				this.PRTCPTN3=voptioncategory.PRTCPTN3;
				this.PRTCPTN4=voptioncategory.PRTCPTN4;
				this.PRTCPTN5=voptioncategory.PRTCPTN5;
				this.PRTCPTN6=voptioncategory.PRTCPTN6;
				this.PRTCPTN7=voptioncategory.PRTCPTN7;
				this.PRTCPTN8=voptioncategory.PRTCPTN8;
				this.PRTCPTN9=voptioncategory.PRTCPTN9;
				this.PRTCPTN10=voptioncategory.PRTCPTN10;
				this.PRTCPTN11=voptioncategory.PRTCPTN11;
				this.PRTCPTN12=voptioncategory.PRTCPTN12;
				this.PRTCPTN13=voptioncategory.PRTCPTN13;
				this.PRTCPTN14=voptioncategory.PRTCPTN14;
				this.PRTCPTN15=voptioncategory.PRTCPTN15;
				this.PRTCPTN16=voptioncategory.PRTCPTN16;
				this.PRTCPTN17=voptioncategory.PRTCPTN17;
				this.PRTCPTN18=voptioncategory.PRTCPTN18;
				this.PRTCPTN19=voptioncategory.PRTCPTN19;
				this.PRTCPTN20=voptioncategory.PRTCPTN20;
				this.PRTCPTN21=voptioncategory.PRTCPTN21;
				this.PRTCPTN22=voptioncategory.PRTCPTN22;
				this.PRTCPTN23=voptioncategory.PRTCPTN23;
				this.PRTCPTN24=voptioncategory.PRTCPTN24;
				this.PRTCPTN25=voptioncategory.PRTCPTN25;
				this.PRTCPTN26=voptioncategory.PRTCPTN26;
				this.PRTCPTN27=voptioncategory.PRTCPTN27;
				this.PRTCPTN28=voptioncategory.PRTCPTN28;
				this.PRTCPTN29=voptioncategory.PRTCPTN29;
				this.PRTCPTN30=voptioncategory.PRTCPTN30;
				this.ZENLAVOGrout2=voptioncategory.ZENLAVOGrout2;
				this.ZENLAVOGrout2ID=voptioncategory.ZENLAVOGrout2ID;
				this.ZENLAVOGrout3=voptioncategory.ZENLAVOGrout3;
				this.ZENLAVOGrout3ID=voptioncategory.ZENLAVOGrout3ID;
				this.ZENLAVOGrout4=voptioncategory.ZENLAVOGrout4;
				this.ZENLAVOGrout4ID=voptioncategory.ZENLAVOGrout4ID;
				this.OECatNote=voptioncategory.OECatNote;
				this.EstInstallDate=voptioncategory.EstInstallDate;
				this.UnusedString=voptioncategory.UnusedString;
				this.OEPrtcptn=voptioncategory.OEPrtcptn;
				this.OEPrtcptnRFMSID=voptioncategory.OEPrtcptnRFMSID;
				this.OEPrtcptnProduct=voptioncategory.OEPrtcptnProduct;
				this.GroutPC=voptioncategory.GroutPC;
				// The two method flags and the deduct percent are copied as three independent
				// values, with no check between them.
				this.StandardPricingMethod=voptioncategory.StandardPricingMethod;
				this.StandardDeductMethod=voptioncategory.StandardDeductMethod;
				this.StandardDeductPercent=voptioncategory.StandardDeductPercent;
				this.OELabor=voptioncategory.OELabor;
				this.ProdCatID=voptioncategory.ProdCatID;
				this.IndependentCat=voptioncategory.IndependentCat;
				this.WasteIncrease=voptioncategory.WasteIncrease;
				// Names and unit types are copied as two runs of ten rather than interleaved
				// pairs. The result is the same because each assignment stands alone.
				this.TU1Name=voptioncategory.TU1Name;
				this.TU2Name=voptioncategory.TU2Name;
				this.TU3Name=voptioncategory.TU3Name;
				this.TU4Name=voptioncategory.TU4Name;
				this.TU5Name=voptioncategory.TU5Name;
				this.TU6Name=voptioncategory.TU6Name;
				this.TU7Name=voptioncategory.TU7Name;
				this.TU8Name=voptioncategory.TU8Name;
				this.TU9Name=voptioncategory.TU9Name;
				this.TU10Name=voptioncategory.TU10Name;
				this.TU1UnitType=voptioncategory.TU1UnitType;
				this.TU2UnitType=voptioncategory.TU2UnitType;
				this.TU3UnitType=voptioncategory.TU3UnitType;
				this.TU4UnitType=voptioncategory.TU4UnitType;
				this.TU5UnitType=voptioncategory.TU5UnitType;
				this.TU6UnitType=voptioncategory.TU6UnitType;
				this.TU7UnitType=voptioncategory.TU7UnitType;
				this.TU8UnitType=voptioncategory.TU8UnitType;
				this.TU9UnitType=voptioncategory.TU9UnitType;
				this.TU10UnitType=voptioncategory.TU10UnitType;
				// Pattern blocks are copied ten lines at a time, in the member order in which they
				// are declared.
				this.Pattern1Name=voptioncategory.Pattern1Name;
				this.Pattern1Inc=voptioncategory.Pattern1Inc;
				this.Pattern1DefLbr=voptioncategory.Pattern1DefLbr;
				this.Pattern1DefLbrRFMSID=voptioncategory.Pattern1DefLbrRFMSID;
				this.Pattern1DiagName=voptioncategory.Pattern1DiagName;
				this.Pattern1DiagInc=voptioncategory.Pattern1DiagInc;
				this.Pattern1DiagDefLbr=voptioncategory.Pattern1DiagDefLbr;
				this.Pattern1DiagDefLbrRFMSID=voptioncategory.Pattern1DiagDefLbrRFMSID;
				this.Pattern1OBIInc=voptioncategory.Pattern1OBIInc;
				this.Pattern1OBIDiagInc=voptioncategory.Pattern1OBIDiagInc;
				this.Pattern2Name=voptioncategory.Pattern2Name;
				this.Pattern2Inc=voptioncategory.Pattern2Inc;
				this.Pattern2DefLbr=voptioncategory.Pattern2DefLbr;
				this.Pattern2DefLbrRFMSID=voptioncategory.Pattern2DefLbrRFMSID;
				this.Pattern2DiagName=voptioncategory.Pattern2DiagName;
				this.Pattern2DiagInc=voptioncategory.Pattern2DiagInc;
				this.Pattern2DiagDefLbr=voptioncategory.Pattern2DiagDefLbr;
				this.Pattern2DiagDefLbrRFMSID=voptioncategory.Pattern2DiagDefLbrRFMSID;
				this.Pattern2OBIInc=voptioncategory.Pattern2OBIInc;
				this.Pattern2OBIDiagInc=voptioncategory.Pattern2OBIDiagInc;
				this.Pattern3Name=voptioncategory.Pattern3Name;
				this.Pattern3Inc=voptioncategory.Pattern3Inc;
				this.Pattern3DefLbr=voptioncategory.Pattern3DefLbr;
				this.Pattern3DefLbrRFMSID=voptioncategory.Pattern3DefLbrRFMSID;
				this.Pattern3DiagName=voptioncategory.Pattern3DiagName;
				this.Pattern3DiagInc=voptioncategory.Pattern3DiagInc;
				this.Pattern3DiagDefLbr=voptioncategory.Pattern3DiagDefLbr;
				this.Pattern3DiagDefLbrRFMSID=voptioncategory.Pattern3DiagDefLbrRFMSID;
				this.Pattern3OBIInc=voptioncategory.Pattern3OBIInc;
				this.Pattern3OBIDiagInc=voptioncategory.Pattern3OBIDiagInc;
				this.Pattern4Name=voptioncategory.Pattern4Name;
				this.Pattern4Inc=voptioncategory.Pattern4Inc;
				this.Pattern4DefLbr=voptioncategory.Pattern4DefLbr;
				this.Pattern4DefLbrRFMSID=voptioncategory.Pattern4DefLbrRFMSID;
				this.Pattern4DiagName=voptioncategory.Pattern4DiagName;
				this.Pattern4DiagInc=voptioncategory.Pattern4DiagInc;
				this.Pattern4DiagDefLbr=voptioncategory.Pattern4DiagDefLbr;
				this.Pattern4DiagDefLbrRFMSID=voptioncategory.Pattern4DiagDefLbrRFMSID;
				this.Pattern4OBIInc=voptioncategory.Pattern4OBIInc;
				this.Pattern4OBIDiagInc=voptioncategory.Pattern4OBIDiagInc;
				this.Pattern5Name=voptioncategory.Pattern5Name;
				this.Pattern5Inc=voptioncategory.Pattern5Inc;
				this.Pattern5DefLbr=voptioncategory.Pattern5DefLbr;
				this.Pattern5DefLbrRFMSID=voptioncategory.Pattern5DefLbrRFMSID;
				this.Pattern5DiagName=voptioncategory.Pattern5DiagName;
				this.Pattern5DiagInc=voptioncategory.Pattern5DiagInc;
				this.Pattern5DiagDefLbr=voptioncategory.Pattern5DiagDefLbr;
				this.Pattern5DiagDefLbrRFMSID=voptioncategory.Pattern5DiagDefLbrRFMSID;
				this.Pattern5OBIInc=voptioncategory.Pattern5OBIInc;
				this.Pattern5OBIDiagInc=voptioncategory.Pattern5OBIDiagInc;
				this.Pattern6Name=voptioncategory.Pattern6Name;
				this.Pattern6Inc=voptioncategory.Pattern6Inc;
				this.Pattern6DefLbr=voptioncategory.Pattern6DefLbr;
				this.Pattern6DefLbrRFMSID=voptioncategory.Pattern6DefLbrRFMSID;
				this.Pattern6DiagName=voptioncategory.Pattern6DiagName;
				this.Pattern6DiagInc=voptioncategory.Pattern6DiagInc;
				this.Pattern6DiagDefLbr=voptioncategory.Pattern6DiagDefLbr;
				this.Pattern6DiagDefLbrRFMSID=voptioncategory.Pattern6DiagDefLbrRFMSID;
				this.Pattern6OBIInc=voptioncategory.Pattern6OBIInc;
				this.Pattern6OBIDiagInc=voptioncategory.Pattern6OBIDiagInc;
				this.Pattern7Name=voptioncategory.Pattern7Name;
				this.Pattern7Inc=voptioncategory.Pattern7Inc;
				this.Pattern7DefLbr=voptioncategory.Pattern7DefLbr;
				this.Pattern7DefLbrRFMSID=voptioncategory.Pattern7DefLbrRFMSID;
				this.Pattern7DiagName=voptioncategory.Pattern7DiagName;
				this.Pattern7DiagInc=voptioncategory.Pattern7DiagInc;
				this.Pattern7DiagDefLbr=voptioncategory.Pattern7DiagDefLbr;
				this.Pattern7DiagDefLbrRFMSID=voptioncategory.Pattern7DiagDefLbrRFMSID;
				this.Pattern7OBIInc=voptioncategory.Pattern7OBIInc;
				this.Pattern7OBIDiagInc=voptioncategory.Pattern7OBIDiagInc;
				this.Pattern8Name=voptioncategory.Pattern8Name;
				this.Pattern8Inc=voptioncategory.Pattern8Inc;
				this.Pattern8DefLbr=voptioncategory.Pattern8DefLbr;
				this.Pattern8DefLbrRFMSID=voptioncategory.Pattern8DefLbrRFMSID;
				this.Pattern8DiagName=voptioncategory.Pattern8DiagName;
				this.Pattern8DiagInc=voptioncategory.Pattern8DiagInc;
				this.Pattern8DiagDefLbr=voptioncategory.Pattern8DiagDefLbr;
				this.Pattern8DiagDefLbrRFMSID=voptioncategory.Pattern8DiagDefLbrRFMSID;
				this.Pattern8OBIInc=voptioncategory.Pattern8OBIInc;
				this.Pattern8OBIDiagInc=voptioncategory.Pattern8OBIDiagInc;
				this.Pattern9Name=voptioncategory.Pattern9Name;
				this.Pattern9Inc=voptioncategory.Pattern9Inc;
				this.Pattern9DefLbr=voptioncategory.Pattern9DefLbr;
				this.Pattern9DefLbrRFMSID=voptioncategory.Pattern9DefLbrRFMSID;
				this.Pattern9DiagName=voptioncategory.Pattern9DiagName;
				this.Pattern9DiagInc=voptioncategory.Pattern9DiagInc;
				this.Pattern9DiagDefLbr=voptioncategory.Pattern9DiagDefLbr;
				this.Pattern9DiagDefLbrRFMSID=voptioncategory.Pattern9DiagDefLbrRFMSID;
				this.Pattern9OBIInc=voptioncategory.Pattern9OBIInc;
				this.Pattern9OBIDiagInc=voptioncategory.Pattern9OBIDiagInc;
				// The block for pattern 10 has the same ten-member shape as patterns 1 to 9 and is
				// copied the same way.
				this.Pattern10Name=voptioncategory.Pattern10Name;
				this.Pattern10Inc=voptioncategory.Pattern10Inc;
				this.Pattern10DefLbr=voptioncategory.Pattern10DefLbr;
				this.Pattern10DefLbrRFMSID=voptioncategory.Pattern10DefLbrRFMSID;
				this.Pattern10DiagName=voptioncategory.Pattern10DiagName;
				this.Pattern10DiagInc=voptioncategory.Pattern10DiagInc;
				this.Pattern10DiagDefLbr=voptioncategory.Pattern10DiagDefLbr;
				this.Pattern10DiagDefLbrRFMSID=voptioncategory.Pattern10DiagDefLbrRFMSID;
				this.Pattern10OBIInc=voptioncategory.Pattern10OBIInc;
				this.Pattern10OBIDiagInc=voptioncategory.Pattern10OBIDiagInc;
				// The inserted and last-changed values come from the source too. After Merge, the
				// target reports the source's values for who inserted and last changed it, not its
				// own.
				this.InsertedBy=voptioncategory.InsertedBy;
				this.InsertedDateTime=voptioncategory.InsertedDateTime;
				this.LastChangedBy=voptioncategory.LastChangedBy;
				this.LastChangedDateTime=voptioncategory.LastChangedDateTime;
}
			// Called after the copy, so it sees the merged values. The false argument is fixed,
			// and the call sits outside the null check, so it runs on every Merge.
			AddOnInit(false);
		}
	}
}
