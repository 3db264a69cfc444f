/*
 * Maps GLHAct records to and from a JSON form for Newtonsoft.Json. The public constructor copies
 * the fields out of a GLHAct. GenerateModel copies them back onto the record that GLHAct.Get finds
 * for SeqNum, or onto a new GLHAct. GLHeaderSeqNum and GLConfigSeqNum travel as plain integers,
 * and nothing here loads or checks the records they refer to.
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
	public class GLHActJsonModel
	{
		/// <summary>
		/// Entry point for deserialization. ActCode and the user names start empty and both
		/// timestamps start null.
		/// </summary>
		[JsonConstructor]
		private GLHActJsonModel()
		{
			SeqNum = 0;
			GLHeaderSeqNum = 0;
			GLConfigSeqNum = 0;
			ActCode = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// A null glhact leaves the defaults, so SeqNum is 0.
		/// </summary>
		public GLHActJsonModel(GLHAct glhact) : this()
		{
			if (glhact != null)
			{
				SeqNum = glhact.SeqNum;
				GLHeaderSeqNum = glhact.GLHeaderSeqNum;
				GLConfigSeqNum = glhact.GLConfigSeqNum;
				ActCode = glhact.ActCode;
				InsertedBy = glhact.InsertedBy;
				InsertedDateTime = glhact.InsertedDateTime;
				LastChangedBy = glhact.LastChangedBy;
				LastChangedDateTime = glhact.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public int GLHeaderSeqNum { get; set; }
		[JsonProperty]
		public int GLConfigSeqNum { get; set; }
		[JsonProperty]
		public string ActCode { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Every mapped field is overwritten, including SeqNum itself and the audit fields, so the
		/// values sent in JSON replace those held by the found record.
		/// </summary>
		public GLHAct GenerateModel()
		{
			GLHAct glhact = GLHAct.Get(SeqNum);
			if (glhact == null)
			{
				glhact = new GLHAct();
			}

			glhact.SeqNum = SeqNum;
			glhact.GLHeaderSeqNum = GLHeaderSeqNum;
			glhact.GLConfigSeqNum = GLConfigSeqNum;
			glhact.ActCode = ActCode;
			glhact.InsertedBy = InsertedBy;
			glhact.InsertedDateTime = InsertedDateTime;
			glhact.LastChangedBy = LastChangedBy;
			glhact.LastChangedDateTime = LastChangedDateTime;
			
			return glhact;
		}

		public override string ToString()
		{
			return "GLHActJsonModel";
		}

		/// <summary>
		/// Equality and the hash use SeqNum only, so two models for the same record count as one in
		/// a HashSet even if their ActCode differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!(obj is GLHActJsonModel)) return false;
			return (((GLHActJsonModel)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Null input gives an empty list.
		/// </summary>
		public static List<GLHActJsonModel> ToJsonModel(List<GLHAct> models)
		{
			List<GLHActJsonModel> jsonModelList = new List<GLHActJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModelList.Add(new GLHActJsonModel(model));
				}
			}
			return jsonModelList;
		}
	}
}
