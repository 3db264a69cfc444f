/*
 * Payroll tax methods: 0 and 1 are generic, 2 is UnitedStatesFederal, and 3 to 53 list states in
 * alphabetical order except DistrictOfColumbia, which sits at 10 before Delaware.
 */
namespace Zenlavo.Model.Flags
{
	public enum PayrollTaxMethod
	{
        //Flags 0 through 9
        FlatTaxRate = 0,
		/// <summary>
		/// PercentageTaxMethod (1) and Percentage (72) are distinct codes, so comparisons against
		/// one miss the other.
		/// </summary>
		PercentageTaxMethod = 1,
		UnitedStatesFederal = 2,
		Alabama = 3,
		Alaska = 4,
		Arizona = 5,
		Arkansas = 6,
		California = 7,
		Colorado = 8,
		Connecticut = 9,

        //Flags 10 through 19
        DistrictOfColumbia = 10,
		Delaware = 11,
		Florida = 12,
		Georgia = 13,
		Hawaii = 14,
		Idaho = 15,
		Illinois = 16,
		Indiana = 17,
		Iowa = 18,
		Kansas = 19,

        //Flags 20 through 29
        Kentucky = 20,
		Louisiana = 21,
		Maine = 22,
		Maryland = 23,
		Massachusetts = 24,
		Michigan = 25,
		Minnesota = 26,
		Mississippi = 27,
		Missouri = 28,
		Montana = 29,

        //Flags 30 through 39
        Nebraska = 30,
		Nevada = 31,
		NewHampshire = 32,
		NewJersey = 33,
		NewMexico = 34,
		NewYork = 35,
		NorthCarolina = 36,
		NorthDakota = 37,
		Ohio = 38,
		Oklahoma = 39,

        //Flags 40 through 49
        Oregon = 40,
		Pennsylvania = 41,
		RhodeIsland = 42,
		SouthCarolina = 43,
		SouthDakota = 44,
		Tennessee = 45,
		Texas = 46,
		Utah = 47,
		Vermont = 48,
		Virginia = 49,

        //Flags 50 through 56
        Washington = 50,
		WestVirginia = 51,
		Wisconsin = 52,
		Wyoming = 53,
		/// <summary>
		/// CanadaFederal starts the Canadian group at 54; provinces and territories follow through
		/// 68, not in alphabetical order.
		/// </summary>
		CanadaFederal = 54,
		Newfoundland = 55,
		NovaScotia = 56,

        //Flags 57 through 66
        PrinceEdwardIsland = 57,
		NewBrunswick = 58,
		Quebec = 59,
		Ontario = 60,
		Manitoba = 61,
		Saskatchewan = 62,
		Alberta = 63,
		BritishColumbia = 64,
		NorthwestTerritories = 65,
		YukonTerritory = 66,

        //Flags 67 and 68
        OutsideCanadaAndProvinces = 67,
        Nunavut = 68,

		/// <summary>
		/// National and generic methods resume after the Canadian group: AustraliaFederal 69,
		/// NewZealandFederal 70, then NoWithholding 71 and Percentage 72.
		/// </summary>
		AustraliaFederal=69,
		NewZealandFederal = 70,
		NoWithholding = 71,
		Percentage = 72
	}
}
