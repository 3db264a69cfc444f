/*
 * Chooses payable rows for the tax form run by supplier tax document settings and by payment date.
 * The date test depends on the system country: for the United States it compares the payment year
 * with the year of BeginDate, and elsewhere it uses the range from BeginDate to EndDate.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class GenerateTaxFormAPFind : AbstractFindFilter
    {
        /// <summary>
        /// BASE_QUERY joins each ActsPay row to its Supplier with a left join to read the supplier
        /// tax number.
        /// </summary>
        public string BASE_QUERY => "SELECT A.Supplier,A.Inv_tot,S.SS_Number FROM ActsPay A LEFT OUTER JOIN Supplier S ON A.Supplier = S.Supplier";
        protected override string RefreshListColumn => null;
        
        public bool HasTaxId { get; set; }
        public bool NoTaxDoc { get; set; }
        public Date BeginDate { get; set; }
        public Date EndDate { get; set; }

        /// <summary>
        ///  Initializes a new empty instance of GenerateTaxFormAPFind
        /// </summary>
        public GenerateTaxFormAPFind()
            : base(null, null, "TAXF")
        {
            Reset();
        }

        public override void Reset()
        {
            HasTaxId = false;
            NoTaxDoc = false;
            BeginDate = null;
            EndDate = null;
        }

        protected override void ApplyFilters()
        {
            FilterActive = true;
            // With HasTaxId false, suppliers flagged with NoTaxDoc are left out; with it true,
            // suppliers must also have a non-empty SS_Number; rows with status 'V' are always left
            // out.
            SqlCommand.CommandText += @" and (A.Status <> 'V') AND ((@hasTaxId = 0 and (S.NoTaxDoc = 0)) or ((@hasTaxId <> 0) and (S.NoTaxDoc = 0) and (S.[SS_Number]  > '')))";
                SqlHelper.AddWithValue(SqlCommand, "@hasTaxId", HasTaxId);

            // In the United States the first four characters of Date_Paid are compared with
            // BeginDate.Year, so BeginDate must be set there and EndDate is not used.
            if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.CountryCode == Zenlavo.Model.Flags.Country.UnitedStates)
            {
                SqlCommand.CommandText += " and SUBSTRING([A].[Date_Paid],1,4) = @beginDate";
                SqlHelper.AddWithValue(SqlCommand, "@beginDate", BeginDate.Year);
            }
            else
            {
                AddRangeClause("A.Date_Paid", new ValueRange<Date>(BeginDate, EndDate));
            }
        }
    }
}
