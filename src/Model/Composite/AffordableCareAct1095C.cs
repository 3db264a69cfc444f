/*
 * Wraps one ACA1095_C record and a list of ACA1095_C_Dep rows behind a flat set of properties.
 * Every scalar property reads and writes straight through to the wrapped record, so the wrapper
 * keeps no values of its own apart from the dependent list. The static Get and GetAll methods load
 * records through ACA1095_C. They then fetch each record's dependents with
 * ACA1095_C_Dep.GetByPersonnelSeqNum using that record's SeqNum, and pass both to the private
 * constructor. The public constructor instead starts from a blank record and an empty list. This
 * class has no save path of its own.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Properties are grouped by form section: employee, columns C to E, boxes 14 to 17 and audit
    /// fields. Each month-based box has an All12Months value plus one value per month, and nothing
    /// in this class keeps the two in agreement.
    /// </summary>
    public class AffordableCareAct1095C
    {
        /// <summary>
        /// The wrapped record that every scalar property below delegates to, so replacing or
        /// changing it changes what all of those properties return.
        /// </summary>
        private ACA1095_C _aca1095C;
        /// <summary>
        /// Dependent rows held beside the record; they are exposed as-is through Dependents and are
        /// not read from or written into the record.
        /// </summary>
        private List<ACA1095_C_Dep> _aca1095Cdependents;

        /// <summary>
        /// Starts with a blank record and an empty dependent list, so any property can be read or
        /// set at once without a null check.
        /// </summary>
        public AffordableCareAct1095C()
        {
            _aca1095C = new ACA1095_C();
            _aca1095Cdependents = new List<ACA1095_C_Dep>();
        }

        /// <summary>
        /// Called by Get and GetAll; both arguments are stored by reference without copying, so the
        /// list the caller passes becomes this wrapper's Dependents.
        /// </summary>
        private AffordableCareAct1095C(ACA1095_C aca1095C, List<ACA1095_C_Dep> aca1095CDeps)
        {
            _aca1095C = aca1095C;
            _aca1095Cdependents = aca1095CDeps;
        }

        /// <summary>
        /// The names cross over: SeqNum here maps to the record's SysRefNum, while PersonnelSeqNum
        /// maps to the record's SeqNum, which is also the key Get and GetAll use to fetch
        /// dependents.
        /// </summary>
        public int SeqNum { get { return _aca1095C.SysRefNum; } set { _aca1095C.SysRefNum = value; } }
        public string TaxYear { get { return _aca1095C.TaxYear; } set { _aca1095C.TaxYear = value; } }

        // Employee's info:
        public int PersonnelSeqNum { get { return _aca1095C.SeqNum; } set { _aca1095C.SeqNum = value; } }
        public string FirstName { get { return _aca1095C.FirstName; } set { _aca1095C.FirstName = value; } }
        public string LastName { get { return _aca1095C.LastName; } set { _aca1095C.LastName = value; } }
        public string SSN { get { return _aca1095C.SS_Number; } set { _aca1095C.SS_Number = value; } }
        public string Address { get { return _aca1095C.Address; } set { _aca1095C.Address = value; } }
        public string City { get { return _aca1095C.City; } set { _aca1095C.City = value; } }
        public string State { get { return _aca1095C.State; } set { _aca1095C.State = value; } }
        public string Zip { get { return _aca1095C.Zip; } set { _aca1095C.Zip = value; } }
        /// <summary>
        /// Stored as a byte, so the value must lie between 0 and 255; an int age has to be cast by
        /// the caller.
        /// </summary>
        public byte Age { get { return _aca1095C.Age; } set { _aca1095C.Age = value; } }

        // Col C
        public bool All12Months { get { return _aca1095C.All12Months; } set { _aca1095C.All12Months = value; } }
        /// <summary>
        /// Per-month flags for column C; All12Months above is a separate field, and setting it does
        /// not change any of these.
        /// </summary>
        public bool January { get { return _aca1095C.January; } set { _aca1095C.January = value; } }
        public bool February { get { return _aca1095C.February; } set { _aca1095C.February = value; } }
        public bool March { get { return _aca1095C.March; } set { _aca1095C.March = value; } }
        public bool April { get { return _aca1095C.April; } set { _aca1095C.April = value; } }
        public bool May { get { return _aca1095C.May; } set { _aca1095C.May = value; } }
        public bool June { get { return _aca1095C.June; } set { _aca1095C.June = value; } }
        public bool July { get { return _aca1095C.July; } set { _aca1095C.July = value; } }
        public bool August { get { return _aca1095C.August; } set { _aca1095C.August = value; } }
        public bool September { get { return _aca1095C.September; } set { _aca1095C.September = value; } }
        public bool October { get { return _aca1095C.October; } set { _aca1095C.October = value; } }
        public bool November { get { return _aca1095C.November; } set { _aca1095C.November = value; } }
        public bool December { get { return _aca1095C.December; } set { _aca1095C.December = value; } }

        // Col D
        public string PlanStartMonth { get { return _aca1095C.PlanStartMonth; } set { _aca1095C.PlanStartMonth = value; } }

        // Col E
        public bool IsCoveredIndividual { get { return _aca1095C.CoveredIndividuals; } set { _aca1095C.CoveredIndividuals = value; } }

        // Box 14

        public string All12MonthsBox14Code { get { return _aca1095C.All12Months14; } set { _aca1095C.All12Months14 = value; } }
        /// <summary>
        /// Box 14 codes are plain strings passed straight through; no format or value check happens
        /// here.
        /// </summary>
        public string JanBox14Code { get { return _aca1095C.Jan14; } set { _aca1095C.Jan14 = value; } }
        public string FebBox14Code { get { return _aca1095C.Feb14; } set { _aca1095C.Feb14 = value; } }
        public string MarBox14Code { get { return _aca1095C.Mar14; } set { _aca1095C.Mar14 = value; } }
        public string AprBox14Code { get { return _aca1095C.Apr14; } set { _aca1095C.Apr14 = value; } }
        public string MayBox14Code { get { return _aca1095C.May14; } set { _aca1095C.May14 = value; } }
        public string JunBox14Code { get { return _aca1095C.Jun14; } set { _aca1095C.Jun14 = value; } }
        public string JulBox14Code { get { return _aca1095C.Jul14; } set { _aca1095C.Jul14 = value; } }
        public string AugBox14Code { get { return _aca1095C.Aug14; } set { _aca1095C.Aug14 = value; } }
        public string SepBox14Code { get { return _aca1095C.Sep14; } set { _aca1095C.Sep14 = value; } }
        public string OctBox14Code { get { return _aca1095C.Oct14; } set { _aca1095C.Oct14 = value; } }
        public string NovBox14Code { get { return _aca1095C.Nov14; } set { _aca1095C.Nov14 = value; } }
        public string DecBox14Code { get { return _aca1095C.Dec14; } set { _aca1095C.Dec14 = value; } }

        // Box 15
        public double All12MonthsBox15Contributions { get { return _aca1095C.All12Months15; } set { _aca1095C.All12Months15 = value; } }
        /// <summary>
        /// Box 15 amounts are doubles, so a caller summing months can pick up binary rounding, for
        /// example 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double JanBox15Contributions { get { return _aca1095C.Jan15; } set { _aca1095C.Jan15 = value; } }
        public double FebBox15Contributions { get { return _aca1095C.Feb15; } set { _aca1095C.Feb15 = value; } }
        public double MarBox15Contributions { get { return _aca1095C.Mar15; } set { _aca1095C.Mar15 = value; } }
        public double AprBox15Contributions { get { return _aca1095C.Apr15; } set { _aca1095C.Apr15 = value; } }
        public double MayBox15Contributions { get { return _aca1095C.May15; } set { _aca1095C.May15 = value; } }
        public double JunBox15Contributions { get { return _aca1095C.Jun15; } set { _aca1095C.Jun15 = value; } }
        public double JulBox15Contributions { get { return _aca1095C.Jul15; } set { _aca1095C.Jul15 = value; } }
        public double AugBox15Contributions { get { return _aca1095C.Aug15; } set { _aca1095C.Aug15 = value; } }
        public double SepBox15Contributions { get { return _aca1095C.Sep15; } set { _aca1095C.Sep15 = value; } }
        public double OctBox15Contributions { get { return _aca1095C.Oct15; } set { _aca1095C.Oct15 = value; } }
        public double NovBox15Contributions { get { return _aca1095C.Nov15; } set { _aca1095C.Nov15 = value; } }
        public double DecBox15Contributions { get { return _aca1095C.Dec15; } set { _aca1095C.Dec15 = value; } }

        // Box 16
        public string All12MonthsBox16Code { get { return _aca1095C.All12Months16; } set { _aca1095C.All12Months16 = value; } }
        /// <summary>
        /// Box 16 codes follow the same unchecked pass-through pattern as box 14.
        /// </summary>
        public string JanBox16Code { get { return _aca1095C.Jan16; } set { _aca1095C.Jan16 = value; } }
        public string FebBox16Code { get { return _aca1095C.Feb16; } set { _aca1095C.Feb16 = value; } }
        public string MarBox16Code { get { return _aca1095C.Mar16; } set { _aca1095C.Mar16 = value; } }
        public string AprBox16Code { get { return _aca1095C.Apr16; } set { _aca1095C.Apr16 = value; } }
        public string MayBox16Code { get { return _aca1095C.May16; } set { _aca1095C.May16 = value; } }
        public string JunBox16Code { get { return _aca1095C.Jun16; } set { _aca1095C.Jun16 = value; } }
        public string JulBox16Code { get { return _aca1095C.Jul16; } set { _aca1095C.Jul16 = value; } }
        public string AugBox16Code { get { return _aca1095C.Aug16; } set { _aca1095C.Aug16 = value; } }
        public string SepBox16Code { get { return _aca1095C.Sep16; } set { _aca1095C.Sep16 = value; } }
        public string OctBox16Code { get { return _aca1095C.Oct16; } set { _aca1095C.Oct16 = value; } }
        public string NovBox16Code { get { return _aca1095C.Nov16; } set { _aca1095C.Nov16 = value; } }
        public string DecBox16Code { get { return _aca1095C.Dec16; } set { _aca1095C.Dec16 = value; } }

        // Box 17
        public string All12MonthsBox17ZipCode { get { return _aca1095C.All12Months17; } set { _aca1095C.All12Months17 = value; } }
        /// <summary>
        /// Box 17 zip codes are strings, which keeps a leading zero such as 01234 intact.
        /// </summary>
        public string JanBox17ZipCode { get { return _aca1095C.Jan17; } set { _aca1095C.Jan17 = value; } }
        public string FebBox17ZipCode { get { return _aca1095C.Feb17; } set { _aca1095C.Feb17 = value; } }
        public string MarBox17ZipCode { get { return _aca1095C.Mar17; } set { _aca1095C.Mar17 = value; } }
        public string AprBox17ZipCode { get { return _aca1095C.Apr17; } set { _aca1095C.Apr17 = value; } }
        public string MayBox17ZipCode { get { return _aca1095C.May17; } set { _aca1095C.May17 = value; } }
        public string JunBox17ZipCode { get { return _aca1095C.Jun17; } set { _aca1095C.Jun17 = value; } }
        public string JulBox17ZipCode { get { return _aca1095C.Jul17; } set { _aca1095C.Jul17 = value; } }
        public string AugBox17ZipCode { get { return _aca1095C.Aug17; } set { _aca1095C.Aug17 = value; } }
        public string SepBox17ZipCode { get { return _aca1095C.Sep17; } set { _aca1095C.Sep17 = value; } }
        public string OctBox17ZipCode { get { return _aca1095C.Oct17; } set { _aca1095C.Oct17 = value; } }
        public string NovBox17ZipCode { get { return _aca1095C.Nov17; } set { _aca1095C.Nov17 = value; } }
        public string DecBox17ZipCode { get { return _aca1095C.Dec17; } set { _aca1095C.Dec17 = value; } }


        // Concurrency Info:
        public string InsertedBy { get { return _aca1095C.InsertedBy; } internal set { _aca1095C.InsertedBy = value; } }
        /// <summary>
        /// The audit fields have internal setters, so only code in this assembly can stamp them;
        /// outside callers can only read them.
        /// </summary>
        public DateTime? InsertedDateTime { get { return _aca1095C.InsertedDateTime; } internal set { _aca1095C.InsertedDateTime = value; } }
        public string LastChangedBy { get { return _aca1095C.LastChangedBy; } internal set { _aca1095C.LastChangedBy = value; } }
        public DateTime? LastChangedDateTime { get { return _aca1095C.LastChangedDateTime; } internal set { _aca1095C.LastChangedDateTime = value; } }

        /// <summary>
        /// The getter returns the live list, so adding or removing items changes this wrapper
        /// directly. The setter swaps the reference without a check, so after setting null, reading
        /// Dependents returns null.
        /// </summary>
        public List<ACA1095_C_Dep> Dependents { get { return _aca1095Cdependents; } set { _aca1095Cdependents = value; } }

        // =====================================================================

        public static AffordableCareAct1095C Get(int seqNum)
        {
            // Looks up one record by the number passed in; a null result is handled by the next
            // check.
            ACA1095_C aca1095C = ACA1095_C.Get(seqNum);
            // On a miss the wrapper gets a blank record instead of null, so Get never returns null
            // and callers must look at the fields to tell a found form from a new one.
            if (aca1095C == null)
            {
                aca1095C = new ACA1095_C();
            }

            // Dependents are matched on the record's SeqNum (exposed as PersonnelSeqNum), not on
            // the number passed to Get; for a blank record this is whatever SeqNum a new ACA1095_C
            // holds.
            List<ACA1095_C_Dep> depList = ACA1095_C_Dep.GetByPersonnelSeqNum(aca1095C.SeqNum);

            return new AffordableCareAct1095C(aca1095C, depList);
        }

        public static List<AffordableCareAct1095C> GetAll()
        {
            List<AffordableCareAct1095C> list = new List<AffordableCareAct1095C>();

            // Each record returned by ACA1095_C.GetAll becomes one wrapper, in the same order.
            foreach (ACA1095_C aca1095c in ACA1095_C.GetAll())
            {
                // One dependent lookup runs per record, so N records cause N calls to
                // GetByPersonnelSeqNum on top of the single GetAll call.
                List<ACA1095_C_Dep> depList = ACA1095_C_Dep.GetByPersonnelSeqNum(aca1095c.SeqNum);

                AffordableCareAct1095C ca1095c = new AffordableCareAct1095C(aca1095c, depList);
                list.Add(ca1095c);
            }

            // An empty source yields an empty list, not null.
            return list;
        }
    }
}
