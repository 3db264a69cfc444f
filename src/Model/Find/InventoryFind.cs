/*
 * Builds the search filter for CombineInv rows. Reset puts every criterion back to its empty
 * value: zero stands for an unset number, and the numeric ranges get new range objects.
 * ApplyFilters first checks for a refresh by record list. If it is one, it filters on that list
 * alone. Otherwise it adds LIKE clauses for the text fields, equality for widths, lengths and
 * sequence numbers, range clauses, and store and product code filters. Last, it adds extra
 * conditions that InventoryFindType chooses for costing and consolidation searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Find
{
	public class InventoryFind : AbstractFindFilter
	{
		//
		//Constructors
		//
		public InventoryFind() : base("rf_fv_OECombinedInv", "[CombineInv].[FindSysRefNum]", "IF", "FindSysRefNum")
		{
			// Reset runs here, so the numeric ranges are non-null and InventoryFindType starts as
			// Standard before any caller uses the filter.
			Reset();
		}

		//
		//Overrides
		//
		protected override string RefreshListColumn { get { return "FindSysRefNum"; } }

		/// <summary>
		/// Set to true here, next to RefreshListColumn, which names the unqualified FindSysRefNum
		/// that the constructor also receives.
		/// </summary>
		protected override bool IsRefreshListString { get { return true; } }

        //
        //Reset
        //
        public override void Reset()
		{
			Stores = null;
			ProductCodes = null;
			RollItemNumber = null;
			// ItemSequenceNumber, PriceListSeqNum and ColorSeqNum are plain ints, so 0 is their
			// unset value and ApplyFilters skips them at 0.
			ItemSequenceNumber = 0;
			Supplier = null;
			PrivateSupplier = null;
			StyleItem = null;
			ColorDescription = null;
			Width = null;
			Length = null;
			// The numeric ranges get new range objects, while the two date ranges below are set to
			// null.
			BeginLength = new ValueRange<double?>();
			QuantityReceived = new ValueRange<double?>();
			QuantityAvailable = new ValueRange<double?>();
			DateReceived = null;
			InvoiceNumber = null;
			InvoiceDate = null;
			GrossCost = new ValueRange<double?>();
			NetCost = new ValueRange<double?>();
			Freight = new ValueRange<double?>();
			Load = new ValueRange<double?>();
			Units = null;
			DyeLot = null;
			LadingNumber = null;
			SerialNumber = null;
			PONumber = null;
			Sidemark = null;
			StyleNumber = null;
			ColorNumber = null;
			PriceListSeqNum = 0;
			ColorSeqNum = 0;
			// Standard selects none of the special branches in ApplyFilters: refresh, order-entry
			// stores, costing or consolidation.
			InventoryFindType = InventoryFindType.Standard;
			Manufacturer = null;
			// With the inherited RefreshList cleared, the refresh branch is not taken even if
			// InventoryFindType is later set to Refresh without a new list.
			RefreshList = null;
			ConsolidateList = null;
		}

		protected override void ApplyFilters()
		{
			//Test first to see if refreshing from list.
			if(InventoryFindType == InventoryFindType.Refresh && RefreshList != null && RefreshList.Count > 0)
			{
				// A refresh re-reads specific rows by SysRefNum, so the return skips every other
				// criterion. With a null or empty list, the normal filters run instead, even for
				// the Refresh type.
				AddInClause("[CombineInv].[SysRefNum]", RefreshList);
				return;
			}

			//RollNumber
			if (!String.IsNullOrWhiteSpace(RollItemNumber))
			{
				// Text fields use LIKE through the base helper, and each one is skipped when it is
				// null, empty or whitespace.
				AddLikeClause("[CombineInv].[Roll_Num]", RollItemNumber, false, false, true);
			}

			//SeqNum
			if (ItemSequenceNumber != 0)
			{
				AddEqualsClause("[CombineInv].[SeqNum]", ItemSequenceNumber);
			}

			//Supplier
			if(!String.IsNullOrWhiteSpace(Supplier))
			{
				AddLikeClause("[CombineInv].[Supplier]", Supplier, false, false, true);
			}

			//PrivateSupplier
			if(!String.IsNullOrWhiteSpace(PrivateSupplier))
			{
				AddLikeClause("[CombineInv].[PrivLabelCo]", PrivateSupplier, false, false, true);
			}

			//Style
			if(!String.IsNullOrWhiteSpace(StyleItem))
			{
				AddLikeClause("[CombineInv].[Style]", StyleItem, false, false, true);
			}

			//Color
			if(!String.IsNullOrWhiteSpace(ColorDescription))
			{
				AddLikeClause("[CombineInv].[Color]", ColorDescription, false, false, true);
			}

			//Width
			if(!String.IsNullOrWhiteSpace(Width))
			{
				// Width and Length are compared for exact equality, not LIKE, even though they are
				// strings.
				AddEqualsClause("[CombineInv].[Width]", Width);
			}

			//Length
			if(!String.IsNullOrWhiteSpace(Length))
			{
				AddEqualsClause("[CombineInv].[Length]", Length);
			}

			//BeginLength
			AddRangeClause("[CombineInv].[Inital_Amt]", BeginLength);

			//QuantityReceived
			AddRangeClause("[CombineInv].[Inital_Amt]", QuantityReceived);

			//QuantityAvailable
			AddRangeClause("[CombineInv].[Avail]", QuantityAvailable);

			//GrossCost
			AddRangeClause("[CombineInv].[Grs_Cost]", GrossCost);

			//NetCost
			AddRangeClause("[CombineInv].[Net_Cost]", NetCost);

			//Freight
			AddRangeClause("[CombineInv].[Freight]", Freight);

			//Load
			AddRangeClause("[CombineInv].[Load]", Load);

			//DateReceived
			AddRangeClause("[CombineInv].[Date_Rcvd]", DateReceived);

			//InvoiceDate
			AddRangeClause("[CombineInv].[Inv_Date]", InvoiceDate);

			//InvoiceNumber
			if(!String.IsNullOrWhiteSpace(InvoiceNumber))
			{
				AddLikeClause("[CombineInv].[Inv_Num]", InvoiceNumber, false, false, true);
			}

			//Units
			if(!String.IsNullOrWhiteSpace(Units))
			{
				AddLikeClause("[CombineInv].[Units]", Units, false, false, true);
			}

			//DyeLot
			if(!String.IsNullOrWhiteSpace(DyeLot))
			{
				AddLikeClause("[CombineInv].[Lot]", DyeLot, false, false, true);
			}

			//LadingNumber
			if(!String.IsNullOrWhiteSpace(LadingNumber))
			{
				AddLikeClause("[CombineInv].[LadingNum]", LadingNumber, false, false, true);
			}

			//SerialNumber
			if(!String.IsNullOrWhiteSpace(SerialNumber))
			{
				AddLikeClause("[CombineInv].[SerialNo]", SerialNumber, false, false, true);
			}

			//PONumber
			if(!String.IsNullOrWhiteSpace(PONumber))
			{
				AddLikeClause("[CombineInv].[PONumber]", PONumber, false, false, true);
			}

			//Sidemark
			if(!String.IsNullOrWhiteSpace(Sidemark))
			{
				AddLikeClause("[CombineInv].[Sidemark]", Sidemark, false, false, true);
			}

			//StyleNumber
			if(!String.IsNullOrWhiteSpace(StyleNumber))
			{
				AddLikeClause("[CombineInv].[Style_Num]", StyleNumber, false, false, true);
			}

			//ColorNumber
			if(!String.IsNullOrWhiteSpace(ColorNumber))
			{
				AddLikeClause("[CombineInv].[ColorNum]", ColorNumber, false, false, true);
			}

			//PriceListSeqNum
			if(PriceListSeqNum != 0)
			{
				AddEqualsClause("[CombineInv].[PriceListSeqNum]", PriceListSeqNum);
			}

			//ColorSeqNum
			if(ColorSeqNum != 0)
			{
				AddEqualsClause("[CombineInv].[ColorSeqNum]", ColorSeqNum);
			}

			//Manufacturer
			if(!String.IsNullOrWhiteSpace(Manufacturer))
			{
				AddLikeClause("[CombineInv].[Manf]", Manufacturer, false, false, true);
			}

			//Stores
			if (Stores != null && Stores.Count > 0)
			{
				//Only show stores with visible inventory if this is an create order inventory find
				//otherwise only show stores assigned to this user
				if(InventoryFindType == InventoryFindType.OrderEntry)
				{
					ApplyFilteredStores("[CombineInv].[Store]", Stores, StoreVisibleType.Inventory);
				}
				else
				{
					ApplyFilteredStores("[CombineInv].[Store]", Stores, StoreVisibleType.All);
				}
			}

			//ProductCode
			if(ProductCodes != null && ProductCodes.Count > 0)
			{
				// Product codes are always filtered as material codes, whatever the find type, and
				// only when at least one code is given.
				ApplyFilteredProductCodes("[CombineInv].[Pr_Code]", ProductCodes, InventoryTypeForFind.Material);
			}

			//Costing
			if (InventoryFindType == InventoryFindType.Costing)
			{
				// Costing builds a one-element list holding the empty string and compares both
				// dates against it: the received date with NOT IN, the invoice date with IN, each
				// with the extra flag set.
				var mylist = new List<string>();
				mylist.Add("");
				AddNotInClause("[CombineInv].[Date_Rcvd]", mylist, true);
				AddInClause("[CombineInv].[Inv_Date]", mylist, true);
			}

			//Consolidate
			if(InventoryFindType == InventoryFindType.Consolidate)
			{
				if (ConsolidateList != null && ConsolidateList.Count > 0)
				{
					// Consolidation narrows to the given roll numbers when there are any; without
					// a list it still applies the date and availability conditions below.
					AddInClause("[CombineInv].Roll_Num", ConsolidateList, true);
				}

				var mylist = new List<string>();
				mylist.Add("");
				// Unlike costing, both dates use NOT IN against the empty string here.
				AddNotInClause("[CombineInv].[Date_Rcvd]", mylist, true);
				AddNotInClause("[CombineInv].[Inv_Date]", mylist, true);

				// This is appended as raw text to the command, so the SQL before it must already
				// accept an AND condition after it.
				SqlCommand.CommandText += " AND [CombineInv].[Avail] > 0";
			}
		}

		//
		//Info
		//
		public List<int> Stores { get; set; }
		public List<string> ProductCodes { get; set; }
		public string RollItemNumber { get; set; }
		public int ItemSequenceNumber { get; set; }
		public string Supplier { get; set; }
		public string PrivateSupplier { get; set; }
		public string StyleItem { get; set; }
		public string ColorDescription { get; set; }
		public string Width { get; set; }
		public string Length { get; set; }
		public ValueRange<double?> BeginLength { get; set; }
		public ValueRange<double?> QuantityReceived { get; set; }
		public ValueRange<double?> QuantityAvailable { get; set; }
		public ValueRange<Date> DateReceived { get; set; }
		public string InvoiceNumber { get; set; }
		public ValueRange<Date> InvoiceDate { get; set; }
		public ValueRange<double?> GrossCost { get; set; }
		public ValueRange<double?> NetCost { get; set; }
		public ValueRange<double?> Freight { get; set; }
		public ValueRange<double?> Load { get; set; }
		public string Units { get; set; }
		public string DyeLot { get; set; }
		public string LadingNumber { get; set; }
		public string SerialNumber { get; set; }
		public string PONumber { get; set; }
		public string Sidemark { get; set; }
		public string StyleNumber { get; set; }
		public string ColorNumber { get; set; }
		public int PriceListSeqNum { get; set; }
		public int ColorSeqNum { get; set; }
		public InventoryFindType InventoryFindType { get; set; }
		public string Manufacturer { get; set; }
		public string FindSysRefNum { get; set; }

		/// <summary>
		/// Roll numbers that only the Consolidate find type uses.
		/// </summary>
		public List<string> ConsolidateList { get; set; }
	}
}
