/*
 * Maps RangeEdit records to a Json.NET class and back, copying each of the eight fields by name. A
 * record goes in through the public constructor and comes back out through GenerateModel, and
 * whole lists go through ToJsonModel. Equals and GetHashCode identify an instance by SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RangeEditJsonModel
	{
		[JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public string Name { get; set; }
		[JsonProperty] public string Description { get; set; }
		[JsonProperty] public string EditType { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Used by Json.NET when deserialising, so anything the JSON leaves out stays at these
		/// values rather than null strings.
		/// </summary>
		[JsonConstructor]
		private RangeEditJsonModel()
		{
			SeqNum = 0;
			Name = "";
			Description = "";
			EditType = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// With a null argument only the defaults from this() remain.
		/// </summary>
		public RangeEditJsonModel( Model.Common.RangeEdit rangeedit ) : this()
		{
			if( rangeedit != null )
			{
				this.SeqNum = rangeedit.SeqNum;
				this.Name = rangeedit.Name;
				this.Description = rangeedit.Description;
				this.EditType = rangeedit.EditType;
				this.InsertedBy = rangeedit.InsertedBy;
				this.InsertedDateTime = rangeedit.InsertedDateTime;
				this.LastChangedBy = rangeedit.LastChangedBy;
				this.LastChangedDateTime = rangeedit.LastChangedDateTime;
			}
		}

		public Model.Common.RangeEdit GenerateModel()
		{
			// Starts from the record Get returns for SeqNum, or from a new one when that is null,
			// then overwrites all eight fields.
			Model.Common.RangeEdit rangeedit = Model.Common.RangeEdit.Get( SeqNum );
			if( rangeedit == null )
			{
				rangeedit = new Model.Common.RangeEdit();
			}

			rangeedit.SeqNum = this.SeqNum;
			rangeedit.Name = this.Name;
			rangeedit.Description = this.Description;
			rangeedit.EditType = this.EditType;
			rangeedit.InsertedBy = this.InsertedBy;
			rangeedit.InsertedDateTime = this.InsertedDateTime;
			rangeedit.LastChangedBy = this.LastChangedBy;
			rangeedit.LastChangedDateTime = this.LastChangedDateTime;
			return rangeedit;
		}

		public override string ToString()
		{
			return "RangeEditJsonModel";
		}

		public override bool Equals( object obj )
		{
			// Equality ignores Name, Description and the rest; matching SeqNum values are enough.
			return ( obj != null && obj is RangeEditJsonModel && ( (RangeEditJsonModel)obj ).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<RangeEditJsonModel> ToJsonModel( List<Model.Common.RangeEdit> models )
		{
			// Never returns null: null input yields an empty list, and each null entry yields a
			// default instance.
			List<RangeEditJsonModel> ret = new List<RangeEditJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new RangeEditJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
