/*
 * Test double with employee-shaped members in which every property accessor and every method
 * throws NotImplementedException. It declares no base type or interface, so code can reach it only
 * through the FakeEmployee type itself, and any member access fails at once.
 */
using System;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Testing.Composite
{
    public class FakeEmployee
    {
        /// <summary>
        /// FederalDependents is a short, whereas GetStateDependents below returns an int; both
        /// throw.
        /// </summary>
        public short FederalDependents
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool TaxOnPayToDate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Types.Date HireDate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public PayCycle PayCycle
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double YTD_FWH
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public EmployeePayType PayType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// PersonnelExtra, Personnel and PersonnelDept are interface-typed properties whose
        /// accessors throw, so no related personnel object can be set or read through this class.
        /// </summary>
        public IPersonnelExtra PersonnelExtra
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IPersonnel Personnel
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IPersonnelDept PersonnelDept
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// stateAbbrev defaults to null, as it does in GetYTDGrossAmt; the gross figure to use is
        /// chosen with the PayrollGrossToUse enum.
        /// </summary>
        public double GetGrossAmt(PayrollGrossToUse grossToUse, string stateAbbrev = null)
        {
            throw new NotImplementedException();
        }

        public int GetStateDependents(string stateSubstCode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// There are two GetYTDAmt overloads: one takes a single deduction sequence number and the
        /// other takes five separate arguments. Both throw.
        /// </summary>
        public double GetYTDAmt(int deductionSeqNum)
        {
            throw new NotImplementedException();
        }

        public double GetYTDAmt(int PersonnelSeqNum, string deductionType, string stateAbbr, int actCode, int subCode)
        {
            throw new NotImplementedException();
        }

        public double GetYTDGrossAmt(PayrollGrossToUse grossToUse, string stateAbbrev = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HoursWorked is a parameterless method rather than a property, and it throws when called.
        /// </summary>
        public double HoursWorked()
        {
            throw new NotImplementedException();
        }

        public double StateGross(string stateAbbr)
        {
            throw new NotImplementedException();
        }

        public double TotalStateTax()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes a Types.Date pay date together with the gross selector and a state abbreviation;
        /// no calculation is done.
        /// </summary>
        public double YearlyEarnings(Types.Date payDate, PayrollGrossToUse grossToUse, string stateAbbr)
        {
            throw new NotImplementedException();
        }
    }
}
