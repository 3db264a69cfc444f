/*
 * Builds year-end tax forms from pay-history records, one form per employee and form type: W2 or
 * NEC in the United States, and T4 or T5018 in Canada. Generate checks the request, deletes the
 * old forms, groups pay history by employee SeqNum, then loads or creates the matching TaxForms
 * record and adds each pay record's amounts into it, using the StdDeductAct box codes. For the
 * United States it also writes per-state TaxState rows, looking up state accounts through
 * TryGetStateAccount, and saves the form before each row so the row can carry the form's SeqNum.
 * After each pay record, every stored form is checked against the gross limits in the request.
 * Problems are added as entries to one OperationResponseList, and that list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Database;
using static Zenlavo.Database.DbLogon;
using Zenlavo.Utility;
using Zenlavo.BusinessLogic.Payroll;
using Zenlavo.BusinessLogic.Payroll.TaxFormGeneration;
using System.Xml.Serialization;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
  public partial class TaxForms : AbstractModel, Zenlavo.Locking.ILockable
  {
    /// <summary>
    /// Reads BeginDate, EndDate, TaxYear, IgnoreVoids, Locality1, Locality2, FicaLimit and
    /// MedicareLimit from the request. An error from the date check or the state-account check
    /// stops the run before DeleteTaxForms is called, so the old forms stay in place. Errors found
    /// later are added to the list, and the remaining employees are still processed.
    /// </summary>
    public static OperationResponseList Generate(GenerateTaxFormFind find)
    {
      // This one list collects the results of every step, including the form saves at the end of
      // each pay record, and it is what the method returns.
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Save, false, TABLE);

      // Both dates must fall inside TaxYear, and the end date must not come before the begin date.
      // Equal dates pass, so a one-day range is allowed. A request spanning two calendar years
      // fails here.
      if (find.BeginDate.Year != find.TaxYear || find.EndDate.Year != find.TaxYear || find.EndDate < find.BeginDate)
      {
        // The request itself is returned with the error at once, before any settings are read or
        // data is deleted.
        operationResponseList.AddResult(new OperationResponse(find, "GenerateTaxFormFind", "", new Exception("invalid date values")));
        return operationResponseList;
      }

      // United States only. Each configured state must have an account number. Canada skips this
      // check.
      if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
      {
        foreach (KeyValuePair<string, StateAccountInfo> item in SystemConfiguration.PayrollSettings.StateAccountInformation)
        {
          // A blank account number adds an error for that state, and the rest are still checked so
          // all gaps are reported together. Any such error fails the IsError test below, so no
          // forms are generated.
          if (String.IsNullOrEmpty(item.Value.AccountNumber))
            operationResponseList.AddResult(new OperationResponse(item, "Deductions", "", new Exception("State Identification Number not defined for the following state: " + item.Key)));
        }
      }

      // Everything from here on runs only if neither the date check nor the state-account check
      // added an error.
      if (operationResponseList.IsError == false)
      {
        // state stays empty unless exactly one state is configured. With two entries it stays
        // empty, and the earnings-state override further down never applies.
        string state = "";
        if (SystemConfiguration.PayrollSettings.StateAccountInformation.Count == 1)
          state = SystemConfiguration.PayrollSettings.StateAccountInformation.Values.First().State;
        
        //Delete all the old tax-forms
        OperationResponseList delResponse = DeleteTaxForms();
        // If the delete reports an error, its results are copied into the list at the end and no
        // forms are generated.
        if (delResponse.IsError == false)
        {
          //Get the pay-history we will be generating tax-forms from
          PayHistoryFind payHistFind = new PayHistoryFind();
          // The pay date filter spans the request's begin and end dates.
          payHistFind.PayDate = new ValueRange<Date>(find.BeginDate, find.EndDate);

          // The Description filter is set to "V" only when IgnoreVoids is true. How that filter is
          // applied is up to PayHistory.Get.
          if (find.IgnoreVoids)
            payHistFind.Description = "V";

          // A null result is reported as a retrieval error and an empty list as "no payhistory
          // found". In both cases no forms are built, but the old ones are already deleted by this
          // point.
          List<PayHistory> payHistories = PayHistory.Get(payHistFind);

          //Standard Deductions
          List<StdDeductAct> stDeducts = StdDeductAct.GetAll();


          // Null and empty are told apart so the caller gets a different message for each.
          if (payHistories != null)
          {
            if (payHistories.Count > 0)
            {

              //Create a tax-form for each employee in the pay-history
              List<List<PayHistory>> listsOfListsOfPayHistoryByEmployee = payHistories.GroupBy(p => p.SeqNum).Select(group => group.ToList()).ToList();

              // Each group holds every record with one SeqNum. The first record supplies the
              // personnel lookup key, the names used in error messages and the Tax_Type that picks
              // the form type for the whole group.
              foreach (List<PayHistory> payHists in listsOfListsOfPayHistoryByEmployee) //each payHist record belongs to one employee
              {

                // Personnel is looked up by the SeqNum shared by the group.
                Personnel personnel = Personnel.Get(payHists[0].SeqNum);

                if (personnel == null)
                {
                  // Without a personnel record the whole group is skipped and the other employees
                  // are still processed.
                  operationResponseList.AddResult(new OperationResponse("personnel", "Deductions", "", new Exception("personnel file null: " + payHists[0].FirstName + ", " + payHists[0].LastName)));
                }
                else
                {
                  // Either record may be null. A null PersonnelLocal makes Locality1 fall back to
                  // the request's value. A null PersonnelExtra adds an error on each of the
                  // employee's Canadian records.
                  PersonnelLocal personnelLocal = PersonnelLocal.Get(payHists[0].SeqNum);
                  PersonnelExtra personnelExtra = PersonnelExtra.GetBySeqNum(payHists[0].SeqNum);

                  string formType = "";

                  // Tax_Type "0" gives NEC in the United States or T5018 in Canada. "1" gives W2
                  // or T4. For example, Tax_Type "1" with the country set to Canada gives "T4".
                  // Any other Tax_Type leaves formType empty, and that empty string is passed to
                  // StringToPayrollEfileFormType.
                  if (payHists[0].Tax_Type == "0" && DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                    formType = "NEC";
                  else if (payHists[0].Tax_Type == "1" && DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                    formType = "W2";
                  else if (payHists[0].Tax_Type == "0" && DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
                    formType = "T5018";
                  else if (payHists[0].Tax_Type == "1" && DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
                    formType = "T4";
                  else
                    formType = "";

                  // An existing form is matched on the SSN and tax type from the personnel record,
                  // plus the form type worked out above.
                  TaxFormsFind tfFind = new TaxFormsFind
                  {
                    SSN = personnel.SS_Number,
                    TaxType = personnel.TaxTypeEnum,
                    FormType = PayrollEfileFormTypeMethods.StringToPayrollEfileFormType(formType)
                  };

                  // This new, empty form is used only when the lookup returns an empty list.
                  TaxForms taxForms = new TaxForms();

                  // A separate resultList is used for this employee's lookup errors so that they
                  // block only this employee at the IsError check inside the loop below.
                  List<TaxForms> formsInDatabase = TaxForms.List(tfFind);
                  OperationResponseList resultList = new OperationResponseList(ModelOperation.Save, false, TABLE);

                  // A null result means the lookup failed. One match is reused with its stored
                  // amounts. More than one match is an error. Zero matches keep the new form.
                  if (formsInDatabase != null)
                  {
                    if (formsInDatabase.Count == 1)
                    {
                      taxForms = formsInDatabase[0];
                    }
                    else if (formsInDatabase.Count > 1)
                    {
                      // The error goes into both lists: resultList stops this employee's records
                      // from being processed, and the main list returns the message.
                      resultList.AddResult(new OperationResponse("TaxState", "TaxState", "", new Exception("multiple taxForms of the same type for:" + payHists[0].FirstName + " " + payHists[0].LastName)));
                      operationResponseList.AddResults(resultList);
                    }
                  }
                  else
                  {
                    resultList.AddResult(new OperationResponse("TaxState", "TaxState", "", new Exception("error retrieving existing taxForm:" + payHists[0].FirstName + " " + payHists[0].LastName)));
                    operationResponseList.AddResults(resultList);
                  }

                  // Address fields come from the current personnel record, so a reused form gets
                  // the present address when it is saved. They are set before the loop, so later
                  // records do not change them.
                  taxForms.Address1 = personnel.Address1;
                  taxForms.Address2 = personnel.Address2;
                  taxForms.City = personnel.City;
                  taxForms.State = personnel.State;
                  taxForms.Zip = personnel.Zip;



                  foreach (PayHistory payHist in payHists) //each PayHist is for a different pay-period for the same employee
                  {
                    // Because the swap changes the pay record itself, the names copied onto the
                    // form a few lines below are the swapped ones. For example, FirstName "X" with
                    // a blank LastName becomes FirstName "" and LastName "X".
                    if (!string.IsNullOrWhiteSpace(payHist.FirstName) && string.IsNullOrWhiteSpace(payHist.LastName))//only one person was entered in the FirstName Field
                    {
                      payHist.LastName = payHist.FirstName; //then put it in the last name field, where it belongs
                      payHist.FirstName = ""; //and remove it from the first name field. we can check for this in the reports, and act accordingly
                    }

                    // If the lookup failed or found duplicates, every record for this employee is
                    // skipped. Nothing is added up and the form is not saved.
                    if (resultList.IsError == false)
                    {
                      //add data that we can access quicker from TaxForms
                      taxForms.Tax_Type = payHist.Tax_Type;
                      // These identity fields are overwritten by each record in turn, so the last
                      // record of the group decides the SSN and names. formType still comes from
                      // the first record.
                      taxForms.SS_Number = payHist.SS_Number;
                      taxForms.FormType = formType;
                      taxForms.PersonnelSeqNum = payHist.SeqNum;
                      taxForms.Firstname = payHist.FirstName;
                      taxForms.Lastname = payHist.LastName;


                      // Fields are reset only on a form that is not yet stored. A form found by
                      // the lookup keeps its stored amounts, and the amounts below are added on
                      // top of them.
                      if (!taxForms.ExistsInDatabase)
                      {

                        if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
                        {
                          // Canada only, and only on a new form: hyphens are removed from both
                          // names, so "Smith-Jones" becomes "SmithJones".
                          taxForms.Firstname = taxForms.Firstname.Replace("-", "");
                          taxForms.Lastname = payHist.LastName.Replace("-", "");
                        }

                        // The reset is chosen by Tax_Type: "1" resets the W2 or T4 fields, and
                        // anything else resets the NEC or T5018 fields.
                        if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                        {
                          if (taxForms.Tax_Type == "1")
                            taxForms.ResetW2();
                          else
                            taxForms.Reset1099NEC();

                        }
                        else if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
                        {
                          if (taxForms.Tax_Type == "1")
                            taxForms.ResetT4();
                          else
                            taxForms.ResetT5018();
                        }
                      }

                      if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                      {
                        // Any Tax_Type other than "1" takes the NEC path, not only "0".
                        if (!taxForms.Tax_Type.Equals("1")) // EmpType = Independent Contractor
                        {
                          // exempt is worked out again for each pay record. For each configured
                          // earnings exemption, the record's miscellaneous deduction codes are
                          // scanned, and the amount at the same index i is added whenever the code
                          // matches the exemption's account code.
                          double exempt = 0;

                          foreach (KeyValuePair<string, EarningsExemptions> ex in SystemConfiguration.PayrollSettings.EarningsExemptions)
                          {

                            int i = 0;

                            // The codes and amounts are read as two parallel arrays. i is the
                            // position in the code list and picks the matching amount.
                            foreach (string code in payHist.GetMiscellaneousDeductionAccountCodes())
                            {
                              if (code.Equals(ex.Value.AccountCode))
                                exempt = (exempt + payHist.GetMiscellaneousDeductionAmounts()[i]).Round(2);

                              ++i;
                            }
                          }

                          // Exempt amounts are taken out of gross. For example, a Gross_Amt of
                          // 1200.00 with a matching exempt deduction of 200.00 adds 1000.00 to
                          // _1099NonemployeeComp.
                          taxForms._1099NonemployeeComp = (taxForms._1099NonemployeeComp + payHist.Gross_Amt - exempt).Round(2);
                        }
                        else //all other EmpTypes
                        {
                          // On the W2 path the base amounts come from the record, and each running
                          // total is rounded to cents. Fica_Gross is added to both FICA_Gross and
                          // Medicare_Gross. PercTaxes1 goes to FICA tax and PercTaxes2 to Medicare
                          // tax.
                          taxForms.Gross_Amt = (taxForms.Gross_Amt + payHist.Fed_Gross).Round(2);
                          taxForms.FWH_Tax = (taxForms.FWH_Tax + payHist.FWH_Tax).Round(2);
                          taxForms.FICA_Tax = (taxForms.FICA_Tax + payHist.PercTaxes1).Round(2);
                          taxForms.FICA_Gross = (taxForms.FICA_Gross + payHist.Fica_Gross).Round(2);
                          taxForms.Medicare_Tax = (taxForms.Medicare_Tax + payHist.PercTaxes2).Round(2);
                          taxForms.Medicare_Gross = (taxForms.Medicare_Gross + payHist.Fica_Gross).Round(2);
                          taxForms.LWH_Tax1 = (taxForms.LWH_Tax1 + payHist.LWH_Tax).Round(2);
                          taxForms.Local_Gross1 = (taxForms.Local_Gross1 + payHist.Local_Gross).Round(2);

                          // Locality1 comes from the employee's local code when there is one,
                          // otherwise from the request. Locality2 always comes from the request.
                          if (personnelLocal != null)
                            taxForms.Locality1 = personnelLocal.LocalCode;
                          else
                            taxForms.Locality1 = find.Locality1;

                          taxForms.Locality2 = find.Locality2;

                          // Each standard deduction account whose W2BoxNo matches a case adds this
                          // record's TotalAccount for its Act and GrossToUse to that box.
                          // PostBooleans is then given the form and the box's new running total.
                          // Inside this switch, continue moves on to the next deduction. Box "11"
                          // and any code not listed add nothing.
                          if (stDeducts != null)
                          {
                            foreach (StdDeductAct stdDeduct in stDeducts)
                            {
                              switch (stdDeduct.W2BoxNo)
                              {
                                case "1":
                                  // Box 1 gets its deduction total added on top of the Fed_Gross
                                  // already added above for this record.
                                  taxForms.Gross_Amt = taxForms.Gross_Amt + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.Gross_Amt);
                                  continue;
                                case "2":
                                  taxForms.FWH_Tax = taxForms.FWH_Tax + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.FWH_Tax);
                                  continue;
                                case "3":
                                  taxForms.FICA_Gross = taxForms.FICA_Gross + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.FICA_Gross);
                                  continue;
                                case "4":
                                  taxForms.FICA_Tax = taxForms.FICA_Tax + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.FICA_Tax);
                                  continue;
                                case "5":
                                  taxForms.Medicare_Gross = taxForms.Medicare_Gross + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.Medicare_Gross);
                                  continue;
                                case "6":
                                  taxForms.FICA_Tips = taxForms.FICA_Tips + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.FICA_Tips);
                                  continue;
                                case "7":
                                  taxForms.Allocated_Tips = taxForms.Allocated_Tips + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.Allocated_Tips);
                                  continue;
                                case "8":
                                  taxForms.Adv_EIC = taxForms.Adv_EIC + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.Adv_EIC);
                                  continue;
                                case "9":
                                  taxForms.Dep_Care_Bene = taxForms.Dep_Care_Bene + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.Dep_Care_Bene);
                                  continue;
                                case "10":
                                  taxForms.NonQual_Plans = taxForms.NonQual_Plans + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  stdDeduct.PostBooleans(taxForms, taxForms.NonQual_Plans);
                                  continue;
                                case "11":
                                  continue;
                                case "12A":
                                case "12B":
                                case "12C":
                                case "12D":
                                case "12E":
                                case "12F":
                                case "12G":
                                case "12H":
                                case "12I":
                                case "12J":
                                case "12K":
                                case "12L":
                                case "12M":
                                case "12N":
                                case "12P":
                                case "12Q":
                                case "12R":
                                case "12S":
                                case "12T":
                                case "12U":
                                case "12V":
                                case "12W":
                                case "12Y":
                                case "12Z":
                                case "12AA":
                                case "12BB":
                                case "12CC":
                                case "12DD":
                                case "12EE":
                                case "12FF":
                                case "12GG":
                                case "12HH":
                                  // Box 12 codes map to slots in order. Single letters run A=0
                                  // through Z=23, skipping O and X. Doubled letters run AA=24
                                  // through HH=31. For example, "12Y" gives 22 and "12CC" gives
                                  // 26.
                                  int box12index = 0;


                                  // The third character picks the letter, and the inner switch on
                                  // the whole code tells a single letter from a doubled one. For
                                  // example, "12B" and "12BB" both reach case 'B' and get slots 1
                                  // and 25.
                                  switch (stdDeduct.W2BoxNo[2])
                                  {
                                    case 'A':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12A":
                                          box12index = 0;
                                          break;
                                        case "12AA":
                                          box12index = 24;
                                          break;
                                      }

                                      break;
                                    case 'B':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12B":
                                          box12index = 1;
                                          break;
                                        case "12BB":
                                          box12index = 25;
                                          break;
                                      }
                                      break;
                                    case 'C':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12C":
                                          box12index = 2;
                                          break;
                                        case "12CC":
                                          box12index = 26;
                                          break;
                                      }
                                      break;
                                    case 'D':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12D":
                                          box12index = 3;
                                          break;
                                        case "12DD":
                                          box12index = 27;
                                          break;
                                      }
                                      break;
                                    case 'E':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12E":
                                          box12index = 4;
                                          break;
                                        case "12EE":
                                          box12index = 28;
                                          break;
                                      }
                                      break;
                                    case 'F':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12F":
                                          box12index = 5;
                                          break;
                                        case "12FF":
                                          box12index = 29;
                                          break;
                                      }
                                      break;
                                    case 'G':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12G":
                                          box12index = 6;
                                          break;
                                        case "12GG":
                                          box12index = 30;
                                          break;
                                      }
                                      break;
                                    case 'H':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12H":
                                          box12index = 7;
                                          break;
                                        case "12HH":
                                          box12index = 31;
                                          break;
                                      }
                                      break;
                                    case 'I':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12I":
                                          box12index = 8;
                                          break;
                                      }
                                      break;
                                    case 'J':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12J":
                                          box12index = 9;
                                          break;
                                      }
                                      break;
                                    case 'K':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12K":
                                          box12index = 10;
                                          break;
                                      }
                                      break;
                                    case 'L':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12L":
                                          box12index = 11;
                                          break;
                                      }
                                      break;
                                    case 'M':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12M":
                                          box12index = 12;
                                          break;
                                      }
                                      break;
                                    case 'N':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12N":
                                          box12index = 13;
                                          break;
                                      }
                                      break;
                                    case 'P':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12P":
                                          box12index = 14;
                                          break;
                                      }
                                      break;
                                    case 'Q':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12Q":
                                          box12index = 15;
                                          break;
                                      }
                                      break;
                                    case 'R':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12R":
                                          box12index = 16;
                                          break;
                                      }
                                      break;
                                    case 'S':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12S":
                                          box12index = 17;
                                          break;
                                      }
                                      break;
                                    case 'T':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12T":
                                          box12index = 18;
                                          break;
                                      }
                                      break;
                                    case 'U':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12U":
                                          box12index = 19;
                                          break;
                                      }
                                      break;
                                    case 'V':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12V":
                                          box12index = 20;
                                          break;
                                      }
                                      break;
                                    case 'W':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12W":
                                          box12index = 21;
                                          break;
                                      }
                                      break;
                                    case 'Y':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12Y":
                                          box12index = 22;
                                          break;
                                      }
                                      break;
                                    case 'Z':
                                      switch (stdDeduct.W2BoxNo)
                                      {
                                        case "12Z":
                                          box12index = 23;
                                          break;
                                      }
                                      break;
                                  }

                                  // The slot's current value plus this record's total is written
                                  // back through SetValueInBox12. PostBooleans is then given the
                                  // value read back from Box12.
                                  double box12amt = taxForms.Box12[box12index] + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  taxForms.SetValueInBox12(box12index, box12amt);
                                  
                                  stdDeduct.PostBooleans(taxForms, taxForms.Box12[box12index]);


                                  continue;
                                // The third character minus 'A' gives slot 0 or 1. For example,
                                // "16B" gives 'B' - 'A' = 1. The same arithmetic picks the slot
                                // for boxes 17, 18 and 19 below.
                                case "16A":
                                case "16B":
                                  double stategross = payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse) + taxForms.StateGross[stdDeduct.W2BoxNo[2] - 'A'];
                                  taxForms.SetValueInStateGross(stdDeduct.W2BoxNo[2] - 'A', stategross);
                                  
                                  stdDeduct.PostBooleans(taxForms, taxForms.StateGross[stdDeduct.W2BoxNo[2] - 'A']);


                                  continue;
                                // Box 17 adds to the matching StateWithheldTax slot, and
                                // PostBooleans is given the stored value.
                                case "17A":
                                case "17B":
                                  double statewh = taxForms.StateWithheldTax[stdDeduct.W2BoxNo[2] - 'A'] + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  taxForms.SetValueInStateWithheld(stdDeduct.W2BoxNo[2] - 'A', statewh);
                                  
                                  stdDeduct.PostBooleans(taxForms, taxForms.StateWithheldTax[stdDeduct.W2BoxNo[2] - 'A']);

                                  continue;
                                // Box 18 adds to the matching LocalGross slot, using the same slot
                                // arithmetic as box 16.
                                case "18A":
                                case "18B":
                                  double localgross = taxForms.LocalGross[stdDeduct.W2BoxNo[2] - 'A'] + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  taxForms.SetValueInLocalGross(stdDeduct.W2BoxNo[2] - 'A', localgross);
                                  
                                  stdDeduct.PostBooleans(taxForms, taxForms.LocalGross[stdDeduct.W2BoxNo[2] - 'A']);

                                  continue;
                                // Box 19 adds to the matching LocalWithheldTax slot, using the
                                // same slot arithmetic as box 16.
                                case "19A":
                                case "19B":
                                  double localwh = taxForms.LocalWithheldTax[stdDeduct.W2BoxNo[2] - 'A'] + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                  taxForms.SetValueInLocalWithheld(stdDeduct.W2BoxNo[2] - 'A', localwh);
                                  
                                  stdDeduct.PostBooleans(taxForms, taxForms.LocalWithheldTax[stdDeduct.W2BoxNo[2] - 'A']);

                                  continue;
                              }
                            }

                          }
                          else
                          {
                            // This error is added once per pay record. The base amounts already
                            // added for the record are kept and saved.
                            operationResponseList.AddResult(new OperationResponse("StdDeductAct", "StdDeductAct", "no Deductions found", new Exception("no Deductions found")));
                          }


                          // Only these four totals are rounded after the deduction pass. Boxes 1
                          // through 5 get rounded when the next record's base amounts are added at
                          // the top of this branch.
                          taxForms.FICA_Tips = taxForms.FICA_Tips.Round(2);
                          taxForms.Allocated_Tips = taxForms.Allocated_Tips.Round(2);
                          taxForms.Adv_EIC = taxForms.Adv_EIC.Round(2);
                          taxForms.Dep_Care_Bene = taxForms.Dep_Care_Bene.Round(2);
                        }
                      }
                      else
                      {
                        // The Canadian path needs PersonnelExtra. Without it, each record adds an
                        // error and no Canadian amounts, but the form is still saved further down
                        // with its identity fields.
                        if (personnelExtra != null)
                        {
                          // T5018 path: gross payments add up in PaymentsT1015, PeriodEnding
                          // becomes the tax year as text, the first StateID entry is set to "1",
                          // and the account number comes from PersonnelExtra.
                          if (!taxForms.Tax_Type.Equals("1")) // EmpType = Independent Contractor
                          {
                            taxForms.PeriodEnding = find.TaxYear.ToString();
                            taxForms.PaymentsT1015 = (taxForms.PaymentsT1015 + payHist.Gross_Amt).Round(2);
                            taxForms.StateID[0] = "1";
                            taxForms.ActNoT5018 = personnelExtra.ActNo;
                          }
                          else
                          {
                            // ProvForTax is overwritten with the personnel state just before it is
                            // read, so the province comes from the personnel record. "PQ" becomes
                            // "QC", and a blank state becomes "ZZ".
                            if (personnel != null)
                            {
                              taxForms.Province = personnel.State;
                              personnelExtra.ProvForTax = personnel.State;
                            }
                            else personnel = new Personnel();

                            personnel.SS_Number = taxForms.SS_Number;
                            personnel.Tax_Type = taxForms.Tax_Type;

                            if (!String.IsNullOrWhiteSpace(personnelExtra.ProvForTax))
                            {
                              taxForms.Province = personnelExtra.ProvForTax.Equals("PQ") ? "QC" : personnelExtra.ProvForTax;
                            }
                            else
                            {
                              taxForms.Province = "ZZ";
                            }

                            // The first percentage-tax amount goes to QPP when the province is
                            // "QC" and to CPP otherwise. The second goes to EI. Fica_Gross is
                            // added to both CPP_Gross and EI_Gross. For example, a state of "PQ"
                            // is mapped to "QC", so slot 0 goes to QPP.
                            taxForms.EmployementIncome = (taxForms.EmployementIncome + payHist.Fed_Gross).Round(2);
                            taxForms.IncomeTax = (taxForms.IncomeTax + payHist.FWH_Tax).Round(2);

                            if (!taxForms.Province.Equals("QC"))
                            {
                              taxForms.CPP = (taxForms.CPP + payHist.GetPercentageTaxRateAmounts()[0]).Round(2);
                            }
                            else
                            {
                              taxForms.QPP = (taxForms.QPP + payHist.GetPercentageTaxRateAmounts()[0]).Round(2);
                            }
                            taxForms.EI = (taxForms.EI + payHist.GetPercentageTaxRateAmounts()[1]).Round(2);
                            taxForms.CPP_Gross = (taxForms.CPP_Gross + payHist.Fica_Gross).Round(2);
                            taxForms.EI_Gross = (taxForms.EI_Gross + payHist.Fica_Gross).Round(2);

                            // A listed box code adds to its field, and continue skips to the next
                            // deduction. Any other code falls out of the switch and is posted
                            // through PostCanadaOther with the deduction's State. Codes "55" and
                            // "56" both add to PPIP_Premiums. None of these additions is rounded
                            // here.
                            if (stDeducts != null)
                            {
                              foreach (StdDeductAct stdDeduct in stDeducts)
                              {
                                switch (stdDeduct.W2BoxNo)
                                {
                                  case "14":
                                    taxForms.EmployementIncome = taxForms.EmployementIncome + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "16":
                                    taxForms.CPP = taxForms.CPP + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "17":
                                    taxForms.QPP = taxForms.QPP + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "18":
                                    taxForms.EI = taxForms.EI + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "20":
                                    taxForms.RPP_Contributions = taxForms.RPP_Contributions + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "22":
                                    taxForms.IncomeTax = taxForms.IncomeTax + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "24":
                                    taxForms.EI_Gross = taxForms.EI_Gross + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "26":
                                    taxForms.CPP_Gross = taxForms.CPP_Gross + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "44":
                                    taxForms.UnionDues = taxForms.UnionDues + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "46":
                                    taxForms.CharitableDonations = taxForms.CharitableDonations + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "52":
                                    taxForms.PensionAdjustment = taxForms.PensionAdjustment + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "55":
                                    taxForms.PPIP_Premiums = taxForms.PPIP_Premiums + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                  case "56":
                                    taxForms.PPIP_Premiums = taxForms.PPIP_Premiums + payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse);
                                    continue;
                                }
                                taxForms.PostCanadaOther(payHist.TotalAccount(stdDeduct.Act, stdDeduct.GrossToUse), stdDeduct.State);
                              }
                            }
                          }
                        }
                        else
                        {
                          operationResponseList.AddResult(new OperationResponse("PersonnelExtra", "PersonnelExtra", "no PersonnelExtra found", new Exception("no PersonnelExtra found")));
                        }
                      }


                      // For the United States, per-state rows are built from PayHistMulti. When it
                      // is null, an error is added and the form is still saved further down
                      // without state rows for this record.
                      if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                      {
                        if (payHist.PayHistMulti != null)
                        {
                          // The earnings states and their grosses are read as parallel arrays at
                          // the same index. Blank state entries are skipped.
                          for (int i = 0; i < payHist.PayHistMulti.GetEarningsStates().Length; ++i)
                          {
                            if (String.IsNullOrWhiteSpace(payHist.PayHistMulti.GetEarningsStates()[i])==false) //only create the tax form stuff if the state exists
                            {

                              // When exactly one state is configured, a Tax_Type "0" record has
                              // its earnings state replaced with that state before the row is
                              // built.
                              if (taxForms.Tax_Type.Equals("0") && !String.IsNullOrWhiteSpace(state))
                              {
                                payHist.PayHistMulti.GetEarningsStates()[i] = state;
                              }

                              // SetTaxState returns a response whose Model is cast to TaxState.
                              // When that is null or another type, the entry is skipped.
                              TaxState taxState = taxForms.SetTaxState(payHist.PayHistMulti.GetEarningsStates()[i], payHist.PayHistMulti.GetEarningsStateGrosses()[i]).Model as TaxState;
                              if (taxState != null)
                              {
                                // The form's SeqNum is copied here and again after the form is
                                // saved. The second copy picks up the SeqNum as it stands after
                                // the save, which matters for a form stored for the first time.
                                taxState.TaxFormSeqNum = taxForms.SeqNum;
                                // A state in the pay history with no entry in
                                // StateAccountInformation is reported and skipped. The up-front
                                // check only covers states that are configured.
                                StateAccountInfo earningsStateAccount;
                                if (!TryGetStateAccount(payHist.PayHistMulti.GetEarningsStates()[i], operationResponseList, out earningsStateAccount))
                                {
                                  continue;
                                }
                                taxState.StateID = earningsStateAccount.AccountNumber;
                                // The gross goes both onto the state row and into the form's
                                // Sta_Gross1 total. Sta_Name1 and StateID1 take the values of the
                                // state being processed.
                                taxState.Gross = (taxState.Gross + payHist.PayHistMulti.GetEarningsStateGrosses()[i]).Round(2);

                                taxForms.Sta_Name1 = taxState.StateName;
                                taxForms.StateID1 = taxState.StateID;
                                taxForms.Sta_Gross1 = (taxForms.Sta_Gross1 + payHist.PayHistMulti.GetEarningsStateGrosses()[i]).Round(2);
                                // The form is saved before the row so that the row can be linked
                                // to a stored form.
                                taxForms.Save(false);

                                // The row is saved only once the form exists in the database. Only
                                // failed saves are added to the list.
                                if (taxForms.ExistsInDatabase)
                                {
                                  taxState.TaxFormSeqNum = taxForms.SeqNum;
                                  OperationResponseList resultsSave = taxState.Save(false);
                                  if (resultsSave.IsError)
                                  {
                                    operationResponseList.AddResults(resultsSave);
                                  }
                                }
                              }
                            }
                          }

                          // Tax states follow the same pattern with withheld tax instead of gross.
                          // The single-state override is not applied to this array.
                          for (int i = 0; i < payHist.PayHistMulti.GetTaxStates().Length; ++i)
                          {
                            if (String.IsNullOrWhiteSpace(payHist.PayHistMulti.GetTaxStates()[i]) == false)//only create the tax form stuff if the state exists
                            {
                              // The withheld tax at the same index is passed to SetTaxState, and
                              // the TaxState is taken from the response's Model.
                              TaxState taxState = taxForms.SetTaxState(payHist.PayHistMulti.GetTaxStates()[i], payHist.PayHistMulti.GetStateWithheldTaxes()[i]).Model as TaxState;
                              if (taxState != null)
                              {
                                taxState.TaxFormSeqNum = taxForms.SeqNum;
                                StateAccountInfo taxStateAccount;
                                if (!TryGetStateAccount(payHist.PayHistMulti.GetTaxStates()[i], operationResponseList, out taxStateAccount))
                                {
                                  continue;
                                }
                                // The account number comes from StateAccountInformation for the
                                // state as written in the pay record.
                                taxState.StateID = taxStateAccount.AccountNumber;
                                taxState.StateWithheldTax = (taxState.StateWithheldTax + payHist.PayHistMulti.GetStateWithheldTaxes()[i]).Round(2);

                                taxForms.Sta_Name1 = taxState.StateName;
                                taxForms.StateID1 = taxState.StateID;
                                // The withheld amount is added both to the state row and to the
                                // form's SWH_Tax1 total, and the form is saved before the row as
                                // in the earnings loop.
                                taxForms.SWH_Tax1 = (taxForms.SWH_Tax1 + payHist.PayHistMulti.GetStateWithheldTaxes()[i]).Round(2);
                                taxForms.Save(false);

                                if (taxForms.ExistsInDatabase)
                                {
                                  taxState.TaxFormSeqNum = taxForms.SeqNum;


                                  OperationResponseList resultSave = taxState.Save(false);
                                  if (resultSave.IsError)
                                  {
                                    operationResponseList.AddResults(resultSave);
                                  }
                                }
                              }
                            }
                          }
                        }
                        else
                        {
                          // The exception object is only attached to the response. Nothing is
                          // thrown, and processing goes on with this record.
                          operationResponseList.AddResult(new OperationResponse("Personnel", "Personnel", "could not retrieve Personnel History Multi record for payhistory:" + payHist.FirstName + payHist.LastName, new NullReferenceException("Personnel History Multi was null")));
                        }
                      }

                      // The save result is added for every pay record, successful or not, so the
                      // returned list carries one entry per record processed.
                      operationResponseList.AddResults(taxForms.Save(false));

                      //After all of the PayHistory for this zone is totaled and saved to the TaxForm
                      //We need to test the TYPE of EMPLOYEE (W2 or NEC) and test FICA gross
                      //If the employee is a NEC based employee we limit the FICA tax
                      List<TaxForms> allForms = TaxForms.GetAll();
                      // This scan runs after every pay record and covers every stored form, not
                      // just this employee's. A null result adds an error for that record.
                      if (allForms != null)
                      {
                        //for each zone
                        foreach (TaxForms taxForm in allForms)
                        {

                          // Forms with Tax_Type "1" are skipped, and the scan moves on to the
                          // next form.
                          if (taxForm.Tax_Type.Equals("1"))
                            continue; //we check Tax types for W2, or NEC in this loop


                          // postNewTaxForm marks a form whose capped or corrected values must be
                          // written back. Both limits come from the request.
                          bool postNewTaxForm = false;
                          double ficaLimit = find.FicaLimit;
                          double medicareLimit = find.MedicareLimit;

                          if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                          {
                            // When FICA gross is over the limit, FICA gross is set to the limit
                            // value. Medicare gross is capped against the FICA gross and is
                            // not saved on its own.
                            if (taxForm.FICA_Gross.Round(2) > medicareLimit.Round(2))
                            {
                              taxForm.Medicare_Gross = medicareLimit;
                            }

                            // Both sides are rounded to cents before the comparison. For example,
                            // with a limit of 100000.00, a gross of 100000.004 rounds to
                            // 100000.00, is not greater and stays unchanged, while 100000.01 is
                            // set to 100000.00 and saved.
                            if (taxForm.FICA_Gross.Round(2) > ficaLimit.Round(2))
                            {
                              taxForm.FICA_Gross = ficaLimit;
                              postNewTaxForm = true;
                            }
                          }
                          else
                          {
                            // If any one of the four amounts is negative, all four are replaced by
                            // their absolute values. For example, UnionDues of -45.50 becomes
                            // 45.50, and the amounts that were already positive are unchanged.
                            if (taxForm.UnionDues < 0 || taxForm.CharitableDonations < 0 || taxForm.PensionAdjustment < 0 || taxForm.PPIP_Premiums < 0)
                            {
                              taxForm.UnionDues = Math.Abs(taxForm.UnionDues);
                              taxForm.CharitableDonations = Math.Abs(taxForm.CharitableDonations);
                              taxForm.PensionAdjustment = Math.Abs(taxForm.PensionAdjustment);
                              taxForm.PPIP_Premiums = Math.Abs(taxForm.PPIP_Premiums);
                              postNewTaxForm = true;
                            }

                            // On the Canadian path, the request's FicaLimit caps CPP gross and
                            // MedicareLimit caps EI gross.
                            if (taxForm.CPP_Gross.Round(2) > ficaLimit.Round(2))
                            {
                              taxForm.CPP_Gross = ficaLimit;
                              postNewTaxForm = true;
                            }

                            if (taxForm.EI_Gross.Round(2) > medicareLimit.Round(2))
                            {
                              taxForm.EI_Gross = medicareLimit;
                              postNewTaxForm = true;
                            }
                          }

                          // Only flagged forms are saved, and the result of that save is not added
                          // to the list.
                          if (postNewTaxForm)
                          {
                            taxForm.Save(false);
                          }
                        }
                      }
                      else
                      {
                        operationResponseList.AddResult(new OperationResponse("TaxForms", "TaxForms", "no TaxForms found after generation", new Exception("no TaxForms found after generation")));
                      }
                    }
                  }
                } //else- personnel != null
              } //foreach payHist per employee
            }
            else
            {
              operationResponseList.AddResult(new OperationResponse("PayHistory", "PayHistory", "no payhistory found", new Exception("no payhistory found")));
            }
          }
          else
          {
            operationResponseList.AddResult(new OperationResponse("PayHistory", "PayHistory", "error while retrieving payhistory", new Exception("error while retrieving payhistory")));
          }
        }
        else
        {
          operationResponseList.AddResults(delResponse);
        }
      }

      // Returns the early-exit list, or the list with every result gathered during generation.
      return operationResponseList;

    }

    /// <summary>
    /// Gives the state's account from StateAccountInformation; a state with none is reported in
    /// the list and gives false.
    /// </summary>
    private static bool TryGetStateAccount(string state, OperationResponseList operationResponseList, out StateAccountInfo account)
    {
      // The state string from the pay record is the key. Whether the match ignores case depends on
      // the dictionary's comparer.
      if (SystemConfiguration.PayrollSettings.StateAccountInformation.TryGetValue(state, out account))
      {
        return true;
      }
      // The message matches the up-front check, and the false return makes the caller skip saving
      // this state row.
      operationResponseList.AddResult(new OperationResponse("TaxState", "TaxState", "", new Exception("State Identification Number not defined for the following state: " + state)));
      return false;
    }
  }
}
