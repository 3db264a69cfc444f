/*
 * Describes a tax-rate record for a country and method. It holds twelve numbered Base, Earnings
 * and Percent values and six misc values, and each of these sets is also offered as an array
 * property. Seqnum, State, MaxEarnings, ExistsInDatabase and the inserted and changed audit fields
 * are read-only. Callers can save, delete, refresh or reset the record from a cached copy, and can
 * ask for a total dependent exemption.
 */
using System;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Interfaces
{
    public interface ITaxRates
    {
        /// <summary>
        /// Base1 through Base12 are listed out of numeric order, as are the Earnings and Percent
        /// sets, but all twelve of each are declared.
        /// </summary>
        double Base1 { get; set; }
        double Base10 { get; set; }
        double Base11 { get; set; }
        double Base12 { get; set; }
        double Base2 { get; set; }
        double Base3 { get; set; }
        double Base4 { get; set; }
        double Base5 { get; set; }
        double Base6 { get; set; }
        double Base7 { get; set; }
        double Base8 { get; set; }
        double Base9 { get; set; }
        Country Country { get; set; }
        /// <summary>
        /// Both a Country value and a byte CountryCode can be set, and the interface does not tie
        /// the two together.
        /// </summary>
        byte CountryCode { get; set; }
        string Description { get; set; }
        double Earnings1 { get; set; }
        double Earnings10 { get; set; }
        double Earnings11 { get; set; }
        double Earnings12 { get; set; }
        double Earnings2 { get; set; }
        double Earnings3 { get; set; }
        double Earnings4 { get; set; }
        double Earnings5 { get; set; }
        double Earnings6 { get; set; }
        double Earnings7 { get; set; }
        double Earnings8 { get; set; }
        double Earnings9 { get; set; }
        Date EffectiveDate { get; set; }
        string Empty { get; set; }
        bool ExistsInDatabase { get; }
        string InsertedBy { get; }
        DateTime? InsertedDateTime { get; }
        string LastChangedBy { get; }
        DateTime? LastChangedDateTime { get; }
        double MaxEarnings { get; }
        byte MethodNo { get; set; }
        double MiscField1 { get; set; }
        double MiscField2 { get; set; }
        double MiscField3 { get; set; }
        double MiscField4 { get; set; }
        double MiscField5 { get; set; }
        double MiscField6 { get; set; }
        /// <summary>
        /// MiscFields is declared next to MiscField1 through MiscField6, and the interface does not
        /// say whether the array mirrors those six.
        /// </summary>
        double[] MiscFields { get; set; }
        double Percent1 { get; set; }
        double Percent10 { get; set; }
        double Percent11 { get; set; }
        double Percent12 { get; set; }
        double Percent2 { get; set; }
        double Percent3 { get; set; }
        double Percent4 { get; set; }
        double Percent5 { get; set; }
        double Percent6 { get; set; }
        double Percent7 { get; set; }
        double Percent8 { get; set; }
        double Percent9 { get; set; }
        int Seqnum { get; }
        string State { get; }
        string Subst_Code { get; set; }

        double[] Earnings { get; set; }

        double[] Bases { get; set; }

        double[] Percents { get; set; }
        PayrollTaxMethod TaxMethod { get; set; }

        /// <summary>
        /// Delete and Save both default skipValidation to false and report their outcomes through
        /// an OperationResponseList.
        /// </summary>
        OperationResponseList Delete(bool skipValidation = false);
        bool Refresh();
        void ResetFromCached();
        OperationResponseList Save(bool skipValidation = false);
        double TotalDependentExemption(int dependentCount);
    }
}
