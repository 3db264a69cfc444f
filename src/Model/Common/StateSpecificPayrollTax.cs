/*
 * Holds one state's gross pay and tax amount as a settable record.
 */
namespace Zenlavo.Model.Common
{
	public class StateSpecificPayrollTax
	{
		public StateSpecificPayrollTax()
		{
			State = string.Empty;
			Gross = 0;
			Tax = 0;
		}

		/// <summary>
		/// Defaults from this() run first, then get replaced; a null state stays null.
		/// </summary>
		public StateSpecificPayrollTax( 
			string state, 
			double gross, 
			double tax )
			: this()
		{
			State = state;
			Gross = gross;
			Tax = tax;
		}

		public string State { get; set; }
		public double Gross { get; set; }
		public double Tax { get; set; }
	}
}
