/*
 * Holds search criteria for tax-form records and, when the base filter calls ApplyFilters, adds an
 * equality or IN clause on the TaxForms table for each criterion that is set.
 */
namespace Zenlavo.Model.Find
{

using System.Collections.Generic;
using Zenlavo.Model.Flags;

public class TaxFormsFind : AbstractFindFilter
{
    public TaxFormsFind() : base(null, null, "TAXF")
    {
        Reset();
    }

    protected override string RefreshListColumn => null;

    public List<int> SeqNums { get; set; }

    public int PersonnelSeqNum { get; set; }

    public string SSN { get; set; }

    public EmployeeTaxType? TaxType { get; set;}

    public PayrollEfileFormType? FormType { get; set;}

    public override void Reset()
    {
        SeqNums = null;
        PersonnelSeqNum = 0;
        SSN = null;
        TaxType = null;
        FormType = null;
    }

    /// <summary>
    /// Zero PersonnelSeqNum, a null or blank SSN, null enums and a null or empty SeqNums list each
    /// mean unset and add no clause. The enum values are converted to their stored text by their
    /// extension methods before comparison.
    /// </summary>
    protected override void ApplyFilters()
    {
        if (SeqNums != null && SeqNums.Count > 0)
            AddInClause("[TaxForms].[SeqNum]", SeqNums);

        if (TaxType.HasValue)
            AddEqualsClause("[TaxForms].[Tax_Type]", TaxType.Value.EmployeeTaxTypeToString());

        if (FormType.HasValue)
            AddEqualsClause("[TaxForms].[FormType]", FormType.Value.PayrollEfileFormTypeToString());

        if (PersonnelSeqNum > 0)
            AddEqualsClause("[TaxForms].[PersonnelSeqNum]", PersonnelSeqNum);

        if (!string.IsNullOrWhiteSpace(SSN))
            AddEqualsClause("[TaxForms].[SS_Number]", SSN);
    }

}

}
