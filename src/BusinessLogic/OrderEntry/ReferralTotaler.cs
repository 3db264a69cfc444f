/*
 * Computes the referral amount earned on an order, and referral-discounted member prices for a
 * customer. Every constructor reads the price-level setting and passes a customer to
 * SetReferralDiscounts. That method fills the member type, member number, referral calc code,
 * discount rates, fee method and discount levels from the customer and the system configuration.
 * TotalReferrals reads the order given to the Order constructor; the other constructors leave it
 * unset. For each line it applies a tiered price-level delta, a flat rate or a member/client
 * spread, and writes trace records onto the order and its lines. SetPSMemberPrice prices a single
 * product code from the same state.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.OrderEntry
{
	/// <summary>
	/// Instances hold state. For branch members, TotalReferrals overwrites the discount rate fields
	/// line by line, so later lines, the accessors and later SetPSMemberPrice calls see the rates
	/// left by the last line processed.
	/// </summary>
	public class ReferralTotaler
    {
        /// <summary>
        /// The tier table is indexed by a line's price level, so position matters: index 0 is level
        /// 0, index 7 is level 7. Levels 0, 1 and 7 hold 0, so the fallback skips them. Other
        /// entries are markups; 1.10 means the tier price is 10% above base.
        /// </summary>
        static ReferralTotaler()
        {
            // Thirteen values fill levels 0 through 12. A level past the end makes the list index
            // throw inside TotalReferrals, and its catch then adds nothing for that line.
            _tierLevels.Add(0);
            _tierLevels.Add(0);
            _tierLevels.Add(1.10);
            _tierLevels.Add(1.15);
            _tierLevels.Add(1.20);
            _tierLevels.Add(1.25);
            // Levels 6 and 12 hold 1.05, while levels 2–5 and 8–11 climb from 1.10 to 1.25, so the
            // run after level 7 repeats the run before it.
            _tierLevels.Add(1.05);
            _tierLevels.Add(0);
            _tierLevels.Add(1.10);
            _tierLevels.Add(1.15);
            _tierLevels.Add(1.20);
            _tierLevels.Add(1.25);
            _tierLevels.Add(1.05);
        }

        #region privates

        /// <summary>
        /// Static, so one table serves every instance in the process. Assigning through the
        /// TierLevels setter replaces it for all of them; the static constructor only fills the
        /// initial list.
        /// </summary>
        private static List<double> _tierLevels = new List<double>();
        /// <summary>
        /// Set only by the Order constructor. SetReferralDiscounts uses it for the submitted-name
        /// lookup, and TotalReferrals iterates its lines.
        /// </summary>
        private Order _order;
		/// <summary>
		/// For a main member this is its own sequence number, for a branch the referring member's.
		/// It keys the discount levels and goes into the trace header.
		/// </summary>
		private int _memberNumber;
        /// <summary>
        /// Stays empty unless FloorCoAvailable is on, in which case SetReferralDiscounts forces it
        /// to "F" or "D". Only "F" turns on the flat-rate path in TotalReferrals.
        /// </summary>
        private string _psreferralCalc = "";
		/// <summary>
		/// Defaults to Standalone, so with a null customer TotalReferrals skips every branch-only
		/// path while SetPSMemberPrice still computes a price.
		/// </summary>
		private MemberType _psMemberType = MemberType.Standalone;
		private int _psSeqNum;
		/// <summary>
		/// Filled only when SolraTec is Standard; under any other setting it keeps its default of
		/// null.
		/// </summary>
		private List<string> _psLevel1DiscCodes;
		private double _psMemberLevelOneDisc;
		private double _psMemberLevelTwoDisc;
		private double _psClientLevelOneDisc;
		private double _psClientLevelTwoDisc;
		/// <summary>
		/// "S" selects the path whose trace text calls it the Spread Method. Any other value makes
		/// the referral a percentage of the selling total.
		/// </summary>
		private string _psReferFeeMethod = "S";
		/// <summary>
		/// Loaded only for main and branch members; both discount-level lookups iterate it.
		/// </summary>
		private List<DiscLevel> _discounts;
		/// <summary>
		/// Makes the order-level trace header fill only once per instance, from the rates in force
		/// on the first qualifying line. It is never reset, so a second TotalReferrals call leaves
		/// the header as it was.
		/// </summary>
		private bool _traceHeaderSet;
        /// <summary>
        /// Read from configuration when the instance is built, so a setting change affects only
        /// instances created afterwards.
        /// </summary>
        private UsePriceLevel _priceLevel;

        #endregion privates

        #region accessors

        public double PSClientLevelOneDisc
        {
            get { return _psClientLevelOneDisc; }
        }

        public double PSClientLevelTwoDisc
        {
            get { return _psClientLevelTwoDisc; }
        }

        /// <summary>
        /// Exposes the shared tier table. A replacement list must keep the same
        /// index-per-price-level layout, because TotalReferrals indexes it by each line's price
        /// level.
        /// </summary>
        public static List<double> TierLevels
        {
            get
            {
                return _tierLevels;
            }
            set
            {
                _tierLevels = value;
            }
        }

        #endregion accessors

        #region ctors

        public ReferralTotaler(Order inOrder)
		{
            _priceLevel = DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel;
            // The order is stored before SetReferralDiscounts runs, because that method performs
            // the submitted-name lookup only when an order is present.
            _order = inOrder;
			SetReferralDiscounts(inOrder.CustomerComposite);
		}

		public ReferralTotaler(CustomerComposite inCustomerComposite)
		{
            _priceLevel = DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel;
            SetReferralDiscounts(inCustomerComposite);
		}

		public ReferralTotaler(int inCustSeqNum)
		{
            _priceLevel = DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel;
            // Loads the customer by sequence number and builds its composite, then takes the same
            // path as the other constructors.
            CustomerComposite cc =
				CustomerComposite.Get(
					Zenlavo.Model.Common.Customer.Get(inCustSeqNum),
					false);
			SetReferralDiscounts(cc);
		}

		#endregion ctors

		#region public methods

		/// <summary>
		/// A null customer changes nothing, and a standalone customer only records its member type.
		/// Main and branch customers go on to fill the member number, rates, fee method and
		/// discount levels.
		/// </summary>
		public void SetReferralDiscounts(CustomerComposite inCustomer)
		{
			if (inCustomer != null)
			{
				_psMemberType = inCustomer.MemberType;

				if (_psMemberType == MemberType.Main || _psMemberType == MemberType.Branch)
				{
					if (_psMemberType == MemberType.Main)
					{
						_memberNumber = inCustomer.SeqNum;
					}
					if (_psMemberType == MemberType.Branch)
					{
						_memberNumber = inCustomer.ReferringMember;
					}

					// Both arms copy the same ReferralCalc value. Anything other than "F" or "D",
					// including an empty string, becomes "F".
					if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable)
					{
						if (_psMemberType == MemberType.Main)
						{
                            _psreferralCalc = inCustomer.ReferralCalc;
						}
						else // branch
						{
                            _psreferralCalc = inCustomer.ReferralCalc;
						}

						if (_psreferralCalc != "F" && _psreferralCalc != "D")
						{
							_psreferralCalc = "F";
						}
					}

					// there is a Sold To Submitted Name, but it does not exist in the
					// Customer table yet, this is setting the correct SeqNum
					// for SoldToCriteria = ByPhoneAndSoldTo, there is now a submitted_by client in the
					// customer table that should have the correct seqnum for a submitted contact
					if (_psMemberType == MemberType.Main &&
						DbLogon.SystemConfiguration.OrderEntry.SoldToCriteria == 2 &&
						_order != null)
					{
                        try
                        {
                            using (Zenlavo.Database.DbLogon.SqlCommand)
                            {
                                Zenlavo.Database.DbLogon.SqlCommand.CommandText = "Select SeqNum From Customer Where ReferringMember = @P1 and Cust_Name = @P2";
                                SqlHelper.AddWithValue(Zenlavo.Database.DbLogon.SqlCommand, "@P1", _order.CustSeqNum);
                                SqlHelper.AddWithValue(Zenlavo.Database.DbLogon.SqlCommand, "@P2", _order.JobNumber);
                                // A result of 0 is treated as no matching branch, and the main
                                // customer's own sequence number is kept.
                                int storedBranchSeqnum = SqlHelper.ExecuteScalar<int>(Zenlavo.Database.DbLogon.SqlCommand, 0);
                                if (storedBranchSeqnum != 0)
                                {
                                    _psSeqNum = storedBranchSeqnum;
                                    // Switching the type to Branch sends this order through the
                                    // branch-only paths of TotalReferrals. _memberNumber stays the
                                    // main customer's number, which is the new branch's referring
                                    // member.
                                    _psMemberType = MemberType.Branch;
                                }
                                else
                                {
                                    _psSeqNum = inCustomer.SeqNum;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        _psSeqNum = inCustomer.SeqNum;
                    }

                    // Standard copies the level-one code list, all four rates and the fee method
                    // from configuration. Plus or ZenlavoReferral copy only the fee method. Any
                    // other setting forces "S" and leaves every rate at 0.
                    if (_psMemberType != MemberType.Standalone)
					{
						if (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Standard)
						{
							_psLevel1DiscCodes = DbLogon.SystemConfiguration.OrderEntry.LevelOneDiscountCodes;
							_psMemberLevelOneDisc = DbLogon.SystemConfiguration.OrderEntry.PSMemberLevelOneDisc;
							_psMemberLevelTwoDisc = DbLogon.SystemConfiguration.OrderEntry.PSMemberLevelTwoDisc;
							_psClientLevelOneDisc = DbLogon.SystemConfiguration.OrderEntry.PSClientLevelOneDisc;
							_psClientLevelTwoDisc = DbLogon.SystemConfiguration.OrderEntry.PSClientLevelTwoDisc;
							_psReferFeeMethod = DbLogon.SystemConfiguration.OrderEntry.PSReferFeeMethod;
						}
						else
						{
							if (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus
								|| DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral)
							{
								_psReferFeeMethod = DbLogon.SystemConfiguration.OrderEntry.PSReferFeeMethod;
							}
							else
							{
								_psReferFeeMethod = "S";
							}
						}
					}

					// For a branch, the levels belong to the referring member, so both discount
					// lookups use that member's table.
					_discounts = DiscLevel.CustomerDiscounts(_memberNumber);
				}
			}
		}

		/// <summary>
		/// Each line's contribution is rounded to cents before it is added. Claim orders and a
		/// disabled UseReferrals setting add nothing. A locked order returns its stored
		/// ReferralAmount, but the loop still runs first, so trace records and rate fields are
		/// still written.
		/// </summary>
		public double TotalReferrals()
        {
            double ret = 0;
            foreach (OrderLine ol in _order.Lines)
            {
                if (!_order.IsClaim) //PriceTier part of referral & spread,Tier qualified for Claims order to be kocked out.
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.UseReferrals)
                    {
                        // The tiered path never looks at member type. It skips lines at levels 1
                        // and 7, and credits only the price gap of the line's own level.
                        if (_priceLevel == UsePriceLevel.TieredReferralType)
                        {
                            if (ol.PriceLevel != 1 && ol.PriceLevel != 7)
                            {
                                // A line qualifies only when its price, rounded to cents, equals
                                // the product's listed price at the line's level, so a line whose
                                // price was changed falls to the unreferenced branch below.
                                if (ol.LineProductInfo != null && MathHelper.Round(ol.LineProductInfo.Prices[ol.PriceLevel], 2) == MathHelper.Round(ol.Price, 2))//check if pricetier is applied for the line
                                {
                                    bool applied = false;
                                    // This loop stops at the first non-zero price from index 1
                                    // upward, and uses the fallback below if every price is zero.
                                    // Once any price is found, the delta is taken against base 1
                                    // for levels 1–6 and 13, and against base 7 for the others.
                                    // Example: level 3 at 11.50 with base 10.00 and qty 4 gives
                                    // 6.00.
                                    for (int i = 1; i < ol.LineProductInfo.Prices.Count; i++)// start from the first available Pricelevel after the pricetier and apply the delta as referral.
                                    {
                                        if (ol.LineProductInfo.Prices[i] != 0)
                                        {
                                            if (ol.PriceLevel >= 1 && ol.PriceLevel <= 6 || ol.PriceLevel == 13)
                                            {
                                                ret += MathHelper.Round(((ol.LineProductInfo.Prices[ol.PriceLevel] - ol.LineProductInfo.Prices[1]) * ol.Qty), 2);
                                            }
                                            else
                                            {
                                                ret += MathHelper.Round(((ol.LineProductInfo.Prices[ol.PriceLevel] - ol.LineProductInfo.Prices[7]) * ol.Qty), 2);
                                            }
                                            applied = true;
                                            break;
                                        }
                                    }
                                    // Reached only when every listed price from index 1 up is
                                    // zero. Example: price 11.50 at level 3 (1.15) gives a base of
                                    // 11.50 / 1.15 = 10.00, so qty 4 adds (11.50 − 10.00) × 4 =
                                    // 6.00.
                                    if (!applied)
                                    {
                                        try
                                        {
                                            if (TierLevels[ol.PriceLevel] != 0)
                                                ret += MathHelper.Round(((ol.Price - MathHelper.Round((ol.Price / TierLevels[ol.PriceLevel]), 2)) * ol.Qty), 2);
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                    }
                                }
                                else if (ol.ReferenceInfo == LineReferenceType.UnReferenced)
                                {
                                    // A line whose price no longer matches its listed level price
                                    // still earns the tier-table delta when it is unreferenced;
                                    // referenced lines earn nothing here.
                                    try
                                    {
                                        if (TierLevels[ol.PriceLevel] != 0)
                                            ret += MathHelper.Round(((ol.Price - MathHelper.Round((ol.Price / TierLevels[ol.PriceLevel]), 2)) * ol.Qty), 2);
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For branch members under any listed referral setting, a non-zero
                            // client discount from the discount levels replaces the client
                            // level-one rate. Because it is a field, the value carries over to
                            // later lines that have no match.
                            if(DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable ||
                                DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseReferrals || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus)
                            { 
                                if (_psMemberType == MemberType.Branch)
                                {
                                    double dno = ClientDiscountFromDiscountLevels(ol.Pr_Code);
                                    if (dno != 0)
                                    {
                                        _psClientLevelOneDisc = dno;
                                    }
                                }
                            }
                            // Branch members whose calc code is "F" earn a flat share of each
                            // non-service line total; for example, 200.00 at a rate of 0.05 adds
                            // 10.00. Service lines add nothing. For both kinds of line, continue
                            // skips the spread calculation and its trace.
                            if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus)
                            {
                                if (_psreferralCalc == "F" && _psMemberType == MemberType.Branch)
                                {
                                    if (ol.InventoryTypeFlag != InventoryType.Service)
                                    {
                                        ret += MathHelper.Round((ol.Line_Tot * DbLogon.SystemConfiguration.OrderEntry.FloorCoRefRate), 2);
                                    }
                                    continue;
                                }
                            }


                                // The spread calculation runs only for branch members, and then
                                // only when a referral program is on, or when SolraTec is in use
                                // and the line is not a service.
                                if ((_psMemberType == MemberType.Branch) 
                                    && ((DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable
                                        || DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus) 
                                        || (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse && ol.InventoryTypeFlag != InventoryType.Service)))
                                {
                                    #region Referral Calculation

                                    double memberPrice, memberBasePrice, clientBasePrice, referralPercent, referral;
                                    if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable 
                                        || DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus)
                                    {
                                        // For each line, the member level-one rate comes from the
                                        // discount levels (0 when no level covers the code) and
                                        // level two is zeroed. Under FloorCo or FloorClub the fee
                                        // method is forced to "S". These writes stay in the fields
                                        // after the loop.
                                        if (_psMemberType == MemberType.Branch)
                                        {
                                            _psMemberLevelOneDisc = MemberDiscountFromDiscountLevels(ol.Pr_Code);
                                            _psMemberLevelTwoDisc = 0;
                                            if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable)
                                            {
                                                _psReferFeeMethod = "S";
                                                _psClientLevelOneDisc = 0;
                                            }
                                            _psClientLevelTwoDisc = 0;
                                            double dno = ClientDiscountFromDiscountLevels(ol.Pr_Code);
                                            if (dno != 0)
                                            {
                                                _psClientLevelOneDisc = dno;
                                            }
                                        }
                                    }

                                    // An existing line trace is reused, and its fields are
                                    // overwritten below.
                                    if (ol.PROREFLN == null)
                                    {
                                        ol.PROREFLN = new PROREFLN();
                                    }

                                    // The header records the member number, four rates and fee
                                    // method once. A locked order also copies its stored referral
                                    // amount into the header total.
                                    if (!_traceHeaderSet)
                                    {
                                        if (ol.OwningOrder.PROREFHD == null)
                                        {
                                            ol.OwningOrder.PROREFHD = new PROREFHD();
                                        }
                                        ol.OwningOrder.PROREFHD.Inv_Num = ol.Inv_Num;
                                        ol.OwningOrder.PROREFHD.MemberNo = _memberNumber;
                                        ol.OwningOrder.PROREFHD.MemberLevelOneDisc = _psMemberLevelOneDisc;
                                        ol.OwningOrder.PROREFHD.MemberLevelTwoDisc = _psMemberLevelTwoDisc;
                                        ol.OwningOrder.PROREFHD.ClientLevelOneDisc = _psClientLevelOneDisc;
                                        ol.OwningOrder.PROREFHD.ClientLevelTwoDisc = _psClientLevelTwoDisc;
                                        ol.OwningOrder.PROREFHD.ReferFeeMethod = _psReferFeeMethod;
                                        ol.OwningOrder.PROREFHD.Locked = ol.OwningOrder.ReferralLocked;
                                        if (ol.OwningOrder.ReferralLocked)
                                        {
                                            ol.OwningOrder.PROREFHD.ReferralTotal = ol.OwningOrder.ReferralAmount;
                                        }
                                        _traceHeaderSet = true;
                                    }

                                    ol.PROREFLN.Inv_Num = ol.Inv_Num;
                                    ol.PROREFLN.Line_Num = ol.Line_Num;
                                    // A product code that is not a number from 0 to 255 makes
                                    // Convert.ToByte throw, and the trace stores 0 instead.
                                    try
                                    {
                                        ol.PROREFLN.Pr_Code = Convert.ToByte(ol.Pr_Code);
                                    }
                                    catch (Exception e)
                                    {
                                        ol.PROREFLN.Pr_Code = 0;
                                    }
                                    ol.PROREFLN.Qty = ol.Qty;
                                    ol.PROREFLN.RetailPrice = ol.RetailPrice;

                                    memberPrice = ol.RetailPrice;
                                    memberBasePrice = 0;
                                    clientBasePrice = 0;
                                    referralPercent = 0;

                                    referral = 0;

                                    // Without customer pricing, the level-one rate applies when a
                                    // referral program is on or the code is in the level-one list,
                                    // otherwise level two; for example, retail 20.00 at a 0.25
                                    // rate gives 15.00. Customer pricing uses its Price1 with the
                                    // level-two rate. memberBasePrice applies the same rate to the
                                    // display-unit price.
                                    if (ol.CustPricing == null)
                                    {
                                        if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable ||
                                            DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus
                                            || IsLevelOneDiscountPC(ol.Pr_Code))
                                        {
                                            memberPrice =
                                                MathHelper.Round(ol.RetailPrice * (1.0 - _psMemberLevelOneDisc), 2);
                                            memberBasePrice = MathHelper.Round(UnitQuantityConversionHelper.AdjustPriceToDisplay(ol.Pr_Code, ol.RetailPrice) * (1.0 - _psMemberLevelOneDisc), 2);
                                            ol.PROREFLN.MemberPriceCalc = "RetailPrice * (1 - MemberLevelOneDisc)";
                                        }
                                        else
                                        {
                                            memberPrice =
                                                MathHelper.Round(ol.RetailPrice * (1.0 - _psMemberLevelTwoDisc), 2);
                                            memberBasePrice = MathHelper.Round(UnitQuantityConversionHelper.AdjustPriceToDisplay(ol.Pr_Code, ol.RetailPrice) * (1.0 - _psMemberLevelTwoDisc), 2);
                                            ol.PROREFLN.MemberPriceCalc = "RetailPrice * (1 - MemberLevelTwoDisc)";
                                        }
                                    }
                                    else
                                    {
                                        memberPrice =
                                            MathHelper.Round(ol.CustPricing.Price1 * (1.0 - _psMemberLevelTwoDisc), 2);
                                        memberBasePrice = MathHelper.Round(ol.CustPricing.Price1 * (1.0 - _psMemberLevelTwoDisc), 2);
                                        ol.PROREFLN.MemberPriceCalc = "Special Price";
                                    }

                                    ol.PROREFLN.ClientPrice = ol.Price;
                                    ol.PROREFLN.MemberPrice = memberPrice;
                                    // A referral is earned only when the member price is non-zero
                                    // and below the client's price. Otherwise base, percent and
                                    // referral stay 0 in the trace.
                                    if (memberPrice != 0 && memberPrice < ol.Price)
                                    {
                                        if (_psReferFeeMethod == "S")
                                        {
                                            // Spread: the whole gap in display units goes to the
                                            // referral. For example, client 18.00, member base
                                            // 15.00 and display qty 4 give 12.00 at 100%.
                                            clientBasePrice = MathHelper.Round((UnitQuantityConversionHelper.AdjustPriceToDisplay(ol.Pr_Code, ol.Price) - memberBasePrice) * (UnitQuantityConversionHelper.AdjustQuantityToDisplay(ol.Pr_Code, ol.Qty)), 2);
                                            referralPercent = 1;
                                            ol.PROREFLN.BaseCalc = "(ClientPrice - MemberPrice) * Quantity";
                                            ol.PROREFLN.PercentCalc = "100% (because it is the Spread Method)";
                                        }
                                        else
                                        {
                                                // Percentage: the selling total times the
                                                // member-minus-client rate. For example, 18.00 × 4 =
                                                // 72.00 at 0.25 − 0.10 = 0.15 gives 10.80.
                                                clientBasePrice = MathHelper.Round(ol.Price * ol.Qty, 2);
                                                ol.PROREFLN.BaseCalc = "SellingPrice * Quantity";
                                            if (DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable || DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable ||
                                                DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral || DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Plus 
                                                || IsLevelOneDiscountPC(ol.Pr_Code))
                                                {
                                                    referralPercent = MathHelper.Round((_psMemberLevelOneDisc - _psClientLevelOneDisc), 6);
                                                    ol.PROREFLN.PercentCalc = "MemberLevelOneDisc - ClientLevelOneDisc";
                                                }
                                                else
                                                {
                                                    referralPercent = MathHelper.Round((_psMemberLevelTwoDisc - _psClientLevelTwoDisc), 6);
                                                    ol.PROREFLN.PercentCalc = "MemberLevelTwoDisc - ClientLevelTwoDisc";
                                                }
                                        }
                                        referral = MathHelper.Round(clientBasePrice * referralPercent, 2);
                                        ret += referral;
                                    }
                                    else
                                    {
                                        ol.PROREFLN.BaseCalc = "Member's price was less than Client's price";
                                        ol.PROREFLN.PercentCalc = "No Referral was calculated";
                                    }

                                    ol.PROREFLN.Base = clientBasePrice;
                                    ol.PROREFLN.Percent_ = referralPercent;
                                    ol.PROREFLN.Referral = referral;

                                    #endregion Referral Calculation
                                }
                            
                        }
                    }
                }
            }

            // A locked order's stored amount replaces the computed total.
            if (_order.ReferralLocked) ret = _order.ReferralAmount;
            return ret;
		}

		/// <summary>
		/// Returns 0 unless a price is made. makePrice is true for main, branch and standalone
		/// members, and a locked total or "U" assignment also forces pricing. Under Standard, only
		/// roll and item codes are priced: main members get member rates and the others client
		/// rates, so retail 40.00 at a client level-two rate of 0.10 gives 36.00. Other settings
		/// use the member discount from the discount levels, or none when they were never loaded.
		/// </summary>
		public double SetPSMemberPrice(string inPC, string inAssignedFrom, bool inTotalLocked, double inRetailPrice)
		{
			double price = 0;
			bool makePrice = false;
			bool levelOneDiscount = false;

			if (_psMemberType == MemberType.Branch || _psMemberType == MemberType.Standalone ||
				_psMemberType == MemberType.Main)
			{
				makePrice = true;
			}

			if (makePrice || inTotalLocked || inAssignedFrom == "U")
			{
				if (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec == SolraTec.Standard)
				{
					if (ProdCode.InvType(inPC) == InventoryType.Roll ||
						ProdCode.InvType(inPC) == InventoryType.Item)
					{
						// There is no break here, unlike IsLevelOneDiscountPC; a match anywhere in
						// the list sets the flag. A null code list matches nothing.
						foreach (string obj in _psLevel1DiscCodes ?? new List<string>())
						{
							if (obj == inPC)
							{
								levelOneDiscount = true;
							}
						}
						// Level-one status here comes only from the code list. TotalReferrals, by
						// contrast, also takes the level-one rate whenever FloorCo, FloorClub,
						// ZenlavoReferral or SolraTec Plus is on.
						if (_psMemberType == MemberType.Main)
						{
							if (levelOneDiscount)
							{
								price = MathHelper.Round(inRetailPrice * (1.0 - _psMemberLevelOneDisc), 2);
							}
							else
							{
								price = MathHelper.Round(inRetailPrice * (1.0 - _psMemberLevelTwoDisc), 2);
							}
						}
						else
						{
							if (levelOneDiscount)
							{
								price = MathHelper.Round(inRetailPrice * (1.0 - _psClientLevelOneDisc), 2);
							}
							else
							{
								price = MathHelper.Round(inRetailPrice * (1.0 - _psClientLevelTwoDisc), 2);
							}
						}
					}
				}
				else
				{
					price = MathHelper.Round(inRetailPrice * (1.0 - (_discounts != null ? MemberDiscountFromDiscountLevels(inPC) : 0)), 2);
				}
			}

			return price;
		}

		#endregion public methods
		/// <summary>
		/// Exact, case-sensitive match against the level-one code list; the first match ends the
		/// search.
		/// </summary>
		private bool IsLevelOneDiscountPC(string inPC)
		{
			bool levelOneDiscount = false;
			foreach (string obj in _psLevel1DiscCodes)
			{
				if (obj == inPC)
				{
					levelOneDiscount = true;
					break;
				}
			}
			return levelOneDiscount;
		}
		#region internal methods

		/// <summary>
		/// The first non-null discount level that covers the code wins, so the order of levels from
		/// DiscLevel.CustomerDiscounts decides overlaps. 0 means no level matched, which the
		/// callers treat as no override.
		/// </summary>
		public double ClientDiscountFromDiscountLevels(string inPC)
		{
			double disc = 0;
			foreach (DiscLevel dl in _discounts)
			{
				if (dl != null)
				{
					if (dl.IsProdCodeDiscounted(inPC))
					{
						disc = dl.ClientDiscount;
						break;
					}
				}
			}
			return disc;
		}

		/// <summary>
		/// Same search as the client lookup, but returns the level's member discount; 0 when no
		/// level covers the code.
		/// </summary>
		public double MemberDiscountFromDiscountLevels(string inPC)
		{
			double disc = 0;
			foreach (DiscLevel dl in _discounts)
			{
				if (dl != null)
				{
					if (dl.IsProdCodeDiscounted(inPC))
					{
						disc = dl.Discount; // Member Discount
						break;
					}
				}
			}
			return disc;
		}

		#endregion internal methods
	}
}
