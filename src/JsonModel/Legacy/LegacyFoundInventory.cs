/*
 * Converts a composite FoundInventory model to and from a flat JSON shape with string dates, and
 * back again, using Json.NET. The public constructor reads a model and rewrites quantities,
 * prices, costs and units into display form through UnitQuantityConversionHelper, keyed on
 * ProductCode. GetModel goes the other way using the matching FromDisplay helpers and parses the
 * date strings. Every property has a private setter, so an instance is filled only by one of the
 * constructors or by Json.NET during deserialization.
 */
namespace Zenlavo.JsonModel.Legacy
{
	using Newtonsoft.Json;
	using Zenlavo.Utility;
	/// <summary>
	/// To support legacy typescript files.
	/// </summary>
	[JsonObject]
	public class LegacyFoundInventory
	{
		/// <summary>
		/// Private required for use with Json.NET serialization 
		/// via the JsonConstructor attribute.  Marking it private 
		/// keeps external callers from using it
		/// </summary>
		[JsonConstructor]
		private LegacyFoundInventory()
		{
			// Every string starts empty and every number and flag starts at zero or false, so JSON
			// that leaves a property out deserializes to these defaults instead of null strings.
			this.SeqNum = 0;
			this.SystemRefNumber = 0;
			this.Store = 0;
			this.ProductCode = @"";
			this.IsRollGood = false;
			this.Style = @"";
			this.Color = @"";
			this.StyleNumber = @"";
			this.ColorNumber = @"";
			this.RollNumber = @"";
			this.Lot = @"";
			this.Supplier = @"";
			this.Manufacturer = @"";
			this.Width = 0.0;
			this.Length = 0.0;
			this.InitialAmount = 0.0;
			this.Used = 0.0;
			this.Reserved = 0.0;
			this.Available = 0.0;
			this.PoNumber = @"";
			this.UnitPrice = 0.0;
			this.Units = @"";
			this.Location = @"";
			this.DateReceived = @"";
			this.Sidemark = @"";
			this.Collection = @"";
			this.PrivateCollection = @"";
			this.SerialNumber = @"";
			this.LadingNumber = @"";
			this.Requested = 0.0;
			this.GrossCost = 0.0;
			this.NetCost = 0.0;
			this.Freight = 0.0;
			this.Load = 0.0;
			this.OnOrder = false;
			this.PromiseDate = @"";
			this.IsInventoryCosted = false;
		}

