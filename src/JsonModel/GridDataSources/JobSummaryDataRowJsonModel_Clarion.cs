/*
 * Flattens a JobSummaryDataRow into a row that Json.NET can serialize, holding strings and integer
 * dates. The public constructor first runs the private parameterless one, so every string starts
 * empty and every integer starts at zero. It then overwrites the data fields from the source row,
 * putting fixed placeholder text where the crew or the primary quantity is missing. Neither shown
 * constructor sets the header or page-break fields, so they stay empty. A null source row gives an
 * instance with only those defaults rather than an exception.
 */
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;

namespace Zenlavo.JsonModel.GridDataSources
{
	public class JobSummaryDataRowJsonModel_Clarion
	{
		[JsonProperty] public String StoreHeader { get; set; }
		[JsonProperty] public String DepotHeader { get; set; }
		[JsonProperty] public String CrewHeader { get; set; }
		[JsonProperty] public String JobTypeHeader { get; set; }
		[JsonProperty] public String CustomerHeader { get; set; }
		[JsonProperty] public String SalespersonHeader { get; set; }
		[JsonProperty] public String DateHeader { get; set; }
		[JsonProperty] public String PageBreak { get; set; }

		[JsonProperty] public String Store { get; set; }
		[JsonProperty] public String Depot { get; set; }
		[JsonProperty] public String Crew { get; set; }
		[JsonProperty] public String PrimaryJobType { get; set; }
		[JsonProperty] public String Warehouse { get; set; }
		[JsonProperty] public String Customer { get; set; }
		[JsonProperty] public String Salesperson { get; set; }
		[JsonProperty] public int JobID { get; set; }
		[JsonProperty] public String InvNum { get; set; }
		[JsonProperty] public String JobNumber { get; set; }
		[JsonProperty] public String ShipToName { get; set; }
		[JsonProperty] public String ShipToAddress { get; set; }
		[JsonProperty] public String ShipToCity { get; set; }
		[JsonProperty] public int SchDate { get; set; }
		[JsonProperty] public String DateDOW { get; set; }
		[JsonProperty] public String Note { get; set; }
		[JsonProperty] public String Status { get; set; }
		[JsonProperty] public String Qty { get; set; }
		[JsonProperty] public int StartDate { get; set; }
		[JsonProperty] public int EndDate { get; set; }
		[JsonProperty] public String TimeSlot { get; set; }
		[JsonProperty] public String LineStyle { get; set; }
		[JsonProperty] public String LineStatus { get; set; }
		[JsonProperty] public String Contacts { get; set; }
		[JsonProperty] public String TrackA { get; set; }
		[JsonProperty] public String TrackB { get; set; }
		
		/// <summary>
		/// Json.NET uses this when deserializing, and the public constructor chains to it.
		/// Properties that are absent from the JSON, or not copied from a row, therefore end up as
		/// empty strings or zero rather than null.
		/// </summary>
		[JsonConstructor] private JobSummaryDataRowJsonModel_Clarion()
		{
			StoreHeader = "";
			DepotHeader = "";
			CrewHeader = "";
			JobTypeHeader = "";
			CustomerHeader = "";
			SalespersonHeader = "";
			DateHeader = "";
			PageBreak = "";

			Store = "";
			Depot = "";
			Crew = "";
			PrimaryJobType = "";
			Warehouse = "";
			Customer = "";
			Salesperson = "";
			JobID = 0;
			InvNum = "";
			JobNumber = "";
			ShipToName = "";
			ShipToAddress = "";
			ShipToCity = "";
			SchDate = 0;
			DateDOW = "";
			Note = "";
			Status = "";
			Qty = "";
			StartDate = 0;
			EndDate = 0;
			TimeSlot = "";
			LineStyle = "";
			LineStatus = "";
			Contacts = "";
			TrackA = "";
			TrackB = "";		}

		/// <summary>
		/// The ": this()" call puts the defaults in place before any copying. With a null dataRow
		/// those defaults are all that remain.
		/// </summary>
		public JobSummaryDataRowJsonModel_Clarion(JobSummaryDataRow dataRow) : this()
		{
			if (dataRow != null)
			{
				Store = dataRow.StoreName;
				Depot = dataRow.DepotName;
				// A null, empty or whitespace-only crew name is replaced by placeholder text, and
				// the leading space is part of the stored value.
				if (!string.IsNullOrWhiteSpace(dataRow.PrimaryCrewName))
				{
					Crew = dataRow.PrimaryCrewName;
				}
				else
				{
					Crew = " NO CREW ASSIGNED";
				}
				Warehouse = dataRow.WarehousePrep;
				Customer = dataRow.CustomerName;
				Salesperson = dataRow.Salesperson;
				JobID = dataRow.JobID;
				InvNum = dataRow.InvoiceNumber;
				JobNumber = dataRow.JobNumber;
				ShipToName = dataRow.JobName;
				ShipToAddress = dataRow.JobAddress1;
				// The second address line is appended after a slash only when it has visible
				// content. For example, "12 Main St" and "Unit 4" give "12 Main St/Unit 4".
				if (!string.IsNullOrWhiteSpace(dataRow.JobAddress2))
				{
					ShipToAddress += "/" + dataRow.JobAddress2;
				}
				// City, state and zip are joined with single spaces and no checks, so an empty
				// state leaves two spaces between city and zip.
				ShipToCity = dataRow.JobCity + " " + dataRow.JobState + " " + dataRow.JobZip;
				// Dates are stored as integers through ToClarionInt, the same conversion used for
				// the start and end dates below.
				SchDate = dataRow.InstallDate.ToClarionInt();
				DateDOW = dataRow.DayofWeek;
				Note = dataRow.Note;
				Status = dataRow.JobStatus;

				//fill quantity
				if (dataRow.PrimaryQty > 0.0)
				{
					// Only a strictly positive quantity is shown; zero or a negative value sets
					// both PrimaryJobType and Qty to placeholder text. PrimaryMaterialType and
					// PrimaryUnitCode must be non-null on this path because Trim is called on
					// them. For example, type "CARPET ", quantity 12.5 and unit "SY " give "CARPET
					// 12.5 SY".
					PrimaryJobType = dataRow.PrimaryMaterialType;
					Qty = PrimaryJobType.Trim() + " " + MathHelper.Round(dataRow.PrimaryQty, 2).ToString() + " " + dataRow.PrimaryUnitCode.Trim();
				}
				else
				{
					PrimaryJobType = "NO PRIMARY QTY";
					Qty = "NO PRIMARY QTY";
				}
				
				StartDate = dataRow.JobStartDate.ToClarionInt();
				EndDate = dataRow.JobCompleteDate.ToClarionInt();
				TimeSlot = dataRow.TimeSlot;
				LineStyle = dataRow.PrimaryStyle;
				// The exact text "TEMPORARY LINE" passes through unchanged. Any other value is
				// mapped by OrderLineStatusMethods.DBStringToDisplayString.
				if (dataRow.PrimaryLineStatus == "TEMPORARY LINE")
				{
					LineStatus = dataRow.PrimaryLineStatus;
				}
				else
				{
					LineStatus = OrderLineStatusMethods.DBStringToDisplayString(dataRow.PrimaryLineStatus); 
				}
				Contacts = "";
				TrackA = dataRow.Track1Description;
				TrackB = dataRow.Track2Description;
			}	
		}

		public JobSummaryDataRow GetModel()
		{
			return new JobSummaryDataRow();
		}
	}
}
