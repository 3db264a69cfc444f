/*
 * Converts RColumns records to and from a flat shape for Json.NET, with one property per record
 * field. The public constructor copies a record in, GenerateModel copies the values back onto a
 * record, and ToJsonModel maps a list. Equality and hashing use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RColumnsJsonModel
	{
		[JsonProperty] public int SeqNum { get; set; }
		[JsonProperty] public int RTablesSeqNum { get; set; }
		[JsonProperty] public string CColumn { get; set; }
		[JsonProperty] public bool AuditChange { get; set; }
		[JsonProperty] public string InsertedBy { get; set; }
		[JsonProperty] public DateTime? InsertedDateTime { get; set; }
		[JsonProperty] public string LastChangedBy { get; set; }
		[JsonProperty] public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Json.NET builds instances here, so properties missing from the JSON keep these defaults.
		/// </summary>
		[JsonConstructor]
		private RColumnsJsonModel()
		{
			SeqNum = 0;
			RTablesSeqNum = 0;
			CColumn = "";
			AuditChange = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Chains to the defaults first, so a null record gives an instance holding only them.
		/// </summary>
		public RColumnsJsonModel( Model.Common.RColumns rcolumns ) : this()
		{
			if( rcolumns != null )
			{
				this.SeqNum = rcolumns.SeqNum;
				this.RTablesSeqNum = rcolumns.RTablesSeqNum;
				this.CColumn = rcolumns.CColumn;
				this.AuditChange = rcolumns.AuditChange;
				this.InsertedBy = rcolumns.InsertedBy;
				this.InsertedDateTime = rcolumns.InsertedDateTime;
				this.LastChangedBy = rcolumns.LastChangedBy;
				this.LastChangedDateTime = rcolumns.LastChangedDateTime;
			}
		}

		public Model.Common.RColumns GenerateModel()
		{
			// When Get returns null for SeqNum a new record is filled; otherwise the record Get
			// returned has every field below overwritten.
			Model.Common.RColumns rcolumns = Model.Common.RColumns.Get( SeqNum );
			if( rcolumns == null )
			{
				rcolumns = new Model.Common.RColumns();
			}

			rcolumns.SeqNum = this.SeqNum;
			rcolumns.RTablesSeqNum = this.RTablesSeqNum;
			rcolumns.CColumn = this.CColumn;
			rcolumns.AuditChange = this.AuditChange;
			rcolumns.InsertedBy = this.InsertedBy;
			rcolumns.InsertedDateTime = this.InsertedDateTime;
			rcolumns.LastChangedBy = this.LastChangedBy;
			rcolumns.LastChangedDateTime = this.LastChangedDateTime;
			return rcolumns;
		}

		public override string ToString()
		{
			return "RColumnsJsonModel";
		}

		public override bool Equals( object obj )
		{
			// Only SeqNum counts: two instances with the same SeqNum are equal even when other
			// fields differ.
			return ( obj != null && obj is RColumnsJsonModel && ( (RColumnsJsonModel)obj ).SeqNum == this.SeqNum );
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		public static List<RColumnsJsonModel> ToJsonModel( List<Model.Common.RColumns> models )
		{
			// A null list gives an empty list, and a null entry becomes a default instance through
			// the constructor.
			List<RColumnsJsonModel> ret = new List<RColumnsJsonModel>();
			if( models != null )
			{
				foreach( var model in models )
				{
					ret.Add( new RColumnsJsonModel( model ) );
				}
			}
			return ret;
		}
	}
}
