/*
 * Holds one pay-history row in typed fields and converts between that row and the rest of the
 * program. Numbered ten-slot groups of properties (earnings, miscellaneous deductions, percentage
 * taxes) are packed into and unpacked from arrays by matching Get/Set pairs, where array index 0
 * maps to slot 1 and index 9 to slot 10. The string-coded pay cycle, pay type, tax type and
 * earnings types are exposed as enums, converted through the matching *Methods helpers on every
 * access. Rows are loaded with SQL built from BASE_QUERY, either through a PayHistoryFind filter
 * or by sequence number with optional pay-date bounds, and each reader row becomes an instance
 * through the reader constructor. The linked PayHistMulti is fetched on first use and kept on the
 * instance.
 */
namespace Zenlavo.Model.Common;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

public partial class PayHistory : AbstractModel {
   /// <summary>
   /// Cache behind the PayHistMulti property; it stays null until the getter's lookup returns a
   /// record.
   /// </summary>
   private PayHistMulti _payHistMulti;
   private int _sysID;
   private int _seqNum;
   private string _firstName;
   private string _lastName;
   private string _sS_Number;
   private string _tax_Type;
   private Date _payDate;
   private string _chk_Num;
   private string _pay_Type;
   /// <summary>
   /// Earnings slots 1 to 10: the amount, sub-account, description, account code, type code and
   /// store fields that share a number describe one earnings line, and the array methods below keep
   /// that numbering aligned by index.
   /// </summary>
   private double _earnings1;
   private double _earnings2;
   private double _earnings3;
   private double _earnings4;
   private double _earnings5;
   private double _earnings6;
   private double _earnings7;
   private double _earnings8;
   private double _earnings9;
   private double _earnings10;
   private short _earnings_Sub1;
   private short _earnings_Sub2;
   private short _earnings_Sub3;
   private short _earnings_Sub4;
   private short _earnings_Sub5;
   private short _earnings_Sub6;
   private short _earnings_Sub7;
   private short _earnings_Sub8;
   private short _earnings_Sub9;
   private short _earnings_Sub10;
   private string _earningsDesc1;
   private string _earningsDesc2;
   private string _earningsDesc3;
   private string _earningsDesc4;
   private string _earningsDesc5;
   private string _earningsDesc6;
   private string _earningsDesc7;
   private string _earningsDesc8;
   private string _earningsDesc9;
   private string _earningsDesc10;
   private string _earningsAct1;
   private string _earningsAct2;
   private string _earningsAct3;
   private string _earningsAct4;
   private string _earningsAct5;
   private string _earningsAct6;
   private string _earningsAct7;
   private string _earningsAct8;
   private string _earningsAct9;
   private string _earningsAct10;
   /// <summary>
   /// Stored as string codes; GetEarningsTypes and SetEarningsTypes translate them to and from
   /// EarningsType, and a null array resets each of them to "E".
   /// </summary>
   private string _earnings_Type1;
   private string _earnings_Type2;
   private string _earnings_Type3;
   private string _earnings_Type4;
   private string _earnings_Type5;
   private string _earnings_Type6;
   private string _earnings_Type7;
   private string _earnings_Type8;
   private string _earnings_Type9;
   private string _earnings_Type10;
   private double _hour_Rate;
   private double _gross_Amt;
   private double _fed_Gross;
   private double _totalStateGross;
   private int _payHistMultSeqNum;
   private string _unUsed1;
   private double _fica_Gross;
   private double _local_Gross;
   private string _net_Act;
   private double _net_Amt;
   private double _comp_Amt;
   private string _comp_Code;
   /// <summary>
   /// Miscellaneous deduction slots 1 to 10, grouped by number across the amount, description,
   /// code, sub-account and store fields, in the same way as the earnings slots.
   /// </summary>
   private double _misc1;
   private double _misc2;
   private double _misc3;
   private double _misc4;
   private double _misc5;
   private double _misc6;
   private double _misc7;
   private double _misc8;
   private double _misc9;
   private double _misc10;
   private string _misc_Desc1;
   private string _misc_Desc2;
   private string _misc_Desc3;
   private string _misc_Desc4;
   private string _misc_Desc5;
   private string _misc_Desc6;
   private string _misc_Desc7;
   private string _misc_Desc8;
   private string _misc_Desc9;
   private string _misc_Desc10;
   private string _misc_Code1;
   private string _misc_Code2;
   private string _misc_Code3;
   private string _misc_Code4;
   private string _misc_Code5;
   private string _misc_Code6;
   private string _misc_Code7;
   private string _misc_Code8;
   private string _misc_Code9;
   private string _misc_Code10;
   private short _misc_Sub1;
   private short _misc_Sub2;
   private short _misc_Sub3;
   private short _misc_Sub4;
   private short _misc_Sub5;
   private short _misc_Sub6;
   private short _misc_Sub7;
   private short _misc_Sub8;
   private short _misc_Sub9;
   private short _misc_Sub10;
   private double _fWH_Tax;
   private double _totalSWH;
   private int _ethnicitySeqNum;
   /// <summary>
   /// Nullable, unlike the other sequence-number fields in this class, so a row may carry no value
   /// here.
   /// </summary>
   private int? _jobCatSeqNum;
   private double _lWH_Tax;
   /// <summary>
   /// Percentage tax slots 1 to 10: account code k pairs with amount k, and both array methods use
   /// the same index order.
   /// </summary>
   private string _percAct1;
   private string _percAct2;
   private string _percAct3;
   private string _percAct4;
   private string _percAct5;
   private string _percAct6;
   private string _percAct7;
   private string _percAct8;
   private string _percAct9;
   private string _percAct10;
   private double _percTaxes1;
   private double _percTaxes2;
   private double _percTaxes3;
   private double _percTaxes4;
   private double _percTaxes5;
   private double _percTaxes6;
   private double _percTaxes7;
   private double _percTaxes8;
   private double _percTaxes9;
   private double _percTaxes10;
   private string _description;
   private double _sickTime;
   private double _vacation_Time;
   private double _holiday_Time;
   private double _other_Leave;
   private bool _union_;
   private int _earnings_Store1;
   private int _earnings_Store2;
   private int _earnings_Store3;
   private int _earnings_Store4;
   private int _earnings_Store5;
   private int _earnings_Store6;
   private int _earnings_Store7;
   private int _earnings_Store8;
   private int _earnings_Store9;
   private int _earnings_Store10;
   private int _misc_Store1;
   private int _misc_Store2;
   private int _misc_Store3;
   private int _misc_Store4;
   private int _misc_Store5;
   private int _misc_Store6;
   private int _misc_Store7;
   private int _misc_Store8;
   private int _misc_Store9;
   private int _misc_Store10;
   private double _sta_Gross1;
   private double _sta_Gross2;
   private double _sWH_Tax1;
   private double _sWH_Tax2;
   private string _lWH_Act;
   private int _batchNo;
   private double _contributionPercent;
   private double _employerContribution;
   private double _employerVoluntary;
   private double _eSCTRate;
   private double _eSCTTax;
   private double _savingsAmount;
   private int _supplSeqNum;
   private string _insertedBy;
   /// <summary>
   /// The audit timestamps are nullable, so a row may lack either one.
   /// </summary>
   private DateTime? _insertedDateTime;
   private string _lastChangedBy;
   private DateTime? _lastChangedDateTime;
   private double _salaryHours;
   /// <summary>
   /// Raw string behind PayCycleEnum; the enum is recomputed from this value on each read.
   /// </summary>
   private string _payCycle;
   private double _rem_Sick_Time;
   private double _rem_Vacation_Time;
   private double _rem_Holiday_Time;
   private double _rem_Other_Leave;
   private Date _periodBeginDate;
   private Date _periodEndDate;

