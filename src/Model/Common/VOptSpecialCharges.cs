/*
 * Maps one row of the dbo.VOptSpecialCharges table to an object and loads, inserts, updates and
 * deletes that row through parameterized SQL commands. Each column has a public property and a
 * private underscore field. The fields hold the values last read from or written to the database,
 * and the properties hold the current, possibly edited values. Save compares each property with
 * its field to build an UPDATE of only the changed columns, or runs an INSERT when SCID is 0;
 * after a successful write, Refresh reloads the row through Init, which resets both fields and
 * properties to the stored values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using NLog;


using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class VOptSpecialCharges : AbstractModel
	{
		/// <summary>
		/// Used only in the catch blocks of Save, Refresh, Get and Delete, which log the exception
		/// instead of rethrowing it.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptSpecialCharges).FullName);
		
		/// <summary>
		/// DefaultFriendlyName returns this value; the SQL strings in this class spell the table
		/// name out themselves, so renaming the table means editing those strings too.
		/// </summary>
		public static readonly string TABLE = "VOptSpecialCharges";


		/// <summary>
		/// Column-name constants; the SQL below writes column names literally and does not read
		/// these.
		/// </summary>
		public static readonly string CN_SCID = "SCID";
		public static readonly string CN_ProjectID = "ProjectID";
		public static readonly string CN_PlanID = "PlanID";
		public static readonly string CN_OptionCategoryID = "OptionCategoryID";
		public static readonly string CN_ItemID = "ItemID";
		public static readonly string CN_Option = "Option";
		/// <summary>
		/// The *_SIZE values are passed as the parameter length for the VarChar columns in both the
		/// UPDATE and INSERT paths of Save.
		/// </summary>
		public static readonly int OPTION_SIZE = 50;

		public static readonly string CN_Item = "Item";
		public static readonly int ITEM_SIZE = 50;

		public static readonly string CN_Description = "Description";
		public static readonly int DESCRIPTION_SIZE = 30;

		public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";
		public static readonly string CN_PrivateStyle = "PrivateStyle";
		public static readonly int PRIVATESTYLE_SIZE = 80;

		public static readonly string CN_PC = "PC";
		public static readonly string CN_Cost = "Cost";
		public static readonly string CN_UseTax = "UseTax";
		public static readonly string CN_GP = "GP";
		public static readonly string CN_GrossSell = "GrossSell";
		public static readonly string CN_SalesTax = "SalesTax";
		public static readonly string CN_NetSell = "NetSell";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_StdDdct = "StdDdct";
		public static readonly string CN_ChargePerPlan = "ChargePerPlan";
		public static readonly string CN_Qty = "Qty";
		public static readonly string CN_QtyType = "QtyType";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Init reads columns by position 0 to 25, so this SELECT list must keep exactly this
		/// order; Refresh and both Get methods append a WHERE clause directly after the trailing
		/// space.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [VOptSpecialCharges].[SCID],[VOptSpecialCharges].[ProjectID],[VOptSpecialCharges].[PlanID],[VOptSpecialCharges].[OptionCategoryID],[VOptSpecialCharges].[ItemID],[VOptSpecialCharges].[Option],[VOptSpecialCharges].[Item],[VOptSpecialCharges].[Description],[VOptSpecialCharges].[ZENLAVOProductID],[VOptSpecialCharges].[PrivateStyle],[VOptSpecialCharges].[PC],[VOptSpecialCharges].[Cost],[VOptSpecialCharges].[UseTax],[VOptSpecialCharges].[GP],[VOptSpecialCharges].[GrossSell],[VOptSpecialCharges].[SalesTax],[VOptSpecialCharges].[NetSell],[VOptSpecialCharges].[Type],[VOptSpecialCharges].[StdDdct],[VOptSpecialCharges].[ChargePerPlan],[VOptSpecialCharges].[Qty],[VOptSpecialCharges].[QtyType],[VOptSpecialCharges].[InsertedBy],[VOptSpecialCharges].[InsertedDateTime],[VOptSpecialCharges].[LastChangedBy],[VOptSpecialCharges].[LastChangedDateTime] FROM [dbo].[VOptSpecialCharges] WITH(NOLOCK) ";

		/// <summary>
		/// These fields are the baseline of the last load or save: Save writes a column only when
		/// its property differs from its field, and ResetFromCached copies the fields back into the
		/// properties.
		/// </summary>
		private int _sCID;
		private int _projectID;
		private int _planID;
		private int _optionCategoryID;
		private int _itemID;
		private string _option;
		private string _item;
		private string _description;
		private int _zenlaVoProductID;
		private string _privateStyle;
		private string _pC;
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
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		 /// <summary>
		 /// Sets SCID to 0, so ExistsInDatabase is false and the first Save inserts; strings start
		 /// as "" and the two audit dates as null.
		 /// </summary>
		 public VOptSpecialCharges()
		 {
		 	SCID = _sCID = 0;
		 	ProjectID = _projectID = 0;
		 	PlanID = _planID = 0;
		 	OptionCategoryID = _optionCategoryID = 0;
		 	ItemID = _itemID = 0;
		 	Option = _option = "";
		 	Item = _item = "";
		 	Description = _description = "";
		 	ZENLAVOProductID = _zenlaVoProductID = 0;
		 	PrivateStyle = _privateStyle = "";
		 	PC = _pC = "";
		 	Cost = _cost = 0;
		 	UseTax = _useTax = 0;
		 	GP = _gP = 0;
		 	GrossSell = _grossSell = 0;
		 	SalesTax = _salesTax = 0;
		 	NetSell = _netSell = 0;
		 	Type = _type = false;
		 	StdDdct = _stdDdct = false;
		 	ChargePerPlan = _chargePerPlan = false;
		 	Qty = _qty = 0;
		 	QtyType = _qtyType = false;
		 	InsertedBy = _insertedBy = "";
		 	InsertedDateTime = _insertedDateTime = null;
		 	LastChangedBy = _lastChangedBy = "";
		 	LastChangedDateTime = _lastChangedDateTime = null;

			// This constructor passes true to AddOnInit; the copy constructor, the reader
			// constructor and Merge pass false after their own work.
			AddOnInit(true);
		}

		// Copy Constructor
		public VOptSpecialCharges(VOptSpecialCharges voptspecialcharges, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults set by this() and skips the AddOnInit(false) call.
			if (voptspecialcharges != null)
			{
				// With the default clearPrimaryKey of true the copy keeps SCID 0, so its Save
				// inserts a new row; with false it keeps the source key, and because the fields
				// are copied as well, its Save updates only columns edited after the copy, guarded
				// by the copied LastChangedDateTime.
				if(!clearPrimaryKey)
				{
					SCID = _sCID = voptspecialcharges.SCID; 
				}
				ProjectID = _projectID = voptspecialcharges.ProjectID;
				PlanID = _planID = voptspecialcharges.PlanID;
				OptionCategoryID = _optionCategoryID = voptspecialcharges.OptionCategoryID;
				ItemID = _itemID = voptspecialcharges.ItemID;
				Option = _option = voptspecialcharges.Option;
				Item = _item = voptspecialcharges.Item;
				Description = _description = voptspecialcharges.Description;
				ZENLAVOProductID = _zenlaVoProductID = voptspecialcharges.ZENLAVOProductID;
				PrivateStyle = _privateStyle = voptspecialcharges.PrivateStyle;
				PC = _pC = voptspecialcharges.PC;
				Cost = _cost = voptspecialcharges.Cost;
				UseTax = _useTax = voptspecialcharges.UseTax;
				GP = _gP = voptspecialcharges.GP;
				GrossSell = _grossSell = voptspecialcharges.GrossSell;
				SalesTax = _salesTax = voptspecialcharges.SalesTax;
				NetSell = _netSell = voptspecialcharges.NetSell;
				Type = _type = voptspecialcharges.Type;
				StdDdct = _stdDdct = voptspecialcharges.StdDdct;
				ChargePerPlan = _chargePerPlan = voptspecialcharges.ChargePerPlan;
				Qty = _qty = voptspecialcharges.Qty;
				QtyType = _qtyType = voptspecialcharges.QtyType;
				InsertedBy = _insertedBy = voptspecialcharges.InsertedBy;
				InsertedDateTime = _insertedDateTime = voptspecialcharges.InsertedDateTime;
				LastChangedBy = _lastChangedBy = voptspecialcharges.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = voptspecialcharges.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		// Constructor which sets all properties from a data reader
		internal VOptSpecialCharges(SqlDataReader rs) : this()
		{	
			// The reader must already be on a row whose columns follow BASE_QUERY's order; this()
			// has already called AddOnInit(true) before this line.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Sets field and property together, so the row just read becomes the new baseline for
		/// change detection. Every column except 23 and 25 is read with a non-nullable typed
		/// getter, so those columns must hold values rather than NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SCID = _sCID = rs.GetInt32(0);
			ProjectID = _projectID = rs.GetInt32(1);
			PlanID = _planID = rs.GetInt32(2);
			OptionCategoryID = _optionCategoryID = rs.GetInt32(3);
			ItemID = _itemID = rs.GetInt32(4);
			// Each string column passes through Utilities.EvalStringIgnoreTab before it is stored.
			Option = _option = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Item = _item = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(8);
			PrivateStyle = _privateStyle = Utilities.EvalStringIgnoreTab(rs.GetString(9));
		    PC = _pC = Utilities.EvalStringIgnoreTab(rs.GetString(10));
		    Cost = _cost = rs.GetDouble(11);
		    UseTax = _useTax = rs.GetDouble(12);
		    GP = _gP = rs.GetDouble(13);
		    GrossSell = _grossSell = rs.GetDouble(14);
		    SalesTax = _salesTax = rs.GetDouble(15);
		    NetSell = _netSell = rs.GetDouble(16);
		    // These four columns are read as single bytes and turned into bool through
		    // Utilities.ConvertType<bool>; Save binds them from the bool properties.
		    Type = _type = Utilities.ConvertType<bool>(rs.GetByte(17));
		    StdDdct = _stdDdct = Utilities.ConvertType<bool>(rs.GetByte(18));
		    ChargePerPlan = _chargePerPlan = Utilities.ConvertType<bool>(rs.GetByte(19));
		    Qty = _qty = rs.GetDouble(20);
		    QtyType = _qtyType = Utilities.ConvertType<bool>(rs.GetByte(21));
		    InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
		    // The audit dates go through SqlHelper.GetNullableDate, which is why their properties
		    // are DateTime? and Save can test LastChangedDateTime for null.
		    InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,23);
		    LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
		    LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,25);
		}
		
		/// <summary>
		/// Copies every property except SCID but leaves the cached fields untouched, so on an
		/// existing row the merged values count as pending edits: the next Save writes each one
		/// that differs from what was loaded. The merged LastChangedDateTime also replaces the
		/// value Save uses in its WHERE guard. AddOnInit(false) runs even when the argument is
		/// null.
		/// </summary>
		public void Merge(VOptSpecialCharges voptspecialcharges)
		{
			if (voptspecialcharges != null)
			{
				ProjectID = voptspecialcharges.ProjectID;
				PlanID = voptspecialcharges.PlanID;
				OptionCategoryID = voptspecialcharges.OptionCategoryID;
				ItemID = voptspecialcharges.ItemID;
				Option = voptspecialcharges.Option;
				Item = voptspecialcharges.Item;
				Description = voptspecialcharges.Description;
				ZENLAVOProductID = voptspecialcharges.ZENLAVOProductID;
				PrivateStyle = voptspecialcharges.PrivateStyle;
				PC = voptspecialcharges.PC;
				Cost = voptspecialcharges.Cost;
				UseTax = voptspecialcharges.UseTax;
				GP = voptspecialcharges.GP;
				GrossSell = voptspecialcharges.GrossSell;
				SalesTax = voptspecialcharges.SalesTax;
				NetSell = voptspecialcharges.NetSell;
				Type = voptspecialcharges.Type;
				StdDdct = voptspecialcharges.StdDdct;
				ChargePerPlan = voptspecialcharges.ChargePerPlan;
				Qty = voptspecialcharges.Qty;
				QtyType = voptspecialcharges.QtyType;
				InsertedBy = voptspecialcharges.InsertedBy;
				InsertedDateTime = voptspecialcharges.InsertedDateTime;
				LastChangedBy = voptspecialcharges.LastChangedBy;
				LastChangedDateTime = voptspecialcharges.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#region Properties

		/// <summary>
		/// Only code in this assembly can set the key; a nonzero value marks the row as stored.
		/// </summary>
		public int SCID {get; internal set; }

		public int ProjectID {get; set;}

		public int PlanID {get; set;}

		public int OptionCategoryID {get; set;}

		public int ItemID {get; set;}

		public string Option {get; set;}

		public string Item {get; set;}

		public string Description {get; set;}

		public int ZENLAVOProductID {get; set;}

		public string PrivateStyle {get; set;}

		public string PC {get; set;}

		public double Cost {get; set;}

		public double UseTax {get; set;}

		public double GP {get; set;}

		public double GrossSell {get; set;}

		public double SalesTax {get; set;}

		public double NetSell {get; set;}

		public bool Type {get; set;}

		public bool StdDdct {get; set;}

		public bool ChargePerPlan {get; set;}

		public double Qty {get; set;}

		public bool QtyType {get; set;}

		/// <summary>
		/// The four audit properties have internal setters and appear in neither the UPDATE nor the
		/// INSERT; their values come back from the database through Refresh.
		/// </summary>
		public string InsertedBy {get; internal set;}

		public DateTime? InsertedDateTime {get; internal set;}

		public string LastChangedBy {get; internal set;}

		/// <summary>
		/// Save puts this value in the UPDATE's WHERE clause, so the update matches the row only
		/// while its stored LastChangedDateTime still equals this value.
		/// </summary>
		public DateTime? LastChangedDateTime {get; internal set;}

		#endregion Properties

		#region Special Methods
		public override bool ExistsInDatabase
		{
			get
			{
				// 0 is the "not stored" marker: the constructor starts with it, and a successful
				// Delete sets it back.
				return SCID != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// SCID as text, for example 0 gives "0" and 42 gives "42".
				return SCID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Runs PreSave, optional validation, the UPDATE or INSERT, a Refresh on success, then
		/// PostSave. Failures are returned in the response list rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responseList = null;
			IDataValidator validator = null;
			try
			{
				// The command comes from Zenlavo.Database.DbLogon.SqlCommand and is disposed when
				// the using block ends.
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						//UPDATE
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before the validator, so the validator sees any changes
						// PreSave makes; if PreSave or validation leaves an error, Save returns
						// before any SQL is built and PostSave is not called.
						PreSave(responseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (responseList.IsError) return responseList;

						// isFirst decides whether a comma goes before the next assignment;
						// anyChange records whether any SET clause was added.
						bool isFirst = true;
						bool anyChange = false;
						cmd.CommandText = "UPDATE [dbo].[VOptSpecialCharges] SET ";
						// Each block compares a property with its cached field. For example, if
						// only Cost and Qty changed, the text becomes "UPDATE
						// [dbo].[VOptSpecialCharges] SET [Cost]=@Cost,[Qty]=@Qty" before the WHERE
						// is appended.
						if (ProjectID != _projectID)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[ProjectID]=@ProjectID";
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
							anyChange = true;
							isFirst = false;
						}
						if (PlanID != _planID)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[PlanID]=@PlanID";
							SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
							anyChange = true;
							isFirst = false;
						}
						if (OptionCategoryID != _optionCategoryID)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[OptionCategoryID]=@OptionCategoryID";
							SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID);
							anyChange = true;
							isFirst = false;
						}
						if (ItemID != _itemID)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[ItemID]=@ItemID";
							SqlHelper.AddWithValue(cmd, "@ItemID", ItemID);
							anyChange = true;
							isFirst = false;
						}
						// For strings, != compares the contents, so setting the same text again
						// does not count as a change, while a differing case does.
						if (Option != _option)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Option]=@Option";
							// String parameters are bound as VarChar with the column size, and the
							// value passes through EvalSqlString(false, true, ...) from the base
							// class.
							SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
							anyChange = true;
							isFirst = false;
						}
						if (Item != _item)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Item]=@Item";
							SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
							anyChange = true;
							isFirst = false;
						}
						if (Description != _description)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Description]=@Description";
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
							anyChange = true;
							isFirst = false;
						}
						if (ZENLAVOProductID != _zenlaVoProductID)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[ZENLAVOProductID]=@ZENLAVOProductID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
							anyChange = true;
							isFirst = false;
						}
						if (PrivateStyle != _privateStyle)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[PrivateStyle]=@PrivateStyle";
							SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, PrivateStyle));
							anyChange = true;
							isFirst = false;
						}
						if (PC != _pC)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[PC]=@PC";
							// PC is bound as a fixed-length Char of 2 rather than VarChar.
							SqlHelper.AddWithValue(cmd, "@PC", SqlDbType.Char, 2, EvalSqlString(false, true, PC));
							anyChange = true;
							isFirst = false;
						}
						// Doubles are compared exactly, so a recalculated value that differs only
						// in its last bit, such as 0.1 + 0.2 against 0.3, still counts as a change
						// and is written.
						if (Cost != _cost)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Cost]=@Cost";
							SqlHelper.AddWithValue(cmd, "@Cost", Cost);
							anyChange = true;
							isFirst = false;
						}
						if (UseTax != _useTax)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[UseTax]=@UseTax";
							SqlHelper.AddWithValue(cmd, "@UseTax", UseTax);
							anyChange = true;
							isFirst = false;
						}
						if (GP != _gP)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[GP]=@GP";
							SqlHelper.AddWithValue(cmd, "@GP", GP);
							anyChange = true;
							isFirst = false;
						}
						if (GrossSell != _grossSell)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[GrossSell]=@GrossSell";
							SqlHelper.AddWithValue(cmd, "@GrossSell", GrossSell);
							anyChange = true;
							isFirst = false;
						}
						if (SalesTax != _salesTax)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[SalesTax]=@SalesTax";
							SqlHelper.AddWithValue(cmd, "@SalesTax", SalesTax);
							anyChange = true;
							isFirst = false;
						}
						if (NetSell != _netSell)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[NetSell]=@NetSell";
							SqlHelper.AddWithValue(cmd, "@NetSell", NetSell);
							anyChange = true;
							isFirst = false;
						}
						if (Type != _type)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Type]=@Type";
							SqlHelper.AddWithValue(cmd, "@Type", Type);
							anyChange = true;
							isFirst = false;
						}
						if (StdDdct != _stdDdct)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[StdDdct]=@StdDdct";
							SqlHelper.AddWithValue(cmd, "@StdDdct", StdDdct);
							anyChange = true;
							isFirst = false;
						}
						if (ChargePerPlan != _chargePerPlan)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[ChargePerPlan]=@ChargePerPlan";
							SqlHelper.AddWithValue(cmd, "@ChargePerPlan", ChargePerPlan);
							anyChange = true;
							isFirst = false;
						}
						if (Qty != _qty)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[Qty]=@Qty";
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							anyChange = true;
							isFirst = false;
						}
						if (QtyType != _qtyType)
						{
							cmd.CommandText += (!isFirst ?  "," : "")  + "[QtyType]=@QtyType";
							SqlHelper.AddWithValue(cmd, "@QtyType", QtyType);
							anyChange = true;
							isFirst = false;
						}
						// The key and concurrency parameters are added whether or not any column
						// changed.
						cmd.CommandText += " WHERE [SCID]=@SCID ";
						SqlHelper.AddWithValue(cmd, "@SCID", SCID);
						// SQL "= NULL" never matches, so a null baseline needs the IS NULL form to
						// match the row.
						if (LastChangedDateTime == null)
						{
							cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
						}
						else
						{
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
						}

						// With no changed column no SQL runs and no "Save" result is added, but
						// PostSave still runs.
						if (anyChange)
						{
							//SaveUpdate
							SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
							responseList.AddResult("Save", resp);
							if (!resp.IsError)
							{
								// Reloading moves the cached fields to the saved values and picks
								// up the audit columns from the database; the bool that Refresh
								// returns is not checked here.
								Refresh();
							}
						}
						PostSave(responseList, skipValidation);
					}
					else
					{
						//INSERT
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (responseList.IsError) return responseList;

						// Writes 21 columns: SCID is left out because the database assigns it and
						// returns it as resp.Identity, and the four audit columns are not supplied
						// either.
						cmd.CommandText = "INSERT INTO [dbo].[VOptSpecialCharges] ([ProjectID],[PlanID],[OptionCategoryID],[ItemID],[Option],[Item],[Description],[ZENLAVOProductID],[PrivateStyle],[PC],[Cost],[UseTax],[GP],[GrossSell],[SalesTax],[NetSell],[Type],[StdDdct],[ChargePerPlan],[Qty],[QtyType]) VALUES (@ProjectID,@PlanID,@OptionCategoryID,@ItemID,@Option,@Item,@Description,@ZENLAVOProductID,@PrivateStyle,@PC,@Cost,@UseTax,@GP,@GrossSell,@SalesTax,@NetSell,@Type,@StdDdct,@ChargePerPlan,@Qty,@QtyType)";
						SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
						SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
						SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID);
						SqlHelper.AddWithValue(cmd, "@ItemID", ItemID);
						SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
						SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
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

						SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						responseList.AddResult("Save", resp);
						if (!resp.IsError)
						{
							// With SCID set, ExistsInDatabase turns true, so Refresh can load the
							// new row by key and a later Save takes the UPDATE path.
							SCID = resp.Identity;
							Refresh();
						}
						PostSave(responseList, skipValidation);
					}
				}
			}
			catch (Exception e)
			{
				// If the exception came before the response list existed, for example while the
				// command was being obtained, one is created here with the operation chosen from
				// the current ExistsInDatabase, so callers always get a list back.
				LOG.Error(e);
				if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseList.AddResult("Save", e);
			}
			return responseList;
		}

		/// <summary>
		/// Returns false when no row has this SCID or when an exception is logged; if no row is
		/// found, Init never runs and the object keeps its current values.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SCID]=@SCID";
					SqlHelper.AddWithValue(cmd, "@SCID", SCID);
					using (SqlDataReader rs = cmd.ExecuteReader())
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

		/// <summary>
		/// Returns null both when no row matches and when the query throws, so the caller cannot
		/// tell the two apart; only the log records the exception.
		/// </summary>
		public static VOptSpecialCharges Get(int SCID)
		{
			VOptSpecialCharges record = null;
			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SCID]=@SCID";
					SqlHelper.AddWithValue(cmd, "@SCID", SCID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							record = new VOptSpecialCharges(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				record = null;
			}
			return record;
		}

			public static List<VOptSpecialCharges> Get(List<int> SCID)
		{
			List<VOptSpecialCharges> records = new List<VOptSpecialCharges>();
			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SCID]", SCID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							records.Add(new VOptSpecialCharges(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				records = new List<VOptSpecialCharges>();
			}
			return records;
		}

		#endregion Special Methods

		/// <summary>
		/// Throws away every edit since the last load or save, including values copied in by Merge;
		/// after this, Save on a stored row finds no changed column and runs no SQL.
		/// </summary>
		public void ResetFromCached ()
		{
			SCID = _sCID;
			ProjectID = _projectID; 
			PlanID = _planID; 
			OptionCategoryID = _optionCategoryID; 
			ItemID = _itemID; 
			Option = _option; 
			Item = _item; 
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
		///  Does not delete any objects that this class contains/references
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is created before the try, so the catch block can add the
			// exception to it.
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)   
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					// Any validation error returns before the DELETE runs; with skipValidation
					// true this check finds no validation result to stop it.
					if (responseList.IsError) return responseList;

					cmd.CommandText = "DELETE FROM [dbo].[VOptSpecialCharges] WHERE [SCID]=@SCID";
					SqlHelper.AddWithValue(cmd, "@SCID", SCID);
					SqlResponse sqlResp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					responseList.AddResult("Delete", sqlResp);
					// PostDelete runs whether or not the delete failed, and before the key is
					// cleared, so it still sees the old SCID.
					PostDelete(responseList);
					if (!sqlResp.IsError)
					{
						// Only the key and the audit values are cleared, in both property and
						// field; the other columns remain, so a later Save inserts a new row with
						// them.
						SCID = _sCID = 0; 
						InsertedBy = _insertedBy = ""; 
						InsertedDateTime = _insertedDateTime = null; 
						LastChangedBy = _lastChangedBy = ""; 
						LastChangedDateTime = _lastChangedDateTime = null; 
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				responseList.AddResult("Delete", e);
			}
			return responseList;
		}

		public override string ToString()
		{
			// Returns the type name whatever the contents, so log lines using it cannot tell
			// records apart.
			return "VOptSpecialCharges";
		}

		public override bool Equals(object obj)
		{
			// Equality rests on SCID alone: two unsaved objects, both with SCID 0, are equal even
			// if every other column differs.
			return obj != null && (obj is VOptSpecialCharges) && ((VOptSpecialCharges)obj).SCID == SCID;
		}

		public override int GetHashCode()
		{
			// Matches Equals by hashing SCID alone. Because Save sets SCID after an insert and
			// Delete resets it to 0, an object must not be inside a hash-based collection when
			// either of those changes its key.
			return SCID.GetHashCode();
		}
	}
}
