/*
 * Converts a CMREPORT record to and from a JSON-serializable shape for Newtonsoft.Json. The public
 * constructor copies each field from a CMREPORT into matching properties, and the private
 * constructor is what the serializer uses to build an instance before filling it from JSON.
 * GenerateModel goes the other way: it loads the stored CMREPORT with the same ReportID, or makes
 * a new one, and overwrites every field from this object. Equality and hashing depend on ReportID
 * alone, and ToJsonModel maps a whole list with the public constructor.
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
public class CMREPORTJsonModel
{
	/// <summary>
	/// Newtonsoft.Json calls this constructor during deserialization, so any property missing from
	/// the incoming JSON keeps the value set here. Strings become "" rather than null, the Date
	/// fields become null, and Format becomes false. A property sent as an explicit JSON null still
	/// overwrites its default with null.
	/// </summary>
	[JsonConstructor]
	private CMREPORTJsonModel()
	{
		ReportID = 0;
		DateEdited = null;
		EditedBy = "";
		Type = 0;
		Description = "";
		Title = "";
		HeaderNotes = "";
		Attention = "";
		Salutation = "";
		Regarding = "";
		Closing = "";
		SentBy = "";
		SentByTitle = "";
		PSNotes = "";
		CC = "";
		// Content is the one string property that defaults to null instead of "".
		Content = null;
		HeaderCheck1 = "";
		HeaderCheck2 = "";
		HeaderCheck3 = "";
		HeaderCheck4 = "";
		HeaderCheck5 = "";
		HeaderCheck6 = "";
		HeaderCheck7 = "";
		HeaderCheck8 = "";
		HeaderCheck9 = "";
		HeaderCheck10 = "";
		HeaderCheck11 = "";
		HeaderCheck12 = "";
		HeaderCheck13 = "";
		HeaderCheck14 = "";
		HeaderCheck15 = "";
		HeaderCheck16 = "";
		HeaderCheck17 = "";
		HeaderCheck18 = "";
		HeaderCheck19 = "";
		HeaderCheck20 = "";
		FooterCheck1 = "";
		FooterCheck2 = "";
		FooterCheck3 = "";
		FooterCheck4 = "";
		FooterCheck5 = "";
		FooterCheck6 = "";
		FooterCheck7 = "";
		FooterCheck8 = "";
		FooterCheck9 = "";
		FooterCheck10 = "";
		FooterCheck11 = "";
		FooterCheck12 = "";
		FooterCheck13 = "";
		FooterCheck14 = "";
		FooterCheck15 = "";
		FooterCheck16 = "";
		FooterCheck17 = "";
		FooterCheck18 = "";
		FooterCheck19 = "";
		FooterCheck20 = "";
		Date1 = null;
		Date2 = null;
		Date3 = null;
		Date4 = null;
		Date5 = null;
		Format = false;
		InsertedBy = "";
		InsertedDateTime = null;
		LastChangedBy = "";
		LastChangedDateTime = null;
	}

	/// <summary>
	/// Chaining to this() first means a null cmreport still gives a usable object holding the
	/// defaults above. A non-null source overwrites every property, and null values on the source
	/// replace those defaults.
	/// </summary>
	public CMREPORTJsonModel(CMREPORT cmreport) :
		this()
	{
		if (cmreport != null)
		{
			ReportID = cmreport.ReportID;
			DateEdited = cmreport.DateEdited;
			EditedBy = cmreport.EditedBy;
			Type = cmreport.Type;
			Description = cmreport.Description;
			Title = cmreport.Title;
			HeaderNotes = cmreport.HeaderNotes;
			Attention = cmreport.Attention;
			Salutation = cmreport.Salutation;
			Regarding = cmreport.Regarding;
			Closing = cmreport.Closing;
			SentBy = cmreport.SentBy;
			SentByTitle = cmreport.SentByTitle;
			PSNotes = cmreport.PSNotes;
			CC = cmreport.CC;
			Content = cmreport.Content;
			HeaderCheck1 = cmreport.HeaderCheck1;
			HeaderCheck2 = cmreport.HeaderCheck2;
			HeaderCheck3 = cmreport.HeaderCheck3;
			HeaderCheck4 = cmreport.HeaderCheck4;
			HeaderCheck5 = cmreport.HeaderCheck5;
			HeaderCheck6 = cmreport.HeaderCheck6;
			HeaderCheck7 = cmreport.HeaderCheck7;
			HeaderCheck8 = cmreport.HeaderCheck8;
			HeaderCheck9 = cmreport.HeaderCheck9;
			HeaderCheck10 = cmreport.HeaderCheck10;
			HeaderCheck11 = cmreport.HeaderCheck11;
			HeaderCheck12 = cmreport.HeaderCheck12;
			HeaderCheck13 = cmreport.HeaderCheck13;
			HeaderCheck14 = cmreport.HeaderCheck14;
			HeaderCheck15 = cmreport.HeaderCheck15;
			HeaderCheck16 = cmreport.HeaderCheck16;
			HeaderCheck17 = cmreport.HeaderCheck17;
			HeaderCheck18 = cmreport.HeaderCheck18;
			HeaderCheck19 = cmreport.HeaderCheck19;
			HeaderCheck20 = cmreport.HeaderCheck20;
			FooterCheck1 = cmreport.FooterCheck1;
			FooterCheck2 = cmreport.FooterCheck2;
			FooterCheck3 = cmreport.FooterCheck3;
			FooterCheck4 = cmreport.FooterCheck4;
			FooterCheck5 = cmreport.FooterCheck5;
			FooterCheck6 = cmreport.FooterCheck6;
			FooterCheck7 = cmreport.FooterCheck7;
			FooterCheck8 = cmreport.FooterCheck8;
			FooterCheck9 = cmreport.FooterCheck9;
			FooterCheck10 = cmreport.FooterCheck10;
			FooterCheck11 = cmreport.FooterCheck11;
			FooterCheck12 = cmreport.FooterCheck12;
			FooterCheck13 = cmreport.FooterCheck13;
			FooterCheck14 = cmreport.FooterCheck14;
			FooterCheck15 = cmreport.FooterCheck15;
			FooterCheck16 = cmreport.FooterCheck16;
			FooterCheck17 = cmreport.FooterCheck17;
			FooterCheck18 = cmreport.FooterCheck18;
			FooterCheck19 = cmreport.FooterCheck19;
			FooterCheck20 = cmreport.FooterCheck20;
			Date1 = cmreport.Date1;
			Date2 = cmreport.Date2;
			Date3 = cmreport.Date3;
			Date4 = cmreport.Date4;
			Date5 = cmreport.Date5;
			Format = cmreport.Format;
			InsertedBy = cmreport.InsertedBy;
			InsertedDateTime = cmreport.InsertedDateTime;
			LastChangedBy = cmreport.LastChangedBy;
			LastChangedDateTime = cmreport.LastChangedDateTime;
		}
	}//end of constructor


	/// <summary>
	/// ReportID is the key for this type. GenerateModel looks the stored record up by it, and
	/// Equals and GetHashCode compare only this value.
	/// </summary>
	[JsonProperty]
	public int ReportID { get; set; }
	/// <summary>
	/// The Date properties, here and Date1 to Date5, are read and written through
	/// ZenlavoDateConverter. The two DateTime? audit properties use the serializer's default date
	/// handling.
	/// </summary>
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date DateEdited { get; set; }
	[JsonProperty]
	public string EditedBy { get; set; }
	[JsonProperty]
	public int Type { get; set; }
	[JsonProperty]
	public string Description { get; set; }
	[JsonProperty]
	public string Title { get; set; }
	[JsonProperty]
	public string HeaderNotes { get; set; }
	[JsonProperty]
	public string Attention { get; set; }
	[JsonProperty]
	public string Salutation { get; set; }
	[JsonProperty]
	public string Regarding { get; set; }
	[JsonProperty]
	public string Closing { get; set; }
	[JsonProperty]
	public string SentBy { get; set; }
	[JsonProperty]
	public string SentByTitle { get; set; }
	[JsonProperty]
	public string PSNotes { get; set; }
	[JsonProperty]
	public string CC { get; set; }
	[JsonProperty]
	public string Content { get; set; }
	/// <summary>
	/// HeaderCheck1 to HeaderCheck20 and FooterCheck1 to FooterCheck20 are independent strings,
	/// each serialized under its own property name.
	/// </summary>
	[JsonProperty]
	public string HeaderCheck1 { get; set; }
	[JsonProperty]
	public string HeaderCheck2 { get; set; }
	[JsonProperty]
	public string HeaderCheck3 { get; set; }
	[JsonProperty]
	public string HeaderCheck4 { get; set; }
	[JsonProperty]
	public string HeaderCheck5 { get; set; }
	[JsonProperty]
	public string HeaderCheck6 { get; set; }
	[JsonProperty]
	public string HeaderCheck7 { get; set; }
	[JsonProperty]
	public string HeaderCheck8 { get; set; }
	[JsonProperty]
	public string HeaderCheck9 { get; set; }
	[JsonProperty]
	public string HeaderCheck10 { get; set; }
	[JsonProperty]
	public string HeaderCheck11 { get; set; }
	[JsonProperty]
	public string HeaderCheck12 { get; set; }
	[JsonProperty]
	public string HeaderCheck13 { get; set; }
	[JsonProperty]
	public string HeaderCheck14 { get; set; }
	[JsonProperty]
	public string HeaderCheck15 { get; set; }
	[JsonProperty]
	public string HeaderCheck16 { get; set; }
	[JsonProperty]
	public string HeaderCheck17 { get; set; }
	[JsonProperty]
	public string HeaderCheck18 { get; set; }
	[JsonProperty]
	public string HeaderCheck19 { get; set; }
	[JsonProperty]
	public string HeaderCheck20 { get; set; }
	[JsonProperty]
	public string FooterCheck1 { get; set; }
	[JsonProperty]
	public string FooterCheck2 { get; set; }
	[JsonProperty]
	public string FooterCheck3 { get; set; }
	[JsonProperty]
	public string FooterCheck4 { get; set; }
	[JsonProperty]
	public string FooterCheck5 { get; set; }
	[JsonProperty]
	public string FooterCheck6 { get; set; }
	[JsonProperty]
	public string FooterCheck7 { get; set; }
	[JsonProperty]
	public string FooterCheck8 { get; set; }
	[JsonProperty]
	public string FooterCheck9 { get; set; }
	[JsonProperty]
	public string FooterCheck10 { get; set; }
	[JsonProperty]
	public string FooterCheck11 { get; set; }
	[JsonProperty]
	public string FooterCheck12 { get; set; }
	[JsonProperty]
	public string FooterCheck13 { get; set; }
	[JsonProperty]
	public string FooterCheck14 { get; set; }
	[JsonProperty]
	public string FooterCheck15 { get; set; }
	[JsonProperty]
	public string FooterCheck16 { get; set; }
	[JsonProperty]
	public string FooterCheck17 { get; set; }
	[JsonProperty]
	public string FooterCheck18 { get; set; }
	[JsonProperty]
	public string FooterCheck19 { get; set; }
	[JsonProperty]
	public string FooterCheck20 { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date Date1 { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date Date2 { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date Date3 { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date Date4 { get; set; }
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoDateConverter))]
	public Date Date5 { get; set; }
	[JsonProperty]
	public bool Format { get; set; }
	[JsonProperty]
	public string InsertedBy { get; set; }
	[JsonProperty]
	public DateTime? InsertedDateTime { get; set; }
	[JsonProperty]
	public string LastChangedBy { get; set; }
	[JsonProperty]
	public DateTime? LastChangedDateTime { get; set; }


	/// <summary>
	/// GenerateModel copies all fields onto the record loaded by CMREPORT.Get(ReportID), or onto a
	/// new CMREPORT when Get returns null. The copy replaces fields rather than merging them, so an
	/// "" or null here overwrites whatever was stored. The returned model is not saved by this
	/// method.
	/// </summary>
	public CMREPORT GenerateModel()
	{
		var model = CMREPORT.Get(ReportID);

		if (model == null)
			model = new CMREPORT();

		// ReportID is assigned even on the loaded record, so a freshly created CMREPORT also ends
		// up carrying the requested ID.
		model.ReportID = ReportID;
		model.DateEdited = DateEdited;
		model.EditedBy = EditedBy;
		model.Type = Type;
		model.Description = Description;
		model.Title = Title;
		model.HeaderNotes = HeaderNotes;
		model.Attention = Attention;
		model.Salutation = Salutation;
		model.Regarding = Regarding;
		model.Closing = Closing;
		model.SentBy = SentBy;
		model.SentByTitle = SentByTitle;
		model.PSNotes = PSNotes;
		model.CC = CC;
		model.Content = Content;
		model.HeaderCheck1 = HeaderCheck1;
		model.HeaderCheck2 = HeaderCheck2;
		model.HeaderCheck3 = HeaderCheck3;
		model.HeaderCheck4 = HeaderCheck4;
		model.HeaderCheck5 = HeaderCheck5;
		model.HeaderCheck6 = HeaderCheck6;
		model.HeaderCheck7 = HeaderCheck7;
		model.HeaderCheck8 = HeaderCheck8;
		model.HeaderCheck9 = HeaderCheck9;
		model.HeaderCheck10 = HeaderCheck10;
		model.HeaderCheck11 = HeaderCheck11;
		model.HeaderCheck12 = HeaderCheck12;
		model.HeaderCheck13 = HeaderCheck13;
		model.HeaderCheck14 = HeaderCheck14;
		model.HeaderCheck15 = HeaderCheck15;
		model.HeaderCheck16 = HeaderCheck16;
		model.HeaderCheck17 = HeaderCheck17;
		model.HeaderCheck18 = HeaderCheck18;
		model.HeaderCheck19 = HeaderCheck19;
		model.HeaderCheck20 = HeaderCheck20;
		model.FooterCheck1 = FooterCheck1;
		model.FooterCheck2 = FooterCheck2;
		model.FooterCheck3 = FooterCheck3;
		model.FooterCheck4 = FooterCheck4;
		model.FooterCheck5 = FooterCheck5;
		model.FooterCheck6 = FooterCheck6;
		model.FooterCheck7 = FooterCheck7;
		model.FooterCheck8 = FooterCheck8;
		model.FooterCheck9 = FooterCheck9;
		model.FooterCheck10 = FooterCheck10;
		model.FooterCheck11 = FooterCheck11;
		model.FooterCheck12 = FooterCheck12;
		model.FooterCheck13 = FooterCheck13;
		model.FooterCheck14 = FooterCheck14;
		model.FooterCheck15 = FooterCheck15;
		model.FooterCheck16 = FooterCheck16;
		model.FooterCheck17 = FooterCheck17;
		model.FooterCheck18 = FooterCheck18;
		model.FooterCheck19 = FooterCheck19;
		model.FooterCheck20 = FooterCheck20;
		model.Date1 = Date1;
		model.Date2 = Date2;
		model.Date3 = Date3;
		model.Date4 = Date4;
		model.Date5 = Date5;
		model.Format = Format;
		// The audit fields also come from this object. For example, if InsertedBy was absent from
		// the JSON, the "" default replaces the stored value.
		model.InsertedBy = InsertedBy;
		model.InsertedDateTime = InsertedDateTime;
		model.LastChangedBy = LastChangedBy;
		model.LastChangedDateTime = LastChangedDateTime;

		return model;
	}


	/// <summary>
	/// Returns a fixed label without any field values, so logging an instance does not show which
	/// record it holds.
	/// </summary>
	public override string ToString()
	{
		return "CMREPORTJsonModel";
	}

	/// <summary>
	/// Two instances with the same ReportID are equal even when every other field differs. Because
	/// the check uses is, an instance of a derived type can also compare equal.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || !(obj is CMREPORTJsonModel))
			return false;
		else
			return ((CMREPORTJsonModel)obj).ReportID == this.ReportID;
	}

	/// <summary>
	/// The hash is taken from ReportID alone, which keeps it consistent with Equals for use in
	/// hash-based collections.
	/// </summary>
	public override int GetHashCode()
	{
		return ReportID.GetHashCode();
	}


	/// <summary>
	/// A null list produces an empty list, never null, and the output keeps the input order. A null
	/// element produces a default-valued model, because the constructor accepts null.
	/// </summary>
	public static List<CMREPORTJsonModel> ToJsonModel(List<CMREPORT> models)
	{
		List<CMREPORTJsonModel> jsonModels = new List<CMREPORTJsonModel>();
		if (models != null)
		{
			foreach (var model in models)
			{
				jsonModels.Add(new CMREPORTJsonModel(model));
			}
		}
		return jsonModels;
	}
}//end of class
}//end of namespace
