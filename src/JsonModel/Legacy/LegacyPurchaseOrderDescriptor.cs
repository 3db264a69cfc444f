/*
 * Lists open purchase order lines as JSON descriptors. GetOpenForSupplier builds a query over
 * PurOrder, left-joined to ProdAdd and SKU, and adds parameters for each optional filter. It then
 * builds one descriptor per row through the private reader constructor, which reads columns by
 * position. For roll goods, quantities and units are converted for display. A status is derived
 * from three status columns, and attachments are looked up per row. Equality is keyed on purchase
 * order number plus line. Any failure during the query produces an empty list.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.JsonModel.Legacy {
	[
		SuppressMessage("ReSharper", "ClassNeverInstantiated.Global"),
		SuppressMessage("ReSharper", "UnusedMember.Global"),
		SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global"),
		JsonObject
	]
	public class LegacyPurchaseOrderDescriptor {
		/// <summary>
		/// Defaults keep strings non-null and set both conversion factors to 1, the same value the
		/// query gets through COALESCE when no ProdAdd row matches.
		/// </summary>
		[JsonConstructor]
		private LegacyPurchaseOrderDescriptor() {
			// ReSharper disable AssignNullToNotNullAttribute
			PurchaseOrderNumber = "";
			PurchaseOrderLine = 0;
			FullPurchaseOrderNumber = "";
			Status = PurchaseOrderStatus.Unkown;
			Supplier = "";
			OrderDate = null;
			StyleItem = "";
			ColorDescription = "";
			Manufacturer = "";
			AmountOrdered = 0;
			AmountReceived = 0;
			Units = "";
			ItemNumber = "";
			ProductCode = "";
			PromiseDate = null;
			Length = 0;
			Width = 0;
			PrivateStyle = "";
			PrivateColor = "";
			SupplierStyleNumber = "";
			SupplierColorNumber = "";
			PrivateStyleNumber = "";
			PrivateColorNumber = "";
			BuyConversion = 1;
			SellConversion = 1;
			BuyUnits = "";
			SellUnits = "";
			Sidemark = "";
			Comments = "";
			SupplierSKU = "";
			Note = "";
			Store = 0;
			// The list is created here, so the reader constructor can add attachments to it
			// straight away.
			Attachments = new List<LegacyAttachmentDescriptor> { };
		}

		[SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
		private LegacyPurchaseOrderDescriptor(SqlDataReader rs) : this() {
			// Position 10 is P.[Pr_Code], so po holds the product code, which the unit conversion
			// helpers receive as their first argument.
			string po = rs.GetString(10);
			PurchaseOrderNumber = rs.GetString(0);
			PurchaseOrderLine = rs.GetInt32(1);
			FullPurchaseOrderNumber = PurOrder.FormatPurchaseOrderNumber(PurchaseOrderNumber, PurchaseOrderLine);
			Supplier = rs.GetString(2);
			// Dates arrive as strings and are parsed with Date.DateFromString.
			OrderDate = Date.DateFromString(rs.GetString(3));
			StyleItem = rs.GetString(4);
			ColorDescription = rs.GetString(5);
			Manufacturer = rs.GetString(6);
			ProductCode = rs.GetString(10);
			// For roll goods, ordered and received amounts are converted to display quantities and
			// rounded to 2 decimals; other products keep the raw stored values.
			if (UnitQuantityConversionHelper.IsRollGoods(ProductCode)) {
				AmountOrdered = MathHelper.Round(UnitQuantityConversionHelper.AdjustQuantityToDisplay(po, rs.GetDouble(7)), 2);
				AmountReceived = MathHelper.Round(UnitQuantityConversionHelper.AdjustQuantityToDisplay(po, rs.GetDouble(12)), 2);
			} else {
				AmountOrdered = rs.GetDouble(7);
				AmountReceived = rs.GetDouble(12);
			}
			// Units are passed through the display adjustment whether or not the product is a roll
			// good.
			Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(po, rs.GetString(8));
			ItemNumber = rs.GetString(9);
			ProductType = ProductTypeHelper.GetType(ProductCode);
			IsRollGood = UnitQuantityConversionHelper.IsRollGoods(ProductCode);
			PromiseDate = Date.DateFromString(rs.GetString(11));
			Length = rs.GetDouble(13);
			Width = rs.GetDouble(14);
			// LengthReceived uses the raw received amount from position 12, not the
			// display-adjusted AmountReceived, together with the width from position 14; non-roll
			// products get 0.
			if (UnitQuantityConversionHelper.IsRollGoods(ProductCode)) {
				LengthReceived = UnitQuantityConversionHelper.GetLength(ProductCode, rs.GetDouble(12), Width);
			} else {
				LengthReceived = 0;
			}
			PrivateStyle = rs.GetString(15);
			PrivateColor = rs.GetString(16);
			SupplierStyleNumber = rs.GetString(17);
			SupplierColorNumber = rs.GetString(18);
			PrivateStyleNumber = rs.GetString(19);
			PrivateColorNumber = rs.GetString(20);
			BuyConversion = rs.GetDouble(21);
			SellConversion = rs.GetDouble(22);
			// These come from joined tables or COALESCE defaults and are trimmed of padding.
			BuyUnits = rs.GetString(23).Trim();
			SellUnits = rs.GetString(24).Trim();
			Sidemark = rs.GetString(25).Trim();
			Comments = rs.GetString(26).Trim();
			SupplierSKU = rs.GetString(27).Trim();
			// The note is looked up by the row's SeqNum at position 28.
			Note = CommentsBuffer.GetPurchaseOrderNote(rs.GetInt32(28), true);
			// The status comes from P.[Status], P.[OrderedBy] and P.[TakenBy] together with the PO
			// number and line.
			Status = PurchaseOrderStatusHelper.GetStatus(rs.GetString(29), rs.GetString(30), rs.GetString(31), PurchaseOrderNumber, PurchaseOrderLine);
			Store = rs.GetInt32(32);
			// Position 33 is P.[SeqNum] again, used here as the key for attachment lookup; each
			// result is wrapped in a LegacyAttachmentDescriptor.
			foreach (var a in Attachment.GetPurchaseOrderAttachementDescriptors(rs.GetInt32(33))) {
				Attachments.Add(new LegacyAttachmentDescriptor(a));
			}
		}

		// ReSharper disable 3 times ConvertToAutoProperty
		[JsonProperty] public string PurchaseOrderNumber { get; private set; }
		[JsonProperty] public int PurchaseOrderLine { get; private set; }
		[JsonProperty] public string FullPurchaseOrderNumber { get; private set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), PurchaseOrderStatus.Unkown)] public PurchaseOrderStatus Status { get; private set; }
		[JsonProperty] public string Supplier { get; private set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))] public Date OrderDate { get; private set; }
		[JsonProperty] public string StyleItem { get; private set; }
		[JsonProperty] public string ColorDescription { get; private set; }
		[JsonProperty] public string Manufacturer { get; private set; }
		[JsonProperty] public double AmountOrdered { get; private set; }
		[JsonProperty] public double AmountReceived { get; private set; }
		[JsonProperty] public double LengthReceived { get; private set; }
		[JsonProperty] public string Units { get; private set; }
		[JsonProperty] public string ItemNumber { get; private set; }
		[JsonProperty] public string ProductCode { get; private set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ProductType.Product)] public ProductType ProductType { get; private set; }
		[JsonProperty] public bool IsRollGood { get; private set; }
		[JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))] public Date PromiseDate { get; private set; }
		[JsonProperty] public double Length { get; private set; }
		[JsonProperty] public double Width { get; private set; }
		[JsonProperty] public string PrivateStyle { get; private set; }
		[JsonProperty] public string PrivateColor { get; private set; }
		[JsonProperty] public string SupplierStyleNumber { get; private set; }
		[JsonProperty] public string SupplierColorNumber { get; private set; }
		[JsonProperty] public string PrivateStyleNumber { get; private set; }
		[JsonProperty] public string PrivateColorNumber { get; private set; }
		[JsonProperty] public double BuyConversion { get; private set; }
		[JsonProperty] public double SellConversion { get; private set; }
		[JsonProperty] public string BuyUnits { get; private set; }
		[JsonProperty] public string SellUnits { get; private set; }
		[JsonProperty] public string Sidemark { get; private set; }
		[JsonProperty] public string Comments { get; private set; }
		[JsonProperty] public string SupplierSKU { get; private set; }
		[JsonProperty] public string Note { get; private set; }
		[JsonProperty] public int Store { get; private set; }
		[JsonProperty] public List<LegacyAttachmentDescriptor> Attachments { get; private set; }

		[SuppressMessage("ReSharper", "BaseObjectToString")]
		public override string ToString() {
			return FullPurchaseOrderNumber;
		}

		/// <summary>
		/// Two descriptors are equal when PO number and line both match. GetHashCode hashes
		/// FullPurchaseOrderNumber, which is formatted from those same two values.
		/// </summary>
		public override bool Equals([CanBeNull] object obj) {
			if (obj == null) { return false; }
			if (!(obj is LegacyPurchaseOrderDescriptor)) { return false; }
			var lpod = (LegacyPurchaseOrderDescriptor)obj;
			return (lpod.PurchaseOrderNumber == PurchaseOrderNumber && lpod.PurchaseOrderLine == PurchaseOrderLine);
		}

		[SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode")]
		[SuppressMessage("ReSharper", "BaseObjectGetHashCodeCallInGetHashCode")]
		public override int GetHashCode() {
			return FullPurchaseOrderNumber.GetHashCode();
		}

		/// <summary>
		///     Where orders have been placed, but not closed. PO can have any status equal to or prior to Purchase Orders 'Ordered' status.
		///     Primarily status code combinations of: O, D, B.  O = Ordered, D = DateConfirmed, B = Backordered
		/// </summary>
		/// <param name="supplier"></param>
		/// <param name="startPromiseDate"></param>
		/// <param name="endPromiseDate"></param>
		/// <param name="stores"></param>
		public static List<LegacyPurchaseOrderDescriptor> GetOpenForSupplier(
			string supplier,
			Date startPromiseDate = null,
			Date endPromiseDate = null,
			List<int> stores = null
		) {
			List<LegacyPurchaseOrderDescriptor> lpods = new List<LegacyPurchaseOrderDescriptor>();

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					// Rows are restricted to statuses O, B and D, non-blank OrderedBy and TakenBy,
					// and product codes whose [dbo].[InvType] is not 'S'. All three tables are
					// read WITH(NOLOCK). There is no ORDER BY, so row order is whatever the server
					// returns.
					cmd.CommandText =
						"SELECT P.[PoNum],P.[PoLine],P.[Supplier],P.[OrderDate],P.[StyleItem],P.[ColorDesc],P.[Manufacturer],P.[AmtOrdered],P.[Units],P.[ItemNum],P.[Pr_Code]" +
						",P.[PromiseDate],P.[AmtRecevied],P.[PoLength],P.[Width],P.[PrivateStyle],P.[PrivateColor],P.[SupStyleNum],P.[SupColorNum],P.[PrivStyleNum],P.[PrivColorNum]" +
						",COALESCE(A.[BuyConversion],1.0),COALESCE(A.[SellConversion],1.0),COALESCE(A.[BuyUnit],''),COALESCE(A.[SellUnit],'')" +
						",P.[SideMark],P.[Comments],COALESCE(S.[SKU],''),P.[SeqNum],P.[Status],P.[OrderedBy],P.[TakenBy],P.[Store_Loc],P.[SeqNum] " +
						"FROM [dbo].[PurOrder] P WITH(NOLOCK) " +
						"LEFT OUTER JOIN [dbo].[ProdAdd] A WITH(NOLOCK) ON P.[PriceListSeqNum]=A.[PriceListSeqNum] " +
						"LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) ON P.[ColorSeqNum]=S.[ColorSeqNum] " +
						"WHERE P.[Status] IN ('O','B', 'D') " +
						"AND P.[OrderedBy]<>'' AND P.[TakenBy]<>'' " +
						"AND [dbo].[InvType](P.[Pr_Code])<>'S' ";

					// Each filter is appended with a bound parameter only when supplied. A null or
					// whitespace supplier means all suppliers, and a null date leaves that side of
					// the promise-date range open.
					if (!string.IsNullOrWhiteSpace(supplier)) {
						cmd.CommandText += " AND P.[Supplier]=@Supplier ";
						SqlHelper.AddWithValue(cmd, "@Supplier", supplier);
					}

					if (startPromiseDate != null) {
						cmd.CommandText += " AND P.[PromiseDate]>=@StartDate ";
						SqlHelper.AddWithValue(cmd, "@StartDate", startPromiseDate);
					}

					if (endPromiseDate != null) {
						cmd.CommandText += " AND P.[PromiseDate]<=@EndDate ";
						SqlHelper.AddWithValue(cmd, "@EndDate", endPromiseDate);
					}

					// A null or empty store list adds no store condition; otherwise an IN clause
					// on Store_Loc is added with a leading AND.
					if (stores != null && stores.Count > 0) {
						SqlHelper.AddSqlInClause(cmd, "Store", "Store_Loc", stores, prependAnd: true);
					}

					SqlHelper.DumpSqlCommand(cmd, false);

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							lpods.Add(new LegacyPurchaseOrderDescriptor(rs));
						}
					}
				}
			} catch (Exception) {
				// Any exception, even after some rows were read, discards them and returns an
				// empty list, so callers cannot tell a failure from no matching orders.
				lpods = new List<LegacyPurchaseOrderDescriptor>();
			}
			return lpods;
		}
	}
}
