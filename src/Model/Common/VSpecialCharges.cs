/*
 * Maps one row of the VSpecialCharges table to an object and moves it to and from SQL Server
 * through ADO.NET. Each column has a public property for the working value and a private field
 * holding the value last loaded. Get and Refresh fill both through Init, and callers change only
 * the properties. Save inserts when SCID is 0. Otherwise it builds an UPDATE from just the
 * properties that differ from their fields, guarded by the loaded LastChangedDateTime, and then
 * reloads the row so the two sets match again. ResetFromCached discards edits by copying the
 * fields back, and Delete clears the key so the object counts as new.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SCID is the identity key: zero means the object is not yet stored, and that value drives
    /// ExistsInDatabase, Equals and GetHashCode.
    /// </summary>
    public class VSpecialCharges : AbstractModel
    {
        /// <summary>
        /// Every catch block in the data methods writes its exception here before turning it into a
        /// result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(VSpecialCharges).FullName);

		//TABLE CONSTANTS
		public static readonly String TABLE = "VSpecialCharges";
		/// <summary>
		/// Column names for use by other code; the SQL text in this class spells the same names out
		/// literally, so renaming a column means changing both.
		/// </summary>
		public static readonly String CN_SCID = "SCID";
		public static readonly String CN_ProjectID = "ProjectID";
		public static readonly String CN_PlanID = "PlanID";
		public static readonly String CN_ProductCategoryID = "ProductCategoryID";
		public static readonly String CN_TakeoffID = "TakeoffID";
		/// <summary>
		/// The _SIZE values are the declared lengths passed with the matching VarChar parameters in
		/// Save; PC has no constant and is sent as Char with length 2.
		/// </summary>
		public static readonly String CN_Area = "Area"; public static readonly int AREA_SIZE = 50;
		public static readonly String CN_Description = "Description"; public static readonly int DESCRIPTION_SIZE = 30;
		public static readonly String CN_ZENLAVOProductID = "ZENLAVOProductID";
		public static readonly String CN_PrivateStyle = "PrivateStyle"; public static readonly int PRIVATESTYLE_SIZE = 80;
		public static readonly String CN_PC = "PC";
		public static readonly String CN_Cost = "Cost";
		public static readonly String CN_UseTax = "UseTax";
		public static readonly String CN_GP = "GP";
		public static readonly String CN_GrossSell = "GrossSell";
		public static readonly String CN_SalesTax = "SalesTax";
		public static readonly String CN_NetSell = "NetSell";
		public static readonly String CN_Type = "Type";
		public static readonly String CN_StdDdct = "StdDdct";
		public static readonly String CN_ChargePerPlan = "ChargePerPlan";
		public static readonly String CN_Qty = "Qty";
		public static readonly String CN_QtyType = "QtyType";
		public static readonly String CN_InsertedBy = "InsertedBy"; public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy"; public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The order of columns here is what Init's ordinals depend on: moving or adding one shifts
        /// every later index. The text ends with a space so callers can append a WHERE clause
        /// directly. WITH(NOLOCK) reads without shared locks, so a row being written elsewhere may
        /// be seen before it is committed.
        /// </summary>
        internal static String BASE_QUERY = "SELECT "+
				 "[VSpecialCharges].[SCID]," +
				 "[VSpecialCharges].[ProjectID]," +
				 "[VSpecialCharges].[PlanID]," +
				 "[VSpecialCharges].[ProductCategoryID]," +
				 "[VSpecialCharges].[TakeoffID]," +
				 "[VSpecialCharges].[Area]," +
				 "[VSpecialCharges].[Description]," +
				 "[VSpecialCharges].[ZENLAVOProductID]," +
				 "[VSpecialCharges].[PrivateStyle]," +
				 "[VSpecialCharges].[PC]," +
				 "[VSpecialCharges].[Cost]," +
				 "[VSpecialCharges].[UseTax]," +
				 "[VSpecialCharges].[GP]," +
				 "[VSpecialCharges].[GrossSell]," +
				 "[VSpecialCharges].[SalesTax]," +
				 "[VSpecialCharges].[NetSell]," +
				 "[VSpecialCharges].[Type]," +
				 "[VSpecialCharges].[StdDdct]," +
				 "[VSpecialCharges].[ChargePerPlan]," +
				 "[VSpecialCharges].[Qty]," +
				 "[VSpecialCharges].[QtyType]," +
				 "[VSpecialCharges].[InsertedBy]," +
				 "[VSpecialCharges].[InsertedDateTime]," +
				 "[VSpecialCharges].[LastChangedBy]," +
				 "[VSpecialCharges].[LastChangedDateTime] FROM [dbo].[VSpecialCharges] WITH(NOLOCK) ";

		/// <summary>
		/// Cached twins of the properties: the values last loaded from a row, copied in by the copy
		/// constructor, or the defaults. Save compares each property with its twin to pick the
		/// columns to update, and ResetFromCached copies them back.
		/// </summary>
		private int _sCID;
		private int _projectID;
		private int _planID;
		private int _productCategoryID;
		private int _takeoffID;
		private String _area;
		private String _description;
		private int _zenlaVoProductID;
		private String _privateStyle;
		private String _pC;
		private double _cost;
		private double _useTax;
		private double _gP;
		private double _grossSell;
		private double _salesTax;
		private double _netSell;
		private bool _type;
		private bool _stdDdct;
		private bool _chargePerPlan;
		private double _qty;
		private bool _qtyType;
		private String _insertedBy;
		/// <summary>
		/// A null date here maps to a database NULL, and a null LastChangedDateTime makes the
		/// update match with IS NULL.
		/// </summary>
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		
		//CONSTRUCTORS
		public VSpecialCharges() : base() 
		{
			// Property and field are set together, so a fresh object starts with no pending
			// differences; strings start empty rather than null.
			SCID = _sCID = 0; //INT
			ProjectID = _projectID = 0; //INT
			PlanID = _planID = 0; //INT
			ProductCategoryID = _productCategoryID = 0; //INT
			TakeoffID = _takeoffID = 0; //INT
			Area = _area = ""; //VARCHAR
			Description = _description = ""; //VARCHAR
			ZENLAVOProductID = _zenlaVoProductID = 0; //INT
			PrivateStyle = _privateStyle = ""; //VARCHAR
			PC = _pC = ""; //CHAR
			Cost = _cost = 0.0; //FLOAT
			UseTax = _useTax = 0.0; //FLOAT
			GP = _gP = 0.0; //FLOAT
			GrossSell = _grossSell = 0.0; //FLOAT
			SalesTax = _salesTax = 0.0; //FLOAT
			NetSell = _netSell = 0.0; //FLOAT
			Type = _type = false; //BIT
			StdDdct = _stdDdct = false; //BIT
			ChargePerPlan = _chargePerPlan = false; //BIT
			Qty = _qty = 0.0; //FLOAT
			QtyType = _qtyType = false; //BIT
			InsertedBy = _insertedBy = ""; //VARCHAR
			InsertedDateTime = _insertedDateTime = null; //DATETIME
			LastChangedBy = _lastChangedBy = ""; //VARCHAR
			LastChangedDateTime = _lastChangedDateTime = null; //DATETIME
			
			// The other constructors chain through this one, so AddOnInit(true) runs for every new
			// instance; they add a second call with false once data has been loaded.
			AddOnInit(true);
		}
		/// <summary>
		/// With clearPrimaryKey left at true the copy keeps SCID 0, so ExistsInDatabase is false
		/// and Save inserts it as a new row; pass false to get an object that updates the same row.
		/// A null source yields a default object.
		/// </summary>
		public VSpecialCharges(VSpecialCharges vspecialcharges, bool clearPrimaryKey = true) : this()
		{
			if (vspecialcharges != null)
			{
				// The do/while(false) runs its body exactly once, so together with the if the key
				// is copied only when clearPrimaryKey is false.
				if (!clearPrimaryKey) do { SCID = _sCID = vspecialcharges.SCID; } while (false);
				// Property and field both take the source's current property, so the copy starts
				// with no pending edits even if the source had some; the audit values are copied
				// too.
				ProjectID = _projectID = vspecialcharges.ProjectID;
				PlanID = _planID = vspecialcharges.PlanID;
				ProductCategoryID = _productCategoryID = vspecialcharges.ProductCategoryID;
				TakeoffID = _takeoffID = vspecialcharges.TakeoffID;
				Area = _area = vspecialcharges.Area;
				Description = _description = vspecialcharges.Description;
				ZENLAVOProductID = _zenlaVoProductID = vspecialcharges.ZENLAVOProductID;
				PrivateStyle = _privateStyle = vspecialcharges.PrivateStyle;
				PC = _pC = vspecialcharges.PC;
				Cost = _cost = vspecialcharges.Cost;
				UseTax = _useTax = vspecialcharges.UseTax;
				GP = _gP = vspecialcharges.GP;
				GrossSell = _grossSell = vspecialcharges.GrossSell;
				SalesTax = _salesTax = vspecialcharges.SalesTax;
				NetSell = _netSell = vspecialcharges.NetSell;
				Type = _type = vspecialcharges.Type;
				StdDdct = _stdDdct = vspecialcharges.StdDdct;
				ChargePerPlan = _chargePerPlan = vspecialcharges.ChargePerPlan;
				Qty = _qty = vspecialcharges.Qty;
				QtyType = _qtyType = vspecialcharges.QtyType;
				InsertedBy = _insertedBy = vspecialcharges.InsertedBy;
				InsertedDateTime = _insertedDateTime = vspecialcharges.InsertedDateTime;
				LastChangedBy = _lastChangedBy = vspecialcharges.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = vspecialcharges.LastChangedDateTime;

				// Runs only when a source was given; a null source leaves just the AddOnInit(true)
				// from the default constructor.
				AddOnInit(false);
			}
		}
		/// <summary>
		/// Expects the reader to have been advanced onto a row by Read; both Get overloads build
		/// objects this way.
		/// </summary>
		internal VSpecialCharges(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}



		/// <summary>
		/// Loads the current row into both properties and cached fields, which clears any pending
		/// edits. Ordinals must follow BASE_QUERY's column order. The bit columns are read as
		/// booleans.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SCID = _sCID = rs.GetInt32(0);
			ProjectID = _projectID = rs.GetInt32(1);
			PlanID = _planID = rs.GetInt32(2);
			ProductCategoryID = _productCategoryID = rs.GetInt32(3);
			TakeoffID = _takeoffID = rs.GetInt32(4);
			// SqlDataReader.GetString throws on a database NULL, so these text columns are
			// expected to hold values; each one passes through Utilities.EvalStringIgnoreTab
			// before it is stored.
			Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(7);
			PrivateStyle = _privateStyle = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			PC = _pC = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Cost = _cost = rs.GetDouble(10);
			UseTax = _useTax = rs.GetDouble(11);
			GP = _gP = rs.GetDouble(12);
			GrossSell = _grossSell = rs.GetDouble(13);
			SalesTax = _salesTax = rs.GetDouble(14);
			NetSell = _netSell = rs.GetDouble(15);
			Type = _type = rs.GetBoolean(16);
			StdDdct = _stdDdct = rs.GetBoolean(17);
			ChargePerPlan = _chargePerPlan = rs.GetBoolean(18);
			Qty = _qty = rs.GetDouble(19);
			QtyType = _qtyType = rs.GetBoolean(20);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			// The date columns use SqlHelper.GetNullableDate instead of GetDateTime, since their
			// targets are DateTime? and may be null.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 22);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 24);
		}

        /// <summary>
        /// Copies another object's working values into the properties only and leaves the cached
        /// fields alone. A later Save therefore sends every merged value that differs from what was
        /// loaded, and ResetFromCached can still undo the merge. SCID is not taken, so the merge
        /// applies to this object's row. LastChangedDateTime is overwritten too, and Save's
        /// concurrency check uses that property, so merging changes which stored version the update
        /// expects.
        /// </summary>
        public void Merge(VSpecialCharges vspecialcharges)
        {
            if (vspecialcharges != null)
            {
				ProjectID = vspecialcharges.ProjectID;
				PlanID = vspecialcharges.PlanID;
				ProductCategoryID = vspecialcharges.ProductCategoryID;
				TakeoffID = vspecialcharges.TakeoffID;
				Area = vspecialcharges.Area;
				Description = vspecialcharges.Description;
				ZENLAVOProductID = vspecialcharges.ZENLAVOProductID;
				PrivateStyle = vspecialcharges.PrivateStyle;
				PC = vspecialcharges.PC;
				Cost = vspecialcharges.Cost;
				UseTax = vspecialcharges.UseTax;
				GP = vspecialcharges.GP;
				GrossSell = vspecialcharges.GrossSell;
				SalesTax = vspecialcharges.SalesTax;
				NetSell = vspecialcharges.NetSell;
				Type = vspecialcharges.Type;
				StdDdct = vspecialcharges.StdDdct;
				ChargePerPlan = vspecialcharges.ChargePerPlan;
				Qty = vspecialcharges.Qty;
				QtyType = vspecialcharges.QtyType;
				InsertedBy = vspecialcharges.InsertedBy;
				InsertedDateTime = vspecialcharges.InsertedDateTime;
				LastChangedBy = vspecialcharges.LastChangedBy;
				LastChangedDateTime = vspecialcharges.LastChangedDateTime;
            }
			// Runs even when the argument is null.
			AddOnInit(false);
        }

		/// <summary>
		/// Settable only inside the assembly: the reader constructor and Refresh load it, Save
		/// assigns it from the insert identity and Delete resets it to 0.
		/// </summary>
		public int SCID { get; internal set; }
		public int ProjectID { get; set; }
		public int PlanID { get; set; }
		public int ProductCategoryID { get; set; }
		public int TakeoffID { get; set; }
		public String Area { get; set; }
		public String Description { get; set; }
		public int ZENLAVOProductID { get; set; }
		public String PrivateStyle { get; set; }
		public String PC { get; set; }
		public double Cost { get; set; }
		public double UseTax { get; set; }
		public double GP { get; set; }
		public double GrossSell { get; set; }
		public double SalesTax { get; set; }
		public double NetSell { get; set; }
		public bool Type { get; set; }
		public bool StdDdct { get; set; }
		public bool ChargePerPlan { get; set; }
		public double Qty { get; set; }
		public bool QtyType { get; set; }
		/// <summary>
		/// Save never writes the four audit properties in its INSERT or UPDATE. They change only
		/// when a row is loaded, copied, merged or reset, so values set on them do not reach the
		/// database.
		/// </summary>
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		

		//VALIDATION SUPPORT
		public override bool ExistsInDatabase { get { return SCID != 0; } }
		/// <summary>
		/// Only an SCID of exactly 0 counts as new; any other value, negative included, is treated
		/// as an existing row.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		/// <summary>
		/// The key as text, so an unsaved object reports "0".
		/// </summary>
		public override string DefaultFriendlyIdentity { get { return SCID.ToString(); } }
		public override string DefaultFriendlyName { get { return TABLE; } }

		//SAVE IMPLEMENTATION
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Control runs PreSave, optional validation, the SQL statement, Refresh on success,
			// then PostSave. If the response reports an error after PreSave and validation,
			// nothing is written and PostSave is skipped.
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// The path is chosen only by SCID: nonzero updates, zero inserts.
					if (ExistsInDatabase) // Update
					{
						// PreSave receives the response before validation runs, so anything it
						// records counts toward IsError below.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// isFirst decides whether a comma goes before the next assignment;
							// changes records whether any column differed at all.
							bool isFirst = true;
							bool changes = false;

							// Example: if only Cost and Qty differ from their cached values, the
							// finished text is UPDATE [dbo].[VSpecialCharges] SET
							// [Cost]=@Cost,[Qty]=@Qty WHERE [SCID]=@SCID AND
							// [LastChangedDateTime]=@LastChangedDateTime, with IS NULL in place of
							// the last parameter when no date was loaded.
							cmd.CommandText = "UPDATE [dbo].[VSpecialCharges] SET ";
							if (ProjectID != _projectID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[ProjectID]=@ProjectID";
								SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
								changes = true;
								isFirst = false;
							}
							if (PlanID != _planID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[PlanID]=@PlanID";
								SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
								changes = true;
								isFirst = false;
							}
							if (ProductCategoryID != _productCategoryID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[ProductCategoryID]=@ProductCategoryID";
								SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID);
								changes = true;
								isFirst = false;
							}
							if (TakeoffID != _takeoffID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[TakeoffID]=@TakeoffID";
								SqlHelper.AddWithValue(cmd, "@TakeoffID", TakeoffID);
								changes = true;
								isFirst = false;
							}
							if (Area != _area)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
								changes = true;
								isFirst = false;
							}
							if (Description != _description)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
								changes = true;
								isFirst = false;
							}
							if (ZENLAVOProductID != _zenlaVoProductID)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
								changes = true;
								isFirst = false;
							}
							if (PrivateStyle != _privateStyle)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
								SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, PrivateStyle));
								changes = true;
								isFirst = false;
							}
							if (PC != _pC)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[PC]=@PC";
								// PC is sent as a fixed-length Char of 2 rather than VarChar.
								SqlHelper.AddWithValue(cmd, "@PC", SqlDbType.Char, 2, EvalSqlString(false, true, PC));
								changes = true;
								isFirst = false;
							}
							// Doubles are compared exactly, so any difference at all, even in the
							// last bit, adds the column.
							if (Cost != _cost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[Cost]=@Cost";
								SqlHelper.AddWithValue(cmd, "@Cost", Cost);
								changes = true;
								isFirst = false;
							}
							if (UseTax != _useTax)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[UseTax]=@UseTax";
								SqlHelper.AddWithValue(cmd, "@UseTax", UseTax);
								changes = true;
								isFirst = false;
							}
							if (GP != _gP)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[GP]=@GP";
								SqlHelper.AddWithValue(cmd, "@GP", GP);
								changes = true;
								isFirst = false;
							}
							if (GrossSell != _grossSell)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[GrossSell]=@GrossSell";
								SqlHelper.AddWithValue(cmd, "@GrossSell", GrossSell);
								changes = true;
								isFirst = false;
							}
							if (SalesTax != _salesTax)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[SalesTax]=@SalesTax";
								SqlHelper.AddWithValue(cmd, "@SalesTax", SalesTax);
								changes = true;
								isFirst = false;
							}
							if (NetSell != _netSell)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[NetSell]=@NetSell";
								SqlHelper.AddWithValue(cmd, "@NetSell", NetSell);
								changes = true;
								isFirst = false;
							}
							if (Type != _type)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(cmd, "@Type", Type);
								changes = true;
								isFirst = false;
							}
							if (StdDdct != _stdDdct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[StdDdct]=@StdDdct";
								SqlHelper.AddWithValue(cmd, "@StdDdct", StdDdct);
								changes = true;
								isFirst = false;
							}
							if (ChargePerPlan != _chargePerPlan)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[ChargePerPlan]=@ChargePerPlan";
								SqlHelper.AddWithValue(cmd, "@ChargePerPlan", ChargePerPlan);
								changes = true;
								isFirst = false;
							}
							if (Qty != _qty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(cmd, "@Qty", Qty);
								changes = true;
								isFirst = false;
							}
							if (QtyType != _qtyType)
							{
								cmd.CommandText += (isFirst ? "" : ",") + "[QtyType]=@QtyType";
								SqlHelper.AddWithValue(cmd, "@QtyType", QtyType);
								changes = true;
								isFirst = false;
							}
							// The key parameter is added on every update path, but the command
							// only executes below when changes is true.
							cmd.CommandText += " WHERE [SCID]=@SCID ";
							SqlHelper.AddWithValue(cmd, "@SCID", SCID);
							// The loaded LastChangedDateTime acts as a version check: if the
							// stored date no longer equals it, no row matches the WHERE clause and
							// nothing is written. The property is used here, not the cached field.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no differing columns nothing is sent and Refresh is not called,
							// but PostSave still runs.
							if (changes)
							{
								SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", updateResult);
								if (!updateResult.IsError)
								{
									// Reloading copies the stored row into both properties and
									// fields, so the next Save starts with no differences.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else // Insert
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// The key and the four audit columns are not listed; SCID comes back
							// as the identity value.
							cmd.CommandText = "INSERT INTO [dbo].[VSpecialCharges] ([ProjectID],[PlanID],[ProductCategoryID],[TakeoffID],[Area],[Description],[ZENLAVOProductID],[PrivateStyle],[PC],[Cost],[UseTax],[GP],[GrossSell],[SalesTax],[NetSell],[Type],[StdDdct],[ChargePerPlan],[Qty],[QtyType]) "+
								"VALUES (@ProjectID,@PlanID,@ProductCategoryID,@TakeoffID,@Area,@Description,@ZENLAVOProductID,@PrivateStyle,@PC,@Cost,@UseTax,@GP,@GrossSell,@SalesTax,@NetSell,@Type,@StdDdct,@ChargePerPlan,@Qty,@QtyType)";
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
							SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
							SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID);
							SqlHelper.AddWithValue(cmd, "@TakeoffID", TakeoffID);
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
							SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
							SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, PrivateStyle));
							SqlHelper.AddWithValue(cmd, "@PC", SqlDbType.Char, 2, EvalSqlString(false, true, PC));
							SqlHelper.AddWithValue(cmd, "@Cost", Cost);
							SqlHelper.AddWithValue(cmd, "@UseTax", UseTax);
							SqlHelper.AddWithValue(cmd, "@GP", GP);
							SqlHelper.AddWithValue(cmd, "@GrossSell", GrossSell);
							SqlHelper.AddWithValue(cmd, "@SalesTax", SalesTax);
							SqlHelper.AddWithValue(cmd, "@NetSell", NetSell);
							SqlHelper.AddWithValue(cmd, "@Type", Type);
							SqlHelper.AddWithValue(cmd, "@StdDdct", StdDdct);
							SqlHelper.AddWithValue(cmd, "@ChargePerPlan", ChargePerPlan);
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							SqlHelper.AddWithValue(cmd, "@QtyType", QtyType);

							SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", insertResult);
							if (!insertResult.IsError)
							{
								// SCID must be set before Refresh, because Refresh selects by SCID
								// and with 0 it would find no row.
								SCID = insertResult.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// The response is created inside the try; if the exception came before that,
				// one is created here to carry it.
				LOG.Error(e);
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}
			return response;
		}

		/** Refreshes the model from the database */
		public override bool Refresh()
		{
			// Returns true only when a row with the current SCID was found and loaded. A missing
			// row returns false with the object untouched, and an exception is logged and also
			// gives false.
			bool success = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SCID]=@SCID";
					SqlHelper.AddWithValue(cmd, "@SCID", SCID);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				success = false;
			}
			return success;
		}

		/** Loads a model from the database given its key. */
		public static VSpecialCharges Get(int SCID)
		{
			// Returns null both when no row has the key and when the query fails, so the result
			// alone cannot tell the two apart.
			VSpecialCharges vspecialcharges = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SCID]=@SCID";
					SqlHelper.AddWithValue(cmd, "@SCID", SCID);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							vspecialcharges = new VSpecialCharges(rs);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				vspecialcharges = null;
			}
			return vspecialcharges;
		}

		/** Loads a list of models from the database given a list of keys. */
		public static List<VSpecialCharges> Get(List<int> SCID)
		{
			// AddSqlInClause appends the SCID condition after the "WHERE " already in the text. On
			// any exception the partly filled list is replaced by an empty one, so a failure looks
			// like no matches. With no ORDER BY, rows come back in whatever order the server
			// returns.
			List<VSpecialCharges> list = new List<VSpecialCharges>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SCID]", SCID, false, false); 
					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new VSpecialCharges(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<VSpecialCharges>();
			}
			return list;
		}

		/** Resets the data in this model back to its original state when it was
			read from the database. Any changes pending to the database (a call to
			save) are removed. */
		public void ResetFromCached()
		{
			// Undoes direct edits and Merge alike. A constructor, Refresh or Save that loaded the
			// row has already moved the cache forward, so only changes made since then are undone,
			// the key included.
			SCID = _sCID;
			ProjectID = _projectID;
			PlanID = _planID;
			ProductCategoryID = _productCategoryID;
			TakeoffID = _takeoffID;
            Area = _area;
			Description = _description;
			ZENLAVOProductID = _zenlaVoProductID;
			PrivateStyle = _privateStyle;
			PC = _pC;
			Cost = _cost;
			UseTax = _useTax;
			GP = _gP;
			GrossSell = _grossSell;
			SalesTax = _salesTax;
			NetSell = _netSell;
			Type = _type;
			StdDdct = _stdDdct;
			ChargePerPlan = _chargePerPlan;
			Qty = _qty;
			QtyType = _qtyType;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save there is no PreSave step; the statement runs only when validation, if any,
		/// leaves no error. PostDelete is called whatever the delete result, before the local state
		/// is cleared.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = 
				new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[VSpecialCharges] WHERE [SCID]=@SCID";
						SqlHelper.AddWithValue(cmd, "@SCID", SCID);
						SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", deleteResult);
						PostDelete(response);
						if (!deleteResult.IsError)
						{
							// On success the key and audit values are cleared in both property and
							// field, so ExistsInDatabase turns false and a later Save would insert
							// the remaining data as a new row.
							SCID = _sCID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} 
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult("Delete", e);
			}
			return response;
		}

		public override String ToString()
		{
			// Returns the fixed table name, not any row data.
			return "VSpecialCharges";
		}

		public override bool Equals(object obj)
		{
		  	// Identity is SCID alone, so two unsaved objects (both 0) are equal, and any two
		  	// objects loaded for the same row are equal whatever their other values.
		  	return obj != null && (obj is VSpecialCharges) && ((VSpecialCharges)obj).SCID == SCID;
		}

		public override int GetHashCode()
		{
			// Follows Equals. Because SCID changes on insert and on delete, the hash changes too,
			// so an object should not stay in a hash-based collection across those calls.
			return SCID.GetHashCode();
		}
    }
}
