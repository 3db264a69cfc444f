/*
 * Maps one row of the EDC_855Header table onto one object and reads and writes that row with
 * parameterised SQL. Every column has two copies: a public property that callers edit and a
 * private cached field that holds the value last read or saved. The reader constructor and Refresh
 * fill both copies from a query built on BASE_QUERY. Save compares each property with its cached
 * copy, so an UPDATE sends only the columns that differ, and a row with no key goes through an
 * INSERT instead. After any successful write the row is read back through Refresh, so both copies
 * match the database again. Merge and ResetFromCached change only the properties and leave the
 * cached copies as they are.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A EDC_855Header
    /// 
    /// Absolute primary key is: [SeqNum]
    ///
    /// </summary>
    public class EDC_855Header : AbstractModel
    {
        #region Cached Values

        /// <summary>
        /// Holds the key as last read, inserted or reset. It is a baseline for ResetFromCached
        /// only, because Save never compares SeqNum and never includes it in the SET list.
        /// </summary>
        private int _seqNum;
        /// <summary>
        /// The cached copy of the only plain int data column. Save compares it with
        /// EC850Header_SeqNum and sends that value without a SqlDbType or size, unlike the string
        /// columns.
        /// </summary>
        private int _eC850Header_SeqNum;
        /// <summary>
        /// Each private string field below is the baseline for the property of the same name. It is
        /// set together with the property in the constructors, in Init and in Delete, and nowhere
        /// else, so the difference between the two is what Save's UPDATE sends.
        /// </summary>
        private string _inv_Num;
        /// <summary>
        /// The ISA_ fields run from 1 to 16 with no gaps. They match BASE_QUERY ordinals 3 to 18
        /// and the ISA_n_SIZE constants one for one.
        /// </summary>
        private string _iSA_1;
        private string _iSA_2;
        private string _iSA_3;
        private string _iSA_4;
        private string _iSA_5;
        private string _iSA_6;
        private string _iSA_7;
        private string _iSA_8;
        private string _iSA_9;
        private string _iSA_10;
        private string _iSA_11;
        private string _iSA_12;
        private string _iSA_13;
        private string _iSA_14;
        private string _iSA_15;
        private string _iSA_16;
        /// <summary>
        /// GS_1 to GS_8 follow straight after the ISA_ group, at reader ordinals 19 to 26.
        /// </summary>
        private string _gS_1;
        private string _gS_2;
        private string _gS_3;
        private string _gS_4;
        private string _gS_5;
        private string _gS_6;
        private string _gS_7;
        private string _gS_8;
        private string _sT_1;
        private string _sT_2;
        /// <summary>
        /// BAK_1 to BAK_4 are followed by _bak_7 and not by a fifth BAK_ field, so the numbers in
        /// these names are not consecutive.
        /// </summary>
        private string _bAK_1;
        private string _bAK_2;
        private string _bAK_3;
        private string _bAK_4;
        /// <summary>
        /// This field and its property, column and parameter are spelled Bak_7 in mixed case, while
        /// the size constant is BAK_7_SIZE. Keep that spelling when editing the SQL text by hand.
        /// </summary>
        private string _bak_7;
        /// <summary>
        /// The REF_ fields come in pairs that share a suffix (_Acct, _Code, _Depart, _Resv). Within
        /// each pair the _1 column has a smaller size constant than the _2 column.
        /// </summary>
        private string _rEF_1_Acct;
        private string _rEF_2_Acct;
        private string _rEF_1_Code;
        private string _rEF_2_Code;
        private string _rEF_1_Depart;
        private string _rEF_2_Depart;
        private string _rEF_1_Resv;
        private string _rEF_2_Resv;
        /// <summary>
        /// Single cached strings from FOB_1 through MSG_1. They occupy reader ordinals 42 to 55 in
        /// the order declared here.
        /// </summary>
        private string _fOB_1;
        private string _fOB_2;
        private string _fOB_3;
        private string _cSH_1;
        private string _iTD_12;
        private string _dTM_1;
        private string _dTM_2;
        private string _tD5_2;
        private string _tD5_3;
        private string _tD4_1;
        private string _tD4_4;
        private string _n9_1;
        private string _n9_2;
        /// <summary>
        /// MSG_1 has the largest size constant in the class, 1000, against 80 or less for every
        /// other data column.
        /// </summary>
        private string _mSG_1;
        /// <summary>
        /// The _BT suffix group holds N1 (four parts), N3 (two), N4 (three) and then the two PER_
        /// _OC fields, at reader ordinals 56 to 66.
        /// </summary>
        private string _n1_1_BT;
        private string _n1_2_BT;
        private string _n1_3_BT;
        private string _n1_4_BT;
        private string _n3_1_BT;
        private string _n3_2_BT;
        private string _n4_1_BT;
        private string _n4_2_BT;
        private string _n4_3_BT;
        private string _pER_1_OC;
        private string _pER_2_OC;
        /// <summary>
        /// The _ST suffix group repeats the N1, N3 and N4 layout of the _BT group, but with only
        /// two N1 parts. It occupies ordinals 67 to 73.
        /// </summary>
        private string _n1_1_ST;
        private string _n1_2_ST;
        private string _n3_1_ST;
        private string _n3_2_ST;
        private string _n4_1_ST;
        private string _n4_2_ST;
        private string _n4_3_ST;
        /// <summary>
        /// The _OB group has two N1 parts, and the _DC group after it numbers its parts 1, 3 and 4.
        /// </summary>
        private string _n1_1_OB;
        private string _n1_2_OB;
        private string _pER_1_DC;
        private string _pER_3_DC;
        private string _pER_4_DC;
        /// <summary>
        /// CTT_01 through IEA_02 use two-digit suffixes, unlike the earlier groups. They are the
        /// last data columns before the audit-named columns at ordinals 86 to 91.
        /// </summary>
        private string _cTT_01;
        private string _sE_01;
        private string _sE_02;
        private string _gE_01;
        private string _gE_02;
        private string _iEA_01;
        private string _iEA_02;
        /// <summary>
        /// InsertLocation is the only audit-named column that Save writes. It appears in both the
        /// INSERT column list and the UPDATE comparisons.
        /// </summary>
        private string _insertLocation;
        /// <summary>
        /// InsertedBy, InsertedDateTime and LastChangedBy are never part of an INSERT or UPDATE
        /// here. Their cached values come only from Init, or from the constructors and Delete
        /// resetting them.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Unlike the other date-like columns, InsertDate is read from the reader as a string and
        /// parsed by Types.Date.DateFromString, so its cached value is a Date object and not a
        /// DateTime.
        /// </summary>
        private Zenlavo.Model.Types.Date _insertDate;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// The cached copy of the value used for the UPDATE's row-match condition. Note that Save
        /// reads the property, not this field, when it builds that condition.
        /// </summary>
        private Nullable<DateTime> _lastChangedDateTime;

        /// <summary>
        /// One logger per class, named after the full type name. Every catch block in the class
        /// logs here before it turns the exception into a result or a default return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_855Header).FullName);

        #endregion

        #region Constructors
    	
    	/// <summary>
    	/// Construct a new instance with the default constructor.
    	/// </summary>
        public EDC_855Header() : base()
        {
            
            // Each chained assignment sets the property and its cached copy to the same value, so
            // a new instance has no pending differences. A SeqNum of 0 makes ExistsInDatabase
            // false, so the first Save takes the INSERT path.
            SeqNum = _seqNum = 0;
            
            EC850Header_SeqNum = _eC850Header_SeqNum = 0;
            
            // String columns start as empty strings rather than null. An instance built here
            // therefore holds no null strings unless a caller assigns one later.
            Inv_Num = _inv_Num = "";
            
            // The ISA_, GS_, ST_ and BAK_ strings get the same empty default. Because property and
            // cache start equal, an INSERT is the only way these defaults reach the database.
            ISA_1 = _iSA_1 = "";
            
            ISA_2 = _iSA_2 = "";
            
            ISA_3 = _iSA_3 = "";
            
            ISA_4 = _iSA_4 = "";
            
            ISA_5 = _iSA_5 = "";
            
            ISA_6 = _iSA_6 = "";
            
            ISA_7 = _iSA_7 = "";
            
            ISA_8 = _iSA_8 = "";
            
            ISA_9 = _iSA_9 = "";
            
            ISA_10 = _iSA_10 = "";
            
            ISA_11 = _iSA_11 = "";
            
            ISA_12 = _iSA_12 = "";
            
            ISA_13 = _iSA_13 = "";
            
            ISA_14 = _iSA_14 = "";
            
            ISA_15 = _iSA_15 = "";
            
            ISA_16 = _iSA_16 = "";
            
            GS_1 = _gS_1 = "";
            
            GS_2 = _gS_2 = "";
            
            GS_3 = _gS_3 = "";
            
            GS_4 = _gS_4 = "";
            
            GS_5 = _gS_5 = "";
            
            GS_6 = _gS_6 = "";
            
            GS_7 = _gS_7 = "";
            
            GS_8 = _gS_8 = "";
            
            ST_1 = _sT_1 = "";
            
            ST_2 = _sT_2 = "";
            
            BAK_1 = _bAK_1 = "";
            
            BAK_2 = _bAK_2 = "";
            
            BAK_3 = _bAK_3 = "";
            
            BAK_4 = _bAK_4 = "";
            
            // Bak_7 is initialised like the rest despite its mixed-case name; the property and
            // field names must match for the chained assignment to compile.
            Bak_7 = _bak_7 = "";
            
            REF_1_Acct = _rEF_1_Acct = "";
            
            REF_2_Acct = _rEF_2_Acct = "";
            
            REF_1_Code = _rEF_1_Code = "";
            
            REF_2_Code = _rEF_2_Code = "";
            
            REF_1_Depart = _rEF_1_Depart = "";
            
            REF_2_Depart = _rEF_2_Depart = "";
            
            REF_1_Resv = _rEF_1_Resv = "";
            
            REF_2_Resv = _rEF_2_Resv = "";
            
            // The defaults from FOB_1 to the _OB, _DC and trailing 01/02 groups follow the
            // declaration order above, which also matches the reader ordinal order.
            FOB_1 = _fOB_1 = "";
            
            FOB_2 = _fOB_2 = "";
            
            FOB_3 = _fOB_3 = "";
            
            CSH_1 = _cSH_1 = "";
            
            ITD_12 = _iTD_12 = "";
            
            DTM_1 = _dTM_1 = "";
            
            DTM_2 = _dTM_2 = "";
            
            TD5_2 = _tD5_2 = "";
            
            TD5_3 = _tD5_3 = "";
            
            TD4_1 = _tD4_1 = "";
            
            TD4_4 = _tD4_4 = "";
            
            N9_1 = _n9_1 = "";
            
            N9_2 = _n9_2 = "";
            
            MSG_1 = _mSG_1 = "";
            
            N1_1_BT = _n1_1_BT = "";
            
            N1_2_BT = _n1_2_BT = "";
            
            N1_3_BT = _n1_3_BT = "";
            
            N1_4_BT = _n1_4_BT = "";
            
            N3_1_BT = _n3_1_BT = "";
            
            N3_2_BT = _n3_2_BT = "";
            
            N4_1_BT = _n4_1_BT = "";
            
            N4_2_BT = _n4_2_BT = "";
            
            N4_3_BT = _n4_3_BT = "";
            
            PER_1_OC = _pER_1_OC = "";
            
            PER_2_OC = _pER_2_OC = "";
            
            N1_1_ST = _n1_1_ST = "";
            
            N1_2_ST = _n1_2_ST = "";
            
            N3_1_ST = _n3_1_ST = "";
            
            N3_2_ST = _n3_2_ST = "";
            
            N4_1_ST = _n4_1_ST = "";
            
            N4_2_ST = _n4_2_ST = "";
            
            N4_3_ST = _n4_3_ST = "";
            
            N1_1_OB = _n1_1_OB = "";
            
            N1_2_OB = _n1_2_OB = "";
            
            PER_1_DC = _pER_1_DC = "";
            
            PER_3_DC = _pER_3_DC = "";
            
            PER_4_DC = _pER_4_DC = "";
            
            CTT_01 = _cTT_01 = "";
            
            SE_01 = _sE_01 = "";
            
            SE_02 = _sE_02 = "";
            
            GE_01 = _gE_01 = "";
            
            GE_02 = _gE_02 = "";
            
            IEA_01 = _iEA_01 = "";
            
            IEA_02 = _iEA_02 = "";
            
            // InsertLocation defaults to an empty string, so an INSERT with no location supplied
            // sends whatever EvalSqlString returns for an empty string.
            InsertLocation = _insertLocation = "";
            
            // InsertedBy starts empty and stays empty through Save, because no SQL here writes it.
            // It only gets a value when Refresh or the reader constructor reads one back.
            InsertedBy = _insertedBy = "";
            
            // InsertDate starts as null and is sent to the INSERT as is, through the overload of
            // AddWithValue that takes no type or size.
            InsertDate = _insertDate = null;
            
            // The nullable date-time columns start as null. They only change when Refresh reads
            // the stored row after a successful insert or update.
            InsertedDateTime = _insertedDateTime = null;
            
            LastChangedBy = _lastChangedBy = "";
            
            // A null LastChangedDateTime makes an UPDATE match with IS NULL. An instance that has
            // not been read back therefore matches only rows whose column is also NULL.
            LastChangedDateTime = _lastChangedDateTime = null;
            
            // AddOnInit(true) runs here after every field has its default. The copy and reader
            // constructors chain to this one, so for them it runs with true before their own
            // AddOnInit(false).
            AddOnInit(true);
        }
        
        /// <summary>
        /// Construct a new instance by cloning the passed in parameter.
        /// </summary>
        public EDC_855Header(EDC_855Header edc_855header, bool clearPrimaryKey = true) : this()
        {
            // With a null source the clone keeps the defaults from the chained constructor, and
            // AddOnInit(false) is skipped, so only AddOnInit(true) has run.
            if (edc_855header != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0 and the clone's first
                // Save inserts a new row. Passing false keeps the source's key, so Save updates
                // that same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = edc_855header.SeqNum;
                }   
                            
                // The clone takes the source's current property values, not its cached ones, and
                // stores them as both property and cache. For example, if the source reads ISA_1
                // "AA" but now holds "BB", a key-keeping clone has "BB" in both copies, so its
                // Save sends no ISA_1 change and the row keeps "AA".
                EC850Header_SeqNum = _eC850Header_SeqNum = edc_855header.EC850Header_SeqNum;
                            
                Inv_Num = _inv_Num = edc_855header.Inv_Num;
                            
                ISA_1 = _iSA_1 = edc_855header.ISA_1;
                            
                ISA_2 = _iSA_2 = edc_855header.ISA_2;
                            
                ISA_3 = _iSA_3 = edc_855header.ISA_3;
                            
                ISA_4 = _iSA_4 = edc_855header.ISA_4;
                            
                ISA_5 = _iSA_5 = edc_855header.ISA_5;
                            
                ISA_6 = _iSA_6 = edc_855header.ISA_6;
                            
                ISA_7 = _iSA_7 = edc_855header.ISA_7;
                            
                ISA_8 = _iSA_8 = edc_855header.ISA_8;
                            
                ISA_9 = _iSA_9 = edc_855header.ISA_9;
                            
                ISA_10 = _iSA_10 = edc_855header.ISA_10;
                            
                ISA_11 = _iSA_11 = edc_855header.ISA_11;
                            
                ISA_12 = _iSA_12 = edc_855header.ISA_12;
                            
                ISA_13 = _iSA_13 = edc_855header.ISA_13;
                            
                ISA_14 = _iSA_14 = edc_855header.ISA_14;
                            
                ISA_15 = _iSA_15 = edc_855header.ISA_15;
                            
                ISA_16 = _iSA_16 = edc_855header.ISA_16;
                            
                GS_1 = _gS_1 = edc_855header.GS_1;
                            
                GS_2 = _gS_2 = edc_855header.GS_2;
                            
                GS_3 = _gS_3 = edc_855header.GS_3;
                            
                GS_4 = _gS_4 = edc_855header.GS_4;
                            
                GS_5 = _gS_5 = edc_855header.GS_5;
                            
                GS_6 = _gS_6 = edc_855header.GS_6;
                            
                GS_7 = _gS_7 = edc_855header.GS_7;
                            
                GS_8 = _gS_8 = edc_855header.GS_8;
                            
                ST_1 = _sT_1 = edc_855header.ST_1;
                            
                ST_2 = _sT_2 = edc_855header.ST_2;
                            
                BAK_1 = _bAK_1 = edc_855header.BAK_1;
                            
                BAK_2 = _bAK_2 = edc_855header.BAK_2;
                            
                BAK_3 = _bAK_3 = edc_855header.BAK_3;
                            
                BAK_4 = _bAK_4 = edc_855header.BAK_4;
                            
                // Copying goes field by field in declaration order. A column added to the class
                // needs a line here as well as in Init, Merge, ResetFromCached and both SQL paths.
                Bak_7 = _bak_7 = edc_855header.Bak_7;
                            
                REF_1_Acct = _rEF_1_Acct = edc_855header.REF_1_Acct;
                            
                REF_2_Acct = _rEF_2_Acct = edc_855header.REF_2_Acct;
                            
                REF_1_Code = _rEF_1_Code = edc_855header.REF_1_Code;
                            
                REF_2_Code = _rEF_2_Code = edc_855header.REF_2_Code;
                            
                REF_1_Depart = _rEF_1_Depart = edc_855header.REF_1_Depart;
                            
                REF_2_Depart = _rEF_2_Depart = edc_855header.REF_2_Depart;
                            
                REF_1_Resv = _rEF_1_Resv = edc_855header.REF_1_Resv;
                            
                REF_2_Resv = _rEF_2_Resv = edc_855header.REF_2_Resv;
                            
                FOB_1 = _fOB_1 = edc_855header.FOB_1;
                            
                FOB_2 = _fOB_2 = edc_855header.FOB_2;
                            
                FOB_3 = _fOB_3 = edc_855header.FOB_3;
                            
                CSH_1 = _cSH_1 = edc_855header.CSH_1;
                            
                ITD_12 = _iTD_12 = edc_855header.ITD_12;
                            
                DTM_1 = _dTM_1 = edc_855header.DTM_1;
                            
                DTM_2 = _dTM_2 = edc_855header.DTM_2;
                            
                TD5_2 = _tD5_2 = edc_855header.TD5_2;
                            
                TD5_3 = _tD5_3 = edc_855header.TD5_3;
                            
                TD4_1 = _tD4_1 = edc_855header.TD4_1;
                            
                TD4_4 = _tD4_4 = edc_855header.TD4_4;
                            
                N9_1 = _n9_1 = edc_855header.N9_1;
                            
                N9_2 = _n9_2 = edc_855header.N9_2;
                            
                MSG_1 = _mSG_1 = edc_855header.MSG_1;
                            
                N1_1_BT = _n1_1_BT = edc_855header.N1_1_BT;
                            
                N1_2_BT = _n1_2_BT = edc_855header.N1_2_BT;
                            
                N1_3_BT = _n1_3_BT = edc_855header.N1_3_BT;
                            
                N1_4_BT = _n1_4_BT = edc_855header.N1_4_BT;
                            
                N3_1_BT = _n3_1_BT = edc_855header.N3_1_BT;
                            
                N3_2_BT = _n3_2_BT = edc_855header.N3_2_BT;
                            
                N4_1_BT = _n4_1_BT = edc_855header.N4_1_BT;
                            
                N4_2_BT = _n4_2_BT = edc_855header.N4_2_BT;
                            
                N4_3_BT = _n4_3_BT = edc_855header.N4_3_BT;
                            
                PER_1_OC = _pER_1_OC = edc_855header.PER_1_OC;
                            
                PER_2_OC = _pER_2_OC = edc_855header.PER_2_OC;
                            
                N1_1_ST = _n1_1_ST = edc_855header.N1_1_ST;
                            
                N1_2_ST = _n1_2_ST = edc_855header.N1_2_ST;
                            
                N3_1_ST = _n3_1_ST = edc_855header.N3_1_ST;
                            
                N3_2_ST = _n3_2_ST = edc_855header.N3_2_ST;
                            
                N4_1_ST = _n4_1_ST = edc_855header.N4_1_ST;
                            
                N4_2_ST = _n4_2_ST = edc_855header.N4_2_ST;
                            
                N4_3_ST = _n4_3_ST = edc_855header.N4_3_ST;
                            
                N1_1_OB = _n1_1_OB = edc_855header.N1_1_OB;
                            
                N1_2_OB = _n1_2_OB = edc_855header.N1_2_OB;
                            
                PER_1_DC = _pER_1_DC = edc_855header.PER_1_DC;
                            
                PER_3_DC = _pER_3_DC = edc_855header.PER_3_DC;
                            
                PER_4_DC = _pER_4_DC = edc_855header.PER_4_DC;
                            
                CTT_01 = _cTT_01 = edc_855header.CTT_01;
                            
                SE_01 = _sE_01 = edc_855header.SE_01;
                            
                SE_02 = _sE_02 = edc_855header.SE_02;
                            
                GE_01 = _gE_01 = edc_855header.GE_01;
                            
                GE_02 = _gE_02 = edc_855header.GE_02;
                            
                IEA_01 = _iEA_01 = edc_855header.IEA_01;
                            
                IEA_02 = _iEA_02 = edc_855header.IEA_02;
                            
                InsertLocation = _insertLocation = edc_855header.InsertLocation;
                            
                // InsertedBy has an internal setter, but the class can set it, so the clone
                // carries the source's audit values even though Save never writes them.
                InsertedBy = _insertedBy = edc_855header.InsertedBy;
                            
                // InsertDate is assigned by reference to whatever Date instance the source holds.
                InsertDate = _insertDate = edc_855header.InsertDate;
                            
                InsertedDateTime = _insertedDateTime = edc_855header.InsertedDateTime;
                            
                LastChangedBy = _lastChangedBy = edc_855header.LastChangedBy;
                            
                // Copying LastChangedDateTime matters when the key is kept: the clone's UPDATE
                // then matches the row only if its stored value still equals the source's value.
                LastChangedDateTime = _lastChangedDateTime = edc_855header.LastChangedDateTime;
                            
                // AddOnInit(false) runs only when a source was given, after every copied value is
                // in place.
                AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Construct a new instance with the specified SqlDataReader.
        /// </summary> 
        internal EDC_855Header(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            // Init reads the row the caller has already advanced to with Read. Both Get overloads
            // call Read before constructing.
            Init(rs);
            
            // This is the second hook call for a loaded instance. The chained default constructor
            // has already called AddOnInit(true) before Init overwrote the defaults.
            AddOnInit(false);
        }
        
        /// <summary>
        /// Helper method to initialize this instance with the specified SqlDataReader.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            	// Columns are read by ordinal, 0 to 91, so each index must match the position of
            	// the same column in BASE_QUERY. Inserting a column in the middle of that query
            	// shifts every index after it, and GetInt32 or GetString then reads the wrong
            	// column or throws on a type mismatch.
            	SeqNum = _seqNum = rs.GetInt32(0); 
	// SqlDataReader.GetInt32 throws on a NULL value, so both int columns must be non-NULL in the
	// row for Init to finish.
	EC850Header_SeqNum = _eC850Header_SeqNum = rs.GetInt32(1); 
	// Each string column goes through Utilities.EvalStringIgnoreTab before it is stored. The
	// cached copy, and so the baseline for Save's comparison, is that helper's output and not the
	// raw column text. GetString throws SqlNullValueException on a NULL column, so these columns
	// must hold non-NULL values.
	Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2)); 
	ISA_1 = _iSA_1 = Utilities.EvalStringIgnoreTab(rs.GetString(3)); 
	ISA_2 = _iSA_2 = Utilities.EvalStringIgnoreTab(rs.GetString(4)); 
	ISA_3 = _iSA_3 = Utilities.EvalStringIgnoreTab(rs.GetString(5)); 
	ISA_4 = _iSA_4 = Utilities.EvalStringIgnoreTab(rs.GetString(6)); 
	ISA_5 = _iSA_5 = Utilities.EvalStringIgnoreTab(rs.GetString(7)); 
	ISA_6 = _iSA_6 = Utilities.EvalStringIgnoreTab(rs.GetString(8)); 
	ISA_7 = _iSA_7 = Utilities.EvalStringIgnoreTab(rs.GetString(9)); 
	ISA_8 = _iSA_8 = Utilities.EvalStringIgnoreTab(rs.GetString(10)); 
	ISA_9 = _iSA_9 = Utilities.EvalStringIgnoreTab(rs.GetString(11)); 
	ISA_10 = _iSA_10 = Utilities.EvalStringIgnoreTab(rs.GetString(12)); 
	ISA_11 = _iSA_11 = Utilities.EvalStringIgnoreTab(rs.GetString(13)); 
	ISA_12 = _iSA_12 = Utilities.EvalStringIgnoreTab(rs.GetString(14)); 
	ISA_13 = _iSA_13 = Utilities.EvalStringIgnoreTab(rs.GetString(15)); 
	ISA_14 = _iSA_14 = Utilities.EvalStringIgnoreTab(rs.GetString(16)); 
	ISA_15 = _iSA_15 = Utilities.EvalStringIgnoreTab(rs.GetString(17)); 
	ISA_16 = _iSA_16 = Utilities.EvalStringIgnoreTab(rs.GetString(18)); 
	// Ordinals 19 to 26 are the GS_ columns. Any reordering of BASE_QUERY's GS_ entries must be
	// mirrored here.
	GS_1 = _gS_1 = Utilities.EvalStringIgnoreTab(rs.GetString(19)); 
	GS_2 = _gS_2 = Utilities.EvalStringIgnoreTab(rs.GetString(20)); 
	GS_3 = _gS_3 = Utilities.EvalStringIgnoreTab(rs.GetString(21)); 
	GS_4 = _gS_4 = Utilities.EvalStringIgnoreTab(rs.GetString(22)); 
	GS_5 = _gS_5 = Utilities.EvalStringIgnoreTab(rs.GetString(23)); 
	GS_6 = _gS_6 = Utilities.EvalStringIgnoreTab(rs.GetString(24)); 
	GS_7 = _gS_7 = Utilities.EvalStringIgnoreTab(rs.GetString(25)); 
	GS_8 = _gS_8 = Utilities.EvalStringIgnoreTab(rs.GetString(26)); 
	ST_1 = _sT_1 = Utilities.EvalStringIgnoreTab(rs.GetString(27)); 
	ST_2 = _sT_2 = Utilities.EvalStringIgnoreTab(rs.GetString(28)); 
	// Ordinals 29 to 33 cover BAK_1 to BAK_4 and then Bak_7 at 33, which matches their order in
	// BASE_QUERY.
	BAK_1 = _bAK_1 = Utilities.EvalStringIgnoreTab(rs.GetString(29)); 
	BAK_2 = _bAK_2 = Utilities.EvalStringIgnoreTab(rs.GetString(30)); 
	BAK_3 = _bAK_3 = Utilities.EvalStringIgnoreTab(rs.GetString(31)); 
	BAK_4 = _bAK_4 = Utilities.EvalStringIgnoreTab(rs.GetString(32)); 
	Bak_7 = _bak_7 = Utilities.EvalStringIgnoreTab(rs.GetString(33)); 
	// The REF_ pairs are read in the interleaved order _1_Acct, _2_Acct, _1_Code and so on, at
	// ordinals 34 to 41. That is the same interleaving used in BASE_QUERY and in the INSERT column
	// list.
	REF_1_Acct = _rEF_1_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(34)); 
	REF_2_Acct = _rEF_2_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(35)); 
	REF_1_Code = _rEF_1_Code = Utilities.EvalStringIgnoreTab(rs.GetString(36)); 
	REF_2_Code = _rEF_2_Code = Utilities.EvalStringIgnoreTab(rs.GetString(37)); 
	REF_1_Depart = _rEF_1_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(38)); 
	REF_2_Depart = _rEF_2_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(39)); 
	REF_1_Resv = _rEF_1_Resv = Utilities.EvalStringIgnoreTab(rs.GetString(40)); 
	REF_2_Resv = _rEF_2_Resv = Utilities.EvalStringIgnoreTab(rs.GetString(41)); 
	FOB_1 = _fOB_1 = Utilities.EvalStringIgnoreTab(rs.GetString(42)); 
	FOB_2 = _fOB_2 = Utilities.EvalStringIgnoreTab(rs.GetString(43)); 
	FOB_3 = _fOB_3 = Utilities.EvalStringIgnoreTab(rs.GetString(44)); 
	CSH_1 = _cSH_1 = Utilities.EvalStringIgnoreTab(rs.GetString(45)); 
	ITD_12 = _iTD_12 = Utilities.EvalStringIgnoreTab(rs.GetString(46)); 
	DTM_1 = _dTM_1 = Utilities.EvalStringIgnoreTab(rs.GetString(47)); 
	DTM_2 = _dTM_2 = Utilities.EvalStringIgnoreTab(rs.GetString(48)); 
	TD5_2 = _tD5_2 = Utilities.EvalStringIgnoreTab(rs.GetString(49)); 
	TD5_3 = _tD5_3 = Utilities.EvalStringIgnoreTab(rs.GetString(50)); 
	TD4_1 = _tD4_1 = Utilities.EvalStringIgnoreTab(rs.GetString(51)); 
	TD4_4 = _tD4_4 = Utilities.EvalStringIgnoreTab(rs.GetString(52)); 
	N9_1 = _n9_1 = Utilities.EvalStringIgnoreTab(rs.GetString(53)); 
	N9_2 = _n9_2 = Utilities.EvalStringIgnoreTab(rs.GetString(54)); 
	// MSG_1 at ordinal 55 is the largest column by size constant. It is read the same way as the
	// short ones.
	MSG_1 = _mSG_1 = Utilities.EvalStringIgnoreTab(rs.GetString(55)); 
	// The _BT group runs from ordinal 56 (N1_1_BT) to 66 (PER_2_OC). The _ST group starts at 67.
	N1_1_BT = _n1_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(56)); 
	N1_2_BT = _n1_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(57)); 
	N1_3_BT = _n1_3_BT = Utilities.EvalStringIgnoreTab(rs.GetString(58)); 
	N1_4_BT = _n1_4_BT = Utilities.EvalStringIgnoreTab(rs.GetString(59)); 
	N3_1_BT = _n3_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(60)); 
	N3_2_BT = _n3_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(61)); 
	N4_1_BT = _n4_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(62)); 
	N4_2_BT = _n4_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(63)); 
	N4_3_BT = _n4_3_BT = Utilities.EvalStringIgnoreTab(rs.GetString(64)); 
	PER_1_OC = _pER_1_OC = Utilities.EvalStringIgnoreTab(rs.GetString(65)); 
	PER_2_OC = _pER_2_OC = Utilities.EvalStringIgnoreTab(rs.GetString(66)); 
	N1_1_ST = _n1_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(67)); 
	N1_2_ST = _n1_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(68)); 
	N3_1_ST = _n3_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(69)); 
	N3_2_ST = _n3_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(70)); 
	N4_1_ST = _n4_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(71)); 
	N4_2_ST = _n4_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(72)); 
	N4_3_ST = _n4_3_ST = Utilities.EvalStringIgnoreTab(rs.GetString(73)); 
	// The _OB pair is at 74 and 75, and the _DC fields at 76 to 78 skip the number 2 in their
	// names but not in their ordinals.
	N1_1_OB = _n1_1_OB = Utilities.EvalStringIgnoreTab(rs.GetString(74)); 
	N1_2_OB = _n1_2_OB = Utilities.EvalStringIgnoreTab(rs.GetString(75)); 
	PER_1_DC = _pER_1_DC = Utilities.EvalStringIgnoreTab(rs.GetString(76)); 
	PER_3_DC = _pER_3_DC = Utilities.EvalStringIgnoreTab(rs.GetString(77)); 
	PER_4_DC = _pER_4_DC = Utilities.EvalStringIgnoreTab(rs.GetString(78)); 
	// Ordinals 79 to 85 run from CTT_01 to IEA_02 and are the last data columns before the
	// audit-named ones.
	CTT_01 = _cTT_01 = Utilities.EvalStringIgnoreTab(rs.GetString(79)); 
	SE_01 = _sE_01 = Utilities.EvalStringIgnoreTab(rs.GetString(80)); 
	SE_02 = _sE_02 = Utilities.EvalStringIgnoreTab(rs.GetString(81)); 
	GE_01 = _gE_01 = Utilities.EvalStringIgnoreTab(rs.GetString(82)); 
	GE_02 = _gE_02 = Utilities.EvalStringIgnoreTab(rs.GetString(83)); 
	IEA_01 = _iEA_01 = Utilities.EvalStringIgnoreTab(rs.GetString(84)); 
	IEA_02 = _iEA_02 = Utilities.EvalStringIgnoreTab(rs.GetString(85)); 
	// InsertLocation (86) and InsertedBy (87) are cleaned like the other strings, so their cached
	// values follow the same helper rules.
	InsertLocation = _insertLocation = Utilities.EvalStringIgnoreTab(rs.GetString(86)); 
	InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(87)); 
	// InsertDate at ordinal 88 is read with GetString and parsed by Types.Date.DateFromString. The
	// column must therefore come back as character data, and the stored text must be something
	// that parser accepts.
	InsertDate = _insertDate = Types.Date.DateFromString(rs.GetString(88)); 
	// SqlHelper.GetNullableDate is used for the two nullable date-time columns, 89 and 91, which
	// is why their properties can be null after a read while the string columns cannot.
	InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 89); 
	LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(90)); 
	// Ordinal 91 is the last column of BASE_QUERY. The value read here becomes the one the next
	// UPDATE compares against to match the row.
	LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 91); 
        } // void
        
        /// <summary>
        /// Merges (deep) a passed in object into this instance.  No deep copying is performed, so references to contained objects should not be maintained.
        /// </summary>
        /// <remarks>
        /// The following properties are merged:
        ///  
        /// EC850Header_SeqNum, Inv_Num, ISA_1, ISA_2, ISA_3, ISA_4, ISA_5, ISA_6, ISA_7, ISA_8, ISA_9, ISA_10, ISA_11, ISA_12, ISA_13, ISA_14, ISA_15, ISA_16, GS_1, GS_2, GS_3, GS_4, GS_5, GS_6, GS_7, GS_8, ST_1, ST_2, BAK_1, BAK_2, BAK_3, BAK_4, Bak_7, REF_1_Acct, REF_2_Acct, REF_1_Code, REF_2_Code, REF_1_Depart, REF_2_Depart, REF_1_Resv, REF_2_Resv, FOB_1, FOB_2, FOB_3, CSH_1, ITD_12, DTM_1, DTM_2, TD5_2, TD5_3, TD4_1, TD4_4, N9_1, N9_2, MSG_1, N1_1_BT, N1_2_BT, N1_3_BT, N1_4_BT, N3_1_BT, N3_2_BT, N4_1_BT, N4_2_BT, N4_3_BT, PER_1_OC, PER_2_OC, N1_1_ST, N1_2_ST, N3_1_ST, N3_2_ST, N4_1_ST, N4_2_ST, N4_3_ST, N1_1_OB, N1_2_OB, PER_1_DC, PER_3_DC, PER_4_DC, CTT_01, SE_01, SE_02, GE_01, GE_02, IEA_01, IEA_02, InsertLocation, InsertedBy, InsertDate, InsertedDateTime, LastChangedBy, LastChangedDateTime
        /// </remarks>
        public void Merge(EDC_855Header edc_855header)
        {
            // Merge assigns only properties and leaves every cached field alone, so each merged
            // value that differs from the cache becomes a pending change for Save. For example,
            // after a read with GS_1 "X", merging an object whose GS_1 is "Y" makes the next
            // UPDATE send [GS_1]=@GS_1 with "Y".
            if (edc_855header != null)
            {
                // skip primary key
                            
                EC850Header_SeqNum = edc_855header.EC850Header_SeqNum;
                            
                // Strings are copied as references, and a null in the source is copied as null. A
                // null then differs from a cached empty string and is sent as a change.
                Inv_Num = edc_855header.Inv_Num;
                            
                ISA_1 = edc_855header.ISA_1;
                            
                ISA_2 = edc_855header.ISA_2;
                            
                ISA_3 = edc_855header.ISA_3;
                            
                ISA_4 = edc_855header.ISA_4;
                            
                ISA_5 = edc_855header.ISA_5;
                            
                ISA_6 = edc_855header.ISA_6;
                            
                ISA_7 = edc_855header.ISA_7;
                            
                ISA_8 = edc_855header.ISA_8;
                            
                ISA_9 = edc_855header.ISA_9;
                            
                ISA_10 = edc_855header.ISA_10;
                            
                ISA_11 = edc_855header.ISA_11;
                            
                ISA_12 = edc_855header.ISA_12;
                            
                ISA_13 = edc_855header.ISA_13;
                            
                ISA_14 = edc_855header.ISA_14;
                            
                ISA_15 = edc_855header.ISA_15;
                            
                ISA_16 = edc_855header.ISA_16;
                            
                GS_1 = edc_855header.GS_1;
                            
                GS_2 = edc_855header.GS_2;
                            
                GS_3 = edc_855header.GS_3;
                            
                GS_4 = edc_855header.GS_4;
                            
                GS_5 = edc_855header.GS_5;
                            
                GS_6 = edc_855header.GS_6;
                            
                GS_7 = edc_855header.GS_7;
                            
                GS_8 = edc_855header.GS_8;
                            
                ST_1 = edc_855header.ST_1;
                            
                ST_2 = edc_855header.ST_2;
                            
                BAK_1 = edc_855header.BAK_1;
                            
                BAK_2 = edc_855header.BAK_2;
                            
                BAK_3 = edc_855header.BAK_3;
                            
                BAK_4 = edc_855header.BAK_4;
                            
                // Bak_7 is merged like the rest; the mixed-case property name must stay in step
                // with the name used in Init and Save.
                Bak_7 = edc_855header.Bak_7;
                            
                REF_1_Acct = edc_855header.REF_1_Acct;
                            
                REF_2_Acct = edc_855header.REF_2_Acct;
                            
                REF_1_Code = edc_855header.REF_1_Code;
                            
                REF_2_Code = edc_855header.REF_2_Code;
                            
                REF_1_Depart = edc_855header.REF_1_Depart;
                            
                REF_2_Depart = edc_855header.REF_2_Depart;
                            
                REF_1_Resv = edc_855header.REF_1_Resv;
                            
                REF_2_Resv = edc_855header.REF_2_Resv;
                            
                FOB_1 = edc_855header.FOB_1;
                            
                FOB_2 = edc_855header.FOB_2;
                            
                FOB_3 = edc_855header.FOB_3;
                            
                CSH_1 = edc_855header.CSH_1;
                            
                ITD_12 = edc_855header.ITD_12;
                            
                DTM_1 = edc_855header.DTM_1;
                            
                DTM_2 = edc_855header.DTM_2;
                            
                TD5_2 = edc_855header.TD5_2;
                            
                TD5_3 = edc_855header.TD5_3;
                            
                TD4_1 = edc_855header.TD4_1;
                            
                TD4_4 = edc_855header.TD4_4;
                            
                N9_1 = edc_855header.N9_1;
                            
                N9_2 = edc_855header.N9_2;
                            
                // MSG_1 is merged even though it may hold up to its 1000-size column. Merge does
                // no length check; sizes are only applied when Save builds its parameters.
                MSG_1 = edc_855header.MSG_1;
                            
                N1_1_BT = edc_855header.N1_1_BT;
                            
                N1_2_BT = edc_855header.N1_2_BT;
                            
                N1_3_BT = edc_855header.N1_3_BT;
                            
                N1_4_BT = edc_855header.N1_4_BT;
                            
                N3_1_BT = edc_855header.N3_1_BT;
                            
                N3_2_BT = edc_855header.N3_2_BT;
                            
                N4_1_BT = edc_855header.N4_1_BT;
                            
                N4_2_BT = edc_855header.N4_2_BT;
                            
                N4_3_BT = edc_855header.N4_3_BT;
                            
                PER_1_OC = edc_855header.PER_1_OC;
                            
                PER_2_OC = edc_855header.PER_2_OC;
                            
                N1_1_ST = edc_855header.N1_1_ST;
                            
                N1_2_ST = edc_855header.N1_2_ST;
                            
                N3_1_ST = edc_855header.N3_1_ST;
                            
                N3_2_ST = edc_855header.N3_2_ST;
                            
                N4_1_ST = edc_855header.N4_1_ST;
                            
                N4_2_ST = edc_855header.N4_2_ST;
                            
                N4_3_ST = edc_855header.N4_3_ST;
                            
                N1_1_OB = edc_855header.N1_1_OB;
                            
                N1_2_OB = edc_855header.N1_2_OB;
                            
                PER_1_DC = edc_855header.PER_1_DC;
                            
                PER_3_DC = edc_855header.PER_3_DC;
                            
                PER_4_DC = edc_855header.PER_4_DC;
                            
                CTT_01 = edc_855header.CTT_01;
                            
                SE_01 = edc_855header.SE_01;
                            
                SE_02 = edc_855header.SE_02;
                            
                GE_01 = edc_855header.GE_01;
                            
                GE_02 = edc_855header.GE_02;
                            
                IEA_01 = edc_855header.IEA_01;
                            
                IEA_02 = edc_855header.IEA_02;
                            
                // InsertLocation is the only audit-named value merged here that Save can then
                // write back.
                InsertLocation = edc_855header.InsertLocation;
                            
                // InsertedBy and LastChangedBy are merged into properties, but the UPDATE has no
                // clause for them, so these merged values never reach the database and the next
                // Refresh replaces them.
                InsertedBy = edc_855header.InsertedBy;
                            
                // A merged InsertDate that compares unequal to the cached one under Date's !=
                // operator is sent by the next UPDATE.
                InsertDate = edc_855header.InsertDate;
                            
                InsertedDateTime = edc_855header.InsertedDateTime;
                            
                LastChangedBy = edc_855header.LastChangedBy;
                            
                // Merging LastChangedDateTime replaces the value the next UPDATE uses to match the
                // row, so the write succeeds only if the stored value equals the merged one rather
                // than the one this instance read.
                LastChangedDateTime = edc_855header.LastChangedDateTime;
                            
            }

            // AddOnInit(false) runs after the null check, so it also runs when the argument is
            // null and nothing was merged.
            AddOnInit(false);
        }

        #endregion

        #region Column Name Constants
        
        // Table name
        public static readonly string TABLE = "EDC_855Header";
    		
        // Columns
    	public static readonly string CN_SeqNum = "SeqNum";
	/// <summary>
	/// The CN_ constants repeat the bracketed column names in the SQL strings of this class. The
	/// SQL here is written as literals, so changing a constant does not change any query.
	/// </summary>
	public static readonly string CN_EC850Header_SeqNum = "EC850Header_SeqNum";
	public static readonly string CN_Inv_Num = "Inv_Num";
	public static readonly string CN_ISA_1 = "ISA_1";
	public static readonly string CN_ISA_2 = "ISA_2";
	public static readonly string CN_ISA_3 = "ISA_3";
	public static readonly string CN_ISA_4 = "ISA_4";
	public static readonly string CN_ISA_5 = "ISA_5";
	public static readonly string CN_ISA_6 = "ISA_6";
	public static readonly string CN_ISA_7 = "ISA_7";
	public static readonly string CN_ISA_8 = "ISA_8";
	public static readonly string CN_ISA_9 = "ISA_9";
	public static readonly string CN_ISA_10 = "ISA_10";
	public static readonly string CN_ISA_11 = "ISA_11";
	public static readonly string CN_ISA_12 = "ISA_12";
	public static readonly string CN_ISA_13 = "ISA_13";
	public static readonly string CN_ISA_14 = "ISA_14";
	public static readonly string CN_ISA_15 = "ISA_15";
	public static readonly string CN_ISA_16 = "ISA_16";
	public static readonly string CN_GS_1 = "GS_1";
	public static readonly string CN_GS_2 = "GS_2";
	public static readonly string CN_GS_3 = "GS_3";
	public static readonly string CN_GS_4 = "GS_4";
	public static readonly string CN_GS_5 = "GS_5";
	public static readonly string CN_GS_6 = "GS_6";
	public static readonly string CN_GS_7 = "GS_7";
	public static readonly string CN_GS_8 = "GS_8";
	public static readonly string CN_ST_1 = "ST_1";
	public static readonly string CN_ST_2 = "ST_2";
	public static readonly string CN_BAK_1 = "BAK_1";
	public static readonly string CN_BAK_2 = "BAK_2";
	public static readonly string CN_BAK_3 = "BAK_3";
	public static readonly string CN_BAK_4 = "BAK_4";
	/// <summary>
	/// CN_Bak_7 keeps the mixed case of the column name, unlike most of the upper-case column names
	/// around it.
	/// </summary>
	public static readonly string CN_Bak_7 = "Bak_7";
	public static readonly string CN_REF_1_Acct = "REF_1_Acct";
	public static readonly string CN_REF_2_Acct = "REF_2_Acct";
	public static readonly string CN_REF_1_Code = "REF_1_Code";
	public static readonly string CN_REF_2_Code = "REF_2_Code";
	public static readonly string CN_REF_1_Depart = "REF_1_Depart";
	public static readonly string CN_REF_2_Depart = "REF_2_Depart";
	public static readonly string CN_REF_1_Resv = "REF_1_Resv";
	public static readonly string CN_REF_2_Resv = "REF_2_Resv";
	public static readonly string CN_FOB_1 = "FOB_1";
	public static readonly string CN_FOB_2 = "FOB_2";
	public static readonly string CN_FOB_3 = "FOB_3";
	public static readonly string CN_CSH_1 = "CSH_1";
	public static readonly string CN_ITD_12 = "ITD_12";
	public static readonly string CN_DTM_1 = "DTM_1";
	public static readonly string CN_DTM_2 = "DTM_2";
	public static readonly string CN_TD5_2 = "TD5_2";
	public static readonly string CN_TD5_3 = "TD5_3";
	public static readonly string CN_TD4_1 = "TD4_1";
	public static readonly string CN_TD4_4 = "TD4_4";
	public static readonly string CN_N9_1 = "N9_1";
	public static readonly string CN_N9_2 = "N9_2";
	public static readonly string CN_MSG_1 = "MSG_1";
	public static readonly string CN_N1_1_BT = "N1_1_BT";
	public static readonly string CN_N1_2_BT = "N1_2_BT";
	public static readonly string CN_N1_3_BT = "N1_3_BT";
	public static readonly string CN_N1_4_BT = "N1_4_BT";
	public static readonly string CN_N3_1_BT = "N3_1_BT";
	public static readonly string CN_N3_2_BT = "N3_2_BT";
	public static readonly string CN_N4_1_BT = "N4_1_BT";
	public static readonly string CN_N4_2_BT = "N4_2_BT";
	public static readonly string CN_N4_3_BT = "N4_3_BT";
	public static readonly string CN_PER_1_OC = "PER_1_OC";
	public static readonly string CN_PER_2_OC = "PER_2_OC";
	public static readonly string CN_N1_1_ST = "N1_1_ST";
	public static readonly string CN_N1_2_ST = "N1_2_ST";
	public static readonly string CN_N3_1_ST = "N3_1_ST";
	public static readonly string CN_N3_2_ST = "N3_2_ST";
	public static readonly string CN_N4_1_ST = "N4_1_ST";
	public static readonly string CN_N4_2_ST = "N4_2_ST";
	public static readonly string CN_N4_3_ST = "N4_3_ST";
	public static readonly string CN_N1_1_OB = "N1_1_OB";
	public static readonly string CN_N1_2_OB = "N1_2_OB";
	public static readonly string CN_PER_1_DC = "PER_1_DC";
	public static readonly string CN_PER_3_DC = "PER_3_DC";
	public static readonly string CN_PER_4_DC = "PER_4_DC";
	public static readonly string CN_CTT_01 = "CTT_01";
	public static readonly string CN_SE_01 = "SE_01";
	public static readonly string CN_SE_02 = "SE_02";
	public static readonly string CN_GE_01 = "GE_01";
	public static readonly string CN_GE_02 = "GE_02";
	public static readonly string CN_IEA_01 = "IEA_01";
	public static readonly string CN_IEA_02 = "IEA_02";
	public static readonly string CN_InsertLocation = "InsertLocation";
	public static readonly string CN_InsertedBy = "InsertedBy";
	public static readonly string CN_InsertDate = "InsertDate";
	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	public static readonly string CN_LastChangedBy = "LastChangedBy";
	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    	// Column sizes
	public static readonly int INV_NUM_SIZE = 9;
	/// <summary>
	/// Each _SIZE constant is passed with SqlDbType.VarChar when the matching string parameter is
	/// built, in both the INSERT and the UPDATE. Changing one affects both paths at once.
	/// </summary>
	public static readonly int ISA_1_SIZE = 2;
	public static readonly int ISA_2_SIZE = 10;
	public static readonly int ISA_3_SIZE = 2;
	public static readonly int ISA_4_SIZE = 10;
	public static readonly int ISA_5_SIZE = 2;
	public static readonly int ISA_6_SIZE = 15;
	public static readonly int ISA_7_SIZE = 2;
	public static readonly int ISA_8_SIZE = 15;
	public static readonly int ISA_9_SIZE = 6;
	public static readonly int ISA_10_SIZE = 4;
	public static readonly int ISA_11_SIZE = 1;
	public static readonly int ISA_12_SIZE = 5;
	public static readonly int ISA_13_SIZE = 9;
	public static readonly int ISA_14_SIZE = 1;
	public static readonly int ISA_15_SIZE = 1;
	public static readonly int ISA_16_SIZE = 1;
	public static readonly int GS_1_SIZE = 2;
	public static readonly int GS_2_SIZE = 15;
	public static readonly int GS_3_SIZE = 15;
	public static readonly int GS_4_SIZE = 8;
	public static readonly int GS_5_SIZE = 6;
	public static readonly int GS_6_SIZE = 9;
	public static readonly int GS_7_SIZE = 2;
	public static readonly int GS_8_SIZE = 12;
	public static readonly int ST_1_SIZE = 3;
	public static readonly int ST_2_SIZE = 9;
	public static readonly int BAK_1_SIZE = 2;
	public static readonly int BAK_2_SIZE = 2;
	public static readonly int BAK_3_SIZE = 12;
	public static readonly int BAK_4_SIZE = 8;
	/// <summary>
	/// The size constant for Bak_7 is written in upper case as BAK_7_SIZE, even though the property
	/// and column keep the mixed-case spelling.
	/// </summary>
	public static readonly int BAK_7_SIZE = 30;
	public static readonly int REF_1_ACCT_SIZE = 2;
	public static readonly int REF_2_ACCT_SIZE = 30;
	public static readonly int REF_1_CODE_SIZE = 2;
	public static readonly int REF_2_CODE_SIZE = 30;
	public static readonly int REF_1_DEPART_SIZE = 2;
	public static readonly int REF_2_DEPART_SIZE = 30;
	public static readonly int REF_1_RESV_SIZE = 2;
	public static readonly int REF_2_RESV_SIZE = 30;
	public static readonly int FOB_1_SIZE = 2;
	public static readonly int FOB_2_SIZE = 2;
	public static readonly int FOB_3_SIZE = 80;
	public static readonly int CSH_1_SIZE = 2;
	public static readonly int ITD_12_SIZE = 80;
	public static readonly int DTM_1_SIZE = 3;
	public static readonly int DTM_2_SIZE = 8;
	public static readonly int TD5_2_SIZE = 2;
	public static readonly int TD5_3_SIZE = 80;
	public static readonly int TD4_1_SIZE = 3;
	public static readonly int TD4_4_SIZE = 80;
	public static readonly int N9_1_SIZE = 2;
	public static readonly int N9_2_SIZE = 80;
	/// <summary>
	/// MSG_1_SIZE is the largest size in the class; every other column's constant is 100 or less.
	/// </summary>
	public static readonly int MSG_1_SIZE = 1000;
	public static readonly int N1_1_BT_SIZE = 2;
	public static readonly int N1_2_BT_SIZE = 60;
	public static readonly int N1_3_BT_SIZE = 2;
	public static readonly int N1_4_BT_SIZE = 4;
	public static readonly int N3_1_BT_SIZE = 55;
	public static readonly int N3_2_BT_SIZE = 55;
	public static readonly int N4_1_BT_SIZE = 30;
	public static readonly int N4_2_BT_SIZE = 2;
	public static readonly int N4_3_BT_SIZE = 15;
	public static readonly int PER_1_OC_SIZE = 2;
	public static readonly int PER_2_OC_SIZE = 60;
	public static readonly int N1_1_ST_SIZE = 2;
	public static readonly int N1_2_ST_SIZE = 60;
	public static readonly int N3_1_ST_SIZE = 55;
	public static readonly int N3_2_ST_SIZE = 55;
	public static readonly int N4_1_ST_SIZE = 30;
	public static readonly int N4_2_ST_SIZE = 2;
	public static readonly int N4_3_ST_SIZE = 15;
	public static readonly int N1_1_OB_SIZE = 2;
	public static readonly int N1_2_OB_SIZE = 60;
	public static readonly int PER_1_DC_SIZE = 2;
	public static readonly int PER_3_DC_SIZE = 2;
	public static readonly int PER_4_DC_SIZE = 80;
	public static readonly int CTT_01_SIZE = 6;
	public static readonly int SE_01_SIZE = 10;
	public static readonly int SE_02_SIZE = 9;
	public static readonly int GE_01_SIZE = 6;
	public static readonly int GE_02_SIZE = 9;
	public static readonly int IEA_01_SIZE = 5;
	public static readonly int IEA_02_SIZE = 9;
	public static readonly int INSERTLOCATION_SIZE = 100;
	public static readonly int INSERTEDBY_SIZE = 100;
	public static readonly int INSERTDATE_SIZE = 100;
	public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion
            	
        #region Instance Properties
        
	/// <summary>
	/// The setter is internal, so outside this assembly the key is only set by reading, inserting,
	/// Delete and ResetFromCached. ExistsInDatabase, Equals and GetHashCode all depend on it.
	/// </summary>
	public int SeqNum { get; internal set; }
	
	/// <summary>
	/// A public int with no range check. Any change to it is sent by the UPDATE as an untyped
	/// parameter.
	/// </summary>
	public int EC850Header_SeqNum { get; set; }
	
	/// <summary>
	/// The string properties are plain auto-properties with no checks. Length and content rules
	/// apply only through the size constants and EvalSqlString when Save runs.
	/// </summary>
	public string Inv_Num { get; set; }
	
	/// <summary>
	/// ISA_1 to ISA_16 accept any string, including null. A null differs from a cached empty string
	/// under != and so counts as a change at update time.
	/// </summary>
	public string ISA_1 { get; set; }
	
	public string ISA_2 { get; set; }
	
	public string ISA_3 { get; set; }
	
	public string ISA_4 { get; set; }
	
	public string ISA_5 { get; set; }
	
	public string ISA_6 { get; set; }
	
	public string ISA_7 { get; set; }
	
	public string ISA_8 { get; set; }
	
	public string ISA_9 { get; set; }
	
	public string ISA_10 { get; set; }
	
	public string ISA_11 { get; set; }
	
	public string ISA_12 { get; set; }
	
	public string ISA_13 { get; set; }
	
	public string ISA_14 { get; set; }
	
	public string ISA_15 { get; set; }
	
	public string ISA_16 { get; set; }
	
	public string GS_1 { get; set; }
	
	public string GS_2 { get; set; }
	
	public string GS_3 { get; set; }
	
	public string GS_4 { get; set; }
	
	public string GS_5 { get; set; }
	
	public string GS_6 { get; set; }
	
	public string GS_7 { get; set; }
	
	public string GS_8 { get; set; }
	
	public string ST_1 { get; set; }
	
	public string ST_2 { get; set; }
	
	public string BAK_1 { get; set; }
	
	public string BAK_2 { get; set; }
	
	public string BAK_3 { get; set; }
	
	public string BAK_4 { get; set; }
	
	/// <summary>
	/// Bak_7 is public and settable like the BAK_ properties, but its name is in mixed case.
	/// </summary>
	public string Bak_7 { get; set; }
	
	public string REF_1_Acct { get; set; }
	
	public string REF_2_Acct { get; set; }
	
	public string REF_1_Code { get; set; }
	
	public string REF_2_Code { get; set; }
	
	public string REF_1_Depart { get; set; }
	
	public string REF_2_Depart { get; set; }
	
	public string REF_1_Resv { get; set; }
	
	public string REF_2_Resv { get; set; }
	
	public string FOB_1 { get; set; }
	
	public string FOB_2 { get; set; }
	
	public string FOB_3 { get; set; }
	
	public string CSH_1 { get; set; }
	
	public string ITD_12 { get; set; }
	
	public string DTM_1 { get; set; }
	
	public string DTM_2 { get; set; }
	
	public string TD5_2 { get; set; }
	
	public string TD5_3 { get; set; }
	
	public string TD4_1 { get; set; }
	
	public string TD4_4 { get; set; }
	
	public string N9_1 { get; set; }
	
	public string N9_2 { get; set; }
	
	/// <summary>
	/// MSG_1 is stored and compared as a single string, the same as the short columns.
	/// </summary>
	public string MSG_1 { get; set; }
	
	public string N1_1_BT { get; set; }
	
	public string N1_2_BT { get; set; }
	
	public string N1_3_BT { get; set; }
	
	public string N1_4_BT { get; set; }
	
	public string N3_1_BT { get; set; }
	
	public string N3_2_BT { get; set; }
	
	public string N4_1_BT { get; set; }
	
	public string N4_2_BT { get; set; }
	
	public string N4_3_BT { get; set; }
	
	public string PER_1_OC { get; set; }
	
	public string PER_2_OC { get; set; }
	
	public string N1_1_ST { get; set; }
	
	public string N1_2_ST { get; set; }
	
	public string N3_1_ST { get; set; }
	
	public string N3_2_ST { get; set; }
	
	public string N4_1_ST { get; set; }
	
	public string N4_2_ST { get; set; }
	
	public string N4_3_ST { get; set; }
	
	public string N1_1_OB { get; set; }
	
	public string N1_2_OB { get; set; }
	
	public string PER_1_DC { get; set; }
	
	public string PER_3_DC { get; set; }
	
	public string PER_4_DC { get; set; }
	
	public string CTT_01 { get; set; }
	
	public string SE_01 { get; set; }
	
	public string SE_02 { get; set; }
	
	public string GE_01 { get; set; }
	
	public string GE_02 { get; set; }
	
	public string IEA_01 { get; set; }
	
	public string IEA_02 { get; set; }
	
	/// <summary>
	/// InsertLocation is the only audit-named property with a public setter that Save also writes.
	/// </summary>
	public string InsertLocation { get; set; }
	
	/// <summary>
	/// Internal setter, and no SQL in this class writes this column. Its value comes from the
	/// database through Init.
	/// </summary>
	public string InsertedBy { get; internal set; }
	
	/// <summary>
	/// InsertDate has a public setter, unlike the other audit-named date properties, so callers can
	/// change it and have the UPDATE send it.
	/// </summary>
	public Zenlavo.Model.Types.Date InsertDate { get; set; }
	
	/// <summary>
	/// InsertedDateTime is filled by Refresh after a save and is otherwise null for instances built
	/// in code.
	/// </summary>
	public Nullable<DateTime> InsertedDateTime { get; internal set; }
	
	/// <summary>
	/// LastChangedBy is read back through Init and is never part of an INSERT or UPDATE here.
	/// </summary>
	public string LastChangedBy { get; internal set; }
	
	/// <summary>
	/// This is the value Save puts in the UPDATE's WHERE clause. It is refreshed after every
	/// successful save, so the next UPDATE matches the row's new stored value.
	/// </summary>
	public Nullable<DateTime> LastChangedDateTime { get; internal set; }
        
        /// <summary>
        /// A flag indicating if this instance exists in the database.  Essentially, this is a check for the primary key's value being set.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Any non-zero key counts as existing, including a negative one. Delete's reset to
                // 0 puts the instance back on the INSERT path.
                return SeqNum != 0;
            }
        }
        
        /// <summary>
        /// A flag indicating id this instance will be inserted into the database when a save operation is performed.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // IsInsert is the opposite of ExistsInDatabase, so it too depends only on SeqNum
                // being 0.
                return !ExistsInDatabase;
            }
        }
        
        /// <summary>
        /// A default id for this instance.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns the key as text, for example "0" for an instance that has not been
                // inserted.
                return SeqNum.ToString();
            }
        }
        
        /// <summary>
        /// A default name for this instance type.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // The table-name constant, which is the same for every instance.
                return EDC_855Header.TABLE;
            }
        }
        #endregion

        #region Database Operations
    	
	/// <summary>
	/// Saves this instance, based on whether or not the record exists in the database.
	/// </summary>
	/// <returns>An operation response summary.</returns>
	/// <remarks>If the primary key exists, then an Update will be performed, otherwise an Insert will be performed.</remarks>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it, so the catch block can tell whether it needs
            // to build its own list.
            OperationResponseList operationResponseList = null;
            IDataValidator dv = null;
            try
            {
                // The command comes from DbLogon.SqlCommand and is disposed when the using block
                // ends, on success or on exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The choice between UPDATE and INSERT depends only on SeqNum being non-zero.
                    // Whether the row is actually present in the table is not checked.
                    if (ExistsInDatabase)
                    {
                        // The list is created before PreSave, so PreSave receives it already
                        // tagged as an Update.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation. Anything it sets on the instance is
                        // therefore seen by both the validator and the change comparison.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation runs only when skipValidation is false. Its result is
                            // stored on the list, and the IsError check that follows decides
                            // whether any SQL runs at all.
                            dv = GetDataValidator();
                            // When IsError is true after this step, neither the SQL nor PostSave
                            // runs, and the list is returned with only the validation result.
                            operationResponseList.Validation = dv.Validate(ModelOperation.Update);
                        }
                                                                                    
                        // Continue if there are no validation errors
                        if (!operationResponseList.IsError)
                        {
                            // Set the initial value here.  We'll check in the loops below to see if something has changed;
                            // if nothing has then there's no point in going to the db at all.
                            bool first = true;
                            // Stays false if no compared property differs from its cached copy. In
                            // that case the WHERE clause is still appended, but the command is
                            // never executed.
                            bool changed = false;

                            // proceed with the update
                            cmd.CommandText = "UPDATE [dbo].[EDC_855Header] SET ";

                            // Fields
                            if (EC850Header_SeqNum != _eC850Header_SeqNum)
                            {
                                // first controls the comma, so the SET list has no leading comma.
                                // For example, with changes only to ISA_2 and GS_1 the text
                                // becomes "UPDATE [dbo].[EDC_855Header] SET
                                // [ISA_2]=@ISA_2,[GS_1]=@GS_1 WHERE ...".
                                cmd.CommandText += (first ? "" : ",") + "[EC850Header_SeqNum]=@EC850Header_SeqNum";
                                // The int column is added through the AddWithValue overload that
                                // takes no type or size, unlike the string columns that follow.
                                SqlHelper.AddWithValue(cmd, "@EC850Header_SeqNum", EC850Header_SeqNum);
                                changed = true;
                                first = false;
                            }
                            
                            // Strings are compared with != (ordinal value comparison), so "a"
                            // against "a " or null against "" counts as a change and the column is
                            // written.
                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                // The parameter name must match the placeholder in the SET text,
                                // and the size constant must belong to the same column. A mismatch
                                // in either produces SQL that names a missing parameter or one
                                // sized for another column.
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractModel.EvalSqlString(false, true, Inv_Num));
                                changed = true;
                                first = false;
                            }
                            
                            // The ISA_ blocks repeat the same five steps. A new column needs all
                            // of them: the comparison, the SET text, the parameter, and setting
                            // both changed and first.
                            if (ISA_1 != _iSA_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_1]=@ISA_1";
                                SqlHelper.AddWithValue(cmd, "@ISA_1", SqlDbType.VarChar, ISA_1_SIZE, AbstractModel.EvalSqlString(false, true, ISA_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_2 != _iSA_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_2]=@ISA_2";
                                SqlHelper.AddWithValue(cmd, "@ISA_2", SqlDbType.VarChar, ISA_2_SIZE, AbstractModel.EvalSqlString(false, true, ISA_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_3 != _iSA_3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_3]=@ISA_3";
                                SqlHelper.AddWithValue(cmd, "@ISA_3", SqlDbType.VarChar, ISA_3_SIZE, AbstractModel.EvalSqlString(false, true, ISA_3));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_4 != _iSA_4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_4]=@ISA_4";
                                SqlHelper.AddWithValue(cmd, "@ISA_4", SqlDbType.VarChar, ISA_4_SIZE, AbstractModel.EvalSqlString(false, true, ISA_4));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_5 != _iSA_5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_5]=@ISA_5";
                                SqlHelper.AddWithValue(cmd, "@ISA_5", SqlDbType.VarChar, ISA_5_SIZE, AbstractModel.EvalSqlString(false, true, ISA_5));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_6 != _iSA_6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_6]=@ISA_6";
                                SqlHelper.AddWithValue(cmd, "@ISA_6", SqlDbType.VarChar, ISA_6_SIZE, AbstractModel.EvalSqlString(false, true, ISA_6));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_7 != _iSA_7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_7]=@ISA_7";
                                SqlHelper.AddWithValue(cmd, "@ISA_7", SqlDbType.VarChar, ISA_7_SIZE, AbstractModel.EvalSqlString(false, true, ISA_7));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_8 != _iSA_8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_8]=@ISA_8";
                                SqlHelper.AddWithValue(cmd, "@ISA_8", SqlDbType.VarChar, ISA_8_SIZE, AbstractModel.EvalSqlString(false, true, ISA_8));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_9 != _iSA_9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_9]=@ISA_9";
                                SqlHelper.AddWithValue(cmd, "@ISA_9", SqlDbType.VarChar, ISA_9_SIZE, AbstractModel.EvalSqlString(false, true, ISA_9));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_10 != _iSA_10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_10]=@ISA_10";
                                SqlHelper.AddWithValue(cmd, "@ISA_10", SqlDbType.VarChar, ISA_10_SIZE, AbstractModel.EvalSqlString(false, true, ISA_10));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_11 != _iSA_11)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_11]=@ISA_11";
                                SqlHelper.AddWithValue(cmd, "@ISA_11", SqlDbType.VarChar, ISA_11_SIZE, AbstractModel.EvalSqlString(false, true, ISA_11));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_12 != _iSA_12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_12]=@ISA_12";
                                SqlHelper.AddWithValue(cmd, "@ISA_12", SqlDbType.VarChar, ISA_12_SIZE, AbstractModel.EvalSqlString(false, true, ISA_12));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_13 != _iSA_13)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_13]=@ISA_13";
                                SqlHelper.AddWithValue(cmd, "@ISA_13", SqlDbType.VarChar, ISA_13_SIZE, AbstractModel.EvalSqlString(false, true, ISA_13));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_14 != _iSA_14)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_14]=@ISA_14";
                                SqlHelper.AddWithValue(cmd, "@ISA_14", SqlDbType.VarChar, ISA_14_SIZE, AbstractModel.EvalSqlString(false, true, ISA_14));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_15 != _iSA_15)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_15]=@ISA_15";
                                SqlHelper.AddWithValue(cmd, "@ISA_15", SqlDbType.VarChar, ISA_15_SIZE, AbstractModel.EvalSqlString(false, true, ISA_15));
                                changed = true;
                                first = false;
                            }
                            
                            if (ISA_16 != _iSA_16)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ISA_16]=@ISA_16";
                                SqlHelper.AddWithValue(cmd, "@ISA_16", SqlDbType.VarChar, ISA_16_SIZE, AbstractModel.EvalSqlString(false, true, ISA_16));
                                changed = true;
                                first = false;
                            }
                            
                            // The GS_ comparisons follow the ISA_ group. The order of blocks only
                            // sets the order of columns in the SET list, not which columns are
                            // sent.
                            if (GS_1 != _gS_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_1]=@GS_1";
                                SqlHelper.AddWithValue(cmd, "@GS_1", SqlDbType.VarChar, GS_1_SIZE, AbstractModel.EvalSqlString(false, true, GS_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_2 != _gS_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_2]=@GS_2";
                                SqlHelper.AddWithValue(cmd, "@GS_2", SqlDbType.VarChar, GS_2_SIZE, AbstractModel.EvalSqlString(false, true, GS_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_3 != _gS_3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_3]=@GS_3";
                                SqlHelper.AddWithValue(cmd, "@GS_3", SqlDbType.VarChar, GS_3_SIZE, AbstractModel.EvalSqlString(false, true, GS_3));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_4 != _gS_4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_4]=@GS_4";
                                SqlHelper.AddWithValue(cmd, "@GS_4", SqlDbType.VarChar, GS_4_SIZE, AbstractModel.EvalSqlString(false, true, GS_4));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_5 != _gS_5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_5]=@GS_5";
                                SqlHelper.AddWithValue(cmd, "@GS_5", SqlDbType.VarChar, GS_5_SIZE, AbstractModel.EvalSqlString(false, true, GS_5));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_6 != _gS_6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_6]=@GS_6";
                                SqlHelper.AddWithValue(cmd, "@GS_6", SqlDbType.VarChar, GS_6_SIZE, AbstractModel.EvalSqlString(false, true, GS_6));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_7 != _gS_7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_7]=@GS_7";
                                SqlHelper.AddWithValue(cmd, "@GS_7", SqlDbType.VarChar, GS_7_SIZE, AbstractModel.EvalSqlString(false, true, GS_7));
                                changed = true;
                                first = false;
                            }
                            
                            if (GS_8 != _gS_8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GS_8]=@GS_8";
                                SqlHelper.AddWithValue(cmd, "@GS_8", SqlDbType.VarChar, GS_8_SIZE, AbstractModel.EvalSqlString(false, true, GS_8));
                                changed = true;
                                first = false;
                            }
                            
                            // ST_ and BAK_ columns are compared against caches filled by Init. A
                            // value that was changed and then changed back to its cached text is
                            // not sent.
                            if (ST_1 != _sT_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ST_1]=@ST_1";
                                SqlHelper.AddWithValue(cmd, "@ST_1", SqlDbType.VarChar, ST_1_SIZE, AbstractModel.EvalSqlString(false, true, ST_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (ST_2 != _sT_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ST_2]=@ST_2";
                                SqlHelper.AddWithValue(cmd, "@ST_2", SqlDbType.VarChar, ST_2_SIZE, AbstractModel.EvalSqlString(false, true, ST_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (BAK_1 != _bAK_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BAK_1]=@BAK_1";
                                SqlHelper.AddWithValue(cmd, "@BAK_1", SqlDbType.VarChar, BAK_1_SIZE, AbstractModel.EvalSqlString(false, true, BAK_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (BAK_2 != _bAK_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BAK_2]=@BAK_2";
                                SqlHelper.AddWithValue(cmd, "@BAK_2", SqlDbType.VarChar, BAK_2_SIZE, AbstractModel.EvalSqlString(false, true, BAK_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (BAK_3 != _bAK_3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BAK_3]=@BAK_3";
                                SqlHelper.AddWithValue(cmd, "@BAK_3", SqlDbType.VarChar, BAK_3_SIZE, AbstractModel.EvalSqlString(false, true, BAK_3));
                                changed = true;
                                first = false;
                            }
                            
                            if (BAK_4 != _bAK_4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BAK_4]=@BAK_4";
                                SqlHelper.AddWithValue(cmd, "@BAK_4", SqlDbType.VarChar, BAK_4_SIZE, AbstractModel.EvalSqlString(false, true, BAK_4));
                                changed = true;
                                first = false;
                            }
                            
                            // Bak_7 uses the mixed-case name in the comparison, the column, the
                            // placeholder and the parameter, and the upper-case BAK_7_SIZE for the
                            // size.
                            if (Bak_7 != _bak_7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Bak_7]=@Bak_7";
                                SqlHelper.AddWithValue(cmd, "@Bak_7", SqlDbType.VarChar, BAK_7_SIZE, AbstractModel.EvalSqlString(false, true, Bak_7));
                                changed = true;
                                first = false;
                            }
                            
                            // Each REF_ column pairs with its own upper-case size constant, for
                            // example REF_1_Acct with REF_1_ACCT_SIZE.
                            if (REF_1_Acct != _rEF_1_Acct)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_1_Acct]=@REF_1_Acct";
                                SqlHelper.AddWithValue(cmd, "@REF_1_Acct", SqlDbType.VarChar, REF_1_ACCT_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Acct));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_2_Acct != _rEF_2_Acct)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_2_Acct]=@REF_2_Acct";
                                SqlHelper.AddWithValue(cmd, "@REF_2_Acct", SqlDbType.VarChar, REF_2_ACCT_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Acct));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_1_Code != _rEF_1_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_1_Code]=@REF_1_Code";
                                SqlHelper.AddWithValue(cmd, "@REF_1_Code", SqlDbType.VarChar, REF_1_CODE_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Code));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_2_Code != _rEF_2_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_2_Code]=@REF_2_Code";
                                SqlHelper.AddWithValue(cmd, "@REF_2_Code", SqlDbType.VarChar, REF_2_CODE_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Code));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_1_Depart != _rEF_1_Depart)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_1_Depart]=@REF_1_Depart";
                                SqlHelper.AddWithValue(cmd, "@REF_1_Depart", SqlDbType.VarChar, REF_1_DEPART_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Depart));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_2_Depart != _rEF_2_Depart)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_2_Depart]=@REF_2_Depart";
                                SqlHelper.AddWithValue(cmd, "@REF_2_Depart", SqlDbType.VarChar, REF_2_DEPART_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Depart));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_1_Resv != _rEF_1_Resv)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_1_Resv]=@REF_1_Resv";
                                SqlHelper.AddWithValue(cmd, "@REF_1_Resv", SqlDbType.VarChar, REF_1_RESV_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Resv));
                                changed = true;
                                first = false;
                            }
                            
                            if (REF_2_Resv != _rEF_2_Resv)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[REF_2_Resv]=@REF_2_Resv";
                                SqlHelper.AddWithValue(cmd, "@REF_2_Resv", SqlDbType.VarChar, REF_2_RESV_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Resv));
                                changed = true;
                                first = false;
                            }
                            
                            if (FOB_1 != _fOB_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FOB_1]=@FOB_1";
                                SqlHelper.AddWithValue(cmd, "@FOB_1", SqlDbType.VarChar, FOB_1_SIZE, AbstractModel.EvalSqlString(false, true, FOB_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (FOB_2 != _fOB_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FOB_2]=@FOB_2";
                                SqlHelper.AddWithValue(cmd, "@FOB_2", SqlDbType.VarChar, FOB_2_SIZE, AbstractModel.EvalSqlString(false, true, FOB_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (FOB_3 != _fOB_3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FOB_3]=@FOB_3";
                                SqlHelper.AddWithValue(cmd, "@FOB_3", SqlDbType.VarChar, FOB_3_SIZE, AbstractModel.EvalSqlString(false, true, FOB_3));
                                changed = true;
                                first = false;
                            }
                            
                            if (CSH_1 != _cSH_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CSH_1]=@CSH_1";
                                SqlHelper.AddWithValue(cmd, "@CSH_1", SqlDbType.VarChar, CSH_1_SIZE, AbstractModel.EvalSqlString(false, true, CSH_1));
                                changed = true;
                                first = false;
                            }

                            // ITD_12 and the DTM_, TD5_ and TD4_ blocks below follow the same
                            // declaration order as the fields and the reader ordinals.
                            if (ITD_12 != _iTD_12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ITD_12]=@ITD_12";
                                SqlHelper.AddWithValue(cmd, "@ITD_12", SqlDbType.VarChar, ITD_12_SIZE, AbstractModel.EvalSqlString(false, true, ITD_12));
                                changed = true;
                                first = false;
                            }
                            
                            if (DTM_1 != _dTM_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DTM_1]=@DTM_1";
                                SqlHelper.AddWithValue(cmd, "@DTM_1", SqlDbType.VarChar, DTM_1_SIZE, AbstractModel.EvalSqlString(false, true, DTM_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (DTM_2 != _dTM_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DTM_2]=@DTM_2";
                                SqlHelper.AddWithValue(cmd, "@DTM_2", SqlDbType.VarChar, DTM_2_SIZE, AbstractModel.EvalSqlString(false, true, DTM_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (TD5_2 != _tD5_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TD5_2]=@TD5_2";
                                SqlHelper.AddWithValue(cmd, "@TD5_2", SqlDbType.VarChar, TD5_2_SIZE, AbstractModel.EvalSqlString(false, true, TD5_2));
                                changed = true;
                                first = false;
                            }
                            
                            if (TD5_3 != _tD5_3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TD5_3]=@TD5_3";
                                SqlHelper.AddWithValue(cmd, "@TD5_3", SqlDbType.VarChar, TD5_3_SIZE, AbstractModel.EvalSqlString(false, true, TD5_3));
                                changed = true;
                                first = false;
                            }
                            
                            if (TD4_1 != _tD4_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TD4_1]=@TD4_1";
                                SqlHelper.AddWithValue(cmd, "@TD4_1", SqlDbType.VarChar, TD4_1_SIZE, AbstractModel.EvalSqlString(false, true, TD4_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (TD4_4 != _tD4_4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TD4_4]=@TD4_4";
                                SqlHelper.AddWithValue(cmd, "@TD4_4", SqlDbType.VarChar, TD4_4_SIZE, AbstractModel.EvalSqlString(false, true, TD4_4));
                                changed = true;
                                first = false;
                            }
                            
                            if (N9_1 != _n9_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N9_1]=@N9_1";
                                SqlHelper.AddWithValue(cmd, "@N9_1", SqlDbType.VarChar, N9_1_SIZE, AbstractModel.EvalSqlString(false, true, N9_1));
                                changed = true;
                                first = false;
                            }
                            
                            if (N9_2 != _n9_2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N9_2]=@N9_2";
                                SqlHelper.AddWithValue(cmd, "@N9_2", SqlDbType.VarChar, N9_2_SIZE, AbstractModel.EvalSqlString(false, true, N9_2));
                                changed = true;
                                first = false;
                            }
                            
                            // MSG_1 is sent with its 1000-size constant, the largest parameter
                            // size the UPDATE can build.
                            if (MSG_1 != _mSG_1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MSG_1]=@MSG_1";
                                SqlHelper.AddWithValue(cmd, "@MSG_1", SqlDbType.VarChar, MSG_1_SIZE, AbstractModel.EvalSqlString(false, true, MSG_1));
                                changed = true;
                                first = false;
                            }
                            
                            // The _BT group's blocks come before the _ST group's, mirroring the
                            // ordinal order in Init.
                            if (N1_1_BT != _n1_1_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_1_BT]=@N1_1_BT";
                                SqlHelper.AddWithValue(cmd, "@N1_1_BT", SqlDbType.VarChar, N1_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_2_BT != _n1_2_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_2_BT]=@N1_2_BT";
                                SqlHelper.AddWithValue(cmd, "@N1_2_BT", SqlDbType.VarChar, N1_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_3_BT != _n1_3_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_3_BT]=@N1_3_BT";
                                SqlHelper.AddWithValue(cmd, "@N1_3_BT", SqlDbType.VarChar, N1_3_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_3_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_4_BT != _n1_4_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_4_BT]=@N1_4_BT";
                                SqlHelper.AddWithValue(cmd, "@N1_4_BT", SqlDbType.VarChar, N1_4_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_4_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N3_1_BT != _n3_1_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N3_1_BT]=@N3_1_BT";
                                SqlHelper.AddWithValue(cmd, "@N3_1_BT", SqlDbType.VarChar, N3_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N3_1_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N3_2_BT != _n3_2_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N3_2_BT]=@N3_2_BT";
                                SqlHelper.AddWithValue(cmd, "@N3_2_BT", SqlDbType.VarChar, N3_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N3_2_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_1_BT != _n4_1_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_1_BT]=@N4_1_BT";
                                SqlHelper.AddWithValue(cmd, "@N4_1_BT", SqlDbType.VarChar, N4_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_1_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_2_BT != _n4_2_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_2_BT]=@N4_2_BT";
                                SqlHelper.AddWithValue(cmd, "@N4_2_BT", SqlDbType.VarChar, N4_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_2_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_3_BT != _n4_3_BT)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_3_BT]=@N4_3_BT";
                                SqlHelper.AddWithValue(cmd, "@N4_3_BT", SqlDbType.VarChar, N4_3_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_3_BT));
                                changed = true;
                                first = false;
                            }
                            
                            if (PER_1_OC != _pER_1_OC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PER_1_OC]=@PER_1_OC";
                                SqlHelper.AddWithValue(cmd, "@PER_1_OC", SqlDbType.VarChar, PER_1_OC_SIZE, AbstractModel.EvalSqlString(false, true, PER_1_OC));
                                changed = true;
                                first = false;
                            }
                            
                            if (PER_2_OC != _pER_2_OC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PER_2_OC]=@PER_2_OC";
                                SqlHelper.AddWithValue(cmd, "@PER_2_OC", SqlDbType.VarChar, PER_2_OC_SIZE, AbstractModel.EvalSqlString(false, true, PER_2_OC));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_1_ST != _n1_1_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_1_ST]=@N1_1_ST";
                                SqlHelper.AddWithValue(cmd, "@N1_1_ST", SqlDbType.VarChar, N1_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_2_ST != _n1_2_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_2_ST]=@N1_2_ST";
                                SqlHelper.AddWithValue(cmd, "@N1_2_ST", SqlDbType.VarChar, N1_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N3_1_ST != _n3_1_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N3_1_ST]=@N3_1_ST";
                                SqlHelper.AddWithValue(cmd, "@N3_1_ST", SqlDbType.VarChar, N3_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N3_1_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N3_2_ST != _n3_2_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N3_2_ST]=@N3_2_ST";
                                SqlHelper.AddWithValue(cmd, "@N3_2_ST", SqlDbType.VarChar, N3_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N3_2_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_1_ST != _n4_1_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_1_ST]=@N4_1_ST";
                                SqlHelper.AddWithValue(cmd, "@N4_1_ST", SqlDbType.VarChar, N4_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_1_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_2_ST != _n4_2_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_2_ST]=@N4_2_ST";
                                SqlHelper.AddWithValue(cmd, "@N4_2_ST", SqlDbType.VarChar, N4_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_2_ST));
                                changed = true;
                                first = false;
                            }
                            
                            if (N4_3_ST != _n4_3_ST)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N4_3_ST]=@N4_3_ST";
                                SqlHelper.AddWithValue(cmd, "@N4_3_ST", SqlDbType.VarChar, N4_3_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_3_ST));
                                changed = true;
                                first = false;
                            }
                            
                            // The _OB and _DC blocks use the sizes declared for their own
                            // suffixes, so changing an _ST size has no effect here.
                            if (N1_1_OB != _n1_1_OB)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_1_OB]=@N1_1_OB";
                                SqlHelper.AddWithValue(cmd, "@N1_1_OB", SqlDbType.VarChar, N1_1_OB_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_OB));
                                changed = true;
                                first = false;
                            }
                            
                            if (N1_2_OB != _n1_2_OB)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[N1_2_OB]=@N1_2_OB";
                                SqlHelper.AddWithValue(cmd, "@N1_2_OB", SqlDbType.VarChar, N1_2_OB_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_OB));
                                changed = true;
                                first = false;
                            }
                            
                            if (PER_1_DC != _pER_1_DC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PER_1_DC]=@PER_1_DC";
                                SqlHelper.AddWithValue(cmd, "@PER_1_DC", SqlDbType.VarChar, PER_1_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_1_DC));
                                changed = true;
                                first = false;
                            }
                            
                            if (PER_3_DC != _pER_3_DC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PER_3_DC]=@PER_3_DC";
                                SqlHelper.AddWithValue(cmd, "@PER_3_DC", SqlDbType.VarChar, PER_3_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_3_DC));
                                changed = true;
                                first = false;
                            }
                            
                            if (PER_4_DC != _pER_4_DC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PER_4_DC]=@PER_4_DC";
                                SqlHelper.AddWithValue(cmd, "@PER_4_DC", SqlDbType.VarChar, PER_4_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_4_DC));
                                changed = true;
                                first = false;
                            }
                            
                            // The trailing 01 and 02 columns are compared like the others. These
                            // are the last string data columns before InsertLocation.
                            if (CTT_01 != _cTT_01)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CTT_01]=@CTT_01";
                                SqlHelper.AddWithValue(cmd, "@CTT_01", SqlDbType.VarChar, CTT_01_SIZE, AbstractModel.EvalSqlString(false, true, CTT_01));
                                changed = true;
                                first = false;
                            }
                            
                            if (SE_01 != _sE_01)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SE_01]=@SE_01";
                                SqlHelper.AddWithValue(cmd, "@SE_01", SqlDbType.VarChar, SE_01_SIZE, AbstractModel.EvalSqlString(false, true, SE_01));
                                changed = true;
                                first = false;
                            }
                            
                            if (SE_02 != _sE_02)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SE_02]=@SE_02";
                                SqlHelper.AddWithValue(cmd, "@SE_02", SqlDbType.VarChar, SE_02_SIZE, AbstractModel.EvalSqlString(false, true, SE_02));
                                changed = true;
                                first = false;
                            }
                            
                            if (GE_01 != _gE_01)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GE_01]=@GE_01";
                                SqlHelper.AddWithValue(cmd, "@GE_01", SqlDbType.VarChar, GE_01_SIZE, AbstractModel.EvalSqlString(false, true, GE_01));
                                changed = true;
                                first = false;
                            }
                            
                            if (GE_02 != _gE_02)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GE_02]=@GE_02";
                                SqlHelper.AddWithValue(cmd, "@GE_02", SqlDbType.VarChar, GE_02_SIZE, AbstractModel.EvalSqlString(false, true, GE_02));
                                changed = true;
                                first = false;
                            }
                            
                            if (IEA_01 != _iEA_01)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[IEA_01]=@IEA_01";
                                SqlHelper.AddWithValue(cmd, "@IEA_01", SqlDbType.VarChar, IEA_01_SIZE, AbstractModel.EvalSqlString(false, true, IEA_01));
                                changed = true;
                                first = false;
                            }
                            
                            if (IEA_02 != _iEA_02)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[IEA_02]=@IEA_02";
                                SqlHelper.AddWithValue(cmd, "@IEA_02", SqlDbType.VarChar, IEA_02_SIZE, AbstractModel.EvalSqlString(false, true, IEA_02));
                                changed = true;
                                first = false;
                            }
                            
                            // InsertLocation is the last string compared. InsertedBy and
                            // LastChangedBy have no block, so changes to them through Merge or
                            // ResetFromCached are never written.
                            if (InsertLocation != _insertLocation)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InsertLocation]=@InsertLocation";
                                SqlHelper.AddWithValue(cmd, "@InsertLocation", SqlDbType.VarChar, INSERTLOCATION_SIZE, AbstractModel.EvalSqlString(false, true, InsertLocation));
                                changed = true;
                                first = false;
                            }
                            
                            
                            // InsertDate is compared with != like the strings, but its type is
                            // Zenlavo.Model.Types.Date, so how it compares depends on that type's
                            // operators.
                            if (InsertDate != _insertDate)
                            {
                                // InsertDate is the only non-string, non-int column in the SET
                                // list. Its parameter is added without an explicit type or size.
                                cmd.CommandText += (first ? "" : ",") + "[InsertDate]=@InsertDate";
                                SqlHelper.AddWithValue(cmd, "@InsertDate", InsertDate);
                                changed = true;
                                first = false;
                            }
                            
                            
                    
                            // WHERE
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                                    // The key parameter is added even when nothing changed,
                                    // because the WHERE clause is built before the changed check.
                                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    
                            // SQL's = never matches NULL, so a null value needs IS NULL to match
                            // the row. For example, if the stored value was NULL when read, the
                            // UPDATE matches only while it is still NULL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The row is updated only if its LastChangedDateTime still equals
                                // the value this instance holds. If the row has been changed since
                                // it was read, the stored value differs and no row matches.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                    
                            // If a field was changed (so there will be a comma in the sql) then perform the save
                            if (changed)
                            {
                                // Executed only when at least one column was added to SET. The
                                // second argument passed is 1, and the result is recorded under
                                // "Save".
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                
                                // The SQL result is added after any validation result already on
                                // the list.
                                operationResponseList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Refresh re-reads the row so that every cached copy, and
                                    // LastChangedDateTime, matches what was stored. Calling Save
                                    // again straight away then finds no changes. Its boolean
                                    // result is not checked.
                                    Refresh();
                                }
                            }

                            // PostSave runs after validation passes, whether or not the UPDATE ran
                            // or succeeded.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Reached when SeqNum is 0, either for a new instance, a clone with its
                        // key cleared, or an instance whose row was just deleted.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert path runs PreSave and validation in the same order as the
                        // update path, but with ModelOperation.Insert.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            operationResponseList.Validation = dv.Validate(ModelOperation.Insert);
                        }

                        // Continue if there are no validation errors
                        if (!operationResponseList.IsError)
                        {
                            // Insert statement
							cmd.CommandText = "INSERT INTO [dbo].[EDC_855Header] ([EC850Header_SeqNum],[Inv_Num],[ISA_1],[ISA_2],[ISA_3],[ISA_4],[ISA_5],[ISA_6],[ISA_7],[ISA_8],[ISA_9],[ISA_10],[ISA_11],[ISA_12],[ISA_13],[ISA_14],[ISA_15],[ISA_16],[GS_1],[GS_2],[GS_3],[GS_4],[GS_5],[GS_6],[GS_7],[GS_8],[ST_1],[ST_2],[BAK_1],[BAK_2],[BAK_3],[BAK_4],[Bak_7],[REF_1_Acct],[REF_2_Acct],[REF_1_Code],[REF_2_Code],[REF_1_Depart],[REF_2_Depart],[REF_1_Resv],[REF_2_Resv],[FOB_1],[FOB_2],[FOB_3],[CSH_1],[ITD_12],[DTM_1],[DTM_2],[TD5_2],[TD5_3],[TD4_1],[TD4_4],[N9_1],[N9_2],[MSG_1],[N1_1_BT],[N1_2_BT],[N1_3_BT],[N1_4_BT],[N3_1_BT],[N3_2_BT],[N4_1_BT],[N4_2_BT],[N4_3_BT],[PER_1_OC],[PER_2_OC],[N1_1_ST],[N1_2_ST],[N3_1_ST],[N3_2_ST],[N4_1_ST],[N4_2_ST],[N4_3_ST],[N1_1_OB],[N1_2_OB],[PER_1_DC],[PER_3_DC],[PER_4_DC],[CTT_01],[SE_01],[SE_02],[GE_01],[GE_02],[IEA_01],[IEA_02],[InsertLocation],[InsertDate]) VALUES (@EC850Header_SeqNum,@Inv_Num,@ISA_1,@ISA_2,@ISA_3,@ISA_4,@ISA_5,@ISA_6,@ISA_7,@ISA_8,@ISA_9,@ISA_10,@ISA_11,@ISA_12,@ISA_13,@ISA_14,@ISA_15,@ISA_16,@GS_1,@GS_2,@GS_3,@GS_4,@GS_5,@GS_6,@GS_7,@GS_8,@ST_1,@ST_2,@BAK_1,@BAK_2,@BAK_3,@BAK_4,@Bak_7,@REF_1_Acct,@REF_2_Acct,@REF_1_Code,@REF_2_Code,@REF_1_Depart,@REF_2_Depart,@REF_1_Resv,@REF_2_Resv,@FOB_1,@FOB_2,@FOB_3,@CSH_1,@ITD_12,@DTM_1,@DTM_2,@TD5_2,@TD5_3,@TD4_1,@TD4_4,@N9_1,@N9_2,@MSG_1,@N1_1_BT,@N1_2_BT,@N1_3_BT,@N1_4_BT,@N3_1_BT,@N3_2_BT,@N4_1_BT,@N4_2_BT,@N4_3_BT,@PER_1_OC,@PER_2_OC,@N1_1_ST,@N1_2_ST,@N3_1_ST,@N3_2_ST,@N4_1_ST,@N4_2_ST,@N4_3_ST,@N1_1_OB,@N1_2_OB,@PER_1_DC,@PER_3_DC,@PER_4_DC,@CTT_01,@SE_01,@SE_02,@GE_01,@GE_02,@IEA_01,@IEA_02,@InsertLocation,@InsertDate)";

							// Fields
							SqlHelper.AddWithValue(cmd, "@EC850Header_SeqNum", EC850Header_SeqNum);
                            
							// Unlike the UPDATE, the INSERT sends every listed column whatever its
							// cached value. Each name added here must appear in the VALUES list
							// written above.
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractModel.EvalSqlString(false, true, Inv_Num));
                            
							// The ISA_ parameters carry the same size constants as in the UPDATE,
							// so both paths apply the same per-column size.
							SqlHelper.AddWithValue(cmd, "@ISA_1", SqlDbType.VarChar, ISA_1_SIZE, AbstractModel.EvalSqlString(false, true, ISA_1));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_2", SqlDbType.VarChar, ISA_2_SIZE, AbstractModel.EvalSqlString(false, true, ISA_2));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_3", SqlDbType.VarChar, ISA_3_SIZE, AbstractModel.EvalSqlString(false, true, ISA_3));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_4", SqlDbType.VarChar, ISA_4_SIZE, AbstractModel.EvalSqlString(false, true, ISA_4));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_5", SqlDbType.VarChar, ISA_5_SIZE, AbstractModel.EvalSqlString(false, true, ISA_5));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_6", SqlDbType.VarChar, ISA_6_SIZE, AbstractModel.EvalSqlString(false, true, ISA_6));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_7", SqlDbType.VarChar, ISA_7_SIZE, AbstractModel.EvalSqlString(false, true, ISA_7));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_8", SqlDbType.VarChar, ISA_8_SIZE, AbstractModel.EvalSqlString(false, true, ISA_8));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_9", SqlDbType.VarChar, ISA_9_SIZE, AbstractModel.EvalSqlString(false, true, ISA_9));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_10", SqlDbType.VarChar, ISA_10_SIZE, AbstractModel.EvalSqlString(false, true, ISA_10));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_11", SqlDbType.VarChar, ISA_11_SIZE, AbstractModel.EvalSqlString(false, true, ISA_11));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_12", SqlDbType.VarChar, ISA_12_SIZE, AbstractModel.EvalSqlString(false, true, ISA_12));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_13", SqlDbType.VarChar, ISA_13_SIZE, AbstractModel.EvalSqlString(false, true, ISA_13));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_14", SqlDbType.VarChar, ISA_14_SIZE, AbstractModel.EvalSqlString(false, true, ISA_14));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_15", SqlDbType.VarChar, ISA_15_SIZE, AbstractModel.EvalSqlString(false, true, ISA_15));
                            
							SqlHelper.AddWithValue(cmd, "@ISA_16", SqlDbType.VarChar, ISA_16_SIZE, AbstractModel.EvalSqlString(false, true, ISA_16));
                            
							// Parameters are bound by name, so the order of these calls does not
							// have to follow the column list. The names, though, must match its
							// placeholders exactly.
							SqlHelper.AddWithValue(cmd, "@GS_1", SqlDbType.VarChar, GS_1_SIZE, AbstractModel.EvalSqlString(false, true, GS_1));
                            
							SqlHelper.AddWithValue(cmd, "@GS_2", SqlDbType.VarChar, GS_2_SIZE, AbstractModel.EvalSqlString(false, true, GS_2));
                            
							SqlHelper.AddWithValue(cmd, "@GS_3", SqlDbType.VarChar, GS_3_SIZE, AbstractModel.EvalSqlString(false, true, GS_3));
                            
							SqlHelper.AddWithValue(cmd, "@GS_4", SqlDbType.VarChar, GS_4_SIZE, AbstractModel.EvalSqlString(false, true, GS_4));
                            
							SqlHelper.AddWithValue(cmd, "@GS_5", SqlDbType.VarChar, GS_5_SIZE, AbstractModel.EvalSqlString(false, true, GS_5));
                            
							SqlHelper.AddWithValue(cmd, "@GS_6", SqlDbType.VarChar, GS_6_SIZE, AbstractModel.EvalSqlString(false, true, GS_6));
                            
							SqlHelper.AddWithValue(cmd, "@GS_7", SqlDbType.VarChar, GS_7_SIZE, AbstractModel.EvalSqlString(false, true, GS_7));
                            
							SqlHelper.AddWithValue(cmd, "@GS_8", SqlDbType.VarChar, GS_8_SIZE, AbstractModel.EvalSqlString(false, true, GS_8));
                            
							SqlHelper.AddWithValue(cmd, "@ST_1", SqlDbType.VarChar, ST_1_SIZE, AbstractModel.EvalSqlString(false, true, ST_1));
                            
							SqlHelper.AddWithValue(cmd, "@ST_2", SqlDbType.VarChar, ST_2_SIZE, AbstractModel.EvalSqlString(false, true, ST_2));
                            
							SqlHelper.AddWithValue(cmd, "@BAK_1", SqlDbType.VarChar, BAK_1_SIZE, AbstractModel.EvalSqlString(false, true, BAK_1));
                            
							SqlHelper.AddWithValue(cmd, "@BAK_2", SqlDbType.VarChar, BAK_2_SIZE, AbstractModel.EvalSqlString(false, true, BAK_2));
                            
							SqlHelper.AddWithValue(cmd, "@BAK_3", SqlDbType.VarChar, BAK_3_SIZE, AbstractModel.EvalSqlString(false, true, BAK_3));
                            
							SqlHelper.AddWithValue(cmd, "@BAK_4", SqlDbType.VarChar, BAK_4_SIZE, AbstractModel.EvalSqlString(false, true, BAK_4));
                            
							// @Bak_7 keeps the mixed-case spelling used in the INSERT column and
							// VALUES lists.
							SqlHelper.AddWithValue(cmd, "@Bak_7", SqlDbType.VarChar, BAK_7_SIZE, AbstractModel.EvalSqlString(false, true, Bak_7));
                            
							SqlHelper.AddWithValue(cmd, "@REF_1_Acct", SqlDbType.VarChar, REF_1_ACCT_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Acct));
                            
							SqlHelper.AddWithValue(cmd, "@REF_2_Acct", SqlDbType.VarChar, REF_2_ACCT_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Acct));
                            
							SqlHelper.AddWithValue(cmd, "@REF_1_Code", SqlDbType.VarChar, REF_1_CODE_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Code));
                            
							SqlHelper.AddWithValue(cmd, "@REF_2_Code", SqlDbType.VarChar, REF_2_CODE_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Code));
                            
							SqlHelper.AddWithValue(cmd, "@REF_1_Depart", SqlDbType.VarChar, REF_1_DEPART_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Depart));
                            
							SqlHelper.AddWithValue(cmd, "@REF_2_Depart", SqlDbType.VarChar, REF_2_DEPART_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Depart));
                            
							SqlHelper.AddWithValue(cmd, "@REF_1_Resv", SqlDbType.VarChar, REF_1_RESV_SIZE, AbstractModel.EvalSqlString(false, true, REF_1_Resv));
                            
							SqlHelper.AddWithValue(cmd, "@REF_2_Resv", SqlDbType.VarChar, REF_2_RESV_SIZE, AbstractModel.EvalSqlString(false, true, REF_2_Resv));
                            
							SqlHelper.AddWithValue(cmd, "@FOB_1", SqlDbType.VarChar, FOB_1_SIZE, AbstractModel.EvalSqlString(false, true, FOB_1));
                            
							SqlHelper.AddWithValue(cmd, "@FOB_2", SqlDbType.VarChar, FOB_2_SIZE, AbstractModel.EvalSqlString(false, true, FOB_2));
                            
							SqlHelper.AddWithValue(cmd, "@FOB_3", SqlDbType.VarChar, FOB_3_SIZE, AbstractModel.EvalSqlString(false, true, FOB_3));
                            
							SqlHelper.AddWithValue(cmd, "@CSH_1", SqlDbType.VarChar, CSH_1_SIZE, AbstractModel.EvalSqlString(false, true, CSH_1));
                            
							SqlHelper.AddWithValue(cmd, "@ITD_12", SqlDbType.VarChar, ITD_12_SIZE, AbstractModel.EvalSqlString(false, true, ITD_12));
                            
							SqlHelper.AddWithValue(cmd, "@DTM_1", SqlDbType.VarChar, DTM_1_SIZE, AbstractModel.EvalSqlString(false, true, DTM_1));
                            
							SqlHelper.AddWithValue(cmd, "@DTM_2", SqlDbType.VarChar, DTM_2_SIZE, AbstractModel.EvalSqlString(false, true, DTM_2));
                            
							SqlHelper.AddWithValue(cmd, "@TD5_2", SqlDbType.VarChar, TD5_2_SIZE, AbstractModel.EvalSqlString(false, true, TD5_2));
                            
							SqlHelper.AddWithValue(cmd, "@TD5_3", SqlDbType.VarChar, TD5_3_SIZE, AbstractModel.EvalSqlString(false, true, TD5_3));
                            
							SqlHelper.AddWithValue(cmd, "@TD4_1", SqlDbType.VarChar, TD4_1_SIZE, AbstractModel.EvalSqlString(false, true, TD4_1));
                            
							SqlHelper.AddWithValue(cmd, "@TD4_4", SqlDbType.VarChar, TD4_4_SIZE, AbstractModel.EvalSqlString(false, true, TD4_4));
                            
							SqlHelper.AddWithValue(cmd, "@N9_1", SqlDbType.VarChar, N9_1_SIZE, AbstractModel.EvalSqlString(false, true, N9_1));
                            
							SqlHelper.AddWithValue(cmd, "@N9_2", SqlDbType.VarChar, N9_2_SIZE, AbstractModel.EvalSqlString(false, true, N9_2));
                            
							// MSG_1 is always sent on insert, even when it is still the empty
							// default.
							SqlHelper.AddWithValue(cmd, "@MSG_1", SqlDbType.VarChar, MSG_1_SIZE, AbstractModel.EvalSqlString(false, true, MSG_1));
                            
							SqlHelper.AddWithValue(cmd, "@N1_1_BT", SqlDbType.VarChar, N1_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N1_2_BT", SqlDbType.VarChar, N1_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N1_3_BT", SqlDbType.VarChar, N1_3_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_3_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N1_4_BT", SqlDbType.VarChar, N1_4_BT_SIZE, AbstractModel.EvalSqlString(false, true, N1_4_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N3_1_BT", SqlDbType.VarChar, N3_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N3_1_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N3_2_BT", SqlDbType.VarChar, N3_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N3_2_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N4_1_BT", SqlDbType.VarChar, N4_1_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_1_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N4_2_BT", SqlDbType.VarChar, N4_2_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_2_BT));
                            
							SqlHelper.AddWithValue(cmd, "@N4_3_BT", SqlDbType.VarChar, N4_3_BT_SIZE, AbstractModel.EvalSqlString(false, true, N4_3_BT));
                            
							SqlHelper.AddWithValue(cmd, "@PER_1_OC", SqlDbType.VarChar, PER_1_OC_SIZE, AbstractModel.EvalSqlString(false, true, PER_1_OC));
                            
							SqlHelper.AddWithValue(cmd, "@PER_2_OC", SqlDbType.VarChar, PER_2_OC_SIZE, AbstractModel.EvalSqlString(false, true, PER_2_OC));
                            
							SqlHelper.AddWithValue(cmd, "@N1_1_ST", SqlDbType.VarChar, N1_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N1_2_ST", SqlDbType.VarChar, N1_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N3_1_ST", SqlDbType.VarChar, N3_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N3_1_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N3_2_ST", SqlDbType.VarChar, N3_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N3_2_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N4_1_ST", SqlDbType.VarChar, N4_1_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_1_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N4_2_ST", SqlDbType.VarChar, N4_2_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_2_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N4_3_ST", SqlDbType.VarChar, N4_3_ST_SIZE, AbstractModel.EvalSqlString(false, true, N4_3_ST));
                            
							SqlHelper.AddWithValue(cmd, "@N1_1_OB", SqlDbType.VarChar, N1_1_OB_SIZE, AbstractModel.EvalSqlString(false, true, N1_1_OB));
                            
							SqlHelper.AddWithValue(cmd, "@N1_2_OB", SqlDbType.VarChar, N1_2_OB_SIZE, AbstractModel.EvalSqlString(false, true, N1_2_OB));
                            
							// The _DC parameters complete the contact-related columns; the
							// trailing 01/02 columns follow.
							SqlHelper.AddWithValue(cmd, "@PER_1_DC", SqlDbType.VarChar, PER_1_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_1_DC));
                            
							SqlHelper.AddWithValue(cmd, "@PER_3_DC", SqlDbType.VarChar, PER_3_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_3_DC));
                            
							SqlHelper.AddWithValue(cmd, "@PER_4_DC", SqlDbType.VarChar, PER_4_DC_SIZE, AbstractModel.EvalSqlString(false, true, PER_4_DC));
                            
							SqlHelper.AddWithValue(cmd, "@CTT_01", SqlDbType.VarChar, CTT_01_SIZE, AbstractModel.EvalSqlString(false, true, CTT_01));
                            
							SqlHelper.AddWithValue(cmd, "@SE_01", SqlDbType.VarChar, SE_01_SIZE, AbstractModel.EvalSqlString(false, true, SE_01));
                            
							SqlHelper.AddWithValue(cmd, "@SE_02", SqlDbType.VarChar, SE_02_SIZE, AbstractModel.EvalSqlString(false, true, SE_02));
                            
							SqlHelper.AddWithValue(cmd, "@GE_01", SqlDbType.VarChar, GE_01_SIZE, AbstractModel.EvalSqlString(false, true, GE_01));
                            
							SqlHelper.AddWithValue(cmd, "@GE_02", SqlDbType.VarChar, GE_02_SIZE, AbstractModel.EvalSqlString(false, true, GE_02));
                            
							SqlHelper.AddWithValue(cmd, "@IEA_01", SqlDbType.VarChar, IEA_01_SIZE, AbstractModel.EvalSqlString(false, true, IEA_01));
                            
							SqlHelper.AddWithValue(cmd, "@IEA_02", SqlDbType.VarChar, IEA_02_SIZE, AbstractModel.EvalSqlString(false, true, IEA_02));
                            
							// InsertLocation is the last string parameter. Neither InsertedBy nor
							// LastChangedBy is part of the INSERT.
							SqlHelper.AddWithValue(cmd, "@InsertLocation", SqlDbType.VarChar, INSERTLOCATION_SIZE, AbstractModel.EvalSqlString(false, true, InsertLocation));
                            

							
							// InsertDate may be null for a new instance. How a null becomes a SQL
							// value is up to SqlHelper.AddWithValue.
							SqlHelper.AddWithValue(cmd, "@InsertDate", InsertDate);
                            

							
                            // The helper runs the INSERT and returns the new identity value on its
                            // response. The SQL text here does not name SeqNum, so the key is
                            // assigned by the database.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            
                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The key is set only on success, which switches ExistsInDatabase
                                // to true so the next Save takes the UPDATE path.
                                SeqNum = sqlResponse.Identity;
                                // Refresh loads the columns the INSERT did not send, such as
                                // InsertedBy and the date-time columns, and makes the cached
                                // copies match the stored row.
                                Refresh();
                            }
                            
                            // PostSave also runs when the INSERT failed, after the failed result
                            // has been added to the list.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, from opening the command to PostSave, is logged
                // and then recorded on the list instead of being thrown to the caller.
                LOG.Error(ex);
                // The list is still null if the exception came before either branch created it,
                // for example while getting the command.
                if (operationResponseList == null)
                {
                    // The operation recorded is chosen from the key at the time of the exception.
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                // The exception is added under "Save", so callers see command failures and hook
                // failures the same way.
                operationResponseList.AddResult("Save", ex);
            }
            
            // Every path that returns normally gives back a list, either built in a branch or in
            // the catch block.
            return operationResponseList;
        }
    	
       /// <summary>
       /// Performs a refresh of this instance's properties from the database, based on the primary key.
       /// </summary>
       /// <remarks>
       /// This operation mimics a "re-read" function, refreshing changes that may have been made to the database 
       /// after the instance was constructed.  If the primary key no longer exists, this method returns false.
       /// A field-by-field refresh is performed.  If any of the field refreshes fail, the entire operation exits and returns false.
       /// </remarks>
       /// <returns>A value indicating whether or not the refresh was successful.</returns>
       public override bool Refresh()
       {
            // Stays false unless a row was read and applied, so callers get false both for a
            // missing row and for an exception.
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE text can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. SeqNum is the primary key, so a match gives
                        // one row.
                        if (rs.Read())
                        {
                            // Init sets both properties and cached copies. This throws away
                            // unsaved edits and makes the stored row the new baseline for Save's
                            // comparison.
                            Init(rs);
                            // When no row matches, the instance keeps all its current values.
                            retVal = true;
                        }
                    }
                }
            }        
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Save, which calls this after a write,
                // does not look at the result.
                LOG.Error(ex);
                retVal = false;
            }
                        
            return retVal;        
        }
	
	/// <summary>
	/// Returns an instance of EDC_855Header
	/// </summary>
    /// <param name="SeqNum">SeqNum</param>
	/// <returns>A EDC_855Header instance</returns>
	/// <remarks>Returns null if nothing is found.</remarks>
    public static EDC_855Header Get(int SeqNum)
    {
	    // Stays null for a missing key and for any exception, so callers cannot tell the two apart
	    // from the return value.
	    EDC_855Header rm = null;
        
	    try
	    {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // Uses the same column list as Refresh, so the reader constructor's ordinal reads line
            // up.
            cmd.CommandText = BASE_QUERY
		            + "WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

		        using (SqlDataReader rs = cmd.ExecuteReader())
		        {
		          // Only the first row is turned into an instance.
		          if (rs.Read())
		          {
		            // The internal reader constructor runs the default constructor, then Init,
		            // then AddOnInit(false), on the current row.
		            rm = new EDC_855Header(rs);
		          }
		        }
            }
	    }
	    catch (Exception e)
	    {
		    // The error is logged and null is returned instead of rethrowing.
		    LOG.Error(e);
		    rm = null;
	    }
        
	    return rm;
    }
    
    /// <summary>
    /// Returns a list of EDC_855Header instances
    /// </summary>
    /// <remarks>Returns an empty list if nothing is found.</remarks>
    /// <param name="SeqNum">SeqNum</param>
    public static List<EDC_855Header> Get(List<int> SeqNum)
    {
        // The list is created before the query, so the method returns an empty list and not null.
        List<EDC_855Header> list = new List<EDC_855Header>();
        
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The WHERE text is left open for SqlHelper.AddSqlInClause to add the condition on
                // [SeqNum] and its parameters.
                cmd.CommandText = BASE_QUERY
                    + "WHERE ";
                // Parameter names are built from the "@Param" prefix given here. What happens with
                // an empty key list is up to SqlHelper.
                SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    // BASE_QUERY has no ORDER BY, so the order of instances follows the order in
                    // which the server returns rows, not the order of the keys passed in.
                    while (rs.Read())
                    {
                        list.Add(new EDC_855Header(rs));
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            // On an exception, any instances already built are dropped and an empty list is
            // returned, the same result as when nothing matched.
            list = new List<EDC_855Header>();
        }
        
        return list;
    }
    
    
    /// <summary>
    /// Resets the properties from the cached values.  Used for cancelling changes.
    /// </summary>
    public void ResetFromCached()
    {
                    // Each property is set back to its cached copy, the value from the last
                    // construction, read or delete reset. This undoes direct edits and Merge
                    // alike. For example, after Merge changed GS_1 from "X" to "Y", this puts "X"
                    // back, so Save then sends nothing for GS_1.
                    SeqNum = _seqNum;
                    // Restoring SeqNum too means a key changed through the internal setter is also
                    // rolled back.
                    EC850Header_SeqNum = _eC850Header_SeqNum;
                    Inv_Num = _inv_Num;
                    ISA_1 = _iSA_1;
                    ISA_2 = _iSA_2;
                    ISA_3 = _iSA_3;
                    ISA_4 = _iSA_4;
                    ISA_5 = _iSA_5;
                    ISA_6 = _iSA_6;
                    ISA_7 = _iSA_7;
                    ISA_8 = _iSA_8;
                    ISA_9 = _iSA_9;
                    ISA_10 = _iSA_10;
                    ISA_11 = _iSA_11;
                    ISA_12 = _iSA_12;
                    ISA_13 = _iSA_13;
                    ISA_14 = _iSA_14;
                    ISA_15 = _iSA_15;
                    ISA_16 = _iSA_16;
                    GS_1 = _gS_1;
                    GS_2 = _gS_2;
                    GS_3 = _gS_3;
                    GS_4 = _gS_4;
                    GS_5 = _gS_5;
                    GS_6 = _gS_6;
                    GS_7 = _gS_7;
                    GS_8 = _gS_8;
                    ST_1 = _sT_1;
                    ST_2 = _sT_2;
                    BAK_1 = _bAK_1;
                    BAK_2 = _bAK_2;
                    BAK_3 = _bAK_3;
                    BAK_4 = _bAK_4;
                    // Bak_7 is restored with the mixed-case field name, matching its other uses.
                    Bak_7 = _bak_7;
                    REF_1_Acct = _rEF_1_Acct;
                    REF_2_Acct = _rEF_2_Acct;
                    REF_1_Code = _rEF_1_Code;
                    REF_2_Code = _rEF_2_Code;
                    REF_1_Depart = _rEF_1_Depart;
                    REF_2_Depart = _rEF_2_Depart;
                    REF_1_Resv = _rEF_1_Resv;
                    REF_2_Resv = _rEF_2_Resv;
                    FOB_1 = _fOB_1;
                    FOB_2 = _fOB_2;
                    FOB_3 = _fOB_3;
                    CSH_1 = _cSH_1;
                    ITD_12 = _iTD_12;
                    DTM_1 = _dTM_1;
                    DTM_2 = _dTM_2;
                    TD5_2 = _tD5_2;
                    TD5_3 = _tD5_3;
                    TD4_1 = _tD4_1;
                    TD4_4 = _tD4_4;
                    N9_1 = _n9_1;
                    N9_2 = _n9_2;
                    MSG_1 = _mSG_1;
                    N1_1_BT = _n1_1_BT;
                    N1_2_BT = _n1_2_BT;
                    N1_3_BT = _n1_3_BT;
                    N1_4_BT = _n1_4_BT;
                    N3_1_BT = _n3_1_BT;
                    N3_2_BT = _n3_2_BT;
                    N4_1_BT = _n4_1_BT;
                    N4_2_BT = _n4_2_BT;
                    N4_3_BT = _n4_3_BT;
                    PER_1_OC = _pER_1_OC;
                    PER_2_OC = _pER_2_OC;
                    N1_1_ST = _n1_1_ST;
                    N1_2_ST = _n1_2_ST;
                    N3_1_ST = _n3_1_ST;
                    N3_2_ST = _n3_2_ST;
                    N4_1_ST = _n4_1_ST;
                    N4_2_ST = _n4_2_ST;
                    N4_3_ST = _n4_3_ST;
                    N1_1_OB = _n1_1_OB;
                    N1_2_OB = _n1_2_OB;
                    PER_1_DC = _pER_1_DC;
                    PER_3_DC = _pER_3_DC;
                    PER_4_DC = _pER_4_DC;
                    CTT_01 = _cTT_01;
                    SE_01 = _sE_01;
                    SE_02 = _sE_02;
                    GE_01 = _gE_01;
                    GE_02 = _gE_02;
                    IEA_01 = _iEA_01;
                    IEA_02 = _iEA_02;
                    // InsertLocation is restored like the data columns, so a location set since
                    // the last read or save is undone.
                    InsertLocation = _insertLocation;
                    // The audit-named properties with internal setters are restored as well, so
                    // LastChangedBy and the date-time values return to what was last read.
                    InsertedBy = _insertedBy;
                    InsertDate = _insertDate;
                    InsertedDateTime = _insertedDateTime;
                    LastChangedBy = _lastChangedBy;
                    // Restoring LastChangedDateTime also restores the value the next UPDATE uses
                    // to match the row.
                    LastChangedDateTime = _lastChangedDateTime;
                            
    }

        
    #endregion
        
    #region Delete
    
    /// <summary>
    /// Deletes the record from the database, based on the primary key.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
        // Created before the try, so the catch block can always add the exception to it.
        OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
        // The validator is fetched only when validation is not skipped, the same as in Save.
        IDataValidator dv = null;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // There is no PreDelete hook. Validation, when not skipped, is the only step
                // before the DELETE.
                if (!skipValidation)
                {
                    dv = GetDataValidator();
                    operationResponseList.Validation = dv.Validate(ModelOperation.Delete);
                }
                
                // Continue if there are no validation errors
                if (!operationResponseList.IsError)
                {
                    
                    // Delete statement
                    cmd.CommandText = "DELETE FROM [dbo].[EDC_855Header] WHERE [SeqNum]=@SeqNum";
                    // The DELETE uses the key alone. Neither ExistsInDatabase nor
                    // LastChangedDateTime is checked first, so the statement runs even when SeqNum
                    // is 0.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    
                    // Perform delete
                    SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    
                    // The SQL result is recorded under "Delete" before PostDelete runs, so
                    // PostDelete can see it.
                    operationResponseList.AddResult("Delete", sqlResponse);

                    // PostDelete runs whether or not the DELETE succeeded.
                    PostDelete(operationResponseList);
                    
                    // Fields are reset only on success. A failed delete leaves the instance and
                    // its key as they were.
                    if (!sqlResponse.IsError)
                    {
                        	// Resetting the key and its cached copy to 0 turns the instance into
                        	// an unsaved one, so a later Save inserts a new row.
                        	SeqNum = _seqNum = 0; 
	// Only the database-filled audit values are cleared. The data columns keep both their
	// properties and caches, so a Save after Delete inserts a row with the same data.
	InsertedBy = _insertedBy = ""; 
	InsertedDateTime = _insertedDateTime = null; 
	LastChangedBy = _lastChangedBy = ""; 
	// With LastChangedDateTime null, any UPDATE path reached later would match with IS NULL. After
	// this reset, though, Save goes to INSERT because SeqNum is 0.
	LastChangedDateTime = _lastChangedDateTime = null; 
	
                    }
                }
            }
        }
	    catch (Exception ex)
	    {
		    // The exception is logged and added to the list instead of thrown. Instance fields are
		    // left as they were when it happened.
		    LOG.Error(ex);
            // Recorded under "Delete", the same key used for a normal SQL result.
            operationResponseList.AddResult("Delete", ex);
	    }
        
        return operationResponseList;
    }
    
    /// <summary>
    /// Returns a string that represents this instance.
    /// </summary>
    /// <returns>A string that represents this instance.</returns>
    public override String ToString()
    {
        // Returns the table name, the same for every instance. Use DefaultFriendlyIdentity for the
        // key.
        return EDC_855Header.TABLE;
    }
    
    #endregion
    
    #region Equals and Hashcode
    
    /// <summary>
    /// Determines whether the specified Object is equal to this instance.
    /// </summary>
    /// <param name="obj">The Object to compare with this instance.</param>
    /// <remarks>The default implementation only compares the primary key.</remarks>
    public override bool Equals(object obj)
    {
        // Only the key is compared, and the is check also accepts subclasses. Two unsaved
        // instances both have SeqNum 0 and so compare equal.
        return (obj != null && obj is EDC_855Header && ((EDC_855Header)obj).SeqNum == this.SeqNum);
    }
    
    /// <summary>
    /// Returns the Hashcode for this instance.
    /// </summary>
    /// <remarks>This is based on the bae primary key only.</remarks>
    public override int GetHashCode()
    {
        // The hash is the key's own int hash. Because Save changes SeqNum when it inserts, an
        // instance's hash changes at that point, so it should not sit in a hash-based collection
        // across an insert.
        return this.SeqNum.GetHashCode();
    }
    
    #endregion


	/// <summary>
	/// Column order here fixes the ordinals Init reads, 0 to 91, so any edit must be mirrored
	/// there. The string ends with a space after FROM and its table hint so that callers can append
	/// WHERE text. WITH(NOLOCK) tells SQL Server to read without taking shared locks. There is no
	/// ORDER BY.
	/// </summary>
	internal static string BASE_QUERY = "SELECT " +
        "[EDC_855Header].[SeqNum]," + 
        "[EDC_855Header].[EC850Header_SeqNum]," + 
        "[EDC_855Header].[Inv_Num]," + 
        "[EDC_855Header].[ISA_1]," + 
        "[EDC_855Header].[ISA_2]," + 
        "[EDC_855Header].[ISA_3]," + 
        "[EDC_855Header].[ISA_4]," + 
        "[EDC_855Header].[ISA_5]," + 
        "[EDC_855Header].[ISA_6]," + 
        "[EDC_855Header].[ISA_7]," + 
        "[EDC_855Header].[ISA_8]," + 
        "[EDC_855Header].[ISA_9]," + 
        "[EDC_855Header].[ISA_10]," + 
        "[EDC_855Header].[ISA_11]," + 
        "[EDC_855Header].[ISA_12]," + 
        "[EDC_855Header].[ISA_13]," + 
        "[EDC_855Header].[ISA_14]," + 
        "[EDC_855Header].[ISA_15]," + 
        "[EDC_855Header].[ISA_16]," + 
        "[EDC_855Header].[GS_1]," + 
        "[EDC_855Header].[GS_2]," + 
        "[EDC_855Header].[GS_3]," + 
        "[EDC_855Header].[GS_4]," + 
        "[EDC_855Header].[GS_5]," + 
        "[EDC_855Header].[GS_6]," + 
        "[EDC_855Header].[GS_7]," + 
        "[EDC_855Header].[GS_8]," + 
        "[EDC_855Header].[ST_1]," + 
        "[EDC_855Header].[ST_2]," + 
        "[EDC_855Header].[BAK_1]," + 
        "[EDC_855Header].[BAK_2]," + 
        "[EDC_855Header].[BAK_3]," + 
        "[EDC_855Header].[BAK_4]," + 
        "[EDC_855Header].[Bak_7]," + 
        "[EDC_855Header].[REF_1_Acct]," + 
        "[EDC_855Header].[REF_2_Acct]," + 
        "[EDC_855Header].[REF_1_Code]," + 
        "[EDC_855Header].[REF_2_Code]," + 
        "[EDC_855Header].[REF_1_Depart]," + 
        "[EDC_855Header].[REF_2_Depart]," + 
        "[EDC_855Header].[REF_1_Resv]," + 
        "[EDC_855Header].[REF_2_Resv]," + 
        "[EDC_855Header].[FOB_1]," + 
        "[EDC_855Header].[FOB_2]," + 
        "[EDC_855Header].[FOB_3]," + 
        "[EDC_855Header].[CSH_1]," + 
        "[EDC_855Header].[ITD_12]," + 
        "[EDC_855Header].[DTM_1]," + 
        "[EDC_855Header].[DTM_2]," + 
        "[EDC_855Header].[TD5_2]," + 
        "[EDC_855Header].[TD5_3]," + 
        "[EDC_855Header].[TD4_1]," + 
        "[EDC_855Header].[TD4_4]," + 
        "[EDC_855Header].[N9_1]," + 
        "[EDC_855Header].[N9_2]," + 
        "[EDC_855Header].[MSG_1]," + 
        "[EDC_855Header].[N1_1_BT]," + 
        "[EDC_855Header].[N1_2_BT]," + 
        "[EDC_855Header].[N1_3_BT]," + 
        "[EDC_855Header].[N1_4_BT]," + 
        "[EDC_855Header].[N3_1_BT]," + 
        "[EDC_855Header].[N3_2_BT]," + 
        "[EDC_855Header].[N4_1_BT]," + 
        "[EDC_855Header].[N4_2_BT]," + 
        "[EDC_855Header].[N4_3_BT]," + 
        "[EDC_855Header].[PER_1_OC]," + 
        "[EDC_855Header].[PER_2_OC]," + 
        "[EDC_855Header].[N1_1_ST]," + 
        "[EDC_855Header].[N1_2_ST]," + 
        "[EDC_855Header].[N3_1_ST]," + 
        "[EDC_855Header].[N3_2_ST]," + 
        "[EDC_855Header].[N4_1_ST]," + 
        "[EDC_855Header].[N4_2_ST]," + 
        "[EDC_855Header].[N4_3_ST]," + 
        "[EDC_855Header].[N1_1_OB]," + 
        "[EDC_855Header].[N1_2_OB]," + 
        "[EDC_855Header].[PER_1_DC]," + 
        "[EDC_855Header].[PER_3_DC]," + 
        "[EDC_855Header].[PER_4_DC]," + 
        "[EDC_855Header].[CTT_01]," + 
        "[EDC_855Header].[SE_01]," + 
        "[EDC_855Header].[SE_02]," + 
        "[EDC_855Header].[GE_01]," + 
        "[EDC_855Header].[GE_02]," + 
        "[EDC_855Header].[IEA_01]," + 
        "[EDC_855Header].[IEA_02]," + 
        "[EDC_855Header].[InsertLocation]," + 
        "[EDC_855Header].[InsertedBy]," + 
        "[EDC_855Header].[InsertDate]," + 
        "[EDC_855Header].[InsertedDateTime]," + 
        "[EDC_855Header].[LastChangedBy]," + 
        "[EDC_855Header].[LastChangedDateTime] " + 
        "FROM [dbo].[EDC_855Header] WITH(NOLOCK) ";
    }
} // class
