using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
	/// <summary>
	/// JSON criteria for local tax rates, using a single sequence number. This class does not
	/// derive from the filter base.
	/// </summary>
	[JsonObject]
	public class LocalTaxRateFindJsonModel
	{
		#region JsonProperty

		[JsonProperty]
		public int Seqnum { get; set; }

		#endregion
		/// <summary>
		/// sf is not checked for null, so a null sf throws NullReferenceException.
		/// </summary>
		public LocalTaxRateFindJsonModel(LocalTaxRateFind sf)
		{
			Seqnum = sf.Seqnum;
		}

		/// <summary>
		/// When Seqnum is absent from the JSON, it defaults to 0.
		/// </summary>
		[JsonConstructor]
		public LocalTaxRateFindJsonModel()
		{
			Seqnum = 0;
		}

		/// <summary>
		/// Converts from the Json Model to the Model with all the property settings
		/// </summary>
		/// <returns></returns>
		public LocalTaxRateFind GetModel()
		{
			LocalTaxRateFind sf = new LocalTaxRateFind()
			{
				Seqnum = Seqnum
			};

			return sf;
		}
	}
}
