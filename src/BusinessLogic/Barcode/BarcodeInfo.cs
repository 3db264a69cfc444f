namespace Zenlavo.BusinessLogic.Barcode
{
	/// <summary>
	/// Describes one scanned barcode. Only code in this assembly sets its values.
	/// </summary>
	public class BarcodeInfo
	{
		internal BarcodeInfo()
		{
			this.BarcodeType = BarcodeType.Unknown;
			this.IsValid = false;
			this.IsZenlavoBCUPC = false;
			this.IsBarUPC = false;
			this.Barcode = "";
			this.BuyingGroup = "";
			this.ProductCode = "";
			this.PriceListSeqNum = 0;
			this.ColorSeqNum = 0;

			this.SystemRefNum = 0;

			this.PrivateStyleNumber = "";
			this.PrivateColorNumber = "";
			this.RollItemNum = "";

            this.ZenlavoCode = 0;
            this.ZenlavoBarCode = 0;
		}

		public BarcodeType BarcodeType { get; internal set; }

		/// <summary>
		/// If the barcode value is valid.  Not corrupt
		/// </summary>
		public bool IsValid { get; internal set; }

		public bool IsZenlavoBCUPC { get; internal set; }

		public bool IsBarUPC { get; internal set; }

		public string Barcode { get; internal set; }

		public string BuyingGroup { get; internal set; }

		public string ProductCode { get; internal set; }

		public int PriceListSeqNum { get; internal set; }

		public int ColorSeqNum { get; internal set; }

		/// <summary>
		/// Either accessory, item or roll
		/// </summary>
		public int SystemRefNum { get; internal set; }

		public string PrivateStyleNumber { get; internal set; }

		public string PrivateColorNumber { get; internal set; }

		public string RollItemNum { get; internal set; }


        /// <summary>
        /// Unique ZENLAVO barcode identifier. 
        /// 03 or 09 or 17 of E symbology is the the ZENLAVO code
        /// </summary>
        public int ZenlavoCode { get; internal set; }
        
        /// <summary>
        /// Unique ZENLAVO barcode identifier. 
        /// 19 02 or 19 08 of codabar first two digits are the ZENLAVO barcode code
        /// </summary>
        public int ZenlavoBarCode { get; internal set; }


		#region Overrides
		public override string ToString()
		{
			return this.Barcode;
		}

		/// <summary>
		/// Two instances are equal when their barcode strings are equal. The hash code uses the
		/// same string, and the constructor sets it to "" rather than null.
		/// </summary>
		public override bool Equals( object obj )
		{
			return ( obj != null && obj is BarcodeInfo && ((BarcodeInfo)obj).Barcode == this.Barcode );
		}

		public override int GetHashCode()
		{
			return this.Barcode.GetHashCode();
		}
		#endregion
	}
}
