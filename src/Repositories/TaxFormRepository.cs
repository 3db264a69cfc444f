/*
 * Serves tax form records and sample data for W2, 1099, 1096, T4 and T5018 output. Real records
 * come from TaxForms static methods, and one GetAll overload sorts them by SSN or by name. The
 * GetTest methods start from a blank record from Get() and fill names, addresses and amounts with
 * placeholder values, giving filled-in records without reading the database. Delete, List and
 * Generate hand their work and OperationResponseList results straight to the model.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;

namespace Zenlavo.Repositories;

public class TaxFormRepository
{
    public TaxFormRepository()
    {
    }

    /// <summary>
    /// Returns a new, blank TaxForms; each test builder starts from it, so every call yields a
    /// separate record.
    /// </summary>
    public TaxForms Get()
    {
        return new TaxForms();
    }

    /// <summary>
    /// Loads one record by its sequence number through TaxForms.Get.
    /// </summary>
    public TaxForms Get(int taxFormSeqNum)
    {
        return TaxForms.Get(taxFormSeqNum);
    }

    /// <summary>
    /// Returns records of the given form type in whatever order TaxForms.GetByFormType gives; a
    /// null state is passed on unchanged.
    /// </summary>
    public List<TaxForms> GetAll(string formType, string state = null)
    {
        return TaxForms.GetByFormType(formType, state);
    }

    /// <summary>
    /// Runs the same query as the overload above, then sorts the list in place before returning it.
    /// </summary>
    public List<TaxForms> GetAll(string formType, TaxFormPrintOrder taxFormPrintOrder, string state = null)
    {
        var list = TaxForms.GetByFormType(formType, state);
        // Only SSN sorts by social security number; every other TaxFormPrintOrder value falls
        // through to name order. List.Sort is not stable, so records that compare equal may come
        // back in any order.
        if (taxFormPrintOrder == TaxFormPrintOrder.SSN)
            list.Sort(TaxForms.CompareBySSN);
        else
            list.Sort(TaxForms.CompareByName);
        return list;
    }

    /// <summary>
    /// Builds a W2 sample with both state slots, both locality slots, recipient name and address,
    /// federal, FICA and Medicare amounts, the three flags and Box12AA to Box12DD all filled;
    /// nothing is read or saved.
    /// </summary>
    public TaxForms GetTestW2Record()
    {
        var taxForms = Get();
        // Unlike the 1099 builder, this one sets FormType, here to "W2".
        taxForms.FormType = "W2";
        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        // Every money field set in these builders is 9999999.99 (seven integer digits, two
        // decimals), except PaymentsT1015 in the T5018 sample, which is 0.
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        taxForms.FWH_Tax = 9999999.99;
        taxForms.Gross_Amt = 9999999.99;
        taxForms.FICA_Gross = 9999999.99;
        taxForms.FICA_Tax = 9999999.99;
        taxForms.Medicare_Tax = 9999999.99;
        taxForms.FICA_Tips = 9999999.99;
        taxForms.Allocated_Tips = 9999999.99;
        taxForms.Adv_EIC = 9999999.99;
        taxForms.NonQual_Plans = 9999999.99;
        taxForms.Other = "Other";
        taxForms.Local_Gross1 = 9999999.99;
        taxForms.LWH_Tax1 = 9999999.99;
        taxForms.Locality1 = "LOCAL #1";
        taxForms.Local_Gross2 = 9999999.99;
        taxForms.LWH_Tax2 = 9999999.99;
        taxForms.Locality2 = "LOCAL #2";
        taxForms.Medicare_Gross = 9999999.99;
        // All three W2 flags are true in the sample.
        taxForms.StatutoryEmployee = true;
        taxForms.RetirementPlan = true;
        taxForms.ThirdPartySickPay = true;
        // Box12AA through Box12DD get the same placeholder amount.
        taxForms.Box12AA = 9999999.99;
        taxForms.Box12BB = 9999999.99;
        taxForms.Box12CC = 9999999.99;
        taxForms.Box12DD = 9999999.99;
        return taxForms;
    }

    /// <summary>
    /// Builds a 1099 sample with the shared state and recipient fields and every 1099-specific
    /// field filled. Unlike the other builders, it leaves FormType as a new TaxForms has it, so a
    /// caller sets it if needed.
    /// </summary>
    public TaxForms GetTest1099Record()
    {
        var taxForms = Get();
        // This shared block is repeated in each builder: SSN 999-99-9999, state slots "XX" and
        // "YY", and upper-case placeholder name and address text.
        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        // Text fields among the 1099 values take "X" or "XX", and the amounts take 9999999.99.
        taxForms._1099ActNumber = "123456789";
        taxForms._1099FATCA = "X";
        taxForms._10992ndTIN = "X";
        taxForms._1099Rents = 9999999.99;
        taxForms._1099Royalties = 9999999.99;
        taxForms._1099OtherIncome = 9999999.99;
        taxForms._1099FWH_Tax = 9999999.99;
        taxForms._1099FishingBoat = 9999999.99;
        taxForms._1099MedicalPayments = 9999999.99;
        taxForms._1099NonemployeeComp = 9999999.99;
        taxForms._1099SubstPayments = 9999999.99;
        taxForms._1099ForeignTaxPaid = 9999999.99;
        taxForms._1099ForeignCountry = "XX";
        taxForms._1099CropInsurance = 9999999.99;
        taxForms._1099GoldenParachute = 9999999.99;
        taxForms._1099AttorneyProceeds = 9999999.99;
        taxForms._1099DirectSales = "X";
        taxForms._1099409ADeferrals = 9999999.99;
        taxForms._1099NonQualDeferIncome = 9999999.99;
        taxForms._1099FishResale = 9999999.99;
        return taxForms;
    }

    /// <summary>
    /// Builds two 1096 sample records, MISC then NEC, with identical field values; only FormType
    /// tells them apart, so grouping by FormType yields one record per type.
    /// </summary>
    public List<TaxForms> GetTest1096Records()
    {
        var list = new List<TaxForms>();
        var taxForms = Get();
        taxForms.FormType = "MISC";
        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        taxForms._1099ActNumber = "123456789";
        taxForms._1099FATCA = "X";
        taxForms._10992ndTIN = "X";
        taxForms._1099Rents = 9999999.99;
        taxForms._1099Royalties = 9999999.99;
        taxForms._1099OtherIncome = 9999999.99;
        taxForms._1099FWH_Tax = 9999999.99;
        taxForms._1099FishingBoat = 9999999.99;
        taxForms._1099MedicalPayments = 9999999.99;
        taxForms._1099NonemployeeComp = 9999999.99;
        taxForms._1099SubstPayments = 9999999.99;
        taxForms._1099ForeignTaxPaid = 9999999.99;
        taxForms._1099ForeignCountry = "XX";
        taxForms._1099CropInsurance = 9999999.99;
        taxForms._1099GoldenParachute = 9999999.99;
        taxForms._1099AttorneyProceeds = 9999999.99;
        taxForms._1099DirectSales = "X";
        taxForms._1099409ADeferrals = 9999999.99;
        taxForms._1099NonQualDeferIncome = 9999999.99;
        taxForms._1099FishResale = 9999999.99;
        list.Add(taxForms);

        // The second entry gets a fresh record from Get(), so setting its fields leaves the MISC
        // entry already in the list unchanged.
        taxForms = Get();
        taxForms.FormType = "NEC";
        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        taxForms._1099ActNumber = "123456789";
        taxForms._1099FATCA = "X";
        taxForms._10992ndTIN = "X";
        taxForms._1099Rents = 9999999.99;
        taxForms._1099Royalties = 9999999.99;
        taxForms._1099OtherIncome = 9999999.99;
        taxForms._1099FWH_Tax = 9999999.99;
        taxForms._1099FishingBoat = 9999999.99;
        taxForms._1099MedicalPayments = 9999999.99;
        taxForms._1099NonemployeeComp = 9999999.99;
        taxForms._1099SubstPayments = 9999999.99;
        taxForms._1099ForeignTaxPaid = 9999999.99;
        taxForms._1099ForeignCountry = "XX";
        taxForms._1099CropInsurance = 9999999.99;
        taxForms._1099GoldenParachute = 9999999.99;
        taxForms._1099AttorneyProceeds = 9999999.99;
        taxForms._1099DirectSales = "X";
        taxForms._1099409ADeferrals = 9999999.99;
        taxForms._1099NonQualDeferIncome = 9999999.99;
        taxForms._1099FishResale = 9999999.99;
        list.Add(taxForms);
        return list;
    }

    /// <summary>
    /// Builds a T4 sample with the shared state, recipient and address fields. It also sets
    /// Province, the three exemption flags, the employment code, and the income, CPP, QPP, EI,
    /// PPIP, union dues, RPP, charitable donation and pension adjustment amounts.
    /// </summary>
    public TaxForms GetTestT4Record()
    {
        var taxForms = Get();
        taxForms.FormType = "T4";

        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        // Province takes "XX" alongside State "XX"; both are two-letter placeholders.
        taxForms.Province = "XX";
        taxForms.CPP_Exempt = true;
        taxForms.EI_Exempt = true;
        taxForms.PPIP_Exempt = true;
        taxForms.EmploymentCode = "XX";
        taxForms.EmployementIncome = 9999999.99;
        taxForms.IncomeTax = 9999999.99;
        taxForms.CPP = 9999999.99;
        taxForms.EI_Gross = 9999999.99;
        taxForms.QPP = 9999999.99;
        taxForms.CPP_Gross = 9999999.99;
        taxForms.EI = 9999999.99;
        taxForms.UnionDues = 9999999.99;
        taxForms.RPP_Contributions = 9999999.99;
        taxForms.CharitableDonations = 9999999.99;
        taxForms.PensionAdjustment = 9999999.99;
        taxForms.RPP_No = "123456";
        taxForms.PPIP_Premiums = 9999999.99;
        taxForms.PPIP_Gross = 9999999.99;
        // TaxStates gets six new entries named "1" to "6", each with the same gross, replacing
        // whatever list a new TaxForms holds.
        taxForms.TaxStates = new List<TaxState>
        {
            new TaxState {StateName = "1", Gross = 9999999.99},
            new TaxState {StateName = "2", Gross = 9999999.99},
            new TaxState {StateName = "3", Gross = 9999999.99},
            new TaxState {StateName = "4", Gross = 9999999.99},
            new TaxState {StateName = "5", Gross = 9999999.99},
            new TaxState {StateName = "6", Gross = 9999999.99}
        };

        return taxForms;
    }

    /// <summary>
    /// Builds a T5018 sample with the shared fields, a zero PaymentsT1015 and a fifteen-character
    /// ActNoT5018.
    /// </summary>
    public TaxForms GetTestT5018Record()
    {
        var taxForms = Get();
        taxForms.FormType = "T5018";
        taxForms.SS_Number = "999-99-9999";
        taxForms.Sta_Name1 = "XX";
        taxForms.StateID1 = "State ID # 1";
        taxForms.Sta_Gross1 = 9999999.99;
        taxForms.SWH_Tax1 = 9999999.99;
        taxForms.Sta_Name2 = "YY";
        taxForms.StateID2 = "State ID # 2";
        taxForms.Sta_Gross2 = 9999999.99;
        taxForms.SWH_Tax2 = 9999999.99;
        taxForms.Firstname = "RECIPIENT FIRST NAME";
        taxForms.Lastname = "RECIPIENT LAST NAME";
        taxForms.Address1 = "RECIPIENT ADDRESS 1";
        taxForms.Address2 = "RECIPIENT ADDRESS 2";
        taxForms.City = "RECIPIENT CITY";
        taxForms.State = "XX";
        taxForms.Zip = "99999";
        taxForms.PaymentsT1015 = 0;
        taxForms.ActNoT5018 = "123456789098765";
        return taxForms;
    }

    /// <summary>
    /// Deletion is done by the record itself, and its OperationResponseList result is returned as
    /// is.
    /// </summary>
    public OperationResponseList Delete(TaxForms e)
    {
        return e.Delete();
    }

    /// <summary>
    /// Filtering by the TaxFormsFind criteria happens in TaxForms.List.
    /// </summary>
    public List<TaxForms> List(TaxFormsFind taxFormFind)
    {
        return TaxForms.List(taxFormFind);
    }

    /// <summary>
    /// Generation runs in TaxForms.Generate with the given criteria; this method adds nothing.
    /// </summary>
    public OperationResponseList Generate(GenerateTaxFormFind generateTaxFormFind)
    {
        return TaxForms.Generate(generateTaxFormFind);
    }
}
