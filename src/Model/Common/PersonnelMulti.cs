/*
 * Maps rows of the [dbo].[PersonnelMulti] table to objects holding ten numbered slots of each
 * per-state value, plus a department number, DLNumber, audit columns and the SysID key. Static
 * lookups run BASE_QUERY with a WHERE clause and build instances through the reader constructor,
 * whose Init copies every column into both a public property and a private cached field. Callers
 * edit the properties, directly or through the array-style Get and Set helpers, then call Save.
 * Save inserts when SysID is 0, and otherwise updates only the columns whose property differs from
 * its cached field. After a successful write, Refresh re-reads the row so the cached fields match
 * the database again.
 */
using Zenlavo.Model;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Each instance keeps two copies of every column. The auto-property holds the value callers
    /// change. The underscore field holds the value last read from, or written to, the database.
    /// Save compares the two to decide which columns to update, and ResetFromCached copies the
    /// fields back over the properties. Init, the constructors and a successful Refresh set both
    /// copies together. Code that assigns only the property creates a pending change. Code that
    /// assigns both makes the value look unchanged to the next Save, so it will not be written.
    /// </summary>
    public class PersonnelMulti : AbstractModel, IPersonnelMulti
    {
        /// <summary>
        /// One NLog logger shared by all instances. Every catch block in the class passes its
        /// exception to LOG.Error and then returns a fallback: null, an empty list, false, or a
        /// response holding the exception. Failures inside those try blocks therefore surface only
        /// in the log and in the returned value, never as an exception reaching the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelMulti).FullName);

        /// <summary>
        /// Cached copy of PerSeqNum, as last loaded by Init or set by a constructor. Save adds
        /// [PerSeqNum] to the UPDATE only when the property no longer equals this value, and
        /// ResetFromCached copies it back to discard an edit. Merge changes only the property, so a
        /// merged PerSeqNum shows up here as a pending change.
        /// </summary>
        private int _perSeqNum;
        /// <summary>
        /// Cached copy of DeptSeqNum, 0 in a new object. It changes only through Init and the
        /// constructors, never through the property setter or Merge. That is why an assignment to
        /// DeptSeqNum stays visible to Save until the next successful Refresh.
        /// </summary>
        private int _deptSeqNum;
        /// <summary>
        /// Cached earnings state codes for slots 1 to 10. Save sends them as Char parameters of
        /// size 5. They start as empty strings rather than null, and ResetFromCached copies them
        /// back into the properties. A property restored from here is therefore never null, which
        /// keeps the Trim calls in GetEarningsStates from throwing.
        /// </summary>
        private string _earningsState1;
        private string _earningsState2;
        private string _earningsState3;
        private string _earningsState4;
        private string _earningsState5;
        private string _earningsState6;
        private string _earningsState7;
        private string _earningsState8;
        private string _earningsState9;
        private string _earningsState10;
        /// <summary>
        /// Cached state gross amounts for slots 1 to 10, read with GetDouble at ordinals 12 to 21.
        /// Save compares doubles with !=, so any difference counts as a change and adds the column
        /// to the UPDATE, including one caused only by floating-point rounding in a recomputed
        /// value.
        /// </summary>
        private double _stateGross1;
        private double _stateGross2;
        private double _stateGross3;
        private double _stateGross4;
        private double _stateGross5;
        private double _stateGross6;
        private double _stateGross7;
        private double _stateGross8;
        private double _stateGross9;
        private double _stateGross10;
        /// <summary>
        /// Cached tax state codes for slots 1 to 10, read at ordinals 22 to 31 and stored in Char
        /// columns of size 5, like the earnings states. The same empty-string default applies, so
        /// GetTaxStates can Trim every slot of a new object without a null check.
        /// </summary>
        private string _taxState1;
        private string _taxState2;
        private string _taxState3;
        private string _taxState4;
        private string _taxState5;
        private string _taxState6;
        private string _taxState7;
        private string _taxState8;
        private string _taxState9;
        private string _taxState10;
        /// <summary>
        /// Cached withheld tax amounts for slots 1 to 10, read with GetDouble at ordinals 32 to 41.
        /// The same exact double comparison applies here as for the state gross slots.
        /// </summary>
        private double _sWHTax1;
        private double _sWHTax2;
        private double _sWHTax3;
        private double _sWHTax4;
        private double _sWHTax5;
        private double _sWHTax6;
        private double _sWHTax7;
        private double _sWHTax8;
        private double _sWHTax9;
        private double _sWHTax10;
        /// <summary>
        /// Cached byte codes for slots 1 to 10, read with GetByte at ordinals 42 to 51, so each
        /// holds 0 to 255. The array helpers expose the matching properties as a byte[] of length
        /// ten in slot order.
        /// </summary>
        private byte _percSubAct1;
        private byte _percSubAct2;
        private byte _percSubAct3;
        private byte _percSubAct4;
        private byte _percSubAct5;
        private byte _percSubAct6;
        private byte _percSubAct7;
        private byte _percSubAct8;
        private byte _percSubAct9;
        private byte _percSubAct10;
        /// <summary>
        /// Cached exempt state text for slots 1 to 10, read at ordinals 52 to 61. Unlike the
        /// five-character state codes, Save sends these as Char parameters of size 20.
        /// </summary>
        private string _miscExemptState1;
        private string _miscExemptState2;
        private string _miscExemptState3;
        private string _miscExemptState4;
        private string _miscExemptState5;
        private string _miscExemptState6;
        private string _miscExemptState7;
        private string _miscExemptState8;
        private string _miscExemptState9;
        private string _miscExemptState10;
        /// <summary>
        /// Cached byte values for slots 1 to 10, read with GetByte at ordinals 62 to 71. Each
        /// defaults to 0 in a new object.
        /// </summary>
        private byte _miscNetDeduct1;
        private byte _miscNetDeduct2;
        private byte _miscNetDeduct3;
        private byte _miscNetDeduct4;
        private byte _miscNetDeduct5;
        private byte _miscNetDeduct6;
        private byte _miscNetDeduct7;
        private byte _miscNetDeduct8;
        private byte _miscNetDeduct9;
        private byte _miscNetDeduct10;
        /// <summary>
        /// Cached deduction numbers for slots 1 to 10, ints read at ordinals 72 to 81.
        /// GetDeductionSeqNums and SetDeductionSeqNums move the matching properties in and out of
        /// an int[] in the same slot order.
        /// </summary>
        private int _deductionNo1;
        private int _deductionNo2;
        private int _deductionNo3;
        private int _deductionNo4;
        private int _deductionNo5;
        private int _deductionNo6;
        private int _deductionNo7;
        private int _deductionNo8;
        private int _deductionNo9;
        private int _deductionNo10;
        /// <summary>
        /// Cached DLNumber, read at ordinal 82. It is the last column Save can write: it ends both
        /// the UPDATE comparison chain and the INSERT column list, and is sent as Char of size 20.
        /// </summary>
        private string _dLNumber;
        /// <summary>
        /// Cached audit value from ordinal 83. Save never writes InsertedBy, so the database is its
        /// only source. Besides Init and the constructors, only ResetFromCached and Delete touch
        /// the property, and Delete blanks both copies after a successful delete.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Cached insert timestamp, nullable because Init reads ordinal 84 through
        /// SqlHelper.GetNullableDate rather than a typed getter. It is null for a new object and
        /// again after a successful Delete.
        /// </summary>
        private Nullable<DateTime> _insertedDateTime;
        /// <summary>
        /// Cached LastChangedBy from ordinal 85. Like the other audit values, it is never part of
        /// an INSERT or UPDATE statement built here.
        /// </summary>
        private string _lastChangedBy;
        /// <summary>
        /// Cached LastChangedDateTime from ordinal 86. The UPDATE's WHERE clause uses the property,
        /// not this field. After a load both agree. If Merge changes the property, ResetFromCached
        /// can put it back from here.
        /// </summary>
        private Nullable<DateTime> _lastChangedDateTime;
        /// <summary>
        /// Cached primary key. It stays 0 until Init reads ordinal 87. After an insert, Save sets
        /// only the SysID property, and this field catches up when the following Refresh runs Init.
        /// ResetFromCached restores SysID from here, so if that Refresh found no row, a reset would
        /// put SysID back to 0.
        /// </summary>
        private int _sysID;

        /// <summary>
        /// Supplies the validator that Save and Delete run when skipValidation is false. Each call
        /// builds a new PersonnelMultiValidator bound to this instance, so no validator object is
        /// reused between calls.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new PersonnelMultiValidator(this);
        }

        /// <summary>
        /// This method will attempt to retrieve a PersonnelMulti from the database by its sequence number.
        /// </summary>
        public static PersonnelMulti GetByPersonnelSeqNum(int PerSeqNum)
        {
            // Stays null when no row matches, and is also reset to null on any exception. A caller
            // cannot tell "not found" from "query failed" except through the log.
            PersonnelMulti result = null;

            try
            {
                // The reader in the nested using is disposed before the command, and both are
                // disposed before the method returns. Neither outlives the call, even when an
                // exception is thrown.
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its FROM clause, so appending "WHERE ..."
                    // yields valid SQL. The filter is on PerSeqNum, not on the SysID key that Get
                    // uses.
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [PerSeqNum]=@PerSeqNum";

                    // Sent as a named parameter rather than spliced into the text. The name must
                    // match the @PerSeqNum placeholder in the WHERE clause exactly.
                    SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        // Reads at most one row. If several rows share the number, only the first
                        // one returned is used, and with no ORDER BY in BASE_QUERY, which row
                        // comes first is not fixed.
                        if (rs.Read())
                        {
                            // The reader constructor maps the row by column ordinal, so it depends
                            // on BASE_QUERY's column order matching Init's indexes.
                            result = new PersonnelMulti(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from obtaining the command to reading a column, is logged and
                // swallowed here.
                LOG.Error(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// This method attempts to get all the PersonnelMulti objects that correspond with the given list of SeqNums.
        /// </summary>
        public static List<PersonnelMulti> GetByPersonnelSeqNum(List<int> PerSeqNum)
        {
            // Starts empty, so a list that matches no rows yields an empty list, not null. The
            // catch block also returns a new empty list.
            var result = new List<PersonnelMulti>();

            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // The text deliberately stops at "WHERE ". The following AddSqlInClause call
                    // must append the [PerSeqNum] condition and its parameters before
                    // ExecuteReader runs, or the statement would be incomplete.
                    cmd.CommandText = BASE_QUERY +
                        "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[PerSeqNum]", PerSeqNum, false, false);

                    using (var rs = cmd.ExecuteReader())
                    {
                        // Reads every returned row. With no ORDER BY, the order need not match the
                        // input list, and numbers with no row simply produce no entry.
                        while (rs.Read())
                        {
                            result.Add(new PersonnelMulti(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Replaces any partial result with a new empty list, discarding rows already read
                // before the failure, so the caller gets either all rows or none.
                result = new List<PersonnelMulti>();
            }

            return result;
        }


        /// <summary>
        /// Returns the ten DeductionNo properties as a new array in slot order: index 0 holds
        /// DeductionNo1 and index 9 holds DeductionNo10. Editing the returned array has no effect
        /// on this object.
        /// </summary>
        public int[] GetDeductionSeqNums()
        {
            return new int[]
            {
                DeductionNo1 ,
                DeductionNo2 ,
                DeductionNo3 ,
                DeductionNo4 ,
                DeductionNo5 ,
                DeductionNo6 ,
                DeductionNo7 ,
                DeductionNo8 ,
                DeductionNo9 ,
                DeductionNo10 ,
            };
        }

        /// <summary>
        /// Copies an array into the ten DeductionNo properties, the inverse of GetDeductionSeqNums.
        /// Only the properties change, so each slot whose value differs from its cached field
        /// becomes a pending change for the next Save.
        /// </summary>
        public void SetDeductionSeqNums(int[] deductionSeqNums)
        {
            // A null array clears all ten slots to 0 instead of throwing.
            if (deductionSeqNums != null)
            {
                // A non-null array must have at least ten elements. A shorter one throws
                // IndexOutOfRangeException at the first missing index, after the earlier slots
                // have already been assigned. Elements beyond index 9 are ignored.
                DeductionNo1 = deductionSeqNums[0];
                DeductionNo2 = deductionSeqNums[1];
                DeductionNo3 = deductionSeqNums[2];
                DeductionNo4 = deductionSeqNums[3];
                DeductionNo5 = deductionSeqNums[4];
                DeductionNo6 = deductionSeqNums[5];
                DeductionNo7 = deductionSeqNums[6];
                DeductionNo8 = deductionSeqNums[7];
                DeductionNo9 = deductionSeqNums[8];
                DeductionNo10 = deductionSeqNums[9];
            }
            else
            {
                DeductionNo1  = 0;
                DeductionNo2  = 0;
                DeductionNo3  = 0;
                DeductionNo4  = 0;
                DeductionNo5  = 0;
                DeductionNo6  = 0;
                DeductionNo7  = 0;
                DeductionNo8  = 0;
                DeductionNo9  = 0;
                DeductionNo10 = 0;
             }
        }

        /// <summary>
        /// Returns the ten earnings state properties with leading and trailing whitespace removed,
        /// so a property holding "NY   " appears as "NY". Every slot must be non-null, because Trim
        /// is called on each and a null slot throws NullReferenceException.
        /// </summary>
        public string[] GetEarningsStates()
        {
            return new string[]
            {
                EarningsState1.Trim(),
                EarningsState2.Trim(),
                EarningsState3.Trim(),
                EarningsState4.Trim(),
                EarningsState5.Trim(),
                EarningsState6.Trim(),
                EarningsState7.Trim(),
                EarningsState8.Trim(),
                EarningsState9.Trim(),
                EarningsState10.Trim(),
            };
        }

        /// <summary>
        /// Stores the given strings as they are, without trimming. If a property held a padded
        /// value such as "NY   ", writing back the trimmed "NY" from GetEarningsStates makes that
        /// slot differ from its cached field, and Save will send it. The usual rules apply: null
        /// clears, and fewer than ten elements throws partway.
        /// </summary>
        public void SetEarningsStates(string[] earningsStates)
        {
            if (earningsStates != null)
            {
                // Elements are not checked for null. A null element is stored as is and later
                // makes GetEarningsStates throw on its Trim call.
                EarningsState1 = earningsStates[0];
                EarningsState2 = earningsStates[1];
                EarningsState3 = earningsStates[2];
                EarningsState4 = earningsStates[3];
                EarningsState5 = earningsStates[4];
                EarningsState6 = earningsStates[5];
                EarningsState7 = earningsStates[6];
                EarningsState8 = earningsStates[7];
                EarningsState9 = earningsStates[8];
                EarningsState10 = earningsStates[9];
            }
            else
            {
                // Null input resets every slot to the empty string, matching the new-object
                // default, so the Trim calls in GetEarningsStates keep working.
                EarningsState1 = "";
                EarningsState2 = "";
                EarningsState3 = "";
                EarningsState4 = "";
                EarningsState5 = "";
                EarningsState6 = "";
                EarningsState7 = "";
                EarningsState8 = "";
                EarningsState9 = "";
                EarningsState10 = "";
            }
        }

        /// <summary>
        /// Returns the ten SWHTax properties as a new double array, with index n holding slot n+1.
        /// </summary>
        public double[] GetStateWithheldTaxes()
        {
            return new double[]
            {
                SWHTax1,
                SWHTax2,
                SWHTax3,
                SWHTax4,
                SWHTax5,
                SWHTax6,
                SWHTax7,
                SWHTax8,
                SWHTax9,
                SWHTax10,
            };
        }

        /// <summary>
        /// Writes the ten SWHTax properties from an array. Null sets every slot to 0. A non-null
        /// array shorter than ten throws after assigning the slots before the missing index.
        /// </summary>
        public void SetStateWithheldTaxes(double[] stateWithheldTaxes)
        {
            if (stateWithheldTaxes != null)
            {
                // Each assignment touches only the property. Save later sends just the slots whose
                // new value differs exactly from the cached one, so writing back an unchanged
                // array adds none of these columns to the UPDATE.
                SWHTax1 = stateWithheldTaxes[0];
                SWHTax2 = stateWithheldTaxes[1];
                SWHTax3 = stateWithheldTaxes[2];
                SWHTax4 = stateWithheldTaxes[3];
                SWHTax5 = stateWithheldTaxes[4];
                SWHTax6 = stateWithheldTaxes[5];
                SWHTax7 = stateWithheldTaxes[6];
                SWHTax8 = stateWithheldTaxes[7];
                SWHTax9 = stateWithheldTaxes[8];
                SWHTax10 = stateWithheldTaxes[9];
            }
            else
            {
                SWHTax1 = 0;
                SWHTax2 = 0;
                SWHTax3 = 0;
                SWHTax4 = 0;
                SWHTax5 = 0;
                SWHTax6 = 0;
                SWHTax7 = 0;
                SWHTax8 = 0;
                SWHTax9 = 0;
                SWHTax10 = 0;
            }
        }


        /// <summary>
        /// Returns the ten StateGross properties in slot order as a new array. Later changes to the
        /// array do not reach the object.
        /// </summary>
        public double[] GetEarningsStateGrosses()
        {
            return new double[]
            {
                StateGross1,
                StateGross2,
                StateGross3,
                StateGross4,
                StateGross5,
                StateGross6,
                StateGross7,
                StateGross8,
                StateGross9,
                StateGross10,
            };
        }

        /// <summary>
        /// The inverse of GetEarningsStateGrosses, with the same null and length rules: null sets
        /// all ten grosses to 0, and non-null input needs at least ten elements.
        /// </summary>
        public void SetEarningsStateGrosses(double[] stateGrosses)
        {
            if (stateGrosses != null)
            {
                // Example: passing {100.5, 0, ...} to an object whose cached StateGross1 is 100.5
                // leaves slot 1 out of the next UPDATE. Slot 2 is included only if its cached
                // value was not 0.
                StateGross1 = stateGrosses[0];
                StateGross2 = stateGrosses[1];
                StateGross3 = stateGrosses[2];
                StateGross4 = stateGrosses[3];
                StateGross5 = stateGrosses[4];
                StateGross6 = stateGrosses[5];
                StateGross7 = stateGrosses[6];
                StateGross8 = stateGrosses[7];
                StateGross9 = stateGrosses[8];
                StateGross10 = stateGrosses[9];
            }
            else
            {
                StateGross1 = 0;
                StateGross2 = 0;
                StateGross3 = 0;
                StateGross4 = 0;
                StateGross5 = 0;
                StateGross6 = 0;
                StateGross7 = 0;
                StateGross8 = 0;
                StateGross9 = 0;
                StateGross10 = 0;
            }
        }

        /// <summary>
        /// Returns the ten tax state codes trimmed, in slot order. Like GetEarningsStates, it
        /// throws if any TaxState property is null.
        /// </summary>
        public string[] GetTaxStates()
        {
            return new string[]
            {
                TaxState1.Trim(),
                TaxState2.Trim(),
                TaxState3.Trim(),
                TaxState4.Trim(),
                TaxState5.Trim(),
                TaxState6.Trim(),
                TaxState7.Trim(),
                TaxState8.Trim(),
                TaxState9.Trim(),
                TaxState10.Trim(),
            };
        }

        /// <summary>
        /// Stores the tax state codes untrimmed into the ten properties. Save later sends each
        /// changed slot as a Char parameter of size 5.
        /// </summary>
        public void SetTaxStates(string[] taxStates)
        {
            if (taxStates != null)
            {
                TaxState1 = taxStates[0];
                TaxState2 = taxStates[1];
                TaxState3 = taxStates[2];
                TaxState4 = taxStates[3];
                TaxState5 = taxStates[4];
                TaxState6 = taxStates[5];
                TaxState7 = taxStates[6];
                TaxState8 = taxStates[7];
                TaxState9 = taxStates[8];
                TaxState10 = taxStates[9];
            }
            else
            {
                // Null input blanks all ten codes to the empty string rather than null, so
                // GetTaxStates stays safe to call.
                TaxState1 = "";
                TaxState2 = "";
                TaxState3 = "";
                TaxState4 = "";
                TaxState5 = "";
                TaxState6 = "";
                TaxState7 = "";
                TaxState8 = "";
                TaxState9 = "";
                TaxState10 = "";
            }
        }

        /// <summary>
        /// Returns the ten PercSubAct properties as a new byte array in slot order.
        /// </summary>
        public byte[] GetPercentageTaxRateSubAccountCodes()
        {
            return new byte[]
            {
                PercSubAct1,
                PercSubAct2,
                PercSubAct3,
                PercSubAct4,
                PercSubAct5,
                PercSubAct6,
                PercSubAct7,
                PercSubAct8,
                PercSubAct9,
                PercSubAct10,
            };
        }

        /// <summary>
        /// Copies a byte array into the ten PercSubAct properties. Null sets them to 0, and
        /// non-null input must hold at least ten bytes.
        /// </summary>
        public void SetPercentageTaxRateSubAccountCodes(byte[] percentageTaxRatesSubAccountCodes)
        {
            if (percentageTaxRatesSubAccountCodes != null)
            {
                PercSubAct1 = percentageTaxRatesSubAccountCodes[0];
                PercSubAct2 = percentageTaxRatesSubAccountCodes[1];
                PercSubAct3 = percentageTaxRatesSubAccountCodes[2];
                PercSubAct4 = percentageTaxRatesSubAccountCodes[3];
                PercSubAct5 = percentageTaxRatesSubAccountCodes[4];
                PercSubAct6 = percentageTaxRatesSubAccountCodes[5];
                PercSubAct7 = percentageTaxRatesSubAccountCodes[6];
                PercSubAct8 = percentageTaxRatesSubAccountCodes[7];
                PercSubAct9 = percentageTaxRatesSubAccountCodes[8];
                PercSubAct10 = percentageTaxRatesSubAccountCodes[9];
            }
            else
            {
                // The 0 written here equals the parameterless constructor's default. On a new,
                // never-loaded object, a cleared slot therefore matches its cached value and is
                // not counted as a change.
                PercSubAct1 = 0;
                PercSubAct2 = 0;
                PercSubAct3 = 0;
                PercSubAct4 = 0;
                PercSubAct5 = 0;
                PercSubAct6 = 0;
                PercSubAct7 = 0;
                PercSubAct8 = 0;
                PercSubAct9 = 0;
                PercSubAct10 = 0;
            }

        }


        /// <summary>
        /// Returns the ten MiscNetDeduct bytes in slot order as a new array.
        /// </summary>
        public byte[] GetMiscellaneousNetDeduction()
        {
            return new byte[]
            {
                 MiscNetDeduct1,
                 MiscNetDeduct2,
                 MiscNetDeduct3,
                 MiscNetDeduct4,
                 MiscNetDeduct5,
                 MiscNetDeduct6,
                 MiscNetDeduct7,
                 MiscNetDeduct8,
                 MiscNetDeduct9,
                 MiscNetDeduct10,
            };
        }

        /// <summary>
        /// Writes the ten MiscNetDeduct properties from a byte array, under the same rules as the
        /// other setters: null means all zero, and fewer than ten elements throws partway.
        /// </summary>
        public void SetMiscellaneousNetDeduction(byte[] miscellaneousNetDeduction)
        {
            if (miscellaneousNetDeduction != null)
            {
                // Elements are copied by position only. No check is made on individual byte
                // values.
                MiscNetDeduct1 = miscellaneousNetDeduction[0];
                MiscNetDeduct2 = miscellaneousNetDeduction[1];
                MiscNetDeduct3 = miscellaneousNetDeduction[2];
                MiscNetDeduct4 = miscellaneousNetDeduction[3];
                MiscNetDeduct5 = miscellaneousNetDeduction[4];
                MiscNetDeduct6 = miscellaneousNetDeduction[5];
                MiscNetDeduct7 = miscellaneousNetDeduction[6];
                MiscNetDeduct8 = miscellaneousNetDeduction[7];
                MiscNetDeduct9 = miscellaneousNetDeduction[8];
                MiscNetDeduct10 = miscellaneousNetDeduction[9];
            }
            else
            {
                MiscNetDeduct1 = 0;
                MiscNetDeduct2 = 0;
                MiscNetDeduct3 = 0;
                MiscNetDeduct4 = 0;
                MiscNetDeduct5 = 0;
                MiscNetDeduct6 = 0;
                MiscNetDeduct7 = 0;
                MiscNetDeduct8 = 0;
                MiscNetDeduct9 = 0;
                MiscNetDeduct10 = 0;
            }
        }


        /// <summary>
        /// Returns the ten MiscExemptState properties trimmed, in slot order. A null slot makes
        /// Trim throw NullReferenceException.
        /// </summary>
        public string[] GetMiscellaneousExemptStates()
        {
            return new string[]
            {
                MiscExemptState1.Trim(),
                MiscExemptState2.Trim(),
                MiscExemptState3.Trim(),
                MiscExemptState4.Trim(),
                MiscExemptState5.Trim(),
                MiscExemptState6.Trim(),
                MiscExemptState7.Trim(),
                MiscExemptState8.Trim(),
                MiscExemptState9.Trim(),
                MiscExemptState10.Trim(),
            };
        }

        /// <summary>
        /// Stores the strings unchanged into the ten exempt state properties. Null input blanks
        /// them all, and a non-null array needs at least ten elements.
        /// </summary>
        public void SetMiscellaneousExemptStates(string[] miscellaneousExemptStates)
        {
            if (miscellaneousExemptStates != null)
            {
                MiscExemptState1 = miscellaneousExemptStates[0];
                MiscExemptState2 = miscellaneousExemptStates[1];
                MiscExemptState3 = miscellaneousExemptStates[2];
                MiscExemptState4 = miscellaneousExemptStates[3];
                MiscExemptState5 = miscellaneousExemptStates[4];
                MiscExemptState6 = miscellaneousExemptStates[5];
                MiscExemptState7 = miscellaneousExemptStates[6];
                MiscExemptState8 = miscellaneousExemptStates[7];
                MiscExemptState9 = miscellaneousExemptStates[8];
                MiscExemptState10 = miscellaneousExemptStates[9];
            }
            else
            {
                // The empty string keeps every slot non-null, so the Trim calls in
                // GetMiscellaneousExemptStates succeed.
                MiscExemptState1 = "";
                MiscExemptState2 = "";
                MiscExemptState3 = "";
                MiscExemptState4 = "";
                MiscExemptState5 = "";
                MiscExemptState6 = "";
                MiscExemptState7 = "";
                MiscExemptState8 = "";
                MiscExemptState9 = "";
                MiscExemptState10 = "";
            }
        }


        /// <summary>
        /// Builds a blank, unsaved object. SysID 0 makes ExistsInDatabase false, so the first Save
        /// inserts. Every property and its cached field get the same default, so no column counts
        /// as changed until a caller assigns a property. The other constructors chain here first.
        /// </summary>
        public PersonnelMulti()
        {
            // The chained assignment sets the property and then the field from the same value.
            // Strings get "" and numbers get 0, so the Trim-based getters work on a fresh object.
            _perSeqNum = PerSeqNum = 0;
            _deptSeqNum = DeptSeqNum = 0;
            _earningsState1 = EarningsState1 = "";
            _earningsState2 = EarningsState2 = "";
            _earningsState3 = EarningsState3 = "";
            _earningsState4 = EarningsState4 = "";
            _earningsState5 = EarningsState5 = "";
            _earningsState6 = EarningsState6 = "";
            _earningsState7 = EarningsState7 = "";
            _earningsState8 = EarningsState8 = "";
            _earningsState9 = EarningsState9 = "";
            _earningsState10 = EarningsState10 = "";
            _stateGross1 = StateGross1 = 0;
            _stateGross2 = StateGross2 = 0;
            _stateGross3 = StateGross3 = 0;
            _stateGross4 = StateGross4 = 0;
            _stateGross5 = StateGross5 = 0;
            _stateGross6 = StateGross6 = 0;
            _stateGross7 = StateGross7 = 0;
            _stateGross8 = StateGross8 = 0;
            _stateGross9 = StateGross9 = 0;
            _stateGross10 = StateGross10 = 0;
            _taxState1 = TaxState1 = "";
            _taxState2 = TaxState2 = "";
            _taxState3 = TaxState3 = "";
            _taxState4 = TaxState4 = "";
            _taxState5 = TaxState5 = "";
            _taxState6 = TaxState6 = "";
            _taxState7 = TaxState7 = "";
            _taxState8 = TaxState8 = "";
            _taxState9 = TaxState9 = "";
            _taxState10 = TaxState10 = "";
            _sWHTax1 = SWHTax1 = 0;
            _sWHTax2 = SWHTax2 = 0;
            _sWHTax3 = SWHTax3 = 0;
            _sWHTax4 = SWHTax4 = 0;
            _sWHTax5 = SWHTax5 = 0;
            _sWHTax6 = SWHTax6 = 0;
            _sWHTax7 = SWHTax7 = 0;
            _sWHTax8 = SWHTax8 = 0;
            _sWHTax9 = SWHTax9 = 0;
            _sWHTax10 = SWHTax10 = 0;
            _percSubAct1 = PercSubAct1 = 0;
            _percSubAct2 = PercSubAct2 = 0;
            _percSubAct3 = PercSubAct3 = 0;
            _percSubAct4 = PercSubAct4 = 0;
            _percSubAct5 = PercSubAct5 = 0;
            _percSubAct6 = PercSubAct6 = 0;
            _percSubAct7 = PercSubAct7 = 0;
            _percSubAct8 = PercSubAct8 = 0;
            _percSubAct9 = PercSubAct9 = 0;
            _percSubAct10 = PercSubAct10 = 0;
            _miscExemptState1 = MiscExemptState1 = "";
            _miscExemptState2 = MiscExemptState2 = "";
            _miscExemptState3 = MiscExemptState3 = "";
            _miscExemptState4 = MiscExemptState4 = "";
            _miscExemptState5 = MiscExemptState5 = "";
            _miscExemptState6 = MiscExemptState6 = "";
            _miscExemptState7 = MiscExemptState7 = "";
            _miscExemptState8 = MiscExemptState8 = "";
            _miscExemptState9 = MiscExemptState9 = "";
            _miscExemptState10 = MiscExemptState10 = "";
            _miscNetDeduct1 = MiscNetDeduct1 = 0;
            _miscNetDeduct2 = MiscNetDeduct2 = 0;
            _miscNetDeduct3 = MiscNetDeduct3 = 0;
            _miscNetDeduct4 = MiscNetDeduct4 = 0;
            _miscNetDeduct5 = MiscNetDeduct5 = 0;
            _miscNetDeduct6 = MiscNetDeduct6 = 0;
            _miscNetDeduct7 = MiscNetDeduct7 = 0;
            _miscNetDeduct8 = MiscNetDeduct8 = 0;
            _miscNetDeduct9 = MiscNetDeduct9 = 0;
            _miscNetDeduct10 = MiscNetDeduct10 = 0;
            _deductionNo1 = DeductionNo1 = 0;
            _deductionNo2 = DeductionNo2 = 0;
            _deductionNo3 = DeductionNo3 = 0;
            _deductionNo4 = DeductionNo4 = 0;
            _deductionNo5 = DeductionNo5 = 0;
            _deductionNo6 = DeductionNo6 = 0;
            _deductionNo7 = DeductionNo7 = 0;
            _deductionNo8 = DeductionNo8 = 0;
            _deductionNo9 = DeductionNo9 = 0;
            _deductionNo10 = DeductionNo10 = 0;
            _dLNumber = DLNumber = "";
            _insertedBy = InsertedBy = "";
            // Both timestamps start null, the same state Delete leaves them in after removing a
            // row.
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            // SysID 0 is the "not in the database" marker read by ExistsInDatabase, IsInsert and
            // Save's branch choice.
            _sysID = SysID = 0;
            // Runs after all defaults are set. This constructor passes true, while the copy
            // constructor, the reader constructor and Merge pass false. The reader constructor,
            // and a copy made from a non-null source, therefore call it twice: first with true,
            // then with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both properties and cached fields, so the copy starts with
        /// no pending changes. With the default clearPrimaryKey of true, SysID stays 0 from this(),
        /// and Save inserts the copied values as a new row. Passing false keeps the source's SysID,
        /// so Save targets that same row. Any change made afterwards is detected against the copied
        /// values.
        /// </summary>
        public PersonnelMulti(PersonnelMulti personnelmulti, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the blank object built by this() unchanged.
            if (personnelmulti != null)
            {
                // Reads the source's properties, not its cached fields, and stores them in both
                // places here. An edit the source had not yet saved is therefore treated as
                // already saved. With clearPrimaryKey false, the copy's Save would not write it.
                PerSeqNum = _perSeqNum = personnelmulti.PerSeqNum;
                DeptSeqNum = _deptSeqNum = personnelmulti.DeptSeqNum;
                EarningsState1 = _earningsState1 = personnelmulti.EarningsState1;
                EarningsState2 = _earningsState2 = personnelmulti.EarningsState2;
                EarningsState3 = _earningsState3 = personnelmulti.EarningsState3;
                EarningsState4 = _earningsState4 = personnelmulti.EarningsState4;
                EarningsState5 = _earningsState5 = personnelmulti.EarningsState5;
                EarningsState6 = _earningsState6 = personnelmulti.EarningsState6;
                EarningsState7 = _earningsState7 = personnelmulti.EarningsState7;
                EarningsState8 = _earningsState8 = personnelmulti.EarningsState8;
                EarningsState9 = _earningsState9 = personnelmulti.EarningsState9;
                EarningsState10 = _earningsState10 = personnelmulti.EarningsState10;
                StateGross1 = _stateGross1 = personnelmulti.StateGross1;
                StateGross2 = _stateGross2 = personnelmulti.StateGross2;
                StateGross3 = _stateGross3 = personnelmulti.StateGross3;
                StateGross4 = _stateGross4 = personnelmulti.StateGross4;
                StateGross5 = _stateGross5 = personnelmulti.StateGross5;
                StateGross6 = _stateGross6 = personnelmulti.StateGross6;
                StateGross7 = _stateGross7 = personnelmulti.StateGross7;
                StateGross8 = _stateGross8 = personnelmulti.StateGross8;
                StateGross9 = _stateGross9 = personnelmulti.StateGross9;
                StateGross10 = _stateGross10 = personnelmulti.StateGross10;
                TaxState1 = _taxState1 = personnelmulti.TaxState1;
                TaxState2 = _taxState2 = personnelmulti.TaxState2;
                TaxState3 = _taxState3 = personnelmulti.TaxState3;
                TaxState4 = _taxState4 = personnelmulti.TaxState4;
                TaxState5 = _taxState5 = personnelmulti.TaxState5;
                TaxState6 = _taxState6 = personnelmulti.TaxState6;
                TaxState7 = _taxState7 = personnelmulti.TaxState7;
                TaxState8 = _taxState8 = personnelmulti.TaxState8;
                TaxState9 = _taxState9 = personnelmulti.TaxState9;
                TaxState10 = _taxState10 = personnelmulti.TaxState10;
                SWHTax1 = _sWHTax1 = personnelmulti.SWHTax1;
                SWHTax2 = _sWHTax2 = personnelmulti.SWHTax2;
                SWHTax3 = _sWHTax3 = personnelmulti.SWHTax3;
                SWHTax4 = _sWHTax4 = personnelmulti.SWHTax4;
                SWHTax5 = _sWHTax5 = personnelmulti.SWHTax5;
                SWHTax6 = _sWHTax6 = personnelmulti.SWHTax6;
                SWHTax7 = _sWHTax7 = personnelmulti.SWHTax7;
                SWHTax8 = _sWHTax8 = personnelmulti.SWHTax8;
                SWHTax9 = _sWHTax9 = personnelmulti.SWHTax9;
                SWHTax10 = _sWHTax10 = personnelmulti.SWHTax10;
                PercSubAct1 = _percSubAct1 = personnelmulti.PercSubAct1;
                PercSubAct2 = _percSubAct2 = personnelmulti.PercSubAct2;
                PercSubAct3 = _percSubAct3 = personnelmulti.PercSubAct3;
                PercSubAct4 = _percSubAct4 = personnelmulti.PercSubAct4;
                PercSubAct5 = _percSubAct5 = personnelmulti.PercSubAct5;
                PercSubAct6 = _percSubAct6 = personnelmulti.PercSubAct6;
                PercSubAct7 = _percSubAct7 = personnelmulti.PercSubAct7;
                PercSubAct8 = _percSubAct8 = personnelmulti.PercSubAct8;
                PercSubAct9 = _percSubAct9 = personnelmulti.PercSubAct9;
                PercSubAct10 = _percSubAct10 = personnelmulti.PercSubAct10;
                MiscExemptState1 = _miscExemptState1 = personnelmulti.MiscExemptState1;
                MiscExemptState2 = _miscExemptState2 = personnelmulti.MiscExemptState2;
                MiscExemptState3 = _miscExemptState3 = personnelmulti.MiscExemptState3;
                MiscExemptState4 = _miscExemptState4 = personnelmulti.MiscExemptState4;
                MiscExemptState5 = _miscExemptState5 = personnelmulti.MiscExemptState5;
                MiscExemptState6 = _miscExemptState6 = personnelmulti.MiscExemptState6;
                MiscExemptState7 = _miscExemptState7 = personnelmulti.MiscExemptState7;
                MiscExemptState8 = _miscExemptState8 = personnelmulti.MiscExemptState8;
                MiscExemptState9 = _miscExemptState9 = personnelmulti.MiscExemptState9;
                MiscExemptState10 = _miscExemptState10 = personnelmulti.MiscExemptState10;
                MiscNetDeduct1 = _miscNetDeduct1 = personnelmulti.MiscNetDeduct1;
                MiscNetDeduct2 = _miscNetDeduct2 = personnelmulti.MiscNetDeduct2;
                MiscNetDeduct3 = _miscNetDeduct3 = personnelmulti.MiscNetDeduct3;
                MiscNetDeduct4 = _miscNetDeduct4 = personnelmulti.MiscNetDeduct4;
                MiscNetDeduct5 = _miscNetDeduct5 = personnelmulti.MiscNetDeduct5;
                MiscNetDeduct6 = _miscNetDeduct6 = personnelmulti.MiscNetDeduct6;
                MiscNetDeduct7 = _miscNetDeduct7 = personnelmulti.MiscNetDeduct7;
                MiscNetDeduct8 = _miscNetDeduct8 = personnelmulti.MiscNetDeduct8;
                MiscNetDeduct9 = _miscNetDeduct9 = personnelmulti.MiscNetDeduct9;
                MiscNetDeduct10 = _miscNetDeduct10 = personnelmulti.MiscNetDeduct10;
                DeductionNo1 = _deductionNo1 = personnelmulti.DeductionNo1;
                DeductionNo2 = _deductionNo2 = personnelmulti.DeductionNo2;
                DeductionNo3 = _deductionNo3 = personnelmulti.DeductionNo3;
                DeductionNo4 = _deductionNo4 = personnelmulti.DeductionNo4;
                DeductionNo5 = _deductionNo5 = personnelmulti.DeductionNo5;
                DeductionNo6 = _deductionNo6 = personnelmulti.DeductionNo6;
                DeductionNo7 = _deductionNo7 = personnelmulti.DeductionNo7;
                DeductionNo8 = _deductionNo8 = personnelmulti.DeductionNo8;
                DeductionNo9 = _deductionNo9 = personnelmulti.DeductionNo9;
                DeductionNo10 = _deductionNo10 = personnelmulti.DeductionNo10;
                DLNumber = _dLNumber = personnelmulti.DLNumber;
                InsertedBy = _insertedBy = personnelmulti.InsertedBy;
                InsertedDateTime = _insertedDateTime = personnelmulti.InsertedDateTime;
                LastChangedBy = _lastChangedBy = personnelmulti.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = personnelmulti.LastChangedDateTime;
                // When the key is kept, the copy and its source compare equal under Equals and
                // share a hash code, because both depend on SysID alone.
                if (!clearPrimaryKey) SysID = _sysID = personnelmulti.SysID;
                // Called only for a non-null source, after every value is in place.
                AddOnInit(false);
            }
        
        }
        /// <summary>
        /// Builds an instance from the reader's current row. The caller must already have called
        /// Read and got true, and the reader's columns must follow BASE_QUERY's order.
        /// </summary>
        internal PersonnelMulti(SqlDataReader rs) : this()
        {
            // this() has already set defaults, and Init overwrites every property and cached field
            // with the row's values.
            Init(rs);
            // Runs a second time, with false, once the row is loaded. this() already ran it with
            // true on the defaults.
            AddOnInit(false);
        }

        /// <summary>
        /// This method will initialize this object using the current row 
        /// of the given SqlDataReader. It assumes that the SqlDataReader 
        /// has a the fields: #PerSeqNum#, #DeptSeqNum#, #EarningsState1#, #EarningsState2#, #EarningsState3#, #EarningsState4#, #EarningsState5#, #EarningsState6#, #EarningsState7#, #EarningsState8#, #EarningsState9#, #EarningsState10#, #StateGross1#, #StateGross2#, #StateGross3#, #StateGross4#, #StateGross5#, #StateGross6#, #StateGross7#, #StateGross8#, #StateGross9#, #StateGross10#, #TaxState1#, #TaxState2#, #TaxState3#, #TaxState4#, #TaxState5#, #TaxState6#, #TaxState7#, #TaxState8#, #TaxState9#, #TaxState10#, #SWHTax1#, #SWHTax2#, #SWHTax3#, #SWHTax4#, #SWHTax5#, #SWHTax6#, #SWHTax7#, #SWHTax8#, #SWHTax9#, #SWHTax10#, #PercSubAct1#, #PercSubAct2#, #PercSubAct3#, #PercSubAct4#, #PercSubAct5#, #PercSubAct6#, #PercSubAct7#, #PercSubAct8#, #PercSubAct9#, #PercSubAct10#, #MiscExemptState1#, #MiscExemptState2#, #MiscExemptState3#, #MiscExemptState4#, #MiscExemptState5#, #MiscExemptState6#, #MiscExemptState7#, #MiscExemptState8#, #MiscExemptState9#, #MiscExemptState10#, #MiscNetDeduct1#, #MiscNetDeduct2#, #MiscNetDeduct3#, #MiscNetDeduct4#, #MiscNetDeduct5#, #MiscNetDeduct6#, #MiscNetDeduct7#, #MiscNetDeduct8#, #MiscNetDeduct9#, #MiscNetDeduct10#, #DeductionNo1#, #DeductionNo2#, #DeductionNo3#, #DeductionNo4#, #DeductionNo5#, #DeductionNo6#, #DeductionNo7#, #DeductionNo8#, #DeductionNo9#, #DeductionNo10#, #DLNumber#, #InsertedBy#, #InsertedDateTime#, #LastChangedBy#, #LastChangedDateTime#, #SysID#.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Reads by fixed ordinals 0 to 87, which must match the column order in BASE_QUERY.
            // Adding, removing or reordering a column there without updating these indexes would
            // shift every later read onto the wrong column or type. Each line sets the property
            // and the cached field together, so a freshly loaded object has no pending changes.
            PerSeqNum = _perSeqNum = rs.GetInt32(0); // PerSeqNum
            DeptSeqNum = _deptSeqNum = rs.GetInt32(1); // DeptSeqNum
            // String columns go through Utilities.EvalStringIgnoreTab after GetString. The
            // property and the cached field receive the same processed value, so unchanged text
            // never looks modified. GetString throws if the column holds NULL.
            EarningsState1 = _earningsState1 = Utilities.EvalStringIgnoreTab(rs.GetString(2)); // EarningsState1
            EarningsState2 = _earningsState2 = Utilities.EvalStringIgnoreTab(rs.GetString(3)); // EarningsState2
            EarningsState3 = _earningsState3 = Utilities.EvalStringIgnoreTab(rs.GetString(4)); // EarningsState3
            EarningsState4 = _earningsState4 = Utilities.EvalStringIgnoreTab(rs.GetString(5)); // EarningsState4
            EarningsState5 = _earningsState5 = Utilities.EvalStringIgnoreTab(rs.GetString(6)); // EarningsState5
            EarningsState6 = _earningsState6 = Utilities.EvalStringIgnoreTab(rs.GetString(7)); // EarningsState6
            EarningsState7 = _earningsState7 = Utilities.EvalStringIgnoreTab(rs.GetString(8)); // EarningsState7
            EarningsState8 = _earningsState8 = Utilities.EvalStringIgnoreTab(rs.GetString(9)); // EarningsState8
            EarningsState9 = _earningsState9 = Utilities.EvalStringIgnoreTab(rs.GetString(10)); // EarningsState9
            EarningsState10 = _earningsState10 = Utilities.EvalStringIgnoreTab(rs.GetString(11)); // EarningsState10
            // GetDouble, GetByte and GetInt32 require a non-NULL value of the matching SQL type. A
            // mismatch throws, and the callers catch and log it: Get returns null and Refresh
            // returns false.
            StateGross1 = _stateGross1 = rs.GetDouble(12); // StateGross1
            StateGross2 = _stateGross2 = rs.GetDouble(13); // StateGross2
            StateGross3 = _stateGross3 = rs.GetDouble(14); // StateGross3
            StateGross4 = _stateGross4 = rs.GetDouble(15); // StateGross4
            StateGross5 = _stateGross5 = rs.GetDouble(16); // StateGross5
            StateGross6 = _stateGross6 = rs.GetDouble(17); // StateGross6
            StateGross7 = _stateGross7 = rs.GetDouble(18); // StateGross7
            StateGross8 = _stateGross8 = rs.GetDouble(19); // StateGross8
            StateGross9 = _stateGross9 = rs.GetDouble(20); // StateGross9
            StateGross10 = _stateGross10 = rs.GetDouble(21); // StateGross10
            TaxState1 = _taxState1 = Utilities.EvalStringIgnoreTab(rs.GetString(22)); // TaxState1
            TaxState2 = _taxState2 = Utilities.EvalStringIgnoreTab(rs.GetString(23)); // TaxState2
            TaxState3 = _taxState3 = Utilities.EvalStringIgnoreTab(rs.GetString(24)); // TaxState3
            TaxState4 = _taxState4 = Utilities.EvalStringIgnoreTab(rs.GetString(25)); // TaxState4
            TaxState5 = _taxState5 = Utilities.EvalStringIgnoreTab(rs.GetString(26)); // TaxState5
            TaxState6 = _taxState6 = Utilities.EvalStringIgnoreTab(rs.GetString(27)); // TaxState6
            TaxState7 = _taxState7 = Utilities.EvalStringIgnoreTab(rs.GetString(28)); // TaxState7
            TaxState8 = _taxState8 = Utilities.EvalStringIgnoreTab(rs.GetString(29)); // TaxState8
            TaxState9 = _taxState9 = Utilities.EvalStringIgnoreTab(rs.GetString(30)); // TaxState9
            TaxState10 = _taxState10 = Utilities.EvalStringIgnoreTab(rs.GetString(31)); // TaxState10
            SWHTax1 = _sWHTax1 = rs.GetDouble(32); // SWHTax1
            SWHTax2 = _sWHTax2 = rs.GetDouble(33); // SWHTax2
            SWHTax3 = _sWHTax3 = rs.GetDouble(34); // SWHTax3
            SWHTax4 = _sWHTax4 = rs.GetDouble(35); // SWHTax4
            SWHTax5 = _sWHTax5 = rs.GetDouble(36); // SWHTax5
            SWHTax6 = _sWHTax6 = rs.GetDouble(37); // SWHTax6
            SWHTax7 = _sWHTax7 = rs.GetDouble(38); // SWHTax7
            SWHTax8 = _sWHTax8 = rs.GetDouble(39); // SWHTax8
            SWHTax9 = _sWHTax9 = rs.GetDouble(40); // SWHTax9
            SWHTax10 = _sWHTax10 = rs.GetDouble(41); // SWHTax10
            // GetByte requires these columns to be tinyint in the table, just as GetDouble above
            // expects float.
            PercSubAct1 = _percSubAct1 = rs.GetByte(42); // PercSubAct1
            PercSubAct2 = _percSubAct2 = rs.GetByte(43); // PercSubAct2
            PercSubAct3 = _percSubAct3 = rs.GetByte(44); // PercSubAct3
            PercSubAct4 = _percSubAct4 = rs.GetByte(45); // PercSubAct4
            PercSubAct5 = _percSubAct5 = rs.GetByte(46); // PercSubAct5
            PercSubAct6 = _percSubAct6 = rs.GetByte(47); // PercSubAct6
            PercSubAct7 = _percSubAct7 = rs.GetByte(48); // PercSubAct7
            PercSubAct8 = _percSubAct8 = rs.GetByte(49); // PercSubAct8
            PercSubAct9 = _percSubAct9 = rs.GetByte(50); // PercSubAct9
            PercSubAct10 = _percSubAct10 = rs.GetByte(51); // PercSubAct10
            MiscExemptState1 = _miscExemptState1 = Utilities.EvalStringIgnoreTab(rs.GetString(52)); // MiscExemptState1
            MiscExemptState2 = _miscExemptState2 = Utilities.EvalStringIgnoreTab(rs.GetString(53)); // MiscExemptState2
            MiscExemptState3 = _miscExemptState3 = Utilities.EvalStringIgnoreTab(rs.GetString(54)); // MiscExemptState3
            MiscExemptState4 = _miscExemptState4 = Utilities.EvalStringIgnoreTab(rs.GetString(55)); // MiscExemptState4
            MiscExemptState5 = _miscExemptState5 = Utilities.EvalStringIgnoreTab(rs.GetString(56)); // MiscExemptState5
            MiscExemptState6 = _miscExemptState6 = Utilities.EvalStringIgnoreTab(rs.GetString(57)); // MiscExemptState6
            MiscExemptState7 = _miscExemptState7 = Utilities.EvalStringIgnoreTab(rs.GetString(58)); // MiscExemptState7
            MiscExemptState8 = _miscExemptState8 = Utilities.EvalStringIgnoreTab(rs.GetString(59)); // MiscExemptState8
            MiscExemptState9 = _miscExemptState9 = Utilities.EvalStringIgnoreTab(rs.GetString(60)); // MiscExemptState9
            MiscExemptState10 = _miscExemptState10 = Utilities.EvalStringIgnoreTab(rs.GetString(61)); // MiscExemptState10
            MiscNetDeduct1 = _miscNetDeduct1 = rs.GetByte(62); // MiscNetDeduct1
            MiscNetDeduct2 = _miscNetDeduct2 = rs.GetByte(63); // MiscNetDeduct2
            MiscNetDeduct3 = _miscNetDeduct3 = rs.GetByte(64); // MiscNetDeduct3
            MiscNetDeduct4 = _miscNetDeduct4 = rs.GetByte(65); // MiscNetDeduct4
            MiscNetDeduct5 = _miscNetDeduct5 = rs.GetByte(66); // MiscNetDeduct5
            MiscNetDeduct6 = _miscNetDeduct6 = rs.GetByte(67); // MiscNetDeduct6
            MiscNetDeduct7 = _miscNetDeduct7 = rs.GetByte(68); // MiscNetDeduct7
            MiscNetDeduct8 = _miscNetDeduct8 = rs.GetByte(69); // MiscNetDeduct8
            MiscNetDeduct9 = _miscNetDeduct9 = rs.GetByte(70); // MiscNetDeduct9
            MiscNetDeduct10 = _miscNetDeduct10 = rs.GetByte(71); // MiscNetDeduct10
            DeductionNo1 = _deductionNo1 = rs.GetInt32(72); // DeductionNo1
            DeductionNo2 = _deductionNo2 = rs.GetInt32(73); // DeductionNo2
            DeductionNo3 = _deductionNo3 = rs.GetInt32(74); // DeductionNo3
            DeductionNo4 = _deductionNo4 = rs.GetInt32(75); // DeductionNo4
            DeductionNo5 = _deductionNo5 = rs.GetInt32(76); // DeductionNo5
            DeductionNo6 = _deductionNo6 = rs.GetInt32(77); // DeductionNo6
            DeductionNo7 = _deductionNo7 = rs.GetInt32(78); // DeductionNo7
            DeductionNo8 = _deductionNo8 = rs.GetInt32(79); // DeductionNo8
            DeductionNo9 = _deductionNo9 = rs.GetInt32(80); // DeductionNo9
            DeductionNo10 = _deductionNo10 = rs.GetInt32(81); // DeductionNo10
            // DLNumber at ordinal 82 is the last column Save can write. Ordinals 83 to 87 receive
            // values only from the database.
            DLNumber = _dLNumber = Utilities.EvalStringIgnoreTab(rs.GetString(82)); // DLNumber
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(83)); // InsertedBy
            // The two timestamps are the only columns read through SqlHelper.GetNullableDate,
            // which returns a Nullable<DateTime>. All other columns go through typed getters.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 84); // InsertedDateTime
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(85)); // LastChangedBy
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 86); // LastChangedDateTime
            // Loading SysID also sets _sysID. After the Refresh that follows an insert, the cached
            // key finally matches the property.
            SysID = _sysID = rs.GetInt32(87); // SysID
        } // init

        /// <summary>
        /// Copies every value except SysID from another instance into this object's properties
        /// only. Cached fields keep what this object last loaded, so the next Save writes exactly
        /// the columns whose merged value differs from that state, against this object's own row.
        /// Audit values are copied too, but Save never writes them. Because LastChangedDateTime is
        /// copied, the next UPDATE's concurrency check uses the other object's timestamp.
        /// </summary>
        public void Merge(PersonnelMulti personnelmulti)
        {
            // A null argument changes nothing here but still reaches AddOnInit below.
            if (personnelmulti != null)
            {
                // PerSeqNum and DeptSeqNum are merged like any other value, so a merge can change
                // this row's PerSeqNum and DeptSeqNum on the next Save.
                PerSeqNum = personnelmulti.PerSeqNum;
                DeptSeqNum = personnelmulti.DeptSeqNum;
                EarningsState1 = personnelmulti.EarningsState1;
                EarningsState2 = personnelmulti.EarningsState2;
                EarningsState3 = personnelmulti.EarningsState3;
                EarningsState4 = personnelmulti.EarningsState4;
                EarningsState5 = personnelmulti.EarningsState5;
                EarningsState6 = personnelmulti.EarningsState6;
                EarningsState7 = personnelmulti.EarningsState7;
                EarningsState8 = personnelmulti.EarningsState8;
                EarningsState9 = personnelmulti.EarningsState9;
                EarningsState10 = personnelmulti.EarningsState10;
                StateGross1 = personnelmulti.StateGross1;
                StateGross2 = personnelmulti.StateGross2;
                StateGross3 = personnelmulti.StateGross3;
                StateGross4 = personnelmulti.StateGross4;
                StateGross5 = personnelmulti.StateGross5;
                StateGross6 = personnelmulti.StateGross6;
                StateGross7 = personnelmulti.StateGross7;
                StateGross8 = personnelmulti.StateGross8;
                StateGross9 = personnelmulti.StateGross9;
                StateGross10 = personnelmulti.StateGross10;
                TaxState1 = personnelmulti.TaxState1;
                TaxState2 = personnelmulti.TaxState2;
                TaxState3 = personnelmulti.TaxState3;
                TaxState4 = personnelmulti.TaxState4;
                TaxState5 = personnelmulti.TaxState5;
                TaxState6 = personnelmulti.TaxState6;
                TaxState7 = personnelmulti.TaxState7;
                TaxState8 = personnelmulti.TaxState8;
                TaxState9 = personnelmulti.TaxState9;
                TaxState10 = personnelmulti.TaxState10;
                SWHTax1 = personnelmulti.SWHTax1;
                SWHTax2 = personnelmulti.SWHTax2;
                SWHTax3 = personnelmulti.SWHTax3;
                SWHTax4 = personnelmulti.SWHTax4;
                SWHTax5 = personnelmulti.SWHTax5;
                SWHTax6 = personnelmulti.SWHTax6;
                SWHTax7 = personnelmulti.SWHTax7;
                SWHTax8 = personnelmulti.SWHTax8;
                SWHTax9 = personnelmulti.SWHTax9;
                SWHTax10 = personnelmulti.SWHTax10;
                PercSubAct1 = personnelmulti.PercSubAct1;
                PercSubAct2 = personnelmulti.PercSubAct2;
                PercSubAct3 = personnelmulti.PercSubAct3;
                PercSubAct4 = personnelmulti.PercSubAct4;
                PercSubAct5 = personnelmulti.PercSubAct5;
                PercSubAct6 = personnelmulti.PercSubAct6;
                PercSubAct7 = personnelmulti.PercSubAct7;
                PercSubAct8 = personnelmulti.PercSubAct8;
                PercSubAct9 = personnelmulti.PercSubAct9;
                PercSubAct10 = personnelmulti.PercSubAct10;
                MiscExemptState1 = personnelmulti.MiscExemptState1;
                MiscExemptState2 = personnelmulti.MiscExemptState2;
                MiscExemptState3 = personnelmulti.MiscExemptState3;
                MiscExemptState4 = personnelmulti.MiscExemptState4;
                MiscExemptState5 = personnelmulti.MiscExemptState5;
                MiscExemptState6 = personnelmulti.MiscExemptState6;
                MiscExemptState7 = personnelmulti.MiscExemptState7;
                MiscExemptState8 = personnelmulti.MiscExemptState8;
                MiscExemptState9 = personnelmulti.MiscExemptState9;
                MiscExemptState10 = personnelmulti.MiscExemptState10;
                MiscNetDeduct1 = personnelmulti.MiscNetDeduct1;
                MiscNetDeduct2 = personnelmulti.MiscNetDeduct2;
                MiscNetDeduct3 = personnelmulti.MiscNetDeduct3;
                MiscNetDeduct4 = personnelmulti.MiscNetDeduct4;
                MiscNetDeduct5 = personnelmulti.MiscNetDeduct5;
                MiscNetDeduct6 = personnelmulti.MiscNetDeduct6;
                MiscNetDeduct7 = personnelmulti.MiscNetDeduct7;
                MiscNetDeduct8 = personnelmulti.MiscNetDeduct8;
                MiscNetDeduct9 = personnelmulti.MiscNetDeduct9;
                MiscNetDeduct10 = personnelmulti.MiscNetDeduct10;
                DeductionNo1 = personnelmulti.DeductionNo1;
                DeductionNo2 = personnelmulti.DeductionNo2;
                DeductionNo3 = personnelmulti.DeductionNo3;
                DeductionNo4 = personnelmulti.DeductionNo4;
                DeductionNo5 = personnelmulti.DeductionNo5;
                DeductionNo6 = personnelmulti.DeductionNo6;
                DeductionNo7 = personnelmulti.DeductionNo7;
                DeductionNo8 = personnelmulti.DeductionNo8;
                DeductionNo9 = personnelmulti.DeductionNo9;
                DeductionNo10 = personnelmulti.DeductionNo10;
                DLNumber = personnelmulti.DLNumber;
                InsertedBy = personnelmulti.InsertedBy;
                InsertedDateTime = personnelmulti.InsertedDateTime;
                LastChangedBy = personnelmulti.LastChangedBy;
                // LastChangedDateTime is the property Save places in its WHERE clause. After a
                // merge, the UPDATE matches only if the stored row still carries the other
                // object's timestamp.
                LastChangedDateTime = personnelmulti.LastChangedDateTime;
            }
            // Sits outside the null check, so it runs with false even when nothing was merged.
            AddOnInit(false);
        }
		
        /// <summary>Wraps field PersonnelMulti.PerSeqNum.</summary>
        public int PerSeqNum
        {
            // An auto-property holding the current, possibly unsaved value. The _perSeqNum field
            // is separate storage, and the setter does not write it. Assigning here alone is what
            // creates a pending change for Save.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeptSeqNum.</summary>
        public int DeptSeqNum
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState1.</summary>
        public string EarningsState1
        {
            // The setter accepts null and any length. Length matters when Save sends the value as
            // Char of size 5, and null matters to GetEarningsStates, which calls Trim.
            get;
            set;
        }

        /// <summary>Wraps field PersonnelMulti.EarningsState2.</summary>
        public string EarningsState2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState3.</summary>
        public string EarningsState3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState4.</summary>
        public string EarningsState4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState5.</summary>
        public string EarningsState5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState6.</summary>
        public string EarningsState6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState7.</summary>
        public string EarningsState7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState8.</summary>
        public string EarningsState8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState9.</summary>
        public string EarningsState9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.EarningsState10.</summary>
        public string EarningsState10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross1.</summary>
        public double StateGross1
        {
            // A plain double with no range check. Negative or fractional values pass to Save
            // unchanged.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross2.</summary>
        public double StateGross2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross3.</summary>
        public double StateGross3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross4.</summary>
        public double StateGross4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross5.</summary>
        public double StateGross5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross6.</summary>
        public double StateGross6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross7.</summary>
        public double StateGross7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross8.</summary>
        public double StateGross8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross9.</summary>
        public double StateGross9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.StateGross10.</summary>
        public double StateGross10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState1.</summary>
        public string TaxState1
        {
            // Follows the same storage rule as the earnings states: kept untrimmed here and
            // trimmed only by GetTaxStates.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState2.</summary>
        public string TaxState2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState3.</summary>
        public string TaxState3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState4.</summary>
        public string TaxState4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState5.</summary>
        public string TaxState5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState6.</summary>
        public string TaxState6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState7.</summary>
        public string TaxState7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState8.</summary>
        public string TaxState8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState9.</summary>
        public string TaxState9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.TaxState10.</summary>
        public string TaxState10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax1.</summary>
        public double SWHTax1
        {
            // Withheld tax for slot 1. Like the grosses, Save compares it by exact equality.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax2.</summary>
        public double SWHTax2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax3.</summary>
        public double SWHTax3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax4.</summary>
        public double SWHTax4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax5.</summary>
        public double SWHTax5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax6.</summary>
        public double SWHTax6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax7.</summary>
        public double SWHTax7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax8.</summary>
        public double SWHTax8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax9.</summary>
        public double SWHTax9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.SWHTax10.</summary>
        public double SWHTax10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct1.</summary>
        public byte PercSubAct1
        {
            // The byte type itself limits the range to 0 through 255. No further check is made
            // here.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct2.</summary>
        public byte PercSubAct2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct3.</summary>
        public byte PercSubAct3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct4.</summary>
        public byte PercSubAct4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct5.</summary>
        public byte PercSubAct5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct6.</summary>
        public byte PercSubAct6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct7.</summary>
        public byte PercSubAct7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct8.</summary>
        public byte PercSubAct8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct9.</summary>
        public byte PercSubAct9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.PercSubAct10.</summary>
        public byte PercSubAct10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState1.</summary>
        public string MiscExemptState1
        {
            // Sent as Char of size 20 when saved, and trimmed only by
            // GetMiscellaneousExemptStates.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState2.</summary>
        public string MiscExemptState2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState3.</summary>
        public string MiscExemptState3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState4.</summary>
        public string MiscExemptState4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState5.</summary>
        public string MiscExemptState5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState6.</summary>
        public string MiscExemptState6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState7.</summary>
        public string MiscExemptState7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState8.</summary>
        public string MiscExemptState8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState9.</summary>
        public string MiscExemptState9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscExemptState10.</summary>
        public string MiscExemptState10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct1.</summary>
        public byte MiscNetDeduct1
        {
            // A byte property. Besides direct assignment, SetMiscellaneousNetDeduction, Merge and
            // the constructors write it.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct2.</summary>
        public byte MiscNetDeduct2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct3.</summary>
        public byte MiscNetDeduct3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct4.</summary>
        public byte MiscNetDeduct4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct5.</summary>
        public byte MiscNetDeduct5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct6.</summary>
        public byte MiscNetDeduct6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct7.</summary>
        public byte MiscNetDeduct7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct8.</summary>
        public byte MiscNetDeduct8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct9.</summary>
        public byte MiscNetDeduct9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct10.</summary>
        public byte MiscNetDeduct10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo1.</summary>
        public int DeductionNo1
        {
            // An int slot. Zero is both the new-object default and the value
            // SetDeductionSeqNums(null) writes.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo2.</summary>
        public int DeductionNo2
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo3.</summary>
        public int DeductionNo3
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo4.</summary>
        public int DeductionNo4
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo5.</summary>
        public int DeductionNo5
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo6.</summary>
        public int DeductionNo6
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo7.</summary>
        public int DeductionNo7
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo8.</summary>
        public int DeductionNo8
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo9.</summary>
        public int DeductionNo9
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DeductionNo10.</summary>
        public int DeductionNo10
        {
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.DLNumber.</summary>
        public string DLNumber
        {
            // The last property Save writes. A change here alone is enough to produce an UPDATE.
            get;
            set;
        }
        /// <summary>Wraps field PersonnelMulti.InsertedBy.</summary>
        public string InsertedBy
        {
            // The setter is internal, so only code in this assembly can change it. Save never
            // includes it in an INSERT or UPDATE, so an edited value is not written by this class.
            get;
            internal set;
        }
        /// <summary>Wraps field PersonnelMulti.InsertedDateTime.</summary>
        public Nullable<DateTime> InsertedDateTime
        {
            // Internal setter. A successful Delete sets both this property and its cached field to
            // null.
            get;
            internal set;
        }
        /// <summary>Wraps field PersonnelMulti.LastChangedBy.</summary>
        public string LastChangedBy
        {
            // Internal setter. Read from ordinal 85, and never part of the INSERT or UPDATE built
            // here.
            get;
            internal set;
        }
        /// <summary>Wraps field PersonnelMulti.LastChangedDateTime.</summary>
        public Nullable<DateTime> LastChangedDateTime
        {
            // Internal setter. Save's UPDATE puts this property, not the cached field, into its
            // WHERE clause. Changing it, for example through Merge, changes which stored timestamp
            // the update must match.
            get;
            internal set;
        }
        /// <summary>Wraps field PersonnelMulti.SysID.</summary>
        public int SysID
        {
            // Internal setter. Save assigns it from the insert's identity and Delete resets it to
            // 0. Equals, GetHashCode, ExistsInDatabase and the WHERE clauses of update, Refresh
            // and Delete all key on it.
            get;
            internal set;
        }
        #region IManagedServerModel Members

        public override bool ExistsInDatabase
        {
            // Treats any non-zero SysID as a saved row, without checking the database. A
            // successful Delete sets SysID to 0, so this turns false again.
            get { return SysID != 0; }
        }

        public override bool IsInsert
        {
            // Always the opposite of ExistsInDatabase, so the choice between INSERT and UPDATE
            // depends on SysID alone.
            get { return !ExistsInDatabase; }
        }
		
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // SysID 42 gives "42". Every unsaved instance reports "0", so this text does not
                // tell new objects apart.
                return SysID.ToString();
            }
        } // DefaultFriendlyIdentity

        public override string DefaultFriendlyName
        {
            get
            {
                // Returns the TABLE constant, "PersonnelMulti", for every instance.
                return PersonnelMulti.TABLE;
            }
        } // DefaultFriendlyName
             
        /// <summary>
        /// Runs PreSave, then validation unless skipped, then the SQL, then PostSave. It chooses
        /// UPDATE when SysID is non-zero and INSERT otherwise. A validation error stops before any
        /// SQL and before PostSave. Exceptions are logged and recorded in the returned list under
        /// "Save" rather than thrown, so callers must inspect the result.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it, which is why the catch block may have to build
            // one itself.
            OperationResponseList result = null;
            IDataValidator validator = null;

            try
            {
                // One command serves the whole save. Its text and parameters are built up step by
                // step, and it is disposed when the block exits, whether or not the statement ran.
                using (var Command = Database.DbLogon.SqlCommand)
                {
                    // Insert vs. Update
                    if (ExistsInDatabase)
                    {
                        // Records the operation as Update and carries the skipValidation flag and
                        // this instance.
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Runs before validation and before the changed-column scan, so any
                        // property change made during it is seen by both.
                        PreSave(result, skipValidation);

                        // don't do validation if we are skipping
                        if (!skipValidation)
                        {
                            // perform some basic validation
                            validator = GetDataValidator();
                            // The IsError test that follows reads this same response after the
                            // validation outcome has been attached to it.
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // we've passed defensive conditions, proceed to write the statement
                        if (!result.IsError)
                        {
                            // an indicator as to whether or not we should proceed with the
                            // query
                            bool first = true;

                            // an indicator as to whether or not we ever changed anything about 
                            // the statement..in other words if we never have to change the query
                            // then we shouldn't execute it
                            bool actuallyChangedSomething = false;

                            // The SET list starts empty. first tracks whether a comma is needed,
                            // and actuallyChangedSomething tracks whether any column was appended,
                            // so an object with no edits never runs an UPDATE with an empty SET.
                            Command.CommandText = "UPDATE [dbo].[PersonnelMulti] SET ";

                            // Each block compares a property with its cached field and, only on a
                            // difference, appends "[Column]=@Column" and adds the matching
                            // parameter. For example, if only DeptSeqNum and TaxState3 changed,
                            // the text becomes "UPDATE [dbo].[PersonnelMulti] SET
                            // [DeptSeqNum]=@DeptSeqNum,[TaxState3]=@TaxState3" followed by the
                            // WHERE clause, and exactly two value parameters are added.
                            if (PerSeqNum != _perSeqNum)
                            {
                                // The comma is placed before each column rather than after it, so
                                // the list never ends with a trailing comma, whichever block fires
                                // last.
                                Command.CommandText += ((first == true) ? "" : ",") + "[PerSeqNum]=@PerSeqNum";

                                // Integer and floating-point values use the plain AddWithValue
                                // overload. Only the text columns pass an explicit SqlDbType and
                                // size.
                                SqlHelper.AddWithValue(Command, "@PerSeqNum", PerSeqNum);
                                
                                // Set in every block, so one changed column anywhere is enough for
                                // the statement to be sent.
                                actuallyChangedSomething = true;
                                
                                // After the first appended column, every later one gets a leading
                                // comma.
                                first = false;
                            }
                            if (DeptSeqNum != _deptSeqNum)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeptSeqNum]=@DeptSeqNum";

                                SqlHelper.AddWithValue(Command, "@DeptSeqNum", DeptSeqNum);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // C# string != is an ordinal value comparison, so case or whitespace
                            // differences count as changes. For example, "ny" against a cached
                            // "NY" is written.
                            if (EarningsState1 != _earningsState1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState1]=@EarningsState1";

                                // Text goes through EvalSqlString with the arguments false and
                                // true, then is sent as SqlDbType.Char with size 5 for the
                                // earnings states.
                                SqlHelper.AddWithValue(Command, "@EarningsState1", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState1));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState2 != _earningsState2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState2]=@EarningsState2";

                                SqlHelper.AddWithValue(Command, "@EarningsState2", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState2));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState3 != _earningsState3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState3]=@EarningsState3";

                                SqlHelper.AddWithValue(Command, "@EarningsState3", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState3));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState4 != _earningsState4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState4]=@EarningsState4";

                                SqlHelper.AddWithValue(Command, "@EarningsState4", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState4));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState5 != _earningsState5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState5]=@EarningsState5";

                                SqlHelper.AddWithValue(Command, "@EarningsState5", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState5));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState6 != _earningsState6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState6]=@EarningsState6";

                                SqlHelper.AddWithValue(Command, "@EarningsState6", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState6));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState7 != _earningsState7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState7]=@EarningsState7";

                                SqlHelper.AddWithValue(Command, "@EarningsState7", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState7));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState8 != _earningsState8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState8]=@EarningsState8";

                                SqlHelper.AddWithValue(Command, "@EarningsState8", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState8));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState9 != _earningsState9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState9]=@EarningsState9";

                                SqlHelper.AddWithValue(Command, "@EarningsState9", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState9));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (EarningsState10 != _earningsState10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[EarningsState10]=@EarningsState10";

                                SqlHelper.AddWithValue(Command, "@EarningsState10", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState10));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Doubles are compared exactly. A gross recomputed as 0.1 + 0.2 is
                            // 0.30000000000000004, which differs from a cached 0.3, so that slot
                            // would be rewritten.
                            if (StateGross1 != _stateGross1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross1]=@StateGross1";

                                SqlHelper.AddWithValue(Command, "@StateGross1", StateGross1);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross2 != _stateGross2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross2]=@StateGross2";

                                SqlHelper.AddWithValue(Command, "@StateGross2", StateGross2);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross3 != _stateGross3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross3]=@StateGross3";

                                SqlHelper.AddWithValue(Command, "@StateGross3", StateGross3);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross4 != _stateGross4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross4]=@StateGross4";

                                SqlHelper.AddWithValue(Command, "@StateGross4", StateGross4);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross5 != _stateGross5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross5]=@StateGross5";

                                SqlHelper.AddWithValue(Command, "@StateGross5", StateGross5);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross6 != _stateGross6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross6]=@StateGross6";

                                SqlHelper.AddWithValue(Command, "@StateGross6", StateGross6);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross7 != _stateGross7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross7]=@StateGross7";

                                SqlHelper.AddWithValue(Command, "@StateGross7", StateGross7);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross8 != _stateGross8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross8]=@StateGross8";

                                SqlHelper.AddWithValue(Command, "@StateGross8", StateGross8);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross9 != _stateGross9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross9]=@StateGross9";

                                SqlHelper.AddWithValue(Command, "@StateGross9", StateGross9);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (StateGross10 != _stateGross10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[StateGross10]=@StateGross10";

                                SqlHelper.AddWithValue(Command, "@StateGross10", StateGross10);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Tax states follow the earnings-state pattern: compared untrimmed and
                            // sent as Char of size 5.
                            if (TaxState1 != _taxState1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState1]=@TaxState1";

                                SqlHelper.AddWithValue(Command, "@TaxState1", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState1));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState2 != _taxState2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState2]=@TaxState2";

                                SqlHelper.AddWithValue(Command, "@TaxState2", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState2));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState3 != _taxState3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState3]=@TaxState3";

                                SqlHelper.AddWithValue(Command, "@TaxState3", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState3));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState4 != _taxState4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState4]=@TaxState4";

                                SqlHelper.AddWithValue(Command, "@TaxState4", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState4));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState5 != _taxState5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState5]=@TaxState5";

                                SqlHelper.AddWithValue(Command, "@TaxState5", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState5));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState6 != _taxState6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState6]=@TaxState6";

                                SqlHelper.AddWithValue(Command, "@TaxState6", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState6));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState7 != _taxState7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState7]=@TaxState7";

                                SqlHelper.AddWithValue(Command, "@TaxState7", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState7));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState8 != _taxState8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState8]=@TaxState8";

                                SqlHelper.AddWithValue(Command, "@TaxState8", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState8));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState9 != _taxState9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState9]=@TaxState9";

                                SqlHelper.AddWithValue(Command, "@TaxState9", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState9));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (TaxState10 != _taxState10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[TaxState10]=@TaxState10";

                                SqlHelper.AddWithValue(Command, "@TaxState10", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState10));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Withheld tax slots use the same exact double comparison as the
                            // grosses.
                            if (SWHTax1 != _sWHTax1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax1]=@SWHTax1";

                                SqlHelper.AddWithValue(Command, "@SWHTax1", SWHTax1);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax2 != _sWHTax2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax2]=@SWHTax2";

                                SqlHelper.AddWithValue(Command, "@SWHTax2", SWHTax2);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax3 != _sWHTax3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax3]=@SWHTax3";

                                SqlHelper.AddWithValue(Command, "@SWHTax3", SWHTax3);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax4 != _sWHTax4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax4]=@SWHTax4";

                                SqlHelper.AddWithValue(Command, "@SWHTax4", SWHTax4);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax5 != _sWHTax5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax5]=@SWHTax5";

                                SqlHelper.AddWithValue(Command, "@SWHTax5", SWHTax5);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax6 != _sWHTax6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax6]=@SWHTax6";

                                SqlHelper.AddWithValue(Command, "@SWHTax6", SWHTax6);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax7 != _sWHTax7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax7]=@SWHTax7";

                                SqlHelper.AddWithValue(Command, "@SWHTax7", SWHTax7);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax8 != _sWHTax8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax8]=@SWHTax8";

                                SqlHelper.AddWithValue(Command, "@SWHTax8", SWHTax8);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax9 != _sWHTax9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax9]=@SWHTax9";

                                SqlHelper.AddWithValue(Command, "@SWHTax9", SWHTax9);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (SWHTax10 != _sWHTax10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[SWHTax10]=@SWHTax10";

                                SqlHelper.AddWithValue(Command, "@SWHTax10", SWHTax10);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Byte slots are compared and sent as bytes, with no conversion or
                            // range handling.
                            if (PercSubAct1 != _percSubAct1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct1]=@PercSubAct1";

                                SqlHelper.AddWithValue(Command, "@PercSubAct1", PercSubAct1);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct2 != _percSubAct2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct2]=@PercSubAct2";

                                SqlHelper.AddWithValue(Command, "@PercSubAct2", PercSubAct2);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct3 != _percSubAct3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct3]=@PercSubAct3";

                                SqlHelper.AddWithValue(Command, "@PercSubAct3", PercSubAct3);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct4 != _percSubAct4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct4]=@PercSubAct4";

                                SqlHelper.AddWithValue(Command, "@PercSubAct4", PercSubAct4);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct5 != _percSubAct5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct5]=@PercSubAct5";

                                SqlHelper.AddWithValue(Command, "@PercSubAct5", PercSubAct5);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct6 != _percSubAct6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct6]=@PercSubAct6";

                                SqlHelper.AddWithValue(Command, "@PercSubAct6", PercSubAct6);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct7 != _percSubAct7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct7]=@PercSubAct7";

                                SqlHelper.AddWithValue(Command, "@PercSubAct7", PercSubAct7);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct8 != _percSubAct8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct8]=@PercSubAct8";

                                SqlHelper.AddWithValue(Command, "@PercSubAct8", PercSubAct8);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct9 != _percSubAct9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct9]=@PercSubAct9";

                                SqlHelper.AddWithValue(Command, "@PercSubAct9", PercSubAct9);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (PercSubAct10 != _percSubAct10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[PercSubAct10]=@PercSubAct10";

                                SqlHelper.AddWithValue(Command, "@PercSubAct10", PercSubAct10);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Exempt states are compared untrimmed and declared with size 20
                            // rather than 5.
                            if (MiscExemptState1 != _miscExemptState1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState1]=@MiscExemptState1";

                                // EvalSqlString receives the same arguments as for the shorter
                                // text columns. Only the declared size differs.
                                SqlHelper.AddWithValue(Command, "@MiscExemptState1", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState1));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState2 != _miscExemptState2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState2]=@MiscExemptState2";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState2", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState2));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState3 != _miscExemptState3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState3]=@MiscExemptState3";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState3", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState3));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState4 != _miscExemptState4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState4]=@MiscExemptState4";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState4", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState4));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState5 != _miscExemptState5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState5]=@MiscExemptState5";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState5", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState5));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState6 != _miscExemptState6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState6]=@MiscExemptState6";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState6", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState6));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState7 != _miscExemptState7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState7]=@MiscExemptState7";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState7", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState7));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState8 != _miscExemptState8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState8]=@MiscExemptState8";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState8", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState8));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState9 != _miscExemptState9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState9]=@MiscExemptState9";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState9", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState9));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscExemptState10 != _miscExemptState10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscExemptState10]=@MiscExemptState10";

                                SqlHelper.AddWithValue(Command, "@MiscExemptState10", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState10));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // The position of these byte columns within the SET list has no effect
                            // on what the UPDATE does.
                            if (MiscNetDeduct1 != _miscNetDeduct1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct1]=@MiscNetDeduct1";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct1", MiscNetDeduct1);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct2 != _miscNetDeduct2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct2]=@MiscNetDeduct2";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct2", MiscNetDeduct2);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct3 != _miscNetDeduct3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct3]=@MiscNetDeduct3";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct3", MiscNetDeduct3);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct4 != _miscNetDeduct4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct4]=@MiscNetDeduct4";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct4", MiscNetDeduct4);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct5 != _miscNetDeduct5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct5]=@MiscNetDeduct5";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct5", MiscNetDeduct5);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct6 != _miscNetDeduct6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct6]=@MiscNetDeduct6";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct6", MiscNetDeduct6);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct7 != _miscNetDeduct7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct7]=@MiscNetDeduct7";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct7", MiscNetDeduct7);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct8 != _miscNetDeduct8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct8]=@MiscNetDeduct8";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct8", MiscNetDeduct8);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct9 != _miscNetDeduct9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct9]=@MiscNetDeduct9";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct9", MiscNetDeduct9);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (MiscNetDeduct10 != _miscNetDeduct10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[MiscNetDeduct10]=@MiscNetDeduct10";

                                SqlHelper.AddWithValue(Command, "@MiscNetDeduct10", MiscNetDeduct10);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // Deduction numbers are compared as ints. Setting one to 0, as
                            // SetDeductionSeqNums(null) does, is written like any other change.
                            if (DeductionNo1 != _deductionNo1)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo1]=@DeductionNo1";

                                SqlHelper.AddWithValue(Command, "@DeductionNo1", DeductionNo1);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo2 != _deductionNo2)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo2]=@DeductionNo2";

                                SqlHelper.AddWithValue(Command, "@DeductionNo2", DeductionNo2);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo3 != _deductionNo3)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo3]=@DeductionNo3";

                                SqlHelper.AddWithValue(Command, "@DeductionNo3", DeductionNo3);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo4 != _deductionNo4)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo4]=@DeductionNo4";

                                SqlHelper.AddWithValue(Command, "@DeductionNo4", DeductionNo4);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo5 != _deductionNo5)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo5]=@DeductionNo5";

                                SqlHelper.AddWithValue(Command, "@DeductionNo5", DeductionNo5);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo6 != _deductionNo6)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo6]=@DeductionNo6";

                                SqlHelper.AddWithValue(Command, "@DeductionNo6", DeductionNo6);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo7 != _deductionNo7)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo7]=@DeductionNo7";

                                SqlHelper.AddWithValue(Command, "@DeductionNo7", DeductionNo7);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo8 != _deductionNo8)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo8]=@DeductionNo8";

                                SqlHelper.AddWithValue(Command, "@DeductionNo8", DeductionNo8);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo9 != _deductionNo9)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo9]=@DeductionNo9";

                                SqlHelper.AddWithValue(Command, "@DeductionNo9", DeductionNo9);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            if (DeductionNo10 != _deductionNo10)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DeductionNo10]=@DeductionNo10";

                                SqlHelper.AddWithValue(Command, "@DeductionNo10", DeductionNo10);
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }
                            // DLNumber is the last column considered. InsertedBy,
                            // InsertedDateTime, LastChangedBy, LastChangedDateTime and SysID are
                            // never part of the SET list.
                            if (DLNumber != _dLNumber)
                            {
                                Command.CommandText += ((first == true) ? "" : ",") + "[DLNumber]=@DLNumber";

                                // Sent as Char of size 20, the same shape as the exempt states.
                                SqlHelper.AddWithValue(Command, "@DLNumber", SqlDbType.Char, 20, EvalSqlString(false, true, DLNumber));
                                
                                actuallyChangedSomething = true;
                                
                                first = false;
                            }

                            // The WHERE clause is appended even when nothing changed, but in that
                            // case the command is never executed.
                            Command.CommandText += " WHERE [SysID]=@SysID ";
                            // Added after all SET parameters. Named SqlClient parameters are
                            // matched by name, so their order does not matter.
                            SqlHelper.AddWithValue(Command, "@SysID", SysID);
                            // Concurrency check: the update reaches the row only if its
                            // LastChangedDateTime still equals the value this object holds. A null
                            // needs IS NULL, because "= NULL" never matches in SQL, so the two
                            // cases are built separately. If another writer has changed the
                            // timestamp, no row satisfies the WHERE clause.
                            if (LastChangedDateTime.HasValue == false)
                            {
                                // This path adds no parameter, because the condition is literal
                                // text.
                                Command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The property value, not the cached field, is compared. Whatever
                                // LastChangedDateTime holds now, for example after Merge, is the
                                // timestamp the stored row must carry.
                                Command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(Command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }


                            // only actually perform the statement if it's truly necessary
                            if (actuallyChangedSomething)
                            {
                                // Runs only when at least one column changed, passing the command
                                // and the value 1 to SqlHelper. The returned SqlResponse's IsError
                                // decides below whether the row is reloaded.
                                SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(Command, 1);
                                // Recorded under the key "Save", the same key the catch block uses
                                // for exceptions.
                                result.AddResult("Save", updateResult);
                                if (!updateResult.IsError)
                                {
                                    // Re-reads the row so that every cached field equals the
                                    // stored values, and LastChangedDateTime takes whatever the
                                    // row now holds. Without this, the next Save would resend the
                                    // same columns and check against the old timestamp.
                                    Refresh();
                                }
                            }

                            // Runs whenever validation passed, whether or not anything was written
                            // and even when the update reported an error.
                            PostSave(result, skipValidation);
                        } // we don't have any error(s) with validation
                    }
                    else // insert
                    {
                        // The insert path, taken when SysID is 0: new objects, copies made with
                        // clearPrimaryKey true, and objects after a successful Delete.
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Same order as the update path: PreSave, then validation, then SQL.
                        PreSave(result, skipValidation);

                        // don't do validation if we are skipping
                        if (!skipValidation)
                        {
                            // perform some basic validation
                            validator = GetDataValidator();
                            // Validated as an Insert. The same validator class also serves Update
                            // and Delete.
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // we've passed defensive conditions, proceed to write the statement
                        if (!result.IsError)
                        {
                            // Lists every column except InsertedBy, InsertedDateTime,
                            // LastChangedBy, LastChangedDateTime and SysID. The column list and
                            // the VALUES list must stay aligned name for name. Every writable
                            // column is sent, whether or not it differs from its default.
                            Command.CommandText = "INSERT INTO [dbo].[PersonnelMulti] ([PerSeqNum],[DeptSeqNum],[EarningsState1],[EarningsState2],[EarningsState3],[EarningsState4],[EarningsState5],[EarningsState6],[EarningsState7],[EarningsState8],[EarningsState9],[EarningsState10],[StateGross1],[StateGross2],[StateGross3],[StateGross4],[StateGross5],[StateGross6],[StateGross7],[StateGross8],[StateGross9],[StateGross10],[TaxState1],[TaxState2],[TaxState3],[TaxState4],[TaxState5],[TaxState6],[TaxState7],[TaxState8],[TaxState9],[TaxState10],[SWHTax1],[SWHTax2],[SWHTax3],[SWHTax4],[SWHTax5],[SWHTax6],[SWHTax7],[SWHTax8],[SWHTax9],[SWHTax10],[PercSubAct1],[PercSubAct2],[PercSubAct3],[PercSubAct4],[PercSubAct5],[PercSubAct6],[PercSubAct7],[PercSubAct8],[PercSubAct9],[PercSubAct10],[MiscExemptState1],[MiscExemptState2],[MiscExemptState3],[MiscExemptState4],[MiscExemptState5],[MiscExemptState6],[MiscExemptState7],[MiscExemptState8],[MiscExemptState9],[MiscExemptState10],[MiscNetDeduct1],[MiscNetDeduct2],[MiscNetDeduct3],[MiscNetDeduct4],[MiscNetDeduct5],[MiscNetDeduct6],[MiscNetDeduct7],[MiscNetDeduct8],[MiscNetDeduct9],[MiscNetDeduct10],[DeductionNo1],[DeductionNo2],[DeductionNo3],[DeductionNo4],[DeductionNo5],[DeductionNo6],[DeductionNo7],[DeductionNo8],[DeductionNo9],[DeductionNo10],[DLNumber]) VALUES (@PerSeqNum,@DeptSeqNum,@EarningsState1,@EarningsState2,@EarningsState3,@EarningsState4,@EarningsState5,@EarningsState6,@EarningsState7,@EarningsState8,@EarningsState9,@EarningsState10,@StateGross1,@StateGross2,@StateGross3,@StateGross4,@StateGross5,@StateGross6,@StateGross7,@StateGross8,@StateGross9,@StateGross10,@TaxState1,@TaxState2,@TaxState3,@TaxState4,@TaxState5,@TaxState6,@TaxState7,@TaxState8,@TaxState9,@TaxState10,@SWHTax1,@SWHTax2,@SWHTax3,@SWHTax4,@SWHTax5,@SWHTax6,@SWHTax7,@SWHTax8,@SWHTax9,@SWHTax10,@PercSubAct1,@PercSubAct2,@PercSubAct3,@PercSubAct4,@PercSubAct5,@PercSubAct6,@PercSubAct7,@PercSubAct8,@PercSubAct9,@PercSubAct10,@MiscExemptState1,@MiscExemptState2,@MiscExemptState3,@MiscExemptState4,@MiscExemptState5,@MiscExemptState6,@MiscExemptState7,@MiscExemptState8,@MiscExemptState9,@MiscExemptState10,@MiscNetDeduct1,@MiscNetDeduct2,@MiscNetDeduct3,@MiscNetDeduct4,@MiscNetDeduct5,@MiscNetDeduct6,@MiscNetDeduct7,@MiscNetDeduct8,@MiscNetDeduct9,@MiscNetDeduct10,@DeductionNo1,@DeductionNo2,@DeductionNo3,@DeductionNo4,@DeductionNo5,@DeductionNo6,@DeductionNo7,@DeductionNo8,@DeductionNo9,@DeductionNo10,@DLNumber)";

                            // Every placeholder named in VALUES must get a parameter here. SQL
                            // Server rejects a statement that references an undeclared parameter.
                            SqlHelper.AddWithValue(Command, "@PerSeqNum", PerSeqNum);
                            SqlHelper.AddWithValue(Command, "@DeptSeqNum", DeptSeqNum);
                            // Text values get the same Char sizing as on the update path: 5 for
                            // earnings and tax states, and 20 for exempt states and DLNumber.
                            SqlHelper.AddWithValue(Command, "@EarningsState1", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState1));
                            SqlHelper.AddWithValue(Command, "@EarningsState2", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState2));
                            SqlHelper.AddWithValue(Command, "@EarningsState3", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState3));
                            SqlHelper.AddWithValue(Command, "@EarningsState4", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState4));
                            SqlHelper.AddWithValue(Command, "@EarningsState5", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState5));
                            SqlHelper.AddWithValue(Command, "@EarningsState6", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState6));
                            SqlHelper.AddWithValue(Command, "@EarningsState7", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState7));
                            SqlHelper.AddWithValue(Command, "@EarningsState8", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState8));
                            SqlHelper.AddWithValue(Command, "@EarningsState9", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState9));
                            SqlHelper.AddWithValue(Command, "@EarningsState10", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState10));
                            // Numeric columns use the untyped overload, as on the update path.
                            SqlHelper.AddWithValue(Command, "@StateGross1", StateGross1);
                            SqlHelper.AddWithValue(Command, "@StateGross2", StateGross2);
                            SqlHelper.AddWithValue(Command, "@StateGross3", StateGross3);
                            SqlHelper.AddWithValue(Command, "@StateGross4", StateGross4);
                            SqlHelper.AddWithValue(Command, "@StateGross5", StateGross5);
                            SqlHelper.AddWithValue(Command, "@StateGross6", StateGross6);
                            SqlHelper.AddWithValue(Command, "@StateGross7", StateGross7);
                            SqlHelper.AddWithValue(Command, "@StateGross8", StateGross8);
                            SqlHelper.AddWithValue(Command, "@StateGross9", StateGross9);
                            SqlHelper.AddWithValue(Command, "@StateGross10", StateGross10);
                            SqlHelper.AddWithValue(Command, "@TaxState1", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState1));
                            SqlHelper.AddWithValue(Command, "@TaxState2", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState2));
                            SqlHelper.AddWithValue(Command, "@TaxState3", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState3));
                            SqlHelper.AddWithValue(Command, "@TaxState4", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState4));
                            SqlHelper.AddWithValue(Command, "@TaxState5", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState5));
                            SqlHelper.AddWithValue(Command, "@TaxState6", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState6));
                            SqlHelper.AddWithValue(Command, "@TaxState7", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState7));
                            SqlHelper.AddWithValue(Command, "@TaxState8", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState8));
                            SqlHelper.AddWithValue(Command, "@TaxState9", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState9));
                            SqlHelper.AddWithValue(Command, "@TaxState10", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState10));
                            SqlHelper.AddWithValue(Command, "@SWHTax1", SWHTax1);
                            SqlHelper.AddWithValue(Command, "@SWHTax2", SWHTax2);
                            SqlHelper.AddWithValue(Command, "@SWHTax3", SWHTax3);
                            SqlHelper.AddWithValue(Command, "@SWHTax4", SWHTax4);
                            SqlHelper.AddWithValue(Command, "@SWHTax5", SWHTax5);
                            SqlHelper.AddWithValue(Command, "@SWHTax6", SWHTax6);
                            SqlHelper.AddWithValue(Command, "@SWHTax7", SWHTax7);
                            SqlHelper.AddWithValue(Command, "@SWHTax8", SWHTax8);
                            SqlHelper.AddWithValue(Command, "@SWHTax9", SWHTax9);
                            SqlHelper.AddWithValue(Command, "@SWHTax10", SWHTax10);
                            // Byte slots are sent as their byte values, 0 for any slot never
                            // assigned.
                            SqlHelper.AddWithValue(Command, "@PercSubAct1", PercSubAct1);
                            SqlHelper.AddWithValue(Command, "@PercSubAct2", PercSubAct2);
                            SqlHelper.AddWithValue(Command, "@PercSubAct3", PercSubAct3);
                            SqlHelper.AddWithValue(Command, "@PercSubAct4", PercSubAct4);
                            SqlHelper.AddWithValue(Command, "@PercSubAct5", PercSubAct5);
                            SqlHelper.AddWithValue(Command, "@PercSubAct6", PercSubAct6);
                            SqlHelper.AddWithValue(Command, "@PercSubAct7", PercSubAct7);
                            SqlHelper.AddWithValue(Command, "@PercSubAct8", PercSubAct8);
                            SqlHelper.AddWithValue(Command, "@PercSubAct9", PercSubAct9);
                            SqlHelper.AddWithValue(Command, "@PercSubAct10", PercSubAct10);
                            SqlHelper.AddWithValue(Command, "@MiscExemptState1", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState1));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState2", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState2));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState3", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState3));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState4", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState4));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState5", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState5));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState6", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState6));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState7", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState7));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState8", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState8));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState9", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState9));
                            SqlHelper.AddWithValue(Command, "@MiscExemptState10", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState10));
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct1", MiscNetDeduct1);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct2", MiscNetDeduct2);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct3", MiscNetDeduct3);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct4", MiscNetDeduct4);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct5", MiscNetDeduct5);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct6", MiscNetDeduct6);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct7", MiscNetDeduct7);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct8", MiscNetDeduct8);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct9", MiscNetDeduct9);
                            SqlHelper.AddWithValue(Command, "@MiscNetDeduct10", MiscNetDeduct10);
                            // Deduction numbers of 0 are inserted as 0, not as NULL.
                            SqlHelper.AddWithValue(Command, "@DeductionNo1", DeductionNo1);
                            SqlHelper.AddWithValue(Command, "@DeductionNo2", DeductionNo2);
                            SqlHelper.AddWithValue(Command, "@DeductionNo3", DeductionNo3);
                            SqlHelper.AddWithValue(Command, "@DeductionNo4", DeductionNo4);
                            SqlHelper.AddWithValue(Command, "@DeductionNo5", DeductionNo5);
                            SqlHelper.AddWithValue(Command, "@DeductionNo6", DeductionNo6);
                            SqlHelper.AddWithValue(Command, "@DeductionNo7", DeductionNo7);
                            SqlHelper.AddWithValue(Command, "@DeductionNo8", DeductionNo8);
                            SqlHelper.AddWithValue(Command, "@DeductionNo9", DeductionNo9);
                            SqlHelper.AddWithValue(Command, "@DeductionNo10", DeductionNo10);
                            // DLNumber is the last value parameter, matching the final placeholder
                            // in VALUES.
                            SqlHelper.AddWithValue(Command, "@DLNumber", SqlDbType.Char, 20, EvalSqlString(false, true, DLNumber));

                            // Runs the INSERT and returns a response whose Identity is read as the
                            // new row's key when IsError is false.
                            SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(Command);
                            result.AddResult("Save", insertResult);
                            if (!insertResult.IsError)
                            {
                                // SysID must be set before Refresh, because Refresh selects by
                                // SysID.
                                SysID = insertResult.Identity;
                                // Loads the database-supplied audit values and the key into both
                                // properties and cached fields. The object then counts as
                                // unchanged, and ExistsInDatabase is true.
                                Refresh();
                            }

                            // Runs after the insert attempt whether it succeeded or not, provided
                            // validation passed.
                            PostSave(result, skipValidation);
                        } // we don't have any error(s) with validation
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either path ends up here, including a failure while obtaining
                // the command.
                LOG.Error(ex);
                // If the exception came before a response existed, one is built here. Its
                // operation is chosen from ExistsInDatabase at the moment of the catch.
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is stored under "Save", so callers see the failure in the returned
                // list rather than as a thrown exception.
                result.AddResult("Save", ex);
            }

            // Never null on return: each path either creates a response or the catch block builds
            // one.
            return result;
        } // Save

        /// <summary>
        /// Reloads the row with this object's SysID and overwrites every property and cached field,
        /// discarding unsaved edits. Returns true only when a row was found and read. Returns false
        /// when no row matches or when an exception was logged.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (var Command = Database.DbLogon.SqlCommand)
                {
                    // Uses the same column list as every lookup, so Init's ordinals line up.
                    Command.CommandText = PersonnelMulti.BASE_QUERY + "WHERE [SysID]=@SysID";
                    SqlHelper.AddWithValue(Command, "@SysID", SysID);
                    using (var rs = Command.ExecuteReader())
                    {
                        // If no row matches, the object is left exactly as it was. Nothing is
                        // cleared.
                        if (rs.Read())
                        {
                            // Init resets the cached fields, which makes a just-saved object look
                            // unchanged to the next Save.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed. The caller only sees false.
                LOG.Error(ex);
                result = false;
            }
            return result;
        } // Refresh

        /// <summary>
        /// Loads one object by primary key. Returns null both when no row matches and when the
        /// query fails, with the failure recorded only in the log.
        /// </summary>
        public static PersonnelMulti Get(int SysID)
        {
            PersonnelMulti result = null;
            
            try
            {
                using (var Command = Database.DbLogon.SqlCommand)
                {
                    // Filters on the [SysID] column with a named parameter.
                    Command.CommandText = PersonnelMulti.BASE_QUERY + "WHERE [SysID]=@SysID";

                    SqlHelper.AddWithValue(Command, "@SysID", SysID);

                    using (var rs = Command.ExecuteReader())
                    {
                         // Only the first row is read, even if more were returned.
                         if (rs.Read())
                        {
                            result = new PersonnelMulti(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and turned into null, just like a missing row.
                LOG.Error(ex);
                result = null;
            }

            return result;
        } // Get

        /// <summary>
        /// Loads every row whose SysID is in the list, using the same AddSqlInClause call pattern
        /// as the PerSeqNum list lookup. Returns an empty list when nothing matches or when
        /// anything fails.
        /// </summary>
        public static List<PersonnelMulti> Get(List<int> SysID)
        {
            List<PersonnelMulti> result = new List<PersonnelMulti>();
            
            try
            {
                using (var Command = Database.DbLogon.SqlCommand)
                {
                    // The text ends at "WHERE ". The AddSqlInClause call that follows must supply
                    // the [SysID] condition before the query can run.
                    Command.CommandText = PersonnelMulti.BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(Command, "@Param", "[SysID]", SysID, false, false);

                    using (var rs = Command.ExecuteReader())
                    {
                        // Rows arrive in whatever order the server returns them. Keys with no row
                        // are simply absent from the result.
                        while (rs.Read())
                        {
                            result.Add(new PersonnelMulti(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A failure discards any rows already added and returns an empty list.
                result = new List<PersonnelMulti>();
            }

            return result;
        } // Get
        

        /// <summary>
        /// Copies every cached field back onto its property, undoing all edits since the last load,
        /// save or construction, so the next Save finds nothing to write. Unlike Refresh, it makes
        /// no database call and cannot pick up changes made elsewhere.
        /// </summary>
        public void ResetFromCached()
        {
                // Only the properties are written. The cached fields are the source and stay as
                // they are.
                PerSeqNum = _perSeqNum;
                DeptSeqNum = _deptSeqNum;
                EarningsState1 = _earningsState1;
                EarningsState2 = _earningsState2;
                EarningsState3 = _earningsState3;
                EarningsState4 = _earningsState4;
                EarningsState5 = _earningsState5;
                EarningsState6 = _earningsState6;
                EarningsState7 = _earningsState7;
                EarningsState8 = _earningsState8;
                EarningsState9 = _earningsState9;
                EarningsState10 = _earningsState10;
                StateGross1 = _stateGross1;
                StateGross2 = _stateGross2;
                StateGross3 = _stateGross3;
                StateGross4 = _stateGross4;
                StateGross5 = _stateGross5;
                StateGross6 = _stateGross6;
                StateGross7 = _stateGross7;
                StateGross8 = _stateGross8;
                StateGross9 = _stateGross9;
                StateGross10 = _stateGross10;
                TaxState1 = _taxState1;
                TaxState2 = _taxState2;
                TaxState3 = _taxState3;
                TaxState4 = _taxState4;
                TaxState5 = _taxState5;
                TaxState6 = _taxState6;
                TaxState7 = _taxState7;
                TaxState8 = _taxState8;
                TaxState9 = _taxState9;
                TaxState10 = _taxState10;
                SWHTax1 = _sWHTax1;
                SWHTax2 = _sWHTax2;
                SWHTax3 = _sWHTax3;
                SWHTax4 = _sWHTax4;
                SWHTax5 = _sWHTax5;
                SWHTax6 = _sWHTax6;
                SWHTax7 = _sWHTax7;
                SWHTax8 = _sWHTax8;
                SWHTax9 = _sWHTax9;
                SWHTax10 = _sWHTax10;
                PercSubAct1 = _percSubAct1;
                PercSubAct2 = _percSubAct2;
                PercSubAct3 = _percSubAct3;
                PercSubAct4 = _percSubAct4;
                PercSubAct5 = _percSubAct5;
                PercSubAct6 = _percSubAct6;
                PercSubAct7 = _percSubAct7;
                PercSubAct8 = _percSubAct8;
                PercSubAct9 = _percSubAct9;
                PercSubAct10 = _percSubAct10;
                MiscExemptState1 = _miscExemptState1;
                MiscExemptState2 = _miscExemptState2;
                MiscExemptState3 = _miscExemptState3;
                MiscExemptState4 = _miscExemptState4;
                MiscExemptState5 = _miscExemptState5;
                MiscExemptState6 = _miscExemptState6;
                MiscExemptState7 = _miscExemptState7;
                MiscExemptState8 = _miscExemptState8;
                MiscExemptState9 = _miscExemptState9;
                MiscExemptState10 = _miscExemptState10;
                MiscNetDeduct1 = _miscNetDeduct1;
                MiscNetDeduct2 = _miscNetDeduct2;
                MiscNetDeduct3 = _miscNetDeduct3;
                MiscNetDeduct4 = _miscNetDeduct4;
                MiscNetDeduct5 = _miscNetDeduct5;
                MiscNetDeduct6 = _miscNetDeduct6;
                MiscNetDeduct7 = _miscNetDeduct7;
                MiscNetDeduct8 = _miscNetDeduct8;
                MiscNetDeduct9 = _miscNetDeduct9;
                MiscNetDeduct10 = _miscNetDeduct10;
                DeductionNo1 = _deductionNo1;
                DeductionNo2 = _deductionNo2;
                DeductionNo3 = _deductionNo3;
                DeductionNo4 = _deductionNo4;
                DeductionNo5 = _deductionNo5;
                DeductionNo6 = _deductionNo6;
                DeductionNo7 = _deductionNo7;
                DeductionNo8 = _deductionNo8;
                DeductionNo9 = _deductionNo9;
                DeductionNo10 = _deductionNo10;
                DLNumber = _dLNumber;
                InsertedBy = _insertedBy;
                InsertedDateTime = _insertedDateTime;
                LastChangedBy = _lastChangedBy;
                // LastChangedDateTime, the value the update's WHERE clause checks, is restored as
                // well, so a timestamp copied in by Merge is undone here.
                LastChangedDateTime = _lastChangedDateTime;
                // SysID is restored from _sysID. After an insert, that field holds the new key
                // only once the follow-up Refresh has read the row.
                SysID = _sysID;
        }

        /// <summary>
        /// Validates unless skipped, then deletes the row with this SysID. PostDelete runs once the
        /// DELETE has been attempted, whether or not it reported an error. On success, the key and
        /// audit values are cleared in both properties and cached fields, while the data columns
        /// keep their values. A later Save therefore inserts them again as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try block, unlike in Save, so the catch block always has a
            // response to add the exception to.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (var Command = Database.DbLogon.SqlCommand)
                {
                    // don't do validation if we are skipping
                    if (!skipValidation)
                    {
                        // perform some basic validation
                        validator = GetDataValidator();
                        // Validated as a Delete. The IsError check that follows reads this
                        // response before any statement is built.
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // we've passed defensive conditions, proceed to write the statement
                    if (!result.IsError)
                    {
                        // Deletes by key only. Unlike the update, there is no LastChangedDateTime
                        // condition, so the row is removed even if another writer changed it after
                        // it was loaded.
                        Command.CommandText = "DELETE FROM [dbo].[PersonnelMulti] WHERE [SysID]=@SysID";

                        // The key comes from the property: the value last set by Init, an insert,
                        // ResetFromCached or a direct internal assignment.
                        SqlHelper.AddWithValue(Command, "@SysID", SysID);


                        // The returned response's IsError flag decides below whether the object's
                        // key is cleared.
                        SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(Command);
                        // Recorded under "Delete", the same key the catch block uses.
                        result.AddResult("Delete", deleteResult);

                        // Called before the success check, so it runs after a failed delete too.
                        PostDelete(result);

                        if (!deleteResult.IsError)
                        {
                            // Setting both SysID and _sysID to 0 makes ExistsInDatabase false and
                            // keeps ResetFromCached from restoring the old key.
                            SysID = _sysID = 0;
                            // The audit values described the deleted row, so they are blanked in
                            // both copies. A later insert gets fresh ones through Refresh.
                            InsertedBy = _insertedBy =  "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy =  "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and recorded under "Delete". If it was thrown before the
                // success branch, the key is left unchanged.
                LOG.Error(ex);
                result.AddResult("Delete", ex);
            }

            return result;
        }
        #endregion

        #region ToString Function

        /// <summary>
        /// This method returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // Returns the fixed text "PersonnelMulti" for every instance. It carries no key or
            // field values, so output built from it cannot tell rows apart.
            return "PersonnelMulti";
        }

        #endregion

        #region Equals Function
        /// <summary>
        /// This method determines if two objects are equal.
        /// </summary>
        /// <param name="obj">The object against which this instance will be compared.</param>
        /// <returns>True if both objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Two instances are equal when their SysIDs match, and nothing else is compared. All
            // unsaved objects, each with SysID 0, equal one another, and an edited object equals
            // its unedited original. Instances of subclasses also pass the type test.
            return ((obj != null) && (obj is PersonnelMulti) && ((PersonnelMulti)obj).SysID == this.SysID);
        }
        #endregion

        #region GetHashCode Function
        /// <summary>
        /// This method returns a code representative of this object.
        /// </summary>
        /// <returns>The hash code of this object.</returns>
        public override int GetHashCode()
        {
            // Agrees with Equals by hashing SysID alone, and an int's hash is its own value, so
            // SysID 42 gives 42. The hash changes when Save assigns a key or Delete clears it, so
            // a hash set or dictionary holding the object across those calls keeps it filed under
            // the old hash.
            return SysID.GetHashCode();
        }
        #endregion

        /// <summary>Wraps field PersonnelMulti.PerSeqNum.</summary>
        public static readonly string CN_PerSeqNum = "PerSeqNum";

        /// <summary>Wraps field PersonnelMulti.DeptSeqNum.</summary>
        public static readonly string CN_DeptSeqNum = "DeptSeqNum";

        /// <summary>Wraps field PersonnelMulti.EarningsState1.</summary>
        public static readonly string CN_EarningsState1 = "EarningsState1";
        /// <summary>Wraps field PersonnelMulti.EarningsState2.</summary>
        public static readonly string CN_EarningsState2 = "EarningsState2";
        /// <summary>Wraps field PersonnelMulti.EarningsState3.</summary>
        public static readonly string CN_EarningsState3 = "EarningsState3";
        /// <summary>Wraps field PersonnelMulti.EarningsState4.</summary>
        public static readonly string CN_EarningsState4 = "EarningsState4";
        /// <summary>Wraps field PersonnelMulti.EarningsState5.</summary>
        public static readonly string CN_EarningsState5 = "EarningsState5";
        /// <summary>Wraps field PersonnelMulti.EarningsState6.</summary>
        public static readonly string CN_EarningsState6 = "EarningsState6";
        /// <summary>Wraps field PersonnelMulti.EarningsState7.</summary>
        public static readonly string CN_EarningsState7 = "EarningsState7";
        /// <summary>Wraps field PersonnelMulti.EarningsState8.</summary>
        public static readonly string CN_EarningsState8 = "EarningsState8";
        /// <summary>Wraps field PersonnelMulti.EarningsState9.</summary>
        public static readonly string CN_EarningsState9 = "EarningsState9";
        /// <summary>Wraps field PersonnelMulti.EarningsState10.</summary>
        public static readonly string CN_EarningsState10 = "EarningsState10";
        /// <summary>Wraps field PersonnelMulti.StateGross1.</summary>
        public static readonly string CN_StateGross1 = "StateGross1";
        /// <summary>Wraps field PersonnelMulti.StateGross2.</summary>
        public static readonly string CN_StateGross2 = "StateGross2";
        /// <summary>Wraps field PersonnelMulti.StateGross3.</summary>
        public static readonly string CN_StateGross3 = "StateGross3";
        /// <summary>Wraps field PersonnelMulti.StateGross4.</summary>
        public static readonly string CN_StateGross4 = "StateGross4";
        /// <summary>Wraps field PersonnelMulti.StateGross5.</summary>
        public static readonly string CN_StateGross5 = "StateGross5";
        /// <summary>Wraps field PersonnelMulti.StateGross6.</summary>
        public static readonly string CN_StateGross6 = "StateGross6";
        /// <summary>Wraps field PersonnelMulti.StateGross7.</summary>
        public static readonly string CN_StateGross7 = "StateGross7";
        /// <summary>Wraps field PersonnelMulti.StateGross8.</summary>
        public static readonly string CN_StateGross8 = "StateGross8";
        /// <summary>Wraps field PersonnelMulti.StateGross9.</summary>
        public static readonly string CN_StateGross9 = "StateGross9";
        /// <summary>Wraps field PersonnelMulti.StateGross10.</summary>
        public static readonly string CN_StateGross10 = "StateGross10";
        /// <summary>Wraps field PersonnelMulti.TaxState1.</summary>
        public static readonly string CN_TaxState1 = "TaxState1";
        /// <summary>Wraps field PersonnelMulti.TaxState2.</summary>
        public static readonly string CN_TaxState2 = "TaxState2";
        /// <summary>Wraps field PersonnelMulti.TaxState3.</summary>
        public static readonly string CN_TaxState3 = "TaxState3";
        /// <summary>Wraps field PersonnelMulti.TaxState4.</summary>
        public static readonly string CN_TaxState4 = "TaxState4";
        /// <summary>Wraps field PersonnelMulti.TaxState5.</summary>
        public static readonly string CN_TaxState5 = "TaxState5";
        /// <summary>Wraps field PersonnelMulti.TaxState6.</summary>
        public static readonly string CN_TaxState6 = "TaxState6";
        /// <summary>Wraps field PersonnelMulti.TaxState7.</summary>
        public static readonly string CN_TaxState7 = "TaxState7";
        /// <summary>Wraps field PersonnelMulti.TaxState8.</summary>
        public static readonly string CN_TaxState8 = "TaxState8";
        /// <summary>Wraps field PersonnelMulti.TaxState9.</summary>
        public static readonly string CN_TaxState9 = "TaxState9";
        /// <summary>Wraps field PersonnelMulti.TaxState10.</summary>
        public static readonly string CN_TaxState10 = "TaxState10";
        /// <summary>Wraps field PersonnelMulti.SWHTax1.</summary>
        public static readonly string CN_SWHTax1 = "SWHTax1";
        /// <summary>Wraps field PersonnelMulti.SWHTax2.</summary>
        public static readonly string CN_SWHTax2 = "SWHTax2";
        /// <summary>Wraps field PersonnelMulti.SWHTax3.</summary>
        public static readonly string CN_SWHTax3 = "SWHTax3";
        /// <summary>Wraps field PersonnelMulti.SWHTax4.</summary>
        public static readonly string CN_SWHTax4 = "SWHTax4";
        /// <summary>Wraps field PersonnelMulti.SWHTax5.</summary>
        public static readonly string CN_SWHTax5 = "SWHTax5";
        /// <summary>Wraps field PersonnelMulti.SWHTax6.</summary>
        public static readonly string CN_SWHTax6 = "SWHTax6";
        /// <summary>Wraps field PersonnelMulti.SWHTax7.</summary>
        public static readonly string CN_SWHTax7 = "SWHTax7";
        /// <summary>Wraps field PersonnelMulti.SWHTax8.</summary>
        public static readonly string CN_SWHTax8 = "SWHTax8";
        /// <summary>Wraps field PersonnelMulti.SWHTax9.</summary>
        public static readonly string CN_SWHTax9 = "SWHTax9";
        /// <summary>Wraps field PersonnelMulti.SWHTax10.</summary>
        public static readonly string CN_SWHTax10 = "SWHTax10";
        /// <summary>Wraps field PersonnelMulti.PercSubAct1.</summary>
        public static readonly string CN_PercSubAct1 = "PercSubAct1";
        /// <summary>Wraps field PersonnelMulti.PercSubAct2.</summary>
        public static readonly string CN_PercSubAct2 = "PercSubAct2";
        /// <summary>Wraps field PersonnelMulti.PercSubAct3.</summary>
        public static readonly string CN_PercSubAct3 = "PercSubAct3";
        /// <summary>Wraps field PersonnelMulti.PercSubAct4.</summary>
        public static readonly string CN_PercSubAct4 = "PercSubAct4";
        /// <summary>Wraps field PersonnelMulti.PercSubAct5.</summary>
        public static readonly string CN_PercSubAct5 = "PercSubAct5";
        /// <summary>Wraps field PersonnelMulti.PercSubAct6.</summary>
        public static readonly string CN_PercSubAct6 = "PercSubAct6";
        /// <summary>Wraps field PersonnelMulti.PercSubAct7.</summary>
        public static readonly string CN_PercSubAct7 = "PercSubAct7";
        /// <summary>Wraps field PersonnelMulti.PercSubAct8.</summary>
        public static readonly string CN_PercSubAct8 = "PercSubAct8";
        /// <summary>Wraps field PersonnelMulti.PercSubAct9.</summary>
        public static readonly string CN_PercSubAct9 = "PercSubAct9";
        /// <summary>Wraps field PersonnelMulti.PercSubAct10.</summary>
        public static readonly string CN_PercSubAct10 = "PercSubAct10";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState1.</summary>
        public static readonly string CN_MiscExemptState1 = "MiscExemptState1";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState2.</summary>
        public static readonly string CN_MiscExemptState2 = "MiscExemptState2";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState3.</summary>
        public static readonly string CN_MiscExemptState3 = "MiscExemptState3";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState4.</summary>
        public static readonly string CN_MiscExemptState4 = "MiscExemptState4";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState5.</summary>
        public static readonly string CN_MiscExemptState5 = "MiscExemptState5";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState6.</summary>
        public static readonly string CN_MiscExemptState6 = "MiscExemptState6";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState7.</summary>
        public static readonly string CN_MiscExemptState7 = "MiscExemptState7";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState8.</summary>
        public static readonly string CN_MiscExemptState8 = "MiscExemptState8";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState9.</summary>
        public static readonly string CN_MiscExemptState9 = "MiscExemptState9";
        /// <summary>Wraps field PersonnelMulti.MiscExemptState10.</summary>
        public static readonly string CN_MiscExemptState10 = "MiscExemptState10";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct1.</summary>
        public static readonly string CN_MiscNetDeduct1 = "MiscNetDeduct1";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct2.</summary>
        public static readonly string CN_MiscNetDeduct2 = "MiscNetDeduct2";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct3.</summary>
        public static readonly string CN_MiscNetDeduct3 = "MiscNetDeduct3";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct4.</summary>
        public static readonly string CN_MiscNetDeduct4 = "MiscNetDeduct4";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct5.</summary>
        public static readonly string CN_MiscNetDeduct5 = "MiscNetDeduct5";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct6.</summary>
        public static readonly string CN_MiscNetDeduct6 = "MiscNetDeduct6";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct7.</summary>
        public static readonly string CN_MiscNetDeduct7 = "MiscNetDeduct7";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct8.</summary>
        public static readonly string CN_MiscNetDeduct8 = "MiscNetDeduct8";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct9.</summary>
        public static readonly string CN_MiscNetDeduct9 = "MiscNetDeduct9";
        /// <summary>Wraps field PersonnelMulti.MiscNetDeduct10.</summary>
        public static readonly string CN_MiscNetDeduct10 = "MiscNetDeduct10";
        /// <summary>Wraps field PersonnelMulti.DeductionNo1.</summary>
        public static readonly string CN_DeductionNo1 = "DeductionNo1";
        /// <summary>Wraps field PersonnelMulti.DeductionNo2.</summary>
        public static readonly string CN_DeductionNo2 = "DeductionNo2";
        /// <summary>Wraps field PersonnelMulti.DeductionNo3.</summary>
        public static readonly string CN_DeductionNo3 = "DeductionNo3";
        /// <summary>Wraps field PersonnelMulti.DeductionNo4.</summary>
        public static readonly string CN_DeductionNo4 = "DeductionNo4";
        /// <summary>Wraps field PersonnelMulti.DeductionNo5.</summary>
        public static readonly string CN_DeductionNo5 = "DeductionNo5";
        /// <summary>Wraps field PersonnelMulti.DeductionNo6.</summary>
        public static readonly string CN_DeductionNo6 = "DeductionNo6";
        /// <summary>Wraps field PersonnelMulti.DeductionNo7.</summary>
        public static readonly string CN_DeductionNo7 = "DeductionNo7";
        /// <summary>Wraps field PersonnelMulti.DeductionNo8.</summary>
        public static readonly string CN_DeductionNo8 = "DeductionNo8";
        /// <summary>Wraps field PersonnelMulti.DeductionNo9.</summary>
        public static readonly string CN_DeductionNo9 = "DeductionNo9";
        /// <summary>Wraps field PersonnelMulti.DeductionNo10.</summary>
        public static readonly string CN_DeductionNo10 = "DeductionNo10";
        /// <summary>Wraps field PersonnelMulti.DLNumber.</summary>
        public static readonly string CN_DLNumber = "DLNumber";
        /// <summary>Wraps field PersonnelMulti.InsertedBy.</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>Wraps field PersonnelMulti.InsertedDateTime.</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>Wraps field PersonnelMulti.LastChangedBy.</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>Wraps field PersonnelMulti.LastChangedDateTime.</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>Wraps field PersonnelMulti.SysID.</summary>
        public static readonly string CN_SysID = "SysID";

        /// <summary>
        /// The table name returned by DefaultFriendlyName. The SQL strings in this class write
        /// [dbo].[PersonnelMulti] out in full rather than building it from this value.
        /// </summary>
        public static readonly string TABLE = "PersonnelMulti";
        /// <summary>
        /// Published size of 100 for the InsertedBy column. LASTCHANGEDBY_SIZE below gives the same
        /// size for LastChangedBy.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here defines the ordinals Init reads, from 0 for PerSeqNum to 87 for
        /// SysID, so the two must change together. The string ends with a space so callers can
        /// append "WHERE ..." directly. WITH(NOLOCK) lets reads see rows that other transactions
        /// have not yet committed, so a lookup may return values that are later rolled back.
        /// </summary>
        internal static string BASE_QUERY = "" +
            "SELECT [PersonnelMulti].[PerSeqNum]," +
            "[PersonnelMulti].[DeptSeqNum]," +
            "[PersonnelMulti].[EarningsState1]," +
            "[PersonnelMulti].[EarningsState2]," +
            "[PersonnelMulti].[EarningsState3]," +
            "[PersonnelMulti].[EarningsState4]," +
            "[PersonnelMulti].[EarningsState5]," +
            "[PersonnelMulti].[EarningsState6]," +
            "[PersonnelMulti].[EarningsState7]," +
            "[PersonnelMulti].[EarningsState8]," +
            "[PersonnelMulti].[EarningsState9]," +
            "[PersonnelMulti].[EarningsState10]," +
            "[PersonnelMulti].[StateGross1]," +
            "[PersonnelMulti].[StateGross2]," +
            "[PersonnelMulti].[StateGross3]," +
            "[PersonnelMulti].[StateGross4]," +
            "[PersonnelMulti].[StateGross5]," +
            "[PersonnelMulti].[StateGross6]," +
            "[PersonnelMulti].[StateGross7]," +
            "[PersonnelMulti].[StateGross8]," +
            "[PersonnelMulti].[StateGross9]," +
            "[PersonnelMulti].[StateGross10]," +
            "[PersonnelMulti].[TaxState1]," +
            "[PersonnelMulti].[TaxState2]," +
            "[PersonnelMulti].[TaxState3]," +
            "[PersonnelMulti].[TaxState4]," +
            "[PersonnelMulti].[TaxState5]," +
            "[PersonnelMulti].[TaxState6]," +
            "[PersonnelMulti].[TaxState7]," +
            "[PersonnelMulti].[TaxState8]," +
            "[PersonnelMulti].[TaxState9]," +
            "[PersonnelMulti].[TaxState10]," +
            "[PersonnelMulti].[SWHTax1]," +
            "[PersonnelMulti].[SWHTax2]," +
            "[PersonnelMulti].[SWHTax3]," +
            "[PersonnelMulti].[SWHTax4]," +
            "[PersonnelMulti].[SWHTax5]," +
            "[PersonnelMulti].[SWHTax6]," +
            "[PersonnelMulti].[SWHTax7]," +
            "[PersonnelMulti].[SWHTax8]," +
            "[PersonnelMulti].[SWHTax9]," +
            "[PersonnelMulti].[SWHTax10]," +
            "[PersonnelMulti].[PercSubAct1]," +
            "[PersonnelMulti].[PercSubAct2]," +
            "[PersonnelMulti].[PercSubAct3]," +
            "[PersonnelMulti].[PercSubAct4]," +
            "[PersonnelMulti].[PercSubAct5]," +
            "[PersonnelMulti].[PercSubAct6]," +
            "[PersonnelMulti].[PercSubAct7]," +
            "[PersonnelMulti].[PercSubAct8]," +
            "[PersonnelMulti].[PercSubAct9]," +
            "[PersonnelMulti].[PercSubAct10]," +
            "[PersonnelMulti].[MiscExemptState1]," +
            "[PersonnelMulti].[MiscExemptState2]," +
            "[PersonnelMulti].[MiscExemptState3]," +
            "[PersonnelMulti].[MiscExemptState4]," +
            "[PersonnelMulti].[MiscExemptState5]," +
            "[PersonnelMulti].[MiscExemptState6]," +
            "[PersonnelMulti].[MiscExemptState7]," +
            "[PersonnelMulti].[MiscExemptState8]," +
            "[PersonnelMulti].[MiscExemptState9]," +
            "[PersonnelMulti].[MiscExemptState10]," +
            "[PersonnelMulti].[MiscNetDeduct1]," +
            "[PersonnelMulti].[MiscNetDeduct2]," +
            "[PersonnelMulti].[MiscNetDeduct3]," +
            "[PersonnelMulti].[MiscNetDeduct4]," +
            "[PersonnelMulti].[MiscNetDeduct5]," +
            "[PersonnelMulti].[MiscNetDeduct6]," +
            "[PersonnelMulti].[MiscNetDeduct7]," +
            "[PersonnelMulti].[MiscNetDeduct8]," +
            "[PersonnelMulti].[MiscNetDeduct9]," +
            "[PersonnelMulti].[MiscNetDeduct10]," +
            "[PersonnelMulti].[DeductionNo1]," +
            "[PersonnelMulti].[DeductionNo2]," +
            "[PersonnelMulti].[DeductionNo3]," +
            "[PersonnelMulti].[DeductionNo4]," +
            "[PersonnelMulti].[DeductionNo5]," +
            "[PersonnelMulti].[DeductionNo6]," +
            "[PersonnelMulti].[DeductionNo7]," +
            "[PersonnelMulti].[DeductionNo8]," +
            "[PersonnelMulti].[DeductionNo9]," +
            "[PersonnelMulti].[DeductionNo10]," +
            "[PersonnelMulti].[DLNumber]," +
            "[PersonnelMulti].[InsertedBy]," +
            "[PersonnelMulti].[InsertedDateTime]," +
            "[PersonnelMulti].[LastChangedBy]," +
            "[PersonnelMulti].[LastChangedDateTime]," +
            "[PersonnelMulti].[SysID] " +
            "FROM [dbo].[PersonnelMulti] WITH(NOLOCK) ";

    } // PersonnelMulti


} // Zenlavo.Model.Common
