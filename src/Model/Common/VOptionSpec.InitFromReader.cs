/*
 * Loads one row of a SQL Server result into a VOptionSpec by reading 182 columns strictly by
 * position, from ordinal 0 to 181. Each value is converted by the reader's typed getters (int,
 * double, text, a byte passed to Utilities.ConvertType<bool>, or a date) and written twice: once
 * into a private underscore field and once into the matching public property, so both start out
 * equal once the row is read. The middle of the row, ordinals 35 through 154, is ten back-to-back
 * blocks of twelve pattern pricing columns, followed by twenty-two use flags and four audit
 * columns. Nothing is looked up by column name, so the SELECT that feeds this reader must produce
 * exactly this column order and these SQL types.
 */
using System.Data.SqlClient;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class VOptionSpec : AbstractModel
    {
        /// <summary>
        /// Precondition: the reader must already be positioned on a row by a successful Read();
        /// otherwise each typed getter throws InvalidOperationException. No getter here checks
        /// IsDBNull first, so a NULL in any column read with GetInt32, GetDouble, GetString or
        /// GetByte raises SqlNullValueException. That leaves the object partly filled, with earlier
        /// ordinals assigned and later ones still holding their prior values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // In each chained assignment the backing field receives the value first, and the
            // property is then assigned that same value as the result of the inner assignment; any
            // property setter therefore runs after its field is set, once per column. Ordinals 0
            // to 3 use GetInt32, which does no widening or narrowing, so these columns must be SQL
            // int; a smallint or bigint column throws InvalidCastException.
            this.OptionSpecID = this._optionSpecID = rs.GetInt32(0);
            this.ProjectID = this._projectID = rs.GetInt32(1);
            this.OptionCategoryID = this._optionCategoryID = rs.GetInt32(2);
            this.ZENLAVOProductID = this._zenlaVoProductID = rs.GetInt32(3);
            // Text columns 4 through 7 pass through Utilities.EvalStringIgnoreTab before storage,
            // so the field and property hold the helper's result rather than the raw column text.
            // The same treatment applies to every other string column except the two date strings
            // at ordinals 24 and 25.
            this.MillStyle = this._millStyle = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.PrivateStyle = this._privateStyle = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.Supplier = this._supplier = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.Group = this._group = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // GetDouble maps only to SQL float; a decimal, money or real column at any of the
            // double ordinals throws InvalidCastException instead of converting.
            this.Width = this._width = rs.GetDouble(8);
            this.Length = this._length = rs.GetDouble(9);
            this.Cost = this._cost = rs.GetDouble(10);
            this.UseTax = this._useTax = rs.GetDouble(11);
            // Ordinals 12 through 23 form the standard pricing set and have the same twelve-column
            // shape as each later pattern block: labor, a labor ID read as int, GP, gross sell,
            // sales tax and net sell, then the Diag counterparts of those six in the same order.
            this.Labor = this._labor = rs.GetDouble(12);
            this.ZENLAVOLaborID = this._zenlaVoLaborID = rs.GetInt32(13);
            this.GP = this._gP = rs.GetDouble(14);
            this.GrossSell = this._grossSell = rs.GetDouble(15);
            this.SalesTax = this._salesTax = rs.GetDouble(16);
            this.NetSell = this._netSell = rs.GetDouble(17);
            this.DiagLabor = this._diagLabor = rs.GetDouble(18);
            this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = rs.GetInt32(19);
            this.DiagGP = this._diagGP = rs.GetDouble(20);
            this.DiagGrossSell = this._diagGrossSell = rs.GetDouble(21);
            this.DiagSalesTax = this._diagSalesTax = rs.GetDouble(22);
            this.DiagNetSell = this._diagNetSell = rs.GetDouble(23);
            // Both dates are stored as text and parsed by Date.DateFromString rather than read
            // with GetDateTime, so columns 24 and 25 must be character types; a SQL datetime
            // column here would make GetString throw InvalidCastException.
            this.DateRemoved = this._dateRemoved = Date.DateFromString(rs.GetString(24));
            this.DateAdded = this._dateAdded = Date.DateFromString(rs.GetString(25));
            this.Units = this._units = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            this.PrivateSupplier = this._privateSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.Description = this._description = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            // Flag columns are read with GetByte, which accepts only tinyint; a SQL bit column
            // would throw InvalidCastException here and at every other flag ordinal (34, 155 to
            // 176, and 181). The byte is handed to Utilities.ConvertType<bool> with false as its
            // second argument.
            this.CheckQty = this._checkQty = Utilities.ConvertType<bool>(rs.GetByte(29), false);
            this.Description2 = this._description2 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            this.LaborPC = this._laborPC = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            this.UnusedString = this._unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            this.PrivStyleNum = this._privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            this.TUType = this._tUType = Utilities.ConvertType<bool>(rs.GetByte(34), false);
            // Pattern blocks start here. Pattern n occupies ordinals 35 + 12 × (n − 1) through 46
            // + 12 × (n − 1); for example, pattern 4 starts at 35 + 36 = 71 and pattern 10 ends at
            // 46 + 108 = 154. Offsets 1 and 7 inside a block are the two GetInt32 IDs, and the
            // other ten offsets are GetDouble.
            this.Pattern1Labor = this._pattern1Labor = rs.GetDouble(35);
            this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = rs.GetInt32(36);
            this.Pattern1GP = this._pattern1GP = rs.GetDouble(37);
            this.Pattern1GrossSell = this._pattern1GrossSell = rs.GetDouble(38);
            this.Pattern1SalesTax = this._pattern1SalesTax = rs.GetDouble(39);
            this.Pattern1NetSell = this._pattern1NetSell = rs.GetDouble(40);
            this.Pattern1DiagLabor = this._pattern1DiagLabor = rs.GetDouble(41);
            this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = rs.GetInt32(42);
            this.Pattern1DiagGP = this._pattern1DiagGP = rs.GetDouble(43);
            this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = rs.GetDouble(44);
            this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = rs.GetDouble(45);
            this.Pattern1DiagNetSell = this._pattern1DiagNetSell = rs.GetDouble(46);
            // Pattern 2 begins at 47, one block width after pattern 1. Adding or removing a column
            // anywhere in a block shifts every later ordinal by the same amount, including the
            // flag and audit columns that follow ordinal 154.
            this.Pattern2Labor = this._pattern2Labor = rs.GetDouble(47);
            this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = rs.GetInt32(48);
            this.Pattern2GP = this._pattern2GP = rs.GetDouble(49);
            this.Pattern2GrossSell = this._pattern2GrossSell = rs.GetDouble(50);
            this.Pattern2SalesTax = this._pattern2SalesTax = rs.GetDouble(51);
            this.Pattern2NetSell = this._pattern2NetSell = rs.GetDouble(52);
            this.Pattern2DiagLabor = this._pattern2DiagLabor = rs.GetDouble(53);
            this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = rs.GetInt32(54);
            this.Pattern2DiagGP = this._pattern2DiagGP = rs.GetDouble(55);
            this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = rs.GetDouble(56);
            this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = rs.GetDouble(57);
            this.Pattern2DiagNetSell = this._pattern2DiagNetSell = rs.GetDouble(58);
            this.Pattern3Labor = this._pattern3Labor = rs.GetDouble(59);
            this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = rs.GetInt32(60);
            this.Pattern3GP = this._pattern3GP = rs.GetDouble(61);
            this.Pattern3GrossSell = this._pattern3GrossSell = rs.GetDouble(62);
            this.Pattern3SalesTax = this._pattern3SalesTax = rs.GetDouble(63);
            this.Pattern3NetSell = this._pattern3NetSell = rs.GetDouble(64);
            this.Pattern3DiagLabor = this._pattern3DiagLabor = rs.GetDouble(65);
            this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = rs.GetInt32(66);
            this.Pattern3DiagGP = this._pattern3DiagGP = rs.GetDouble(67);
            this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = rs.GetDouble(68);
            this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = rs.GetDouble(69);
            this.Pattern3DiagNetSell = this._pattern3DiagNetSell = rs.GetDouble(70);
            this.Pattern4Labor = this._pattern4Labor = rs.GetDouble(71);
            this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = rs.GetInt32(72);
            this.Pattern4GP = this._pattern4GP = rs.GetDouble(73);
            this.Pattern4GrossSell = this._pattern4GrossSell = rs.GetDouble(74);
            this.Pattern4SalesTax = this._pattern4SalesTax = rs.GetDouble(75);
            this.Pattern4NetSell = this._pattern4NetSell = rs.GetDouble(76);
            this.Pattern4DiagLabor = this._pattern4DiagLabor = rs.GetDouble(77);
            this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = rs.GetInt32(78);
            this.Pattern4DiagGP = this._pattern4DiagGP = rs.GetDouble(79);
            this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = rs.GetDouble(80);
            this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = rs.GetDouble(81);
            this.Pattern4DiagNetSell = this._pattern4DiagNetSell = rs.GetDouble(82);
            this.Pattern5Labor = this._pattern5Labor = rs.GetDouble(83);
            this.Pattern5LaborRFMSID = this._pattern5LaborRFMSID = rs.GetInt32(84);
            this.Pattern5GP = this._pattern5GP = rs.GetDouble(85);
            this.Pattern5GrossSell = this._pattern5GrossSell = rs.GetDouble(86);
            this.Pattern5SalesTax = this._pattern5SalesTax = rs.GetDouble(87);
            this.Pattern5NetSell = this._pattern5NetSell = rs.GetDouble(88);
            this.Pattern5DiagLabor = this._pattern5DiagLabor = rs.GetDouble(89);
            this.Pattern5DiagLaborRFMSID = this._pattern5DiagLaborRFMSID = rs.GetInt32(90);
            this.Pattern5DiagGP = this._pattern5DiagGP = rs.GetDouble(91);
            this.Pattern5DiagGrossSell = this._pattern5DiagGrossSell = rs.GetDouble(92);
            this.Pattern5DiagSalesTax = this._pattern5DiagSalesTax = rs.GetDouble(93);
            this.Pattern5DiagNetSell = this._pattern5DiagNetSell = rs.GetDouble(94);
            this.Pattern6Labor = this._pattern6Labor = rs.GetDouble(95);
            this.Pattern6LaborRFMSID = this._pattern6LaborRFMSID = rs.GetInt32(96);
            this.Pattern6GP = this._pattern6GP = rs.GetDouble(97);
            this.Pattern6GrossSell = this._pattern6GrossSell = rs.GetDouble(98);
            this.Pattern6SalesTax = this._pattern6SalesTax = rs.GetDouble(99);
            this.Pattern6NetSell = this._pattern6NetSell = rs.GetDouble(100);
            this.Pattern6DiagLabor = this._pattern6DiagLabor = rs.GetDouble(101);
            this.Pattern6DiagLaborRFMSID = this._pattern6DiagLaborRFMSID = rs.GetInt32(102);
            this.Pattern6DiagGP = this._pattern6DiagGP = rs.GetDouble(103);
            this.Pattern6DiagGrossSell = this._pattern6DiagGrossSell = rs.GetDouble(104);
            this.Pattern6DiagSalesTax = this._pattern6DiagSalesTax = rs.GetDouble(105);
            this.Pattern6DiagNetSell = this._pattern6DiagNetSell = rs.GetDouble(106);
            // Pattern 7 starts at 35 + 12 × 6 = 107, with its labor ID at 108 and its Diag labor
            // ID six columns later at 114.
            this.Pattern7Labor = this._pattern7Labor = rs.GetDouble(107);
            this.Pattern7LaborRFMSID = this._pattern7LaborRFMSID = rs.GetInt32(108);
            this.Pattern7GP = this._pattern7GP = rs.GetDouble(109);
            this.Pattern7GrossSell = this._pattern7GrossSell = rs.GetDouble(110);
            this.Pattern7SalesTax = this._pattern7SalesTax = rs.GetDouble(111);
            this.Pattern7NetSell = this._pattern7NetSell = rs.GetDouble(112);
            this.Pattern7DiagLabor = this._pattern7DiagLabor = rs.GetDouble(113);
            this.Pattern7DiagLaborRFMSID = this._pattern7DiagLaborRFMSID = rs.GetInt32(114);
            this.Pattern7DiagGP = this._pattern7DiagGP = rs.GetDouble(115);
            this.Pattern7DiagGrossSell = this._pattern7DiagGrossSell = rs.GetDouble(116);
            this.Pattern7DiagSalesTax = this._pattern7DiagSalesTax = rs.GetDouble(117);
            this.Pattern7DiagNetSell = this._pattern7DiagNetSell = rs.GetDouble(118);
            this.Pattern8Labor = this._pattern8Labor = rs.GetDouble(119);
            this.Pattern8LaborRFMSID = this._pattern8LaborRFMSID = rs.GetInt32(120);
            this.Pattern8GP = this._pattern8GP = rs.GetDouble(121);
            this.Pattern8GrossSell = this._pattern8GrossSell = rs.GetDouble(122);
            this.Pattern8SalesTax = this._pattern8SalesTax = rs.GetDouble(123);
            this.Pattern8NetSell = this._pattern8NetSell = rs.GetDouble(124);
            this.Pattern8DiagLabor = this._pattern8DiagLabor = rs.GetDouble(125);
            this.Pattern8DiagLaborRFMSID = this._pattern8DiagLaborRFMSID = rs.GetInt32(126);
            this.Pattern8DiagGP = this._pattern8DiagGP = rs.GetDouble(127);
            this.Pattern8DiagGrossSell = this._pattern8DiagGrossSell = rs.GetDouble(128);
            this.Pattern8DiagSalesTax = this._pattern8DiagSalesTax = rs.GetDouble(129);
            this.Pattern8DiagNetSell = this._pattern8DiagNetSell = rs.GetDouble(130);
            this.Pattern9Labor = this._pattern9Labor = rs.GetDouble(131);
            this.Pattern9LaborRFMSID = this._pattern9LaborRFMSID = rs.GetInt32(132);
            this.Pattern9GP = this._pattern9GP = rs.GetDouble(133);
            this.Pattern9GrossSell = this._pattern9GrossSell = rs.GetDouble(134);
            this.Pattern9SalesTax = this._pattern9SalesTax = rs.GetDouble(135);
            this.Pattern9NetSell = this._pattern9NetSell = rs.GetDouble(136);
            this.Pattern9DiagLabor = this._pattern9DiagLabor = rs.GetDouble(137);
            this.Pattern9DiagLaborRFMSID = this._pattern9DiagLaborRFMSID = rs.GetInt32(138);
            this.Pattern9DiagGP = this._pattern9DiagGP = rs.GetDouble(139);
            this.Pattern9DiagGrossSell = this._pattern9DiagGrossSell = rs.GetDouble(140);
            this.Pattern9DiagSalesTax = this._pattern9DiagSalesTax = rs.GetDouble(141);
            this.Pattern9DiagNetSell = this._pattern9DiagNetSell = rs.GetDouble(142);
            this.Pattern10Labor = this._pattern10Labor = rs.GetDouble(143);
            this.Pattern10LaborRFMSID = this._pattern10LaborRFMSID = rs.GetInt32(144);
            this.Pattern10GP = this._pattern10GP = rs.GetDouble(145);
            this.Pattern10GrossSell = this._pattern10GrossSell = rs.GetDouble(146);
            this.Pattern10SalesTax = this._pattern10SalesTax = rs.GetDouble(147);
            this.Pattern10NetSell = this._pattern10NetSell = rs.GetDouble(148);
            this.Pattern10DiagLabor = this._pattern10DiagLabor = rs.GetDouble(149);
            this.Pattern10DiagLaborRFMSID = this._pattern10DiagLaborRFMSID = rs.GetInt32(150);
            this.Pattern10DiagGP = this._pattern10DiagGP = rs.GetDouble(151);
            this.Pattern10DiagGrossSell = this._pattern10DiagGrossSell = rs.GetDouble(152);
            this.Pattern10DiagSalesTax = this._pattern10DiagSalesTax = rs.GetDouble(153);
            this.Pattern10DiagNetSell = this._pattern10DiagNetSell = rs.GetDouble(154);
            // Use flags follow the last pattern block directly: StdUse sits at 155, and Pattern n
            // Use sits at 155 + n, so Pattern10Use lands at 165.
            this.StdUse = this._stdUse = Utilities.ConvertType<bool>(rs.GetByte(155), false);
            this.Pattern1Use = this._pattern1Use = Utilities.ConvertType<bool>(rs.GetByte(156), false);
            this.Pattern2Use = this._pattern2Use = Utilities.ConvertType<bool>(rs.GetByte(157), false);
            this.Pattern3Use = this._pattern3Use = Utilities.ConvertType<bool>(rs.GetByte(158), false);
            this.Pattern4Use = this._pattern4Use = Utilities.ConvertType<bool>(rs.GetByte(159), false);
            this.Pattern5Use = this._pattern5Use = Utilities.ConvertType<bool>(rs.GetByte(160), false);
            this.Pattern6Use = this._pattern6Use = Utilities.ConvertType<bool>(rs.GetByte(161), false);
            this.Pattern7Use = this._pattern7Use = Utilities.ConvertType<bool>(rs.GetByte(162), false);
            this.Pattern8Use = this._pattern8Use = Utilities.ConvertType<bool>(rs.GetByte(163), false);
            this.Pattern9Use = this._pattern9Use = Utilities.ConvertType<bool>(rs.GetByte(164), false);
            this.Pattern10Use = this._pattern10Use = Utilities.ConvertType<bool>(rs.GetByte(165), false);
            // DiagUse at 166 opens the second run of flags, and Pattern n DiagUse sits at 166 + n;
            // for instance, Pattern7DiagUse is at 166 + 7 = 173.
            this.DiagUse = this._diagUse = Utilities.ConvertType<bool>(rs.GetByte(166), false);
            this.Pattern1DiagUse = this._pattern1DiagUse = Utilities.ConvertType<bool>(rs.GetByte(167), false);
            this.Pattern2DiagUse = this._pattern2DiagUse = Utilities.ConvertType<bool>(rs.GetByte(168), false);
            this.Pattern3DiagUse = this._pattern3DiagUse = Utilities.ConvertType<bool>(rs.GetByte(169), false);
            this.Pattern4DiagUse = this._pattern4DiagUse = Utilities.ConvertType<bool>(rs.GetByte(170), false);
            this.Pattern5DiagUse = this._pattern5DiagUse = Utilities.ConvertType<bool>(rs.GetByte(171), false);
            this.Pattern6DiagUse = this._pattern6DiagUse = Utilities.ConvertType<bool>(rs.GetByte(172), false);
            this.Pattern7DiagUse = this._pattern7DiagUse = Utilities.ConvertType<bool>(rs.GetByte(173), false);
            this.Pattern8DiagUse = this._pattern8DiagUse = Utilities.ConvertType<bool>(rs.GetByte(174), false);
            this.Pattern9DiagUse = this._pattern9DiagUse = Utilities.ConvertType<bool>(rs.GetByte(175), false);
            this.Pattern10DiagUse = this._pattern10DiagUse = Utilities.ConvertType<bool>(rs.GetByte(176), false);
            // Audit columns close the row. The two names at 177 and 179 go through
            // EvalStringIgnoreTab, while their timestamps at 178 and 180 are read through
            // SqlHelper.GetNullableDate with the reader and ordinal, unlike the text-parsed dates
            // at 24 and 25.
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(177));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 178);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(179));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 180);
            // SelectedCost at 181 is the last ordinal read, so the query must return at least 182
            // columns. Extra trailing columns are ignored, but a shorter row throws
            // IndexOutOfRangeException when its first missing ordinal is read.
            this.SelectedCost = this._selectedCost = Utilities.ConvertType<bool>(rs.GetByte(181), false);
        }
    }
}
