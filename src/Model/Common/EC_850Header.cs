/*
 * Maps one row of the [dbo].[EC_850Header] table onto an object with a string property per column,
 * an int key and four audit columns, and reads, inserts, updates and deletes that row on SQL
 * Server. Each column is held twice: a public property that callers edit and a private underscore
 * field holding the values last loaded or copied in. Save compares the two so that an update
 * writes only the changed columns, guarded by the stored LastChangedDateTime. It then calls
 * Refresh, whose Init rewrites both copies from the row. ResetFromCached drops edits by copying
 * the fields back, and a non-zero SeqNum decides between update and insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0090 // Simplify 'new' expression

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Derives from AbstractModel and overrides its Save, Delete, Refresh, ExistsInDatabase,
	/// IsInsert and the two friendly-name members. PreSave, PostSave, PostDelete, GetDataValidator,
	/// AddOnInit and DbLogon are called here but not defined here. Instances are plain mutable
	/// objects with no locking. Save builds its SQL by reading properties and cached fields one by
	/// one, so one instance should be driven from one thread at a time.
	/// </summary>
	public class EC_850Header : AbstractModel
	{
		/// <summary>
		/// One NLog logger for the class, named with the full type name. Save, Refresh, both Get
		/// overloads and Delete send each exception they catch here and then turn it into a result
		/// entry, a false, a null or an empty list. None of their catch blocks rethrows to the
		/// caller.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_850Header).FullName);

		/// <summary>
		/// Table name without schema, returned by DefaultFriendlyName. The SQL statements below
		/// spell out [dbo].[EC_850Header] inline, so renaming the table means changing this value
		/// and every SQL string in the class.
		/// </summary>
		public static readonly string TABLE="EC_850Header";
		/// <summary>
		/// Column-name constants, one per property. The SQL in this class spells the same names
		/// inline inside brackets. A renamed column must therefore be changed here, in BASE_QUERY,
		/// in the matching UPDATE block and in both INSERT lists at the same time.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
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
		public static readonly string CN_BEG_1 = "BEG_1";
		public static readonly string CN_BEG_2 = "BEG_2";
		public static readonly string CN_BEG_3 = "BEG_3";
		public static readonly string CN_BEG_5 = "BEG_5";
		public static readonly string CN_BEG_6 = "BEG_6";
		public static readonly string CN_CUR_1 = "CUR_1";
		public static readonly string CN_CUR_2 = "CUR_2";
		public static readonly string CN_REF_1_Acct = "REF_1_Acct";
		public static readonly string CN_REF_2_Acct = "REF_2_Acct";
		public static readonly string CN_REF_1_Replace = "REF_1_Replace";
		public static readonly string CN_REF_2_Replace = "REF_2_Replace";
		public static readonly string CN_REF_4_Replace = "REF_4_Replace";
		public static readonly string CN_REF_5_Replace = "REF_5_Replace";
		public static readonly string CN_REF_1_Depart = "REF_1_Depart";
		public static readonly string CN_REF_2_Depart = "REF_2_Depart";
		public static readonly string CN_REF_1_Code = "REF_1_Code";
		public static readonly string CN_REF_2_Code = "REF_2_Code";
		public static readonly string CN_REF_1_Resv = "REF_1_Resv";
		public static readonly string CN_REF_2_Resv = "REF_2_Resv";
		public static readonly string CN_FOB_1 = "FOB_1";
		public static readonly string CN_FOB_2 = "FOB_2";
		public static readonly string CN_FOB_3 = "FOB_3";
		public static readonly string CN_CSH_1 = "CSH_1";
		public static readonly string CN_DTM_1 = "DTM_1";
		public static readonly string CN_DTM_2 = "DTM_2";
		public static readonly string CN_TD5_2 = "TD5_2";
		public static readonly string CN_TD5_3 = "TD5_3";
		public static readonly string CN_TD4_1 = "TD4_1";
		public static readonly string CN_TD4_4 = "TD4_4";
		public static readonly string CN_SAC_1 = "SAC_1";
		public static readonly string CN_SAC_6 = "SAC_6";
		public static readonly string CN_SAC_7 = "SAC_7";
		public static readonly string CN_SAC_15 = "SAC_15";
		public static readonly string CN_N9_3_SI = "N9_3_SI";
		public static readonly string CN_N9_3_MC = "N9_3_MC";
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
		public static readonly string CN_N1_3_ST = "N1_3_ST";
		public static readonly string CN_N1_4_ST = "N1_4_ST";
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
		public static readonly string CN_N1_1_Build = "N1_1_Build";
		public static readonly string CN_N1_2_Build = "N1_2_Build";
		public static readonly string CN_N1_1_Sub = "N1_1_Sub";
		public static readonly string CN_N1_2_Sub = "N1_2_Sub";
		public static readonly string CN_REF_1_Block = "REF_1_Block";
		public static readonly string CN_REF_2_Block = "REF_2_Block";
		public static readonly string CN_REF_1_Lot = "REF_1_Lot";
		public static readonly string CN_REF_2_Lot = "REF_2_Lot";
		public static readonly string CN_CTT_01 = "CTT_01";
		public static readonly string CN_SE_01 = "SE_01";
		public static readonly string CN_SE_02 = "SE_02";
		public static readonly string CN_GE_01 = "GE_01";
		public static readonly string CN_GE_02 = "GE_02";
		public static readonly string CN_IEA_01 = "IEA_01";
		public static readonly string CN_IEA_02 = "IEA_02";
		/// <summary>
		/// Audit column names. Init reads these four columns back, but they appear in neither the
		/// INSERT column list nor any UPDATE SET block, so their values come only from what the
		/// database row holds.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Lengths passed to SqlHelper.AddWithValue as the VarChar parameter size for the matching
		/// column, in both the UPDATE and the INSERT path. They should agree with the column
		/// definitions in the table. Nothing in this class checks a property's length against its
		/// size before sending it, so any length rule has to come from the validator or from the
		/// database.
		/// </summary>
		public static readonly int INV_NUM_SIZE=9;
		public static readonly int ISA_1_SIZE=2;
		public static readonly int ISA_2_SIZE=10;
		public static readonly int ISA_3_SIZE=2;
		public static readonly int ISA_4_SIZE=10;
		public static readonly int ISA_5_SIZE=2;
		public static readonly int ISA_6_SIZE=15;
		public static readonly int ISA_7_SIZE=2;
		public static readonly int ISA_8_SIZE=15;
		public static readonly int ISA_9_SIZE=6;
		public static readonly int ISA_10_SIZE=4;
		public static readonly int ISA_11_SIZE=1;
		public static readonly int ISA_12_SIZE=5;
		public static readonly int ISA_13_SIZE=9;
		public static readonly int ISA_14_SIZE=1;
		public static readonly int ISA_15_SIZE=1;
		public static readonly int ISA_16_SIZE=1;
		public static readonly int GS_1_SIZE=2;
		public static readonly int GS_2_SIZE=15;
		public static readonly int GS_3_SIZE=15;
		public static readonly int GS_4_SIZE=8;
		public static readonly int GS_5_SIZE=6;
		public static readonly int GS_6_SIZE=9;
		public static readonly int GS_7_SIZE=2;
		public static readonly int GS_8_SIZE=12;
		public static readonly int ST_1_SIZE=3;
		public static readonly int ST_2_SIZE=9;
		public static readonly int BEG_1_SIZE=2;
		public static readonly int BEG_2_SIZE=2;
		public static readonly int BEG_3_SIZE=22;
		public static readonly int BEG_5_SIZE=8;
		public static readonly int BEG_6_SIZE=30;
		public static readonly int CUR_1_SIZE=2;
		public static readonly int CUR_2_SIZE=30;
		public static readonly int REF_1_ACCT_SIZE=2;
		public static readonly int REF_2_ACCT_SIZE=30;
		public static readonly int REF_1_REPLACE_SIZE=2;
		public static readonly int REF_2_REPLACE_SIZE=30;
		public static readonly int REF_4_REPLACE_SIZE=2;
		public static readonly int REF_5_REPLACE_SIZE=30;
		public static readonly int REF_1_DEPART_SIZE=2;
		public static readonly int REF_2_DEPART_SIZE=30;
		public static readonly int REF_1_CODE_SIZE=2;
		public static readonly int REF_2_CODE_SIZE=30;
		public static readonly int REF_1_RESV_SIZE=2;
		public static readonly int REF_2_RESV_SIZE=30;
		public static readonly int FOB_1_SIZE=2;
		public static readonly int FOB_2_SIZE=2;
		public static readonly int FOB_3_SIZE=80;
		public static readonly int CSH_1_SIZE=2;
		public static readonly int DTM_1_SIZE=3;
		public static readonly int DTM_2_SIZE=8;
		public static readonly int TD5_2_SIZE=2;
		public static readonly int TD5_3_SIZE=80;
		public static readonly int TD4_1_SIZE=3;
		public static readonly int TD4_4_SIZE=80;
		public static readonly int SAC_1_SIZE=1;
		public static readonly int SAC_6_SIZE=1;
		public static readonly int SAC_7_SIZE=6;
		public static readonly int SAC_15_SIZE=80;
		/// <summary>
		/// The two widest columns, 1000 characters each. Every other size constant in the class is
		/// 100 or less.
		/// </summary>
		public static readonly int N9_3_SI_SIZE=1000;
		public static readonly int N9_3_MC_SIZE=1000;
		public static readonly int N1_1_BT_SIZE=2;
		public static readonly int N1_2_BT_SIZE=60;
		public static readonly int N1_3_BT_SIZE=2;
		public static readonly int N1_4_BT_SIZE=4;
		public static readonly int N3_1_BT_SIZE=55;
		public static readonly int N3_2_BT_SIZE=55;
		public static readonly int N4_1_BT_SIZE=30;
		public static readonly int N4_2_BT_SIZE=2;
		public static readonly int N4_3_BT_SIZE=15;
		public static readonly int PER_1_OC_SIZE=2;
		public static readonly int PER_2_OC_SIZE=60;
		public static readonly int N1_1_ST_SIZE=2;
		public static readonly int N1_2_ST_SIZE=60;
		public static readonly int N1_3_ST_SIZE=2;
		public static readonly int N1_4_ST_SIZE=4;
		public static readonly int N3_1_ST_SIZE=55;
		public static readonly int N3_2_ST_SIZE=55;
		public static readonly int N4_1_ST_SIZE=30;
		public static readonly int N4_2_ST_SIZE=2;
		public static readonly int N4_3_ST_SIZE=15;
		public static readonly int N1_1_OB_SIZE=2;
		public static readonly int N1_2_OB_SIZE=60;
		public static readonly int PER_1_DC_SIZE=2;
		public static readonly int PER_3_DC_SIZE=2;
		public static readonly int PER_4_DC_SIZE=80;
		public static readonly int N1_1_BUILD_SIZE=2;
		public static readonly int N1_2_BUILD_SIZE=60;
		public static readonly int N1_1_SUB_SIZE=2;
		public static readonly int N1_2_SUB_SIZE=60;
		public static readonly int REF_1_BLOCK_SIZE=2;
		public static readonly int REF_2_BLOCK_SIZE=30;
		public static readonly int REF_1_LOT_SIZE=2;
		public static readonly int REF_2_LOT_SIZE=30;
		public static readonly int CTT_01_SIZE=6;
		public static readonly int SE_01_SIZE=10;
		public static readonly int SE_02_SIZE=9;
		public static readonly int GE_01_SIZE=6;
		public static readonly int GE_02_SIZE=9;
		public static readonly int IEA_01_SIZE=5;
		public static readonly int IEA_02_SIZE=9;
		public static readonly int INSERTEDBY_SIZE=100;
		public static readonly int LASTCHANGEDBY_SIZE=100;

		/// <summary>
		/// Cached copy of each column as it was last loaded, copied or reset. Save's UPDATE branch
		/// compares each property with its field here and sends only the differences, and
		/// ResetFromCached copies these fields back over the properties. Only the constructors,
		/// Init (also through Refresh) and Delete write these fields; the property setters do not.
		/// That is what lets an edit show up as a pending change.
		/// </summary>
		private int _seqNum = 0;
		private string _inv_Num = "";
		private string _iSA_1 = "";
		private string _iSA_2 = "";
		private string _iSA_3 = "";
		private string _iSA_4 = "";
		private string _iSA_5 = "";
		private string _iSA_6 = "";
		private string _iSA_7 = "";
		private string _iSA_8 = "";
		private string _iSA_9 = "";
		private string _iSA_10 = "";
		private string _iSA_11 = "";
		private string _iSA_12 = "";
		private string _iSA_13 = "";
		private string _iSA_14 = "";
		private string _iSA_15 = "";
		private string _iSA_16 = "";
		private string _gS_1 = "";
		private string _gS_2 = "";
		private string _gS_3 = "";
		private string _gS_4 = "";
		private string _gS_5 = "";
		private string _gS_6 = "";
		private string _gS_7 = "";
		private string _gS_8 = "";
		private string _sT_1 = "";
		private string _sT_2 = "";
		private string _bEG_1 = "";
		private string _bEG_2 = "";
		private string _bEG_3 = "";
		private string _bEG_5 = "";
		private string _bEG_6 = "";
		private string _cUR_1 = "";
		private string _cUR_2 = "";
		private string _rEF_1_Acct = "";
		private string _rEF_2_Acct = "";
		private string _rEF_1_Replace = "";
		private string _rEF_2_Replace = "";
		private string _rEF_4_Replace = "";
		private string _rEF_5_Replace = "";
		private string _rEF_1_Depart = "";
		private string _rEF_2_Depart = "";
		private string _rEF_1_Code = "";
		private string _rEF_2_Code = "";
		private string _rEF_1_Resv = "";
		private string _rEF_2_Resv = "";
		private string _fOB_1 = "";
		private string _fOB_2 = "";
		private string _fOB_3 = "";
		private string _cSH_1 = "";
		private string _dTM_1 = "";
		private string _dTM_2 = "";
		private string _tD5_2 = "";
		private string _tD5_3 = "";
		private string _tD4_1 = "";
		private string _tD4_4 = "";
		private string _sAC_1 = "";
		private string _sAC_6 = "";
		private string _sAC_7 = "";
		private string _sAC_15 = "";
		private string _n9_3_SI = "";
		private string _n9_3_MC = "";
		private string _n1_1_BT = "";
		private string _n1_2_BT = "";
		private string _n1_3_BT = "";
		private string _n1_4_BT = "";
		private string _n3_1_BT = "";
		private string _n3_2_BT = "";
		private string _n4_1_BT = "";
		private string _n4_2_BT = "";
		private string _n4_3_BT = "";
		private string _pER_1_OC = "";
		private string _pER_2_OC = "";
		private string _n1_1_ST = "";
		private string _n1_2_ST = "";
		private string _n1_3_ST = "";
		private string _n1_4_ST = "";
		private string _n3_1_ST = "";
		private string _n3_2_ST = "";
		private string _n4_1_ST = "";
		private string _n4_2_ST = "";
		private string _n4_3_ST = "";
		private string _n1_1_OB = "";
		private string _n1_2_OB = "";
		private string _pER_1_DC = "";
		private string _pER_3_DC = "";
		private string _pER_4_DC = "";
		private string _n1_1_Build = "";
		private string _n1_2_Build = "";
		private string _n1_1_Sub = "";
		private string _n1_2_Sub = "";
		private string _rEF_1_Block = "";
		private string _rEF_2_Block = "";
		private string _rEF_1_Lot = "";
		private string _rEF_2_Lot = "";
		private string _cTT_01 = "";
		private string _sE_01 = "";
		private string _sE_02 = "";
		private string _gE_01 = "";
		private string _gE_02 = "";
		private string _iEA_01 = "";
		private string _iEA_02 = "";
		private string _insertedBy = "";
		/// <summary>
		/// Null stands for a database NULL and is also the state of an object that has not been
		/// loaded yet. Init fills these through SqlHelper.GetNullableDate.
		/// </summary>
		private DateTime? _insertedDateTime=null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime=null;

		/// <summary>
		/// Creates an unsaved header: SeqNum 0, every string column empty and both audit dates
		/// null, so ExistsInDatabase is false and Save will insert. Both the property and its
		/// cached field are set, so a fresh object starts with no pending changes. If a caller then
		/// sets ISA_1, ISA_1 and _iSA_1 differ, although the INSERT path sends every column whether
		/// it was edited or not.
		/// </summary>
		public EC_850Header() : base()
		{
			// The chained assignment sets the property first and then stores the same value in the
			// field, so each pair starts out equal.
			_seqNum = SeqNum = 0;
			_inv_Num = Inv_Num = "";
			_iSA_1 = ISA_1 = "";
			_iSA_2 = ISA_2 = "";
			_iSA_3 = ISA_3 = "";
			_iSA_4 = ISA_4 = "";
			_iSA_5 = ISA_5 = "";
			_iSA_6 = ISA_6 = "";
			_iSA_7 = ISA_7 = "";
			_iSA_8 = ISA_8 = "";
			_iSA_9 = ISA_9 = "";
			_iSA_10 = ISA_10 = "";
			_iSA_11 = ISA_11 = "";
			_iSA_12 = ISA_12 = "";
			_iSA_13 = ISA_13 = "";
			_iSA_14 = ISA_14 = "";
			_iSA_15 = ISA_15 = "";
			_iSA_16 = ISA_16 = "";
			_gS_1 = GS_1 = "";
			_gS_2 = GS_2 = "";
			_gS_3 = GS_3 = "";
			_gS_4 = GS_4 = "";
			_gS_5 = GS_5 = "";
			_gS_6 = GS_6 = "";
			_gS_7 = GS_7 = "";
			_gS_8 = GS_8 = "";
			_sT_1 = ST_1 = "";
			_sT_2 = ST_2 = "";
			_bEG_1 = BEG_1 = "";
			_bEG_2 = BEG_2 = "";
			_bEG_3 = BEG_3 = "";
			_bEG_5 = BEG_5 = "";
			_bEG_6 = BEG_6 = "";
			_cUR_1 = CUR_1 = "";
			_cUR_2 = CUR_2 = "";
			_rEF_1_Acct = REF_1_Acct = "";
			_rEF_2_Acct = REF_2_Acct = "";
			_rEF_1_Replace = REF_1_Replace = "";
			_rEF_2_Replace = REF_2_Replace = "";
			_rEF_4_Replace = REF_4_Replace = "";
			_rEF_5_Replace = REF_5_Replace = "";
			_rEF_1_Depart = REF_1_Depart = "";
			_rEF_2_Depart = REF_2_Depart = "";
			_rEF_1_Code = REF_1_Code = "";
			_rEF_2_Code = REF_2_Code = "";
			_rEF_1_Resv = REF_1_Resv = "";
			_rEF_2_Resv = REF_2_Resv = "";
			_fOB_1 = FOB_1 = "";
			_fOB_2 = FOB_2 = "";
			_fOB_3 = FOB_3 = "";
			_cSH_1 = CSH_1 = "";
			_dTM_1 = DTM_1 = "";
			_dTM_2 = DTM_2 = "";
			_tD5_2 = TD5_2 = "";
			_tD5_3 = TD5_3 = "";
			_tD4_1 = TD4_1 = "";
			_tD4_4 = TD4_4 = "";
			_sAC_1 = SAC_1 = "";
			_sAC_6 = SAC_6 = "";
			_sAC_7 = SAC_7 = "";
			_sAC_15 = SAC_15 = "";
			_n9_3_SI = N9_3_SI = "";
			_n9_3_MC = N9_3_MC = "";
			_n1_1_BT = N1_1_BT = "";
			_n1_2_BT = N1_2_BT = "";
			_n1_3_BT = N1_3_BT = "";
			_n1_4_BT = N1_4_BT = "";
			_n3_1_BT = N3_1_BT = "";
			_n3_2_BT = N3_2_BT = "";
			_n4_1_BT = N4_1_BT = "";
			_n4_2_BT = N4_2_BT = "";
			_n4_3_BT = N4_3_BT = "";
			_pER_1_OC = PER_1_OC = "";
			_pER_2_OC = PER_2_OC = "";
			_n1_1_ST = N1_1_ST = "";
			_n1_2_ST = N1_2_ST = "";
			_n1_3_ST = N1_3_ST = "";
			_n1_4_ST = N1_4_ST = "";
			_n3_1_ST = N3_1_ST = "";
			_n3_2_ST = N3_2_ST = "";
			_n4_1_ST = N4_1_ST = "";
			_n4_2_ST = N4_2_ST = "";
			_n4_3_ST = N4_3_ST = "";
			_n1_1_OB = N1_1_OB = "";
			_n1_2_OB = N1_2_OB = "";
			_pER_1_DC = PER_1_DC = "";
			_pER_3_DC = PER_3_DC = "";
			_pER_4_DC = PER_4_DC = "";
			_n1_1_Build = N1_1_Build = "";
			_n1_2_Build = N1_2_Build = "";
			_n1_1_Sub = N1_1_Sub = "";
			_n1_2_Sub = N1_2_Sub = "";
			_rEF_1_Block = REF_1_Block = "";
			_rEF_2_Block = REF_2_Block = "";
			_rEF_1_Lot = REF_1_Lot = "";
			_rEF_2_Lot = REF_2_Lot = "";
			_cTT_01 = CTT_01 = "";
			_sE_01 = SE_01 = "";
			_sE_02 = SE_02 = "";
			_gE_01 = GE_01 = "";
			_gE_02 = GE_02 = "";
			_iEA_01 = IEA_01 = "";
			_iEA_02 = IEA_02 = "";
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			// AddOnInit receives true only here. The copy constructor, the reader constructor and
			// Merge pass false, and both of those constructors reach it after this call has
			// already run through the constructor chain.
			AddOnInit(true);
		}

		/// <summary>
		/// Builds a copy of another header. With clearPrimaryKey left true, SeqNum stays 0, so the
		/// copy counts as new and Save inserts a second row with the same column values. With
		/// false, the copy shares the source's SeqNum, and Save on it updates the source's row. A
		/// null source yields the same blank object as the parameterless constructor.
		/// </summary>
		public EC_850Header(EC_850Header ec_850header, bool clearPrimaryKey = true) : this()
		{
			if(ec_850header!=null)
			{
				// The key is copied, into both the property and the field, only when the caller
				// asks for it; otherwise both keep the 0 set by this().
				if(!clearPrimaryKey) SeqNum = _seqNum = ec_850header.SeqNum;
				// Each pair is filled from the source's public property, not from its cached
				// field, so unsaved edits on the source arrive in the copy with no pending change.
				// For example, if the source's ISA_1 was edited to "X" while its cache still holds
				// "Y", the copy gets "X" in both places. An update from a copy made with
				// clearPrimaryKey false then sends no ISA_1 change.
				Inv_Num = _inv_Num = ec_850header.Inv_Num;
				ISA_1 = _iSA_1 = ec_850header.ISA_1;
				ISA_2 = _iSA_2 = ec_850header.ISA_2;
				ISA_3 = _iSA_3 = ec_850header.ISA_3;
				ISA_4 = _iSA_4 = ec_850header.ISA_4;
				ISA_5 = _iSA_5 = ec_850header.ISA_5;
				ISA_6 = _iSA_6 = ec_850header.ISA_6;
				ISA_7 = _iSA_7 = ec_850header.ISA_7;
				ISA_8 = _iSA_8 = ec_850header.ISA_8;
				ISA_9 = _iSA_9 = ec_850header.ISA_9;
				ISA_10 = _iSA_10 = ec_850header.ISA_10;
				ISA_11 = _iSA_11 = ec_850header.ISA_11;
				ISA_12 = _iSA_12 = ec_850header.ISA_12;
				ISA_13 = _iSA_13 = ec_850header.ISA_13;
				ISA_14 = _iSA_14 = ec_850header.ISA_14;
				ISA_15 = _iSA_15 = ec_850header.ISA_15;
				ISA_16 = _iSA_16 = ec_850header.ISA_16;
				GS_1 = _gS_1 = ec_850header.GS_1;
				GS_2 = _gS_2 = ec_850header.GS_2;
				GS_3 = _gS_3 = ec_850header.GS_3;
				GS_4 = _gS_4 = ec_850header.GS_4;
				GS_5 = _gS_5 = ec_850header.GS_5;
				GS_6 = _gS_6 = ec_850header.GS_6;
				GS_7 = _gS_7 = ec_850header.GS_7;
				GS_8 = _gS_8 = ec_850header.GS_8;
				ST_1 = _sT_1 = ec_850header.ST_1;
				ST_2 = _sT_2 = ec_850header.ST_2;
				BEG_1 = _bEG_1 = ec_850header.BEG_1;
				BEG_2 = _bEG_2 = ec_850header.BEG_2;
				BEG_3 = _bEG_3 = ec_850header.BEG_3;
				BEG_5 = _bEG_5 = ec_850header.BEG_5;
				BEG_6 = _bEG_6 = ec_850header.BEG_6;
				CUR_1 = _cUR_1 = ec_850header.CUR_1;
				CUR_2 = _cUR_2 = ec_850header.CUR_2;
				REF_1_Acct = _rEF_1_Acct = ec_850header.REF_1_Acct;
				REF_2_Acct = _rEF_2_Acct = ec_850header.REF_2_Acct;
				REF_1_Replace = _rEF_1_Replace = ec_850header.REF_1_Replace;
				REF_2_Replace = _rEF_2_Replace = ec_850header.REF_2_Replace;
				REF_4_Replace = _rEF_4_Replace = ec_850header.REF_4_Replace;
				REF_5_Replace = _rEF_5_Replace = ec_850header.REF_5_Replace;
				REF_1_Depart = _rEF_1_Depart = ec_850header.REF_1_Depart;
				REF_2_Depart = _rEF_2_Depart = ec_850header.REF_2_Depart;
				REF_1_Code = _rEF_1_Code = ec_850header.REF_1_Code;
				REF_2_Code = _rEF_2_Code = ec_850header.REF_2_Code;
				REF_1_Resv = _rEF_1_Resv = ec_850header.REF_1_Resv;
				REF_2_Resv = _rEF_2_Resv = ec_850header.REF_2_Resv;
				FOB_1 = _fOB_1 = ec_850header.FOB_1;
				FOB_2 = _fOB_2 = ec_850header.FOB_2;
				FOB_3 = _fOB_3 = ec_850header.FOB_3;
				CSH_1 = _cSH_1 = ec_850header.CSH_1;
				DTM_1 = _dTM_1 = ec_850header.DTM_1;
				DTM_2 = _dTM_2 = ec_850header.DTM_2;
				TD5_2 = _tD5_2 = ec_850header.TD5_2;
				TD5_3 = _tD5_3 = ec_850header.TD5_3;
				TD4_1 = _tD4_1 = ec_850header.TD4_1;
				TD4_4 = _tD4_4 = ec_850header.TD4_4;
				SAC_1 = _sAC_1 = ec_850header.SAC_1;
				SAC_6 = _sAC_6 = ec_850header.SAC_6;
				SAC_7 = _sAC_7 = ec_850header.SAC_7;
				SAC_15 = _sAC_15 = ec_850header.SAC_15;
				N9_3_SI = _n9_3_SI = ec_850header.N9_3_SI;
				N9_3_MC = _n9_3_MC = ec_850header.N9_3_MC;
				N1_1_BT = _n1_1_BT = ec_850header.N1_1_BT;
				N1_2_BT = _n1_2_BT = ec_850header.N1_2_BT;
				N1_3_BT = _n1_3_BT = ec_850header.N1_3_BT;
				N1_4_BT = _n1_4_BT = ec_850header.N1_4_BT;
				N3_1_BT = _n3_1_BT = ec_850header.N3_1_BT;
				N3_2_BT = _n3_2_BT = ec_850header.N3_2_BT;
				N4_1_BT = _n4_1_BT = ec_850header.N4_1_BT;
				N4_2_BT = _n4_2_BT = ec_850header.N4_2_BT;
				N4_3_BT = _n4_3_BT = ec_850header.N4_3_BT;
				PER_1_OC = _pER_1_OC = ec_850header.PER_1_OC;
				PER_2_OC = _pER_2_OC = ec_850header.PER_2_OC;
				N1_1_ST = _n1_1_ST = ec_850header.N1_1_ST;
				N1_2_ST = _n1_2_ST = ec_850header.N1_2_ST;
				N1_3_ST = _n1_3_ST = ec_850header.N1_3_ST;
				N1_4_ST = _n1_4_ST = ec_850header.N1_4_ST;
				N3_1_ST = _n3_1_ST = ec_850header.N3_1_ST;
				N3_2_ST = _n3_2_ST = ec_850header.N3_2_ST;
				N4_1_ST = _n4_1_ST = ec_850header.N4_1_ST;
				N4_2_ST = _n4_2_ST = ec_850header.N4_2_ST;
				N4_3_ST = _n4_3_ST = ec_850header.N4_3_ST;
				N1_1_OB = _n1_1_OB = ec_850header.N1_1_OB;
				N1_2_OB = _n1_2_OB = ec_850header.N1_2_OB;
				PER_1_DC = _pER_1_DC = ec_850header.PER_1_DC;
				PER_3_DC = _pER_3_DC = ec_850header.PER_3_DC;
				PER_4_DC = _pER_4_DC = ec_850header.PER_4_DC;
				N1_1_Build = _n1_1_Build = ec_850header.N1_1_Build;
				N1_2_Build = _n1_2_Build = ec_850header.N1_2_Build;
				N1_1_Sub = _n1_1_Sub = ec_850header.N1_1_Sub;
				N1_2_Sub = _n1_2_Sub = ec_850header.N1_2_Sub;
				REF_1_Block = _rEF_1_Block = ec_850header.REF_1_Block;
				REF_2_Block = _rEF_2_Block = ec_850header.REF_2_Block;
				REF_1_Lot = _rEF_1_Lot = ec_850header.REF_1_Lot;
				REF_2_Lot = _rEF_2_Lot = ec_850header.REF_2_Lot;
				CTT_01 = _cTT_01 = ec_850header.CTT_01;
				SE_01 = _sE_01 = ec_850header.SE_01;
				SE_02 = _sE_02 = ec_850header.SE_02;
				GE_01 = _gE_01 = ec_850header.GE_01;
				GE_02 = _gE_02 = ec_850header.GE_02;
				IEA_01 = _iEA_01 = ec_850header.IEA_01;
				IEA_02 = _iEA_02 = ec_850header.IEA_02;
				// The audit values are copied too. A copy that goes through the INSERT path does
				// not send them, and the Refresh after a successful insert replaces them with
				// whatever the new row holds. LastChangedDateTime copied here becomes the value an
				// UPDATE from this copy expects to find on the row.
				InsertedBy = _insertedBy = ec_850header.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_850header.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_850header.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_850header.LastChangedDateTime;
				// Runs only when a source was given. A null source leaves only the AddOnInit(true)
				// from the chained constructor.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds a header from the row the reader is currently positioned on. Read must have been
		/// called and must have returned true first, as both Get overloads do. The reader has to
		/// come from BASE_QUERY, or from a query with the same column order, because Init reads by
		/// position. The constructor is internal, so only code in this assembly can create loaded
		/// instances this way.
		/// </summary>
		internal EC_850Header(SqlDataReader rs) : this()
		{
			// Init sets both the properties and the cached fields, so the loaded object starts
			// with no pending changes. ExistsInDatabase is true as long as the row's key is
			// non-zero.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Copies one reader row into both the property and the cached field of each column, by
		/// ordinal position. Ordinal 0 is SeqNum, 1 is Inv_Num, 2 through 17 are ISA_1 to ISA_16,
		/// and so on up to 106, LastChangedDateTime, matching the SELECT list in BASE_QUERY
		/// exactly. Changing that list without shifting the ordinals here would put values into the
		/// wrong properties or make a typed getter throw. The reader constructor calls this for new
		/// objects, and Refresh calls it to reload an existing one in place.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// GetInt32 expects a non-null integer in column 0. The key is stored exactly as read.
			SeqNum = _seqNum = rs.GetInt32(0);
			// GetString throws on a database NULL, so every string column read this way must hold
			// a value. An exception here escapes Init and is caught and logged by Refresh or by
			// the Get overload that created the object. Each string passes through
			// Utilities.EvalStringIgnoreTab before it is stored in the property and the field.
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ISA_1 = _iSA_1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ISA_2 = _iSA_2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			ISA_3 = _iSA_3 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			ISA_4 = _iSA_4 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			ISA_5 = _iSA_5 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			ISA_6 = _iSA_6 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			ISA_7 = _iSA_7 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			ISA_8 = _iSA_8 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			ISA_9 = _iSA_9 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			ISA_10 = _iSA_10 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			ISA_11 = _iSA_11 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			ISA_12 = _iSA_12 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			ISA_13 = _iSA_13 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			ISA_14 = _iSA_14 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			ISA_15 = _iSA_15 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			ISA_16 = _iSA_16 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			GS_1 = _gS_1 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			GS_2 = _gS_2 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			GS_3 = _gS_3 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			GS_4 = _gS_4 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			GS_5 = _gS_5 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			GS_6 = _gS_6 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			GS_7 = _gS_7 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			GS_8 = _gS_8 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			ST_1 = _sT_1 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			ST_2 = _sT_2 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			BEG_1 = _bEG_1 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			BEG_2 = _bEG_2 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			BEG_3 = _bEG_3 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			BEG_5 = _bEG_5 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			BEG_6 = _bEG_6 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			CUR_1 = _cUR_1 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			CUR_2 = _cUR_2 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			REF_1_Acct = _rEF_1_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			REF_2_Acct = _rEF_2_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			REF_1_Replace = _rEF_1_Replace = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			REF_2_Replace = _rEF_2_Replace = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			REF_4_Replace = _rEF_4_Replace = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			REF_5_Replace = _rEF_5_Replace = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			REF_1_Depart = _rEF_1_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			REF_2_Depart = _rEF_2_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			REF_1_Code = _rEF_1_Code = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			REF_2_Code = _rEF_2_Code = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			REF_1_Resv = _rEF_1_Resv = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			REF_2_Resv = _rEF_2_Resv = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			FOB_1 = _fOB_1 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			FOB_2 = _fOB_2 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			FOB_3 = _fOB_3 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			CSH_1 = _cSH_1 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			DTM_1 = _dTM_1 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			DTM_2 = _dTM_2 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			TD5_2 = _tD5_2 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
			TD5_3 = _tD5_3 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			TD4_1 = _tD4_1 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			TD4_4 = _tD4_4 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
			SAC_1 = _sAC_1 = Utilities.EvalStringIgnoreTab(rs.GetString(57));
			SAC_6 = _sAC_6 = Utilities.EvalStringIgnoreTab(rs.GetString(58));
			SAC_7 = _sAC_7 = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			SAC_15 = _sAC_15 = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			N9_3_SI = _n9_3_SI = Utilities.EvalStringIgnoreTab(rs.GetString(61));
			N9_3_MC = _n9_3_MC = Utilities.EvalStringIgnoreTab(rs.GetString(62));
			N1_1_BT = _n1_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(63));
			N1_2_BT = _n1_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(64));
			N1_3_BT = _n1_3_BT = Utilities.EvalStringIgnoreTab(rs.GetString(65));
			N1_4_BT = _n1_4_BT = Utilities.EvalStringIgnoreTab(rs.GetString(66));
			N3_1_BT = _n3_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(67));
			N3_2_BT = _n3_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(68));
			N4_1_BT = _n4_1_BT = Utilities.EvalStringIgnoreTab(rs.GetString(69));
			N4_2_BT = _n4_2_BT = Utilities.EvalStringIgnoreTab(rs.GetString(70));
			N4_3_BT = _n4_3_BT = Utilities.EvalStringIgnoreTab(rs.GetString(71));
			PER_1_OC = _pER_1_OC = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			PER_2_OC = _pER_2_OC = Utilities.EvalStringIgnoreTab(rs.GetString(73));
			N1_1_ST = _n1_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(74));
			N1_2_ST = _n1_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(75));
			N1_3_ST = _n1_3_ST = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			N1_4_ST = _n1_4_ST = Utilities.EvalStringIgnoreTab(rs.GetString(77));
			N3_1_ST = _n3_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(78));
			N3_2_ST = _n3_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(79));
			N4_1_ST = _n4_1_ST = Utilities.EvalStringIgnoreTab(rs.GetString(80));
			N4_2_ST = _n4_2_ST = Utilities.EvalStringIgnoreTab(rs.GetString(81));
			N4_3_ST = _n4_3_ST = Utilities.EvalStringIgnoreTab(rs.GetString(82));
			N1_1_OB = _n1_1_OB = Utilities.EvalStringIgnoreTab(rs.GetString(83));
			N1_2_OB = _n1_2_OB = Utilities.EvalStringIgnoreTab(rs.GetString(84));
			PER_1_DC = _pER_1_DC = Utilities.EvalStringIgnoreTab(rs.GetString(85));
			PER_3_DC = _pER_3_DC = Utilities.EvalStringIgnoreTab(rs.GetString(86));
			PER_4_DC = _pER_4_DC = Utilities.EvalStringIgnoreTab(rs.GetString(87));
			N1_1_Build = _n1_1_Build = Utilities.EvalStringIgnoreTab(rs.GetString(88));
			N1_2_Build = _n1_2_Build = Utilities.EvalStringIgnoreTab(rs.GetString(89));
			N1_1_Sub = _n1_1_Sub = Utilities.EvalStringIgnoreTab(rs.GetString(90));
			N1_2_Sub = _n1_2_Sub = Utilities.EvalStringIgnoreTab(rs.GetString(91));
			REF_1_Block = _rEF_1_Block = Utilities.EvalStringIgnoreTab(rs.GetString(92));
			REF_2_Block = _rEF_2_Block = Utilities.EvalStringIgnoreTab(rs.GetString(93));
			REF_1_Lot = _rEF_1_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(94));
			REF_2_Lot = _rEF_2_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(95));
			CTT_01 = _cTT_01 = Utilities.EvalStringIgnoreTab(rs.GetString(96));
			SE_01 = _sE_01 = Utilities.EvalStringIgnoreTab(rs.GetString(97));
			SE_02 = _sE_02 = Utilities.EvalStringIgnoreTab(rs.GetString(98));
			GE_01 = _gE_01 = Utilities.EvalStringIgnoreTab(rs.GetString(99));
			GE_02 = _gE_02 = Utilities.EvalStringIgnoreTab(rs.GetString(100));
			IEA_01 = _iEA_01 = Utilities.EvalStringIgnoreTab(rs.GetString(101));
			IEA_02 = _iEA_02 = Utilities.EvalStringIgnoreTab(rs.GetString(102));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(103));
			// The two date columns are read through SqlHelper.GetNullableDate into DateTime?
			// targets instead of a typed getter. The LastChangedDateTime read here becomes the
			// value that Save's UPDATE matches against, so every Init resets the concurrency check
			// to the row's current state.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 104);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(105));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 106);
		}

		public void Merge(EC_850Header ec_850header)
		{
			if(ec_850header!=null)
			{
				// SeqNum is not copied, so this object keeps its own key, and Save still targets
				// this object's row or still inserts.
				Inv_Num = ec_850header.Inv_Num;
				ISA_1 = ec_850header.ISA_1;
				ISA_2 = ec_850header.ISA_2;
				ISA_3 = ec_850header.ISA_3;
				ISA_4 = ec_850header.ISA_4;
				ISA_5 = ec_850header.ISA_5;
				ISA_6 = ec_850header.ISA_6;
				ISA_7 = ec_850header.ISA_7;
				ISA_8 = ec_850header.ISA_8;
				ISA_9 = ec_850header.ISA_9;
				ISA_10 = ec_850header.ISA_10;
				ISA_11 = ec_850header.ISA_11;
				ISA_12 = ec_850header.ISA_12;
				ISA_13 = ec_850header.ISA_13;
				ISA_14 = ec_850header.ISA_14;
				ISA_15 = ec_850header.ISA_15;
				ISA_16 = ec_850header.ISA_16;
				GS_1 = ec_850header.GS_1;
				GS_2 = ec_850header.GS_2;
				GS_3 = ec_850header.GS_3;
				GS_4 = ec_850header.GS_4;
				GS_5 = ec_850header.GS_5;
				GS_6 = ec_850header.GS_6;
				GS_7 = ec_850header.GS_7;
				GS_8 = ec_850header.GS_8;
				ST_1 = ec_850header.ST_1;
				ST_2 = ec_850header.ST_2;
				BEG_1 = ec_850header.BEG_1;
				BEG_2 = ec_850header.BEG_2;
				BEG_3 = ec_850header.BEG_3;
				BEG_5 = ec_850header.BEG_5;
				BEG_6 = ec_850header.BEG_6;
				CUR_1 = ec_850header.CUR_1;
				CUR_2 = ec_850header.CUR_2;
				REF_1_Acct = ec_850header.REF_1_Acct;
				REF_2_Acct = ec_850header.REF_2_Acct;
				REF_1_Replace = ec_850header.REF_1_Replace;
				REF_2_Replace = ec_850header.REF_2_Replace;
				REF_4_Replace = ec_850header.REF_4_Replace;
				REF_5_Replace = ec_850header.REF_5_Replace;
				REF_1_Depart = ec_850header.REF_1_Depart;
				REF_2_Depart = ec_850header.REF_2_Depart;
				REF_1_Code = ec_850header.REF_1_Code;
				REF_2_Code = ec_850header.REF_2_Code;
				REF_1_Resv = ec_850header.REF_1_Resv;
				REF_2_Resv = ec_850header.REF_2_Resv;
				FOB_1 = ec_850header.FOB_1;
				FOB_2 = ec_850header.FOB_2;
				FOB_3 = ec_850header.FOB_3;
				CSH_1 = ec_850header.CSH_1;
				DTM_1 = ec_850header.DTM_1;
				DTM_2 = ec_850header.DTM_2;
				TD5_2 = ec_850header.TD5_2;
				TD5_3 = ec_850header.TD5_3;
				TD4_1 = ec_850header.TD4_1;
				TD4_4 = ec_850header.TD4_4;
				SAC_1 = ec_850header.SAC_1;
				SAC_6 = ec_850header.SAC_6;
				SAC_7 = ec_850header.SAC_7;
				SAC_15 = ec_850header.SAC_15;
				N9_3_SI = ec_850header.N9_3_SI;
				N9_3_MC = ec_850header.N9_3_MC;
				N1_1_BT = ec_850header.N1_1_BT;
				N1_2_BT = ec_850header.N1_2_BT;
				N1_3_BT = ec_850header.N1_3_BT;
				N1_4_BT = ec_850header.N1_4_BT;
				N3_1_BT = ec_850header.N3_1_BT;
				N3_2_BT = ec_850header.N3_2_BT;
				N4_1_BT = ec_850header.N4_1_BT;
				N4_2_BT = ec_850header.N4_2_BT;
				N4_3_BT = ec_850header.N4_3_BT;
				PER_1_OC = ec_850header.PER_1_OC;
				PER_2_OC = ec_850header.PER_2_OC;
				N1_1_ST = ec_850header.N1_1_ST;
				N1_2_ST = ec_850header.N1_2_ST;
				N1_3_ST = ec_850header.N1_3_ST;
				N1_4_ST = ec_850header.N1_4_ST;
				N3_1_ST = ec_850header.N3_1_ST;
				N3_2_ST = ec_850header.N3_2_ST;
				N4_1_ST = ec_850header.N4_1_ST;
				N4_2_ST = ec_850header.N4_2_ST;
				N4_3_ST = ec_850header.N4_3_ST;
				N1_1_OB = ec_850header.N1_1_OB;
				N1_2_OB = ec_850header.N1_2_OB;
				PER_1_DC = ec_850header.PER_1_DC;
				PER_3_DC = ec_850header.PER_3_DC;
				PER_4_DC = ec_850header.PER_4_DC;
				N1_1_Build = ec_850header.N1_1_Build;
				N1_2_Build = ec_850header.N1_2_Build;
				N1_1_Sub = ec_850header.N1_1_Sub;
				N1_2_Sub = ec_850header.N1_2_Sub;
				REF_1_Block = ec_850header.REF_1_Block;
				REF_2_Block = ec_850header.REF_2_Block;
				REF_1_Lot = ec_850header.REF_1_Lot;
				REF_2_Lot = ec_850header.REF_2_Lot;
				CTT_01 = ec_850header.CTT_01;
				SE_01 = ec_850header.SE_01;
				SE_02 = ec_850header.SE_02;
				GE_01 = ec_850header.GE_01;
				GE_02 = ec_850header.GE_02;
				IEA_01 = ec_850header.IEA_01;
				IEA_02 = ec_850header.IEA_02;
				// The audit properties have internal setters, which Merge can use. No UPDATE block
				// writes these columns, but the LastChangedDateTime set here is the value Save
				// puts in its WHERE clause. Merging from a header loaded at a different time
				// therefore changes which row state the next update expects.
				InsertedBy = ec_850header.InsertedBy;
				InsertedDateTime = ec_850header.InsertedDateTime;
				LastChangedBy = ec_850header.LastChangedBy;
				LastChangedDateTime = ec_850header.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Key of the row; 0 means the object has no row yet. The setter is internal. In this class
		/// the key changes only through the constructors, Init, the identity read after an insert,
		/// ResetFromCached and Delete. Equals, GetHashCode, ExistsInDatabase and every WHERE clause
		/// depend on it.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		/// <summary>
		/// Like every string column property that follows, a plain auto-property with no length
		/// check. Setting it only makes it differ from its cached field until the next Refresh or
		/// ResetFromCached. Save sends it with parameter size INV_NUM_SIZE, 9.
		/// </summary>
		public string Inv_Num
		{
			get;
			set;
		}

		public string ISA_1
		{
			get;
			set;
		}

		public string ISA_2
		{
			get;
			set;
		}

		public string ISA_3
		{
			get;
			set;
		}

		public string ISA_4
		{
			get;
			set;
		}

		public string ISA_5
		{
			get;
			set;
		}

		public string ISA_6
		{
			get;
			set;
		}

		public string ISA_7
		{
			get;
			set;
		}

		public string ISA_8
		{
			get;
			set;
		}

		public string ISA_9
		{
			get;
			set;
		}

		public string ISA_10
		{
			get;
			set;
		}

		public string ISA_11
		{
			get;
			set;
		}

		public string ISA_12
		{
			get;
			set;
		}

		public string ISA_13
		{
			get;
			set;
		}

		public string ISA_14
		{
			get;
			set;
		}

		public string ISA_15
		{
			get;
			set;
		}

		public string ISA_16
		{
			get;
			set;
		}

		public string GS_1
		{
			get;
			set;
		}

		public string GS_2
		{
			get;
			set;
		}

		public string GS_3
		{
			get;
			set;
		}

		public string GS_4
		{
			get;
			set;
		}

		public string GS_5
		{
			get;
			set;
		}

		public string GS_6
		{
			get;
			set;
		}

		public string GS_7
		{
			get;
			set;
		}

		public string GS_8
		{
			get;
			set;
		}

		public string ST_1
		{
			get;
			set;
		}

		public string ST_2
		{
			get;
			set;
		}

		public string BEG_1
		{
			get;
			set;
		}

		public string BEG_2
		{
			get;
			set;
		}

		public string BEG_3
		{
			get;
			set;
		}

		public string BEG_5
		{
			get;
			set;
		}

		public string BEG_6
		{
			get;
			set;
		}

		public string CUR_1
		{
			get;
			set;
		}

		public string CUR_2
		{
			get;
			set;
		}

		public string REF_1_Acct
		{
			get;
			set;
		}

		public string REF_2_Acct
		{
			get;
			set;
		}

		public string REF_1_Replace
		{
			get;
			set;
		}

		public string REF_2_Replace
		{
			get;
			set;
		}

		public string REF_4_Replace
		{
			get;
			set;
		}

		public string REF_5_Replace
		{
			get;
			set;
		}

		public string REF_1_Depart
		{
			get;
			set;
		}

		public string REF_2_Depart
		{
			get;
			set;
		}

		public string REF_1_Code
		{
			get;
			set;
		}

		public string REF_2_Code
		{
			get;
			set;
		}

		public string REF_1_Resv
		{
			get;
			set;
		}

		public string REF_2_Resv
		{
			get;
			set;
		}

		public string FOB_1
		{
			get;
			set;
		}

		public string FOB_2
		{
			get;
			set;
		}

		public string FOB_3
		{
			get;
			set;
		}

		public string CSH_1
		{
			get;
			set;
		}

		public string DTM_1
		{
			get;
			set;
		}

		public string DTM_2
		{
			get;
			set;
		}

		public string TD5_2
		{
			get;
			set;
		}

		public string TD5_3
		{
			get;
			set;
		}

		public string TD4_1
		{
			get;
			set;
		}

		public string TD4_4
		{
			get;
			set;
		}

		public string SAC_1
		{
			get;
			set;
		}

		public string SAC_6
		{
			get;
			set;
		}

		public string SAC_7
		{
			get;
			set;
		}

		public string SAC_15
		{
			get;
			set;
		}

		public string N9_3_SI
		{
			get;
			set;
		}

		public string N9_3_MC
		{
			get;
			set;
		}

		public string N1_1_BT
		{
			get;
			set;
		}

		public string N1_2_BT
		{
			get;
			set;
		}

		public string N1_3_BT
		{
			get;
			set;
		}

		public string N1_4_BT
		{
			get;
			set;
		}

		public string N3_1_BT
		{
			get;
			set;
		}

		public string N3_2_BT
		{
			get;
			set;
		}

		public string N4_1_BT
		{
			get;
			set;
		}

		public string N4_2_BT
		{
			get;
			set;
		}

		public string N4_3_BT
		{
			get;
			set;
		}

		public string PER_1_OC
		{
			get;
			set;
		}

		public string PER_2_OC
		{
			get;
			set;
		}

		public string N1_1_ST
		{
			get;
			set;
		}

		public string N1_2_ST
		{
			get;
			set;
		}

		public string N1_3_ST
		{
			get;
			set;
		}

		public string N1_4_ST
		{
			get;
			set;
		}

		public string N3_1_ST
		{
			get;
			set;
		}

		public string N3_2_ST
		{
			get;
			set;
		}

		public string N4_1_ST
		{
			get;
			set;
		}

		public string N4_2_ST
		{
			get;
			set;
		}

		public string N4_3_ST
		{
			get;
			set;
		}

		public string N1_1_OB
		{
			get;
			set;
		}

		public string N1_2_OB
		{
			get;
			set;
		}

		public string PER_1_DC
		{
			get;
			set;
		}

		public string PER_3_DC
		{
			get;
			set;
		}

		public string PER_4_DC
		{
			get;
			set;
		}

		public string N1_1_Build
		{
			get;
			set;
		}

		public string N1_2_Build
		{
			get;
			set;
		}

		public string N1_1_Sub
		{
			get;
			set;
		}

		public string N1_2_Sub
		{
			get;
			set;
		}

		public string REF_1_Block
		{
			get;
			set;
		}

		public string REF_2_Block
		{
			get;
			set;
		}

		public string REF_1_Lot
		{
			get;
			set;
		}

		public string REF_2_Lot
		{
			get;
			set;
		}

		public string CTT_01
		{
			get;
			set;
		}

		public string SE_01
		{
			get;
			set;
		}

		public string SE_02
		{
			get;
			set;
		}

		public string GE_01
		{
			get;
			set;
		}

		public string GE_02
		{
			get;
			set;
		}

		public string IEA_01
		{
			get;
			set;
		}

		public string IEA_02
		{
			get;
			set;
		}

		/// <summary>
		/// The four audit properties have internal setters, so code outside the assembly can read
		/// them but not set them. In this class the constructors, Init, Merge, ResetFromCached and
		/// Delete set them.
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// Null until Init reads a row into it. A successful Delete clears it back to null.
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// Also serves as the concurrency check. Save's UPDATE matches the row only while the
		/// stored value equals this one, or only while the stored value is NULL when this one is
		/// null. Because Merge and the copy constructor set it, they also change which row state an
		/// update expects.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// Whether a row exists is decided only from a non-zero SeqNum; no query is run. An object
		/// whose row was removed by other code still reports true. After this class's own
		/// successful Delete it reports false.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum!=0;

		/// <summary>
		/// The plain negation. Save tests ExistsInDatabase directly, so the two always agree about
		/// which branch runs.
		/// </summary>
		public override bool IsInsert => !ExistsInDatabase;

		/// <summary>
		/// The key as text: "42" for SeqNum 42, or "0" for any unsaved object, so all unsaved
		/// instances share the same identity string.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Always the table name; nothing about the particular row.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return EC_850Header.TABLE;
			}
		}

		internal static string BASE_QUERY = @"SELECT [EC_850Header].[SeqNum],[EC_850Header].[Inv_Num],[EC_850Header].[ISA_1],[EC_850Header].[ISA_2],[EC_850Header].[ISA_3],[EC_850Header].[ISA_4],[EC_850Header].[ISA_5],[EC_850Header].[ISA_6],[EC_850Header].[ISA_7],[EC_850Header].[ISA_8],[EC_850Header].[ISA_9],[EC_850Header].[ISA_10],[EC_850Header].[ISA_11],[EC_850Header].[ISA_12],[EC_850Header].[ISA_13],[EC_850Header].[ISA_14],[EC_850Header].[ISA_15],[EC_850Header].[ISA_16],[EC_850Header].[GS_1],[EC_850Header].[GS_2],[EC_850Header].[GS_3],[EC_850Header].[GS_4],[EC_850Header].[GS_5],[EC_850Header].[GS_6],[EC_850Header].[GS_7],[EC_850Header].[GS_8],[EC_850Header].[ST_1],[EC_850Header].[ST_2],[EC_850Header].[BEG_1],[EC_850Header].[BEG_2],[EC_850Header].[BEG_3],[EC_850Header].[BEG_5],[EC_850Header].[BEG_6],[EC_850Header].[CUR_1],[EC_850Header].[CUR_2],[EC_850Header].[REF_1_Acct],[EC_850Header].[REF_2_Acct],[EC_850Header].[REF_1_Replace],[EC_850Header].[REF_2_Replace],[EC_850Header].[REF_4_Replace],[EC_850Header].[REF_5_Replace],[EC_850Header].[REF_1_Depart],[EC_850Header].[REF_2_Depart],[EC_850Header].[REF_1_Code],[EC_850Header].[REF_2_Code],[EC_850Header].[REF_1_Resv],[EC_850Header].[REF_2_Resv],[EC_850Header].[FOB_1],[EC_850Header].[FOB_2],[EC_850Header].[FOB_3],[EC_850Header].[CSH_1],[EC_850Header].[DTM_1],[EC_850Header].[DTM_2],[EC_850Header].[TD5_2],[EC_850Header].[TD5_3],[EC_850Header].[TD4_1],[EC_850Header].[TD4_4],[EC_850Header].[SAC_1],[EC_850Header].[SAC_6],[EC_850Header].[SAC_7],[EC_850Header].[SAC_15],[EC_850Header].[N9_3_SI],[EC_850Header].[N9_3_MC],[EC_850Header].[N1_1_BT],[EC_850Header].[N1_2_BT],[EC_850Header].[N1_3_BT],[EC_850Header].[N1_4_BT],[EC_850Header].[N3_1_BT],[EC_850Header].[N3_2_BT],[EC_850Header].[N4_1_BT],[EC_850Header].[N4_2_BT],[EC_850Header].[N4_3_BT],[EC_850Header].[PER_1_OC],[EC_850Header].[PER_2_OC],[EC_850Header].[N1_1_ST],[EC_850Header].[N1_2_ST],[EC_850Header].[N1_3_ST],[EC_850Header].[N1_4_ST],[EC_850Header].[N3_1_ST],[EC_850Header].[N3_2_ST],[EC_850Header].[N4_1_ST],[EC_850Header].[N4_2_ST],[EC_850Header].[N4_3_ST],[EC_850Header].[N1_1_OB],[EC_850Header].[N1_2_OB],[EC_850Header].[PER_1_DC],[EC_850Header].[PER_3_DC],[EC_850Header].[PER_4_DC],[EC_850Header].[N1_1_Build],[EC_850Header].[N1_2_Build],[EC_850Header].[N1_1_Sub],[EC_850Header].[N1_2_Sub],[EC_850Header].[REF_1_Block],[EC_850Header].[REF_2_Block],[EC_850Header].[REF_1_Lot],[EC_850Header].[REF_2_Lot],[EC_850Header].[CTT_01],[EC_850Header].[SE_01],[EC_850Header].[SE_02],[EC_850Header].[GE_01],[EC_850Header].[GE_02],[EC_850Header].[IEA_01],[EC_850Header].[IEA_02],[EC_850Header].[InsertedBy],[EC_850Header].[InsertedDateTime],[EC_850Header].[LastChangedBy],[EC_850Header].[LastChangedDateTime] FROM [dbo].[EC_850Header] WITH(NOLOCK) ";

		/// <summary>
		/// Writes the object to its row, using UPDATE when SeqNum is non-zero and INSERT otherwise.
		/// Both branches follow the same order: create the result list, run PreSave, run optional
		/// validation, and only if results.IsError is false run the SQL and then PostSave. After a
		/// successful write, Refresh reloads the object so that values supplied by the database
		/// reach both the properties and the cached fields. Exceptions are logged and added to the
		/// returned list rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch picks Update or Insert. The catch block checks for null,
			// so an exception raised before that point, for example while getting the command,
			// still produces a result list.
			OperationResponseList results=null;
			IDataValidator validator = null;

			try
			{
				// Each Save gets its command from DbLogon.SqlCommand, and the using block disposes
				// it on every exit, exceptions included. Only one branch runs, so the command's
				// text and parameters all belong to that branch's statement.
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The branch is chosen once, before PreSave runs. If PreSave changed SeqNum,
					// the statement would still follow the branch chosen here.
					if(ExistsInDatabase)
					{
						results=new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation. Any property changes it makes are what
						// the validator sees and what the SET list is built from.
						PreSave(results, skipValidation);
						// With skipValidation true, no validator is built and results.Validation
						// is left unset.
						if(!skipValidation)
						{
							validator = GetDataValidator();
							results.Validation = validator.Validate(ModelOperation.Update);
						}

						// All database work, and PostSave itself, is behind this test. When
						// results.IsError is true, the method returns the list without sending any
						// SQL.
						if(!results.IsError)
						{
							// first decides whether a comma is needed in the SET list, and
							// modified records whether any column got into the list. They always
							// change together, but only modified is checked before executing.
							bool first=true;
							bool modified=false;
							// The statement is built by string concatenation, but no value is ever
							// put into the text. Each column that is sent gets a matching named
							// parameter instead.
							cmd.CommandText="UPDATE [dbo].[EC_850Header] SET ";

							// Each block compares the current property with its cached field using
							// object.Equals. That compares strings by content and treats null as
							// equal only to null. A value changed from "AB" to "CD" is sent, a
							// value set back to its loaded text is not, and a value set to null
							// when "" was loaded counts as a change. The first changed column
							// produces "SET [Inv_Num]=@Inv_Num"; later ones add a leading comma.
							if(!Equals(Inv_Num,_inv_Num))
							{
								cmd.CommandText+=(first ? "" : ",")+"[Inv_Num]=@Inv_Num";
								// The parameter is typed VarChar, uses the column's size constant
								// and wraps the value in AbstractBaseModel.EvalSqlString(false,
								// true, ...). Every string column in both branches uses these same
								// arguments, so a change in how strings are prepared has to be
								// made across every such call.
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
								modified=true;
								first=false;
							}
							// The same pattern repeats for each remaining column in table order.
							// Adding a column means adding a property, a cached field, a size
							// constant, an ordinal in Init, a name in BASE_QUERY, a block here and
							// entries in both INSERT lists, all kept consistent.
							if(!Equals(ISA_1,_iSA_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_1]=@ISA_1";
								SqlHelper.AddWithValue(cmd, "@ISA_1", SqlDbType.VarChar, ISA_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_1));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_2,_iSA_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_2]=@ISA_2";
								SqlHelper.AddWithValue(cmd, "@ISA_2", SqlDbType.VarChar, ISA_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_2));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_3,_iSA_3))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_3]=@ISA_3";
								SqlHelper.AddWithValue(cmd, "@ISA_3", SqlDbType.VarChar, ISA_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_3));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_4,_iSA_4))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_4]=@ISA_4";
								SqlHelper.AddWithValue(cmd, "@ISA_4", SqlDbType.VarChar, ISA_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_4));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_5,_iSA_5))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_5]=@ISA_5";
								SqlHelper.AddWithValue(cmd, "@ISA_5", SqlDbType.VarChar, ISA_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_5));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_6,_iSA_6))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_6]=@ISA_6";
								SqlHelper.AddWithValue(cmd, "@ISA_6", SqlDbType.VarChar, ISA_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_6));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_7,_iSA_7))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_7]=@ISA_7";
								SqlHelper.AddWithValue(cmd, "@ISA_7", SqlDbType.VarChar, ISA_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_7));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_8,_iSA_8))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_8]=@ISA_8";
								SqlHelper.AddWithValue(cmd, "@ISA_8", SqlDbType.VarChar, ISA_8_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_8));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_9,_iSA_9))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_9]=@ISA_9";
								SqlHelper.AddWithValue(cmd, "@ISA_9", SqlDbType.VarChar, ISA_9_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_9));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_10,_iSA_10))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_10]=@ISA_10";
								SqlHelper.AddWithValue(cmd, "@ISA_10", SqlDbType.VarChar, ISA_10_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_10));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_11,_iSA_11))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_11]=@ISA_11";
								SqlHelper.AddWithValue(cmd, "@ISA_11", SqlDbType.VarChar, ISA_11_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_11));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_12,_iSA_12))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_12]=@ISA_12";
								SqlHelper.AddWithValue(cmd, "@ISA_12", SqlDbType.VarChar, ISA_12_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_12));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_13,_iSA_13))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_13]=@ISA_13";
								SqlHelper.AddWithValue(cmd, "@ISA_13", SqlDbType.VarChar, ISA_13_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_13));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_14,_iSA_14))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_14]=@ISA_14";
								SqlHelper.AddWithValue(cmd, "@ISA_14", SqlDbType.VarChar, ISA_14_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_14));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_15,_iSA_15))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_15]=@ISA_15";
								SqlHelper.AddWithValue(cmd, "@ISA_15", SqlDbType.VarChar, ISA_15_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_15));
								modified=true;
								first=false;
							}
							if(!Equals(ISA_16,_iSA_16))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ISA_16]=@ISA_16";
								SqlHelper.AddWithValue(cmd, "@ISA_16", SqlDbType.VarChar, ISA_16_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_16));
								modified=true;
								first=false;
							}
							// If ISA_3 and GS_1 are both edited, the text so far reads "UPDATE
							// [dbo].[EC_850Header] SET [ISA_3]=@ISA_3,[GS_1]=@GS_1". The comma
							// comes from the ISA_3 block having already cleared first.
							if(!Equals(GS_1,_gS_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_1]=@GS_1";
								SqlHelper.AddWithValue(cmd, "@GS_1", SqlDbType.VarChar, GS_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_1));
								modified=true;
								first=false;
							}
							if(!Equals(GS_2,_gS_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_2]=@GS_2";
								SqlHelper.AddWithValue(cmd, "@GS_2", SqlDbType.VarChar, GS_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_2));
								modified=true;
								first=false;
							}
							if(!Equals(GS_3,_gS_3))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_3]=@GS_3";
								SqlHelper.AddWithValue(cmd, "@GS_3", SqlDbType.VarChar, GS_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_3));
								modified=true;
								first=false;
							}
							if(!Equals(GS_4,_gS_4))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_4]=@GS_4";
								SqlHelper.AddWithValue(cmd, "@GS_4", SqlDbType.VarChar, GS_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_4));
								modified=true;
								first=false;
							}
							if(!Equals(GS_5,_gS_5))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_5]=@GS_5";
								SqlHelper.AddWithValue(cmd, "@GS_5", SqlDbType.VarChar, GS_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_5));
								modified=true;
								first=false;
							}
							if(!Equals(GS_6,_gS_6))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_6]=@GS_6";
								SqlHelper.AddWithValue(cmd, "@GS_6", SqlDbType.VarChar, GS_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_6));
								modified=true;
								first=false;
							}
							if(!Equals(GS_7,_gS_7))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_7]=@GS_7";
								SqlHelper.AddWithValue(cmd, "@GS_7", SqlDbType.VarChar, GS_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_7));
								modified=true;
								first=false;
							}
							if(!Equals(GS_8,_gS_8))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GS_8]=@GS_8";
								SqlHelper.AddWithValue(cmd, "@GS_8", SqlDbType.VarChar, GS_8_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_8));
								modified=true;
								first=false;
							}
							if(!Equals(ST_1,_sT_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ST_1]=@ST_1";
								SqlHelper.AddWithValue(cmd, "@ST_1", SqlDbType.VarChar, ST_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, ST_1));
								modified=true;
								first=false;
							}
							if(!Equals(ST_2,_sT_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[ST_2]=@ST_2";
								SqlHelper.AddWithValue(cmd, "@ST_2", SqlDbType.VarChar, ST_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, ST_2));
								modified=true;
								first=false;
							}
							if(!Equals(BEG_1,_bEG_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[BEG_1]=@BEG_1";
								SqlHelper.AddWithValue(cmd, "@BEG_1", SqlDbType.VarChar, BEG_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_1));
								modified=true;
								first=false;
							}
							if(!Equals(BEG_2,_bEG_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[BEG_2]=@BEG_2";
								SqlHelper.AddWithValue(cmd, "@BEG_2", SqlDbType.VarChar, BEG_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_2));
								modified=true;
								first=false;
							}
							if(!Equals(BEG_3,_bEG_3))
							{
								cmd.CommandText+=(first ? "" : ",")+"[BEG_3]=@BEG_3";
								SqlHelper.AddWithValue(cmd, "@BEG_3", SqlDbType.VarChar, BEG_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_3));
								modified=true;
								first=false;
							}
							if(!Equals(BEG_5,_bEG_5))
							{
								cmd.CommandText+=(first ? "" : ",")+"[BEG_5]=@BEG_5";
								SqlHelper.AddWithValue(cmd, "@BEG_5", SqlDbType.VarChar, BEG_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_5));
								modified=true;
								first=false;
							}
							if(!Equals(BEG_6,_bEG_6))
							{
								cmd.CommandText+=(first ? "" : ",")+"[BEG_6]=@BEG_6";
								SqlHelper.AddWithValue(cmd, "@BEG_6", SqlDbType.VarChar, BEG_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_6));
								modified=true;
								first=false;
							}
							if(!Equals(CUR_1,_cUR_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[CUR_1]=@CUR_1";
								SqlHelper.AddWithValue(cmd, "@CUR_1", SqlDbType.VarChar, CUR_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, CUR_1));
								modified=true;
								first=false;
							}
							if(!Equals(CUR_2,_cUR_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[CUR_2]=@CUR_2";
								SqlHelper.AddWithValue(cmd, "@CUR_2", SqlDbType.VarChar, CUR_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, CUR_2));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Acct,_rEF_1_Acct))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Acct]=@REF_1_Acct";
								SqlHelper.AddWithValue(cmd, "@REF_1_Acct", SqlDbType.VarChar, REF_1_ACCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Acct));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Acct,_rEF_2_Acct))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Acct]=@REF_2_Acct";
								SqlHelper.AddWithValue(cmd, "@REF_2_Acct", SqlDbType.VarChar, REF_2_ACCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Acct));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Replace,_rEF_1_Replace))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Replace]=@REF_1_Replace";
								SqlHelper.AddWithValue(cmd, "@REF_1_Replace", SqlDbType.VarChar, REF_1_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Replace));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Replace,_rEF_2_Replace))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Replace]=@REF_2_Replace";
								SqlHelper.AddWithValue(cmd, "@REF_2_Replace", SqlDbType.VarChar, REF_2_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Replace));
								modified=true;
								first=false;
							}
							if(!Equals(REF_4_Replace,_rEF_4_Replace))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_4_Replace]=@REF_4_Replace";
								SqlHelper.AddWithValue(cmd, "@REF_4_Replace", SqlDbType.VarChar, REF_4_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_4_Replace));
								modified=true;
								first=false;
							}
							if(!Equals(REF_5_Replace,_rEF_5_Replace))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_5_Replace]=@REF_5_Replace";
								SqlHelper.AddWithValue(cmd, "@REF_5_Replace", SqlDbType.VarChar, REF_5_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_5_Replace));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Depart,_rEF_1_Depart))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Depart]=@REF_1_Depart";
								SqlHelper.AddWithValue(cmd, "@REF_1_Depart", SqlDbType.VarChar, REF_1_DEPART_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Depart));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Depart,_rEF_2_Depart))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Depart]=@REF_2_Depart";
								SqlHelper.AddWithValue(cmd, "@REF_2_Depart", SqlDbType.VarChar, REF_2_DEPART_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Depart));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Code,_rEF_1_Code))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Code]=@REF_1_Code";
								SqlHelper.AddWithValue(cmd, "@REF_1_Code", SqlDbType.VarChar, REF_1_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Code));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Code,_rEF_2_Code))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Code]=@REF_2_Code";
								SqlHelper.AddWithValue(cmd, "@REF_2_Code", SqlDbType.VarChar, REF_2_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Code));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Resv,_rEF_1_Resv))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Resv]=@REF_1_Resv";
								SqlHelper.AddWithValue(cmd, "@REF_1_Resv", SqlDbType.VarChar, REF_1_RESV_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Resv));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Resv,_rEF_2_Resv))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Resv]=@REF_2_Resv";
								SqlHelper.AddWithValue(cmd, "@REF_2_Resv", SqlDbType.VarChar, REF_2_RESV_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Resv));
								modified=true;
								first=false;
							}
							if(!Equals(FOB_1,_fOB_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[FOB_1]=@FOB_1";
								SqlHelper.AddWithValue(cmd, "@FOB_1", SqlDbType.VarChar, FOB_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_1));
								modified=true;
								first=false;
							}
							if(!Equals(FOB_2,_fOB_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[FOB_2]=@FOB_2";
								SqlHelper.AddWithValue(cmd, "@FOB_2", SqlDbType.VarChar, FOB_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_2));
								modified=true;
								first=false;
							}
							if(!Equals(FOB_3,_fOB_3))
							{
								cmd.CommandText+=(first ? "" : ",")+"[FOB_3]=@FOB_3";
								SqlHelper.AddWithValue(cmd, "@FOB_3", SqlDbType.VarChar, FOB_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_3));
								modified=true;
								first=false;
							}
							if(!Equals(CSH_1,_cSH_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[CSH_1]=@CSH_1";
								SqlHelper.AddWithValue(cmd, "@CSH_1", SqlDbType.VarChar, CSH_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, CSH_1));
								modified=true;
								first=false;
							}
							if(!Equals(DTM_1,_dTM_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[DTM_1]=@DTM_1";
								SqlHelper.AddWithValue(cmd, "@DTM_1", SqlDbType.VarChar, DTM_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, DTM_1));
								modified=true;
								first=false;
							}
							if(!Equals(DTM_2,_dTM_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[DTM_2]=@DTM_2";
								SqlHelper.AddWithValue(cmd, "@DTM_2", SqlDbType.VarChar, DTM_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, DTM_2));
								modified=true;
								first=false;
							}
							if(!Equals(TD5_2,_tD5_2))
							{
								cmd.CommandText+=(first ? "" : ",")+"[TD5_2]=@TD5_2";
								SqlHelper.AddWithValue(cmd, "@TD5_2", SqlDbType.VarChar, TD5_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD5_2));
								modified=true;
								first=false;
							}
							if(!Equals(TD5_3,_tD5_3))
							{
								cmd.CommandText+=(first ? "" : ",")+"[TD5_3]=@TD5_3";
								SqlHelper.AddWithValue(cmd, "@TD5_3", SqlDbType.VarChar, TD5_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD5_3));
								modified=true;
								first=false;
							}
							if(!Equals(TD4_1,_tD4_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[TD4_1]=@TD4_1";
								SqlHelper.AddWithValue(cmd, "@TD4_1", SqlDbType.VarChar, TD4_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD4_1));
								modified=true;
								first=false;
							}
							if(!Equals(TD4_4,_tD4_4))
							{
								cmd.CommandText+=(first ? "" : ",")+"[TD4_4]=@TD4_4";
								SqlHelper.AddWithValue(cmd, "@TD4_4", SqlDbType.VarChar, TD4_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD4_4));
								modified=true;
								first=false;
							}
							if(!Equals(SAC_1,_sAC_1))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SAC_1]=@SAC_1";
								SqlHelper.AddWithValue(cmd, "@SAC_1", SqlDbType.VarChar, SAC_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_1));
								modified=true;
								first=false;
							}
							if(!Equals(SAC_6,_sAC_6))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SAC_6]=@SAC_6";
								SqlHelper.AddWithValue(cmd, "@SAC_6", SqlDbType.VarChar, SAC_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_6));
								modified=true;
								first=false;
							}
							if(!Equals(SAC_7,_sAC_7))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SAC_7]=@SAC_7";
								SqlHelper.AddWithValue(cmd, "@SAC_7", SqlDbType.VarChar, SAC_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_7));
								modified=true;
								first=false;
							}
							if(!Equals(SAC_15,_sAC_15))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SAC_15]=@SAC_15";
								SqlHelper.AddWithValue(cmd, "@SAC_15", SqlDbType.VarChar, SAC_15_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_15));
								modified=true;
								first=false;
							}
							// The two 1000-character columns follow the same comparison and differ
							// only in their size constant.
							if(!Equals(N9_3_SI,_n9_3_SI))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N9_3_SI]=@N9_3_SI";
								SqlHelper.AddWithValue(cmd, "@N9_3_SI", SqlDbType.VarChar, N9_3_SI_SIZE, AbstractBaseModel.EvalSqlString(false, true, N9_3_SI));
								modified=true;
								first=false;
							}
							if(!Equals(N9_3_MC,_n9_3_MC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N9_3_MC]=@N9_3_MC";
								SqlHelper.AddWithValue(cmd, "@N9_3_MC", SqlDbType.VarChar, N9_3_MC_SIZE, AbstractBaseModel.EvalSqlString(false, true, N9_3_MC));
								modified=true;
								first=false;
							}
							if(!Equals(N1_1_BT,_n1_1_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_1_BT]=@N1_1_BT";
								SqlHelper.AddWithValue(cmd, "@N1_1_BT", SqlDbType.VarChar, N1_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N1_2_BT,_n1_2_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_2_BT]=@N1_2_BT";
								SqlHelper.AddWithValue(cmd, "@N1_2_BT", SqlDbType.VarChar, N1_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N1_3_BT,_n1_3_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_3_BT]=@N1_3_BT";
								SqlHelper.AddWithValue(cmd, "@N1_3_BT", SqlDbType.VarChar, N1_3_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_3_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N1_4_BT,_n1_4_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_4_BT]=@N1_4_BT";
								SqlHelper.AddWithValue(cmd, "@N1_4_BT", SqlDbType.VarChar, N1_4_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_4_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N3_1_BT,_n3_1_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N3_1_BT]=@N3_1_BT";
								SqlHelper.AddWithValue(cmd, "@N3_1_BT", SqlDbType.VarChar, N3_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_1_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N3_2_BT,_n3_2_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N3_2_BT]=@N3_2_BT";
								SqlHelper.AddWithValue(cmd, "@N3_2_BT", SqlDbType.VarChar, N3_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_2_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N4_1_BT,_n4_1_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_1_BT]=@N4_1_BT";
								SqlHelper.AddWithValue(cmd, "@N4_1_BT", SqlDbType.VarChar, N4_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_1_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N4_2_BT,_n4_2_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_2_BT]=@N4_2_BT";
								SqlHelper.AddWithValue(cmd, "@N4_2_BT", SqlDbType.VarChar, N4_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_2_BT));
								modified=true;
								first=false;
							}
							if(!Equals(N4_3_BT,_n4_3_BT))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_3_BT]=@N4_3_BT";
								SqlHelper.AddWithValue(cmd, "@N4_3_BT", SqlDbType.VarChar, N4_3_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_3_BT));
								modified=true;
								first=false;
							}
							if(!Equals(PER_1_OC,_pER_1_OC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[PER_1_OC]=@PER_1_OC";
								SqlHelper.AddWithValue(cmd, "@PER_1_OC", SqlDbType.VarChar, PER_1_OC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_1_OC));
								modified=true;
								first=false;
							}
							if(!Equals(PER_2_OC,_pER_2_OC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[PER_2_OC]=@PER_2_OC";
								SqlHelper.AddWithValue(cmd, "@PER_2_OC", SqlDbType.VarChar, PER_2_OC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_2_OC));
								modified=true;
								first=false;
							}
							if(!Equals(N1_1_ST,_n1_1_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_1_ST]=@N1_1_ST";
								SqlHelper.AddWithValue(cmd, "@N1_1_ST", SqlDbType.VarChar, N1_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N1_2_ST,_n1_2_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_2_ST]=@N1_2_ST";
								SqlHelper.AddWithValue(cmd, "@N1_2_ST", SqlDbType.VarChar, N1_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N1_3_ST,_n1_3_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_3_ST]=@N1_3_ST";
								SqlHelper.AddWithValue(cmd, "@N1_3_ST", SqlDbType.VarChar, N1_3_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_3_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N1_4_ST,_n1_4_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_4_ST]=@N1_4_ST";
								SqlHelper.AddWithValue(cmd, "@N1_4_ST", SqlDbType.VarChar, N1_4_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_4_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N3_1_ST,_n3_1_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N3_1_ST]=@N3_1_ST";
								SqlHelper.AddWithValue(cmd, "@N3_1_ST", SqlDbType.VarChar, N3_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_1_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N3_2_ST,_n3_2_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N3_2_ST]=@N3_2_ST";
								SqlHelper.AddWithValue(cmd, "@N3_2_ST", SqlDbType.VarChar, N3_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_2_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N4_1_ST,_n4_1_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_1_ST]=@N4_1_ST";
								SqlHelper.AddWithValue(cmd, "@N4_1_ST", SqlDbType.VarChar, N4_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_1_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N4_2_ST,_n4_2_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_2_ST]=@N4_2_ST";
								SqlHelper.AddWithValue(cmd, "@N4_2_ST", SqlDbType.VarChar, N4_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_2_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N4_3_ST,_n4_3_ST))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N4_3_ST]=@N4_3_ST";
								SqlHelper.AddWithValue(cmd, "@N4_3_ST", SqlDbType.VarChar, N4_3_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_3_ST));
								modified=true;
								first=false;
							}
							if(!Equals(N1_1_OB,_n1_1_OB))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_1_OB]=@N1_1_OB";
								SqlHelper.AddWithValue(cmd, "@N1_1_OB", SqlDbType.VarChar, N1_1_OB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_OB));
								modified=true;
								first=false;
							}
							if(!Equals(N1_2_OB,_n1_2_OB))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_2_OB]=@N1_2_OB";
								SqlHelper.AddWithValue(cmd, "@N1_2_OB", SqlDbType.VarChar, N1_2_OB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_OB));
								modified=true;
								first=false;
							}
							if(!Equals(PER_1_DC,_pER_1_DC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[PER_1_DC]=@PER_1_DC";
								SqlHelper.AddWithValue(cmd, "@PER_1_DC", SqlDbType.VarChar, PER_1_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_1_DC));
								modified=true;
								first=false;
							}
							if(!Equals(PER_3_DC,_pER_3_DC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[PER_3_DC]=@PER_3_DC";
								SqlHelper.AddWithValue(cmd, "@PER_3_DC", SqlDbType.VarChar, PER_3_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_3_DC));
								modified=true;
								first=false;
							}
							if(!Equals(PER_4_DC,_pER_4_DC))
							{
								cmd.CommandText+=(first ? "" : ",")+"[PER_4_DC]=@PER_4_DC";
								SqlHelper.AddWithValue(cmd, "@PER_4_DC", SqlDbType.VarChar, PER_4_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_4_DC));
								modified=true;
								first=false;
							}
							if(!Equals(N1_1_Build,_n1_1_Build))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_1_Build]=@N1_1_Build";
								SqlHelper.AddWithValue(cmd, "@N1_1_Build", SqlDbType.VarChar, N1_1_BUILD_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_Build));
								modified=true;
								first=false;
							}
							if(!Equals(N1_2_Build,_n1_2_Build))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_2_Build]=@N1_2_Build";
								SqlHelper.AddWithValue(cmd, "@N1_2_Build", SqlDbType.VarChar, N1_2_BUILD_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_Build));
								modified=true;
								first=false;
							}
							if(!Equals(N1_1_Sub,_n1_1_Sub))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_1_Sub]=@N1_1_Sub";
								SqlHelper.AddWithValue(cmd, "@N1_1_Sub", SqlDbType.VarChar, N1_1_SUB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_Sub));
								modified=true;
								first=false;
							}
							if(!Equals(N1_2_Sub,_n1_2_Sub))
							{
								cmd.CommandText+=(first ? "" : ",")+"[N1_2_Sub]=@N1_2_Sub";
								SqlHelper.AddWithValue(cmd, "@N1_2_Sub", SqlDbType.VarChar, N1_2_SUB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_Sub));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Block,_rEF_1_Block))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Block]=@REF_1_Block";
								SqlHelper.AddWithValue(cmd, "@REF_1_Block", SqlDbType.VarChar, REF_1_BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Block));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Block,_rEF_2_Block))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Block]=@REF_2_Block";
								SqlHelper.AddWithValue(cmd, "@REF_2_Block", SqlDbType.VarChar, REF_2_BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Block));
								modified=true;
								first=false;
							}
							if(!Equals(REF_1_Lot,_rEF_1_Lot))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_1_Lot]=@REF_1_Lot";
								SqlHelper.AddWithValue(cmd, "@REF_1_Lot", SqlDbType.VarChar, REF_1_LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Lot));
								modified=true;
								first=false;
							}
							if(!Equals(REF_2_Lot,_rEF_2_Lot))
							{
								cmd.CommandText+=(first ? "" : ",")+"[REF_2_Lot]=@REF_2_Lot";
								SqlHelper.AddWithValue(cmd, "@REF_2_Lot", SqlDbType.VarChar, REF_2_LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Lot));
								modified=true;
								first=false;
							}
							if(!Equals(CTT_01,_cTT_01))
							{
								cmd.CommandText+=(first ? "" : ",")+"[CTT_01]=@CTT_01";
								SqlHelper.AddWithValue(cmd, "@CTT_01", SqlDbType.VarChar, CTT_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, CTT_01));
								modified=true;
								first=false;
							}
							if(!Equals(SE_01,_sE_01))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SE_01]=@SE_01";
								SqlHelper.AddWithValue(cmd, "@SE_01", SqlDbType.VarChar, SE_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, SE_01));
								modified=true;
								first=false;
							}
							if(!Equals(SE_02,_sE_02))
							{
								cmd.CommandText+=(first ? "" : ",")+"[SE_02]=@SE_02";
								SqlHelper.AddWithValue(cmd, "@SE_02", SqlDbType.VarChar, SE_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, SE_02));
								modified=true;
								first=false;
							}
							if(!Equals(GE_01,_gE_01))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GE_01]=@GE_01";
								SqlHelper.AddWithValue(cmd, "@GE_01", SqlDbType.VarChar, GE_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, GE_01));
								modified=true;
								first=false;
							}
							if(!Equals(GE_02,_gE_02))
							{
								cmd.CommandText+=(first ? "" : ",")+"[GE_02]=@GE_02";
								SqlHelper.AddWithValue(cmd, "@GE_02", SqlDbType.VarChar, GE_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, GE_02));
								modified=true;
								first=false;
							}
							if(!Equals(IEA_01,_iEA_01))
							{
								cmd.CommandText+=(first ? "" : ",")+"[IEA_01]=@IEA_01";
								SqlHelper.AddWithValue(cmd, "@IEA_01", SqlDbType.VarChar, IEA_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, IEA_01));
								modified=true;
								first=false;
							}
							// This is the last compared column. SeqNum and the four audit columns
							// have no block here, so changing them never adds anything to the SET
							// list.
							if(!Equals(IEA_02,_iEA_02))
							{
								cmd.CommandText+=(first ? "" : ",")+"[IEA_02]=@IEA_02";
								SqlHelper.AddWithValue(cmd, "@IEA_02", SqlDbType.VarChar, IEA_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, IEA_02));
								modified=true;
								first=false;
							}
							 // The WHERE clause is appended whether or not any column changed,
							 // because the text is executed only when modified is true. SeqNum
							 // selects the row by its key.
							 cmd.CommandText+=" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							 // Optimistic concurrency: the update matches only while the row's
							 // LastChangedDateTime still equals the value this object holds. SQL
							 // equality never matches NULL, so a null value needs IS NULL rather
							 // than a parameter. For example, an object loaded while the row held
							 // value T1 no longer matches once another writer has moved it to T2,
							 // and the UPDATE then affects no rows.
							 if(LastChangedDateTime==null)
							 {
								 cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
							 }
							 else
							 {
								 // This reads the LastChangedDateTime property, not the cached
								 // field, so Merge or the copy constructor can change the value
								 // the update checks for.
								 cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
								 SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							 }
								// When no column changed, nothing is executed and no "Save" result
								// is added, but PostSave below still runs with the list as it
								// stands.
								if (modified)
							{
								// The helper receives the number 1 along with the command. The
								// SqlResponse it returns is recorded under "Save" and decides
								// whether Refresh runs.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								results.AddResult("Save", sr);
								// Refresh reloads the row through Init and overwrites the
								// properties and cached fields alike. After a successful update,
								// the pending changes are therefore cleared and
								// LastChangedDateTime takes the row's current value for the next
								// save. If Refresh returns false, the cached fields keep their old
								// values, and the same columns are sent again on the next Save.
								if (!sr.IsError) Refresh();
							}
							// PostSave runs whether the SQL succeeded, failed or was skipped for
							// lack of changes, as long as results.IsError was false before the
							// write.
							PostSave(results, skipValidation);
						}
					}
					else
					{
						// New row: the same steps as the update branch, but validation is asked
						// about ModelOperation.Insert.
						results=new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(results, skipValidation);
						if(!skipValidation)
						{
							validator = GetDataValidator();
							results.Validation = validator.Validate(ModelOperation.Insert);
						}

						if(!results.IsError)
						{
							// Inserts the 102 columns from Inv_Num through IEA_02 in one
							// statement, each column whether it was edited or not. SeqNum and the
							// audit columns are left out, so whatever the row holds for them is
							// read back by the Refresh that follows. The column list and the
							// VALUES list must stay in the same order; the parameters below are
							// matched by name and can be added in any order.
							cmd.CommandText="INSERT INTO [dbo].[EC_850Header] ([Inv_Num],[ISA_1],[ISA_2],[ISA_3],[ISA_4],[ISA_5],[ISA_6],[ISA_7],[ISA_8],[ISA_9],[ISA_10],[ISA_11],[ISA_12],[ISA_13],[ISA_14],[ISA_15],[ISA_16],[GS_1],[GS_2],[GS_3],[GS_4],[GS_5],[GS_6],[GS_7],[GS_8],[ST_1],[ST_2],[BEG_1],[BEG_2],[BEG_3],[BEG_5],[BEG_6],[CUR_1],[CUR_2],[REF_1_Acct],[REF_2_Acct],[REF_1_Replace],[REF_2_Replace],[REF_4_Replace],[REF_5_Replace],[REF_1_Depart],[REF_2_Depart],[REF_1_Code],[REF_2_Code],[REF_1_Resv],[REF_2_Resv],[FOB_1],[FOB_2],[FOB_3],[CSH_1],[DTM_1],[DTM_2],[TD5_2],[TD5_3],[TD4_1],[TD4_4],[SAC_1],[SAC_6],[SAC_7],[SAC_15],[N9_3_SI],[N9_3_MC],[N1_1_BT],[N1_2_BT],[N1_3_BT],[N1_4_BT],[N3_1_BT],[N3_2_BT],[N4_1_BT],[N4_2_BT],[N4_3_BT],[PER_1_OC],[PER_2_OC],[N1_1_ST],[N1_2_ST],[N1_3_ST],[N1_4_ST],[N3_1_ST],[N3_2_ST],[N4_1_ST],[N4_2_ST],[N4_3_ST],[N1_1_OB],[N1_2_OB],[PER_1_DC],[PER_3_DC],[PER_4_DC],[N1_1_Build],[N1_2_Build],[N1_1_Sub],[N1_2_Sub],[REF_1_Block],[REF_2_Block],[REF_1_Lot],[REF_2_Lot],[CTT_01],[SE_01],[SE_02],[GE_01],[GE_02],[IEA_01],[IEA_02]) VALUES (@Inv_Num,@ISA_1,@ISA_2,@ISA_3,@ISA_4,@ISA_5,@ISA_6,@ISA_7,@ISA_8,@ISA_9,@ISA_10,@ISA_11,@ISA_12,@ISA_13,@ISA_14,@ISA_15,@ISA_16,@GS_1,@GS_2,@GS_3,@GS_4,@GS_5,@GS_6,@GS_7,@GS_8,@ST_1,@ST_2,@BEG_1,@BEG_2,@BEG_3,@BEG_5,@BEG_6,@CUR_1,@CUR_2,@REF_1_Acct,@REF_2_Acct,@REF_1_Replace,@REF_2_Replace,@REF_4_Replace,@REF_5_Replace,@REF_1_Depart,@REF_2_Depart,@REF_1_Code,@REF_2_Code,@REF_1_Resv,@REF_2_Resv,@FOB_1,@FOB_2,@FOB_3,@CSH_1,@DTM_1,@DTM_2,@TD5_2,@TD5_3,@TD4_1,@TD4_4,@SAC_1,@SAC_6,@SAC_7,@SAC_15,@N9_3_SI,@N9_3_MC,@N1_1_BT,@N1_2_BT,@N1_3_BT,@N1_4_BT,@N3_1_BT,@N3_2_BT,@N4_1_BT,@N4_2_BT,@N4_3_BT,@PER_1_OC,@PER_2_OC,@N1_1_ST,@N1_2_ST,@N1_3_ST,@N1_4_ST,@N3_1_ST,@N3_2_ST,@N4_1_ST,@N4_2_ST,@N4_3_ST,@N1_1_OB,@N1_2_OB,@PER_1_DC,@PER_3_DC,@PER_4_DC,@N1_1_Build,@N1_2_Build,@N1_1_Sub,@N1_2_Sub,@REF_1_Block,@REF_2_Block,@REF_1_Lot,@REF_2_Lot,@CTT_01,@SE_01,@SE_02,@GE_01,@GE_02,@IEA_01,@IEA_02)";

							// Each value uses the same VarChar type, size constant and
							// EvalSqlString wrapping as the update branch, so a value is prepared
							// the same way whether it is inserted or updated.
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@ISA_1", SqlDbType.VarChar, ISA_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_1));
							SqlHelper.AddWithValue(cmd, "@ISA_2", SqlDbType.VarChar, ISA_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_2));
							SqlHelper.AddWithValue(cmd, "@ISA_3", SqlDbType.VarChar, ISA_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_3));
							SqlHelper.AddWithValue(cmd, "@ISA_4", SqlDbType.VarChar, ISA_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_4));
							SqlHelper.AddWithValue(cmd, "@ISA_5", SqlDbType.VarChar, ISA_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_5));
							SqlHelper.AddWithValue(cmd, "@ISA_6", SqlDbType.VarChar, ISA_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_6));
							SqlHelper.AddWithValue(cmd, "@ISA_7", SqlDbType.VarChar, ISA_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_7));
							SqlHelper.AddWithValue(cmd, "@ISA_8", SqlDbType.VarChar, ISA_8_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_8));
							SqlHelper.AddWithValue(cmd, "@ISA_9", SqlDbType.VarChar, ISA_9_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_9));
							SqlHelper.AddWithValue(cmd, "@ISA_10", SqlDbType.VarChar, ISA_10_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_10));
							SqlHelper.AddWithValue(cmd, "@ISA_11", SqlDbType.VarChar, ISA_11_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_11));
							SqlHelper.AddWithValue(cmd, "@ISA_12", SqlDbType.VarChar, ISA_12_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_12));
							SqlHelper.AddWithValue(cmd, "@ISA_13", SqlDbType.VarChar, ISA_13_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_13));
							SqlHelper.AddWithValue(cmd, "@ISA_14", SqlDbType.VarChar, ISA_14_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_14));
							SqlHelper.AddWithValue(cmd, "@ISA_15", SqlDbType.VarChar, ISA_15_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_15));
							SqlHelper.AddWithValue(cmd, "@ISA_16", SqlDbType.VarChar, ISA_16_SIZE, AbstractBaseModel.EvalSqlString(false, true, ISA_16));
							SqlHelper.AddWithValue(cmd, "@GS_1", SqlDbType.VarChar, GS_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_1));
							SqlHelper.AddWithValue(cmd, "@GS_2", SqlDbType.VarChar, GS_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_2));
							SqlHelper.AddWithValue(cmd, "@GS_3", SqlDbType.VarChar, GS_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_3));
							SqlHelper.AddWithValue(cmd, "@GS_4", SqlDbType.VarChar, GS_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_4));
							SqlHelper.AddWithValue(cmd, "@GS_5", SqlDbType.VarChar, GS_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_5));
							SqlHelper.AddWithValue(cmd, "@GS_6", SqlDbType.VarChar, GS_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_6));
							SqlHelper.AddWithValue(cmd, "@GS_7", SqlDbType.VarChar, GS_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_7));
							SqlHelper.AddWithValue(cmd, "@GS_8", SqlDbType.VarChar, GS_8_SIZE, AbstractBaseModel.EvalSqlString(false, true, GS_8));
							SqlHelper.AddWithValue(cmd, "@ST_1", SqlDbType.VarChar, ST_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, ST_1));
							SqlHelper.AddWithValue(cmd, "@ST_2", SqlDbType.VarChar, ST_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, ST_2));
							SqlHelper.AddWithValue(cmd, "@BEG_1", SqlDbType.VarChar, BEG_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_1));
							SqlHelper.AddWithValue(cmd, "@BEG_2", SqlDbType.VarChar, BEG_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_2));
							SqlHelper.AddWithValue(cmd, "@BEG_3", SqlDbType.VarChar, BEG_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_3));
							SqlHelper.AddWithValue(cmd, "@BEG_5", SqlDbType.VarChar, BEG_5_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_5));
							SqlHelper.AddWithValue(cmd, "@BEG_6", SqlDbType.VarChar, BEG_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, BEG_6));
							SqlHelper.AddWithValue(cmd, "@CUR_1", SqlDbType.VarChar, CUR_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, CUR_1));
							SqlHelper.AddWithValue(cmd, "@CUR_2", SqlDbType.VarChar, CUR_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, CUR_2));
							SqlHelper.AddWithValue(cmd, "@REF_1_Acct", SqlDbType.VarChar, REF_1_ACCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Acct));
							SqlHelper.AddWithValue(cmd, "@REF_2_Acct", SqlDbType.VarChar, REF_2_ACCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Acct));
							SqlHelper.AddWithValue(cmd, "@REF_1_Replace", SqlDbType.VarChar, REF_1_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Replace));
							SqlHelper.AddWithValue(cmd, "@REF_2_Replace", SqlDbType.VarChar, REF_2_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Replace));
							SqlHelper.AddWithValue(cmd, "@REF_4_Replace", SqlDbType.VarChar, REF_4_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_4_Replace));
							SqlHelper.AddWithValue(cmd, "@REF_5_Replace", SqlDbType.VarChar, REF_5_REPLACE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_5_Replace));
							SqlHelper.AddWithValue(cmd, "@REF_1_Depart", SqlDbType.VarChar, REF_1_DEPART_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Depart));
							SqlHelper.AddWithValue(cmd, "@REF_2_Depart", SqlDbType.VarChar, REF_2_DEPART_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Depart));
							SqlHelper.AddWithValue(cmd, "@REF_1_Code", SqlDbType.VarChar, REF_1_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Code));
							SqlHelper.AddWithValue(cmd, "@REF_2_Code", SqlDbType.VarChar, REF_2_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Code));
							SqlHelper.AddWithValue(cmd, "@REF_1_Resv", SqlDbType.VarChar, REF_1_RESV_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Resv));
							SqlHelper.AddWithValue(cmd, "@REF_2_Resv", SqlDbType.VarChar, REF_2_RESV_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Resv));
							SqlHelper.AddWithValue(cmd, "@FOB_1", SqlDbType.VarChar, FOB_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_1));
							SqlHelper.AddWithValue(cmd, "@FOB_2", SqlDbType.VarChar, FOB_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_2));
							SqlHelper.AddWithValue(cmd, "@FOB_3", SqlDbType.VarChar, FOB_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB_3));
							SqlHelper.AddWithValue(cmd, "@CSH_1", SqlDbType.VarChar, CSH_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, CSH_1));
							SqlHelper.AddWithValue(cmd, "@DTM_1", SqlDbType.VarChar, DTM_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, DTM_1));
							SqlHelper.AddWithValue(cmd, "@DTM_2", SqlDbType.VarChar, DTM_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, DTM_2));
							SqlHelper.AddWithValue(cmd, "@TD5_2", SqlDbType.VarChar, TD5_2_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD5_2));
							SqlHelper.AddWithValue(cmd, "@TD5_3", SqlDbType.VarChar, TD5_3_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD5_3));
							SqlHelper.AddWithValue(cmd, "@TD4_1", SqlDbType.VarChar, TD4_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD4_1));
							SqlHelper.AddWithValue(cmd, "@TD4_4", SqlDbType.VarChar, TD4_4_SIZE, AbstractBaseModel.EvalSqlString(false, true, TD4_4));
							SqlHelper.AddWithValue(cmd, "@SAC_1", SqlDbType.VarChar, SAC_1_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_1));
							SqlHelper.AddWithValue(cmd, "@SAC_6", SqlDbType.VarChar, SAC_6_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_6));
							SqlHelper.AddWithValue(cmd, "@SAC_7", SqlDbType.VarChar, SAC_7_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_7));
							SqlHelper.AddWithValue(cmd, "@SAC_15", SqlDbType.VarChar, SAC_15_SIZE, AbstractBaseModel.EvalSqlString(false, true, SAC_15));
							SqlHelper.AddWithValue(cmd, "@N9_3_SI", SqlDbType.VarChar, N9_3_SI_SIZE, AbstractBaseModel.EvalSqlString(false, true, N9_3_SI));
							SqlHelper.AddWithValue(cmd, "@N9_3_MC", SqlDbType.VarChar, N9_3_MC_SIZE, AbstractBaseModel.EvalSqlString(false, true, N9_3_MC));
							SqlHelper.AddWithValue(cmd, "@N1_1_BT", SqlDbType.VarChar, N1_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_BT));
							SqlHelper.AddWithValue(cmd, "@N1_2_BT", SqlDbType.VarChar, N1_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_BT));
							SqlHelper.AddWithValue(cmd, "@N1_3_BT", SqlDbType.VarChar, N1_3_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_3_BT));
							SqlHelper.AddWithValue(cmd, "@N1_4_BT", SqlDbType.VarChar, N1_4_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_4_BT));
							SqlHelper.AddWithValue(cmd, "@N3_1_BT", SqlDbType.VarChar, N3_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_1_BT));
							SqlHelper.AddWithValue(cmd, "@N3_2_BT", SqlDbType.VarChar, N3_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_2_BT));
							SqlHelper.AddWithValue(cmd, "@N4_1_BT", SqlDbType.VarChar, N4_1_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_1_BT));
							SqlHelper.AddWithValue(cmd, "@N4_2_BT", SqlDbType.VarChar, N4_2_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_2_BT));
							SqlHelper.AddWithValue(cmd, "@N4_3_BT", SqlDbType.VarChar, N4_3_BT_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_3_BT));
							SqlHelper.AddWithValue(cmd, "@PER_1_OC", SqlDbType.VarChar, PER_1_OC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_1_OC));
							SqlHelper.AddWithValue(cmd, "@PER_2_OC", SqlDbType.VarChar, PER_2_OC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_2_OC));
							SqlHelper.AddWithValue(cmd, "@N1_1_ST", SqlDbType.VarChar, N1_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_ST));
							SqlHelper.AddWithValue(cmd, "@N1_2_ST", SqlDbType.VarChar, N1_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_ST));
							SqlHelper.AddWithValue(cmd, "@N1_3_ST", SqlDbType.VarChar, N1_3_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_3_ST));
							SqlHelper.AddWithValue(cmd, "@N1_4_ST", SqlDbType.VarChar, N1_4_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_4_ST));
							SqlHelper.AddWithValue(cmd, "@N3_1_ST", SqlDbType.VarChar, N3_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_1_ST));
							SqlHelper.AddWithValue(cmd, "@N3_2_ST", SqlDbType.VarChar, N3_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N3_2_ST));
							SqlHelper.AddWithValue(cmd, "@N4_1_ST", SqlDbType.VarChar, N4_1_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_1_ST));
							SqlHelper.AddWithValue(cmd, "@N4_2_ST", SqlDbType.VarChar, N4_2_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_2_ST));
							SqlHelper.AddWithValue(cmd, "@N4_3_ST", SqlDbType.VarChar, N4_3_ST_SIZE, AbstractBaseModel.EvalSqlString(false, true, N4_3_ST));
							SqlHelper.AddWithValue(cmd, "@N1_1_OB", SqlDbType.VarChar, N1_1_OB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_OB));
							SqlHelper.AddWithValue(cmd, "@N1_2_OB", SqlDbType.VarChar, N1_2_OB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_OB));
							SqlHelper.AddWithValue(cmd, "@PER_1_DC", SqlDbType.VarChar, PER_1_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_1_DC));
							SqlHelper.AddWithValue(cmd, "@PER_3_DC", SqlDbType.VarChar, PER_3_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_3_DC));
							SqlHelper.AddWithValue(cmd, "@PER_4_DC", SqlDbType.VarChar, PER_4_DC_SIZE, AbstractBaseModel.EvalSqlString(false, true, PER_4_DC));
							SqlHelper.AddWithValue(cmd, "@N1_1_Build", SqlDbType.VarChar, N1_1_BUILD_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_Build));
							SqlHelper.AddWithValue(cmd, "@N1_2_Build", SqlDbType.VarChar, N1_2_BUILD_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_Build));
							SqlHelper.AddWithValue(cmd, "@N1_1_Sub", SqlDbType.VarChar, N1_1_SUB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_1_Sub));
							SqlHelper.AddWithValue(cmd, "@N1_2_Sub", SqlDbType.VarChar, N1_2_SUB_SIZE, AbstractBaseModel.EvalSqlString(false, true, N1_2_Sub));
							SqlHelper.AddWithValue(cmd, "@REF_1_Block", SqlDbType.VarChar, REF_1_BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Block));
							SqlHelper.AddWithValue(cmd, "@REF_2_Block", SqlDbType.VarChar, REF_2_BLOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Block));
							SqlHelper.AddWithValue(cmd, "@REF_1_Lot", SqlDbType.VarChar, REF_1_LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_1_Lot));
							SqlHelper.AddWithValue(cmd, "@REF_2_Lot", SqlDbType.VarChar, REF_2_LOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, REF_2_Lot));
							SqlHelper.AddWithValue(cmd, "@CTT_01", SqlDbType.VarChar, CTT_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, CTT_01));
							SqlHelper.AddWithValue(cmd, "@SE_01", SqlDbType.VarChar, SE_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, SE_01));
							SqlHelper.AddWithValue(cmd, "@SE_02", SqlDbType.VarChar, SE_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, SE_02));
							SqlHelper.AddWithValue(cmd, "@GE_01", SqlDbType.VarChar, GE_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, GE_01));
							SqlHelper.AddWithValue(cmd, "@GE_02", SqlDbType.VarChar, GE_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, GE_02));
							SqlHelper.AddWithValue(cmd, "@IEA_01", SqlDbType.VarChar, IEA_01_SIZE, AbstractBaseModel.EvalSqlString(false, true, IEA_01));
							SqlHelper.AddWithValue(cmd, "@IEA_02", SqlDbType.VarChar, IEA_02_SIZE, AbstractBaseModel.EvalSqlString(false, true, IEA_02));
							// The SqlResponse returned here carries the error state and the
							// Identity that becomes the new key below.
							SqlResponse sr=SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							results.AddResult("Save", sr);
							if(!sr.IsError)
							{
								// SeqNum is set before Refresh because Refresh queries by it; with
								// the key still 0 the reload would find no row. Only the property
								// is set here. When Refresh finds the row, Init copies the key
								// into _seqNum as well.
								SeqNum=sr.Identity;
								Refresh();
							}
							// Also reached after a failed insert. In that case SeqNum stays 0, so
							// calling Save again tries the insert again.
							PostSave(results, skipValidation);
						}
					}
				}
			}
			catch(Exception e)
			{
				// Exceptions from getting the command, PreSave, validation, the SQL helpers or
				// PostSave end up here. Anything already recorded in results is kept, and the
				// exception is added under "Save".
				LOG.Error(e);
				// If the failure happened before a branch created the list, one is made now, with
				// the operation implied by SeqNum at this moment.
				if(results==null) results=new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				results.AddResult("Save", e);
			}

			return results;
		}

		/// <summary>
		/// Reloads this object from its row by SeqNum, overwriting every property and cached field
		/// and so dropping unsaved edits. It returns true only when a row was found and read. When
		/// no row matches, for example with SeqNum 0 or after the row was deleted, it returns false
		/// and leaves the object unchanged. An exception partway through Init can leave some
		/// columns reloaded and others not, because Init assigns one column at a time.
		/// </summary>
		public override bool Refresh()
		{
			bool success=false;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The same BASE_QUERY and key filter as Get, so Init gets the column order it
					// expects.
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							success=true;
						}
					}
				}
			}
			catch(Exception e)
			{
				// Errors are logged and reported only as a false result.
				LOG.Error(e);
				success=false;
			}
			return success;
		}

		/// <summary>
		/// Loads one header by key. It returns null both when no row matches and when an exception
		/// occurs; the caller cannot tell the two apart, and only the log records the exception.
		/// </summary>
		public static EC_850Header Get(int SeqNum)
		{
			EC_850Header ec_850header=null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							// Only the first row is read. The key comes from an insert's Identity,
							// so at most one row is expected.
							ec_850header=new EC_850Header(rs);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				ec_850header=null;
			}
			return ec_850header;
		}

		public static List<EC_850Header> Get(List<int> SeqNum)
		{
			List<EC_850Header> ec_850headers=new List<EC_850Header>();
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+"WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							// Each row becomes its own object through the reader constructor, so
							// each one starts with no pending changes.
							ec_850headers.Add(new EC_850Header(rs));
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// On any exception the partly filled list is discarded and an empty one is
				// returned, so an empty result can mean either no matches or a failure.
				ec_850headers=new List<EC_850Header>();
			}
			return ec_850headers;
		}

		/// <summary>
		/// Drops unsaved edits by copying each cached field back into its property, including
		/// SeqNum and the audit values. Afterwards Save's UPDATE branch finds no differences and
		/// sends nothing. The cache holds the values from the last constructor, Init or Delete, so
		/// a Merge is undone together with any edits made after it.
		/// </summary>
		public void ResetFromCached() 
		{
			SeqNum = _seqNum;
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
			BEG_1 = _bEG_1;
			BEG_2 = _bEG_2;
			BEG_3 = _bEG_3;
			BEG_5 = _bEG_5;
			BEG_6 = _bEG_6;
			CUR_1 = _cUR_1;
			CUR_2 = _cUR_2;
			REF_1_Acct = _rEF_1_Acct;
			REF_2_Acct = _rEF_2_Acct;
			REF_1_Replace = _rEF_1_Replace;
			REF_2_Replace = _rEF_2_Replace;
			REF_4_Replace = _rEF_4_Replace;
			REF_5_Replace = _rEF_5_Replace;
			REF_1_Depart = _rEF_1_Depart;
			REF_2_Depart = _rEF_2_Depart;
			REF_1_Code = _rEF_1_Code;
			REF_2_Code = _rEF_2_Code;
			REF_1_Resv = _rEF_1_Resv;
			REF_2_Resv = _rEF_2_Resv;
			FOB_1 = _fOB_1;
			FOB_2 = _fOB_2;
			FOB_3 = _fOB_3;
			CSH_1 = _cSH_1;
			DTM_1 = _dTM_1;
			DTM_2 = _dTM_2;
			TD5_2 = _tD5_2;
			TD5_3 = _tD5_3;
			TD4_1 = _tD4_1;
			TD4_4 = _tD4_4;
			SAC_1 = _sAC_1;
			SAC_6 = _sAC_6;
			SAC_7 = _sAC_7;
			SAC_15 = _sAC_15;
			N9_3_SI = _n9_3_SI;
			N9_3_MC = _n9_3_MC;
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
			N1_3_ST = _n1_3_ST;
			N1_4_ST = _n1_4_ST;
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
			N1_1_Build = _n1_1_Build;
			N1_2_Build = _n1_2_Build;
			N1_1_Sub = _n1_1_Sub;
			N1_2_Sub = _n1_2_Sub;
			REF_1_Block = _rEF_1_Block;
			REF_2_Block = _rEF_2_Block;
			REF_1_Lot = _rEF_1_Lot;
			REF_2_Lot = _rEF_2_Lot;
			CTT_01 = _cTT_01;
			SE_01 = _sE_01;
			SE_02 = _sE_02;
			GE_01 = _gE_01;
			GE_02 = _gE_02;
			IEA_01 = _iEA_01;
			IEA_02 = _iEA_02;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row with this SeqNum. The result list is created first and validation runs
		/// unless skipped; the DELETE, PostDelete and the key reset follow only if results.IsError
		/// is false. No PreSave-style step runs before validation. The DELETE has no
		/// LastChangedDateTime condition, so it removes the row whatever its current state.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						results.Validation = validator.Validate(ModelOperation.Delete);
					}
					if(!results.IsError)
					{
						cmd.CommandText="DELETE FROM [dbo].[EC_850Header] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sr=SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						results.AddResult("Delete", sr);
						// PostDelete is called before the response is checked, so it runs after
						// failed deletes as well as successful ones.
						PostDelete(results);
						if (!sr.IsError)
						{
							// After a successful delete, the key and the audit values are cleared
							// in both the properties and the fields, while the other columns keep
							// their values. ExistsInDatabase then reports false, so a later Save
							// inserts those remaining values as a new row with a new SeqNum.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// The exception is added under "Delete" to the list created at the start, which is
				// already set by this point.
				results.AddResult("Delete", e);
			}
			return results;
		}

		/// <summary>
		/// Returns the fixed type name without the key, so text built from it cannot tell instances
		/// apart; DefaultFriendlyIdentity gives the key.
		/// </summary>
		public override string ToString()
		{
			return "EC_850Header";
		}

		/// <summary>
		/// Two headers are equal when both are EC_850Header instances with the same SeqNum,
		/// whatever their other values. Every unsaved header has SeqNum 0, so any two of them
		/// compare equal. An instance's equality changes once Save gives it a key such as 42 or
		/// Delete resets the key to 0.
		/// </summary>
		public override bool Equals(Object obj) { 
			return obj!=null 
				&& obj is EC_850Header
				&& ((EC_850Header)obj).SeqNum==SeqNum; 
		}

		/// <summary>
		/// Hashes SeqNum so that it stays consistent with Equals. Save and Delete change SeqNum, so
		/// an instance added to a hash-based collection before either call stays filed under its
		/// old hash.
		/// </summary>
		public override int GetHashCode() { 
			return SeqNum.GetHashCode();
		}
	}
}

#pragma warning restore IDE0090 // Simplify 'new' expression
#pragma warning restore IDE1006 // Naming Styles
