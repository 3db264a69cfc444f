/*
 * Moves a Cut_Stores record, which holds a Store number and a ComputerName plus audit fields, to
 * and from JSON with Json.NET. The public constructor and ToJsonModel copy model objects outward.
 * Deserialization goes through the private constructor, and GenerateModel writes the values onto
 * the record found by SeqNum, or onto a new one.
 */
using Newtonsoft.Json;
using System; using System.Collections.Generic;
using Zenlavo.Model.Types;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;



namespace Zenlavo.JsonModel.Common 
{
	[JsonObject]
	public class Cut_StoresJsonModel
	{
		/// <summary>
		/// Sets the values that JSON-missing properties keep after deserialization. Store is a
		/// plain int, so it becomes 0 rather than null when absent.
		/// </summary>
		[JsonConstructor]private Cut_StoresJsonModel()
		{
			SeqNum = 0;
			Store = 0;
			ComputerName = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		 
		public Cut_StoresJsonModel(Zenlavo.Model.Common.Cut_Stores cut_stores) : this()
		{
			if (cut_stores != null) {
				SeqNum = cut_stores.SeqNum;
				Store = cut_stores.Store;
				ComputerName = cut_stores.ComputerName;
				InsertedBy = cut_stores.InsertedBy;
				InsertedDateTime = cut_stores.InsertedDateTime;
				LastChangedBy = cut_stores.LastChangedBy;
				LastChangedDateTime = cut_stores.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int Store
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string ComputerName
		{
			get;
			set;
		}
		
		[JsonProperty]
		public string InsertedBy
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public DateTime? InsertedDateTime
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string LastChangedBy
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			set;
		}
		 
		/// <summary>
		/// Overwrites all seven fields on the record found or created. For example, JSON lacking
		/// ComputerName leaves "" on an existing record.
		/// </summary>
		public Zenlavo.Model.Common.Cut_Stores GenerateModel()
		{
			var cut_stores = Zenlavo.Model.Common.Cut_Stores.Get(SeqNum);
			if(cut_stores == null)
			{
				cut_stores = new Zenlavo.Model.Common.Cut_Stores();
			}
				cut_stores.SeqNum = SeqNum;
				cut_stores.Store = Store;
				cut_stores.ComputerName = ComputerName;
				cut_stores.InsertedBy = InsertedBy;
				cut_stores.InsertedDateTime = InsertedDateTime;
				cut_stores.LastChangedBy = LastChangedBy;
				cut_stores.LastChangedDateTime = LastChangedDateTime;
			return cut_stores;
		}
		
		public override string ToString()
		{
			return "Cut_StoresJsonModel";
		}
		
		/// <summary>
		/// Equality and the hash both rest on SeqNum alone; Store and ComputerName play no part.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null 
				&& obj is Cut_StoresJsonModel
				&& ((Cut_StoresJsonModel)obj).SeqNum == SeqNum);
		}
		
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		 
		public static List<Cut_StoresJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Cut_Stores> models)
		{
			List<Cut_StoresJsonModel> retVal = new List<Cut_StoresJsonModel>();
			if(models != null)
			{
				foreach(var m in models)
				{
					retVal.Add(new Cut_StoresJsonModel(m));
				}
			}
			return retVal;
		}
	}
} // Zenlavo.JsonModel.Common