   public PayHistMulti PayHistMulti {
      get {
         // Once a record has been loaded it is returned from the cache. A null lookup result is
         // not cached, so the lookup runs again on each access until it finds something. Nothing
         // here compares the cached object with the current PayHistMultSeqNum.
         if ( _payHistMulti != null ) {
            return _payHistMulti;
         }

         // Uses whatever PayHistMultSeqNum holds at the time of the first successful access.
         _payHistMulti = PayHistMulti.GetBySeqNum( PayHistMultSeqNum );
         return _payHistMulti;
      }
   }

   /// <summary>
   /// Packs the ten earnings amounts in slot order, with Earnings1 at index 0. The result is a new
   /// array of values, so writing to it does not change this record.
   /// </summary>
   public double[] GetEarningsAmounts() {
      return new [] { Earnings1, Earnings2, Earnings3, Earnings4, Earnings5, Earnings6, Earnings7, Earnings8, Earnings9,
         Earnings10
      };
   }

   /// <summary>
   /// A non-null array needs at least ten elements, and elements past index 9 are ignored. A
   /// shorter array throws IndexOutOfRangeException after the earlier slots are already assigned.
   /// For example, a 4-element array sets Earnings1 to Earnings4 and then throws on index 4.
   /// </summary>
   public void SetEarningsAmounts( double[] earningsAmounts ) {
      if ( earningsAmounts != null ) {
         Earnings1 = earningsAmounts[ 0 ];
         Earnings2 = earningsAmounts[ 1 ];
         Earnings3 = earningsAmounts[ 2 ];
         Earnings4 = earningsAmounts[ 3 ];
         Earnings5 = earningsAmounts[ 4 ];
         Earnings6 = earningsAmounts[ 5 ];
         Earnings7 = earningsAmounts[ 6 ];
         Earnings8 = earningsAmounts[ 7 ];
         Earnings9 = earningsAmounts[ 8 ];
         Earnings10 = earningsAmounts[ 9 ];
      } else {
         // Null clears every amount to 0 rather than leaving the previous values, so passing null
         // acts as a reset.
         Earnings1 = 0;
         Earnings2 = 0;
         Earnings3 = 0;
         Earnings4 = 0;
         Earnings5 = 0;
         Earnings6 = 0;
         Earnings7 = 0;
         Earnings8 = 0;
         Earnings9 = 0;
         Earnings10 = 0;
      }
   }

