/*
 * Reads soft reservations held against an inventory roll or item and turns the stored quantities
 * into display amounts and lengths. The Find overloads reduce a product, lightweight product or
 * availability record to a product code, roll number and item sequence. They then run one query
 * for reservations whose begin and end dates span today, while Get loads a single reservation by
 * sequence number. Both queries share a column order that the reader constructor reads by index,
 * and both join CombineInv for units and width, which may be missing.
 */
using Newtonsoft.Json;
using Zenlavo.Core.Api.LightWeight;
using Zenlavo.Core.Api.Products;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Types = Zenlavo.Model.Types;

namespace Zenlavo.Core.Api
{
	[JsonObject]
	public class SoftReserve
	{
		private int _seqNum;
		private string _prCode;
		private bool _isRollGood;
		private string _rollnum;
		private int _itemSeqNum;
		private string _customerName;
		private string _salesman;
		private double _amountReserved;
		private double _lengthReserved;
		private string _units;
		private int _reservePeriod;
		private Types.Date _startDate;
		private Types.Date _endDate;

		/// <summary>
		/// Defaults the units to SY and marks the item as roll goods; the reader constructor falls
		/// back on the SY default when the joined units column is null.
		/// </summary>
		[JsonConstructor]
		private SoftReserve()
		{
			_seqNum = 0;
			_prCode = "";
			_isRollGood = true;
			_rollnum = "";
			_itemSeqNum = 0;
			_customerName = "";
			_salesman = "";
			_amountReserved = 0.0d;
			_lengthReserved = 0.0d;
			_units = "SY";
			_reservePeriod = 0;
			_startDate = null;
			_endDate = null;
		}

		/// <summary>
		/// Units and width come from the LEFT OUTER JOIN, so either can be null; a null units value
		/// is replaced by SY before AdjustUnitsToDisplay runs.
		/// </summary>
		private SoftReserve(SqlDataReader results) : this()
		{
			_seqNum = results.GetInt32(0);
			_prCode = results.GetString(1);
			_isRollGood = UnitQuantityConversionHelper.IsRollGoods(_prCode);
			_rollnum = results.GetString(2);
			_itemSeqNum = results.GetInt32(3);
			_customerName = results.GetString(4);
			_salesman = results.GetString(5);
			_units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(_prCode, results.IsDBNull(7) ? _units : results.GetString(7));
			_reservePeriod = results.GetInt32(9);
			_startDate = Types.Date.DateFromString(results.GetString(10));
			_endDate = Types.Date.DateFromString(results.GetString(11));
			// For roll goods, Amt_Resv is the stored quantity. AmountReserved is that quantity
			// converted for display, and LengthReserved is derived by GetLength from the same raw
			// value and the roll width. The width is parsed from text and defaults to 12.0 when it
			// is empty or not a number.
			if (_isRollGood)
			{
				_lengthReserved = results.GetDouble(6);
				_amountReserved = UnitQuantityConversionHelper.AdjustQuantityToDisplay(_prCode, _lengthReserved);
				double width = Utilities.ConvertType<double>(results.GetString(8, ""), 12.0d);
				_lengthReserved = UnitQuantityConversionHelper.GetLength(_prCode, _lengthReserved, width);
			}
			else
			{
				// Other goods keep the stored amount rounded to two places, so 3.456 becomes 3.46,
				// and use that amount as the length too.
				_amountReserved = Math.Round(results.GetDouble(6), 2);
				_lengthReserved = _amountReserved;
			}
		}

		[JsonProperty]
		public int SeqNum
		{
			get { return _seqNum; }
		}

		[JsonProperty]
		public string PrCode
		{
			get { return _prCode; }
		}

		[JsonProperty]
		public bool IsRollGood
		{
			get { return _isRollGood; }
		}

		[JsonProperty]
		public string RollNum
		{
			get { return _rollnum; }
		}

		[JsonProperty]
		public int ItemSeqNum
		{
			get { return _itemSeqNum; }
		}

		[JsonProperty]
		public string CustomerName
		{
			get { return _customerName; }
		}

		[JsonProperty]
		public string Salesman
		{
			get { return _salesman; }
		}

		[JsonProperty]
		public double AmountReserved
		{
			get { return _amountReserved; }
		}

		[JsonProperty]
		public double LengthReserved
		{
			get { return _lengthReserved; }
		}

		[JsonProperty]
		public string Units
		{
			get { return _units; }
		}

