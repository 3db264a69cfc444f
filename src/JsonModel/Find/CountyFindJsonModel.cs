/*
 * Carries county lookup filters (zip code, county, state, city) between JSON and a CountyFind.
 * Json.NET builds instances through the private constructor, which starts every filter as an empty
 * string. GetModel copies the filters out together with RefreshList, which is inherited from the
 * base filter.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class CountyFindJsonModel : AbstractFindFilterJsonModel
	{
		[JsonConstructor]
		private CountyFindJsonModel() : base()
		{
			ZipCode = "";
			County = "";
			State = "";
			City = "";
		}

		private CountyFindJsonModel(CountyFind countyFind) : this()
		{
			if (countyFind != null)
			{
				ZipCode = countyFind.ZipCode;
				County = countyFind.County;
				State = countyFind.State;
				City = countyFind.City;
			}
		}

		#region JsonProperty

		[JsonProperty]
		public string ZipCode { get; set; }

		[JsonProperty]
		public string County { get; set; }

		[JsonProperty]
		public string State { get; set; }

		[JsonProperty]
		public string City { get; set; }

		#endregion

		public CountyFind GetModel()
		{
			CountyFind cf = new CountyFind()
			{
				ZipCode = ZipCode,
				County = County,
				State = State,
				City = City,
				RefreshList = RefreshList
			};

			return cf;
		}
	}
}