   /// <summary>
   /// Trim is called on each description, so every EarningsDesc value must be non-null for this to
   /// return. Values set with surrounding spaces come back without them: " Bonus " is read back as
   /// "Bonus".
   /// </summary>
   public string[] GetEarningsDescriptions() {
      return new[] { EarningsDesc1.Trim(), EarningsDesc2.Trim(), EarningsDesc3.Trim(), EarningsDesc4.Trim(),
         EarningsDesc5.Trim(), EarningsDesc6.Trim(), EarningsDesc7.Trim(), EarningsDesc8.Trim(), EarningsDesc9.Trim(),
         EarningsDesc10.Trim()
      };
   }

   /// <summary>
   /// The same ten-element rule applies as in SetEarningsAmounts. Values are stored exactly as
   /// given, untrimmed, and null sets all ten descriptions to the empty string.
   /// </summary>
   public void SetEarningsDescriptions( string[] earningsDescriptions ) {
      if ( earningsDescriptions != null ) {
         EarningsDesc1 = earningsDescriptions[ 0 ];
         EarningsDesc2 = earningsDescriptions[ 1 ];
         EarningsDesc3 = earningsDescriptions[ 2 ];
         EarningsDesc4 = earningsDescriptions[ 3 ];
         EarningsDesc5 = earningsDescriptions[ 4 ];
         EarningsDesc6 = earningsDescriptions[ 5 ];
         EarningsDesc7 = earningsDescriptions[ 6 ];
         EarningsDesc8 = earningsDescriptions[ 7 ];
         EarningsDesc9 = earningsDescriptions[ 8 ];
         EarningsDesc10 = earningsDescriptions[ 9 ];
      } else {
         EarningsDesc1 = string.Empty;
         EarningsDesc2 = string.Empty;
         EarningsDesc3 = string.Empty;
         EarningsDesc4 = string.Empty;
         EarningsDesc5 = string.Empty;
         EarningsDesc6 = string.Empty;
         EarningsDesc7 = string.Empty;
         EarningsDesc8 = string.Empty;
         EarningsDesc9 = string.Empty;
         EarningsDesc10 = string.Empty;
      }
   }

   /// <summary>
   /// Returns the account codes trimmed, in slot order. As with the descriptions, every EarningsAct
   /// value must be non-null or Trim throws.
   /// </summary>
   public string[] GetEarningsAccountCodes() {
      return new[] { EarningsAct1.Trim(), EarningsAct2.Trim(), EarningsAct3.Trim(), EarningsAct4.Trim(), EarningsAct5.Trim(),
         EarningsAct6.Trim(), EarningsAct7.Trim(), EarningsAct8.Trim(), EarningsAct9.Trim(), EarningsAct10.Trim()
      };
   }

   /// <summary>
   /// Element k-1 feeds EarningsActk unchanged. At least ten elements are needed when the array is
   /// non-null, and null clears all ten codes to empty strings.
   /// </summary>
   public void SetEarningsAccountCodes( string[] earningsAccountCodes ) {
      if ( earningsAccountCodes != null ) {
         EarningsAct1 = earningsAccountCodes[ 0 ];
         EarningsAct2 = earningsAccountCodes[ 1 ];
         EarningsAct3 = earningsAccountCodes[ 2 ];
         EarningsAct4 = earningsAccountCodes[ 3 ];
         EarningsAct5 = earningsAccountCodes[ 4 ];
         EarningsAct6 = earningsAccountCodes[ 5 ];
         EarningsAct7 = earningsAccountCodes[ 6 ];
         EarningsAct8 = earningsAccountCodes[ 7 ];
         EarningsAct9 = earningsAccountCodes[ 8 ];
         EarningsAct10 = earningsAccountCodes[ 9 ];
      } else {
         EarningsAct1 = string.Empty;
         EarningsAct2 = string.Empty;
         EarningsAct3 = string.Empty;
         EarningsAct4 = string.Empty;
         EarningsAct5 = string.Empty;
         EarningsAct6 = string.Empty;
         EarningsAct7 = string.Empty;
         EarningsAct8 = string.Empty;
         EarningsAct9 = string.Empty;
         EarningsAct10 = string.Empty;
      }
   }

