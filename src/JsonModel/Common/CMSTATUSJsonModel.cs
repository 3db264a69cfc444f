/*
 * Converts a CMSTATUS record to and from a JSON-serializable shape, following the same pattern as
 * the report model. The public constructor copies fields in, and GenerateModel copies every field
 * back onto the stored record with the same StatusID, or onto a new one. Identity rests on
 * StatusID alone.
 */
using IP = Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
[JsonObject]
public class CMSTATUSJsonModel
{
	/// <summary>
	/// The serializer uses this constructor, so properties missing from the JSON stay "", null or
	/// false. Status, Order and RelatedTable are bools here and default to false.
	/// </summary>
	[JsonConstructor]
	private CMSTATUSJsonModel()
	{
		StatusID = 0;
		DateCreated = null;
		CreatedBy = "";
		DateEdited = null;
		EditedBy = "";
		Status = false;
		StatusDescrip = "";
		Order = false;
		RelatedTable = false;
		InsertedBy = "";
		InsertedDateTime = null;
		LastChangedBy = "";
		LastChangedDateTime = null;
	}

	/// <summary>
	/// A null cmstatus leaves the defaults set by this() in place.
	/// </summary>
	public CMSTATUSJsonModel(CMSTATUS cmstatus) :
		this()
	{
		if (cmstatus != null)
		{
			StatusID = cmstatus.StatusID;
			DateCreated = cmstatus.DateCreated;
			CreatedBy = cmstatus.CreatedBy;
			DateEdited = cmstatus.DateEdited;
			EditedBy = cmstatus.EditedBy;
			Status = cmstatus.Status;
			StatusDescrip = cmstatus.StatusDescrip;
			Order = cmstatus.Order;
			RelatedTable = cmstatus.RelatedTable;
			InsertedBy = cmstatus.InsertedBy;
			InsertedDateTime = cmstatus.InsertedDateTime;
			LastChangedBy = cmstatus.LastChangedBy;
			LastChangedDateTime = cmstatus.LastChangedDateTime;
		}
	}//end of constructor


	/// <summary>
	/// StatusID is the lookup key for GenerateModel and the only value that Equals and GetHashCode
	/// use.
	/// </summary>
	[JsonProperty]
	public int StatusID { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date DateCreated { get; set; }
	[JsonProperty]
	public string CreatedBy { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date DateEdited { get; set; }
	[JsonProperty]
	public string EditedBy { get; set; }
	[JsonProperty]
	public bool Status { get; set; }
	[JsonProperty]
	public string StatusDescrip { get; set; }
	[JsonProperty]
	public bool Order { get; set; }
	[JsonProperty]
	public bool RelatedTable { get; set; }
	[JsonProperty]
	public string InsertedBy { get; set; }
	[JsonProperty]
	public DateTime? InsertedDateTime { get; set; }
	[JsonProperty]
	public string LastChangedBy { get; set; }
	[JsonProperty]
	public DateTime? LastChangedDateTime { get; set; }


	/// <summary>
	/// Every field, including the audit fields, is overwritten from this object rather than merged.
	/// The result is returned without being saved.
	/// </summary>
	public CMSTATUS GenerateModel()
	{
		var model = CMSTATUS.Get(StatusID);

		if (model == null)
			model = new CMSTATUS();

		model.StatusID = StatusID;
		model.DateCreated = DateCreated;
		model.CreatedBy = CreatedBy;
		model.DateEdited = DateEdited;
		model.EditedBy = EditedBy;
		model.Status = Status;
		model.StatusDescrip = StatusDescrip;
		model.Order = Order;
		model.RelatedTable = RelatedTable;
		model.InsertedBy = InsertedBy;
		model.InsertedDateTime = InsertedDateTime;
		model.LastChangedBy = LastChangedBy;
		model.LastChangedDateTime = LastChangedDateTime;

		return model;
	}


	public override string ToString()
	{
		return "CMSTATUSJsonModel";
	}

	/// <summary>
	/// Equality compares StatusID only, so differing content does not make two instances unequal.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || !(obj is CMSTATUSJsonModel))
			return false;
		else
			return ((CMSTATUSJsonModel)obj).StatusID == this.StatusID;
	}

	public override int GetHashCode()
	{
		return StatusID.GetHashCode();
	}


	/// <summary>
	/// A null input yields an empty list, and each null element becomes a default-valued model.
	/// </summary>
	public static List<CMSTATUSJsonModel> ToJsonModel(List<CMSTATUS> models)
	{
		List<CMSTATUSJsonModel> jsonModels = new List<CMSTATUSJsonModel>();
		if (models != null)
		{
			foreach (var model in models)
			{
				jsonModels.Add(new CMSTATUSJsonModel(model));
			}
		}
		return jsonModels;
	}
}//end of class
}//end of namespace
