/*
 * Maps rows of the [dbo].[JEDtlHst] SQL Server table to objects and reads, inserts, updates and
 * deletes them. Each column has a public property that callers edit and a private underscore field
 * that holds the value last constructed, copied or loaded. The constructors and Init fill both;
 * callers and Merge change only the properties. Save chooses insert or update from SeqNum, and an
 * update writes only the columns whose property now differs from its field, guarded by
 * LastChangedDateTime. After a successful write it calls Refresh so both copies match the stored
 * row again. The database methods catch exceptions, log them and report failure through their
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Every member exists twice here, as a property and as an underscore field, and the two must
	/// be kept in step: Save's update branch treats any difference between them as a column to
	/// write. Adding a column therefore means changing the default and copy constructors, Init,
	/// Merge, the constants, both branches of Save, BASE_QUERY and ResetFromCached together, with
	/// the new ordinal placed where BASE_QUERY lists the column.
	/// </summary>
	public class JEDtlHst : AbstractModel
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public JEDtlHst()
		{
			// Each chained assignment gives the property and its cache field the same starting
			// value, so a fresh object has nothing pending. SeqNum starts at 0, which
			// ExistsInDatabase reads as not stored, so the first Save takes the insert branch.
			// Strings start empty rather than null, and numbers and non-nullable flags start at
			// their type defaults.
			this.SeqNum=_seqNum=default(int);
			this.EstNum=_estNum="";
			this.SubNum=_subNum=default(bool);
			this.LineNum=_lineNum=default(int);
			this.Area=_area="";
			this.Pr_Code=_pr_Code="";
			this.Style=_style="";
			this.Color=_color="";
			this.Item_Num=_item_Num="";
			this.Alength=_alength=default(double);
			this.AWidth=_aWidth=default(double);
			this.AQty=_aQty=default(double);
			this.APrice=_aPrice=default(double);
			this.AGp=_aGp=default(double);
			this.ATotal=_aTotal=default(double);
			this.Acost=_acost=default(double);
			this.OLength=_oLength=default(double);
			this.OWidth=_oWidth=default(double);
			this.OQty=_oQty=default(double);
			this.OPrice=_oPrice=default(double);
			this.OGp=_oGp=default(double);
			this.OTotal=_oTotal=default(double);
			this.OCost=_oCost=default(double);
			this.Imported=_imported=default(bool);
			this.Units=_units="";
			this.UseTaxLine=_useTaxLine=default(bool);
			this.AFrt=_aFrt=default(double);
			this.ADiscPrct=_aDiscPrct=default(double);
			this.ANet=_aNet=default(double);
			this.AUseTax=_aUseTax=default(double);
			this.AOverHeadPrct=_aOverHeadPrct=default(double);
			this.AOverHead=_aOverHead=default(double);
			this.OFrt=_oFrt=default(double);
			this.ODiscPrct=_oDiscPrct=default(double);
			this.ONet=_oNet=default(double);
			this.OUseTax=_oUseTax=default(double);
			this.OOverHeadPrct=_oOverHeadPrct=default(double);
			this.OOverHead=_oOverHead=default(double);
			this.SerialNo=_serialNo="";
			this.Supplier=_supplier="";
			this.TMPEventName=_tMPEventName="";
			this.ABiasLock=_aBiasLock=default(bool);
			this.OBiasLock=_oBiasLock=default(bool);
			// The Date members start as null references rather than as some empty Date; an insert
			// of a fresh object passes these nulls straight to SqlHelper.AddWithValue.
			this.EstStartDate=_estStartDate=null;
			this.EstCompDate=_estCompDate=null;
			this.TemplateNum=_templateNum="";
			this.TemplateSubNum=_templateSubNum=default(bool);
			this.TemplateLine=_templateLine="";
			this.ActualOnly=_actualOnly=default(bool);
			this.HeaSeqNum=_heaSeqNum=default(int);
			this.DateExp=_dateExp=null;
			this.Status=_status="";
			this.InventoryType=_inventoryType="";
			this.ImportedFrom=_importedFrom="";
			this.InvSystemRefNum=_invSystemRefNum=default(int);
			this.SupplierSeqNum=_supplierSeqNum=default(int);
			this.Manufacturer=_manufacturer="";
			this.ManfSeqNum=_manfSeqNum=default(int);
			this.nstallerFirstName=_nstallerFirstName="";
			this.nstallerLastName=_nstallerLastName="";
			this.PostedByProgram=_postedByProgram="";
			this.User1=_user1="";
			this.User2=_user2="";
			this.ColorSequenceNumber=_colorSequenceNumber=default(int);
			this.ForceZeroTotal=_forceZeroTotal=default(bool);
			this.Reserved=_reserved="";
			this.InvoiceNumber=_invoiceNumber="";
			this.DateExported=_dateExported=null;
			this.AppendedToLine=_appendedToLine=default(bool);
			this.Store=_store=default(int);
			this.JeHdrHstSeqNum=_jeHdrHstSeqNum=default(int);
			this.OLoad=_oLoad=default(double);
			this.ALoad=_aLoad=default(double);
			this.Tracked=_tracked=default(int);
			this.AGSTIncl=_aGSTIncl=default(double);
			this.OGSTIncl=_oGSTIncl=default(double);
			this.InsertedBy=_insertedBy="";
			// With LastChangedDateTime null, a later update of this object matches only a row
			// whose LastChangedDateTime IS NULL.
			this.InsertedDateTime=_insertedDateTime=null;
			this.LastChangedBy=_lastChangedBy="";
			this.LastChangedDateTime=_lastChangedDateTime=null;
			this.TBD_Color=_tBD_Color=default(bool);
			this.Special_POCost_Ref=_special_POCost_Ref="";
			// From here the nullable columns (bool?, double?, int?) start as null, so an insert of
			// an untouched new object sends null for each of them. The string members in this
			// group still start empty.
			this.Bundled=_bundled=null;
			this.BundleName=_bundleName="";
			this.BundleMaster=_bundleMaster=null;
			this.OrigActualCost=_origActualCost=null;
			this.OrigAllowedCost=_origAllowedCost=null;
			this.CurrentActualCost=_currentActualCost=null;
			this.CurrentAllowedCost=_currentAllowedCost=null;
			this.OrigPR_Code=_origPR_Code="";
			this.OrigStyle=_origStyle="";
			this.OrigColor=_origColor="";
			this.OrigItem_Num=_origItem_Num="";
			this.OrigSerialNo=_origSerialNo="";
			this.OrigSupplier=_origSupplier="";
			this.OrigManufacturer=_origManufacturer="";
			this.OrigColorSequenceNumber=_origColorSequenceNumber=null;
			this.OrigPricelistSequenceNumber=_origPricelistSequenceNumber=null;
			this.OverheadFixed=_overheadFixed=null;
			this.OrigUnit=_origUnit="";
			this.PriceLocked=_priceLocked=null;
			this.PriceOverridden=_priceOverridden=null;
			this.IsContractProduct=_isContractProduct=null;
			this.UseBillQty=_useBillQty=null;
			this.ABillQty=_aBillQty=null;
			this.ABillLength=_aBillLength=null;
			this.OBillQty=_oBillQty=null;
			this.OBillLength=_oBillLength=null;
			this.LockActualTotal=_lockActualTotal=null;
			this.LockAllowedTotal=_lockAllowedTotal=null;
			// AddOnInit runs last, after every member has its starting value, and this is the only
			// call that passes true. The reader constructor, and a copy from a non-null source,
			// chain here first and then make their own call with false, so they see the true call
			// before theirs.
			this.AddOnInit(true);
		}

		/// <summary>
		/// Copy constructors
		/// </summary>
		public JEDtlHst(JEDtlHst jedtlhst, bool clearPrimaryKey=true) : this()
		{
			// A null source is accepted and yields an object identical to a default one. In that
			// case the AddOnInit(false) call at the end is skipped, so the object has seen only
			// the true call from the default constructor.
			if(jedtlhst!=null)
			{
				// With the default clearPrimaryKey=true, SeqNum stays 0 from the default
				// constructor, so the copy counts as new and Save inserts it as a separate row
				// with its own identity. Passing false copies the key into both property and
				// cache, and Save then updates the source's row instead.
				if(!clearPrimaryKey)
					this.SeqNum=_seqNum=jedtlhst.SeqNum;
				// Each value is written to both the property and its cache field, so straight
				// after copying nothing is pending. A copy that keeps its key and is saved
				// unchanged builds an UPDATE with no SET columns, and that statement is never
				// executed.
				this.EstNum=_estNum=jedtlhst.EstNum;
				this.SubNum=_subNum=jedtlhst.SubNum;
				this.LineNum=_lineNum=jedtlhst.LineNum;
				this.Area=_area=jedtlhst.Area;
				this.Pr_Code=_pr_Code=jedtlhst.Pr_Code;
				this.Style=_style=jedtlhst.Style;
				this.Color=_color=jedtlhst.Color;
				this.Item_Num=_item_Num=jedtlhst.Item_Num;
				this.Alength=_alength=jedtlhst.Alength;
				this.AWidth=_aWidth=jedtlhst.AWidth;
				this.AQty=_aQty=jedtlhst.AQty;
				this.APrice=_aPrice=jedtlhst.APrice;
				this.AGp=_aGp=jedtlhst.AGp;
				this.ATotal=_aTotal=jedtlhst.ATotal;
				this.Acost=_acost=jedtlhst.Acost;
				this.OLength=_oLength=jedtlhst.OLength;
				this.OWidth=_oWidth=jedtlhst.OWidth;
				this.OQty=_oQty=jedtlhst.OQty;
				this.OPrice=_oPrice=jedtlhst.OPrice;
				this.OGp=_oGp=jedtlhst.OGp;
				this.OTotal=_oTotal=jedtlhst.OTotal;
				this.OCost=_oCost=jedtlhst.OCost;
				this.Imported=_imported=jedtlhst.Imported;
				this.Units=_units=jedtlhst.Units;
				this.UseTaxLine=_useTaxLine=jedtlhst.UseTaxLine;
				this.AFrt=_aFrt=jedtlhst.AFrt;
				this.ADiscPrct=_aDiscPrct=jedtlhst.ADiscPrct;
				this.ANet=_aNet=jedtlhst.ANet;
				this.AUseTax=_aUseTax=jedtlhst.AUseTax;
				this.AOverHeadPrct=_aOverHeadPrct=jedtlhst.AOverHeadPrct;
				this.AOverHead=_aOverHead=jedtlhst.AOverHead;
				this.OFrt=_oFrt=jedtlhst.OFrt;
				this.ODiscPrct=_oDiscPrct=jedtlhst.ODiscPrct;
				this.ONet=_oNet=jedtlhst.ONet;
				this.OUseTax=_oUseTax=jedtlhst.OUseTax;
				this.OOverHeadPrct=_oOverHeadPrct=jedtlhst.OOverHeadPrct;
				this.OOverHead=_oOverHead=jedtlhst.OOverHead;
				this.SerialNo=_serialNo=jedtlhst.SerialNo;
				this.Supplier=_supplier=jedtlhst.Supplier;
				this.TMPEventName=_tMPEventName=jedtlhst.TMPEventName;
				this.ABiasLock=_aBiasLock=jedtlhst.ABiasLock;
				this.OBiasLock=_oBiasLock=jedtlhst.OBiasLock;
				this.EstStartDate=_estStartDate=jedtlhst.EstStartDate;
				this.EstCompDate=_estCompDate=jedtlhst.EstCompDate;
				this.TemplateNum=_templateNum=jedtlhst.TemplateNum;
				this.TemplateSubNum=_templateSubNum=jedtlhst.TemplateSubNum;
				this.TemplateLine=_templateLine=jedtlhst.TemplateLine;
				this.ActualOnly=_actualOnly=jedtlhst.ActualOnly;
				this.HeaSeqNum=_heaSeqNum=jedtlhst.HeaSeqNum;
				this.DateExp=_dateExp=jedtlhst.DateExp;
				this.Status=_status=jedtlhst.Status;
				this.InventoryType=_inventoryType=jedtlhst.InventoryType;
				this.ImportedFrom=_importedFrom=jedtlhst.ImportedFrom;
				this.InvSystemRefNum=_invSystemRefNum=jedtlhst.InvSystemRefNum;
				this.SupplierSeqNum=_supplierSeqNum=jedtlhst.SupplierSeqNum;
				this.Manufacturer=_manufacturer=jedtlhst.Manufacturer;
				this.ManfSeqNum=_manfSeqNum=jedtlhst.ManfSeqNum;
				// The name nstallerFirstName is used as spelled throughout, in the column
				// constant, SQL text, parameter name and BASE_QUERY, so any spelling change must
				// be made in all of them at once.
				this.nstallerFirstName=_nstallerFirstName=jedtlhst.nstallerFirstName;
				this.nstallerLastName=_nstallerLastName=jedtlhst.nstallerLastName;
				this.PostedByProgram=_postedByProgram=jedtlhst.PostedByProgram;
				this.User1=_user1=jedtlhst.User1;
				this.User2=_user2=jedtlhst.User2;
				this.ColorSequenceNumber=_colorSequenceNumber=jedtlhst.ColorSequenceNumber;
				this.ForceZeroTotal=_forceZeroTotal=jedtlhst.ForceZeroTotal;
				this.Reserved=_reserved=jedtlhst.Reserved;
				this.InvoiceNumber=_invoiceNumber=jedtlhst.InvoiceNumber;
				this.DateExported=_dateExported=jedtlhst.DateExported;
				this.AppendedToLine=_appendedToLine=jedtlhst.AppendedToLine;
				this.Store=_store=jedtlhst.Store;
				this.JeHdrHstSeqNum=_jeHdrHstSeqNum=jedtlhst.JeHdrHstSeqNum;
				this.OLoad=_oLoad=jedtlhst.OLoad;
				this.ALoad=_aLoad=jedtlhst.ALoad;
				this.Tracked=_tracked=jedtlhst.Tracked;
				this.AGSTIncl=_aGSTIncl=jedtlhst.AGSTIncl;
				this.OGSTIncl=_oGSTIncl=jedtlhst.OGSTIncl;
				// The audit values are copied too, LastChangedDateTime included. A copy that keeps
				// the key therefore checks the source's timestamp when it is later updated. A copy
				// with a cleared key never writes these columns, because the INSERT leaves them
				// out.
				this.InsertedBy=_insertedBy=jedtlhst.InsertedBy;
				this.InsertedDateTime=_insertedDateTime=jedtlhst.InsertedDateTime;
				this.LastChangedBy=_lastChangedBy=jedtlhst.LastChangedBy;
				this.LastChangedDateTime=_lastChangedDateTime=jedtlhst.LastChangedDateTime;
				this.TBD_Color=_tBD_Color=jedtlhst.TBD_Color;
				this.Special_POCost_Ref=_special_POCost_Ref=jedtlhst.Special_POCost_Ref;
				this.Bundled=_bundled=jedtlhst.Bundled;
				this.BundleName=_bundleName=jedtlhst.BundleName;
				this.BundleMaster=_bundleMaster=jedtlhst.BundleMaster;
				this.OrigActualCost=_origActualCost=jedtlhst.OrigActualCost;
				this.OrigAllowedCost=_origAllowedCost=jedtlhst.OrigAllowedCost;
				this.CurrentActualCost=_currentActualCost=jedtlhst.CurrentActualCost;
				this.CurrentAllowedCost=_currentAllowedCost=jedtlhst.CurrentAllowedCost;
				this.OrigPR_Code=_origPR_Code=jedtlhst.OrigPR_Code;
				this.OrigStyle=_origStyle=jedtlhst.OrigStyle;
				this.OrigColor=_origColor=jedtlhst.OrigColor;
				this.OrigItem_Num=_origItem_Num=jedtlhst.OrigItem_Num;
				this.OrigSerialNo=_origSerialNo=jedtlhst.OrigSerialNo;
				this.OrigSupplier=_origSupplier=jedtlhst.OrigSupplier;
				this.OrigManufacturer=_origManufacturer=jedtlhst.OrigManufacturer;
				this.OrigColorSequenceNumber=_origColorSequenceNumber=jedtlhst.OrigColorSequenceNumber;
				this.OrigPricelistSequenceNumber=_origPricelistSequenceNumber=jedtlhst.OrigPricelistSequenceNumber;
				this.OverheadFixed=_overheadFixed=jedtlhst.OverheadFixed;
				this.OrigUnit=_origUnit=jedtlhst.OrigUnit;
				this.PriceLocked=_priceLocked=jedtlhst.PriceLocked;
				this.PriceOverridden=_priceOverridden=jedtlhst.PriceOverridden;
				this.IsContractProduct=_isContractProduct=jedtlhst.IsContractProduct;
				this.UseBillQty=_useBillQty=jedtlhst.UseBillQty;
				this.ABillQty=_aBillQty=jedtlhst.ABillQty;
				this.ABillLength=_aBillLength=jedtlhst.ABillLength;
				this.OBillQty=_oBillQty=jedtlhst.OBillQty;
				this.OBillLength=_oBillLength=jedtlhst.OBillLength;
				this.LockActualTotal=_lockActualTotal=jedtlhst.LockActualTotal;
				this.LockAllowedTotal=_lockAllowedTotal=jedtlhst.LockAllowedTotal;
				// By this point the base-class hook has already received true from the chained
				// default constructor. A copy from a non-null source therefore sees AddOnInit
				// called twice, first with true on default values and then with false on the
				// copied values.
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// SqlDataReader constructor
		/// </summary>
		internal JEDtlHst(SqlDataReader rs) : this()
		{
			// The chained default constructor gives every member a value before Init overwrites
			// it. Init expects the reader to be positioned on a row whose columns follow
			// BASE_QUERY's order, as Get and Refresh provide.
			this.Init(rs);
			// Called after Init, so the hook sees the loaded values rather than the defaults.
			this.AddOnInit(false);
		}

		/// <summary>
		/// Initializes the PK/data members from a SqlDataReader
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Init reads every column by ordinal, 0 through 109, not by name, so the order here
			// must match the SELECT list of BASE_QUERY exactly. Inserting a column in the middle
			// of that list shifts every later ordinal. Each value goes into both the property and
			// its cache field, which resets the change tracking that Save's update relies on. The
			// typed getters GetInt32, GetDouble, GetByte and GetString throw on SQL NULL, so those
			// columns must hold values. Columns that may be NULL are read through the SqlHelper
			// helpers further down.
			this.SeqNum=_seqNum=rs.GetInt32(0);
			// String columns pass through Utilities.EvalStringIgnoreTab before they are stored.
			// The cached value that Save compares against is therefore the processed text, not the
			// raw column.
			this.EstNum=_estNum=Utilities.EvalStringIgnoreTab(rs.GetString(1));
			// Flag columns are read as one byte with GetByte and converted to bool by
			// Utilities.ConvertType. Save later binds the same flags as C# bool values.
			this.SubNum=_subNum=Utilities.ConvertType<bool>(rs.GetByte(2), false);
			this.LineNum=_lineNum=rs.GetInt32(3);
			this.Area=_area=Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.Pr_Code=_pr_Code=Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Style=_style=Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Color=_color=Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Item_Num=_item_Num=Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.Alength=_alength=rs.GetDouble(9);
			this.AWidth=_aWidth=rs.GetDouble(10);
			this.AQty=_aQty=rs.GetDouble(11);
			this.APrice=_aPrice=rs.GetDouble(12);
			this.AGp=_aGp=rs.GetDouble(13);
			this.ATotal=_aTotal=rs.GetDouble(14);
			this.Acost=_acost=rs.GetDouble(15);
			this.OLength=_oLength=rs.GetDouble(16);
			this.OWidth=_oWidth=rs.GetDouble(17);
			this.OQty=_oQty=rs.GetDouble(18);
			this.OPrice=_oPrice=rs.GetDouble(19);
			this.OGp=_oGp=rs.GetDouble(20);
			this.OTotal=_oTotal=rs.GetDouble(21);
			this.OCost=_oCost=rs.GetDouble(22);
			this.Imported=_imported=Utilities.ConvertType<bool>(rs.GetByte(23), false);
			this.Units=_units=Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.UseTaxLine=_useTaxLine=Utilities.ConvertType<bool>(rs.GetByte(25), false);
			this.AFrt=_aFrt=rs.GetDouble(26);
			this.ADiscPrct=_aDiscPrct=rs.GetDouble(27);
			this.ANet=_aNet=rs.GetDouble(28);
			this.AUseTax=_aUseTax=rs.GetDouble(29);
			this.AOverHeadPrct=_aOverHeadPrct=rs.GetDouble(30);
			this.AOverHead=_aOverHead=rs.GetDouble(31);
			this.OFrt=_oFrt=rs.GetDouble(32);
			this.ODiscPrct=_oDiscPrct=rs.GetDouble(33);
			this.ONet=_oNet=rs.GetDouble(34);
			this.OUseTax=_oUseTax=rs.GetDouble(35);
			this.OOverHeadPrct=_oOverHeadPrct=rs.GetDouble(36);
			this.OOverHead=_oOverHead=rs.GetDouble(37);
			this.SerialNo=_serialNo=Utilities.EvalStringIgnoreTab(rs.GetString(38));
			this.Supplier=_supplier=Utilities.EvalStringIgnoreTab(rs.GetString(39));
			this.TMPEventName=_tMPEventName=Utilities.EvalStringIgnoreTab(rs.GetString(40));
			this.ABiasLock=_aBiasLock=Utilities.ConvertType<bool>(rs.GetByte(41), false);
			this.OBiasLock=_oBiasLock=Utilities.ConvertType<bool>(rs.GetByte(42), false);
			// EstStartDate, EstCompDate, DateExp and DateExported are stored as strings and parsed
			// by Date.DateFromString. Because GetString is used, these columns must hold a string
			// rather than NULL for Init to finish.
			this.EstStartDate=_estStartDate=Zenlavo.Model.Types.Date.DateFromString(rs.GetString(43));
			this.EstCompDate=_estCompDate=Zenlavo.Model.Types.Date.DateFromString(rs.GetString(44));
			this.TemplateNum=_templateNum=Utilities.EvalStringIgnoreTab(rs.GetString(45));
			this.TemplateSubNum=_templateSubNum=Utilities.ConvertType<bool>(rs.GetByte(46), false);
			this.TemplateLine=_templateLine=Utilities.EvalStringIgnoreTab(rs.GetString(47));
			this.ActualOnly=_actualOnly=Utilities.ConvertType<bool>(rs.GetByte(48), false);
			this.HeaSeqNum=_heaSeqNum=rs.GetInt32(49);
			this.DateExp=_dateExp=Zenlavo.Model.Types.Date.DateFromString(rs.GetString(50));
			this.Status=_status=Utilities.EvalStringIgnoreTab(rs.GetString(51));
			this.InventoryType=_inventoryType=Utilities.EvalStringIgnoreTab(rs.GetString(52));
			this.ImportedFrom=_importedFrom=Utilities.EvalStringIgnoreTab(rs.GetString(53));
			this.InvSystemRefNum=_invSystemRefNum=rs.GetInt32(54);
			this.SupplierSeqNum=_supplierSeqNum=rs.GetInt32(55);
			this.Manufacturer=_manufacturer=Utilities.EvalStringIgnoreTab(rs.GetString(56));
			this.ManfSeqNum=_manfSeqNum=rs.GetInt32(57);
			this.nstallerFirstName=_nstallerFirstName=Utilities.EvalStringIgnoreTab(rs.GetString(58));
			this.nstallerLastName=_nstallerLastName=Utilities.EvalStringIgnoreTab(rs.GetString(59));
			this.PostedByProgram=_postedByProgram=Utilities.EvalStringIgnoreTab(rs.GetString(60));
			this.User1=_user1=Utilities.EvalStringIgnoreTab(rs.GetString(61));
			this.User2=_user2=Utilities.EvalStringIgnoreTab(rs.GetString(62));
			this.ColorSequenceNumber=_colorSequenceNumber=rs.GetInt32(63);
			this.ForceZeroTotal=_forceZeroTotal=Utilities.ConvertType<bool>(rs.GetByte(64), false);
			this.Reserved=_reserved=Utilities.EvalStringIgnoreTab(rs.GetString(65));
			this.InvoiceNumber=_invoiceNumber=Utilities.EvalStringIgnoreTab(rs.GetString(66));
			this.DateExported=_dateExported=Zenlavo.Model.Types.Date.DateFromString(rs.GetString(67));
			this.AppendedToLine=_appendedToLine=Utilities.ConvertType<bool>(rs.GetByte(68), false);
			this.Store=_store=rs.GetInt32(69);
			this.JeHdrHstSeqNum=_jeHdrHstSeqNum=rs.GetInt32(70);
			this.OLoad=_oLoad=rs.GetDouble(71);
			this.ALoad=_aLoad=rs.GetDouble(72);
			this.Tracked=_tracked=rs.GetInt32(73);
			this.AGSTIncl=_aGSTIncl=rs.GetDouble(74);
			this.OGSTIncl=_oGSTIncl=rs.GetDouble(75);
			this.InsertedBy=_insertedBy=Utilities.EvalStringIgnoreTab(rs.GetString(76));
			// The two audit timestamps go through SqlHelper.GetNullableDate, so these columns may
			// be NULL in the table; a NULL becomes a null DateTime?.
			this.InsertedDateTime=_insertedDateTime=Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 77);
			this.LastChangedBy=_lastChangedBy=Utilities.EvalStringIgnoreTab(rs.GetString(78));
			this.LastChangedDateTime=_lastChangedDateTime=Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 79);
			this.TBD_Color=_tBD_Color=Utilities.ConvertType<bool>(rs.GetByte(80), false);
			this.Special_POCost_Ref=_special_POCost_Ref=Utilities.EvalStringIgnoreTab(rs.GetString(81));
			// Nullable flag columns are read with GetNullableTinyInt and then ConvertType<bool>.
			// The same pattern repeats for BundleMaster, OverheadFixed, PriceLocked,
			// PriceOverridden, UseBillQty and the two total locks.
			this.Bundled=_bundled=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 82), false);
			this.BundleName=_bundleName=Utilities.EvalStringIgnoreTab(rs.GetString(83));
			this.BundleMaster=_bundleMaster=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 84), false);
			// The cost and bill columns use GetNullableDouble, so a NULL cell stays a null double?
			// instead of becoming 0.
			this.OrigActualCost=_origActualCost=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 85);
			this.OrigAllowedCost=_origAllowedCost=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 86);
			this.CurrentActualCost=_currentActualCost=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 87);
			this.CurrentAllowedCost=_currentAllowedCost=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 88);
			this.OrigPR_Code=_origPR_Code=Utilities.EvalStringIgnoreTab(rs.GetString(89));
			this.OrigStyle=_origStyle=Utilities.EvalStringIgnoreTab(rs.GetString(90));
			this.OrigColor=_origColor=Utilities.EvalStringIgnoreTab(rs.GetString(91));
			this.OrigItem_Num=_origItem_Num=Utilities.EvalStringIgnoreTab(rs.GetString(92));
			this.OrigSerialNo=_origSerialNo=Utilities.EvalStringIgnoreTab(rs.GetString(93));
			this.OrigSupplier=_origSupplier=Utilities.EvalStringIgnoreTab(rs.GetString(94));
			this.OrigManufacturer=_origManufacturer=Utilities.EvalStringIgnoreTab(rs.GetString(95));
			this.OrigColorSequenceNumber=_origColorSequenceNumber=Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 96);
			this.OrigPricelistSequenceNumber=_origPricelistSequenceNumber=Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 97);
			this.OverheadFixed=_overheadFixed=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 98), false);
			this.OrigUnit=_origUnit=Utilities.EvalStringIgnoreTab(rs.GetString(99));
			this.PriceLocked=_priceLocked=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 100), false);
			this.PriceOverridden=_priceOverridden=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 101), false);
			// IsContractProduct is read as a nullable int rather than through the flag conversion,
			// so every stored integer value is kept as it is.
			this.IsContractProduct=_isContractProduct=Zenlavo.Utility.SqlHelper.GetNullableInt(rs, 102);
			this.UseBillQty=_useBillQty=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 103), false);
			this.ABillQty=_aBillQty=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 104);
			this.ABillLength=_aBillLength=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 105);
			this.OBillQty=_oBillQty=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 106);
			this.OBillLength=_oBillLength=Zenlavo.Utility.SqlHelper.GetNullableDouble(rs, 107);
			this.LockActualTotal=_lockActualTotal=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 108), false);
			// Ordinal 109 is the last of the 110 columns in BASE_QUERY. A column appended after
			// LockAllowedTotal would be read at ordinal 110.
			this.LockAllowedTotal=_lockAllowedTotal=Utilities.ConvertType<bool>(Zenlavo.Utility.SqlHelper.GetNullableTinyInt(rs, 109), false);
		}

		/// <summary>
		/// Merges non keys from one object into the current object if not null
		/// </summary>
		public void Merge(JEDtlHst jedtlhst)
		{
			// A null argument leaves every property unchanged, but the AddOnInit call after this
			// block still runs.
			if(jedtlhst!=null)
			{
				// Merge writes only the public properties and leaves the cache fields alone. Each
				// merged value that differs from what was last loaded therefore becomes a pending
				// change, and the next Save on a stored row builds an UPDATE with exactly those
				// columns. SeqNum is not copied, so merging into a stored object updates that
				// object's own row, and merging into a new object still inserts.
				this.EstNum=(jedtlhst.EstNum);
				this.SubNum=(jedtlhst.SubNum);
				this.LineNum=(jedtlhst.LineNum);
				this.Area=(jedtlhst.Area);
				this.Pr_Code=(jedtlhst.Pr_Code);
				this.Style=(jedtlhst.Style);
				this.Color=(jedtlhst.Color);
				this.Item_Num=(jedtlhst.Item_Num);
				this.Alength=(jedtlhst.Alength);
				this.AWidth=(jedtlhst.AWidth);
				this.AQty=(jedtlhst.AQty);
				this.APrice=(jedtlhst.APrice);
				this.AGp=(jedtlhst.AGp);
				this.ATotal=(jedtlhst.ATotal);
				this.Acost=(jedtlhst.Acost);
				this.OLength=(jedtlhst.OLength);
				this.OWidth=(jedtlhst.OWidth);
				this.OQty=(jedtlhst.OQty);
				this.OPrice=(jedtlhst.OPrice);
				this.OGp=(jedtlhst.OGp);
				this.OTotal=(jedtlhst.OTotal);
				this.OCost=(jedtlhst.OCost);
				this.Imported=(jedtlhst.Imported);
				this.Units=(jedtlhst.Units);
				this.UseTaxLine=(jedtlhst.UseTaxLine);
				this.AFrt=(jedtlhst.AFrt);
				this.ADiscPrct=(jedtlhst.ADiscPrct);
				this.ANet=(jedtlhst.ANet);
				this.AUseTax=(jedtlhst.AUseTax);
				this.AOverHeadPrct=(jedtlhst.AOverHeadPrct);
				this.AOverHead=(jedtlhst.AOverHead);
				this.OFrt=(jedtlhst.OFrt);
				this.ODiscPrct=(jedtlhst.ODiscPrct);
				this.ONet=(jedtlhst.ONet);
				this.OUseTax=(jedtlhst.OUseTax);
				this.OOverHeadPrct=(jedtlhst.OOverHeadPrct);
				this.OOverHead=(jedtlhst.OOverHead);
				this.SerialNo=(jedtlhst.SerialNo);
				this.Supplier=(jedtlhst.Supplier);
				this.TMPEventName=(jedtlhst.TMPEventName);
				this.ABiasLock=(jedtlhst.ABiasLock);
				this.OBiasLock=(jedtlhst.OBiasLock);
				this.EstStartDate=(jedtlhst.EstStartDate);
				this.EstCompDate=(jedtlhst.EstCompDate);
				this.TemplateNum=(jedtlhst.TemplateNum);
				this.TemplateSubNum=(jedtlhst.TemplateSubNum);
				this.TemplateLine=(jedtlhst.TemplateLine);
				this.ActualOnly=(jedtlhst.ActualOnly);
				this.HeaSeqNum=(jedtlhst.HeaSeqNum);
				this.DateExp=(jedtlhst.DateExp);
				this.Status=(jedtlhst.Status);
				this.InventoryType=(jedtlhst.InventoryType);
				this.ImportedFrom=(jedtlhst.ImportedFrom);
				this.InvSystemRefNum=(jedtlhst.InvSystemRefNum);
				this.SupplierSeqNum=(jedtlhst.SupplierSeqNum);
				this.Manufacturer=(jedtlhst.Manufacturer);
				this.ManfSeqNum=(jedtlhst.ManfSeqNum);
				this.nstallerFirstName=(jedtlhst.nstallerFirstName);
				this.nstallerLastName=(jedtlhst.nstallerLastName);
				this.PostedByProgram=(jedtlhst.PostedByProgram);
				this.User1=(jedtlhst.User1);
				this.User2=(jedtlhst.User2);
				this.ColorSequenceNumber=(jedtlhst.ColorSequenceNumber);
				this.ForceZeroTotal=(jedtlhst.ForceZeroTotal);
				this.Reserved=(jedtlhst.Reserved);
				this.InvoiceNumber=(jedtlhst.InvoiceNumber);
				this.DateExported=(jedtlhst.DateExported);
				this.AppendedToLine=(jedtlhst.AppendedToLine);
				this.Store=(jedtlhst.Store);
				this.JeHdrHstSeqNum=(jedtlhst.JeHdrHstSeqNum);
				this.OLoad=(jedtlhst.OLoad);
				this.ALoad=(jedtlhst.ALoad);
				this.Tracked=(jedtlhst.Tracked);
				this.AGSTIncl=(jedtlhst.AGSTIncl);
				this.OGSTIncl=(jedtlhst.OGSTIncl);
				// The audit properties are merged as well. Save never writes InsertedBy or the
				// other audit columns, but LastChangedDateTime feeds the concurrency condition of
				// the next update. After Merge, that condition compares the stored row with the
				// source object's timestamp rather than this object's.
				this.InsertedBy=(jedtlhst.InsertedBy);
				this.InsertedDateTime=(jedtlhst.InsertedDateTime);
				this.LastChangedBy=(jedtlhst.LastChangedBy);
				this.LastChangedDateTime=(jedtlhst.LastChangedDateTime);
				this.TBD_Color=(jedtlhst.TBD_Color);
				this.Special_POCost_Ref=(jedtlhst.Special_POCost_Ref);
				this.Bundled=(jedtlhst.Bundled);
				this.BundleName=(jedtlhst.BundleName);
				this.BundleMaster=(jedtlhst.BundleMaster);
				this.OrigActualCost=(jedtlhst.OrigActualCost);
				this.OrigAllowedCost=(jedtlhst.OrigAllowedCost);
				this.CurrentActualCost=(jedtlhst.CurrentActualCost);
				this.CurrentAllowedCost=(jedtlhst.CurrentAllowedCost);
				this.OrigPR_Code=(jedtlhst.OrigPR_Code);
				this.OrigStyle=(jedtlhst.OrigStyle);
				this.OrigColor=(jedtlhst.OrigColor);
				this.OrigItem_Num=(jedtlhst.OrigItem_Num);
				this.OrigSerialNo=(jedtlhst.OrigSerialNo);
				this.OrigSupplier=(jedtlhst.OrigSupplier);
				this.OrigManufacturer=(jedtlhst.OrigManufacturer);
				this.OrigColorSequenceNumber=(jedtlhst.OrigColorSequenceNumber);
				this.OrigPricelistSequenceNumber=(jedtlhst.OrigPricelistSequenceNumber);
				this.OverheadFixed=(jedtlhst.OverheadFixed);
				this.OrigUnit=(jedtlhst.OrigUnit);
				this.PriceLocked=(jedtlhst.PriceLocked);
				this.PriceOverridden=(jedtlhst.PriceOverridden);
				this.IsContractProduct=(jedtlhst.IsContractProduct);
				this.UseBillQty=(jedtlhst.UseBillQty);
				this.ABillQty=(jedtlhst.ABillQty);
				this.ABillLength=(jedtlhst.ABillLength);
				this.OBillQty=(jedtlhst.OBillQty);
				this.OBillLength=(jedtlhst.OBillLength);
				this.LockActualTotal=(jedtlhst.LockActualTotal);
				this.LockAllowedTotal=(jedtlhst.LockAllowedTotal);
			}
			// This call sits outside the null check, so it runs on every Merge call, even when
			// nothing was copied.
			AddOnInit(false);
		}

		#endregion /Constructors

		#region Log

		/// <summary>
		/// Shared NLog logger named after the full type name. Save, Refresh, both Get overloads and
		/// Delete write any caught exception here before reporting failure through their return
		/// value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JEDtlHst).FullName);

		#endregion /Log

		#region Constants

		/// <summary>SQL table used for CRUD operations</summary>
		public static readonly string TABLE="JEDtlHst";

		/// <summary>SQL Column name</summary>
		public static readonly string CN_SeqNum="SeqNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_EstNum="EstNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_SubNum="SubNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_LineNum="LineNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Area="Area";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Pr_Code="Pr_Code";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Style="Style";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Color="Color";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Item_Num="Item_Num";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Alength="Alength";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AWidth="AWidth";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AQty="AQty";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_APrice="APrice";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AGp="AGp";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ATotal="ATotal";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Acost="Acost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OLength="OLength";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OWidth="OWidth";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OQty="OQty";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OPrice="OPrice";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OGp="OGp";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OTotal="OTotal";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OCost="OCost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Imported="Imported";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Units="Units";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_UseTaxLine="UseTaxLine";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AFrt="AFrt";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ADiscPrct="ADiscPrct";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ANet="ANet";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AUseTax="AUseTax";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AOverHeadPrct="AOverHeadPrct";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AOverHead="AOverHead";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OFrt="OFrt";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ODiscPrct="ODiscPrct";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ONet="ONet";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OUseTax="OUseTax";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OOverHeadPrct="OOverHeadPrct";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OOverHead="OOverHead";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_SerialNo="SerialNo";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Supplier="Supplier";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_TMPEventName="TMPEventName";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ABiasLock="ABiasLock";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OBiasLock="OBiasLock";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_EstStartDate="EstStartDate";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_EstCompDate="EstCompDate";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_TemplateNum="TemplateNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_TemplateSubNum="TemplateSubNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_TemplateLine="TemplateLine";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ActualOnly="ActualOnly";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_HeaSeqNum="HeaSeqNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_DateExp="DateExp";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Status="Status";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_InventoryType="InventoryType";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ImportedFrom="ImportedFrom";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_InvSystemRefNum="InvSystemRefNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_SupplierSeqNum="SupplierSeqNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Manufacturer="Manufacturer";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ManfSeqNum="ManfSeqNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_nstallerFirstName="nstallerFirstName";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_nstallerLastName="nstallerLastName";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_PostedByProgram="PostedByProgram";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_User1="User1";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_User2="User2";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ColorSequenceNumber="ColorSequenceNumber";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ForceZeroTotal="ForceZeroTotal";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Reserved="Reserved";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_InvoiceNumber="InvoiceNumber";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_DateExported="DateExported";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AppendedToLine="AppendedToLine";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Store="Store";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_JeHdrHstSeqNum="JeHdrHstSeqNum";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OLoad="OLoad";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ALoad="ALoad";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Tracked="Tracked";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_AGSTIncl="AGSTIncl";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OGSTIncl="OGSTIncl";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_InsertedBy="InsertedBy";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_LastChangedBy="LastChangedBy";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_TBD_Color="TBD_Color";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Special_POCost_Ref="Special_POCost_Ref";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_Bundled="Bundled";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_BundleName="BundleName";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_BundleMaster="BundleMaster";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigActualCost="OrigActualCost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigAllowedCost="OrigAllowedCost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_CurrentActualCost="CurrentActualCost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_CurrentAllowedCost="CurrentAllowedCost";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigPR_Code="OrigPR_Code";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigStyle="OrigStyle";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigColor="OrigColor";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigItem_Num="OrigItem_Num";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigSerialNo="OrigSerialNo";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigSupplier="OrigSupplier";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigManufacturer="OrigManufacturer";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigColorSequenceNumber="OrigColorSequenceNumber";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigPricelistSequenceNumber="OrigPricelistSequenceNumber";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OverheadFixed="OverheadFixed";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OrigUnit="OrigUnit";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_PriceLocked="PriceLocked";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_PriceOverridden="PriceOverridden";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_IsContractProduct="IsContractProduct";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_UseBillQty="UseBillQty";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ABillQty="ABillQty";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_ABillLength="ABillLength";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OBillQty="OBillQty";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_OBillLength="OBillLength";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_LockActualTotal="LockActualTotal";
		/// <summary>SQL Column name</summary>
		public static readonly string CN_LockAllowedTotal="LockAllowedTotal";

		/// <summary>Suggested max length for data</summary>
		public static readonly int ESTNUM_SIZE=8;
		/// <summary>Suggested max length for data</summary>
		public static readonly int AREA_SIZE=50;
		/// <summary>Suggested max length for data</summary>
		public static readonly int PR_CODE_SIZE=2;
		/// <summary>Suggested max length for data</summary>
		public static readonly int STYLE_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int COLOR_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ITEM_NUM_SIZE=48;
		/// <summary>Suggested max length for data</summary>
		public static readonly int UNITS_SIZE=5;
		/// <summary>Suggested max length for data</summary>
		public static readonly int SERIALNO_SIZE=40;
		/// <summary>Suggested max length for data</summary>
		public static readonly int SUPPLIER_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ESTSTARTDATE_SIZE=9;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ESTCOMPDATE_SIZE=9;
		/// <summary>Suggested max length for data</summary>
		public static readonly int TEMPLATENUM_SIZE=8;
		/// <summary>Suggested max length for data</summary>
		public static readonly int TEMPLATELINE_SIZE=8;
		/// <summary>Suggested max length for data</summary>
		public static readonly int DATEEXP_SIZE=9;
		/// <summary>Suggested max length for data</summary>
		public static readonly int MANUFACTURER_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int NSTALLERFIRSTNAME_SIZE=25;
		/// <summary>Suggested max length for data</summary>
		public static readonly int NSTALLERLASTNAME_SIZE=25;
		/// <summary>Suggested max length for data</summary>
		public static readonly int USER1_SIZE=30;
		/// <summary>Suggested max length for data</summary>
		public static readonly int USER2_SIZE=30;
		/// <summary>Suggested max length for data</summary>
		public static readonly int INVOICENUMBER_SIZE=8;
		/// <summary>Suggested max length for data</summary>
		public static readonly int DATEEXPORTED_SIZE=9;
		/// <summary>Suggested max length for data</summary>
		public static readonly int INSERTEDBY_SIZE=100;
		/// <summary>Suggested max length for data</summary>
		public static readonly int LASTCHANGEDBY_SIZE=100;
		/// <summary>Suggested max length for data</summary>
		public static readonly int SPECIAL_POCOST_REF_SIZE=20;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGPR_CODE_SIZE=3;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGSTYLE_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGCOLOR_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGITEM_NUM_SIZE=48;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGSERIALNO_SIZE=41;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGSUPPLIER_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGMANUFACTURER_SIZE=80;
		/// <summary>Suggested max length for data</summary>
		public static readonly int ORIGUNIT_SIZE=6;
		#endregion /Constants

		#region Members

		/// <summary>
		/// Each underscore field holds the value its property had when the object was built,
		/// copied, read by Init or cleared by Delete. Callers change only the properties. Save's
		/// update branch compares each writable property with its field to choose which columns to
		/// send, and ResetFromCached copies the fields back over the properties. A field changes
		/// only in the constructors, Init and Delete, so setting one side without the other changes
		/// what Save writes.
		/// </summary>
		private int _seqNum;
		private string _estNum;
		private bool _subNum;
		private int _lineNum;
		private string _area;
		private string _pr_Code;
		private string _style;
		private string _color;
		private string _item_Num;
		private double _alength;
		private double _aWidth;
		private double _aQty;
		private double _aPrice;
		private double _aGp;
		private double _aTotal;
		private double _acost;
		private double _oLength;
		private double _oWidth;
		private double _oQty;
		private double _oPrice;
		private double _oGp;
		private double _oTotal;
		private double _oCost;
		private bool _imported;
		private string _units;
		private bool _useTaxLine;
		private double _aFrt;
		private double _aDiscPrct;
		private double _aNet;
		private double _aUseTax;
		private double _aOverHeadPrct;
		private double _aOverHead;
		private double _oFrt;
		private double _oDiscPrct;
		private double _oNet;
		private double _oUseTax;
		private double _oOverHeadPrct;
		private double _oOverHead;
		private string _serialNo;
		private string _supplier;
		private string _tMPEventName;
		private bool _aBiasLock;
		private bool _oBiasLock;
		/// <summary>
		/// Date members use the model's own Date type rather than DateTime. Save detects their
		/// changes with the != operator as it applies to that type.
		/// </summary>
		private Zenlavo.Model.Types.Date _estStartDate;
		private Zenlavo.Model.Types.Date _estCompDate;
		private string _templateNum;
		private bool _templateSubNum;
		private string _templateLine;
		private bool _actualOnly;
		private int _heaSeqNum;
		private Zenlavo.Model.Types.Date _dateExp;
		private string _status;
		private string _inventoryType;
		private string _importedFrom;
		private int _invSystemRefNum;
		private int _supplierSeqNum;
		private string _manufacturer;
		private int _manfSeqNum;
		private string _nstallerFirstName;
		private string _nstallerLastName;
		private string _postedByProgram;
		private string _user1;
		private string _user2;
		private int _colorSequenceNumber;
		private bool _forceZeroTotal;
		private string _reserved;
		private string _invoiceNumber;
		private Zenlavo.Model.Types.Date _dateExported;
		private bool _appendedToLine;
		private int _store;
		private int _jeHdrHstSeqNum;
		private double _oLoad;
		private double _aLoad;
		private int _tracked;
		private double _aGSTIncl;
		private double _oGSTIncl;
		private string _insertedBy;
		/// <summary>
		/// The four Inserted and LastChanged fields are set only by the constructors, Init and
		/// Delete. Neither the INSERT nor the UPDATE built by Save includes these columns.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _tBD_Color;
		private string _special_POCost_Ref;
		/// <summary>
		/// Save compares the nullable fields with lifted operators, so null and false count as
		/// different. A Bundled value moving from null to false is written as a change.
		/// </summary>
		private bool? _bundled;
		private string _bundleName;
		private bool? _bundleMaster;
		private double? _origActualCost;
		private double? _origAllowedCost;
		private double? _currentActualCost;
		private double? _currentAllowedCost;
		private string _origPR_Code;
		private string _origStyle;
		private string _origColor;
		private string _origItem_Num;
		private string _origSerialNo;
		private string _origSupplier;
		private string _origManufacturer;
		private int? _origColorSequenceNumber;
		private int? _origPricelistSequenceNumber;
		private bool? _overheadFixed;
		private string _origUnit;
		private bool? _priceLocked;
		private bool? _priceOverridden;
		private int? _isContractProduct;
		private bool? _useBillQty;
		private double? _aBillQty;
		private double? _aBillLength;
		private double? _oBillQty;
		private double? _oBillLength;
		private bool? _lockActualTotal;
		private bool? _lockAllowedTotal;
		#endregion /Members

		#region Properties

		/// <summary>Primary key</summary>
		public int SeqNum { get; internal set; }

		/// <summary>Max Length = 8</summary>
		public string EstNum { get; set; }

		/// <summary>
		/// SubNum holds a bool; Init reads it from a byte column through ConvertType, and Save
		/// passes the bool straight to AddWithValue.
		/// </summary>
		public bool SubNum { get; set; }

		/// <summary>
		/// LineNum is an ordinary writable column, not part of the key; Equals and GetHashCode
		/// ignore it.
		/// </summary>
		public int LineNum { get; set; }

		/// <summary>Max Length = 50</summary>
		public string Area { get; set; }

		/// <summary>Max Length = 2</summary>
		public string Pr_Code { get; set; }

		/// <summary>Max Length = 80</summary>
		public string Style { get; set; }

		/// <summary>Max Length = 80</summary>
		public string Color { get; set; }

		/// <summary>Max Length = 48</summary>
		public string Item_Num { get; set; }

		/// <summary>
		/// The A-prefixed measurement, price and cost values pair with the O-prefixed ones starting
		/// at OLength. Each is a separate column, and Save tracks and writes them independently.
		/// </summary>
		public double Alength { get; set; }

		public double AWidth { get; set; }

		public double AQty { get; set; }

		public double APrice { get; set; }

		public double AGp { get; set; }

		/// <summary>
		/// ATotal is stored exactly as set. Nothing in this class derives it from quantity, price,
		/// discount or overhead, so a caller that changes those inputs must also set the total
		/// before Save.
		/// </summary>
		public double ATotal { get; set; }

		public double Acost { get; set; }

		public double OLength { get; set; }

		public double OWidth { get; set; }

		public double OQty { get; set; }

		public double OPrice { get; set; }

		public double OGp { get; set; }

		/// <summary>
		/// Like ATotal, OTotal is written as set. ForceZeroTotal, LockActualTotal and
		/// LockAllowedTotal are separate stored columns that this class does not consult when
		/// saving.
		/// </summary>
		public double OTotal { get; set; }

		public double OCost { get; set; }

		public bool Imported { get; set; }

		/// <summary>Max Length = 5</summary>
		public string Units { get; set; }

		public bool UseTaxLine { get; set; }

		public double AFrt { get; set; }

		public double ADiscPrct { get; set; }

		public double ANet { get; set; }

		public double AUseTax { get; set; }

		public double AOverHeadPrct { get; set; }

		public double AOverHead { get; set; }

		public double OFrt { get; set; }

		public double ODiscPrct { get; set; }

		public double ONet { get; set; }

		public double OUseTax { get; set; }

		public double OOverHeadPrct { get; set; }

		public double OOverHead { get; set; }

		/// <summary>Max Length = 40</summary>
		public string SerialNo { get; set; }

		/// <summary>Max Length = 80</summary>
		public string Supplier { get; set; }

		/// <summary>Max Length = 25</summary>
		public string TMPEventName { get; set; }

		/// <summary>
		/// ABiasLock and OBiasLock are byte-backed flags that are read and written like any other
		/// column. Save does not check either of them before writing price or total columns.
		/// </summary>
		public bool ABiasLock { get; set; }

		public bool OBiasLock { get; set; }

		/// <summary>Max Length = 9</summary>
		public Zenlavo.Model.Types.Date EstStartDate { get; set; }

		/// <summary>Max Length = 9</summary>
		public Zenlavo.Model.Types.Date EstCompDate { get; set; }

		/// <summary>Max Length = 8</summary>
		public string TemplateNum { get; set; }

		public bool TemplateSubNum { get; set; }

		/// <summary>Max Length = 8</summary>
		public string TemplateLine { get; set; }

		public bool ActualOnly { get; set; }

		/// <summary>
		/// HeaSeqNum is an integer column separate from JeHdrHstSeqNum. Init reads it at ordinal 49
		/// and JeHdrHstSeqNum at 70, and Save tracks each on its own.
		/// </summary>
		public int HeaSeqNum { get; set; }

		/// <summary>Max Length = 9</summary>
		public Zenlavo.Model.Types.Date DateExp { get; set; }

		/// <summary>The status of the line in relation to inventory.  N = Inventory not managed; R = Required; B = Backordered; S = Specified; F = Reserved; T = Partially Shipped; P = Partially Received; O = Ordered; X = Filled; D = Drop­ship; C = Closed</summary>
		public string Status { get; set; }

		/// <summary>I = Invoiced or Internal, will not show in Receiving.  blank = Not Managed</summary>
		public string InventoryType { get; set; }

		/// <summary>blank = Not Imported; WI = WI; ES = ES; Q = Quickbook; I = Internet</summary>
		public string ImportedFrom { get; set; }

		/// <summary>Reference number from the import file.</summary>
		public int InvSystemRefNum { get; set; }

		/// <summary>SeqNum of the supplier in the inventory supplier table that is managing this jobsite detail</summary>
		public int SupplierSeqNum { get; set; }

		/// <summary>Max Length = 80</summary>
		public string Manufacturer { get; set; }

		/// <summary>SeqNum of the manufacturer in the inventory manufacturer table that is managing this jobsite detail</summary>
		public int ManfSeqNum { get; set; }

		/// <summary>First name of the installer</summary>
		public string nstallerFirstName { get; set; }

		/// <summary>Last name of the installer</summary>
		public string nstallerLastName { get; set; }

		/// <summary>The program used to generate the order (i.e., TIME, PURCH)</summary>
		public string PostedByProgram { get; set; }

		/// <summary>Reserved, can be used for anything.</summary>
		public string User1 { get; set; }

		/// <summary>Reserved, can be used for anything.</summary>
		public string User2 { get; set; }

		/// <summary>SeqNum of the item's color or fabric group in the database that is managing this jobsite detail</summary>
		public int ColorSequenceNumber { get; set; }

		/// <summary>
		/// ForceZeroTotal is only a stored flag here; Save writes ATotal and OTotal exactly as set
		/// whatever its value.
		/// </summary>
		public bool ForceZeroTotal { get; set; }

		/// <summary>Max Length = 256</summary>
		public string Reserved { get; set; }

		/// <summary>The invoice number when a line is invoiced</summary>
		public string InvoiceNumber { get; set; }

		/// <summary>Max Length = 9</summary>
		public Zenlavo.Model.Types.Date DateExported { get; set; }

		/// <summary>True if the line was appended to another</summary>
		public bool AppendedToLine { get; set; }

		/// <summary>
		/// Store is an integer that defaults to 0 on a new object and is written on insert like any
		/// other value.
		/// </summary>
		public int Store { get; set; }

		/// <summary>SeqNum of the jobsite header historical record</summary>
		public int JeHdrHstSeqNum { get; set; }

		/// <summary>Contractor length used with the OLoad (over getsed) field</summary>
		public double OLoad { get; set; }

		/// <summary>Regular length used with the ALoad field</summary>
		public double ALoad { get; set; }

		/// <summary>0=Untracked; 1=Tracked; and 2=Manual.  Untracked means the line will not interface with inventory or production processes.  Tracked means the item will be sent to inventory and production and will reserve and deduct stock if available/allowed.  Manual means the line will be sent to the production areas if designated like tracked items but will not interface with inventory.</summary>
		public int Tracked { get; set; }

		/// <summary>The GST Included General Ledger Account for the allowed column GST amount</summary>
		public double AGSTIncl { get; set; }

		/// <summary>The GST Included General Ledger Account for the over actual column GST amount</summary>
		public double OGSTIncl { get; set; }

		/// <summary>Max Length = 100</summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// The setter is internal, so code outside the assembly can read this value but not set it.
		/// It arrives from the table through Init, and Save never sends it.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>Max Length = 100</summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// This value drives the optimistic check in Save's update. The UPDATE matches the row only
		/// when the stored LastChangedDateTime equals this value, or is NULL when this is null.
		/// Save never writes the column; the Refresh after a successful save reloads it from the
		/// row.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		public bool TBD_Color { get; set; }

		/// <summary>Max Length = 20</summary>
		public string Special_POCost_Ref { get; set; }

		/// <summary>
		/// A new object leaves Bundled null, so the insert sends null for it unless the caller sets
		/// a value.
		/// </summary>
		public bool? Bundled { get; set; }

		/// <summary>Max Length = 20</summary>
		public string BundleName { get; set; }

		public bool? BundleMaster { get; set; }

		/// <summary>
		/// OrigActualCost through CurrentAllowedCost are nullable doubles. A NULL in the table
		/// stays null here rather than becoming 0, so check HasValue before using them in
		/// arithmetic.
		/// </summary>
		public double? OrigActualCost { get; set; }

		public double? OrigAllowedCost { get; set; }

		public double? CurrentActualCost { get; set; }

		public double? CurrentAllowedCost { get; set; }

		/// <summary>Max Length = 3</summary>
		public string OrigPR_Code { get; set; }

		/// <summary>Max Length = 80</summary>
		public string OrigStyle { get; set; }

		/// <summary>Max Length = 80</summary>
		public string OrigColor { get; set; }

		/// <summary>Max Length = 48</summary>
		public string OrigItem_Num { get; set; }

		/// <summary>Max Length = 41</summary>
		public string OrigSerialNo { get; set; }

		/// <summary>Max Length = 80</summary>
		public string OrigSupplier { get; set; }

		/// <summary>Max Length = 80</summary>
		public string OrigManufacturer { get; set; }

		/// <summary>
		/// A nullable int read with GetNullableInt at ordinal 96 and bound as is by Save.
		/// </summary>
		public int? OrigColorSequenceNumber { get; set; }

		public int? OrigPricelistSequenceNumber { get; set; }

		/// <summary>True if overheads would not change with new price</summary>
		public bool? OverheadFixed { get; set; }

		/// <summary>Max Length = 6</summary>
		public string OrigUnit { get; set; }

		/// <summary>True is price cannot be changed</summary>
		public bool? PriceLocked { get; set; }

		/// <summary>True if price overridden and stored in jobsite detail</summary>
		public bool? PriceOverridden { get; set; }

		/// <summary>Set to 0 when the item is not a contract product, as defined below.  If 0, then the item is not contract product.   Set to 1 when the item is a contract product and has not been converted.  Set to 2 after the first conversion to contract product prices or after changing amounts on an invoice.</summary>
		public int? IsContractProduct { get; set; }

		/// <summary>True will force a minimum bill quantity in shipping for the allowed actual columns</summary>
		public bool? UseBillQty { get; set; }

		/// <summary>The minimum bill quantity for the allowed actual columns</summary>
		public double? ABillQty { get; set; }

		/// <summary>The bill length used with the Allowed Qty</summary>
		public double? ABillLength { get; set; }

		/// <summary>The minimum bill quantity for the over actual columns</summary>
		public double? OBillQty { get; set; }

		/// <summary>The bill length used with the Over Qty</summary>
		public double? OBillLength { get; set; }

		/// <summary>
		/// LockActualTotal and LockAllowedTotal are stored flags. This class reads and writes them
		/// but does not stop ATotal or OTotal from changing.
		/// </summary>
		public bool? LockActualTotal { get; set; }

		public bool? LockAllowedTotal { get; set; }
		#endregion /Properties

		#region Implementation

		/// <summary>
		/// Determines whether this Object has a valid primary key.  This is used to determine
		/// whether a insert or update operation is needed.  This method does not guarantee
		/// the primary key is valid in the database.
		/// </summary>
		/// <returns>True if has a valid primary key.</returns>
		public override bool ExistsInDatabase
		{
			// The key check is only SeqNum != 0. Zero is both a new object's default and what
			// Delete resets the key to, so both go down Save's insert branch. A nonzero SeqNum is
			// trusted without a query: an object whose row was removed elsewhere still takes the
			// update branch, whose WHERE then matches no row.
			get
			{
				return (this.SeqNum != 0);
			}
		}

		/// <summary>
		/// Returns true if the current object appears to be an insert operation; otherwise false.
		/// This is a rough guess and depends on what the default values for primary keys would be
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				// Always the negation of ExistsInDatabase, so it follows SeqNum: true before the
				// first insert, false after it, and true again after a successful Delete.
				return !this.ExistsInDatabase;
			}
		}

		/// <summary>
		/// Returns identity/name combination.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Uses only SeqNum, so an unsaved object reports "0" and a row with key 42 reports
				// "42".
				return this.SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns identifing name for this class.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				// Returns the TABLE constant, the same text ToString returns as a literal.
				return TABLE;
			}
		}

		/// <summary>
		/// Saves current contents immediately to database.
		/// </summary>
		/// <returns>OperationResponseList with results</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the branches creates it. The catch block relies on this to
			// know whether it must build a response itself.
			OperationResponseList saveResponse = null;
			IDataValidator validator = null;
			try
			{
				// The command comes from DbLogon.SqlCommand and is disposed when this block ends,
				// after the UPDATE or INSERT has run. Refresh, called inside the block, takes its
				// own command from DbLogon.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//Insert or Update?
					if (this.ExistsInDatabase)
					{
						// The response is created before PreSave, so PreSave, validation and the
						// SQL result all add to the same list that Save returns.
						saveResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before both validation and the SET-list build. Any property
						// it changes is therefore validated and, if it now differs from its cache
						// field, written.
						PreSave(saveResponse, skipValidation);

						#region validation

						// With skipValidation true no validator is built, and the IsError check
						// below sees only what PreSave placed on the response.
						if (!skipValidation)
						{
							validator = GetDataValidator();
							// The validator is asked about an Update here and about an Insert in
							// the other branch, matching the branch chosen from SeqNum.
							saveResponse.Validation = validator.Validate(ModelOperation.Update);
						}

						#endregion /validation

						// When the response already reports an error, nothing is sent to the
						// database and PostSave is not called. Save returns the response holding
						// the errors.
						if (!saveResponse.IsError)
						{
							//Build query
							bool isFirst = true;
							// isFirst decides whether a comma precedes the next SET item, and
							// hasChanges records whether any item was added. Both start in the
							// state of a statement with no columns yet.
							bool hasChanges = false;
							// The UPDATE grows by one assignment per changed column. For example,
							// if only Area and APrice differ from their cached values and
							// LastChangedDateTime has a value, the final text is UPDATE
							// [dbo].[JEDtlHst] SET [Area]=@Area,[APrice]=@APrice WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime,
							// with parameters bound for just those four names.
							cmd.CommandText = "UPDATE [dbo].[JEDtlHst] SET ";
						  	// Every block below follows one pattern: compare the property with its
						  	// cache field, and on a difference append the column, bind its
						  	// parameter and set both flags. Strings compare by value, so
						  	// reassigning an equal string is no change, but null against a cached
						  	// empty string is one.
						  	if (this.EstNum!=_estNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[EstNum]=@EstNum";
								// String parameters are typed VarChar with the matching _SIZE
								// constant as their length. Each value passes through
								// AbstractBaseModel.EvalSqlString(false, true, ...) before
								// binding, and the insert branch binds the same columns the same
								// way.
								SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EstNum));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.SubNum!=_subNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[SubNum]=@SubNum";
								// Flags and numbers use the untyped AddWithValue overload, which
								// leaves SqlHelper to choose the SQL type from the C# value.
								SqlHelper.AddWithValue(cmd, "@SubNum", this.SubNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.LineNum!=_lineNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[LineNum]=@LineNum";
								SqlHelper.AddWithValue(cmd, "@LineNum", this.LineNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Area!=_area)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Pr_Code!=_pr_Code)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Style!=_style)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Style));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Color!=_color)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Item_Num!=_item_Num)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Item_Num]=@Item_Num";
								SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Item_Num));
								hasChanges = true;
								isFirst = false;
							}
						  	// Doubles are compared exactly, with no tolerance. A price reloaded as
						  	// 10.0 and set back to 10.0 causes no write, but any difference in the
						  	// last bit, such as one from recomputing the value through other
						  	// arithmetic, writes the column.
						  	if (this.Alength!=_alength)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Alength]=@Alength";
								SqlHelper.AddWithValue(cmd, "@Alength", this.Alength);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AWidth!=_aWidth)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AWidth]=@AWidth";
								SqlHelper.AddWithValue(cmd, "@AWidth", this.AWidth);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AQty!=_aQty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AQty]=@AQty";
								SqlHelper.AddWithValue(cmd, "@AQty", this.AQty);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.APrice!=_aPrice)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[APrice]=@APrice";
								SqlHelper.AddWithValue(cmd, "@APrice", this.APrice);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AGp!=_aGp)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AGp]=@AGp";
								SqlHelper.AddWithValue(cmd, "@AGp", this.AGp);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ATotal!=_aTotal)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ATotal]=@ATotal";
								SqlHelper.AddWithValue(cmd, "@ATotal", this.ATotal);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Acost!=_acost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Acost]=@Acost";
								SqlHelper.AddWithValue(cmd, "@Acost", this.Acost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OLength!=_oLength)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OLength]=@OLength";
								SqlHelper.AddWithValue(cmd, "@OLength", this.OLength);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OWidth!=_oWidth)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OWidth]=@OWidth";
								SqlHelper.AddWithValue(cmd, "@OWidth", this.OWidth);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OQty!=_oQty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OQty]=@OQty";
								SqlHelper.AddWithValue(cmd, "@OQty", this.OQty);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OPrice!=_oPrice)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OPrice]=@OPrice";
								SqlHelper.AddWithValue(cmd, "@OPrice", this.OPrice);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OGp!=_oGp)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OGp]=@OGp";
								SqlHelper.AddWithValue(cmd, "@OGp", this.OGp);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OTotal!=_oTotal)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OTotal]=@OTotal";
								SqlHelper.AddWithValue(cmd, "@OTotal", this.OTotal);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OCost!=_oCost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OCost]=@OCost";
								SqlHelper.AddWithValue(cmd, "@OCost", this.OCost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Imported!=_imported)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Imported]=@Imported";
								SqlHelper.AddWithValue(cmd, "@Imported", this.Imported);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Units!=_units)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.UseTaxLine!=_useTaxLine)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[UseTaxLine]=@UseTaxLine";
								SqlHelper.AddWithValue(cmd, "@UseTaxLine", this.UseTaxLine);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AFrt!=_aFrt)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AFrt]=@AFrt";
								SqlHelper.AddWithValue(cmd, "@AFrt", this.AFrt);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ADiscPrct!=_aDiscPrct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ADiscPrct]=@ADiscPrct";
								SqlHelper.AddWithValue(cmd, "@ADiscPrct", this.ADiscPrct);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ANet!=_aNet)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ANet]=@ANet";
								SqlHelper.AddWithValue(cmd, "@ANet", this.ANet);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AUseTax!=_aUseTax)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AUseTax]=@AUseTax";
								SqlHelper.AddWithValue(cmd, "@AUseTax", this.AUseTax);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AOverHeadPrct!=_aOverHeadPrct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AOverHeadPrct]=@AOverHeadPrct";
								SqlHelper.AddWithValue(cmd, "@AOverHeadPrct", this.AOverHeadPrct);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AOverHead!=_aOverHead)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AOverHead]=@AOverHead";
								SqlHelper.AddWithValue(cmd, "@AOverHead", this.AOverHead);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OFrt!=_oFrt)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OFrt]=@OFrt";
								SqlHelper.AddWithValue(cmd, "@OFrt", this.OFrt);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ODiscPrct!=_oDiscPrct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ODiscPrct]=@ODiscPrct";
								SqlHelper.AddWithValue(cmd, "@ODiscPrct", this.ODiscPrct);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ONet!=_oNet)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ONet]=@ONet";
								SqlHelper.AddWithValue(cmd, "@ONet", this.ONet);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OUseTax!=_oUseTax)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OUseTax]=@OUseTax";
								SqlHelper.AddWithValue(cmd, "@OUseTax", this.OUseTax);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OOverHeadPrct!=_oOverHeadPrct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OOverHeadPrct]=@OOverHeadPrct";
								SqlHelper.AddWithValue(cmd, "@OOverHeadPrct", this.OOverHeadPrct);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OOverHead!=_oOverHead)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OOverHead]=@OOverHead";
								SqlHelper.AddWithValue(cmd, "@OOverHead", this.OOverHead);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.SerialNo!=_serialNo)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SerialNo));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Supplier!=_supplier)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.TMPEventName!=_tMPEventName)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[TMPEventName]=@TMPEventName";
								// TMPEventName is bound as fixed-length Char 25 with a literal
								// size rather than a _SIZE constant. Status (1), InventoryType
								// (1), ImportedFrom (2), PostedByProgram (5), Reserved (256) and
								// BundleName (20) are bound the same way, so these literals are
								// the only place their lengths appear.
								SqlHelper.AddWithValue(cmd, "@TMPEventName", SqlDbType.Char, 25, AbstractBaseModel.EvalSqlString(false, true, this.TMPEventName));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ABiasLock!=_aBiasLock)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ABiasLock]=@ABiasLock";
								SqlHelper.AddWithValue(cmd, "@ABiasLock", this.ABiasLock);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OBiasLock!=_oBiasLock)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OBiasLock]=@OBiasLock";
								SqlHelper.AddWithValue(cmd, "@OBiasLock", this.OBiasLock);
								hasChanges = true;
								isFirst = false;
							}
						  	// Date members are bound without a declared SQL type or size, leaving
						  	// SqlHelper.AddWithValue to decide how a Date value, or a null
						  	// reference, is sent.
						  	if (this.EstStartDate!=_estStartDate)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[EstStartDate]=@EstStartDate";
								SqlHelper.AddWithValue(cmd, "@EstStartDate", this.EstStartDate);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.EstCompDate!=_estCompDate)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[EstCompDate]=@EstCompDate";
								SqlHelper.AddWithValue(cmd, "@EstCompDate", this.EstCompDate);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.TemplateNum!=_templateNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[TemplateNum]=@TemplateNum";
								SqlHelper.AddWithValue(cmd, "@TemplateNum", SqlDbType.VarChar, TEMPLATENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TemplateNum));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.TemplateSubNum!=_templateSubNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[TemplateSubNum]=@TemplateSubNum";
								SqlHelper.AddWithValue(cmd, "@TemplateSubNum", this.TemplateSubNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.TemplateLine!=_templateLine)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[TemplateLine]=@TemplateLine";
								SqlHelper.AddWithValue(cmd, "@TemplateLine", SqlDbType.VarChar, TEMPLATELINE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TemplateLine));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ActualOnly!=_actualOnly)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ActualOnly]=@ActualOnly";
								SqlHelper.AddWithValue(cmd, "@ActualOnly", this.ActualOnly);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.HeaSeqNum!=_heaSeqNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[HeaSeqNum]=@HeaSeqNum";
								SqlHelper.AddWithValue(cmd, "@HeaSeqNum", this.HeaSeqNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.DateExp!=_dateExp)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[DateExp]=@DateExp";
								SqlHelper.AddWithValue(cmd, "@DateExp", this.DateExp);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Status!=_status)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Status));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.InventoryType!=_inventoryType)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[InventoryType]=@InventoryType";
								SqlHelper.AddWithValue(cmd, "@InventoryType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.InventoryType));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ImportedFrom!=_importedFrom)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ImportedFrom]=@ImportedFrom";
								SqlHelper.AddWithValue(cmd, "@ImportedFrom", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.ImportedFrom));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.InvSystemRefNum!=_invSystemRefNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[InvSystemRefNum]=@InvSystemRefNum";
								SqlHelper.AddWithValue(cmd, "@InvSystemRefNum", this.InvSystemRefNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.SupplierSeqNum!=_supplierSeqNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[SupplierSeqNum]=@SupplierSeqNum";
								SqlHelper.AddWithValue(cmd, "@SupplierSeqNum", this.SupplierSeqNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Manufacturer!=_manufacturer)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Manufacturer));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ManfSeqNum!=_manfSeqNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ManfSeqNum]=@ManfSeqNum";
								SqlHelper.AddWithValue(cmd, "@ManfSeqNum", this.ManfSeqNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.nstallerFirstName!=_nstallerFirstName)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[nstallerFirstName]=@nstallerFirstName";
								SqlHelper.AddWithValue(cmd, "@nstallerFirstName", SqlDbType.VarChar, NSTALLERFIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.nstallerFirstName));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.nstallerLastName!=_nstallerLastName)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[nstallerLastName]=@nstallerLastName";
								SqlHelper.AddWithValue(cmd, "@nstallerLastName", SqlDbType.VarChar, NSTALLERLASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.nstallerLastName));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.PostedByProgram!=_postedByProgram)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[PostedByProgram]=@PostedByProgram";
								SqlHelper.AddWithValue(cmd, "@PostedByProgram", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, this.PostedByProgram));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.User1!=_user1)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[User1]=@User1";
								SqlHelper.AddWithValue(cmd, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.User2!=_user2)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[User2]=@User2";
								SqlHelper.AddWithValue(cmd, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ColorSequenceNumber!=_colorSequenceNumber)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ColorSequenceNumber]=@ColorSequenceNumber";
								SqlHelper.AddWithValue(cmd, "@ColorSequenceNumber", this.ColorSequenceNumber);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ForceZeroTotal!=_forceZeroTotal)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ForceZeroTotal]=@ForceZeroTotal";
								SqlHelper.AddWithValue(cmd, "@ForceZeroTotal", this.ForceZeroTotal);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Reserved!=_reserved)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Reserved]=@Reserved";
								SqlHelper.AddWithValue(cmd, "@Reserved", SqlDbType.Char, 256, AbstractBaseModel.EvalSqlString(false, true, this.Reserved));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.InvoiceNumber!=_invoiceNumber)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[InvoiceNumber]=@InvoiceNumber";
								SqlHelper.AddWithValue(cmd, "@InvoiceNumber", SqlDbType.VarChar, INVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InvoiceNumber));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.DateExported!=_dateExported)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[DateExported]=@DateExported";
								SqlHelper.AddWithValue(cmd, "@DateExported", this.DateExported);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AppendedToLine!=_appendedToLine)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AppendedToLine]=@AppendedToLine";
								SqlHelper.AddWithValue(cmd, "@AppendedToLine", this.AppendedToLine);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Store!=_store)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", this.Store);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.JeHdrHstSeqNum!=_jeHdrHstSeqNum)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[JeHdrHstSeqNum]=@JeHdrHstSeqNum";
								SqlHelper.AddWithValue(cmd, "@JeHdrHstSeqNum", this.JeHdrHstSeqNum);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OLoad!=_oLoad)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OLoad]=@OLoad";
								SqlHelper.AddWithValue(cmd, "@OLoad", this.OLoad);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ALoad!=_aLoad)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ALoad]=@ALoad";
								SqlHelper.AddWithValue(cmd, "@ALoad", this.ALoad);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Tracked!=_tracked)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Tracked]=@Tracked";
								SqlHelper.AddWithValue(cmd, "@Tracked", this.Tracked);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.AGSTIncl!=_aGSTIncl)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[AGSTIncl]=@AGSTIncl";
								SqlHelper.AddWithValue(cmd, "@AGSTIncl", this.AGSTIncl);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OGSTIncl!=_oGSTIncl)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OGSTIncl]=@OGSTIncl";
								SqlHelper.AddWithValue(cmd, "@OGSTIncl", this.OGSTIncl);
								hasChanges = true;
								isFirst = false;
							}
						  	// TBD_Color comes straight after OGSTIncl. The four Inserted and
						  	// LastChanged columns that sit between them in BASE_QUERY never enter
						  	// the SET list.
						  	if (this.TBD_Color!=_tBD_Color)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[TBD_Color]=@TBD_Color";
								SqlHelper.AddWithValue(cmd, "@TBD_Color", this.TBD_Color);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.Special_POCost_Ref!=_special_POCost_Ref)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Special_POCost_Ref]=@Special_POCost_Ref";
								SqlHelper.AddWithValue(cmd, "@Special_POCost_Ref", SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Special_POCost_Ref));
								hasChanges = true;
								isFirst = false;
							}
						  	// Nullable members use lifted comparison: null against null is no
						  	// change, and null against a value is one. Clearing OrigActualCost to
						  	// null on a stored row therefore writes it, and AddWithValue receives
						  	// the nullable value as is.
						  	if (this.Bundled!=_bundled)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[Bundled]=@Bundled";
								SqlHelper.AddWithValue(cmd, "@Bundled", this.Bundled);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.BundleName!=_bundleName)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[BundleName]=@BundleName";
								SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.BundleName));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.BundleMaster!=_bundleMaster)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[BundleMaster]=@BundleMaster";
								SqlHelper.AddWithValue(cmd, "@BundleMaster", this.BundleMaster);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigActualCost!=_origActualCost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigActualCost]=@OrigActualCost";
								SqlHelper.AddWithValue(cmd, "@OrigActualCost", this.OrigActualCost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigAllowedCost!=_origAllowedCost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigAllowedCost]=@OrigAllowedCost";
								SqlHelper.AddWithValue(cmd, "@OrigAllowedCost", this.OrigAllowedCost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.CurrentActualCost!=_currentActualCost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[CurrentActualCost]=@CurrentActualCost";
								SqlHelper.AddWithValue(cmd, "@CurrentActualCost", this.CurrentActualCost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.CurrentAllowedCost!=_currentAllowedCost)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[CurrentAllowedCost]=@CurrentAllowedCost";
								SqlHelper.AddWithValue(cmd, "@CurrentAllowedCost", this.CurrentAllowedCost);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigPR_Code!=_origPR_Code)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigPR_Code]=@OrigPR_Code";
								SqlHelper.AddWithValue(cmd, "@OrigPR_Code", SqlDbType.VarChar, ORIGPR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigPR_Code));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigStyle!=_origStyle)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigStyle]=@OrigStyle";
								SqlHelper.AddWithValue(cmd, "@OrigStyle", SqlDbType.VarChar, ORIGSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigStyle));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigColor!=_origColor)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigColor]=@OrigColor";
								SqlHelper.AddWithValue(cmd, "@OrigColor", SqlDbType.VarChar, ORIGCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigColor));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigItem_Num!=_origItem_Num)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigItem_Num]=@OrigItem_Num";
								SqlHelper.AddWithValue(cmd, "@OrigItem_Num", SqlDbType.VarChar, ORIGITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigItem_Num));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigSerialNo!=_origSerialNo)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigSerialNo]=@OrigSerialNo";
								SqlHelper.AddWithValue(cmd, "@OrigSerialNo", SqlDbType.VarChar, ORIGSERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigSerialNo));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigSupplier!=_origSupplier)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigSupplier]=@OrigSupplier";
								SqlHelper.AddWithValue(cmd, "@OrigSupplier", SqlDbType.VarChar, ORIGSUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigSupplier));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigManufacturer!=_origManufacturer)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigManufacturer]=@OrigManufacturer";
								SqlHelper.AddWithValue(cmd, "@OrigManufacturer", SqlDbType.VarChar, ORIGMANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigManufacturer));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigColorSequenceNumber!=_origColorSequenceNumber)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigColorSequenceNumber]=@OrigColorSequenceNumber";
								SqlHelper.AddWithValue(cmd, "@OrigColorSequenceNumber", this.OrigColorSequenceNumber);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigPricelistSequenceNumber!=_origPricelistSequenceNumber)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigPricelistSequenceNumber]=@OrigPricelistSequenceNumber";
								SqlHelper.AddWithValue(cmd, "@OrigPricelistSequenceNumber", this.OrigPricelistSequenceNumber);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OverheadFixed!=_overheadFixed)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OverheadFixed]=@OverheadFixed";
								SqlHelper.AddWithValue(cmd, "@OverheadFixed", this.OverheadFixed);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OrigUnit!=_origUnit)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OrigUnit]=@OrigUnit";
								SqlHelper.AddWithValue(cmd, "@OrigUnit", SqlDbType.VarChar, ORIGUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigUnit));
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.PriceLocked!=_priceLocked)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[PriceLocked]=@PriceLocked";
								SqlHelper.AddWithValue(cmd, "@PriceLocked", this.PriceLocked);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.PriceOverridden!=_priceOverridden)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[PriceOverridden]=@PriceOverridden";
								SqlHelper.AddWithValue(cmd, "@PriceOverridden", this.PriceOverridden);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.IsContractProduct!=_isContractProduct)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[IsContractProduct]=@IsContractProduct";
								SqlHelper.AddWithValue(cmd, "@IsContractProduct", this.IsContractProduct);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.UseBillQty!=_useBillQty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[UseBillQty]=@UseBillQty";
								SqlHelper.AddWithValue(cmd, "@UseBillQty", this.UseBillQty);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ABillQty!=_aBillQty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ABillQty]=@ABillQty";
								SqlHelper.AddWithValue(cmd, "@ABillQty", this.ABillQty);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.ABillLength!=_aBillLength)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[ABillLength]=@ABillLength";
								SqlHelper.AddWithValue(cmd, "@ABillLength", this.ABillLength);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OBillQty!=_oBillQty)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OBillQty]=@OBillQty";
								SqlHelper.AddWithValue(cmd, "@OBillQty", this.OBillQty);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.OBillLength!=_oBillLength)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[OBillLength]=@OBillLength";
								SqlHelper.AddWithValue(cmd, "@OBillLength", this.OBillLength);
								hasChanges = true;
								isFirst = false;
							}
						  	if (this.LockActualTotal!=_lockActualTotal)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[LockActualTotal]=@LockActualTotal";
								SqlHelper.AddWithValue(cmd, "@LockActualTotal", this.LockActualTotal);
								hasChanges = true;
								isFirst = false;
							}
						  	// This is the last of the 105 tracked columns. A new column needs its
						  	// own block here as well as a place in the INSERT text.
						  	if (this.LockAllowedTotal!=_lockAllowedTotal)
							{
								cmd.CommandText += (isFirst ? "" : ",") + @"[LockAllowedTotal]=@LockAllowedTotal";
								SqlHelper.AddWithValue(cmd, "@LockAllowedTotal", this.LockAllowedTotal);
								hasChanges = true;
								isFirst = false;
							}
						// The key condition is appended even when no column changed, which leaves
						// text such as SET  WHERE [SeqNum]=@SeqNum; that text is never executed,
						// because hasChanges stays false.
						cmd.CommandText +=" WHERE [SeqNum]=@SeqNum ";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						// This is an optimistic concurrency check: the row is updated only if its
						// LastChangedDateTime still equals the value this object holds, so a row
						// changed elsewhere since loading matches nothing. SQL = NULL never
						// matches, which is why a null timestamp needs the separate IS NULL form.
						// The value compared is the property, so Merge or ResetFromCached decide
						// which timestamp is checked.
						if (this.LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
						else
						{
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                    // .Value unwraps the DateTime? safely because this branch runs
                                    // only when it is not null.
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
						 }

							// Only a statement with at least one SET column reaches the database.
							// An unchanged object skips both the UPDATE and the Refresh but still
							// runs PostSave below.
							if (hasChanges)
							{
								// The SQL outcome is added to the response under the name "Save".
								// Whether the write worked is then judged from sr.IsError alone.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								saveResponse.AddResult("Save", sr);
								// Refresh runs only after a successful write. It rereads the row
								// by SeqNum and resets both properties and cache, so values set in
								// the row arrive in this object and the next Save starts with
								// nothing pending. Its boolean result is ignored here.
								if (!sr.IsError)
								{
									//Refresh to undo any session changes
									this.Refresh();
								}
							}

							// PostSave runs whether or not any column was written and whether or
							// not the write succeeded, as long as the earlier IsError check
							// passed.
							PostSave(saveResponse, skipValidation);
						}
					}
					else
					{
						// This branch is reached when SeqNum is 0: a new object, a copy with a
						// cleared key, or an object after a successful Delete.
						saveResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// As in the update branch, PreSave runs before validation and before any
						// parameter is bound, so values it sets are both validated and inserted.
						PreSave(saveResponse, skipValidation);

						#region validation

						if (!skipValidation)
						{
							validator = GetDataValidator();
							saveResponse.Validation = validator.Validate(ModelOperation.Insert);
						}

						#endregion /validation

						// An error already on the response skips the INSERT and PostSave, just as
						// in the update branch.
						if (!saveResponse.IsError)
						{

							// The INSERT lists the same 105 columns the update tracks, in
							// BASE_QUERY order. It leaves out SeqNum, whose value comes back as
							// the identity, and the four Inserted and LastChanged columns. Every
							// listed column is sent with its current property value, changed or
							// not, so the cache plays no part in an insert. Each @name in VALUES
							// needs a matching AddWithValue call below.
							cmd.CommandText = "INSERT INTO [dbo].[JEDtlHst] ([EstNum],[SubNum],[LineNum],[Area],[Pr_Code],[Style],[Color],[Item_Num],[Alength],[AWidth],[AQty],[APrice],[AGp],[ATotal],[Acost],[OLength],[OWidth],[OQty],[OPrice],[OGp],[OTotal],[OCost],[Imported],[Units],[UseTaxLine],[AFrt],[ADiscPrct],[ANet],[AUseTax],[AOverHeadPrct],[AOverHead],[OFrt],[ODiscPrct],[ONet],[OUseTax],[OOverHeadPrct],[OOverHead],[SerialNo],[Supplier],[TMPEventName],[ABiasLock],[OBiasLock],[EstStartDate],[EstCompDate],[TemplateNum],[TemplateSubNum],[TemplateLine],[ActualOnly],[HeaSeqNum],[DateExp],[Status],[InventoryType],[ImportedFrom],[InvSystemRefNum],[SupplierSeqNum],[Manufacturer],[ManfSeqNum],[nstallerFirstName],[nstallerLastName],[PostedByProgram],[User1],[User2],[ColorSequenceNumber],[ForceZeroTotal],[Reserved],[InvoiceNumber],[DateExported],[AppendedToLine],[Store],[JeHdrHstSeqNum],[OLoad],[ALoad],[Tracked],[AGSTIncl],[OGSTIncl],[TBD_Color],[Special_POCost_Ref],[Bundled],[BundleName],[BundleMaster],[OrigActualCost],[OrigAllowedCost],[CurrentActualCost],[CurrentAllowedCost],[OrigPR_Code],[OrigStyle],[OrigColor],[OrigItem_Num],[OrigSerialNo],[OrigSupplier],[OrigManufacturer],[OrigColorSequenceNumber],[OrigPricelistSequenceNumber],[OverheadFixed],[OrigUnit],[PriceLocked],[PriceOverridden],[IsContractProduct],[UseBillQty],[ABillQty],[ABillLength],[OBillQty],[OBillLength],[LockActualTotal],[LockAllowedTotal]) VALUES (@EstNum,@SubNum,@LineNum,@Area,@Pr_Code,@Style,@Color,@Item_Num,@Alength,@AWidth,@AQty,@APrice,@AGp,@ATotal,@Acost,@OLength,@OWidth,@OQty,@OPrice,@OGp,@OTotal,@OCost,@Imported,@Units,@UseTaxLine,@AFrt,@ADiscPrct,@ANet,@AUseTax,@AOverHeadPrct,@AOverHead,@OFrt,@ODiscPrct,@ONet,@OUseTax,@OOverHeadPrct,@OOverHead,@SerialNo,@Supplier,@TMPEventName,@ABiasLock,@OBiasLock,@EstStartDate,@EstCompDate,@TemplateNum,@TemplateSubNum,@TemplateLine,@ActualOnly,@HeaSeqNum,@DateExp,@Status,@InventoryType,@ImportedFrom,@InvSystemRefNum,@SupplierSeqNum,@Manufacturer,@ManfSeqNum,@nstallerFirstName,@nstallerLastName,@PostedByProgram,@User1,@User2,@ColorSequenceNumber,@ForceZeroTotal,@Reserved,@InvoiceNumber,@DateExported,@AppendedToLine,@Store,@JeHdrHstSeqNum,@OLoad,@ALoad,@Tracked,@AGSTIncl,@OGSTIncl,@TBD_Color,@Special_POCost_Ref,@Bundled,@BundleName,@BundleMaster,@OrigActualCost,@OrigAllowedCost,@CurrentActualCost,@CurrentAllowedCost,@OrigPR_Code,@OrigStyle,@OrigColor,@OrigItem_Num,@OrigSerialNo,@OrigSupplier,@OrigManufacturer,@OrigColorSequenceNumber,@OrigPricelistSequenceNumber,@OverheadFixed,@OrigUnit,@PriceLocked,@PriceOverridden,@IsContractProduct,@UseBillQty,@ABillQty,@ABillLength,@OBillQty,@OBillLength,@LockActualTotal,@LockAllowedTotal)";
							// Parameters are bound exactly as in the update branch, so a column's
							// type, size and string processing do not depend on which branch
							// writes it.
							SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EstNum));
							SqlHelper.AddWithValue(cmd, "@SubNum", this.SubNum);
							SqlHelper.AddWithValue(cmd, "@LineNum", this.LineNum);
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area));
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code));
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Style));
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
							SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Item_Num));
							SqlHelper.AddWithValue(cmd, "@Alength", this.Alength);
							SqlHelper.AddWithValue(cmd, "@AWidth", this.AWidth);
							SqlHelper.AddWithValue(cmd, "@AQty", this.AQty);
							SqlHelper.AddWithValue(cmd, "@APrice", this.APrice);
							SqlHelper.AddWithValue(cmd, "@AGp", this.AGp);
							SqlHelper.AddWithValue(cmd, "@ATotal", this.ATotal);
							SqlHelper.AddWithValue(cmd, "@Acost", this.Acost);
							SqlHelper.AddWithValue(cmd, "@OLength", this.OLength);
							SqlHelper.AddWithValue(cmd, "@OWidth", this.OWidth);
							SqlHelper.AddWithValue(cmd, "@OQty", this.OQty);
							SqlHelper.AddWithValue(cmd, "@OPrice", this.OPrice);
							SqlHelper.AddWithValue(cmd, "@OGp", this.OGp);
							SqlHelper.AddWithValue(cmd, "@OTotal", this.OTotal);
							SqlHelper.AddWithValue(cmd, "@OCost", this.OCost);
							SqlHelper.AddWithValue(cmd, "@Imported", this.Imported);
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
							SqlHelper.AddWithValue(cmd, "@UseTaxLine", this.UseTaxLine);
							SqlHelper.AddWithValue(cmd, "@AFrt", this.AFrt);
							SqlHelper.AddWithValue(cmd, "@ADiscPrct", this.ADiscPrct);
							SqlHelper.AddWithValue(cmd, "@ANet", this.ANet);
							SqlHelper.AddWithValue(cmd, "@AUseTax", this.AUseTax);
							SqlHelper.AddWithValue(cmd, "@AOverHeadPrct", this.AOverHeadPrct);
							SqlHelper.AddWithValue(cmd, "@AOverHead", this.AOverHead);
							SqlHelper.AddWithValue(cmd, "@OFrt", this.OFrt);
							SqlHelper.AddWithValue(cmd, "@ODiscPrct", this.ODiscPrct);
							SqlHelper.AddWithValue(cmd, "@ONet", this.ONet);
							SqlHelper.AddWithValue(cmd, "@OUseTax", this.OUseTax);
							SqlHelper.AddWithValue(cmd, "@OOverHeadPrct", this.OOverHeadPrct);
							SqlHelper.AddWithValue(cmd, "@OOverHead", this.OOverHead);
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SerialNo));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
							SqlHelper.AddWithValue(cmd, "@TMPEventName", SqlDbType.Char, 25, AbstractBaseModel.EvalSqlString(false, true, this.TMPEventName));
							SqlHelper.AddWithValue(cmd, "@ABiasLock", this.ABiasLock);
							SqlHelper.AddWithValue(cmd, "@OBiasLock", this.OBiasLock);
							// Date members, including the null ones of a new object, are bound
							// without a declared type.
							SqlHelper.AddWithValue(cmd, "@EstStartDate", this.EstStartDate);
							SqlHelper.AddWithValue(cmd, "@EstCompDate", this.EstCompDate);
							SqlHelper.AddWithValue(cmd, "@TemplateNum", SqlDbType.VarChar, TEMPLATENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TemplateNum));
							SqlHelper.AddWithValue(cmd, "@TemplateSubNum", this.TemplateSubNum);
							SqlHelper.AddWithValue(cmd, "@TemplateLine", SqlDbType.VarChar, TEMPLATELINE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TemplateLine));
							SqlHelper.AddWithValue(cmd, "@ActualOnly", this.ActualOnly);
							SqlHelper.AddWithValue(cmd, "@HeaSeqNum", this.HeaSeqNum);
							SqlHelper.AddWithValue(cmd, "@DateExp", this.DateExp);
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Status));
							SqlHelper.AddWithValue(cmd, "@InventoryType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.InventoryType));
							SqlHelper.AddWithValue(cmd, "@ImportedFrom", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, this.ImportedFrom));
							SqlHelper.AddWithValue(cmd, "@InvSystemRefNum", this.InvSystemRefNum);
							SqlHelper.AddWithValue(cmd, "@SupplierSeqNum", this.SupplierSeqNum);
							SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Manufacturer));
							SqlHelper.AddWithValue(cmd, "@ManfSeqNum", this.ManfSeqNum);
							SqlHelper.AddWithValue(cmd, "@nstallerFirstName", SqlDbType.VarChar, NSTALLERFIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.nstallerFirstName));
							SqlHelper.AddWithValue(cmd, "@nstallerLastName", SqlDbType.VarChar, NSTALLERLASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.nstallerLastName));
							SqlHelper.AddWithValue(cmd, "@PostedByProgram", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, this.PostedByProgram));
							SqlHelper.AddWithValue(cmd, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
							SqlHelper.AddWithValue(cmd, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
							SqlHelper.AddWithValue(cmd, "@ColorSequenceNumber", this.ColorSequenceNumber);
							SqlHelper.AddWithValue(cmd, "@ForceZeroTotal", this.ForceZeroTotal);
							SqlHelper.AddWithValue(cmd, "@Reserved", SqlDbType.Char, 256, AbstractBaseModel.EvalSqlString(false, true, this.Reserved));
							SqlHelper.AddWithValue(cmd, "@InvoiceNumber", SqlDbType.VarChar, INVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InvoiceNumber));
							SqlHelper.AddWithValue(cmd, "@DateExported", this.DateExported);
							SqlHelper.AddWithValue(cmd, "@AppendedToLine", this.AppendedToLine);
							SqlHelper.AddWithValue(cmd, "@Store", this.Store);
							SqlHelper.AddWithValue(cmd, "@JeHdrHstSeqNum", this.JeHdrHstSeqNum);
							SqlHelper.AddWithValue(cmd, "@OLoad", this.OLoad);
							SqlHelper.AddWithValue(cmd, "@ALoad", this.ALoad);
							SqlHelper.AddWithValue(cmd, "@Tracked", this.Tracked);
							SqlHelper.AddWithValue(cmd, "@AGSTIncl", this.AGSTIncl);
							SqlHelper.AddWithValue(cmd, "@OGSTIncl", this.OGSTIncl);
							SqlHelper.AddWithValue(cmd, "@TBD_Color", this.TBD_Color);
							SqlHelper.AddWithValue(cmd, "@Special_POCost_Ref", SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Special_POCost_Ref));
							// Nullable members go to AddWithValue as they are; on a new object
							// most of them are still null here.
							SqlHelper.AddWithValue(cmd, "@Bundled", this.Bundled);
							SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.BundleName));
							SqlHelper.AddWithValue(cmd, "@BundleMaster", this.BundleMaster);
							SqlHelper.AddWithValue(cmd, "@OrigActualCost", this.OrigActualCost);
							SqlHelper.AddWithValue(cmd, "@OrigAllowedCost", this.OrigAllowedCost);
							SqlHelper.AddWithValue(cmd, "@CurrentActualCost", this.CurrentActualCost);
							SqlHelper.AddWithValue(cmd, "@CurrentAllowedCost", this.CurrentAllowedCost);
							SqlHelper.AddWithValue(cmd, "@OrigPR_Code", SqlDbType.VarChar, ORIGPR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigPR_Code));
							SqlHelper.AddWithValue(cmd, "@OrigStyle", SqlDbType.VarChar, ORIGSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigStyle));
							SqlHelper.AddWithValue(cmd, "@OrigColor", SqlDbType.VarChar, ORIGCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigColor));
							SqlHelper.AddWithValue(cmd, "@OrigItem_Num", SqlDbType.VarChar, ORIGITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigItem_Num));
							SqlHelper.AddWithValue(cmd, "@OrigSerialNo", SqlDbType.VarChar, ORIGSERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigSerialNo));
							SqlHelper.AddWithValue(cmd, "@OrigSupplier", SqlDbType.VarChar, ORIGSUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigSupplier));
							SqlHelper.AddWithValue(cmd, "@OrigManufacturer", SqlDbType.VarChar, ORIGMANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigManufacturer));
							SqlHelper.AddWithValue(cmd, "@OrigColorSequenceNumber", this.OrigColorSequenceNumber);
							SqlHelper.AddWithValue(cmd, "@OrigPricelistSequenceNumber", this.OrigPricelistSequenceNumber);
							SqlHelper.AddWithValue(cmd, "@OverheadFixed", this.OverheadFixed);
							SqlHelper.AddWithValue(cmd, "@OrigUnit", SqlDbType.VarChar, ORIGUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrigUnit));
							SqlHelper.AddWithValue(cmd, "@PriceLocked", this.PriceLocked);
							SqlHelper.AddWithValue(cmd, "@PriceOverridden", this.PriceOverridden);
							SqlHelper.AddWithValue(cmd, "@IsContractProduct", this.IsContractProduct);
							SqlHelper.AddWithValue(cmd, "@UseBillQty", this.UseBillQty);
							SqlHelper.AddWithValue(cmd, "@ABillQty", this.ABillQty);
							SqlHelper.AddWithValue(cmd, "@ABillLength", this.ABillLength);
							SqlHelper.AddWithValue(cmd, "@OBillQty", this.OBillQty);
							SqlHelper.AddWithValue(cmd, "@OBillLength", this.OBillLength);
							SqlHelper.AddWithValue(cmd, "@LockActualTotal", this.LockActualTotal);
							SqlHelper.AddWithValue(cmd, "@LockAllowedTotal", this.LockAllowedTotal);
							// Runs the INSERT; on success, sr.Identity carries the new row's
							// identity value.
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							// Stored under the same "Save" name as an update result, so callers
							// read both branches the same way.
							saveResponse.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum; with the key still 0 the reload would search for
								// key 0. Once it is set, ExistsInDatabase turns true and later
								// saves take the update branch. Only the property is set here, and
								// Init inside Refresh then copies it into the cache.
								this.SeqNum = sr.Identity;

								//Refresh to undo any session changes
								this.Refresh();
							}

							// After an insert, PostSave runs even when the INSERT itself failed;
							// only an error already on the response before the SQL skips it.
							PostSave(saveResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, whether from getting the command, PreSave, validation or the SQL,
				// is logged and then recorded on the response instead of propagating.
				LOG.Error(ex);
				// If the exception came before either branch built a response, one is created
				// here. It chooses Update or Insert from the current SeqNum, the same way the
				// branches do.
				if (saveResponse == null) saveResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				saveResponse.AddResult("Save" , ex);
			}
			// Failures arrive as results in this list rather than as exceptions, so callers must
			// check it.
			return saveResponse;
		}

		/// <summary>
		/// Replaces contents with values stored in database based on primary key.
		/// </summary>
		/// <returns>True if successfully refreshed.</returns>
		public override bool Refresh()
		{
			// success stays false unless a row was actually read.
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY keeps the column order that Init's ordinals expect, and it reads
					// WITH(NOLOCK), so it can return data from transactions not yet committed. For
					// an unsaved object this looks up SeqNum 0.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// With no matching row, for example after the row was deleted, Refresh
						// returns false and leaves every property and cache field as it was.
						if (rs.Read())
						{
							// Init overwrites both properties and cache, discarding any unsaved
							// property edits; this is how a successful Save clears its pending
							// changes.
							this.Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and reported only as a false return.
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Retrieves an instance of this class from the database based on passed primary
		/// key.
		/// </summary>
		/// <returns>Null if object not found.</returns>
		public static JEDtlHst Get(int SeqNum)
		{
			// Null covers both a missing row and a failed query; only the log records an
			// exception.
			JEDtlHst retVal = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the default constructor, Init and
							// AddOnInit(false), so the returned object's cache matches the row and
							// nothing is pending.
							retVal = new JEDtlHst(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// Retrieves an List of this class from the database based on a WHERE IN.  Will
		/// return an empty list if no records are found.
		/// </summary>
		public static List<JEDtlHst> Get(List<int> SeqNum)
		{
			// The list starts empty, so when no key matches the method returns an empty list, not
			// null.
			List<JEDtlHst> list = new List<JEDtlHst>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// SqlHelper.AddSqlInClause builds the [SeqNum] condition from the key list,
					// using parameter names based on the @Param prefix, and appends it after this
					// WHERE.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Rows come back in whatever order the server returns them, since
							// BASE_QUERY has no ORDER BY. A key with no row is simply absent from
							// the result.
							list.Add(new JEDtlHst(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any error the partly filled list is replaced by a new empty one, so a failure
				// returns the same empty result as finding no rows.
				list = new List<JEDtlHst>();
			}
			return list;
		}

		/// <summary>
		/// Base SELECT query returning all columns of the table.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [JEDtlHst].[SeqNum],[JEDtlHst].[EstNum],[JEDtlHst].[SubNum],[JEDtlHst].[LineNum],[JEDtlHst].[Area],[JEDtlHst].[Pr_Code],[JEDtlHst].[Style],[JEDtlHst].[Color],[JEDtlHst].[Item_Num],[JEDtlHst].[Alength],[JEDtlHst].[AWidth],[JEDtlHst].[AQty],[JEDtlHst].[APrice],[JEDtlHst].[AGp],[JEDtlHst].[ATotal],[JEDtlHst].[Acost],[JEDtlHst].[OLength],[JEDtlHst].[OWidth],[JEDtlHst].[OQty],[JEDtlHst].[OPrice],[JEDtlHst].[OGp],[JEDtlHst].[OTotal],[JEDtlHst].[OCost],[JEDtlHst].[Imported],[JEDtlHst].[Units],[JEDtlHst].[UseTaxLine],[JEDtlHst].[AFrt],[JEDtlHst].[ADiscPrct],[JEDtlHst].[ANet],[JEDtlHst].[AUseTax],[JEDtlHst].[AOverHeadPrct],[JEDtlHst].[AOverHead],[JEDtlHst].[OFrt],[JEDtlHst].[ODiscPrct],[JEDtlHst].[ONet],[JEDtlHst].[OUseTax],[JEDtlHst].[OOverHeadPrct],[JEDtlHst].[OOverHead],[JEDtlHst].[SerialNo],[JEDtlHst].[Supplier],[JEDtlHst].[TMPEventName],[JEDtlHst].[ABiasLock],[JEDtlHst].[OBiasLock],[JEDtlHst].[EstStartDate],[JEDtlHst].[EstCompDate],[JEDtlHst].[TemplateNum],[JEDtlHst].[TemplateSubNum],[JEDtlHst].[TemplateLine],[JEDtlHst].[ActualOnly],[JEDtlHst].[HeaSeqNum],[JEDtlHst].[DateExp],[JEDtlHst].[Status],[JEDtlHst].[InventoryType],[JEDtlHst].[ImportedFrom],[JEDtlHst].[InvSystemRefNum],[JEDtlHst].[SupplierSeqNum],[JEDtlHst].[Manufacturer],[JEDtlHst].[ManfSeqNum],[JEDtlHst].[nstallerFirstName],[JEDtlHst].[nstallerLastName],[JEDtlHst].[PostedByProgram],[JEDtlHst].[User1],[JEDtlHst].[User2],[JEDtlHst].[ColorSequenceNumber],[JEDtlHst].[ForceZeroTotal],[JEDtlHst].[Reserved],[JEDtlHst].[InvoiceNumber],[JEDtlHst].[DateExported],[JEDtlHst].[AppendedToLine],[JEDtlHst].[Store],[JEDtlHst].[JeHdrHstSeqNum],[JEDtlHst].[OLoad],[JEDtlHst].[ALoad],[JEDtlHst].[Tracked],[JEDtlHst].[AGSTIncl],[JEDtlHst].[OGSTIncl],[JEDtlHst].[InsertedBy],[JEDtlHst].[InsertedDateTime],[JEDtlHst].[LastChangedBy],[JEDtlHst].[LastChangedDateTime],[JEDtlHst].[TBD_Color],[JEDtlHst].[Special_POCost_Ref],[JEDtlHst].[Bundled],[JEDtlHst].[BundleName],[JEDtlHst].[BundleMaster],[JEDtlHst].[OrigActualCost],[JEDtlHst].[OrigAllowedCost],[JEDtlHst].[CurrentActualCost],[JEDtlHst].[CurrentAllowedCost],[JEDtlHst].[OrigPR_Code],[JEDtlHst].[OrigStyle],[JEDtlHst].[OrigColor],[JEDtlHst].[OrigItem_Num],[JEDtlHst].[OrigSerialNo],[JEDtlHst].[OrigSupplier],[JEDtlHst].[OrigManufacturer],[JEDtlHst].[OrigColorSequenceNumber],[JEDtlHst].[OrigPricelistSequenceNumber],[JEDtlHst].[OverheadFixed],[JEDtlHst].[OrigUnit],[JEDtlHst].[PriceLocked],[JEDtlHst].[PriceOverridden],[JEDtlHst].[IsContractProduct],[JEDtlHst].[UseBillQty],[JEDtlHst].[ABillQty],[JEDtlHst].[ABillLength],[JEDtlHst].[OBillQty],[JEDtlHst].[OBillLength],[JEDtlHst].[LockActualTotal],[JEDtlHst].[LockAllowedTotal] FROM [dbo].[JEDtlHst] WITH(NOLOCK) ";

		/// <summary>
		/// Resets current instance to the values inserted when the instance was created.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every cache field back over its property, SeqNum and the four audit values
			// included. This undoes edits made since the last construction, Init or Delete, after
			// which Save's update branch finds nothing to write. The database is not consulted;
			// Refresh is the method that rereads the stored row.
			SeqNum = this._seqNum;
			EstNum = this._estNum;
			SubNum = this._subNum;
			LineNum = this._lineNum;
			Area = this._area;
			Pr_Code = this._pr_Code;
			Style = this._style;
			Color = this._color;
			Item_Num = this._item_Num;
			Alength = this._alength;
			AWidth = this._aWidth;
			AQty = this._aQty;
			APrice = this._aPrice;
			AGp = this._aGp;
			ATotal = this._aTotal;
			Acost = this._acost;
			OLength = this._oLength;
			OWidth = this._oWidth;
			OQty = this._oQty;
			OPrice = this._oPrice;
			OGp = this._oGp;
			OTotal = this._oTotal;
			OCost = this._oCost;
			Imported = this._imported;
			Units = this._units;
			UseTaxLine = this._useTaxLine;
			AFrt = this._aFrt;
			ADiscPrct = this._aDiscPrct;
			ANet = this._aNet;
			AUseTax = this._aUseTax;
			AOverHeadPrct = this._aOverHeadPrct;
			AOverHead = this._aOverHead;
			OFrt = this._oFrt;
			ODiscPrct = this._oDiscPrct;
			ONet = this._oNet;
			OUseTax = this._oUseTax;
			OOverHeadPrct = this._oOverHeadPrct;
			OOverHead = this._oOverHead;
			SerialNo = this._serialNo;
			Supplier = this._supplier;
			TMPEventName = this._tMPEventName;
			ABiasLock = this._aBiasLock;
			OBiasLock = this._oBiasLock;
			EstStartDate = this._estStartDate;
			EstCompDate = this._estCompDate;
			TemplateNum = this._templateNum;
			TemplateSubNum = this._templateSubNum;
			TemplateLine = this._templateLine;
			ActualOnly = this._actualOnly;
			HeaSeqNum = this._heaSeqNum;
			DateExp = this._dateExp;
			Status = this._status;
			InventoryType = this._inventoryType;
			ImportedFrom = this._importedFrom;
			InvSystemRefNum = this._invSystemRefNum;
			SupplierSeqNum = this._supplierSeqNum;
			Manufacturer = this._manufacturer;
			ManfSeqNum = this._manfSeqNum;
			nstallerFirstName = this._nstallerFirstName;
			nstallerLastName = this._nstallerLastName;
			PostedByProgram = this._postedByProgram;
			User1 = this._user1;
			User2 = this._user2;
			ColorSequenceNumber = this._colorSequenceNumber;
			ForceZeroTotal = this._forceZeroTotal;
			Reserved = this._reserved;
			InvoiceNumber = this._invoiceNumber;
			DateExported = this._dateExported;
			AppendedToLine = this._appendedToLine;
			Store = this._store;
			JeHdrHstSeqNum = this._jeHdrHstSeqNum;
			OLoad = this._oLoad;
			ALoad = this._aLoad;
			Tracked = this._tracked;
			AGSTIncl = this._aGSTIncl;
			OGSTIncl = this._oGSTIncl;
			// The audit properties have internal setters, which this method can use from inside
			// the class.
			InsertedBy = this._insertedBy;
			InsertedDateTime = this._insertedDateTime;
			LastChangedBy = this._lastChangedBy;
			LastChangedDateTime = this._lastChangedDateTime;
			TBD_Color = this._tBD_Color;
			Special_POCost_Ref = this._special_POCost_Ref;
			Bundled = this._bundled;
			BundleName = this._bundleName;
			BundleMaster = this._bundleMaster;
			OrigActualCost = this._origActualCost;
			OrigAllowedCost = this._origAllowedCost;
			CurrentActualCost = this._currentActualCost;
			CurrentAllowedCost = this._currentAllowedCost;
			OrigPR_Code = this._origPR_Code;
			OrigStyle = this._origStyle;
			OrigColor = this._origColor;
			OrigItem_Num = this._origItem_Num;
			OrigSerialNo = this._origSerialNo;
			OrigSupplier = this._origSupplier;
			OrigManufacturer = this._origManufacturer;
			OrigColorSequenceNumber = this._origColorSequenceNumber;
			OrigPricelistSequenceNumber = this._origPricelistSequenceNumber;
			OverheadFixed = this._overheadFixed;
			OrigUnit = this._origUnit;
			PriceLocked = this._priceLocked;
			PriceOverridden = this._priceOverridden;
			IsContractProduct = this._isContractProduct;
			UseBillQty = this._useBillQty;
			ABillQty = this._aBillQty;
			ABillLength = this._aBillLength;
			OBillQty = this._oBillQty;
			OBillLength = this._oBillLength;
			LockActualTotal = this._lockActualTotal;
			LockAllowedTotal = this._lockAllowedTotal;
		}

		/// <summary>
		/// Deletes record from database based on primary key.
		/// </summary>
		/// <returns>OperationResponseList with results</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response exists from the start, so even an exception from DbLogon.SqlCommand is
			// recorded in it.
			OperationResponseList deleteResponse =
				new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{

					#region validation

					// Validation runs inside the using block, so the command already exists when
					// the validator is asked about the Delete.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						deleteResponse.Validation = validator.Validate(ModelOperation.Delete);
					}

					#endregion /validation

					// A validation error stops the delete before any SQL runs and before
					// PostDelete.
					if (!deleteResponse.IsError)
					{
						// The delete matches on SeqNum alone, with no LastChangedDateTime
						// condition, so it removes the row even if the row changed after this
						// object loaded it. With SeqNum 0 it targets key 0.
						cmd.CommandText =
							"DELETE FROM [dbo].[JEDtlHst] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						deleteResponse.AddResult("Delete", sr);
						// PostDelete runs before the success check, so it sees failed deletes as
						// well as successful ones.
						PostDelete(deleteResponse);
						if (!sr.IsError)
						{
							// On success the key and audit values are cleared in both property and
							// cache, making this object unsaved again. ExistsInDatabase becomes
							// false, and a later Save inserts the other values, which are still
							// held, as a new row with a new SeqNum. Because the hash code follows
							// the key, the object's hash changes here as well.
							this.SeqNum = this._seqNum = default(int);
							this.InsertedBy = this._insertedBy = @"";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = @"";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// A caught exception is added as a "Delete" result. SeqNum is then left as it was,
				// so the object still reports ExistsInDatabase.
				deleteResponse.AddResult("Delete", ex);
			}
			return deleteResponse;
		}

		/// <summary>
		/// Returns the table name
		/// </summary>
		public override string ToString()
		{
			// Returns the table name as a literal, identical to TABLE, and no row data.
			return "JEDtlHst";
		}

		/// <summary>
		/// Compares if two objects are equal based on primary key.
		/// </summary>
		/// <returns>True on match.</returns>
		public override bool Equals(object obj)
		{
			// Equality looks only at the type check and SeqNum. Two separate objects loaded from
			// the same row are equal, and so are any two unsaved objects, since both have SeqNum
			// 0. Instances of types derived from JEDtlHst also pass the is check.
			return (
				obj != null
				&& obj is JEDtlHst
				&& ((JEDtlHst)obj).SeqNum == this.SeqNum
			);
		}

		/// <summary>
		/// Gets base hash code on primary key.
		/// </summary>
		public override int GetHashCode()
		{
			// Consistent with Equals because both use only SeqNum. Save's insert and a successful
			// Delete both change SeqNum, so an object put in a hash-based collection before either
			// call can no longer be found there under its new hash.
			return this.SeqNum.GetHashCode();
		}

		#endregion /Implementation
	}
}