   /// <summary>
   /// The explicit short[] matches the short sub-account fields, so callers get the same element
   /// type that SetEarningsSubAccountCodes takes.
   /// </summary>
   public short[] GetEarningsSubAccountCodes() {
      return new short[] { Earnings_Sub1, Earnings_Sub2, Earnings_Sub3, Earnings_Sub4, Earnings_Sub5, Earnings_Sub6,
         Earnings_Sub7, Earnings_Sub8, Earnings_Sub9, Earnings_Sub10
      };
   }

   /// <summary>
   /// Copies the first ten elements in order, and a shorter array throws partway through. Null sets
   /// each sub-account to 0.
   /// </summary>
   public void SetEarningsSubAccountCodes( short[] earningsSubAccountCodes ) {
      if ( earningsSubAccountCodes != null ) {
         Earnings_Sub1 = earningsSubAccountCodes[ 0 ];
         Earnings_Sub2 = earningsSubAccountCodes[ 1 ];
         Earnings_Sub3 = earningsSubAccountCodes[ 2 ];
         Earnings_Sub4 = earningsSubAccountCodes[ 3 ];
         Earnings_Sub5 = earningsSubAccountCodes[ 4 ];
         Earnings_Sub6 = earningsSubAccountCodes[ 5 ];
         Earnings_Sub7 = earningsSubAccountCodes[ 6 ];
         Earnings_Sub8 = earningsSubAccountCodes[ 7 ];
         Earnings_Sub9 = earningsSubAccountCodes[ 8 ];
         Earnings_Sub10 = earningsSubAccountCodes[ 9 ];
      } else {
         Earnings_Sub1 = 0;
         Earnings_Sub2 = 0;
         Earnings_Sub3 = 0;
         Earnings_Sub4 = 0;
         Earnings_Sub5 = 0;
         Earnings_Sub6 = 0;
         Earnings_Sub7 = 0;
         Earnings_Sub8 = 0;
         Earnings_Sub9 = 0;
         Earnings_Sub10 = 0;
      }
   }

   /// <summary>
   /// Store numbers in slot order; new[] infers int[] from the int properties.
   /// </summary>
   public int[] GetEarningsStores() {
      return new[] { Earnings_Store1, Earnings_Store2, Earnings_Store3, Earnings_Store4, Earnings_Store5, Earnings_Store6,
         Earnings_Store7, Earnings_Store8, Earnings_Store9, Earnings_Store10
      };
   }

   /// <summary>
   /// Null zeroes each store slot. Otherwise the first ten elements are copied in order, with the
   /// same partial-assignment behaviour on a short array as the other setters.
   /// </summary>
   public void SetEarningsStores( int[] earningsStores ) {
      if ( earningsStores != null ) {
         Earnings_Store1 = earningsStores[ 0 ];
         Earnings_Store2 = earningsStores[ 1 ];
         Earnings_Store3 = earningsStores[ 2 ];
         Earnings_Store4 = earningsStores[ 3 ];
         Earnings_Store5 = earningsStores[ 4 ];
         Earnings_Store6 = earningsStores[ 5 ];
         Earnings_Store7 = earningsStores[ 6 ];
         Earnings_Store8 = earningsStores[ 7 ];
         Earnings_Store9 = earningsStores[ 8 ];
         Earnings_Store10 = earningsStores[ 9 ];
      } else {
         Earnings_Store1 = 0;
         Earnings_Store2 = 0;
         Earnings_Store3 = 0;
         Earnings_Store4 = 0;
         Earnings_Store5 = 0;
         Earnings_Store6 = 0;
         Earnings_Store7 = 0;
         Earnings_Store8 = 0;
         Earnings_Store9 = 0;
         Earnings_Store10 = 0;
      }
   }

   /// <summary>
   /// Each string code goes through EarningsTypeMethods.StringToEarningsType, so what a blank or
   /// unrecognised code becomes is decided by that converter, not here.
   /// </summary>
   public EarningsType[] GetEarningsTypes() {
      return new[] { EarningsTypeMethods.StringToEarningsType( Earnings_Type1 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type2 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type3 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type4 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type5 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type6 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type7 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type8 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type9 ),
         EarningsTypeMethods.StringToEarningsType( Earnings_Type10 )
      };
   }