		[JsonProperty]
		public int ReservePeriod
		{
			get { return _reservePeriod; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Types.Date StartDate
		{
			get { return _startDate; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Types.Date EndDate
		{
			get { return _endDate; }
		}

		public override string ToString()
		{
			return _rollnum;
		}

		public override bool Equals(object obj)
		{
			return obj != null && obj is SoftReserve && ((SoftReserve)obj).SeqNum == _seqNum;
		}

		public override int GetHashCode()
		{
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Only inventory products are searched; a null product or another product type gives an
		/// empty list without a query.
		/// </summary>
		public static List<SoftReserve> Find(Product product)
		{
			List<SoftReserve> rtn = new List<SoftReserve>();
			if (product != null && product.ProductType == ProductType.Inventory)
			{
				rtn = Find(product.ProductCode, product.RollNum, product.SeqNum);
			}
			return rtn;
		}

		public static List<SoftReserve> Find(LightWeightProduct lightWeightProduct)
		{
			List<SoftReserve> rtn = new List<SoftReserve>();
			if (lightWeightProduct != null && lightWeightProduct.ProductType == ProductType.Inventory)
			{
				rtn = Find(lightWeightProduct.ProductCode, lightWeightProduct.RollNum, lightWeightProduct.SeqNum);
			}
			return rtn;
		}

		/// <summary>
		/// Unlike the product overloads, this one applies no product-type filter.
		/// </summary>
		public static List<SoftReserve> Find(Available available)
		{
			return Find(available.PrCode, available.RollNum, available.SeqNum);
		}

		public static List<SoftReserve> Find(string prCode, string rollNum, int itemSeqNum)
		{
			List<SoftReserve> rtn = new List<SoftReserve>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT S.[SeqNum],S.[PR_Code],S.[Roll_Num],S.[ItemSeqNum],S.[Cust_Name],S.[Salesman],S.[Amt_Resv],C.[Units],C.[Width],S.[Resv_Period],S.[Beg_Date],S.[Exp_Date] " +
						"FROM [dbo].[SoftResv] S WITH(NOLOCK) " +
						"LEFT OUTER JOIN [dbo].[CombineInv] C WITH(NOLOCK) ON S.[Roll_Num]=C.[Roll_Num] AND S.[ItemSeqNum]=C.[SeqNum] " +
						"WHERE S.[PR_Code]=@PrCode AND S.[Roll_Num]=@RollNum AND S.[ItemSeqNum]=@ItemSeq AND S.[Beg_Date]<=@Today AND S.[Exp_Date]>=@Today ";
					SqlHelper.AddWithValue(cmd, "@PrCode", prCode);
					SqlHelper.AddWithValue(cmd, "@RollNum", rollNum);
					SqlHelper.AddWithValue(cmd, "@ItemSeq", itemSeqNum);
					// Today is passed as a Types.Date, and the WHERE keeps reservations with
					// Beg_Date on or before it and Exp_Date on or after it, so expired and future
					// ones are left out.
					SqlHelper.AddWithValue(cmd, "@Today", Types.Date.Now);
					using (SqlDataReader results = cmd.ExecuteReader())
					{
						while (results.Read())
						{
							rtn.Add(new SoftReserve(results));
						}
					}
				}
			}
			catch (Exception)
			{
				// Errors give an empty list, the same result as having no reservations.
				rtn = new List<SoftReserve>();
			}
			return rtn;
		}

		public static SoftReserve Get(int seqnum)
		{
			SoftReserve rtn = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT S.[SeqNum],S.[PR_Code],S.[Roll_Num],S.[ItemSeqNum],S.[Cust_Name],S.[Salesman],S.[Amt_Resv],C.[Units],C.[Width],S.[Resv_Period],S.[Beg_Date],S.[Exp_Date] " +
						"FROM [dbo].[SoftResv] S WITH(NOLOCK) " +
						"LEFT OUTER JOIN [dbo].[CombineInv] C WITH(NOLOCK) ON S.[Roll_Num]=C.[Roll_Num] AND S.[ItemSeqNum]=C.[SeqNum] " +
						"WHERE S.[SeqNum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", seqnum);
					using (SqlDataReader results = cmd.ExecuteReader())
					{
						// Only the first row is read; null means the reservation was not found or
						// the query failed.
						if (results.Read())
						{
							rtn = new SoftReserve(results);
						}
					}
				}
			}
			catch (Exception)
			{
				rtn = null;
			}
			return rtn;
		}
	}
}
