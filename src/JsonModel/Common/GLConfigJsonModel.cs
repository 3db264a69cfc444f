/*
 * Maps GLConfig records to and from a JSON form for Newtonsoft.Json. The public constructor copies
 * the nine fields out of a GLConfig. GenerateModel copies them back onto the record that
 * GLConfig.Get returns for SEQNUM, or onto a new GLConfig when there is none. SEQNUM is the
 * identity key: Equals and GetHashCode use it alone.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class GLConfigJsonModel
	{
		/// <summary>
		/// Newtonsoft.Json can call this private constructor because of the attribute. Any property
		/// absent from the JSON keeps these defaults, and the two Date fields stay null.
		/// </summary>
		[JsonConstructor]
		private GLConfigJsonModel()
		{
			SEQNUM = 0;
			CONFIGNAME = "";
			DESCRIPTION = null;
			CREATEDATE = null;
			MODIFIEDDATE = null;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null glconfig leaves the defaults in place, which gives a model with SEQNUM 0.
		/// </summary>
		public GLConfigJsonModel(GLConfig glconfig) : this()
		{
			if (glconfig != null)
			{
				SEQNUM = glconfig.SEQNUM;
				CONFIGNAME = glconfig.CONFIGNAME;
				DESCRIPTION = glconfig.DESCRIPTION;
				CREATEDATE = glconfig.CREATEDATE;
				MODIFIEDDATE = glconfig.MODIFIEDDATE;
				InsertedBy = glconfig.InsertedBy;
				InsertedDateTime = glconfig.InsertedDateTime;
				LastChangedBy = glconfig.LastChangedBy;
				LastChangedDateTime = glconfig.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SEQNUM { get; set; }
		[JsonProperty]
		public string CONFIGNAME { get; set; }
		[JsonProperty]
		public string DESCRIPTION { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date CREATEDATE { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date MODIFIEDDATE { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// When GLConfig.Get finds nothing for SEQNUM, a fresh GLConfig is filled. Otherwise this
		/// model's values overwrite all nine fields of the found record, audit fields included.
		/// </summary>
		public GLConfig GenerateModel()
		{
			GLConfig glconfig = GLConfig.Get(SEQNUM);
			if (glconfig == null)
			{
				glconfig = new GLConfig();
			}

			glconfig.SEQNUM = SEQNUM;
			glconfig.CONFIGNAME = CONFIGNAME;
			glconfig.DESCRIPTION = DESCRIPTION;
			glconfig.CREATEDATE = CREATEDATE;
			glconfig.MODIFIEDDATE = MODIFIEDDATE;
			glconfig.InsertedBy = InsertedBy;
			glconfig.InsertedDateTime = InsertedDateTime;
			glconfig.LastChangedBy = LastChangedBy;
			glconfig.LastChangedDateTime = LastChangedDateTime;
			
			return glconfig;
		}

		public override string ToString()
		{
			return "GLConfigJsonModel";
		}

		/// <summary>
		/// Two models with the same SEQNUM are equal even if every other field differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!(obj is GLConfigJsonModel)) return false;
			return (((GLConfigJsonModel)obj).SEQNUM == SEQNUM);
		}

		public override int GetHashCode()
		{
			return SEQNUM.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list, never null, when models is null.
		/// </summary>
		public static List<GLConfigJsonModel> ToJsonModel(List<GLConfig> models)
		{
			List<GLConfigJsonModel> jsonModelList = new List<GLConfigJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModelList.Add(new GLConfigJsonModel(model));
				}
			}
			return jsonModelList;
		}
	}
}