		/// <summary>
		/// Construct from model
		/// </summary>
		public LegacyFoundInventory(Zenlavo.Model.Composite.FoundInventory fi)
		 : this()
		{
			// A null model gives an instance that keeps all the defaults from the private
			// constructor.
			if (fi != null)
			{
				// ProductCode, IsRollGood, Width and Length must be assigned before the branch
				// below, because the conversion calls read them from this instance rather than
				// from the model.
				this.SeqNum = fi.SeqNum;
				this.SystemRefNumber = fi.SystemRefNumber;
				this.Store = fi.Store;
				this.ProductCode = fi.ProductCode;
				this.IsRollGood = fi.IsRollGood;
				this.Style = fi.Style;
				this.Color = fi.Color;
				this.StyleNumber = fi.StyleNumber;
				this.ColorNumber = fi.ColorNumber;
				this.RollNumber = fi.RollNumber;
				this.Lot = fi.Lot;
				this.Supplier = fi.Supplier;
				this.Manufacturer = fi.Manufacturer;
				this.Width = fi.Width;
				this.Length = fi.Length;
				// For roll goods, each amount goes through GetDisplayQuanityFromLengthWidth
				// together with the roll width. For other products the amounts are copied
				// unchanged.
				if (this.IsRollGood)
				{
					//Adjust fields that need to be shown in roll goods
					this.InitialAmount = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, fi.InitialAmount, this.Width);
					// Available is worked out from the roll Length, not from the model's
					// Available, so for roll goods any stored Available value is ignored.
					this.Available = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, this.Length, this.Width);
					this.Used = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, fi.Used, this.Width);
					this.Reserved = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(this.ProductCode, fi.Reserved, this.Width);
				}
				else
				{
					this.InitialAmount = fi.InitialAmount; 
					this.Available = fi.Available;
					this.Used = fi.Used; 
					this.Reserved = fi.Reserved; 
				}
				this.PoNumber = fi.PoNumber;
				// Price and units both go through display adjustments chosen by ProductCode. Width
				// and Length above are copied with no adjustment.
				this.UnitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, fi.UnitPrice);
				this.Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(this.ProductCode, fi.Units);
				this.Location = fi.Location;
				// Dates become strings through the model date's ToString. A null date becomes an
				// empty string, and GetModel parses it back with Date.DateFromString.
				this.DateReceived = (fi.DateReceived != null ? fi.DateReceived.ToString() : "");
				this.Sidemark = fi.Sidemark;
				this.Collection = fi.Collection;
				this.PrivateCollection = fi.PrivateCollection;
				this.SerialNumber = fi.SerialNumber;
				this.LadingNumber = fi.LadingNumber;
				//Requested < 0 not needed for unit 
				//convertion but is needed for use of control
				this.Requested = fi.Requested;
				// A negative request is clamped to zero before the display conversion, so a
				// request of -3 is converted as 0.
				if (this.Requested < 0.0)
				{
					this.Requested = 0.0;
				}
				this.Requested = UnitQuantityConversionHelper.AdjustQuantityToDisplay(this.ProductCode, this.Requested);
				// GrossCost, NetCost and Load use the cost adjustment, while Freight below uses
				// the price adjustment, the same one as UnitPrice.
				this.GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, fi.GrossCost);
				this.NetCost = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, fi.NetCost);
				this.Freight = UnitQuantityConversionHelper.AdjustPriceToDisplay(this.ProductCode, fi.Freight);
				this.Load = UnitQuantityConversionHelper.AdjustCostToDisplay(this.ProductCode, fi.Load);
				// OnOrder and IsInventoryCosted are copied unchanged. PromiseDate follows the same
				// null-to-empty-string rule as DateReceived.
				this.OnOrder = fi.OnOrder;
				this.PromiseDate = (fi.PromiseDate != null ? fi.PromiseDate.ToString() : "");
				this.IsInventoryCosted = fi.IsInventoryCosted;
			}
		}
		/// <summary>
		/// Json.NET can write these private setters because each property carries JsonProperty.
		/// NullValueHandling.Include writes a null string taken from the model as an explicit JSON
		/// null instead of leaving the property out.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public int SeqNum { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public int SystemRefNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public int Store { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string ProductCode { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public bool IsRollGood { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Style { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Color { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string StyleNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string ColorNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string RollNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Lot { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Supplier { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Manufacturer { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Width { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Length { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double InitialAmount { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Used { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Reserved { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Available { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string PoNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double UnitPrice { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Units { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Location { get; private set; }
		/// <summary>
		/// Holds the string produced by the model date's ToString, or empty. It must stay in a form
		/// that Date.DateFromString in GetModel accepts.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string DateReceived { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Sidemark { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string Collection { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string PrivateCollection { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string SerialNumber { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string LadingNumber { get; private set; }

		/// <summary>
		/// Holds the display-form request, already clamped to zero or more by the model
		/// constructor.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Requested { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double GrossCost { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double NetCost { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Freight { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public double Load { get; private set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public bool OnOrder { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public string PromiseDate { get; private set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Include)]
		public bool IsInventoryCosted { get; private set; }

		/// <summary>
		/// Builds a new model on each call and leaves this instance unchanged. Values adjusted for
		/// display by the constructor are passed through the matching FromDisplay helper, again
		/// keyed on ProductCode.
		/// </summary>
		public Zenlavo.Model.Composite.FoundInventory GetModel()
		{
			Zenlavo.Model.Composite.FoundInventory fi = new Zenlavo.Model.Composite.FoundInventory();

			fi.SeqNum = this.SeqNum;
			fi.SystemRefNumber = this.SystemRefNumber;
			fi.Store = this.Store;
			fi.ProductCode = this.ProductCode;
			fi.IsRollGood = this.IsRollGood;
			fi.Style = this.Style;
			fi.Color = this.Color;
			fi.StyleNumber = this.StyleNumber;
			fi.ColorNumber = this.ColorNumber;
			fi.RollNumber = this.RollNumber;
			fi.Lot = this.Lot;
			fi.Supplier = this.Supplier;
			fi.Manufacturer = this.Manufacturer;
			fi.Width = this.Width;
			fi.Length = this.Length;
			// InitialAmount, Available, Used and Reserved are copied as they stand, with no
			// FromDisplay call and no roll-good branch. For roll goods the model receives the
			// display values worked out in the constructor.
			fi.InitialAmount = this.InitialAmount;
			fi.Available = this.Available; 
			fi.Used = this.Used; 
			fi.Reserved = this.Reserved;
			fi.PoNumber = this.PoNumber;
			// Price and units are reversed with the same ProductCode that was used for the display
			// conversion, so ProductCode must be set before these calls.
			fi.UnitPrice = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.UnitPrice);
			fi.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(this.ProductCode, this.Units);
			fi.Location = this.Location;
			// An empty DateReceived string, which is what a null date became in the constructor,
			// is passed straight to DateFromString.
			fi.DateReceived = Zenlavo.Model.Types.Date.DateFromString(this.DateReceived);
			fi.Sidemark = this.Sidemark;
			fi.Collection = this.Collection;
			fi.PrivateCollection =  this.PrivateCollection;
			fi.SerialNumber = this.SerialNumber;
			fi.LadingNumber = this.LadingNumber;
			// The clamp is applied again here because deserialized JSON can carry a negative
			// Requested that never passed through the model constructor. After clamping, the value
			// is converted from display form.
			fi.Requested = this.Requested;
			//Requested < 0 not needed for unit convertion but is needed for use of
			//control
			if (fi.Requested < 0.0)
			{
				fi.Requested = 0.0;
			}
			fi.Requested = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.ProductCode, fi.Requested);
			fi.GrossCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.GrossCost);
			fi.NetCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.NetCost);
			// Freight is reversed with the price helper, to match the AdjustPriceToDisplay call in
			// the constructor.
			fi.Freight = UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Freight);
			fi.Load = UnitQuantityConversionHelper.AdjustCostFromDisplay(this.ProductCode, this.Load);
			fi.OnOrder = this.OnOrder;
			// PromiseDate is parsed the same way as DateReceived, including the empty-string case.
			fi.PromiseDate = Zenlavo.Model.Types.Date.DateFromString(this.PromiseDate);
			fi.IsInventoryCosted = this.IsInventoryCosted;

			return fi;
		}
	}
}