   /// <summary>
   /// Writes the codes back through EarningsTypeToString. Null stores the literal "E" in all ten
   /// slots. It is the only reset among these setters that is neither zero nor an empty string.
   /// </summary>
   public void SetEarningsTypes( EarningsType[] earningsTypes ) {
      if ( earningsTypes != null ) {
         Earnings_Type1 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 0 ] );
         Earnings_Type2 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 1 ] );
         Earnings_Type3 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 2 ] );
         Earnings_Type4 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 3 ] );
         Earnings_Type5 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 4 ] );
         Earnings_Type6 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 5 ] );
         Earnings_Type7 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 6 ] );
         Earnings_Type8 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 7 ] );
         Earnings_Type9 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 8 ] );
         Earnings_Type10 = EarningsTypeMethods.EarningsTypeToString( earningsTypes[ 9 ] );
      } else {
         Earnings_Type1 = "E";
         Earnings_Type2 = "E";
         Earnings_Type3 = "E";
         Earnings_Type4 = "E";
         Earnings_Type5 = "E";
         Earnings_Type6 = "E";
         Earnings_Type7 = "E";
         Earnings_Type8 = "E";
         Earnings_Type9 = "E";
         Earnings_Type10 = "E";
      }
   }

   /// <summary>
   /// Deduction amounts in slot order, with Misc1 at index 0, copied into a new array.
   /// </summary>
   public double[] GetMiscellaneousDeductionAmounts() {
      return new[] { Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 };
   }

   /// <summary>
   /// Requires at least ten elements when the array is non-null. Null zeroes all ten amounts.
   /// </summary>
   public void SetMiscellaneousDeductionAmounts( double[] miscDeductionAmounts ) {
      if ( miscDeductionAmounts != null ) {
         Misc1 = miscDeductionAmounts[ 0 ];
         Misc2 = miscDeductionAmounts[ 1 ];
         Misc3 = miscDeductionAmounts[ 2 ];
         Misc4 = miscDeductionAmounts[ 3 ];
         Misc5 = miscDeductionAmounts[ 4 ];
         Misc6 = miscDeductionAmounts[ 5 ];
         Misc7 = miscDeductionAmounts[ 6 ];
         Misc8 = miscDeductionAmounts[ 7 ];
         Misc9 = miscDeductionAmounts[ 8 ];
         Misc10 = miscDeductionAmounts[ 9 ];
      } else {
         Misc1 = 0;
         Misc2 = 0;
         Misc3 = 0;
         Misc4 = 0;
         Misc5 = 0;
         Misc6 = 0;
         Misc7 = 0;
         Misc8 = 0;
         Misc9 = 0;
         Misc10 = 0;
      }
   }

   /// <summary>
   /// Trims each Misc_Desc value, so none of the ten may be null.
   /// </summary>
   public string[] GetMiscellaneousDeductionDescription() {
      return new[] { Misc_Desc1.Trim(), Misc_Desc2.Trim(), Misc_Desc3.Trim(), Misc_Desc4.Trim(), Misc_Desc5.Trim(),
         Misc_Desc6.Trim(), Misc_Desc7.Trim(), Misc_Desc8.Trim(), Misc_Desc9.Trim(), Misc_Desc10.Trim()
      };
   }

   /// <summary>
   /// Stores the descriptions untrimmed, so reading them back through the getter may differ by
   /// surrounding whitespace. Null sets each one to the empty string.
   /// </summary>
   public void SetMiscellaneousDeductionDescription( string[] miscDeductionDescriptions ) {
      if ( miscDeductionDescriptions != null ) {
         Misc_Desc1 = miscDeductionDescriptions[ 0 ];
         Misc_Desc2 = miscDeductionDescriptions[ 1 ];
         Misc_Desc3 = miscDeductionDescriptions[ 2 ];
         Misc_Desc4 = miscDeductionDescriptions[ 3 ];
         Misc_Desc5 = miscDeductionDescriptions[ 4 ];
         Misc_Desc6 = miscDeductionDescriptions[ 5 ];
         Misc_Desc7 = miscDeductionDescriptions[ 6 ];
         Misc_Desc8 = miscDeductionDescriptions[ 7 ];
         Misc_Desc9 = miscDeductionDescriptions[ 8 ];
         Misc_Desc10 = miscDeductionDescriptions[ 9 ];
      } else {
         Misc_Desc1 = string.Empty;
         Misc_Desc2 = string.Empty;
         Misc_Desc3 = string.Empty;
         Misc_Desc4 = string.Empty;
         Misc_Desc5 = string.Empty;
         Misc_Desc6 = string.Empty;
         Misc_Desc7 = string.Empty;
         Misc_Desc8 = string.Empty;
         Misc_Desc9 = string.Empty;
         Misc_Desc10 = string.Empty;
      }
   }

   /// <summary>
   /// Trimmed deduction account codes, Misc_Code1 first. A null code throws on Trim.
   /// </summary>
   public string[] GetMiscellaneousDeductionAccountCodes() {
      return new[] { Misc_Code1.Trim(), Misc_Code2.Trim(), Misc_Code3.Trim(), Misc_Code4.Trim(), Misc_Code5.Trim(),
         Misc_Code6.Trim(), Misc_Code7.Trim(), Misc_Code8.Trim(), Misc_Code9.Trim(), Misc_Code10.Trim()
      };
   }

   /// <summary>
   /// Element k-1 feeds Misc_Codek exactly as given. Null clears all ten codes to empty strings.
   /// </summary>
   public void SetMiscellaneousDeductionAccountCodes( string[] miscDeductionAccountCodes ) {
      if ( miscDeductionAccountCodes != null ) {
         Misc_Code1 = miscDeductionAccountCodes[ 0 ];
         Misc_Code2 = miscDeductionAccountCodes[ 1 ];
         Misc_Code3 = miscDeductionAccountCodes[ 2 ];
         Misc_Code4 = miscDeductionAccountCodes[ 3 ];
         Misc_Code5 = miscDeductionAccountCodes[ 4 ];
         Misc_Code6 = miscDeductionAccountCodes[ 5 ];
         Misc_Code7 = miscDeductionAccountCodes[ 6 ];
         Misc_Code8 = miscDeductionAccountCodes[ 7 ];
         Misc_Code9 = miscDeductionAccountCodes[ 8 ];
         Misc_Code10 = miscDeductionAccountCodes[ 9 ];
      } else {
         Misc_Code1 = string.Empty;
         Misc_Code2 = string.Empty;
         Misc_Code3 = string.Empty;
         Misc_Code4 = string.Empty;
         Misc_Code5 = string.Empty;
         Misc_Code6 = string.Empty;
         Misc_Code7 = string.Empty;
         Misc_Code8 = string.Empty;
         Misc_Code9 = string.Empty;
         Misc_Code10 = string.Empty;
      }
   }

   /// <summary>
   /// new[] infers short[] because every element is a short property, which matches the setter's
   /// parameter type.
   /// </summary>
   public short[] GetMiscellaneousDeductionSubAccountCodes() {
      return new[] { Misc_Sub1, Misc_Sub2, Misc_Sub3, Misc_Sub4, Misc_Sub5, Misc_Sub6, Misc_Sub7, Misc_Sub8, Misc_Sub9,
         Misc_Sub10
      };
   }

   /// <summary>
   /// Ten-element rule as above. Null sets each deduction sub-account to 0.
   /// </summary>
   public void SetMiscellaneousDeductionSubAccountCodes( short[] miscDeductionSubAccountCodes ) {
      if ( miscDeductionSubAccountCodes != null ) {
         Misc_Sub1 = miscDeductionSubAccountCodes[ 0 ];
         Misc_Sub2 = miscDeductionSubAccountCodes[ 1 ];
         Misc_Sub3 = miscDeductionSubAccountCodes[ 2 ];
         Misc_Sub4 = miscDeductionSubAccountCodes[ 3 ];
         Misc_Sub5 = miscDeductionSubAccountCodes[ 4 ];
         Misc_Sub6 = miscDeductionSubAccountCodes[ 5 ];
         Misc_Sub7 = miscDeductionSubAccountCodes[ 6 ];
         Misc_Sub8 = miscDeductionSubAccountCodes[ 7 ];
         Misc_Sub9 = miscDeductionSubAccountCodes[ 8 ];
         Misc_Sub10 = miscDeductionSubAccountCodes[ 9 ];
      } else {
         Misc_Sub1 = 0;
         Misc_Sub2 = 0;
         Misc_Sub3 = 0;
         Misc_Sub4 = 0;
         Misc_Sub5 = 0;
         Misc_Sub6 = 0;
         Misc_Sub7 = 0;
         Misc_Sub8 = 0;
         Misc_Sub9 = 0;
         Misc_Sub10 = 0;
      }
   }

   /// <summary>
   /// Deduction store numbers in slot order, Misc_Store1 at index 0.
   /// </summary>
   public int[] GetMiscellaneousDeductionStore() {
      return new[] { Misc_Store1, Misc_Store2, Misc_Store3, Misc_Store4, Misc_Store5, Misc_Store6, Misc_Store7,
         Misc_Store8, Misc_Store9, Misc_Store10
      };
   }

   /// <summary>
   /// Copies the first ten elements in order. Null zeroes every deduction store slot.
   /// </summary>
   public void SetMiscellaneousDeductionStore( int[] miscDeductionStores ) {
      if ( miscDeductionStores != null ) {
         Misc_Store1 = miscDeductionStores[ 0 ];
         Misc_Store2 = miscDeductionStores[ 1 ];
         Misc_Store3 = miscDeductionStores[ 2 ];
         Misc_Store4 = miscDeductionStores[ 3 ];
         Misc_Store5 = miscDeductionStores[ 4 ];
         Misc_Store6 = miscDeductionStores[ 5 ];
         Misc_Store7 = miscDeductionStores[ 6 ];
         Misc_Store8 = miscDeductionStores[ 7 ];
         Misc_Store9 = miscDeductionStores[ 8 ];
         Misc_Store10 = miscDeductionStores[ 9 ];
      } else {
         Misc_Store1 = 0;
         Misc_Store2 = 0;
         Misc_Store3 = 0;
         Misc_Store4 = 0;
         Misc_Store5 = 0;
         Misc_Store6 = 0;
         Misc_Store7 = 0;
         Misc_Store8 = 0;
         Misc_Store9 = 0;
         Misc_Store10 = 0;
      }
   }

   /// <summary>
   /// Percentage tax amounts in slot order, pairing by index with GetPercentageTaxRateAccountCodes.
   /// </summary>
   public double[] GetPercentageTaxRateAmounts() {
      return new[] { PercTaxes1, PercTaxes2, PercTaxes3, PercTaxes4, PercTaxes5, PercTaxes6, PercTaxes7, PercTaxes8,
         PercTaxes9, PercTaxes10
      };
   }

   /// <summary>
   /// Ten-element rule as above. Null zeroes all ten amounts but leaves the PercAct codes as they
   /// were.
   /// </summary>
   public void SetPercentageTaxRateAmounts( double[] percentageTaxRateAmounts ) {
      if ( percentageTaxRateAmounts != null ) {
         PercTaxes1 = percentageTaxRateAmounts[ 0 ];
         PercTaxes2 = percentageTaxRateAmounts[ 1 ];
         PercTaxes3 = percentageTaxRateAmounts[ 2 ];
         PercTaxes4 = percentageTaxRateAmounts[ 3 ];
         PercTaxes5 = percentageTaxRateAmounts[ 4 ];
         PercTaxes6 = percentageTaxRateAmounts[ 5 ];
         PercTaxes7 = percentageTaxRateAmounts[ 6 ];
         PercTaxes8 = percentageTaxRateAmounts[ 7 ];
         PercTaxes9 = percentageTaxRateAmounts[ 8 ];
         PercTaxes10 = percentageTaxRateAmounts[ 9 ];
      } else {
         PercTaxes1 = 0;
         PercTaxes2 = 0;
         PercTaxes3 = 0;
         PercTaxes4 = 0;
         PercTaxes5 = 0;
         PercTaxes6 = 0;
         PercTaxes7 = 0;
         PercTaxes8 = 0;
         PercTaxes9 = 0;
         PercTaxes10 = 0;
      }
   }

   /// <summary>
   /// Trimmed PercAct codes in slot order. Every one must be non-null for Trim to succeed.
   /// </summary>
   public string[] GetPercentageTaxRateAccountCodes() {
      return new[] { PercAct1.Trim(), PercAct2.Trim(), PercAct3.Trim(), PercAct4.Trim(), PercAct5.Trim(), PercAct6.Trim(),
         PercAct7.Trim(), PercAct8.Trim(), PercAct9.Trim(), PercAct10.Trim()
      };
   }

   /// <summary>
   /// Stores the codes untrimmed. Null clears each to the empty string without touching the
   /// PercTaxes amounts.
   /// </summary>
   public void SetPercentageTaxRateAccountCodes( string[] percentageTaxRateAccountCodes ) {
      if ( percentageTaxRateAccountCodes != null ) {
         PercAct1 = percentageTaxRateAccountCodes[ 0 ];
         PercAct2 = percentageTaxRateAccountCodes[ 1 ];
         PercAct3 = percentageTaxRateAccountCodes[ 2 ];
         PercAct4 = percentageTaxRateAccountCodes[ 3 ];
         PercAct5 = percentageTaxRateAccountCodes[ 4 ];
         PercAct6 = percentageTaxRateAccountCodes[ 5 ];
         PercAct7 = percentageTaxRateAccountCodes[ 6 ];
         PercAct8 = percentageTaxRateAccountCodes[ 7 ];
         PercAct9 = percentageTaxRateAccountCodes[ 8 ];
         PercAct10 = percentageTaxRateAccountCodes[ 9 ];
      } else {
         PercAct1 = string.Empty;
         PercAct2 = string.Empty;
         PercAct3 = string.Empty;
         PercAct4 = string.Empty;
         PercAct5 = string.Empty;
         PercAct6 = string.Empty;
         PercAct7 = string.Empty;
         PercAct8 = string.Empty;
         PercAct9 = string.Empty;
         PercAct10 = string.Empty;
      }
   }

   /// <summary>
   /// Converts the stored PayCycle string on every get and set. Nothing is cached, so a direct
   /// change to PayCycle shows up here at once.
   /// </summary>
   public PayCycle PayCycleEnum {
      get { return PayCycleMethods.StringToPayCycle( PayCycle ); }
      set => PayCycle = PayCycleMethods.PayCycleToString( value );
   }

   /// <summary>
   /// Same pattern over Pay_Type: the enum is a view of the string, and setting it overwrites
   /// Pay_Type with the converter's code.
   /// </summary>
   public EmployeePayType PayTypeEnum {
      get { return EmployeePayTypeMethods.StringToEmployeePayType( Pay_Type ); }
      set => Pay_Type = EmployeePayTypeMethods.EmployeePayTypeToString( value );
   }

   /// <summary>
   /// Wraps Tax_Type in the same way through the EmployeeTaxType converters.
   /// </summary>
   public EmployeeTaxType TaxTypeEnum {
      get { return EmployeeTaxTypeMethods.StringToEmployeeTaxType( Tax_Type ); }
      set => Tax_Type = EmployeeTaxTypeMethods.EmployeeTaxTypeToString( value );
   }

   /// <summary>
   /// Passes null for both dates, so neither pay-date condition is added. On failure the result is
   /// null, not an empty list.
   /// </summary>
   public static List<PayHistory> GetByPersonnelSeqNum( int personnelSeqNum ) {
      return GetByPersonnelSeqNum( personnelSeqNum, null, null );
   }

   /// <summary>
   /// Returns an empty list both when payhistoryFind is null and when any step throws, so a caller
   /// cannot tell a failed query from no matches.
   /// </summary>
   public static List<PayHistory> Get( PayHistoryFind payhistoryFind ) {
      var payHistoryList = new List<PayHistory>();

      try {
         if ( payhistoryFind != null ) {
            // The using disposes the command when reading ends, but payhistoryFind keeps its
            // reference to it afterwards.
            using ( SqlCommand _SqlCommand = DbLogon.SqlCommand ) {
               // The command is attached to the find object before BuildFilter runs, and the SQL
               // text is then built through that same property.
               payhistoryFind.SqlCommand = _SqlCommand;

               payhistoryFind.SqlCommand.CommandText = BASE_QUERY;
               // The ORDER BY is appended only after BuildFilter, so it stays at the end of the
               // command text whatever the filter adds.
               payhistoryFind.BuildFilter( false );
               payhistoryFind.SqlCommand.CommandText += " order by [PayHistory].[seqnum]";

               using ( SqlDataReader dataReader = payhistoryFind.SqlCommand.ExecuteReader() ) {
                  // Each row becomes an instance through the reader constructor, in ascending
                  // [PayHistory].[seqnum] order.
                  while ( dataReader.Read() ) {
                     payHistoryList.Add( new PayHistory( dataReader ) );
                  }
               }
            }
         }
      } catch ( Exception e ) {
         // Replacing the list discards any rows read before the exception, so the caller never
         // receives a partial result.
         LOG.Error( e );
         payHistoryList = new List<PayHistory>();
      }

      return payHistoryList;
   }

   /// <summary>
   /// Gets all of the PayHistory records for the specified employee. The results are <b>not</b> filtered by PayPeriod.
   /// </summary>
   public static List<PayHistory> GetByPersonnelSeqNum( int personnelSeqNum, Date startDate, Date endDate ) {
      // Starts empty, so a query with no matching rows returns an empty list; only an exception
      // turns the result into null.
      var payHistoryList = new List<PayHistory>();

      try {
         using ( SqlCommand sqlCommand = DbLogon.SqlCommand ) {
            // The WHERE text has no leading space, so it relies on BASE_QUERY ending in
            // whitespace. The condition tests the [SeqNum] column against personnelSeqNum.
            sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue( sqlCommand, "@SeqNum", personnelSeqNum );

            // Each bound is optional and inclusive. Passing only endDate returns every matching
            // row up to and including that pay date, and passing neither returns all of them.
            if ( startDate != null ) {
               sqlCommand.CommandText += " AND [PayDate] >= @StartDate";
               // The date is sent as its ToString() text, so the comparison depends on how Date
               // formats itself and how the server converts that string.
               SqlHelper.AddWithValue( sqlCommand, "@StartDate", startDate.ToString() );
            }

            if ( endDate != null ) {
               sqlCommand.CommandText += " AND [PayDate] <= @EndDate";
               // Uses the same string form as the start bound, so both ends of the range are
               // converted the same way.
               SqlHelper.AddWithValue( sqlCommand, "@EndDate", endDate.ToString() );
            }

            // Rows come back in whatever order the server chooses, because no ORDER BY is added
            // here, unlike in Get.
            using ( SqlDataReader dataReader = sqlCommand.ExecuteReader() ) {
               while ( dataReader.Read() ) {
                  payHistoryList.Add( new PayHistory( dataReader ) );
               }
            }
         }
      } catch ( Exception e ) {
         LOG.Error( e );
         // Unlike Get, a failure returns null, so callers must check for null before iterating.
         payHistoryList = null;
      }

      return payHistoryList;
   }
}
