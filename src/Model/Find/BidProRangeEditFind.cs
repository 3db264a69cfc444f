/*
 * Filters estimate detail and header rows (JeDtlWin and JeHdrWin) for a bid pricing range edit by
 * appending clauses to the inherited command. Reset sets the lists to null and clears the flags,
 * except ExcludedLocked, which defaults to true. ApplyFilters turns each list into an IN clause
 * and limits product codes and stores through the base helpers. It adds the customer and
 * contract-pricing conditions last, and the customer filter runs a separate query before appending
 * its clause.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Find
{
	public class BidProRangeEditFind : AbstractFindFilter
	{
		public BidProRangeEditFind()
			: base(null, null, "BPF", null)
		{
			this.Reset();
		}

		public override void Reset()
		{
			this.ExcludeContractPricing = false;
			this.EstimateDate = new ValueRange<Date>();
			this.CustomerSeqNum = 0;
			this.Project = null;
			this.Model = null;
			this.Styles = null;
			this.ItemNumbers = null;
			this.Colors = null;
			this.Areas = null;
			this.Suppliers = null;
			this.SerialNumbers = null;
			this.Stores = null;
			this.EstimateNumbers = null;
			this.ProductCodes = null;
			this.Customers = null;

			// Locked estimates are left out unless a caller clears this after Reset.
			this.ExcludedLocked = true;

			this.OnlyFor = false;
			this.OnlyForFieldName = "";
			this.OnlyForFieldString = "";
		}

		protected override string RefreshListColumn
		{
			get { return null; }
		}

		public bool ExcludeContractPricing { get; set; }
		public ValueRange<Date> EstimateDate { get; set; }
		public int? CustomerSeqNum { get; set; }
		public string CustomerName { get; set; }
		public List<string> Project { get; set; }
		public List<string> Model { get; set; }
		public List<string> Styles { get; set; }
		public List<string> ItemNumbers { get; set; }
		public List<string> Colors { get; set; }
		public List<string> Areas { get; set; }
		public List<string> Suppliers { get; set; }
		public List<string> SerialNumbers { get; set; }
		public List<int> Stores { get; set; }
		public List<string> EstimateNumbers { get; set; }
		public List<string> ProductCodes { get; set; }
		public List<string> Customers { get; set; }
		public bool ExcludedLocked { get; set; }
		public bool OnlyFor { get; set; }
		public string OnlyForFieldName { get; set; }
		public string OnlyForFieldString { get; set; }

		protected override void ApplyFilters()
		{
			if (this.ExcludedLocked)
			{
				this.AddEqualsClause("[JeHdrWin].[Locked]", 0);
			}

			this.AddInClause("[JeDtlWin].[Style]", this.Styles, true);
			this.AddInClause("[JeDtlWin].[Item_Num]", this.ItemNumbers, true);
			this.AddInClause("[JeDtlWin].[Color]", this.Colors, true);
			this.AddInClause("[JeDtlWin].[Area]", this.Areas, true);
			this.AddInClause("[JeDtlWin].[Supplier]", this.Suppliers, true);
			this.AddInClause("[JeDtlWin].[SerialNo]", this.SerialNumbers, true);
			this.AddInClause("[JeHdrWin].[EstNum]", this.EstimateNumbers, true);
			this.ApplyFilteredProductCodes("[JeDtlWin].[Pr_Code]", ProductCodes, InventoryTypeForFind.All);

			// Stores are limited to those visible for order entry.
			this.ApplyFilteredStores("[JeHdrWin].[Store_Loc]", Stores, StoreVisibleType.OrderEntry);

			this.AddRangeClause("[JeHdrWin].[EstDate]", this.EstimateDate);
			this.AddInClause("[JeHdrWin].[ProjName]", this.Project, true);
			this.AddInClause("[JeHdrWin].[Model]", this.Model, true);
			this.AddInClause("[JeHdrWin].[CustName]", this.Customers, true);

			// OnlyForFieldName is used as the column expression exactly as given, paired with
			// OnlyForFieldString as the value. Reset leaves both empty.
			if(this.OnlyFor == true)
            {
				this.AddEqualsClause(this.OnlyForFieldName, this.OnlyForFieldString);
            }

			// Looks up the customer's name in the Customer table by SeqNum and filters the header
			// by that name, not by sequence number. The looked-up name is stored in CustomerName.
			if (this.CustomerSeqNum != 0)
			{
				// The lookup uses its own command from DbLogon, so its @P1 parameter stays
				// separate from the find's command. The using block disposes it.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "Select CustName from Customer where SeqNum = @P1";
					SqlHelper.AddWithValue(cmd, "@P1", CustomerSeqNum);
					CustomerName = SqlHelper.ExecuteScalar<string>(cmd, "");
					this.AddEqualsClause("[JeHdrWin].[CustName]", CustomerName);
				} 
			}
			
			// Excludes detail rows priced by an active contract that has not expired as of now.
			// The first half of the union links the contract to the header's customer as company,
			// the second as property. In both halves the detail's color must match a contract
			// item.
			if (this.ExcludeContractPricing)
			{
				SqlHelper.AddWithValue(this.SqlCommand, "@BPFContractExpDate", Date.Now);
				this.SqlCommand.CommandText += " AND [JeDtlWin].[Seqnum] not in ( Select JeDtlWin.Seqnum From JeDtlWin with (NoLock) " +
					" Left Outer Join JeHdrWin with (NoLock) on JeDtlWin.EstNum = JeHdrWin.EstNum and JeDtlWin.SubNum = JeHdrWin.SubNum " +
					" Left Outer Join PM_Contract with (NoLock) on PM_Contract.CompanySeqNum = JeHdrWin.Cust_SeqNumber " +
					" Left Outer Join PM_ContractItem with (NoLock) on PM_Contract.SeqNum = PM_ContractItem.ContractSeqNum " +
					" Where JeDtlWin.ColorSequenceNumber =  PM_ContractItem.ColorSeqNum and PM_Contract.ExpirationDate >= @BPFContractExpDate" +
					" and PM_Contract.Inactive = 0 and PM_Contract.SeqNum is not Null and PM_ContractItem.SeqNum  is not Null" +
					" union Select JeDtlWin.Seqnum From JeDtlWin with (NoLock) Left Outer Join JeHdrWin with (NoLock) on JeDtlWin.EstNum = JeHdrWin.EstNum and JeDtlWin.SubNum = JeHdrWin.SubNum" +
					" Left Outer Join PM_Contract with (NoLock) on PM_Contract.PropertySeqNum = JeHdrWin.Cust_SeqNumber" +
					" Left Outer Join PM_ContractItem with (NoLock) on PM_Contract.SeqNum = PM_ContractItem.ContractSeqNum" +
					" Where JeDtlWin.ColorSequenceNumber =  PM_ContractItem.ColorSeqNum and PM_Contract.ExpirationDate >= @BPFContractExpDate" +
					" and PM_Contract.Inactive = 0 and PM_Contract.SeqNum is not Null and PM_ContractItem.SeqNum  is not Null)";
			}
		}
	}
}
