/*
 * Maps one row of the [dbo].[ACA1095_C] SQL Server table onto an object and back, with load,
 * insert, update, refresh, undo and delete. Each column has a public property holding the working
 * value and a private underscore field holding the value as last loaded or copied in. Save
 * compares the two to write only the changed columns in an UPDATE, or writes every writable column
 * in an INSERT when SysRefNum is 0. Reads go through BASE_QUERY, whose column order is the ordinal
 * contract Init depends on, and each successful write ends in Refresh, which rereads the row
 * through Init and so resets both the snapshot and the properties. Database errors are caught,
 * logged through NLog and turned into a null, false, empty list or error entry rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Holds each column twice: a property that callers edit and a private field that remembers the
    /// last loaded or copied value. SysRefNum alone decides identity. It chooses insert versus
    /// update in Save, drives Equals and GetHashCode, and is 0 for any object not yet stored or
    /// just deleted. The working order for callers is: construct or Get, edit properties, then
    /// Save; Refresh or ResetFromCached bring the properties back in line with the database or the
    /// snapshot.
    /// </summary>
    public class ACA1095_C : AbstractModel
    {
        #region Member Variables 

        /// <summary>
        /// Snapshot of the key. ResetFromCached copies it back into SysRefNum and Delete zeroes it
        /// together with the property. Save never compares it, because the key never appears in the
        /// SET list.
        /// </summary>
        private int _sysRefNum;
        /// <summary>
        /// This field and every underscore field down to _lastChangedDateTime mirror the property
        /// of the same name. Each holds the value set by the last constructor or Init call, and
        /// Delete also clears the key and audit fields. Save adds a SET entry for a column only
        /// when the property differs from its field here. Assigning one of these fields on its own
        /// would therefore hide a real edit or invent a false one.
        /// </summary>
        private string _taxYear;
        private int _seqNum;
        private string _firstName;
        private string _lastName;
        private string _sS_Number;
        private string _address;
        private string _city;
        private string _state;
        private string _zip;
        /// <summary>
        /// A byte, so the range is 0 to 255. Init reads it with GetByte, and Save sends it through
        /// the AddWithValue overload that takes no SqlDbType.
        /// </summary>
        private byte _age;
        /// <summary>
        /// This flag and the twelve month flags after it are bools in memory. The database columns
        /// are read as bytes and converted by Utilities.ConvertType, with false as its second
        /// argument.
        /// </summary>
        private bool _all12Months;
        private bool _january;
        private bool _february;
        private bool _march;
        private bool _april;
        private bool _may;
        private bool _june;
        private bool _july;
        private bool _august;
        private bool _september;
        private bool _october;
        private bool _november;
        private bool _december;
        /// <summary>
        /// String column limited to PLANSTARTMONTH_SIZE, which is 2, when it is written.
        /// </summary>
        private string _planStartMonth;
        /// <summary>
        /// Byte-backed flag read at ordinal 25, handled the same way as the month flags above.
        /// </summary>
        private bool _coveredIndividuals;
        /// <summary>
        /// The 14 group has one All12Months value followed by twelve month values, all short
        /// strings sent as VarChar of size 2. The 16 and 17 groups use the same thirteen-field
        /// layout with strings. The 15 group uses the same layout with doubles.
        /// </summary>
        private string _all12Months14;
        private string _jan14;
        private string _feb14;
        private string _mar14;
        private string _apr14;
        private string _may14;
        private string _jun14;
        private string _jul14;
        private string _aug14;
        private string _sep14;
        private string _oct14;
        private string _nov14;
        private string _dec14;
        /// <summary>
        /// The 15 group holds doubles read with GetDouble. Save compares them with exact !=
        /// equality, so any difference in the stored binary value, however small, produces a SET
        /// entry for that month.
        /// </summary>
        private double _all12Months15;
        private double _jan15;
        private double _feb15;
        private double _mar15;
        private double _apr15;
        private double _may15;
        private double _jun15;
        private double _jul15;
        private double _aug15;
        private double _sep15;
        private double _oct15;
        private double _nov15;
        private double _dec15;
        /// <summary>
        /// The 16 group, with the same thirteen-string layout and size 2 as the 14 group.
        /// </summary>
        private string _all12Months16;
        private string _jan16;
        private string _feb16;
        private string _mar16;
        private string _apr16;
        private string _may16;
        private string _jun16;
        private string _jul16;
        private string _aug16;
        private string _sep16;
        private string _oct16;
        private string _nov16;
        private string _dec16;
        /// <summary>
        /// The 17 group, with the same thirteen-string layout. Its sizes are given by the *17_SIZE
        /// constants.
        /// </summary>
        private string _all12Months17;
        private string _jan17;
        private string _feb17;
        private string _mar17;
        private string _apr17;
        private string _may17;
        private string _jun17;
        private string _jul17;
        private string _aug17;
        private string _sep17;
        private string _oct17;
        private string _nov17;
        private string _dec17;
        /// <summary>
        /// The four audit snapshots are filled by the constructors and Init and cleared by Delete.
        /// Save never writes their columns in either the UPDATE or the INSERT.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Nullable because this column may hold NULL. Init reads it through
        /// SqlHelper.GetNullableDate.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Snapshot of the last-changed time. Save's WHERE clause uses the LastChangedDateTime
        /// property, not this field, for its concurrency check.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        #endregion Member Variables

        #region Constructor 

        /// <summary>
        /// Starts every column at its type default in both the snapshot field and the property: 0,
        /// empty string, false, or null for the two datetimes. A fresh object therefore has no
        /// pending differences. Because SysRefNum is 0, ExistsInDatabase is false and the first
        /// Save inserts. The copy and reader constructors chain here first, so these defaults apply
        /// to anything they do not overwrite.
        /// </summary>
        public ACA1095_C()
        {
            // The chained assignment sets the property first and then copies the same value into
            // the field, so each pair starts out equal. The same idiom repeats through the whole
            // constructor.
            _sysRefNum = SysRefNum = 0;
            _taxYear = TaxYear = "";
            _seqNum = SeqNum = 0;
            _firstName = FirstName = "";
            _lastName = LastName = "";
            _sS_Number = SS_Number = "";
            _address = Address = "";
            _city = City = "";
            _state = State = "";
            _zip = Zip = "";
            _age = Age = (byte) 0;
            _all12Months = All12Months = false;
            _january = January = false;
            _february = February = false;
            _march = March = false;
            _april = April = false;
            _may = May = false;
            _june = June = false;
            _july = July = false;
            _august = August = false;
            _september = September = false;
            _october = October = false;
            _november = November = false;
            _december = December = false;
            _planStartMonth = PlanStartMonth = "";
            _coveredIndividuals = CoveredIndividuals = false;
            _all12Months14 = All12Months14 = "";
            _jan14 = Jan14 = "";
            _feb14 = Feb14 = "";
            _mar14 = Mar14 = "";
            _apr14 = Apr14 = "";
            _may14 = May14 = "";
            _jun14 = Jun14 = "";
            _jul14 = Jul14 = "";
            _aug14 = Aug14 = "";
            _sep14 = Sep14 = "";
            _oct14 = Oct14 = "";
            _nov14 = Nov14 = "";
            _dec14 = Dec14 = "";
            _all12Months15 = All12Months15 = 0;
            _jan15 = Jan15 = 0;
            _feb15 = Feb15 = 0;
            _mar15 = Mar15 = 0;
            _apr15 = Apr15 = 0;
            _may15 = May15 = 0;
            _jun15 = Jun15 = 0;
            _jul15 = Jul15 = 0;
            _aug15 = Aug15 = 0;
            _sep15 = Sep15 = 0;
            _oct15 = Oct15 = 0;
            _nov15 = Nov15 = 0;
            _dec15 = Dec15 = 0;
            _all12Months16 = All12Months16 = "";
            _jan16 = Jan16 = "";
            _feb16 = Feb16 = "";
            _mar16 = Mar16 = "";
            _apr16 = Apr16 = "";
            _may16 = May16 = "";
            _jun16 = Jun16 = "";
            _jul16 = Jul16 = "";
            _aug16 = Aug16 = "";
            _sep16 = Sep16 = "";
            _oct16 = Oct16 = "";
            _nov16 = Nov16 = "";
            _dec16 = Dec16 = "";
            _all12Months17 = All12Months17 = "";
            _jan17 = Jan17 = "";
            _feb17 = Feb17 = "";
            _mar17 = Mar17 = "";
            _apr17 = Apr17 = "";
            _may17 = May17 = "";
            _jun17 = Jun17 = "";
            _jul17 = Jul17 = "";
            _aug17 = Aug17 = "";
            _sep17 = Sep17 = "";
            _oct17 = Oct17 = "";
            _nov17 = Nov17 = "";
            _dec17 = Dec17 = "";
            _insertedBy = InsertedBy = "";
            // A null date here means Init has not loaded a real timestamp yet. After an insert,
            // Refresh replaces it with whatever the new row holds.
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            // Runs the subclass hook with true, marking the default constructor. The copy and
            // reader constructors call this one first, so their hook runs once with true here and
            // again with false after they fill in values. The copy constructor skips that second
            // call when its source is null.
            AddOnInit(true);
        }

        /// <summary>
        /// Builds a new object from another one's current property values. With clearPrimaryKey
        /// left true, SysRefNum stays 0 and Save inserts the copy as a separate row. Passing false
        /// keeps the key, so the copy updates the same row. Both field and property come from the
        /// source's properties, not its snapshot. Edits the source has not saved therefore become
        /// the copy's baseline and do not count as changes on the copy.
        /// </summary>
        public ACA1095_C(ACA1095_C aca1095_c, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the object exactly as the default constructor made it, with
            // every column at its default.
            if (aca1095_c != null)
            {
                // Example: copying an object whose SysRefNum is 42 gives SysRefNum 0 by default,
                // so ExistsInDatabase is false and Save inserts. With clearPrimaryKey false the
                // copy keeps 42, and Save issues an UPDATE against row 42.
                if (!clearPrimaryKey) _sysRefNum = SysRefNum = aca1095_c.SysRefNum;
                _taxYear = TaxYear = aca1095_c.TaxYear;
                _seqNum = SeqNum = aca1095_c.SeqNum;
                _firstName = FirstName = aca1095_c.FirstName;
                _lastName = LastName = aca1095_c.LastName;
                _sS_Number = SS_Number = aca1095_c.SS_Number;
                _address = Address = aca1095_c.Address;
                _city = City = aca1095_c.City;
                _state = State = aca1095_c.State;
                _zip = Zip = aca1095_c.Zip;
                _age = Age = aca1095_c.Age;
                _all12Months = All12Months = aca1095_c.All12Months;
                _january = January = aca1095_c.January;
                _february = February = aca1095_c.February;
                _march = March = aca1095_c.March;
                _april = April = aca1095_c.April;
                _may = May = aca1095_c.May;
                _june = June = aca1095_c.June;
                _july = July = aca1095_c.July;
                _august = August = aca1095_c.August;
                _september = September = aca1095_c.September;
                _october = October = aca1095_c.October;
                _november = November = aca1095_c.November;
                _december = December = aca1095_c.December;
                _planStartMonth = PlanStartMonth = aca1095_c.PlanStartMonth;
                _coveredIndividuals = CoveredIndividuals = aca1095_c.CoveredIndividuals;
                _all12Months14 = All12Months14 = aca1095_c.All12Months14;
                _jan14 = Jan14 = aca1095_c.Jan14;
                _feb14 = Feb14 = aca1095_c.Feb14;
                _mar14 = Mar14 = aca1095_c.Mar14;
                _apr14 = Apr14 = aca1095_c.Apr14;
                _may14 = May14 = aca1095_c.May14;
                _jun14 = Jun14 = aca1095_c.Jun14;
                _jul14 = Jul14 = aca1095_c.Jul14;
                _aug14 = Aug14 = aca1095_c.Aug14;
                _sep14 = Sep14 = aca1095_c.Sep14;
                _oct14 = Oct14 = aca1095_c.Oct14;
                _nov14 = Nov14 = aca1095_c.Nov14;
                _dec14 = Dec14 = aca1095_c.Dec14;
                _all12Months15 = All12Months15 = aca1095_c.All12Months15;
                _jan15 = Jan15 = aca1095_c.Jan15;
                _feb15 = Feb15 = aca1095_c.Feb15;
                _mar15 = Mar15 = aca1095_c.Mar15;
                _apr15 = Apr15 = aca1095_c.Apr15;
                _may15 = May15 = aca1095_c.May15;
                _jun15 = Jun15 = aca1095_c.Jun15;
                _jul15 = Jul15 = aca1095_c.Jul15;
                _aug15 = Aug15 = aca1095_c.Aug15;
                _sep15 = Sep15 = aca1095_c.Sep15;
                _oct15 = Oct15 = aca1095_c.Oct15;
                _nov15 = Nov15 = aca1095_c.Nov15;
                _dec15 = Dec15 = aca1095_c.Dec15;
                _all12Months16 = All12Months16 = aca1095_c.All12Months16;
                _jan16 = Jan16 = aca1095_c.Jan16;
                _feb16 = Feb16 = aca1095_c.Feb16;
                _mar16 = Mar16 = aca1095_c.Mar16;
                _apr16 = Apr16 = aca1095_c.Apr16;
                _may16 = May16 = aca1095_c.May16;
                _jun16 = Jun16 = aca1095_c.Jun16;
                _jul16 = Jul16 = aca1095_c.Jul16;
                _aug16 = Aug16 = aca1095_c.Aug16;
                _sep16 = Sep16 = aca1095_c.Sep16;
                _oct16 = Oct16 = aca1095_c.Oct16;
                _nov16 = Nov16 = aca1095_c.Nov16;
                _dec16 = Dec16 = aca1095_c.Dec16;
                _all12Months17 = All12Months17 = aca1095_c.All12Months17;
                _jan17 = Jan17 = aca1095_c.Jan17;
                _feb17 = Feb17 = aca1095_c.Feb17;
                _mar17 = Mar17 = aca1095_c.Mar17;
                _apr17 = Apr17 = aca1095_c.Apr17;
                _may17 = May17 = aca1095_c.May17;
                _jun17 = Jun17 = aca1095_c.Jun17;
                _jul17 = Jul17 = aca1095_c.Jul17;
                _aug17 = Aug17 = aca1095_c.Aug17;
                _sep17 = Sep17 = aca1095_c.Sep17;
                _oct17 = Oct17 = aca1095_c.Oct17;
                _nov17 = Nov17 = aca1095_c.Nov17;
                _dec17 = Dec17 = aca1095_c.Dec17;
                // The audit values are copied even when the key is cleared. An insert neither
                // sends them nor keeps them, because Refresh after a successful insert overwrites
                // them with the new row's columns.
                _insertedBy = InsertedBy = aca1095_c.InsertedBy;
                _insertedDateTime = InsertedDateTime = aca1095_c.InsertedDateTime;
                _lastChangedBy = LastChangedBy = aca1095_c.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = aca1095_c.LastChangedDateTime;

                // Second hook call, with false, made only after a non-null source has been copied
                // so the subclass sees the filled-in values.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor to initialize object state from open SqlDataReader
        /// </summary>
        /// <param name="rs">SqlDataReader record with columns in order of BASE_QUERY</param>
        internal ACA1095_C(SqlDataReader rs) : this()
        {
            // Fills fields and properties from the reader's current row. The reader must already
            // be positioned on a row by Read, as Get, GetAll and Refresh do before calling in, and
            // its columns must follow BASE_QUERY's order.
            Init(rs);

            // Hook call with false, made after Init so a subclass can adjust values loaded from
            // the row.
            AddOnInit(false);
        }

        // initialize member variables from open SqlDataReader
        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal from 0 to 81, so the reader's columns must come in exactly the
            // order listed in BASE_QUERY. Adding, removing or moving a column in one place without
            // the other shifts every later ordinal. The typed reader getters (GetInt32, GetString,
            // GetByte, GetDouble) throw on a NULL or a differently typed column. Only the two
            // datetime columns, read through SqlHelper.GetNullableDate, are turned into nullable
            // values here.
            _sysRefNum = SysRefNum = rs.GetInt32(0);
            // Every string column passes through Utilities.EvalStringIgnoreTab before it is stored
            // in both the field and the property.
            _taxYear = TaxYear = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            _seqNum = SeqNum = rs.GetInt32(2);
            _firstName = FirstName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            _lastName = LastName = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _sS_Number = SS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            _address = Address = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            _city = City = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _state = State = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            _zip = Zip = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // GetByte requires the Age column to be a one-byte SQL type such as tinyint. A wider
            // integer column would make this call throw.
            _age = Age = rs.GetByte(10);
            // Flags are read as bytes and turned into bool by Utilities.ConvertType, with false as
            // the second argument. The same pattern repeats for ordinals 12 to 23 and again at 25.
            _all12Months = All12Months = Utilities.ConvertType<bool>(rs.GetByte(11), false);
            _january = January = Utilities.ConvertType<bool>(rs.GetByte(12), false);
            _february = February = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            _march = March = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            _april = April = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            _may = May = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            _june = June = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            _july = July = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            _august = August = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            _september = September = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            _october = October = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            _november = November = Utilities.ConvertType<bool>(rs.GetByte(22), false);
            _december = December = Utilities.ConvertType<bool>(rs.GetByte(23), false);
            // Ordinal 24 is the first string after the twelve month flags. Ordinal 25, read next,
            // is a byte flag again.
            _planStartMonth = PlanStartMonth = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            _coveredIndividuals = CoveredIndividuals = Utilities.ConvertType<bool>(rs.GetByte(25), false);
            // The 14 group occupies ordinals 26 to 38: one All12Months value then January through
            // December.
            _all12Months14 = All12Months14 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            _jan14 = Jan14 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            _feb14 = Feb14 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            _mar14 = Mar14 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            _apr14 = Apr14 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            _may14 = May14 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            _jun14 = Jun14 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            _jul14 = Jul14 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            _aug14 = Aug14 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            _sep14 = Sep14 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            _oct14 = Oct14 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            _nov14 = Nov14 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            _dec14 = Dec14 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            // The 15 group is the only numeric month group, read as double at ordinals 39 to 51.
            // That requires a SQL float column for GetDouble to succeed.
            _all12Months15 = All12Months15 = rs.GetDouble(39);
            _jan15 = Jan15 = rs.GetDouble(40);
            _feb15 = Feb15 = rs.GetDouble(41);
            _mar15 = Mar15 = rs.GetDouble(42);
            _apr15 = Apr15 = rs.GetDouble(43);
            _may15 = May15 = rs.GetDouble(44);
            _jun15 = Jun15 = rs.GetDouble(45);
            _jul15 = Jul15 = rs.GetDouble(46);
            _aug15 = Aug15 = rs.GetDouble(47);
            _sep15 = Sep15 = rs.GetDouble(48);
            _oct15 = Oct15 = rs.GetDouble(49);
            _nov15 = Nov15 = rs.GetDouble(50);
            _dec15 = Dec15 = rs.GetDouble(51);
            // The 16 group occupies ordinals 52 to 64.
            _all12Months16 = All12Months16 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            _jan16 = Jan16 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            _feb16 = Feb16 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            _mar16 = Mar16 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            _apr16 = Apr16 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            _may16 = May16 = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            _jun16 = Jun16 = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            _jul16 = Jul16 = Utilities.EvalStringIgnoreTab(rs.GetString(59));
            _aug16 = Aug16 = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            _sep16 = Sep16 = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            _oct16 = Oct16 = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            _nov16 = Nov16 = Utilities.EvalStringIgnoreTab(rs.GetString(63));
            _dec16 = Dec16 = Utilities.EvalStringIgnoreTab(rs.GetString(64));
            // The 17 group occupies ordinals 65 to 77. Ordinal 77 is also the last column that
            // Save's INSERT sends.
            _all12Months17 = All12Months17 = Utilities.EvalStringIgnoreTab(rs.GetString(65));
            _jan17 = Jan17 = Utilities.EvalStringIgnoreTab(rs.GetString(66));
            _feb17 = Feb17 = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            _mar17 = Mar17 = Utilities.EvalStringIgnoreTab(rs.GetString(68));
            _apr17 = Apr17 = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            _may17 = May17 = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            _jun17 = Jun17 = Utilities.EvalStringIgnoreTab(rs.GetString(71));
            _jul17 = Jul17 = Utilities.EvalStringIgnoreTab(rs.GetString(72));
            _aug17 = Aug17 = Utilities.EvalStringIgnoreTab(rs.GetString(73));
            _sep17 = Sep17 = Utilities.EvalStringIgnoreTab(rs.GetString(74));
            _oct17 = Oct17 = Utilities.EvalStringIgnoreTab(rs.GetString(75));
            _nov17 = Nov17 = Utilities.EvalStringIgnoreTab(rs.GetString(76));
            _dec17 = Dec17 = Utilities.EvalStringIgnoreTab(rs.GetString(77));
            // Ordinals 78 to 81 are the audit columns. Save never writes them, so their values
            // here always come from the database.
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(78));
            // Read into a DateTime? through SqlHelper.GetNullableDate, which is why this field and
            // its property are nullable.
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 79);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(80));
            // Reloading LastChangedDateTime here means that after every Refresh, the next Save's
            // concurrency check compares against the value now stored in the row.
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 81);
        }

        #endregion Constructor

        #region Mergable Overrides

        /// <summary>
        /// Copies another object's values into the properties only and leaves every underscore
        /// field alone. Each copied value that differs from this object's snapshot becomes a
        /// pending change for the next Save. SysRefNum is not copied, so the merge still targets
        /// this object's own row. LastChangedDateTime is copied too, and Save's WHERE clause uses
        /// that property. After a merge, the update matches only if the row's timestamp equals the
        /// merged-in one.
        /// </summary>
        public void Merge(ACA1095_C aca1095_c)
        {
            // A null argument copies nothing, but the hook below still runs.
            if (aca1095_c != null)
            {
                // Unlike the copy constructor, these lines assign only the property. That keeps
                // the old snapshot so Save can see what changed.
                TaxYear = aca1095_c.TaxYear;
                SeqNum = aca1095_c.SeqNum;
                FirstName = aca1095_c.FirstName;
                LastName = aca1095_c.LastName;
                SS_Number = aca1095_c.SS_Number;
                Address = aca1095_c.Address;
                City = aca1095_c.City;
                State = aca1095_c.State;
                Zip = aca1095_c.Zip;
                Age = aca1095_c.Age;
                All12Months = aca1095_c.All12Months;
                January = aca1095_c.January;
                February = aca1095_c.February;
                March = aca1095_c.March;
                April = aca1095_c.April;
                May = aca1095_c.May;
                June = aca1095_c.June;
                July = aca1095_c.July;
                August = aca1095_c.August;
                September = aca1095_c.September;
                October = aca1095_c.October;
                November = aca1095_c.November;
                December = aca1095_c.December;
                PlanStartMonth = aca1095_c.PlanStartMonth;
                CoveredIndividuals = aca1095_c.CoveredIndividuals;
                All12Months14 = aca1095_c.All12Months14;
                Jan14 = aca1095_c.Jan14;
                Feb14 = aca1095_c.Feb14;
                Mar14 = aca1095_c.Mar14;
                Apr14 = aca1095_c.Apr14;
                May14 = aca1095_c.May14;
                Jun14 = aca1095_c.Jun14;
                Jul14 = aca1095_c.Jul14;
                Aug14 = aca1095_c.Aug14;
                Sep14 = aca1095_c.Sep14;
                Oct14 = aca1095_c.Oct14;
                Nov14 = aca1095_c.Nov14;
                Dec14 = aca1095_c.Dec14;
                All12Months15 = aca1095_c.All12Months15;
                Jan15 = aca1095_c.Jan15;
                Feb15 = aca1095_c.Feb15;
                Mar15 = aca1095_c.Mar15;
                Apr15 = aca1095_c.Apr15;
                May15 = aca1095_c.May15;
                Jun15 = aca1095_c.Jun15;
                Jul15 = aca1095_c.Jul15;
                Aug15 = aca1095_c.Aug15;
                Sep15 = aca1095_c.Sep15;
                Oct15 = aca1095_c.Oct15;
                Nov15 = aca1095_c.Nov15;
                Dec15 = aca1095_c.Dec15;
                All12Months16 = aca1095_c.All12Months16;
                Jan16 = aca1095_c.Jan16;
                Feb16 = aca1095_c.Feb16;
                Mar16 = aca1095_c.Mar16;
                Apr16 = aca1095_c.Apr16;
                May16 = aca1095_c.May16;
                Jun16 = aca1095_c.Jun16;
                Jul16 = aca1095_c.Jul16;
                Aug16 = aca1095_c.Aug16;
                Sep16 = aca1095_c.Sep16;
                Oct16 = aca1095_c.Oct16;
                Nov16 = aca1095_c.Nov16;
                Dec16 = aca1095_c.Dec16;
                All12Months17 = aca1095_c.All12Months17;
                Jan17 = aca1095_c.Jan17;
                Feb17 = aca1095_c.Feb17;
                Mar17 = aca1095_c.Mar17;
                Apr17 = aca1095_c.Apr17;
                May17 = aca1095_c.May17;
                Jun17 = aca1095_c.Jun17;
                Jul17 = aca1095_c.Jul17;
                Aug17 = aca1095_c.Aug17;
                Sep17 = aca1095_c.Sep17;
                Oct17 = aca1095_c.Oct17;
                Nov17 = aca1095_c.Nov17;
                Dec17 = aca1095_c.Dec17;
                // The audit properties have internal setters, so this assignment works only
                // because Merge lives in the same class.
                InsertedBy = aca1095_c.InsertedBy;
                InsertedDateTime = aca1095_c.InsertedDateTime;
                LastChangedBy = aca1095_c.LastChangedBy;
                LastChangedDateTime = aca1095_c.LastChangedDateTime;
            }

            // Called whether or not the argument was null, so the subclass hook runs even when
            // nothing was merged.
            AddOnInit(false);
        }

        #endregion Mergable Overrides

        #region Constants

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName and by ToString's literal.
        /// </summary>
        public static readonly string TABLE = "ACA1095_C";
        /// <summary>
        /// Column names, one per property. The SQL text in this class spells the names out inline
        /// rather than building from these constants, so a renamed column must be changed in both
        /// places.
        /// </summary>
        public static readonly string CN_SysRefNum = "SysRefNum";
        public static readonly string CN_TaxYear = "TaxYear";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        public static readonly string CN_SS_Number = "SS_Number";
        public static readonly string CN_Address = "Address";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_Age = "Age";
        public static readonly string CN_All12Months = "All12Months";
        public static readonly string CN_January = "January";
        public static readonly string CN_February = "February";
        public static readonly string CN_March = "March";
        public static readonly string CN_April = "April";
        public static readonly string CN_May = "May";
        public static readonly string CN_June = "June";
        public static readonly string CN_July = "July";
        public static readonly string CN_August = "August";
        public static readonly string CN_September = "September";
        public static readonly string CN_October = "October";
        public static readonly string CN_November = "November";
        public static readonly string CN_December = "December";
        public static readonly string CN_PlanStartMonth = "PlanStartMonth";
        public static readonly string CN_CoveredIndividuals = "CoveredIndividuals";
        public static readonly string CN_All12Months14 = "All12Months14";
        public static readonly string CN_Jan14 = "Jan14";
        public static readonly string CN_Feb14 = "Feb14";
        public static readonly string CN_Mar14 = "Mar14";
        public static readonly string CN_Apr14 = "Apr14";
        public static readonly string CN_May14 = "May14";
        public static readonly string CN_Jun14 = "Jun14";
        public static readonly string CN_Jul14 = "Jul14";
        public static readonly string CN_Aug14 = "Aug14";
        public static readonly string CN_Sep14 = "Sep14";
        public static readonly string CN_Oct14 = "Oct14";
        public static readonly string CN_Nov14 = "Nov14";
        public static readonly string CN_Dec14 = "Dec14";
        public static readonly string CN_All12Months15 = "All12Months15";
        public static readonly string CN_Jan15 = "Jan15";
        public static readonly string CN_Feb15 = "Feb15";
        public static readonly string CN_Mar15 = "Mar15";
        public static readonly string CN_Apr15 = "Apr15";
        public static readonly string CN_May15 = "May15";
        public static readonly string CN_Jun15 = "Jun15";
        public static readonly string CN_Jul15 = "Jul15";
        public static readonly string CN_Aug15 = "Aug15";
        public static readonly string CN_Sep15 = "Sep15";
        public static readonly string CN_Oct15 = "Oct15";
        public static readonly string CN_Nov15 = "Nov15";
        public static readonly string CN_Dec15 = "Dec15";
        public static readonly string CN_All12Months16 = "All12Months16";
        public static readonly string CN_Jan16 = "Jan16";
        public static readonly string CN_Feb16 = "Feb16";
        public static readonly string CN_Mar16 = "Mar16";
        public static readonly string CN_Apr16 = "Apr16";
        public static readonly string CN_May16 = "May16";
        public static readonly string CN_Jun16 = "Jun16";
        public static readonly string CN_Jul16 = "Jul16";
        public static readonly string CN_Aug16 = "Aug16";
        public static readonly string CN_Sep16 = "Sep16";
        public static readonly string CN_Oct16 = "Oct16";
        public static readonly string CN_Nov16 = "Nov16";
        public static readonly string CN_Dec16 = "Dec16";
        public static readonly string CN_All12Months17 = "All12Months17";
        public static readonly string CN_Jan17 = "Jan17";
        public static readonly string CN_Feb17 = "Feb17";
        public static readonly string CN_Mar17 = "Mar17";
        public static readonly string CN_Apr17 = "Apr17";
        public static readonly string CN_May17 = "May17";
        public static readonly string CN_Jun17 = "Jun17";
        public static readonly string CN_Jul17 = "Jul17";
        public static readonly string CN_Aug17 = "Aug17";
        public static readonly string CN_Sep17 = "Sep17";
        public static readonly string CN_Oct17 = "Oct17";
        public static readonly string CN_Nov17 = "Nov17";
        public static readonly string CN_Dec17 = "Dec17";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Sizes passed with each VarChar parameter in Save. For example, TaxYear is sent as
        /// VarChar of 5, FirstName as 26 and SS_Number as 12. The int, byte, bool, double and
        /// datetime columns have no size here and are sent through the overload without one.
        /// </summary>
        public static readonly int TAXYEAR_SIZE = 5;
        public static readonly int FIRSTNAME_SIZE = 26;
        public static readonly int LASTNAME_SIZE = 26;
        public static readonly int SS_NUMBER_SIZE = 12;
        public static readonly int ADDRESS_SIZE = 61;
        public static readonly int CITY_SIZE = 21;
        public static readonly int STATE_SIZE = 6;
        public static readonly int ZIP_SIZE = 11;
        /// <summary>
        /// PlanStartMonth and every column of the 14 and 16 groups share size 2.
        /// </summary>
        public static readonly int PLANSTARTMONTH_SIZE = 2;
        public static readonly int ALL12MONTHS14_SIZE = 2;
        public static readonly int JAN14_SIZE = 2;
        public static readonly int FEB14_SIZE = 2;
        public static readonly int MAR14_SIZE = 2;
        public static readonly int APR14_SIZE = 2;
        public static readonly int MAY14_SIZE = 2;
        public static readonly int JUN14_SIZE = 2;
        public static readonly int JUL14_SIZE = 2;
        public static readonly int AUG14_SIZE = 2;
        public static readonly int SEP14_SIZE = 2;
        public static readonly int OCT14_SIZE = 2;
        public static readonly int NOV14_SIZE = 2;
        public static readonly int DEC14_SIZE = 2;
        public static readonly int ALL12MONTHS16_SIZE = 2;
        public static readonly int JAN16_SIZE = 2;
        public static readonly int FEB16_SIZE = 2;
        public static readonly int MAR16_SIZE = 2;
        public static readonly int APR16_SIZE = 2;
        public static readonly int MAY16_SIZE = 2;
        public static readonly int JUN16_SIZE = 2;
        public static readonly int JUL16_SIZE = 2;
        public static readonly int AUG16_SIZE = 2;
        public static readonly int SEP16_SIZE = 2;
        public static readonly int OCT16_SIZE = 2;
        public static readonly int NOV16_SIZE = 2;
        public static readonly int DEC16_SIZE = 2;
        public static readonly int ALL12MONTHS17_SIZE = 11;
        public static readonly int JAN17_SIZE = 11;
        public static readonly int FEB17_SIZE = 11;
        public static readonly int MAR17_SIZE = 11;
        public static readonly int APR17_SIZE = 11;
        public static readonly int MAY17_SIZE = 11;
        public static readonly int JUN17_SIZE = 11;
        public static readonly int JUL17_SIZE = 11;
        public static readonly int AUG17_SIZE = 11;
        public static readonly int SEP17_SIZE = 11;
        public static readonly int OCT17_SIZE = 11;
        public static readonly int NOV17_SIZE = 11;
        public static readonly int DEC17_SIZE = 11;
        /// <summary>
        /// Size constants for the two audit name columns. Save never sends these columns as
        /// parameters.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion Constants

        #region Members

        /// <summary>
        /// Selects all 82 columns in the order Init reads them, and ends with a space so Refresh
        /// and both Get overloads can append a WHERE clause directly; GetAll runs it as is.
        /// WITH(NOLOCK) makes SQL Server read without shared locks. A read may then see rows from
        /// transactions that have not yet committed and could still roll back.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ACA1095_C].[SysRefNum],[ACA1095_C].[TaxYear],[ACA1095_C].[SeqNum],[ACA1095_C].[FirstName],[ACA1095_C].[LastName],[ACA1095_C].[SS_Number],[ACA1095_C].[Address],[ACA1095_C].[City],[ACA1095_C].[State],[ACA1095_C].[Zip],[ACA1095_C].[Age],[ACA1095_C].[All12Months],[ACA1095_C].[January],[ACA1095_C].[February],[ACA1095_C].[March],[ACA1095_C].[April],[ACA1095_C].[May],[ACA1095_C].[June],[ACA1095_C].[July],[ACA1095_C].[August],[ACA1095_C].[September],[ACA1095_C].[October],[ACA1095_C].[November],[ACA1095_C].[December],[ACA1095_C].[PlanStartMonth],[ACA1095_C].[CoveredIndividuals],[ACA1095_C].[All12Months14],[ACA1095_C].[Jan14],[ACA1095_C].[Feb14],[ACA1095_C].[Mar14],[ACA1095_C].[Apr14],[ACA1095_C].[May14],[ACA1095_C].[Jun14],[ACA1095_C].[Jul14],[ACA1095_C].[Aug14],[ACA1095_C].[Sep14],[ACA1095_C].[Oct14],[ACA1095_C].[Nov14],[ACA1095_C].[Dec14],[ACA1095_C].[All12Months15],[ACA1095_C].[Jan15],[ACA1095_C].[Feb15],[ACA1095_C].[Mar15],[ACA1095_C].[Apr15],[ACA1095_C].[May15],[ACA1095_C].[Jun15],[ACA1095_C].[Jul15],[ACA1095_C].[Aug15],[ACA1095_C].[Sep15],[ACA1095_C].[Oct15],[ACA1095_C].[Nov15],[ACA1095_C].[Dec15],[ACA1095_C].[All12Months16],[ACA1095_C].[Jan16],[ACA1095_C].[Feb16],[ACA1095_C].[Mar16],[ACA1095_C].[Apr16],[ACA1095_C].[May16],[ACA1095_C].[Jun16],[ACA1095_C].[Jul16],[ACA1095_C].[Aug16],[ACA1095_C].[Sep16],[ACA1095_C].[Oct16],[ACA1095_C].[Nov16],[ACA1095_C].[Dec16],[ACA1095_C].[All12Months17],[ACA1095_C].[Jan17],[ACA1095_C].[Feb17],[ACA1095_C].[Mar17],[ACA1095_C].[Apr17],[ACA1095_C].[May17],[ACA1095_C].[Jun17],[ACA1095_C].[Jul17],[ACA1095_C].[Aug17],[ACA1095_C].[Sep17],[ACA1095_C].[Oct17],[ACA1095_C].[Nov17],[ACA1095_C].[Dec17],[ACA1095_C].[InsertedBy],[ACA1095_C].[InsertedDateTime],[ACA1095_C].[LastChangedBy],[ACA1095_C].[LastChangedDateTime] FROM [dbo].[ACA1095_C] WITH(NOLOCK) ";

        /// <summary>
        /// Shared NLog logger. Every catch block in the class writes the exception here before
        /// turning it into a return value, so the log is the only place a failure's cause is kept.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ACA1095_C).FullName);

        #endregion Members

        #region Properties 

        /// <summary>
        /// Identity key, assigned from the insert's returned identity, from Init, by
        /// ResetFromCached, and zeroed by Delete. The internal setter keeps code outside the
        /// assembly from changing which row an object points at. Zero means the object is not
        /// stored.
        /// </summary>
        public int SysRefNum { get; internal set; }
        /// <summary>
        /// Edited freely by callers. Save compares it against _taxYear and, on a difference, writes
        /// it as VarChar of TAXYEAR_SIZE.
        /// </summary>
        public string TaxYear { get; set; }
        public int SeqNum { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SS_Number { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Public setter on a byte, so callers cannot assign a value outside 0 to 255 without an
        /// explicit cast.
        /// </summary>
        public byte Age { get; set; }
        public bool All12Months { get; set; }
        public bool January { get; set; }
        public bool February { get; set; }
        public bool March { get; set; }
        public bool April { get; set; }
        public bool May { get; set; }
        public bool June { get; set; }
        public bool July { get; set; }
        public bool August { get; set; }
        public bool September { get; set; }
        public bool October { get; set; }
        public bool November { get; set; }
        public bool December { get; set; }
        public string PlanStartMonth { get; set; }
        public bool CoveredIndividuals { get; set; }
        public string All12Months14 { get; set; }
        public string Jan14 { get; set; }
        public string Feb14 { get; set; }
        public string Mar14 { get; set; }
        public string Apr14 { get; set; }
        public string May14 { get; set; }
        public string Jun14 { get; set; }
        public string Jul14 { get; set; }
        public string Aug14 { get; set; }
        public string Sep14 { get; set; }
        public string Oct14 { get; set; }
        public string Nov14 { get; set; }
        public string Dec14 { get; set; }
        public double All12Months15 { get; set; }
        public double Jan15 { get; set; }
        public double Feb15 { get; set; }
        public double Mar15 { get; set; }
        public double Apr15 { get; set; }
        public double May15 { get; set; }
        public double Jun15 { get; set; }
        public double Jul15 { get; set; }
        public double Aug15 { get; set; }
        public double Sep15 { get; set; }
        public double Oct15 { get; set; }
        public double Nov15 { get; set; }
        public double Dec15 { get; set; }
        public string All12Months16 { get; set; }
        public string Jan16 { get; set; }
        public string Feb16 { get; set; }
        public string Mar16 { get; set; }
        public string Apr16 { get; set; }
        public string May16 { get; set; }
        public string Jun16 { get; set; }
        public string Jul16 { get; set; }
        public string Aug16 { get; set; }
        public string Sep16 { get; set; }
        public string Oct16 { get; set; }
        public string Nov16 { get; set; }
        public string Dec16 { get; set; }
        public string All12Months17 { get; set; }
        public string Jan17 { get; set; }
        public string Feb17 { get; set; }
        public string Mar17 { get; set; }
        public string Apr17 { get; set; }
        public string May17 { get; set; }
        public string Jun17 { get; set; }
        public string Jul17 { get; set; }
        public string Aug17 { get; set; }
        public string Sep17 { get; set; }
        public string Oct17 { get; set; }
        public string Nov17 { get; set; }
        public string Dec17 { get; set; }
        /// <summary>
        /// The audit properties have internal setters, so callers outside the assembly can only
        /// read them. Init, the constructors, Merge, ResetFromCached and Delete are the code here
        /// that assigns them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        /// <summary>
        /// Save reads this property, not _lastChangedDateTime, when it builds the concurrency
        /// condition.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// True if model exists in database
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Any nonzero key counts as stored. SysRefNum 42 gives true and Save updates; 0 gives
            // false and Save inserts. A successful Delete resets the key to 0, so the object reads
            // as new again.
            get { return (SysRefNum != 0); }
        }

        /// <summary>
        /// True if save will insert a new record 
        /// </summary>
        public override bool IsInsert
        {
            // Simply the negation of ExistsInDatabase. It flips to false as soon as an insert
            // assigns the returned identity.
            get { return (!ExistsInDatabase); }
        }

        /// <summary>
        /// Default value for FriendlyIdentity property
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, for example "42" for a stored row or "0" for an unsaved or
                // deleted one.
                return SysRefNum.ToString();
            }
        }

        /// <summary>
        /// Default value for FriendlyName property
        /// </summary>
        public override string DefaultFriendlyName
        {
            // The same table name string for every instance, independent of the key.
            get { return TABLE; }
        }

        #endregion Properties

        #region Methods 

        /// <summary>
        /// Save the record in database and return results in OperationResponseList
        /// </summary>
        /// <param name="skipValidation">Set to true to skip checks for DataValidationErrors and SqlExceptions before attempting save.  Validation is called if not skipped and can return errors</param>
        /// <returns>List of SqlResponse to provided details about success or failure</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one branch creates it. The catch block checks for null so it can
            // still return a list when the failure came first.
            OperationResponseList operationResponseList = null;
            // Created only when validation is not skipped, once per Save call.
            IDataValidator dataValidator;

            try
            {
                // DbLogon.SqlCommand supplies the command used for this one statement. The using
                // block disposes it when Save leaves the block, which is after PostSave has run.
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Branches on the key. Nonzero updates the existing row with only the changed
                    // columns; zero inserts a new row with every writable column.
                    if (ExistsInDatabase)
                    {
                        // The list records the operation type, the skipValidation flag and this
                        // object, then collects validation and SQL results.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // allow child classes to do something before commit to database
                        PreSave(operationResponseList, skipValidation);

                        // Validation runs after PreSave, so values a subclass sets in PreSave are
                        // the ones validated. When skipValidation is true, no validator is
                        // created.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            // The update is validated as ModelOperation.Update. The insert branch
                            // below passes ModelOperation.Insert, so a validator can apply
                            // different rules to each.
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // If the list reports an error, no statement runs and PostSave is not
                        // called, and Save returns the list as it stands.
                        if (!operationResponseList.IsError)
                        {
                            // first decides whether a comma goes before the next SET entry.
                            // fieldsChanged records whether any entry was added at all.
                            bool first = true;
                            bool fieldsChanged = false;

                            // The SET list is built one column at a time below. Example: if only
                            // FirstName and Zip differ from their snapshots, the text becomes
                            // "UPDATE [dbo].[ACA1095_C] SET [FirstName]=@FirstName,[Zip]=@Zip
                            // WHERE [SysRefNum]=@SysRefNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime" with four parameters.
                            sqlCommand.CommandText = "UPDATE [dbo].[ACA1095_C] SET ";

                            // Each column follows the same pattern. It compares the property with
                            // its snapshot field and, on a difference, appends "[Col]=@Col" and
                            // adds one parameter. String != is ordinal and case-sensitive, so
                            // "abc" to "ABC" counts as a change, and so does null versus an empty
                            // string.
                            if (TaxYear != _taxYear)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[TaxYear]=@TaxYear";
                                // String columns are sent as VarChar with their size constant,
                                // after passing through EvalSqlString with the arguments false and
                                // true.
                                SqlHelper.AddWithValue(sqlCommand, "@TaxYear", SqlDbType.VarChar, TAXYEAR_SIZE, EvalSqlString(false, true, TaxYear));

                                fieldsChanged = true;
                                first = false;
                            }
                            // Int, byte, bool and double columns use the short AddWithValue
                            // overload, with no SqlDbType or size.
                            if (SeqNum != _seqNum)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
                                SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                                fieldsChanged = true;
                                first = false;
                            }
                            // The parameter name must match the placeholder appended just above. A
                            // mismatch would leave a placeholder without a value when the
                            // statement runs.
                            if (FirstName != _firstName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
                                SqlHelper.AddWithValue(sqlCommand, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (LastName != _lastName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
                                SqlHelper.AddWithValue(sqlCommand, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (SS_Number != _sS_Number)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SS_Number]=@SS_Number";
                                SqlHelper.AddWithValue(sqlCommand, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, SS_Number));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Address != _address)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Address]=@Address";
                                SqlHelper.AddWithValue(sqlCommand, "@Address", SqlDbType.VarChar, ADDRESS_SIZE, EvalSqlString(false, true, Address));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (City != _city)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[City]=@City";
                                SqlHelper.AddWithValue(sqlCommand, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (State != _state)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Zip != _zip)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(sqlCommand, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));

                                fieldsChanged = true;
                                first = false;
                            }
                            // Age is compared as a byte and sent without a size, like SeqNum.
                            if (Age != _age)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Age]=@Age";
                                SqlHelper.AddWithValue(sqlCommand, "@Age", Age);

                                fieldsChanged = true;
                                first = false;
                            }
                            // Each of the thirteen flags is compared and sent as a bool parameter,
                            // although Init reads these columns back as bytes.
                            if (All12Months != _all12Months)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[All12Months]=@All12Months";
                                SqlHelper.AddWithValue(sqlCommand, "@All12Months", All12Months);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (January != _january)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[January]=@January";
                                SqlHelper.AddWithValue(sqlCommand, "@January", January);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (February != _february)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[February]=@February";
                                SqlHelper.AddWithValue(sqlCommand, "@February", February);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (March != _march)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[March]=@March";
                                SqlHelper.AddWithValue(sqlCommand, "@March", March);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (April != _april)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[April]=@April";
                                SqlHelper.AddWithValue(sqlCommand, "@April", April);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (May != _may)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[May]=@May";
                                SqlHelper.AddWithValue(sqlCommand, "@May", May);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (June != _june)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[June]=@June";
                                SqlHelper.AddWithValue(sqlCommand, "@June", June);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (July != _july)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[July]=@July";
                                SqlHelper.AddWithValue(sqlCommand, "@July", July);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (August != _august)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[August]=@August";
                                SqlHelper.AddWithValue(sqlCommand, "@August", August);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (September != _september)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[September]=@September";
                                SqlHelper.AddWithValue(sqlCommand, "@September", September);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (October != _october)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[October]=@October";
                                SqlHelper.AddWithValue(sqlCommand, "@October", October);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (November != _november)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[November]=@November";
                                SqlHelper.AddWithValue(sqlCommand, "@November", November);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (December != _december)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[December]=@December";
                                SqlHelper.AddWithValue(sqlCommand, "@December", December);

                                fieldsChanged = true;
                                first = false;
                            }
                            // PlanStartMonth uses the VarChar path with size 2, between the
                            // byte-backed month flags and CoveredIndividuals.
                            if (PlanStartMonth != _planStartMonth)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PlanStartMonth]=@PlanStartMonth";
                                SqlHelper.AddWithValue(sqlCommand, "@PlanStartMonth", SqlDbType.VarChar, PLANSTARTMONTH_SIZE, EvalSqlString(false, true, PlanStartMonth));

                                fieldsChanged = true;
                                first = false;
                            }
                            // CoveredIndividuals is a bool flag and is sent the same way as the
                            // month flags.
                            if (CoveredIndividuals != _coveredIndividuals)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[CoveredIndividuals]=@CoveredIndividuals";
                                SqlHelper.AddWithValue(sqlCommand, "@CoveredIndividuals", CoveredIndividuals);

                                fieldsChanged = true;
                                first = false;
                            }
                            // The 14 group has thirteen VarChar columns of size 2, each checked on
                            // its own so that any subset of months can be updated in one
                            // statement.
                            if (All12Months14 != _all12Months14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[All12Months14]=@All12Months14";
                                SqlHelper.AddWithValue(sqlCommand, "@All12Months14", SqlDbType.VarChar, ALL12MONTHS14_SIZE, EvalSqlString(false, true, All12Months14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jan14 != _jan14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jan14]=@Jan14";
                                SqlHelper.AddWithValue(sqlCommand, "@Jan14", SqlDbType.VarChar, JAN14_SIZE, EvalSqlString(false, true, Jan14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Feb14 != _feb14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Feb14]=@Feb14";
                                SqlHelper.AddWithValue(sqlCommand, "@Feb14", SqlDbType.VarChar, FEB14_SIZE, EvalSqlString(false, true, Feb14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Mar14 != _mar14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mar14]=@Mar14";
                                SqlHelper.AddWithValue(sqlCommand, "@Mar14", SqlDbType.VarChar, MAR14_SIZE, EvalSqlString(false, true, Mar14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Apr14 != _apr14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Apr14]=@Apr14";
                                SqlHelper.AddWithValue(sqlCommand, "@Apr14", SqlDbType.VarChar, APR14_SIZE, EvalSqlString(false, true, Apr14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (May14 != _may14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[May14]=@May14";
                                SqlHelper.AddWithValue(sqlCommand, "@May14", SqlDbType.VarChar, MAY14_SIZE, EvalSqlString(false, true, May14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jun14 != _jun14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jun14]=@Jun14";
                                SqlHelper.AddWithValue(sqlCommand, "@Jun14", SqlDbType.VarChar, JUN14_SIZE, EvalSqlString(false, true, Jun14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jul14 != _jul14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jul14]=@Jul14";
                                SqlHelper.AddWithValue(sqlCommand, "@Jul14", SqlDbType.VarChar, JUL14_SIZE, EvalSqlString(false, true, Jul14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Aug14 != _aug14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Aug14]=@Aug14";
                                SqlHelper.AddWithValue(sqlCommand, "@Aug14", SqlDbType.VarChar, AUG14_SIZE, EvalSqlString(false, true, Aug14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Sep14 != _sep14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sep14]=@Sep14";
                                SqlHelper.AddWithValue(sqlCommand, "@Sep14", SqlDbType.VarChar, SEP14_SIZE, EvalSqlString(false, true, Sep14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Oct14 != _oct14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Oct14]=@Oct14";
                                SqlHelper.AddWithValue(sqlCommand, "@Oct14", SqlDbType.VarChar, OCT14_SIZE, EvalSqlString(false, true, Oct14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Nov14 != _nov14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Nov14]=@Nov14";
                                SqlHelper.AddWithValue(sqlCommand, "@Nov14", SqlDbType.VarChar, NOV14_SIZE, EvalSqlString(false, true, Nov14));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Dec14 != _dec14)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Dec14]=@Dec14";
                                SqlHelper.AddWithValue(sqlCommand, "@Dec14", SqlDbType.VarChar, DEC14_SIZE, EvalSqlString(false, true, Dec14));

                                fieldsChanged = true;
                                first = false;
                            }
                            // The 15 group has thirteen double columns, compared with exact
                            // equality and sent without a size.
                            if (All12Months15 != _all12Months15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[All12Months15]=@All12Months15";
                                SqlHelper.AddWithValue(sqlCommand, "@All12Months15", All12Months15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jan15 != _jan15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jan15]=@Jan15";
                                SqlHelper.AddWithValue(sqlCommand, "@Jan15", Jan15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Feb15 != _feb15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Feb15]=@Feb15";
                                SqlHelper.AddWithValue(sqlCommand, "@Feb15", Feb15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Mar15 != _mar15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mar15]=@Mar15";
                                SqlHelper.AddWithValue(sqlCommand, "@Mar15", Mar15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Apr15 != _apr15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Apr15]=@Apr15";
                                SqlHelper.AddWithValue(sqlCommand, "@Apr15", Apr15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (May15 != _may15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[May15]=@May15";
                                SqlHelper.AddWithValue(sqlCommand, "@May15", May15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jun15 != _jun15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jun15]=@Jun15";
                                SqlHelper.AddWithValue(sqlCommand, "@Jun15", Jun15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jul15 != _jul15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jul15]=@Jul15";
                                SqlHelper.AddWithValue(sqlCommand, "@Jul15", Jul15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Aug15 != _aug15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Aug15]=@Aug15";
                                SqlHelper.AddWithValue(sqlCommand, "@Aug15", Aug15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Sep15 != _sep15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sep15]=@Sep15";
                                SqlHelper.AddWithValue(sqlCommand, "@Sep15", Sep15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Oct15 != _oct15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Oct15]=@Oct15";
                                SqlHelper.AddWithValue(sqlCommand, "@Oct15", Oct15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Nov15 != _nov15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Nov15]=@Nov15";
                                SqlHelper.AddWithValue(sqlCommand, "@Nov15", Nov15);

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Dec15 != _dec15)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Dec15]=@Dec15";
                                SqlHelper.AddWithValue(sqlCommand, "@Dec15", Dec15);

                                fieldsChanged = true;
                                first = false;
                            }
                            // The 16 group repeats the 14 group's pattern with the same size 2.
                            if (All12Months16 != _all12Months16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[All12Months16]=@All12Months16";
                                SqlHelper.AddWithValue(sqlCommand, "@All12Months16", SqlDbType.VarChar, ALL12MONTHS16_SIZE, EvalSqlString(false, true, All12Months16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jan16 != _jan16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jan16]=@Jan16";
                                SqlHelper.AddWithValue(sqlCommand, "@Jan16", SqlDbType.VarChar, JAN16_SIZE, EvalSqlString(false, true, Jan16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Feb16 != _feb16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Feb16]=@Feb16";
                                SqlHelper.AddWithValue(sqlCommand, "@Feb16", SqlDbType.VarChar, FEB16_SIZE, EvalSqlString(false, true, Feb16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Mar16 != _mar16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mar16]=@Mar16";
                                SqlHelper.AddWithValue(sqlCommand, "@Mar16", SqlDbType.VarChar, MAR16_SIZE, EvalSqlString(false, true, Mar16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Apr16 != _apr16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Apr16]=@Apr16";
                                SqlHelper.AddWithValue(sqlCommand, "@Apr16", SqlDbType.VarChar, APR16_SIZE, EvalSqlString(false, true, Apr16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (May16 != _may16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[May16]=@May16";
                                SqlHelper.AddWithValue(sqlCommand, "@May16", SqlDbType.VarChar, MAY16_SIZE, EvalSqlString(false, true, May16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jun16 != _jun16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jun16]=@Jun16";
                                SqlHelper.AddWithValue(sqlCommand, "@Jun16", SqlDbType.VarChar, JUN16_SIZE, EvalSqlString(false, true, Jun16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jul16 != _jul16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jul16]=@Jul16";
                                SqlHelper.AddWithValue(sqlCommand, "@Jul16", SqlDbType.VarChar, JUL16_SIZE, EvalSqlString(false, true, Jul16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Aug16 != _aug16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Aug16]=@Aug16";
                                SqlHelper.AddWithValue(sqlCommand, "@Aug16", SqlDbType.VarChar, AUG16_SIZE, EvalSqlString(false, true, Aug16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Sep16 != _sep16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sep16]=@Sep16";
                                SqlHelper.AddWithValue(sqlCommand, "@Sep16", SqlDbType.VarChar, SEP16_SIZE, EvalSqlString(false, true, Sep16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Oct16 != _oct16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Oct16]=@Oct16";
                                SqlHelper.AddWithValue(sqlCommand, "@Oct16", SqlDbType.VarChar, OCT16_SIZE, EvalSqlString(false, true, Oct16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Nov16 != _nov16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Nov16]=@Nov16";
                                SqlHelper.AddWithValue(sqlCommand, "@Nov16", SqlDbType.VarChar, NOV16_SIZE, EvalSqlString(false, true, Nov16));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Dec16 != _dec16)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Dec16]=@Dec16";
                                SqlHelper.AddWithValue(sqlCommand, "@Dec16", SqlDbType.VarChar, DEC16_SIZE, EvalSqlString(false, true, Dec16));

                                fieldsChanged = true;
                                first = false;
                            }
                            // The 17-group columns are VarChar(11), while the 14- and 16-groups
                            // are VarChar(2).
                            if (All12Months17 != _all12Months17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[All12Months17]=@All12Months17";
                                SqlHelper.AddWithValue(sqlCommand, "@All12Months17", SqlDbType.VarChar, ALL12MONTHS17_SIZE, EvalSqlString(false, true, All12Months17));

                                fieldsChanged = true;
                                first = false;
                            }
                            // Each 17-group month uses the same compare-and-append pattern as the
                            // groups above. Only the size constant differs.
                            if (Jan17 != _jan17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jan17]=@Jan17";
                                SqlHelper.AddWithValue(sqlCommand, "@Jan17", SqlDbType.VarChar, JAN17_SIZE, EvalSqlString(false, true, Jan17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Feb17 != _feb17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Feb17]=@Feb17";
                                SqlHelper.AddWithValue(sqlCommand, "@Feb17", SqlDbType.VarChar, FEB17_SIZE, EvalSqlString(false, true, Feb17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Mar17 != _mar17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mar17]=@Mar17";
                                SqlHelper.AddWithValue(sqlCommand, "@Mar17", SqlDbType.VarChar, MAR17_SIZE, EvalSqlString(false, true, Mar17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Apr17 != _apr17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Apr17]=@Apr17";
                                SqlHelper.AddWithValue(sqlCommand, "@Apr17", SqlDbType.VarChar, APR17_SIZE, EvalSqlString(false, true, Apr17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (May17 != _may17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[May17]=@May17";
                                SqlHelper.AddWithValue(sqlCommand, "@May17", SqlDbType.VarChar, MAY17_SIZE, EvalSqlString(false, true, May17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jun17 != _jun17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jun17]=@Jun17";
                                SqlHelper.AddWithValue(sqlCommand, "@Jun17", SqlDbType.VarChar, JUN17_SIZE, EvalSqlString(false, true, Jun17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Jul17 != _jul17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Jul17]=@Jul17";
                                SqlHelper.AddWithValue(sqlCommand, "@Jul17", SqlDbType.VarChar, JUL17_SIZE, EvalSqlString(false, true, Jul17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Aug17 != _aug17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Aug17]=@Aug17";
                                SqlHelper.AddWithValue(sqlCommand, "@Aug17", SqlDbType.VarChar, AUG17_SIZE, EvalSqlString(false, true, Aug17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Sep17 != _sep17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sep17]=@Sep17";
                                SqlHelper.AddWithValue(sqlCommand, "@Sep17", SqlDbType.VarChar, SEP17_SIZE, EvalSqlString(false, true, Sep17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Oct17 != _oct17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Oct17]=@Oct17";
                                SqlHelper.AddWithValue(sqlCommand, "@Oct17", SqlDbType.VarChar, OCT17_SIZE, EvalSqlString(false, true, Oct17));

                                fieldsChanged = true;
                                first = false;
                            }
                            if (Nov17 != _nov17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Nov17]=@Nov17";
                                SqlHelper.AddWithValue(sqlCommand, "@Nov17", SqlDbType.VarChar, NOV17_SIZE, EvalSqlString(false, true, Nov17));

                                fieldsChanged = true;
                                first = false;
                            }
                            // Dec17 is the last column that can enter the SET list. The audit
                            // columns never do, so an update leaves them as the database has them.
                            if (Dec17 != _dec17)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Dec17]=@Dec17";
                                SqlHelper.AddWithValue(sqlCommand, "@Dec17", SqlDbType.VarChar, DEC17_SIZE, EvalSqlString(false, true, Dec17));

                                fieldsChanged = true;
                                first = false;
                            }

                            // The WHERE clause is appended after the SET list whether or not
                            // anything changed, and it names the row by SysRefNum. The trailing
                            // space lets the concurrency condition follow directly.
                            sqlCommand.CommandText += " WHERE [SysRefNum]=@SysRefNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SysRefNum", SysRefNum);

                            // Optimistic concurrency: the update also requires the row's
                            // LastChangedDateTime to equal this object's LastChangedDateTime
                            // property. If the row's value has moved on since this object last
                            // read it, the statement matches no row. A missing value becomes IS
                            // NULL because "= NULL" never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The parameter is added only in the branch that uses it, so a
                                // NULL timestamp leaves no unused parameter on the command.
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the text would read "SET  WHERE", which is
                            // not valid SQL. The statement therefore runs only when at least one
                            // SET entry was added. An object with no changes makes no database
                            // call and is not refreshed, though PostSave still runs.
                            if (fieldsChanged)
                            {
                                // The outcome is recorded under the key "Save" in the response
                                // list, whether it succeeded or failed.
                                SqlResponse operationResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                operationResponseList.AddResult("Save", operationResponse);

                                // Refresh runs only when the update reports no error. Rereading
                                // the row makes the snapshot match the database, so the next Save
                                // uses the row's current LastChangedDateTime.
                                if (!operationResponse.IsError)
                                {
                                    Refresh();
                                }
                            }

                            // allow child classes to do something after commit to database
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else // insert
                    {
                        // Insert branch, taken when SysRefNum is 0. It follows the same PreSave,
                        // validate, execute, PostSave order as the update branch.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // allow child classes to do something before commit to database
                        PreSave(operationResponseList, skipValidation);

                        // As in the update branch, validation is skipped entirely when
                        // skipValidation is true.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        // Same gate as the update: any error in the list stops the insert and
                        // skips PostSave.
                        if (!operationResponseList.IsError)
                        {
                            // Lists 77 columns: every column except SysRefNum and the four audit
                            // columns. The VALUES list must keep the same order as the column
                            // list, and a parameter must be added below for each placeholder.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[ACA1095_C] ([TaxYear],[SeqNum],[FirstName],[LastName],[SS_Number],[Address],[City],[State],[Zip],[Age],[All12Months],[January],[February],[March],[April],[May],[June],[July],[August],[September],[October],[November],[December],[PlanStartMonth],[CoveredIndividuals],[All12Months14],[Jan14],[Feb14],[Mar14],[Apr14],[May14],[Jun14],[Jul14],[Aug14],[Sep14],[Oct14],[Nov14],[Dec14],[All12Months15],[Jan15],[Feb15],[Mar15],[Apr15],[May15],[Jun15],[Jul15],[Aug15],[Sep15],[Oct15],[Nov15],[Dec15],[All12Months16],[Jan16],[Feb16],[Mar16],[Apr16],[May16],[Jun16],[Jul16],[Aug16],[Sep16],[Oct16],[Nov16],[Dec16],[All12Months17],[Jan17],[Feb17],[Mar17],[Apr17],[May17],[Jun17],[Jul17],[Aug17],[Sep17],[Oct17],[Nov17],[Dec17]) VALUES (@TaxYear,@SeqNum,@FirstName,@LastName,@SS_Number,@Address,@City,@State,@Zip,@Age,@All12Months,@January,@February,@March,@April,@May,@June,@July,@August,@September,@October,@November,@December,@PlanStartMonth,@CoveredIndividuals,@All12Months14,@Jan14,@Feb14,@Mar14,@Apr14,@May14,@Jun14,@Jul14,@Aug14,@Sep14,@Oct14,@Nov14,@Dec14,@All12Months15,@Jan15,@Feb15,@Mar15,@Apr15,@May15,@Jun15,@Jul15,@Aug15,@Sep15,@Oct15,@Nov15,@Dec15,@All12Months16,@Jan16,@Feb16,@Mar16,@Apr16,@May16,@Jun16,@Jul16,@Aug16,@Sep16,@Oct16,@Nov16,@Dec16,@All12Months17,@Jan17,@Feb17,@Mar17,@Apr17,@May17,@Jun17,@Jul17,@Aug17,@Sep17,@Oct17,@Nov17,@Dec17)";

                            // Every string parameter is typed VarChar.
                            SqlHelper.AddWithValue(sqlCommand, "@TaxYear", SqlDbType.VarChar, TAXYEAR_SIZE, EvalSqlString(false, true, TaxYear));
                            // Unlike the update, every value is sent, including defaults such as
                            // 0, false and empty strings. No snapshot comparison is made.
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(sqlCommand, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(sqlCommand, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(sqlCommand, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, SS_Number));
                            SqlHelper.AddWithValue(sqlCommand, "@Address", SqlDbType.VarChar, ADDRESS_SIZE, EvalSqlString(false, true, Address));
                            SqlHelper.AddWithValue(sqlCommand, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(sqlCommand, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(sqlCommand, "@Age", Age);
                            // The thirteen flags go in as bool parameters through the same
                            // overload the update uses.
                            SqlHelper.AddWithValue(sqlCommand, "@All12Months", All12Months);
                            SqlHelper.AddWithValue(sqlCommand, "@January", January);
                            SqlHelper.AddWithValue(sqlCommand, "@February", February);
                            SqlHelper.AddWithValue(sqlCommand, "@March", March);
                            SqlHelper.AddWithValue(sqlCommand, "@April", April);
                            SqlHelper.AddWithValue(sqlCommand, "@May", May);
                            SqlHelper.AddWithValue(sqlCommand, "@June", June);
                            SqlHelper.AddWithValue(sqlCommand, "@July", July);
                            SqlHelper.AddWithValue(sqlCommand, "@August", August);
                            SqlHelper.AddWithValue(sqlCommand, "@September", September);
                            SqlHelper.AddWithValue(sqlCommand, "@October", October);
                            SqlHelper.AddWithValue(sqlCommand, "@November", November);
                            SqlHelper.AddWithValue(sqlCommand, "@December", December);
                            SqlHelper.AddWithValue(sqlCommand, "@PlanStartMonth", SqlDbType.VarChar, PLANSTARTMONTH_SIZE, EvalSqlString(false, true, PlanStartMonth));
                            SqlHelper.AddWithValue(sqlCommand, "@CoveredIndividuals", CoveredIndividuals);
                            SqlHelper.AddWithValue(sqlCommand, "@All12Months14", SqlDbType.VarChar, ALL12MONTHS14_SIZE, EvalSqlString(false, true, All12Months14));
                            SqlHelper.AddWithValue(sqlCommand, "@Jan14", SqlDbType.VarChar, JAN14_SIZE, EvalSqlString(false, true, Jan14));
                            SqlHelper.AddWithValue(sqlCommand, "@Feb14", SqlDbType.VarChar, FEB14_SIZE, EvalSqlString(false, true, Feb14));
                            SqlHelper.AddWithValue(sqlCommand, "@Mar14", SqlDbType.VarChar, MAR14_SIZE, EvalSqlString(false, true, Mar14));
                            SqlHelper.AddWithValue(sqlCommand, "@Apr14", SqlDbType.VarChar, APR14_SIZE, EvalSqlString(false, true, Apr14));
                            SqlHelper.AddWithValue(sqlCommand, "@May14", SqlDbType.VarChar, MAY14_SIZE, EvalSqlString(false, true, May14));
                            SqlHelper.AddWithValue(sqlCommand, "@Jun14", SqlDbType.VarChar, JUN14_SIZE, EvalSqlString(false, true, Jun14));
                            SqlHelper.AddWithValue(sqlCommand, "@Jul14", SqlDbType.VarChar, JUL14_SIZE, EvalSqlString(false, true, Jul14));
                            SqlHelper.AddWithValue(sqlCommand, "@Aug14", SqlDbType.VarChar, AUG14_SIZE, EvalSqlString(false, true, Aug14));
                            SqlHelper.AddWithValue(sqlCommand, "@Sep14", SqlDbType.VarChar, SEP14_SIZE, EvalSqlString(false, true, Sep14));
                            SqlHelper.AddWithValue(sqlCommand, "@Oct14", SqlDbType.VarChar, OCT14_SIZE, EvalSqlString(false, true, Oct14));
                            SqlHelper.AddWithValue(sqlCommand, "@Nov14", SqlDbType.VarChar, NOV14_SIZE, EvalSqlString(false, true, Nov14));
                            SqlHelper.AddWithValue(sqlCommand, "@Dec14", SqlDbType.VarChar, DEC14_SIZE, EvalSqlString(false, true, Dec14));
                            // The 15 group goes in as doubles, with no size argument.
                            SqlHelper.AddWithValue(sqlCommand, "@All12Months15", All12Months15);
                            SqlHelper.AddWithValue(sqlCommand, "@Jan15", Jan15);
                            SqlHelper.AddWithValue(sqlCommand, "@Feb15", Feb15);
                            SqlHelper.AddWithValue(sqlCommand, "@Mar15", Mar15);
                            SqlHelper.AddWithValue(sqlCommand, "@Apr15", Apr15);
                            SqlHelper.AddWithValue(sqlCommand, "@May15", May15);
                            SqlHelper.AddWithValue(sqlCommand, "@Jun15", Jun15);
                            SqlHelper.AddWithValue(sqlCommand, "@Jul15", Jul15);
                            SqlHelper.AddWithValue(sqlCommand, "@Aug15", Aug15);
                            SqlHelper.AddWithValue(sqlCommand, "@Sep15", Sep15);
                            SqlHelper.AddWithValue(sqlCommand, "@Oct15", Oct15);
                            SqlHelper.AddWithValue(sqlCommand, "@Nov15", Nov15);
                            SqlHelper.AddWithValue(sqlCommand, "@Dec15", Dec15);
                            SqlHelper.AddWithValue(sqlCommand, "@All12Months16", SqlDbType.VarChar, ALL12MONTHS16_SIZE, EvalSqlString(false, true, All12Months16));
                            SqlHelper.AddWithValue(sqlCommand, "@Jan16", SqlDbType.VarChar, JAN16_SIZE, EvalSqlString(false, true, Jan16));
                            SqlHelper.AddWithValue(sqlCommand, "@Feb16", SqlDbType.VarChar, FEB16_SIZE, EvalSqlString(false, true, Feb16));
                            SqlHelper.AddWithValue(sqlCommand, "@Mar16", SqlDbType.VarChar, MAR16_SIZE, EvalSqlString(false, true, Mar16));
                            SqlHelper.AddWithValue(sqlCommand, "@Apr16", SqlDbType.VarChar, APR16_SIZE, EvalSqlString(false, true, Apr16));
                            SqlHelper.AddWithValue(sqlCommand, "@May16", SqlDbType.VarChar, MAY16_SIZE, EvalSqlString(false, true, May16));
                            SqlHelper.AddWithValue(sqlCommand, "@Jun16", SqlDbType.VarChar, JUN16_SIZE, EvalSqlString(false, true, Jun16));
                            SqlHelper.AddWithValue(sqlCommand, "@Jul16", SqlDbType.VarChar, JUL16_SIZE, EvalSqlString(false, true, Jul16));
                            SqlHelper.AddWithValue(sqlCommand, "@Aug16", SqlDbType.VarChar, AUG16_SIZE, EvalSqlString(false, true, Aug16));
                            SqlHelper.AddWithValue(sqlCommand, "@Sep16", SqlDbType.VarChar, SEP16_SIZE, EvalSqlString(false, true, Sep16));
                            SqlHelper.AddWithValue(sqlCommand, "@Oct16", SqlDbType.VarChar, OCT16_SIZE, EvalSqlString(false, true, Oct16));
                            SqlHelper.AddWithValue(sqlCommand, "@Nov16", SqlDbType.VarChar, NOV16_SIZE, EvalSqlString(false, true, Nov16));
                            SqlHelper.AddWithValue(sqlCommand, "@Dec16", SqlDbType.VarChar, DEC16_SIZE, EvalSqlString(false, true, Dec16));
                            SqlHelper.AddWithValue(sqlCommand, "@All12Months17", SqlDbType.VarChar, ALL12MONTHS17_SIZE, EvalSqlString(false, true, All12Months17));
                            SqlHelper.AddWithValue(sqlCommand, "@Jan17", SqlDbType.VarChar, JAN17_SIZE, EvalSqlString(false, true, Jan17));
                            SqlHelper.AddWithValue(sqlCommand, "@Feb17", SqlDbType.VarChar, FEB17_SIZE, EvalSqlString(false, true, Feb17));
                            SqlHelper.AddWithValue(sqlCommand, "@Mar17", SqlDbType.VarChar, MAR17_SIZE, EvalSqlString(false, true, Mar17));
                            SqlHelper.AddWithValue(sqlCommand, "@Apr17", SqlDbType.VarChar, APR17_SIZE, EvalSqlString(false, true, Apr17));
                            SqlHelper.AddWithValue(sqlCommand, "@May17", SqlDbType.VarChar, MAY17_SIZE, EvalSqlString(false, true, May17));
                            SqlHelper.AddWithValue(sqlCommand, "@Jun17", SqlDbType.VarChar, JUN17_SIZE, EvalSqlString(false, true, Jun17));
                            SqlHelper.AddWithValue(sqlCommand, "@Jul17", SqlDbType.VarChar, JUL17_SIZE, EvalSqlString(false, true, Jul17));
                            SqlHelper.AddWithValue(sqlCommand, "@Aug17", SqlDbType.VarChar, AUG17_SIZE, EvalSqlString(false, true, Aug17));
                            SqlHelper.AddWithValue(sqlCommand, "@Sep17", SqlDbType.VarChar, SEP17_SIZE, EvalSqlString(false, true, Sep17));
                            SqlHelper.AddWithValue(sqlCommand, "@Oct17", SqlDbType.VarChar, OCT17_SIZE, EvalSqlString(false, true, Oct17));
                            SqlHelper.AddWithValue(sqlCommand, "@Nov17", SqlDbType.VarChar, NOV17_SIZE, EvalSqlString(false, true, Nov17));
                            SqlHelper.AddWithValue(sqlCommand, "@Dec17", SqlDbType.VarChar, DEC17_SIZE, EvalSqlString(false, true, Dec17));

                            // The helper runs the insert and returns the new row's identity in
                            // operationResponse.Identity.
                            SqlResponse operationResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            operationResponseList.AddResult("Save", operationResponse);

                            if (!operationResponse.IsError)
                            {
                                // The identity must be assigned before Refresh, because Refresh
                                // selects by SysRefNum. Afterwards ExistsInDatabase is true, so
                                // the next Save updates this row. Refresh then loads every column
                                // of the new row, including the five the insert did not send.
                                SysRefNum = operationResponse.Identity;
                                Refresh();
                            }

                            // allow child classes to do something after commit to database
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from building or running the statement lands here, and nothing is
                // rethrown to the caller.
                LOG.Error(e);
                // If the exception came before a list existed, for example while getting the
                // command, one is created now so callers always get a non-null list. The operation
                // type is chosen from ExistsInDatabase at this point.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception itself becomes a "Save" result in the list.
                operationResponseList.AddResult("Save", e);
            }

            // Callers must inspect the returned list to learn whether the save succeeded, since
            // failures are not thrown.
            return operationResponseList;
        }

        /// <summary>
        /// Repopulate object from database row.  Properties that were changed since object initialization or last save are reset from database.
        /// </summary>
        /// <returns>True if refresh is successful, False if there are problems refreshing from database</returns>
        public override bool Refresh()
        {
            // Stays false unless a row is actually read, so both a missing row and an exception
            // give false.
            bool refreshSuccess = false;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Uses the current SysRefNum. On an object whose key is 0, the query looks for
                    // row 0.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SysRefNum]=@SysRefNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SysRefNum", SysRefNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // When no row matches, nothing is changed and the method returns false.
                        // When one does, Init overwrites every field and property, discarding any
                        // unsaved edits and merged values.
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshSuccess = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and the object is left as Init had it when the failure
                // occurred.
                LOG.Error(e);
                refreshSuccess = false;
            }

            return refreshSuccess;
        }


        /// <summary>
        /// Get a specific record from the database by the primary key
        /// </summary>
        /// <param name="SysRefNum">primary key value</param>        
        /// <returns>Object that was queried from database based on  primary key value</returns>
        public static ACA1095_C Get(int SysRefNum)
        {
            // Null is returned both when no row has this key and when the query fails; only the
            // log tells the two apart.
            ACA1095_C aca1095_C = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SysRefNum]=@SysRefNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SysRefNum", SysRefNum);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // Only the first row is read. SysRefNum is the key this class updates and
                        // deletes by, so at most one row is expected.
                        if (rs.Read())
                        {
                            // The reader constructor fills both snapshot and properties, so the
                            // returned object has no pending changes.
                            aca1095_C = new ACA1095_C(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                aca1095_C = null;
            }

            return aca1095_C;
        }

        /// <summary>
        /// Get a collection of records from the database by the primary key
        /// </summary>
        /// <param name="SysRefNum">list of primary key values</param>        
        /// <returns>List of objects queried from database ordered based on  primary key values</returns>
        public static List<ACA1095_C> Get(List<int> SysRefNum)
        {
            // Starts empty, so an empty key list or a query with no matches returns an empty list.
            List<ACA1095_C> aca1095_Cs = new List<ACA1095_C>();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the condition over [SysRefNum] for the
                    // given keys to the text ending in "WHERE ", together with its parameters.
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SysRefNum]", SysRefNum, false, false);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // One object is added per returned row. Keys with no row are simply
                        // absent, so the result can be shorter than the input.
                        while (rs.Read())
                        {
                            aca1095_Cs.Add(new ACA1095_C(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On failure, objects already read are discarded and an empty list is returned,
                // the same result as no matches.
                aca1095_Cs = new List<ACA1095_C>();
            }

            return aca1095_Cs;
        }

        /// <summary>
        /// Reset object properties to last cached values
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every snapshot field back into its property, including SysRefNum and the
            // audit values. Unsaved edits and Merge results are undone, and Save would then find
            // no column to update. It does not touch the database; Refresh is the way to pick up
            // the row's current state.
            SysRefNum = _sysRefNum;
            TaxYear = _taxYear;
            SeqNum = _seqNum;
            FirstName = _firstName;
            LastName = _lastName;
            SS_Number = _sS_Number;
            Address = _address;
            City = _city;
            State = _state;
            Zip = _zip;
            Age = _age;
            All12Months = _all12Months;
            January = _january;
            February = _february;
            March = _march;
            April = _april;
            May = _may;
            June = _june;
            July = _july;
            August = _august;
            September = _september;
            October = _october;
            November = _november;
            December = _december;
            PlanStartMonth = _planStartMonth;
            CoveredIndividuals = _coveredIndividuals;
            All12Months14 = _all12Months14;
            Jan14 = _jan14;
            Feb14 = _feb14;
            Mar14 = _mar14;
            Apr14 = _apr14;
            May14 = _may14;
            Jun14 = _jun14;
            Jul14 = _jul14;
            Aug14 = _aug14;
            Sep14 = _sep14;
            Oct14 = _oct14;
            Nov14 = _nov14;
            Dec14 = _dec14;
            All12Months15 = _all12Months15;
            Jan15 = _jan15;
            Feb15 = _feb15;
            Mar15 = _mar15;
            Apr15 = _apr15;
            May15 = _may15;
            Jun15 = _jun15;
            Jul15 = _jul15;
            Aug15 = _aug15;
            Sep15 = _sep15;
            Oct15 = _oct15;
            Nov15 = _nov15;
            Dec15 = _dec15;
            All12Months16 = _all12Months16;
            Jan16 = _jan16;
            Feb16 = _feb16;
            Mar16 = _mar16;
            Apr16 = _apr16;
            May16 = _may16;
            Jun16 = _jun16;
            Jul16 = _jul16;
            Aug16 = _aug16;
            Sep16 = _sep16;
            Oct16 = _oct16;
            Nov16 = _nov16;
            Dec16 = _dec16;
            All12Months17 = _all12Months17;
            Jan17 = _jan17;
            Feb17 = _feb17;
            Mar17 = _mar17;
            Apr17 = _apr17;
            May17 = _may17;
            Jun17 = _jun17;
            Jul17 = _jul17;
            Aug17 = _aug17;
            Sep17 = _sep17;
            Oct17 = _oct17;
            Nov17 = _nov17;
            Dec17 = _dec17;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete the record from the database and return results in OperationResponseList
        /// </summary>
        /// <param name="skipValidation">Set to true to skip checks for DataValidationErrors and SqlExceptions before attempting delete.  Validation is called if not skipped and can return errors</param>
        /// <returns>List of SqlResponse to provided details about success or failure</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created up front, unlike in Save, so the catch block can always add its result to
            // it.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Validation as ModelOperation.Delete runs unless skipped. An error it reports
                    // stops the delete before any SQL is built.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        // Deletes by key alone, without the LastChangedDateTime condition that
                        // Save uses. No ExistsInDatabase check is made, so on an unsaved object
                        // the statement targets SysRefNum 0.
                        sqlCommand.CommandText = "DELETE FROM [dbo].[ACA1095_C] WHERE [SysRefNum]=@SysRefNum";
                        SqlHelper.AddWithValue(sqlCommand, "@SysRefNum", SysRefNum);

                        // The outcome is recorded under the key "Delete" in the response list.
                        SqlResponse operationResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        operationResponseList.AddResult("Delete", operationResponse);

                        // PostDelete is called for every attempted delete, whether it succeeded or
                        // not, after its result has been added to the list.
                        PostDelete(operationResponseList);

                        // On success, the key and audit values are cleared in both field and
                        // property, so the object reads as new. The other column values stay, so a
                        // later Save would insert them as a new row with a new key.
                        if (!operationResponse.IsError)
                        {
                            SysRefNum = _sysRefNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and added as a "Delete" result. The key is not cleared,
                // so the object still refers to its row.
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            }

            return operationResponseList;
        }

        public override string ToString()
        {
            // Returns the fixed table name, the same for every instance regardless of key or
            // contents.
            return "ACA1095_C";
        }

        public override bool Equals(Object obj)
        {
            // Two objects are equal when both are ACA1095_C with the same SysRefNum, whatever
            // their other values. Any two unsaved objects, both with key 0, are equal to each
            // other.
            return (obj != null && obj is ACA1095_C && ((ACA1095_C)obj).SysRefNum == SysRefNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SysRefNum. Insert and delete change the key, so an
            // instance's hash changes across those calls. An instance kept in a hash-based
            // collection while being saved or deleted will no longer be found under its old hash.
            return SysRefNum.GetHashCode();
        }


        /// <summary>
        /// Allow child classes to initialize properties on constructor 
        /// </summary>
        /// <param name="isDefaultConstructor"> true if call is from default constructor, false if from copy constructor or NewInstance() method</param>
        protected override void AddOnInit(bool isDefaultConstructor) { }

        /// <summary>
        /// Triggered after save has commited to database.
        /// Is not called if validation fails and insert or update is skipped.
        /// </summary>
        /// <param name="operationResponseList">List of SqlResponse that was returned from save method</param>
        /// <param name="skipValidation">Value passed into save method</param>
        protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation) { }


        #endregion Methods

        #region Static Methods

        /// <summary>
        /// Get a full collection of records from the database
        /// </summary>
        /// Use this for small tables which will not create a large collection
        public static List<ACA1095_C> GetAll()
        {
            // Starts empty, so an empty table returns an empty list.
            List<ACA1095_C> aca1095_Cs = new List<ACA1095_C>();

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // BASE_QUERY has no WHERE clause, so every row in the table is read and held
                    // in memory at once.
                    sqlCommand.CommandText = BASE_QUERY;

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a fully loaded object with no pending changes,
                            // built through the reader constructor.
                            ACA1095_C aca1095_C = new ACA1095_C(rs);
                            aca1095_Cs.Add(aca1095_C);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On failure, rows already read are discarded and an empty list is returned, just
                // as for an empty table.
                aca1095_Cs = new List<ACA1095_C>();
            }

            return aca1095_Cs;
        }


        #endregion Static Methods
    }
}
