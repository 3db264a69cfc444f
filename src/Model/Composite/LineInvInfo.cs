/*
 * Loads inventory details for customer-order and quote lines from SQL Server and carries them as
 * one flat record of roll or item inventory, purchase-order and shipping fields. Each Get overload
 * builds a command from the shared query strings, binds parameters, and turns each result row into
 * an instance through Init. Init reads every field by column ordinal, so all four queries must
 * keep the same 30-column layout in the same order. Roll rows come from RollInventory and item
 * rows from ITEMINVENTORY, combined either by UNION in one command or, in GetBulk, by two commands
 * whose results are keyed by order line number.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
	public class LineInvInfo
	{
		//Line items will include Inv_LineNumber, Inv_Date, Dye_Lot, Location,
		//Width, Length, Description, Status, and TakenBy for quick reference.
		internal LineInvInfo()
		{
			// Every other constructor chains here through this(), so any field the caller does not
			// set keeps these values: empty strings, zero numbers, false, and null dates.
			this.Line_Num = 0;
			this.Inv_Date = null;
			this.Inv_Type = "";
			this.Dye_Lot = "";
			this.Location = "";
			this.ItemInvWidth = "";
			this.ItemInvLength = "";
			this.Description = "";
			this.POStatus = "";
			this.TakenBy = "";
			this.PromDate = null;
			this.POCount = 0;
			this.BillShipCount = 0;
			this.PickTicketPrinted = false;
			this.InventoryStore = 0;
			this.Date_Rcvd = null;
			this.Freight = 0.0d;
			this.Load = 0.0d;
			this.Grs_Cost = 0.0d;
			this.Price = 0.0d;
			this.Net_Cost = 0.0d;
			this.Roll_Item_Number = "";
			this.ItemSeqNum = 0;
			this.SystemRefNum = 0;
			this.PONumber = "";
			this.RefNum = "";
			this.POComment = "";
			this.InvComment = "";
			this.Available = 0.0d;
		}

		/// <summary>
		/// The reader must already be positioned on a row, meaning Read returned true; Init reads
		/// only that current row and does not advance the reader.
		/// </summary>
		public LineInvInfo(SqlDataReader rs) : this()
		{
			this.Init(rs);
		}

		public LineInvInfo(LineInvInfo lineInvInfo) : this()
		{
			// A null source yields an all-default record. SystemRefNum, PONumber, RefNum,
			// POComment and InvComment are not copied, so they keep the defaults from the
			// parameterless constructor.
			if (lineInvInfo != null)
			{
				this.Line_Num = lineInvInfo.Line_Num;
				this.Inv_Date = lineInvInfo.Inv_Date;
				this.Inv_Type = lineInvInfo.Inv_Type;
				this.Dye_Lot = lineInvInfo.Dye_Lot;
				this.Location = lineInvInfo.Location;
				this.ItemInvWidth = lineInvInfo.ItemInvWidth;
				this.ItemInvLength = lineInvInfo.ItemInvLength;
				this.Description = lineInvInfo.Description;
				this.POStatus = lineInvInfo.POStatus;
				this.TakenBy = lineInvInfo.TakenBy;
				this.PromDate = lineInvInfo.PromDate;
				this.POCount = lineInvInfo.POCount;
				this.BillShipCount = lineInvInfo.BillShipCount;
				this.PickTicketPrinted = lineInvInfo.PickTicketPrinted;
				this.InventoryStore = lineInvInfo.InventoryStore;
				this.Date_Rcvd = lineInvInfo.Date_Rcvd;
				this.Freight = lineInvInfo.Freight;
				this.Load = lineInvInfo.Load;
				this.Grs_Cost = lineInvInfo.Grs_Cost;
				this.Price = lineInvInfo.Price;
				this.Net_Cost = lineInvInfo.Net_Cost;
				this.Roll_Item_Number = lineInvInfo.Roll_Item_Number;
				this.ItemSeqNum = lineInvInfo.ItemSeqNum;
				this.Available = lineInvInfo.Available;
			}
		}

		/// <summary>
		/// Ordinals 0 to 22 and 24 to 29 are read; ordinal 23 is skipped here because it holds 0 in
		/// the first two queries and the order line number in the last two, and GetBulk reads it
		/// separately. GetInt16 and GetByte need the exact SQL types, which is why the queries cast
		/// the literal 0 to SMALLINT and PickTicketPrinted to TINYINT. The COALESCE wrappers exist
		/// because typed getters such as GetString throw on DBNull.
		/// </summary>
		public void Init(SqlDataReader rs)
		{
			// For rows from INV_BASE_QUERY3 and INV_BASE_QUERY4 this column is a literal 0, so
			// Line_Num is 0 there.
			this.Line_Num = rs.GetInt16(0);
			// Dates arrive as strings, and COALESCE turns a missing inventory date into '' before
			// it reaches Date.DateFromString.
			this.Inv_Date = Date.DateFromString(rs.GetString(1));
			this.Inv_Type = rs.GetString(2);
			this.Dye_Lot = rs.GetString(3);
			this.Location = rs.GetString(4);
			this.ItemInvWidth = rs.GetString(5);
			this.ItemInvLength = rs.GetString(6);
			this.Description = rs.GetString(7);
			this.POStatus = rs.GetString(8);
			this.TakenBy = rs.GetString(9);
			this.PromDate = Date.DateFromString(rs.GetString(10));
			// POCount receives the joined PurOrder row's Seqnum, or 0 when the LEFT OUTER JOIN
			// found no matching purchase order.
			this.POCount = rs.GetInt32(11);
			// BillShipCount receives the BillShip Seqnum for the order line; the last two queries
			// select a literal 0 here.
			this.BillShipCount = rs.GetInt32(12);
			// The column is cast to tinyint in every query so GetByte matches;
			// Utilities.ConvertType receives false as its default.
			this.PickTicketPrinted = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			this.InventoryStore = rs.GetInt32(14);
			this.Date_Rcvd = Date.DateFromString(rs.GetString(15));
			// Load comes from ordinal 16 and Freight from 17, matching the SELECT lists, even
			// though the constructors set them in the other order.
			this.Load = rs.GetDouble(16);
			this.Freight = rs.GetDouble(17);
			this.Grs_Cost = rs.GetDouble(18);
			this.Price = rs.GetDouble(19);
			this.Net_Cost = rs.GetDouble(20);
			this.Roll_Item_Number = rs.GetString(21);
			this.ItemSeqNum = rs.GetInt32(22);
			// Roll queries select 0 here, so only item rows carry a nonzero SystemRefNum.
			this.SystemRefNum = rs.GetInt32(24);
			this.PONumber = rs.GetString(25);
			this.RefNum = rs.GetString(26);
			this.POComment = rs.GetString(27);
			this.InvComment = rs.GetString(28);
			this.Available = rs.GetDouble(29);
		}

		#region Properties

		public int Line_Num
		{
			get;
			set;
		}

		public Date Inv_Date
		{
			get;
			set;
		}

		public string Inv_Type
		{
			get;
			set;
		}

		public string Dye_Lot
		{
			get;
			set;
		}

		public string Location
		{
			get;
			set;
		}

		public string ItemInvWidth
		{
			get;
			set;
		}

		public string ItemInvLength
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string POStatus
		{
			get;
			set;
		}

		public string TakenBy
		{
			get;
			set;
		}

		public Date PromDate
		{
			get;
			set;
		}

		public int POCount
		{
			get;
			set;
		}

		public int BillShipCount
		{
			get;
			set;
		}

		public bool PickTicketPrinted
		{
			get;
			set;
		}

		public int InventoryStore
		{
			get;
			set;
		}

		public Date Date_Rcvd
		{
			get;
			set;
		}

		public double Load
		{
			get;
			set;
		}

		public double Freight
		{
			get;
			set;
		}

		public double Grs_Cost
		{
			get;
			set;
		}

		public double Price
		{
			get;
			set;
		}

		public double Net_Cost
		{
			get;
			set;
		}

		public string Roll_Item_Number
		{
			get;
			set;
		}

		public int ItemSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// Derived purely from Date_Rcvd being null. Init sets that property from
		/// Date.DateFromString on the received-date column, and the parameterless constructor
		/// starts it at null.
		/// </summary>
		public bool IsOnOrder
		{
			get
			{
				return this.Date_Rcvd == null;
			}
		}

		/// <summary>
		/// The setter is internal, so outside the assembly this value comes only from Init.
		/// </summary>
		public int SystemRefNum
		{
			get;
			internal set;
		}

		public string PONumber
		{
			get;
			internal set;
		}

		public string RefNum
		{
			get;
			internal set;
		}

		public string POComment
		{
			get;
			internal set;
		}

		public string InvComment
		{
			get;
			internal set;
		}

		/// <summary>
		/// Filled from Amt_Avail for roll rows and from Qty_Avail for item rows.
		/// </summary>
		public double Available
		{
			get;
			internal set;
		}

		#endregion

		#region Get methods

		/// <summary>
		/// Finds the inventory row for one order-line SeqNum, searching roll product codes 1 to 2
		/// and item codes from 3 up to ProdCode.EndItemProductCodes. Lines whose Status is '' or
		/// 'P' are excluded. Returns null when nothing matches.
		/// </summary>
		public static LineInvInfo Get(int seqnum)
		{
			LineInvInfo lineInvInfo = null;

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// Argument order matters: each WHERE clause must follow its own SELECT, and
				// INV_BASE_QUERY2 starts with UNION. The result is roll query, roll filter, UNION,
				// item query, item filter.
				cmd.CommandText = String.Concat(INV_BASE_QUERY1, " WHERE A.[SeqNum]=@SeqNum AND C.Pr_Code Between 1 AND 2 AND A.[Status] Not in ('','P')",
					INV_BASE_QUERY2, " WHERE A.[SeqNum]=@SeqNum AND C.Pr_Code Between 3 AND @LastItemPC AND A.[Status] Not in ('','P')");

				SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
				// The same @SeqNum parameter serves both halves of the union; @LastItemPC bounds
				// only the item half.
				SqlHelper.AddWithValue(cmd, "@LastItemPC", ProdCode.EndItemProductCodes);

				using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
				{
					// Only the first row is used even if several match.
					if (rs.Read())
					{
						lineInvInfo = new LineInvInfo(rs);
					}
				}
			}

			return lineInvInfo;
		}

		/// <summary>
		/// Returns every inventory row for an invoice number, each line contributing either a roll
		/// or an item row.
		/// </summary>
		public static List<LineInvInfo> Get(string Inv_Num)
		{
			List<LineInvInfo> lineInvInfo = new List<LineInvInfo>();

			// A null or whitespace invoice number skips the database and returns an empty list,
			// never null.
			if (!string.IsNullOrWhiteSpace(Inv_Num))
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = String.Concat(INV_BASE_QUERY1, " WHERE A.[Inv_Num]=@Inv_Num AND C.Pr_Code Between 1 AND 2  AND A.[Status] Not in ('','P')",
						INV_BASE_QUERY2, " WHERE A.[Inv_Num]=@Inv_Num AND C.Pr_Code Between 3 AND @LastItemPC AND A.[Status] Not in ('','P')");

					SqlHelper.AddWithValue(cmd, "@Inv_Num", Inv_Num);
					SqlHelper.AddWithValue(cmd, "@LastItemPC", ProdCode.EndItemProductCodes);

					using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
					{
						while (rs.Read())
						{
							lineInvInfo.Add(new LineInvInfo(rs));
						}
					}
				}
			}

			return lineInvInfo;
		}

		/// <summary>
		/// Unlike the other lookups, neither half filters on product code, so a line matches by
		/// invoice and line number alone. Returns the first row or null.
		/// </summary>
		public static LineInvInfo Get(string Inv_Num, int lineNumber)
		{
			LineInvInfo lineInvInfo = null;

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = String.Concat(INV_BASE_QUERY1, " WHERE A.[Inv_Num]=@Inv_Num AND A.[Line_Num]=@LineNum  AND A.[Status] Not in ('','P') ",
					INV_BASE_QUERY2, " WHERE A.[Inv_Num]=@Inv_Num AND A.[Line_Num]=@LineNum AND A.[Status] Not in ('','P')");

				SqlHelper.AddWithValue(cmd, "@Inv_Num", Inv_Num);
				SqlHelper.AddWithValue(cmd, "@LineNum", lineNumber);

				using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
				{
					if (rs.Read())
					{
						lineInvInfo = new LineInvInfo(rs);
					}
				}
			}

			return lineInvInfo;
		}

		/// <summary>
		/// Picks the item or roll query from the line's inventory type and from whether it is a
		/// quote line pointing at reserved inventory. Any other inventory type, a null line or an
		/// excluded status returns null.
		/// </summary>
		public static LineInvInfo Get(OrderLine inLine)
		{
			LineInvInfo lineInvInfo = null;

			try
			{
				if (inLine != null)
				{
					// Proceeds for lines with a status other than None or GeneratePurchaseOrder,
					// or for quote lines with a nonzero Inv_SysRefNum_Quote even when their status
					// would otherwise be excluded.
					if ((inLine.StatusFlag != OrderLineStatus.None
						&& inLine.StatusFlag != OrderLineStatus.GeneratePurchaseOrder)
						|| (inLine.IsQuoteLine && inLine.Inv_SysRefNum_Quote != 0))
					{
						switch (inLine.InventoryTypeFlag)
						{
							// Because && binds tighter than ||, the item condition reads as
							// (number set AND SeqNum nonzero) OR (quote line with a reference).
							case InventoryType.Item:

								//if it's a numbered item, pull inventory from runlot table
								if (inLine.Roll_Item_Num != "" && inLine.SeqNum != 0
									|| (inLine.IsQuoteLine && inLine.Inv_SysRefNum_Quote != 0))
								{
									using (SqlCommand cmd = DbLogon.SqlCommand)
									{
										// Quote lines look up ITEMINVENTORY through the EstLine
										// table by SystemRefNum. Other lines use CustLine and
										// match both Item_Num and ItemSeqNum.
										if (inLine.IsQuoteLine && inLine.Inv_SysRefNum_Quote != 0)
										{
											cmd.CommandText = String.Format(INV_BASE_QUERY4, "[dbo].[EstLine]", " WHERE B.[SystemRefNum]=@SystemRefNum");
											SqlHelper.AddWithValue(cmd, "@InvNum", inLine.Inv_Num);
											SqlHelper.AddWithValue(cmd, "@SystemRefNum", inLine.Inv_SysRefNum_Quote);
										}
										else
										{
											cmd.CommandText = String.Format(INV_BASE_QUERY4, "[dbo].[CustLine]", " WHERE B.[Item_Num]=@Item_Num AND B.[SeqNum]=@SeqNum");
											SqlHelper.AddWithValue(cmd, "@InvNum", inLine.Inv_Num);
											SqlHelper.AddWithValue(cmd, "@Item_Num", inLine.Roll_Item_Num);
											SqlHelper.AddWithValue(cmd, "@SeqNum", inLine.ItemSeqNum);
										}

										using (SqlDataReader rs = cmd.ExecuteReader())
										{
											// Each row read replaces the previous one, so when
											// several rows match the last one is returned.
											while (rs.Read())
											{
												lineInvInfo = new LineInvInfo(rs);
											}
										}
									}
								}
								break;

							// Roll lines need only a roll number, with no sequence number, unless
							// they are quote lines with a reference.
							case InventoryType.Roll:

								//if it's a numbered item, pull inventory from roll table
								if (inLine.Roll_Item_Num != "" || (inLine.IsQuoteLine && inLine.Inv_SysRefNum_Quote != 0))
								{
									using (SqlCommand cmd = DbLogon.SqlCommand)
									{
										if (inLine.IsQuoteLine && inLine.Inv_SysRefNum_Quote != 0)
										{
											// For quote lines the reference is matched against
											// RollInventory.SeqNum, while item quotes match it
											// against SystemRefNum.
											cmd.CommandText = String.Format(INV_BASE_QUERY3, "[dbo].[EstLine]", " WHERE B.[SeqNum]=@SeqNum");
											SqlHelper.AddWithValue(cmd, "@SeqNum", inLine.Inv_SysRefNum_Quote);
											SqlHelper.AddWithValue(cmd, "@InvNum", inLine.Inv_Num);
										}
										else
										{
											cmd.CommandText = String.Format(INV_BASE_QUERY3, "[dbo].[CustLine]", " WHERE B.[Roll_Num]=@Roll_Num");
											SqlHelper.AddWithValue(cmd, "@Roll_Num", inLine.Roll_Item_Num);
											SqlHelper.AddWithValue(cmd, "@InvNum", inLine.Inv_Num);
										}

										using (SqlDataReader rs = cmd.ExecuteReader())
										{
											while (rs.Read())
											{
												lineInvInfo = new LineInvInfo(rs);
											}
										}
									}
								}
								break;
						}
					}
				}
			}
			catch (Exception) //just eat the error
			{
				// Any failure while querying or reading, including a type mismatch in Init, is
				// swallowed and reported to the caller as null.
				lineInvInfo = null;
			}

			return lineInvInfo;
		}

		/// <summary>
		/// Loads inventory for every roll line first and then every item line of one invoice or
		/// quote, keyed by order line number. Rolls are added first, so a roll row keeps its key if
		/// an item row later has the same line number.
		/// </summary>
		public static Dictionary<int, LineInvInfo> GetBulk(string inv_num, bool isQuote)
		{
			Dictionary<int, LineInvInfo> dict = new Dictionary<int, LineInvInfo>();
			LineInvInfo lineInvInfo;
			int lineNum;

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// The product-code range is inserted as quoted string literals from
				// ProdCode.ToProductCodeString, so E.[Pr_Code] is compared as text between the
				// start and end roll codes.
				cmd.CommandText = String.Format(INV_BASE_QUERY3, (isQuote ? "[dbo].[EstLine]" : "[dbo].[CustLine]"),
					"WHERE E.[Inv_Num]=@InvNum AND E.[Pr_Code]  BETWEEN '" + ProdCode.ToProductCodeString(ProdCode.StartRollProductCodes) + "' AND '" + ProdCode.ToProductCodeString(ProdCode.EndRollProductCodes) + "'");

				SqlHelper.AddWithValue(cmd, "@InvNum", inv_num);

				using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
				{
					while (rs.Read())
					{
						// Ordinal 23 is E.[Line_Num] in INV_BASE_QUERY3 and INV_BASE_QUERY4;
						// Line_Num in the object itself stays 0 for these rows.
						lineNum = rs.GetInt16(23);
						lineInvInfo = new LineInvInfo(rs);
						// Only the first row seen for a line number is kept; later duplicates are
						// dropped rather than throwing from Dictionary.Add.
						if (!dict.ContainsKey(lineNum))
						{
							dict.Add(lineNum, lineInvInfo);
						}
					}
				}
			}

			// A second command on a fresh SqlCommand, because the first reader and command are
			// disposed once their using blocks end.
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = String.Format(INV_BASE_QUERY4, (isQuote ? "[dbo].[EstLine]" : "[dbo].[CustLine]"),
						"WHERE E.Inv_Num=@InvNum AND E.[Pr_Code] BETWEEN '" + ProdCode.ToProductCodeString(ProdCode.StartItemProductCodes) + "' AND '" + ProdCode.ToProductCodeString(ProdCode.EndItemProductCodes) + "'");

				SqlHelper.AddWithValue(cmd, "@InvNum", inv_num);

				using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
				{
					while (rs.Read())
					{
						lineNum = rs.GetInt16(23);
						lineInvInfo = new LineInvInfo(rs);
						if (!dict.ContainsKey(lineNum))
						{
							dict.Add(lineNum, lineInvInfo);
						}
					}
				}
			}

			return dict;
		}

		#endregion Get methods

		#region Queries

		/// <summary>
		/// Roll half for the Get overloads. Each order line joins RollInventory by roll number, the
		/// product code for its description, the matching purchase-order line, and its billing and
		/// shipping row. The PurOrder join rebuilds a PO number by appending PoLine padded to four
		/// digits, so PONum '1234' with PoLine 7 gives '12340007'; rows with status 'S' are left
		/// out. The caller appends the WHERE clause directly after this string.
		/// </summary>
		private static string INV_BASE_QUERY1 = "SELECT A.[Line_Num], COALESCE(B.[Inv_Date],''),'R' as Inv_Type, COALESCE(B.[Dye_Lot],''), COALESCE(B.[Location],''), '' as [ItemWidth], '' as [ItemLength],C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''), COALESCE(D.[PromiseDate],''), COALESCE(D.Seqnum,0), COALESCE(E.Seqnum,0),Cast(COALESCE(E.PickTicketPrinted,0) as tinyint), COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0),COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),A.[Roll_Item_Num],A.[ItemSeqNum], 0, 0 AS [SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Amt_Avail],0) AS Available FROM dbo.[CustLine] A WITH(NOLOCK)" +
																				"JOIN dbo.[RollInventory] B WITH(NOLOCK) ON A.[Roll_Item_Num] = B.[Roll_Num] AND B.[Roll_Num] <> ''" +
																					" INNER JOIN dbo.[ProdCode] C WITH(NOLOCK) ON A.[Pr_Code] = C.[Pr_Code]" +
																					" LEFT OUTER JOIN dbo.[PurOrder] D WITH(NOLOCK) ON B.[PONumber] = D.[PONum]  + Right('0000' + cast(PoLine as VarChar(4)),4) AND D.[Status]!='S' " +
																					" LEFT OUTER JOIN dbo.[BillShip] E WITH(NOLOCK) On (A.[Inv_Num] = E.[Inv_Num] AND A.[Line_Num] = E.[Line_Num]) ";

		/// <summary>
		/// Item half, appended after the roll filter. It starts with UNION, so identical rows from
		/// both halves appear once. Items join on both Item_Num and SeqNum, map RunLot into the
		/// Dye_Lot column, and supply real width, length and SystemRefNum.
		/// </summary>
		private static string INV_BASE_QUERY2 = " UNION SELECT A.[Line_Num], COALESCE(B.[Inv_Date],''), 'I' as Inv_Type, COALESCE(B.[RunLot],''), COALESCE(B.[Location],''), COALESCE(B.[ItemWidth],''), COALESCE(B.[ItemLength],''),C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''), COALESCE(D.[PromiseDate],''), COALESCE(D.Seqnum,0), COALESCE(E.Seqnum,0),Cast(COALESCE(E.PickTicketPrinted,0) as tinyint), COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0),COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),A.[Roll_Item_Num],A.[ItemSeqNum], 0, B.[SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Qty_Avail],0) AS Available FROM dbo.[CustLine] A WITH(NOLOCK) " +
																				   " JOIN dbo.[ITEMINVENTORY] B WITH(NOLOCK) ON A.[Roll_Item_Num] = B.[Item_Num] AND A.[ItemSeqNum] = B.[SeqNum] AND B.[Item_Num] <> '' AND B.[SeqNum] <> 0" +
																					   "INNER JOIN dbo.[ProdCode] C WITH(NOLOCK) ON A.[Pr_Code] = C.[Pr_Code]" +
																					   " LEFT OUTER JOIN dbo.[PurOrder] D WITH(NOLOCK) ON B.[PONumber] = D.[PONum]  + Right('0000' + cast(PoLine as VarChar(4)),4) AND D.[Status]!='S' " +
																					   " LEFT OUTER JOIN dbo.[BillShip] E WITH(NOLOCK) On (A.[Inv_Num] = E.[Inv_Num] AND A.[Line_Num] = E.[Line_Num]) ";

		/// <summary>
		/// Roll query driven from inventory rather than from the order line, so columns 0, 12 and
		/// 13 are literal zeros and E.[Line_Num] is placed at ordinal 23. String.Format fills {0}
		/// with the line table and {1} with the filter in both halves. The first half matches
		/// ordinary lines by roll number; the second also matches quote lines whose
		/// Inv_SysRefNum_Quote equals the roll's SeqNum and whose Status is empty.
		/// </summary>
		private static string INV_BASE_QUERY3 = "SELECT CAST(0 AS SMALLINT), COALESCE(B.[Inv_Date],''),'R' as Inv_Type, COALESCE(B.[Dye_Lot],''), COALESCE(B.[Location],''), '' as [ItemWidth],'' as [ItemLength],C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''),COALESCE(D.[PromiseDate],''), COALESCE(D.Seqnum,0),0, CAST(0 AS TINYINT), COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0) ,COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),B.[Roll_Num], 0, E.[Line_Num], 0 AS [SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Amt_Avail],0) AS Available " +
																			"FROM [dbo].[RollInventory] B WITH(NOLOCK) " +
																				"INNER JOIN [dbo].[ProdCode] C WITH(NOLOCK) ON B.[Pr_Code]=C.[Pr_Code] " +
																				"LEFT OUTER JOIN dbo.[PurOrder] D WITH(NOLOCK) ON B.[PONumber] = D.[PONum] + RIGHT('0000' + CAST(PoLine as VarChar(4)), 4) AND D.[Status]!='S' " +
																				"JOIN {0} E WITH(NOLOCK) ON (B.Roll_Num=E.Roll_Item_Num AND E.[Inv_SysRefNum_Quote]=0) {1} " +
																			"UNION " +
																			"SELECT CAST(0 AS SMALLINT), COALESCE(B.[Inv_Date],''),'R' as Inv_Type, COALESCE(B.[Dye_Lot],''), COALESCE(B.[Location],''), '' as [ItemWidth],'' as [ItemLength],C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''),COALESCE(D.[PromiseDate],''), COALESCE(D.Seqnum,0),0, CAST(0 AS TINYINT), COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0) ,COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),B.[Roll_Num], 0, E.[Line_Num], 0 AS [SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Amt_Avail],0) AS Available " +
																			"FROM [dbo].[RollInventory] B WITH(NOLOCK) " +
																				"INNER JOIN[dbo].[ProdCode] C WITH(NOLOCK) ON B.[Pr_Code]=C.[Pr_Code] " +
																				"LEFT OUTER JOIN dbo.[PurOrder] D WITH(NOLOCK) ON B.[PONumber]=D.[PONum] + RIGHT('0000' + CAST(PoLine as VarChar(4)), 4) AND D.[Status]!='S' " +
																				"JOIN {0} E WITH(NOLOCK) ON ((E.[Inv_SysRefNum_Quote]!=0 AND E.[Inv_SysRefNum_Quote]=B.[SeqNum] AND E.[Status]='') OR (B.Roll_Num=E.Roll_Item_Num)) {1} ";

		/// <summary>
		/// Item counterpart of INV_BASE_QUERY3, with the same placeholders and ordinals. Ordinary
		/// lines match on Item_Num plus ItemSeqNum, and quote lines match when Inv_SysRefNum_Quote
		/// equals the item's SystemRefNum and the line's Status is empty.
		/// </summary>
		private static string INV_BASE_QUERY4 = "SELECT CAST(0 AS SMALLINT), COALESCE(B.[Inv_Date],''), 'I' as Inv_Type, COALESCE(B.[RunLot],''), COALESCE(B.[Location],''), COALESCE(B.[ItemWidth],''),COALESCE(B.[ItemLength],''), C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''), COALESCE(D.[PromiseDate],''),COALESCE(D.Seqnum,0),0, CAST(0 AS TINYINT),COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0),COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),B.[Item_Num], B.[SeqNum], E.[Line_Num],B.[SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Qty_Avail],0) AS Available  " +
																				"FROM [dbo].[ITEMINVENTORY] B WITH(NOLOCK) INNER JOIN [dbo].[ProdCode] C WITH(NOLOCK) ON B.[Pr_Code]=C.[Pr_Code] " +
																				"LEFT OUTER JOIN [dbo].[PurOrder] D WITH(NOLOCK) ON B.[PONumber]=D.[PONum] + RIGHT('0000' + CAST(PoLine aS VarChar(4)), 4) AND D.[Status]!='S' " +
																				"JOIN {0} E WITH(NOLOCK) ON (B.Item_Num=E.Roll_Item_Num AND B.SeqNum=E.ItemSeqNum AND E.[Inv_SysRefNum_Quote]=0) {1} " +
																				"UNION " +
																				"SELECT CAST(0 AS SMALLINT), COALESCE(B.[Inv_Date],''), 'I' as Inv_Type, COALESCE(B.[RunLot],''), COALESCE(B.[Location],''), COALESCE(B.[ItemWidth],''),COALESCE(B.[ItemLength],''), C.[Description], COALESCE(D.[Status],''), COALESCE(D.[TakenBy],''), COALESCE(D.[PromiseDate],''),COALESCE(D.Seqnum,0),0, CAST(0 AS TINYINT),COALESCE(B.[Store],0),COALESCE(B.Date_Rcvd,''),COALESCE(B.[Load],0),COALESCE(B.Freight,0),COALESCE(B.Grs_Cost,0),COALESCE(B.Unit_Price,0),COALESCE(B.[Net_Cost],0),B.[Item_Num], B.[SeqNum], E.[Line_Num],B.[SystemRefNum], COALESCE(B.[PONumber] , ''), COALESCE(D.[RefNum], ''), COALESCE(D.[Comments],'') AS [POComment], COALESCE(B.[Comments],'') AS [InvComment], COALESCE(B.[Qty_Avail],0) AS Available  " +
																				"FROM [dbo].[ITEMINVENTORY] B WITH(NOLOCK) INNER JOIN [dbo].[ProdCode] C WITH(NOLOCK) ON B.[Pr_Code]=C.[Pr_Code] " +
																				"LEFT OUTER JOIN [dbo].[PurOrder] D WITH(NOLOCK) ON B.[PONumber]=D.[PONum] + RIGHT('0000' + CAST(PoLine AS VarChar(4)), 4) AND D.[Status]!='S' " +
																				"JOIN {0} E WITH(NOLOCK) ON ((E.[Inv_SysRefNum_Quote]!=0 AND E.[Inv_SysRefNum_Quote]=B.[SystemRefNum] AND E.[Status]='') OR (B.Item_Num=E.Roll_Item_Num AND B.SeqNum=E.ItemSeqNum )) {1} ";

		#endregion Queries
	}
}
