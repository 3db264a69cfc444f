/*
 * Moves a ProductsMaintenance record between its domain class and JSON. The public constructor and
 * ToJsonModel copy domain objects in, and Json.NET builds instances through the private
 * constructor. GenerateModel copies the values back onto the ProductsMaintenance that
 * ProductsMaintenance.Get returns for SeqNum, or onto a new one. LastRunDate and LastRunTime are
 * plain ints here, so they default to 0 rather than null. Equals and GetHashCode use only SeqNum.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProductsMaintenanceJsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int LastRunDate { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int LastRunTime { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string MaintenanceType { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string InsertedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? InsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string LastChangedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion Properties

		#region Constructors
		/// <summary>
		/// Json.NET creates instances here through the JsonConstructor attribute and fills only the
		/// properties present in the JSON. A payload without LastRunDate therefore leaves it at 0,
		/// and one without MaintenanceType leaves an empty string.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProductsMaintenanceJsonModel()
		{
			this.SeqNum = 0;
			this.LastRunDate = 0;
			this.LastRunTime = 0;
			this.MaintenanceType = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null source keeps the defaults; otherwise all eight values are copied, with null
		/// strings carried over as null.
		/// </summary>
		public ProductsMaintenanceJsonModel(ProductsMaintenance productsmaintenance): this()
		{
			if (productsmaintenance != null)
			{
				this.SeqNum = productsmaintenance.SeqNum;
				this.LastRunDate = productsmaintenance.LastRunDate;
				this.LastRunTime = productsmaintenance.LastRunTime;
				this.MaintenanceType = productsmaintenance.MaintenanceType;
				this.InsertedBy = productsmaintenance.InsertedBy;
				this.InsertedDateTime = productsmaintenance.InsertedDateTime;
				this.LastChangedBy = productsmaintenance.LastChangedBy;
				this.LastChangedDateTime = productsmaintenance.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// Reuses the object Get returns for SeqNum and creates a new ProductsMaintenance only when
		/// that is null. All eight properties are then overwritten from this model.
		/// </summary>
		public ProductsMaintenance GenerateModel()
		{
			ProductsMaintenance productsmaintenance = Zenlavo.Model.Common.ProductsMaintenance.Get(this.SeqNum);
			if (productsmaintenance == null)
			{
				productsmaintenance = new ProductsMaintenance();
			}
			productsmaintenance.SeqNum = this.SeqNum;
			productsmaintenance.LastRunDate = this.LastRunDate;
			productsmaintenance.LastRunTime = this.LastRunTime;
			productsmaintenance.MaintenanceType = this.MaintenanceType;
			productsmaintenance.InsertedBy = this.InsertedBy;
			productsmaintenance.InsertedDateTime = this.InsertedDateTime;
			productsmaintenance.LastChangedBy = this.LastChangedBy;
			productsmaintenance.LastChangedDateTime = this.LastChangedDateTime;
			return productsmaintenance;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProductsMaintenanceJsonModel";
		}

		/// <summary>
		/// Compares SeqNum alone, so records with SeqNum 2 are equal whatever their run date or
		/// time.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProductsMaintenanceJsonModel) && ((ProductsMaintenanceJsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for null input and a defaulted model for each null element.
		/// </summary>
		public static List<ProductsMaintenanceJsonModel> ToJsonModel(List<ProductsMaintenance> models)
		{
			List<ProductsMaintenanceJsonModel> jsonModels = new List<ProductsMaintenanceJsonModel>();
			if (models != null)
			{
				foreach (ProductsMaintenance model in models)
				{
					jsonModels.Add(new ProductsMaintenanceJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
