/*
 * Test double for ITaxRates in which every property accessor and every method throws
 * NotImplementedException. It holds no state and has only the default constructor. An instance can
 * therefore be passed only where the code under test never reads, writes or calls any of its
 * members. Any actual use fails at the first access, which makes that use visible in a test.
 */
using System;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Testing.Common
{
    public class FakeTaxRate : ITaxRates
    {
        /// <summary>
        /// Both the getter and the setter throw, so even assigning a value while arranging a test
        /// fails. The same holds for every read-write member below.
        /// </summary>
        public double[] MiscFields
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Subst_Code never yields a value, not even null or an empty string; reading it throws
        /// like every other string member here.
        /// </summary>
        public string Subst_Code
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// State has only a getter, so it cannot be assigned, and reading it throws.
        /// </summary>
        public string State
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// MethodNo is a byte, separate from the TaxMethod property further down, which uses the
        /// PayrollTaxMethod enum; neither returns a value here.
        /// </summary>
        public byte MethodNo
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Percent1 to Percent12 form a numbered series of twelve doubles beside the Percents
        /// array. No link between the two is implemented, since each accessor throws.
        /// </summary>
        public double Percent1
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        public double Percent2
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        public double Percent3
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        public double Percent4
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        public double Percent5
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        public double Percent6
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent7
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent8
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent9
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent10
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent11
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Percent12
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Earnings1 to Earnings12 mirror the Percent series and sit beside the Earnings array;
        /// every accessor throws.
        /// </summary>
        public double Earnings1
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings2
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings3
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings4
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings5
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings6
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings7
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings8
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings9
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings10
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings11
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Earnings12
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Base1 to Base12 make up the third twelve-value series and pair with the Bases array and
        /// the GetBase lookup.
        /// </summary>
        public double Base1
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base2
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base3
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base4
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base5
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base6
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base7
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base8
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base9
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base10
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base11
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Base12
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        /// <summary>
        /// Country uses the Flags.Country enum, while CountryCode below is a raw byte; both throw
        /// on get and on set.
        /// </summary>
        public Flags.Country Country
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public byte CountryCode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string Description
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// EffectiveDate is typed as Zenlavo.Model.Types.Date rather than System.DateTime, unlike
        /// InsertedDateTime and LastChangedDateTime, which are nullable DateTime.
        /// </summary>
        public Zenlavo.Model.Types.Date EffectiveDate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// skipValidation defaults to false, but the body throws before any OperationResponseList
        /// is built.
        /// </summary>
        public OperationResponseList Delete(bool skipValidation = false)
        {
            throw new NotImplementedException();
        }

        public double[] Earnings
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Empty is a read-write string property under that name; reading it throws rather than
        /// returning string.Empty.
        /// </summary>
        public string Empty
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// ExistsInDatabase, InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime,
        /// MaxEarnings and Seqnum are get-only in this class, and each getter throws.
        /// </summary>
        public bool ExistsInDatabase
        {
            get { throw new NotImplementedException(); }
        }

        public double[] Bases
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double[] Percents
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        /// <summary>
        /// GetBase and GetPercent take the bracket number as a double, while GetTaxBracket takes an
        /// int index; all three throw.
        /// </summary>
        public double GetBase(double bracketNo)
        {
            throw new NotImplementedException();
        }

        public double GetPercent(double bracketNo)
        {
            throw new NotImplementedException();
        }

        public TaxBracket GetTaxBracket(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes a wage amount and is declared to return an int bracket index, but no lookup is
        /// performed; every call throws.
        /// </summary>
        public int GetTaxBracketIndex(double wages)
        {
            throw new NotImplementedException();
        }

        public string InsertedBy
        {
            get { throw new NotImplementedException(); }
        }

        public DateTime? InsertedDateTime
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Refresh returns a bool and ResetFromCached returns nothing; both throw immediately
        /// without touching any data.
        /// </summary>
        public bool Refresh()
        {
            throw new NotImplementedException();
        }

        public void ResetFromCached()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Save has the same optional skipValidation parameter as Delete and throws before
        /// producing an OperationResponseList.
        /// </summary>
        public OperationResponseList Save(bool skipValidation = false)
        {
            throw new NotImplementedException();
        }

        public string LastChangedBy
        {
            get { throw new NotImplementedException(); }
        }

        public DateTime? LastChangedDateTime
        {
            get { throw new NotImplementedException(); }
        }

        public double MaxEarnings
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// MiscField1 to MiscField6 are six doubles, half the length of the other numbered series,
        /// and sit beside the MiscFields array at the top of the class.
        /// </summary>
        public double MiscField1
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MiscField2
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MiscField3
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MiscField4
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MiscField5
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MiscField6
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public int Seqnum
        {
            get { throw new NotImplementedException(); }
        }
        
        /// <summary>
        /// TaxBrackets is an array of TaxBracket, the same type that GetTaxBracket is declared to
        /// return for a single index.
        /// </summary>
        public TaxBracket[] TaxBrackets
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Flags.PayrollTaxMethod TaxMethod
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Takes the dependent count as an int and is declared to return a double. It throws for
        /// every input, including zero and negative counts.
        /// </summary>
        public double TotalDependentExemption(int dependentCount)
        {
            throw new NotImplementedException();
        }
    }
}
