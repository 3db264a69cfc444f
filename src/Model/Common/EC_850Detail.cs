using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.Services;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common {
	/// <summary>
	/// Represents a "EC_850Detail" object model.
	/// </summary>
	public class EC_850Detail : AbstractModel {
		/// <summary>
		/// The logger instance.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_850Detail).FullName);
		
		#region Table Meta Data
		
		/// <summary>
		/// The name of the database table represented by this model.
		/// </summary>
		public static readonly string TABLE = "EC_850Detail";
		
		/// <summary>
		/// SeqNum - Column Name.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// EC_850Header_SeqNum - Column Name.
		/// </summary>
		public static readonly string CN_EC_850Header_SeqNum = "EC_850Header_SeqNum";
		/// <summary>
		/// Inv_Num - Column Name.
		/// </summary>
		public static readonly string CN_Inv_Num = "Inv_Num";
		/// <summary>
		/// Lin_Num - Column Name.
		/// </summary>
		public static readonly string CN_Lin_Num = "Lin_Num";
		/// <summary>
		/// PO1_1 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_1 = "PO1_1";
		/// <summary>
		/// PO1_2 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_2 = "PO1_2";
		/// <summary>
		/// PO1_3 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_3 = "PO1_3";
		/// <summary>
		/// PO1_4 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_4 = "PO1_4";
		/// <summary>
		/// PO1_5 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_5 = "PO1_5";
		/// <summary>
		/// PO1_6 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_6 = "PO1_6";
		/// <summary>
		/// PO1_7 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_7 = "PO1_7";
		/// <summary>
		/// PO1_8 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_8 = "PO1_8";
		/// <summary>
		/// PO1_9 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_9 = "PO1_9";
		/// <summary>
		/// PO1_10 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_10 = "PO1_10";
		/// <summary>
		/// PO1_11 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_11 = "PO1_11";
		/// <summary>
		/// PO1_14 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_14 = "PO1_14";
		/// <summary>
		/// PO1_15 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_15 = "PO1_15";
		/// <summary>
		/// PO1_16 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_16 = "PO1_16";
		/// <summary>
		/// PO1_17 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_17 = "PO1_17";
		/// <summary>
		/// PO1_18 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_18 = "PO1_18";
		/// <summary>
		/// PO1_19 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_19 = "PO1_19";
		/// <summary>
		/// PO1_20 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_20 = "PO1_20";
		/// <summary>
		/// PO1_21 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_21 = "PO1_21";
		/// <summary>
		/// PO1_22 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_22 = "PO1_22";
		/// <summary>
		/// PO1_23 - Column Name.
		/// </summary>
		public static readonly string CN_PO1_23 = "PO1_23";
		/// <summary>
		/// MEA_01_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_01_1 = "MEA_01_1";
		/// <summary>
		/// MEA_02_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_02_1 = "MEA_02_1";
		/// <summary>
		/// MEA_03_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_03_1 = "MEA_03_1";
		/// <summary>
		/// MEA_04_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_04_1 = "MEA_04_1";
		/// <summary>
		/// MEA_05_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_05_1 = "MEA_05_1";
		/// <summary>
		/// MEA_06_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_06_1 = "MEA_06_1";
		/// <summary>
		/// MEA_07_1 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_07_1 = "MEA_07_1";
		/// <summary>
		/// MEA_01_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_01_2 = "MEA_01_2";
		/// <summary>
		/// MEA_02_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_02_2 = "MEA_02_2";
		/// <summary>
		/// MEA_03_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_03_2 = "MEA_03_2";
		/// <summary>
		/// MEA_04_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_04_2 = "MEA_04_2";
		/// <summary>
		/// MEA_05_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_05_2 = "MEA_05_2";
		/// <summary>
		/// MEA_06_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_06_2 = "MEA_06_2";
		/// <summary>
		/// MEA_07_2 - Column Name.
		/// </summary>
		public static readonly string CN_MEA_07_2 = "MEA_07_2";
		/// <summary>
		/// PID_01_Struc - Column Name.
		/// </summary>
		public static readonly string CN_PID_01_Struc = "PID_01_Struc";
		/// <summary>
		/// PID_03_Struc - Column Name.
		/// </summary>
		public static readonly string CN_PID_03_Struc = "PID_03_Struc";
		/// <summary>
		/// PID_04_Struc - Column Name.
		/// </summary>
		public static readonly string CN_PID_04_Struc = "PID_04_Struc";
		/// <summary>
		/// PID_05_Struc - Column Name.
		/// </summary>
		public static readonly string CN_PID_05_Struc = "PID_05_Struc";
		/// <summary>
		/// REF_01_Move - Column Name.
		/// </summary>
		public static readonly string CN_REF_01_Move = "REF_01_Move";
		/// <summary>
		/// REF_02_Move - Column Name.
		/// </summary>
		public static readonly string CN_REF_02_Move = "REF_02_Move";
		/// <summary>
		/// REF_01_Promo - Column Name.
		/// </summary>
		public static readonly string CN_REF_01_Promo = "REF_01_Promo";
		/// <summary>
		/// REF_02_Promo - Column Name.
		/// </summary>
		public static readonly string CN_REF_02_Promo = "REF_02_Promo";
		/// <summary>
		/// MSG_01 - Column Name.
		/// </summary>
		public static readonly string CN_MSG_01 = "MSG_01";
		/// <summary>
		/// SAC_1 - Column Name.
		/// </summary>
		public static readonly string CN_SAC_1 = "SAC_1";
		/// <summary>
		/// SAC_4 - Column Name.
		/// </summary>
		public static readonly string CN_SAC_4 = "SAC_4";
		/// <summary>
		/// SAC_5 - Column Name.
		/// </summary>
		public static readonly string CN_SAC_5 = "SAC_5";
		/// <summary>
		/// SAC_15 - Column Name.
		/// </summary>
		public static readonly string CN_SAC_15 = "SAC_15";
		/// <summary>
		/// InsertedBy - Column Name.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// InsertedDateTime - Column Name.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// LastChangedBy - Column Name.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// LastChangedDateTime - Column Name.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
					/// <summary>
			/// The maximum number of characters allowed for the Inv_Num column.
			/// </summary>
			public static readonly int INV_NUM_SIZE = 9;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_1 column.
			/// </summary>
			public static readonly int PO1_1_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_2 column.
			/// </summary>
			public static readonly int PO1_2_SIZE = 15;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_3 column.
			/// </summary>
			public static readonly int PO1_3_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_4 column.
			/// </summary>
			public static readonly int PO1_4_SIZE = 17;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_5 column.
			/// </summary>
			public static readonly int PO1_5_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_6 column.
			/// </summary>
			public static readonly int PO1_6_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_7 column.
			/// </summary>
			public static readonly int PO1_7_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_8 column.
			/// </summary>
			public static readonly int PO1_8_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_9 column.
			/// </summary>
			public static readonly int PO1_9_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_10 column.
			/// </summary>
			public static readonly int PO1_10_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_11 column.
			/// </summary>
			public static readonly int PO1_11_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_14 column.
			/// </summary>
			public static readonly int PO1_14_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_15 column.
			/// </summary>
			public static readonly int PO1_15_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_16 column.
			/// </summary>
			public static readonly int PO1_16_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_17 column.
			/// </summary>
			public static readonly int PO1_17_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_18 column.
			/// </summary>
			public static readonly int PO1_18_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_19 column.
			/// </summary>
			public static readonly int PO1_19_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_20 column.
			/// </summary>
			public static readonly int PO1_20_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_21 column.
			/// </summary>
			public static readonly int PO1_21_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_22 column.
			/// </summary>
			public static readonly int PO1_22_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PO1_23 column.
			/// </summary>
			public static readonly int PO1_23_SIZE = 48;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_01_1 column.
			/// </summary>
			public static readonly int MEA_01_1_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_02_1 column.
			/// </summary>
			public static readonly int MEA_02_1_SIZE = 3;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_03_1 column.
			/// </summary>
			public static readonly int MEA_03_1_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_04_1 column.
			/// </summary>
			public static readonly int MEA_04_1_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_05_1 column.
			/// </summary>
			public static readonly int MEA_05_1_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_06_1 column.
			/// </summary>
			public static readonly int MEA_06_1_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_07_1 column.
			/// </summary>
			public static readonly int MEA_07_1_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_01_2 column.
			/// </summary>
			public static readonly int MEA_01_2_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_02_2 column.
			/// </summary>
			public static readonly int MEA_02_2_SIZE = 3;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_03_2 column.
			/// </summary>
			public static readonly int MEA_03_2_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_04_2 column.
			/// </summary>
			public static readonly int MEA_04_2_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_05_2 column.
			/// </summary>
			public static readonly int MEA_05_2_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_06_2 column.
			/// </summary>
			public static readonly int MEA_06_2_SIZE = 20;
			/// <summary>
			/// The maximum number of characters allowed for the MEA_07_2 column.
			/// </summary>
			public static readonly int MEA_07_2_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PID_01_Struc column.
			/// </summary>
			public static readonly int PID_01_STRUC_SIZE = 1;
			/// <summary>
			/// The maximum number of characters allowed for the PID_03_Struc column.
			/// </summary>
			public static readonly int PID_03_STRUC_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the PID_04_Struc column.
			/// </summary>
			public static readonly int PID_04_STRUC_SIZE = 12;
			/// <summary>
			/// The maximum number of characters allowed for the PID_05_Struc column.
			/// </summary>
			public static readonly int PID_05_STRUC_SIZE = 80;
			/// <summary>
			/// The maximum number of characters allowed for the REF_01_Move column.
			/// </summary>
			public static readonly int REF_01_MOVE_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the REF_02_Move column.
			/// </summary>
			public static readonly int REF_02_MOVE_SIZE = 30;
			/// <summary>
			/// The maximum number of characters allowed for the REF_01_Promo column.
			/// </summary>
			public static readonly int REF_01_PROMO_SIZE = 2;
			/// <summary>
			/// The maximum number of characters allowed for the REF_02_Promo column.
			/// </summary>
			public static readonly int REF_02_PROMO_SIZE = 30;
			/// <summary>
			/// The maximum number of characters allowed for the MSG_01 column.
			/// </summary>
			public static readonly int MSG_01_SIZE = 1000;
			/// <summary>
			/// The maximum number of characters allowed for the SAC_1 column.
			/// </summary>
			public static readonly int SAC_1_SIZE = 1;
			/// <summary>
			/// The maximum number of characters allowed for the SAC_4 column.
			/// </summary>
			public static readonly int SAC_4_SIZE = 10;
			/// <summary>
			/// The maximum number of characters allowed for the SAC_5 column.
			/// </summary>
			public static readonly int SAC_5_SIZE = 15;
			/// <summary>
			/// The maximum number of characters allowed for the SAC_15 column.
			/// </summary>
			public static readonly int SAC_15_SIZE = 80;
			/// <summary>
			/// The maximum number of characters allowed for the InsertedBy column.
			/// </summary>
			public static readonly int INSERTEDBY_SIZE = 100;
			/// <summary>
			/// The maximum number of characters allowed for the LastChangedBy column.
			/// </summary>
			public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		#endregion
		
		#region Instance Variables
		
		/// <summary>
		/// Cached, typed instance variable for the SeqNum column.
		/// </summary>
		private int _seqNum;
		/// <summary>
		/// Cached, typed instance variable for the EC_850Header_SeqNum column.
		/// </summary>
		private int _eC_850Header_SeqNum;
		/// <summary>
		/// Cached, typed instance variable for the Inv_Num column.
		/// </summary>
		private string _inv_Num;
		/// <summary>
		/// Cached, typed instance variable for the Lin_Num column.
		/// </summary>
		private short _lin_Num;
		/// <summary>
		/// Cached, typed instance variable for the PO1_1 column.
		/// </summary>
		private string _pO1_1;
		/// <summary>
		/// Cached, typed instance variable for the PO1_2 column.
		/// </summary>
		private string _pO1_2;
		/// <summary>
		/// Cached, typed instance variable for the PO1_3 column.
		/// </summary>
		private string _pO1_3;
		/// <summary>
		/// Cached, typed instance variable for the PO1_4 column.
		/// </summary>
		private string _pO1_4;
		/// <summary>
		/// Cached, typed instance variable for the PO1_5 column.
		/// </summary>
		private string _pO1_5;
		/// <summary>
		/// Cached, typed instance variable for the PO1_6 column.
		/// </summary>
		private string _pO1_6;
		/// <summary>
		/// Cached, typed instance variable for the PO1_7 column.
		/// </summary>
		private string _pO1_7;
		/// <summary>
		/// Cached, typed instance variable for the PO1_8 column.
		/// </summary>
		private string _pO1_8;
		/// <summary>
		/// Cached, typed instance variable for the PO1_9 column.
		/// </summary>
		private string _pO1_9;
		/// <summary>
		/// Cached, typed instance variable for the PO1_10 column.
		/// </summary>
		private string _pO1_10;
		/// <summary>
		/// Cached, typed instance variable for the PO1_11 column.
		/// </summary>
		private string _pO1_11;
		/// <summary>
		/// Cached, typed instance variable for the PO1_14 column.
		/// </summary>
		private string _pO1_14;
		/// <summary>
		/// Cached, typed instance variable for the PO1_15 column.
		/// </summary>
		private string _pO1_15;
		/// <summary>
		/// Cached, typed instance variable for the PO1_16 column.
		/// </summary>
		private string _pO1_16;
		/// <summary>
		/// Cached, typed instance variable for the PO1_17 column.
		/// </summary>
		private string _pO1_17;
		/// <summary>
		/// Cached, typed instance variable for the PO1_18 column.
		/// </summary>
		private string _pO1_18;
		/// <summary>
		/// Cached, typed instance variable for the PO1_19 column.
		/// </summary>
		private string _pO1_19;
		/// <summary>
		/// Cached, typed instance variable for the PO1_20 column.
		/// </summary>
		private string _pO1_20;
		/// <summary>
		/// Cached, typed instance variable for the PO1_21 column.
		/// </summary>
		private string _pO1_21;
		/// <summary>
		/// Cached, typed instance variable for the PO1_22 column.
		/// </summary>
		private string _pO1_22;
		/// <summary>
		/// Cached, typed instance variable for the PO1_23 column.
		/// </summary>
		private string _pO1_23;
		/// <summary>
		/// Cached, typed instance variable for the MEA_01_1 column.
		/// </summary>
		private string _mEA_01_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_02_1 column.
		/// </summary>
		private string _mEA_02_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_03_1 column.
		/// </summary>
		private string _mEA_03_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_04_1 column.
		/// </summary>
		private string _mEA_04_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_05_1 column.
		/// </summary>
		private string _mEA_05_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_06_1 column.
		/// </summary>
		private string _mEA_06_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_07_1 column.
		/// </summary>
		private string _mEA_07_1;
		/// <summary>
		/// Cached, typed instance variable for the MEA_01_2 column.
		/// </summary>
		private string _mEA_01_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_02_2 column.
		/// </summary>
		private string _mEA_02_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_03_2 column.
		/// </summary>
		private string _mEA_03_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_04_2 column.
		/// </summary>
		private string _mEA_04_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_05_2 column.
		/// </summary>
		private string _mEA_05_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_06_2 column.
		/// </summary>
		private string _mEA_06_2;
		/// <summary>
		/// Cached, typed instance variable for the MEA_07_2 column.
		/// </summary>
		private string _mEA_07_2;
		/// <summary>
		/// Cached, typed instance variable for the PID_01_Struc column.
		/// </summary>
		private string _pID_01_Struc;
		/// <summary>
		/// Cached, typed instance variable for the PID_03_Struc column.
		/// </summary>
		private string _pID_03_Struc;
		/// <summary>
		/// Cached, typed instance variable for the PID_04_Struc column.
		/// </summary>
		private string _pID_04_Struc;
		/// <summary>
		/// Cached, typed instance variable for the PID_05_Struc column.
		/// </summary>
		private string _pID_05_Struc;
		/// <summary>
		/// Cached, typed instance variable for the REF_01_Move column.
		/// </summary>
		private string _rEF_01_Move;
		/// <summary>
		/// Cached, typed instance variable for the REF_02_Move column.
		/// </summary>
		private string _rEF_02_Move;
		/// <summary>
		/// Cached, typed instance variable for the REF_01_Promo column.
		/// </summary>
		private string _rEF_01_Promo;
		/// <summary>
		/// Cached, typed instance variable for the REF_02_Promo column.
		/// </summary>
		private string _rEF_02_Promo;
		/// <summary>
		/// Cached, typed instance variable for the MSG_01 column.
		/// </summary>
		private string _mSG_01;
		/// <summary>
		/// Cached, typed instance variable for the SAC_1 column.
		/// </summary>
		private string _sAC_1;
		/// <summary>
		/// Cached, typed instance variable for the SAC_4 column.
		/// </summary>
		private string _sAC_4;
		/// <summary>
		/// Cached, typed instance variable for the SAC_5 column.
		/// </summary>
		private string _sAC_5;
		/// <summary>
		/// Cached, typed instance variable for the SAC_15 column.
		/// </summary>
		private string _sAC_15;
		/// <summary>
		/// Cached, typed instance variable for the InsertedBy column.
		/// </summary>
		private string _insertedBy;
		/// <summary>
		/// Cached, typed instance variable for the InsertedDateTime column.
		/// </summary>
		private DateTime? _insertedDateTime;
		/// <summary>
		/// Cached, typed instance variable for the LastChangedBy column.
		/// </summary>
		private string _lastChangedBy;
		/// <summary>
		/// Cached, typed instance variable for the LastChangedDateTime column.
		/// </summary>
		private DateTime? _lastChangedDateTime;
		
		#endregion
		
		/// <summary>
		/// Default constructor.  Initializes all fields to default values.
		/// </summary>
		public EC_850Detail() {
			// Each property and its cached field are set to the same value. A new instance
			// therefore has no pending changes, and ResetFromCached returns it to these defaults.
			// Text columns start as "" rather than null, and only the two audit dates start as
			// null.
			this.SeqNum = this._seqNum = 0;
			this.EC_850Header_SeqNum = this._eC_850Header_SeqNum = 0;
			this.Inv_Num = this._inv_Num = "";
			this.Lin_Num = this._lin_Num = 0;
			this.PO1_1 = this._pO1_1 = "";
			this.PO1_2 = this._pO1_2 = "";
			this.PO1_3 = this._pO1_3 = "";
			this.PO1_4 = this._pO1_4 = "";
			this.PO1_5 = this._pO1_5 = "";
			this.PO1_6 = this._pO1_6 = "";
			this.PO1_7 = this._pO1_7 = "";
			this.PO1_8 = this._pO1_8 = "";
			this.PO1_9 = this._pO1_9 = "";
			this.PO1_10 = this._pO1_10 = "";
			this.PO1_11 = this._pO1_11 = "";
			this.PO1_14 = this._pO1_14 = "";
			this.PO1_15 = this._pO1_15 = "";
			this.PO1_16 = this._pO1_16 = "";
			this.PO1_17 = this._pO1_17 = "";
			this.PO1_18 = this._pO1_18 = "";
			this.PO1_19 = this._pO1_19 = "";
			this.PO1_20 = this._pO1_20 = "";
			this.PO1_21 = this._pO1_21 = "";
			this.PO1_22 = this._pO1_22 = "";
			this.PO1_23 = this._pO1_23 = "";
			this.MEA_01_1 = this._mEA_01_1 = "";
			this.MEA_02_1 = this._mEA_02_1 = "";
			this.MEA_03_1 = this._mEA_03_1 = "";
			this.MEA_04_1 = this._mEA_04_1 = "";
			this.MEA_05_1 = this._mEA_05_1 = "";
			this.MEA_06_1 = this._mEA_06_1 = "";
			this.MEA_07_1 = this._mEA_07_1 = "";
			this.MEA_01_2 = this._mEA_01_2 = "";
			this.MEA_02_2 = this._mEA_02_2 = "";
			this.MEA_03_2 = this._mEA_03_2 = "";
			this.MEA_04_2 = this._mEA_04_2 = "";
			this.MEA_05_2 = this._mEA_05_2 = "";
			this.MEA_06_2 = this._mEA_06_2 = "";
			this.MEA_07_2 = this._mEA_07_2 = "";
			this.PID_01_Struc = this._pID_01_Struc = "";
			this.PID_03_Struc = this._pID_03_Struc = "";
			this.PID_04_Struc = this._pID_04_Struc = "";
			this.PID_05_Struc = this._pID_05_Struc = "";
			this.REF_01_Move = this._rEF_01_Move = "";
			this.REF_02_Move = this._rEF_02_Move = "";
			this.REF_01_Promo = this._rEF_01_Promo = "";
			this.REF_02_Promo = this._rEF_02_Promo = "";
			this.MSG_01 = this._mSG_01 = "";
			this.SAC_1 = this._sAC_1 = "";
			this.SAC_4 = this._sAC_4 = "";
			this.SAC_5 = this._sAC_5 = "";
			this.SAC_15 = this._sAC_15 = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			// Passing true marks this as the default-constructed path. The copy, reader and Merge
			// paths all pass false.
			this.AddOnInit(true);
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="ec_850detail">Instance to copy.</param>
		/// <param name="clearPrimaryKey">When true, the primary key on the new object will be set to default values.  Otherwise, primary key values will be copied from the supplied ec_850detail.</param>
		public EC_850Detail(EC_850Detail ec_850detail, bool clearPrimaryKey = true) : this() {
			// A null source leaves the defaults from this() in place, and AddOnInit(false) is not
			// called in that case.
			if (ec_850detail != null) {
				// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
				// inserts a new row. Pass false only when the copy should update the same row as
				// the source.
				if (!clearPrimaryKey) {
					this.SeqNum = this._seqNum = ec_850detail.SeqNum;
				}
				// Both property and cache are copied, so the copy starts with no pending changes,
				// even if the source itself had unsaved edits. On a later update, those edits
				// would not be recognised as changes.
				this.EC_850Header_SeqNum = this._eC_850Header_SeqNum = ec_850detail.EC_850Header_SeqNum;
				this.Inv_Num = this._inv_Num = ec_850detail.Inv_Num;
				this.Lin_Num = this._lin_Num = ec_850detail.Lin_Num;
				this.PO1_1 = this._pO1_1 = ec_850detail.PO1_1;
				this.PO1_2 = this._pO1_2 = ec_850detail.PO1_2;
				this.PO1_3 = this._pO1_3 = ec_850detail.PO1_3;
				this.PO1_4 = this._pO1_4 = ec_850detail.PO1_4;
				this.PO1_5 = this._pO1_5 = ec_850detail.PO1_5;
				this.PO1_6 = this._pO1_6 = ec_850detail.PO1_6;
				this.PO1_7 = this._pO1_7 = ec_850detail.PO1_7;
				this.PO1_8 = this._pO1_8 = ec_850detail.PO1_8;
				this.PO1_9 = this._pO1_9 = ec_850detail.PO1_9;
				this.PO1_10 = this._pO1_10 = ec_850detail.PO1_10;
				this.PO1_11 = this._pO1_11 = ec_850detail.PO1_11;
				this.PO1_14 = this._pO1_14 = ec_850detail.PO1_14;
				this.PO1_15 = this._pO1_15 = ec_850detail.PO1_15;
				this.PO1_16 = this._pO1_16 = ec_850detail.PO1_16;
				this.PO1_17 = this._pO1_17 = ec_850detail.PO1_17;
				this.PO1_18 = this._pO1_18 = ec_850detail.PO1_18;
				this.PO1_19 = this._pO1_19 = ec_850detail.PO1_19;
				this.PO1_20 = this._pO1_20 = ec_850detail.PO1_20;
				this.PO1_21 = this._pO1_21 = ec_850detail.PO1_21;
				this.PO1_22 = this._pO1_22 = ec_850detail.PO1_22;
				this.PO1_23 = this._pO1_23 = ec_850detail.PO1_23;
				this.MEA_01_1 = this._mEA_01_1 = ec_850detail.MEA_01_1;
				this.MEA_02_1 = this._mEA_02_1 = ec_850detail.MEA_02_1;
				this.MEA_03_1 = this._mEA_03_1 = ec_850detail.MEA_03_1;
				this.MEA_04_1 = this._mEA_04_1 = ec_850detail.MEA_04_1;
				this.MEA_05_1 = this._mEA_05_1 = ec_850detail.MEA_05_1;
				this.MEA_06_1 = this._mEA_06_1 = ec_850detail.MEA_06_1;
				this.MEA_07_1 = this._mEA_07_1 = ec_850detail.MEA_07_1;
				this.MEA_01_2 = this._mEA_01_2 = ec_850detail.MEA_01_2;
				this.MEA_02_2 = this._mEA_02_2 = ec_850detail.MEA_02_2;
				this.MEA_03_2 = this._mEA_03_2 = ec_850detail.MEA_03_2;
				this.MEA_04_2 = this._mEA_04_2 = ec_850detail.MEA_04_2;
				this.MEA_05_2 = this._mEA_05_2 = ec_850detail.MEA_05_2;
				this.MEA_06_2 = this._mEA_06_2 = ec_850detail.MEA_06_2;
				this.MEA_07_2 = this._mEA_07_2 = ec_850detail.MEA_07_2;
				this.PID_01_Struc = this._pID_01_Struc = ec_850detail.PID_01_Struc;
				this.PID_03_Struc = this._pID_03_Struc = ec_850detail.PID_03_Struc;
				this.PID_04_Struc = this._pID_04_Struc = ec_850detail.PID_04_Struc;
				this.PID_05_Struc = this._pID_05_Struc = ec_850detail.PID_05_Struc;
				this.REF_01_Move = this._rEF_01_Move = ec_850detail.REF_01_Move;
				this.REF_02_Move = this._rEF_02_Move = ec_850detail.REF_02_Move;
				this.REF_01_Promo = this._rEF_01_Promo = ec_850detail.REF_01_Promo;
				this.REF_02_Promo = this._rEF_02_Promo = ec_850detail.REF_02_Promo;
				this.MSG_01 = this._mSG_01 = ec_850detail.MSG_01;
				this.SAC_1 = this._sAC_1 = ec_850detail.SAC_1;
				this.SAC_4 = this._sAC_4 = ec_850detail.SAC_4;
				this.SAC_5 = this._sAC_5 = ec_850detail.SAC_5;
				this.SAC_15 = this._sAC_15 = ec_850detail.SAC_15;
				this.InsertedBy = this._insertedBy = ec_850detail.InsertedBy;
				// The audit values are copied too. With the key kept, the copy therefore carries
				// the source's LastChangedDateTime for the concurrency check in Save.
				this.InsertedDateTime = this._insertedDateTime = ec_850detail.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_850detail.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_850detail.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Initializes this class using the SqlDataReader.
		/// </summary>
		/// <param name="rs">SqlDataReader positioned on the row to read from.</param>
		internal EC_850Detail(System.Data.SqlClient.SqlDataReader rs) : this() {
			// Init fills both properties and cached fields from the current reader row. The reader
			// must already be positioned by Read().
			this.Init(rs);
			this.AddOnInit(false);
		}
		
		/// <summary>
		/// Initializes this class using the SqlDataReader.
		/// </summary>
		/// <param name="rs">SqlDataReader positioned on the row to read from.</param>
		private void Init(System.Data.SqlClient.SqlDataReader rs) {
			// Ordinals here must match the column order in BASE_QUERY exactly. Each value goes
			// into both the property and its cached field, so a freshly loaded row shows no
			// pending changes to Save. GetString is used on every text column, so those columns
			// must not be NULL in the row being read. Only the two date columns go through a
			// nullable reader.
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.EC_850Header_SeqNum = this._eC_850Header_SeqNum = rs.GetInt32(1);
			this.Inv_Num = this._inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.Lin_Num = this._lin_Num = rs.GetInt16(3);
			this.PO1_1 = this._pO1_1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.PO1_2 = this._pO1_2 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.PO1_3 = this._pO1_3 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.PO1_4 = this._pO1_4 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.PO1_5 = this._pO1_5 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.PO1_6 = this._pO1_6 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.PO1_7 = this._pO1_7 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.PO1_8 = this._pO1_8 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.PO1_9 = this._pO1_9 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.PO1_10 = this._pO1_10 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.PO1_11 = this._pO1_11 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.PO1_14 = this._pO1_14 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.PO1_15 = this._pO1_15 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.PO1_16 = this._pO1_16 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.PO1_17 = this._pO1_17 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			this.PO1_18 = this._pO1_18 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			this.PO1_19 = this._pO1_19 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			this.PO1_20 = this._pO1_20 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.PO1_21 = this._pO1_21 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			this.PO1_22 = this._pO1_22 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.PO1_23 = this._pO1_23 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.MEA_01_1 = this._mEA_01_1 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.MEA_02_1 = this._mEA_02_1 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			this.MEA_03_1 = this._mEA_03_1 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			this.MEA_04_1 = this._mEA_04_1 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			this.MEA_05_1 = this._mEA_05_1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			this.MEA_06_1 = this._mEA_06_1 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			this.MEA_07_1 = this._mEA_07_1 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			this.MEA_01_2 = this._mEA_01_2 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			this.MEA_02_2 = this._mEA_02_2 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			this.MEA_03_2 = this._mEA_03_2 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			this.MEA_04_2 = this._mEA_04_2 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			this.MEA_05_2 = this._mEA_05_2 = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			this.MEA_06_2 = this._mEA_06_2 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this.MEA_07_2 = this._mEA_07_2 = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			this.PID_01_Struc = this._pID_01_Struc = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			this.PID_03_Struc = this._pID_03_Struc = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			this.PID_04_Struc = this._pID_04_Struc = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			this.PID_05_Struc = this._pID_05_Struc = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			this.REF_01_Move = this._rEF_01_Move = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			this.REF_02_Move = this._rEF_02_Move = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			this.REF_01_Promo = this._rEF_01_Promo = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			this.REF_02_Promo = this._rEF_02_Promo = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			this.MSG_01 = this._mSG_01 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			this.SAC_1 = this._sAC_1 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			this.SAC_4 = this._sAC_4 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			this.SAC_5 = this._sAC_5 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			this.SAC_15 = this._sAC_15 = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			// The audit dates are the only nullable columns read. A NULL LastChangedDateTime is
			// kept as null so the concurrency check in Save can match it with IS NULL.
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 53);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 55);
		}
		
		/// <summary>
		/// Update this instance of EC_850Detail with all values from the supplied EC_850Detail object.  Primary key values will never be merged.
		/// </summary>
		/// <param name="ec_850detail">EC_850Detail to merge values from.</param>
		public void Merge(EC_850Detail ec_850detail) {
			// Only the properties are assigned, and the cached fields are left alone. Every merged
			// value that differs from what was loaded therefore counts as a change on the next
			// Save. SeqNum is never taken from the source, so the merge always targets this
			// instance's own row.
			if (ec_850detail != null) {
				this.EC_850Header_SeqNum = ec_850detail.EC_850Header_SeqNum;
				this.Inv_Num = ec_850detail.Inv_Num;
				this.Lin_Num = ec_850detail.Lin_Num;
				this.PO1_1 = ec_850detail.PO1_1;
				this.PO1_2 = ec_850detail.PO1_2;
				this.PO1_3 = ec_850detail.PO1_3;
				this.PO1_4 = ec_850detail.PO1_4;
				this.PO1_5 = ec_850detail.PO1_5;
				this.PO1_6 = ec_850detail.PO1_6;
				this.PO1_7 = ec_850detail.PO1_7;
				this.PO1_8 = ec_850detail.PO1_8;
				this.PO1_9 = ec_850detail.PO1_9;
				this.PO1_10 = ec_850detail.PO1_10;
				this.PO1_11 = ec_850detail.PO1_11;
				this.PO1_14 = ec_850detail.PO1_14;
				this.PO1_15 = ec_850detail.PO1_15;
				this.PO1_16 = ec_850detail.PO1_16;
				this.PO1_17 = ec_850detail.PO1_17;
				this.PO1_18 = ec_850detail.PO1_18;
				this.PO1_19 = ec_850detail.PO1_19;
				this.PO1_20 = ec_850detail.PO1_20;
				this.PO1_21 = ec_850detail.PO1_21;
				this.PO1_22 = ec_850detail.PO1_22;
				this.PO1_23 = ec_850detail.PO1_23;
				this.MEA_01_1 = ec_850detail.MEA_01_1;
				this.MEA_02_1 = ec_850detail.MEA_02_1;
				this.MEA_03_1 = ec_850detail.MEA_03_1;
				this.MEA_04_1 = ec_850detail.MEA_04_1;
				this.MEA_05_1 = ec_850detail.MEA_05_1;
				this.MEA_06_1 = ec_850detail.MEA_06_1;
				this.MEA_07_1 = ec_850detail.MEA_07_1;
				this.MEA_01_2 = ec_850detail.MEA_01_2;
				this.MEA_02_2 = ec_850detail.MEA_02_2;
				this.MEA_03_2 = ec_850detail.MEA_03_2;
				this.MEA_04_2 = ec_850detail.MEA_04_2;
				this.MEA_05_2 = ec_850detail.MEA_05_2;
				this.MEA_06_2 = ec_850detail.MEA_06_2;
				this.MEA_07_2 = ec_850detail.MEA_07_2;
				this.PID_01_Struc = ec_850detail.PID_01_Struc;
				this.PID_03_Struc = ec_850detail.PID_03_Struc;
				this.PID_04_Struc = ec_850detail.PID_04_Struc;
				this.PID_05_Struc = ec_850detail.PID_05_Struc;
				this.REF_01_Move = ec_850detail.REF_01_Move;
				this.REF_02_Move = ec_850detail.REF_02_Move;
				this.REF_01_Promo = ec_850detail.REF_01_Promo;
				this.REF_02_Promo = ec_850detail.REF_02_Promo;
				this.MSG_01 = ec_850detail.MSG_01;
				this.SAC_1 = ec_850detail.SAC_1;
				this.SAC_4 = ec_850detail.SAC_4;
				this.SAC_5 = ec_850detail.SAC_5;
				this.SAC_15 = ec_850detail.SAC_15;
				// The audit values, including LastChangedDateTime, are taken from the source. The
				// concurrency check in the next update then uses the source's timestamp rather
				// than this instance's.
				this.InsertedBy = ec_850detail.InsertedBy;
				this.InsertedDateTime = ec_850detail.InsertedDateTime;
				this.LastChangedBy = ec_850detail.LastChangedBy;
				this.LastChangedDateTime = ec_850detail.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}
		
		#region Properties
		
		/// <summary>
		/// Get/set for SeqNum.
		/// </summary>
		public int SeqNum { get; internal set; }
		
		/// <summary>
		/// Get/set for EC_850Header_SeqNum.
		/// </summary>
		public int EC_850Header_SeqNum { get; set; }
		
		/// <summary>
		/// Get/set for Inv_Num.
		/// </summary>
		public string Inv_Num { get; set; }
		
		/// <summary>
		/// Get/set for Lin_Num.
		/// </summary>
		public short Lin_Num { get; set; }
		
		/// <summary>
		/// Get/set for PO1_1.
		/// </summary>
		public string PO1_1 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_2.
		/// </summary>
		public string PO1_2 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_3.
		/// </summary>
		public string PO1_3 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_4.
		/// </summary>
		public string PO1_4 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_5.
		/// </summary>
		public string PO1_5 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_6.
		/// </summary>
		public string PO1_6 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_7.
		/// </summary>
		public string PO1_7 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_8.
		/// </summary>
		public string PO1_8 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_9.
		/// </summary>
		public string PO1_9 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_10.
		/// </summary>
		public string PO1_10 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_11.
		/// </summary>
		public string PO1_11 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_14.
		/// </summary>
		public string PO1_14 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_15.
		/// </summary>
		public string PO1_15 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_16.
		/// </summary>
		public string PO1_16 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_17.
		/// </summary>
		public string PO1_17 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_18.
		/// </summary>
		public string PO1_18 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_19.
		/// </summary>
		public string PO1_19 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_20.
		/// </summary>
		public string PO1_20 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_21.
		/// </summary>
		public string PO1_21 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_22.
		/// </summary>
		public string PO1_22 { get; set; }
		
		/// <summary>
		/// Get/set for PO1_23.
		/// </summary>
		public string PO1_23 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_01_1.
		/// </summary>
		public string MEA_01_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_02_1.
		/// </summary>
		public string MEA_02_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_03_1.
		/// </summary>
		public string MEA_03_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_04_1.
		/// </summary>
		public string MEA_04_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_05_1.
		/// </summary>
		public string MEA_05_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_06_1.
		/// </summary>
		public string MEA_06_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_07_1.
		/// </summary>
		public string MEA_07_1 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_01_2.
		/// </summary>
		public string MEA_01_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_02_2.
		/// </summary>
		public string MEA_02_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_03_2.
		/// </summary>
		public string MEA_03_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_04_2.
		/// </summary>
		public string MEA_04_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_05_2.
		/// </summary>
		public string MEA_05_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_06_2.
		/// </summary>
		public string MEA_06_2 { get; set; }
		
		/// <summary>
		/// Get/set for MEA_07_2.
		/// </summary>
		public string MEA_07_2 { get; set; }
		
		/// <summary>
		/// Get/set for PID_01_Struc.
		/// </summary>
		public string PID_01_Struc { get; set; }
		
		/// <summary>
		/// Get/set for PID_03_Struc.
		/// </summary>
		public string PID_03_Struc { get; set; }
		
		/// <summary>
		/// Get/set for PID_04_Struc.
		/// </summary>
		public string PID_04_Struc { get; set; }
		
		/// <summary>
		/// Get/set for PID_05_Struc.
		/// </summary>
		public string PID_05_Struc { get; set; }
		
		/// <summary>
		/// Get/set for REF_01_Move.
		/// </summary>
		public string REF_01_Move { get; set; }
		
		/// <summary>
		/// Get/set for REF_02_Move.
		/// </summary>
		public string REF_02_Move { get; set; }
		
		/// <summary>
		/// Get/set for REF_01_Promo.
		/// </summary>
		public string REF_01_Promo { get; set; }
		
		/// <summary>
		/// Get/set for REF_02_Promo.
		/// </summary>
		public string REF_02_Promo { get; set; }
		
		/// <summary>
		/// Get/set for MSG_01.
		/// </summary>
		public string MSG_01 { get; set; }
		
		/// <summary>
		/// Get/set for SAC_1.
		/// </summary>
		public string SAC_1 { get; set; }
		
		/// <summary>
		/// Get/set for SAC_4.
		/// </summary>
		public string SAC_4 { get; set; }
		
		/// <summary>
		/// Get/set for SAC_5.
		/// </summary>
		public string SAC_5 { get; set; }
		
		/// <summary>
		/// Get/set for SAC_15.
		/// </summary>
		public string SAC_15 { get; set; }
		
		/// <summary>
		/// Get/set for InsertedBy.
		/// </summary>
		public string InsertedBy { get; internal set; }
		
		/// <summary>
		/// Get/set for InsertedDateTime.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
		
		/// <summary>
		/// Get/set for LastChangedBy.
		/// </summary>
		public string LastChangedBy { get; internal set; }
		
		/// <summary>
		/// Get/set for LastChangedDateTime.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		
		#endregion
		
		#region Base Overrides
		
		/// <summary>
		/// Determines if this object exists as a row on the database.
		/// <returns>Returns true if this object exists in the database.  Note that if this object was constructed with values, and the Save() method has not been called, then this will return false.  Typically this method is used to determine if the Save() method will issue an INSERT or UPDATE statement.</returns>
		/// </summary>
		public override bool ExistsInDatabase {
			get {
				// SeqNum is 0 only for instances that were never saved, were copied with the key
				// cleared, or were deleted. The database identity assigned on insert is used as
				// the marker that a row exists.
				return this.SeqNum != 0;
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether or not the Save() method will cause an INSERT statement.  If this method returns false, then an UPDATE statement will be issued if the Save() method is called.
		/// <returns>Returns true if the Save() method will issue an INSERT statement.</returns>
		/// </summary>
		public override bool IsInsert
		{
			get {
				// An instance is either an insert or an update, never both. This is simply the
				// inverse of ExistsInDatabase.
				return !this.ExistsInDatabase;
			}
		}
		
		/// <summary>
		/// Provides a friendly identity for this record.  The return value is suitable for displaying in user messages like "Warning!  No record could be found for 'DefaultFriendlyIdentity'".
		/// <returns>A friendly identity for this record.</returns>
		/// </summary>
		public override string DefaultFriendlyIdentity { 
			get { 
				// The key is shown as its number. An unsaved instance shows "0".
				return this.SeqNum.ToString();
			}
		}
		
		/// <summary>
		/// Provides a friendly/logical name for the type of object this instance represents.  The return value is suitable for displaying in user messages like "Warning!  No 'DefaultFriendlyName' could be found".
		/// </summary>
		public override string DefaultFriendlyName { 
			get { 
				// The table name doubles as the display name.
				return TABLE;
			}
		}
		
		/// <summary>
		/// Create or update the row in the database.  If the instance was constructed using the default constructor, or ExistsInDatabase returns false, then a new row will be created.  Otherwise the existing row will be updated to reflect values in this instance.
		/// </summary>
		/// <param name="skipValidation">If true, then data validation will be skipped before the save operation.  This could be useful when updating values in a table that do not conform to the format of the table.</param>
		public override OperationResponseList Save(bool skipValidation = false) {
			OperationResponseList operationResponse = null;
			IDataValidator validator = null;
			
			try {
				
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					// The choice between INSERT and UPDATE rests only on SeqNum being non-zero. It
					// does not check whether a matching row actually exists.
					if (this.ExistsInDatabase) {
						operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation in both branches. Anything it changes on
						// this instance is therefore both validated and written.
						this.PreSave(operationResponse, skipValidation);
						// When skipValidation is true, nothing in this method checks values
						// against the *_SIZE limits before the parameters are built.
						if (!skipValidation) {
							validator = this.GetDataValidator();
							operationResponse.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResponse.IsError) {
							bool isFirstColumn    = true;
							bool hasColumnChanges = false;
							
							// Only columns whose property differs from its cached field are
							// written. Cached fields are set at construction, load and Refresh, so
							// an untouched column is never sent. A column set back to its original
							// value is not sent either. SeqNum and the four audit columns are
							// never part of the SET list.
							cmd.CommandText = "UPDATE [dbo].[EC_850Detail] SET ";
							if (this.EC_850Header_SeqNum != this._eC_850Header_SeqNum) {
								// isFirstColumn decides whether a comma goes before the
								// assignment. Every branch must clear it once it has appended, or
								// the next column is joined without a separator.
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[EC_850Header_SeqNum]=@EC_850Header_SeqNum";
								SqlHelper.AddWithValue(cmd, "@EC_850Header_SeqNum", this.EC_850Header_SeqNum);
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.Inv_Num != this._inv_Num) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[Inv_Num]=@Inv_Num";
								SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EC_850Detail.EvalSqlString(false, true, this.Inv_Num));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.Lin_Num != this._lin_Num) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[Lin_Num]=@Lin_Num";
								SqlHelper.AddWithValue(cmd, "@Lin_Num", this.Lin_Num);
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_1 != this._pO1_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_1]=@PO1_1";
								SqlHelper.AddWithValue(cmd, "@PO1_1", System.Data.SqlDbType.VarChar, PO1_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_2 != this._pO1_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_2]=@PO1_2";
								SqlHelper.AddWithValue(cmd, "@PO1_2", System.Data.SqlDbType.VarChar, PO1_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_3 != this._pO1_3) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_3]=@PO1_3";
								SqlHelper.AddWithValue(cmd, "@PO1_3", System.Data.SqlDbType.VarChar, PO1_3_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_3));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_4 != this._pO1_4) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_4]=@PO1_4";
								SqlHelper.AddWithValue(cmd, "@PO1_4", System.Data.SqlDbType.VarChar, PO1_4_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_4));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_5 != this._pO1_5) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_5]=@PO1_5";
								SqlHelper.AddWithValue(cmd, "@PO1_5", System.Data.SqlDbType.VarChar, PO1_5_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_5));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_6 != this._pO1_6) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_6]=@PO1_6";
								SqlHelper.AddWithValue(cmd, "@PO1_6", System.Data.SqlDbType.VarChar, PO1_6_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_6));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_7 != this._pO1_7) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_7]=@PO1_7";
								SqlHelper.AddWithValue(cmd, "@PO1_7", System.Data.SqlDbType.VarChar, PO1_7_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_7));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_8 != this._pO1_8) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_8]=@PO1_8";
								SqlHelper.AddWithValue(cmd, "@PO1_8", System.Data.SqlDbType.VarChar, PO1_8_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_8));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_9 != this._pO1_9) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_9]=@PO1_9";
								SqlHelper.AddWithValue(cmd, "@PO1_9", System.Data.SqlDbType.VarChar, PO1_9_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_9));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_10 != this._pO1_10) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_10]=@PO1_10";
								SqlHelper.AddWithValue(cmd, "@PO1_10", System.Data.SqlDbType.VarChar, PO1_10_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_10));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_11 != this._pO1_11) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_11]=@PO1_11";
								SqlHelper.AddWithValue(cmd, "@PO1_11", System.Data.SqlDbType.VarChar, PO1_11_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_11));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_14 != this._pO1_14) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_14]=@PO1_14";
								SqlHelper.AddWithValue(cmd, "@PO1_14", System.Data.SqlDbType.VarChar, PO1_14_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_14));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_15 != this._pO1_15) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_15]=@PO1_15";
								SqlHelper.AddWithValue(cmd, "@PO1_15", System.Data.SqlDbType.VarChar, PO1_15_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_15));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_16 != this._pO1_16) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_16]=@PO1_16";
								SqlHelper.AddWithValue(cmd, "@PO1_16", System.Data.SqlDbType.VarChar, PO1_16_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_16));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_17 != this._pO1_17) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_17]=@PO1_17";
								SqlHelper.AddWithValue(cmd, "@PO1_17", System.Data.SqlDbType.VarChar, PO1_17_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_17));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_18 != this._pO1_18) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_18]=@PO1_18";
								SqlHelper.AddWithValue(cmd, "@PO1_18", System.Data.SqlDbType.VarChar, PO1_18_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_18));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_19 != this._pO1_19) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_19]=@PO1_19";
								SqlHelper.AddWithValue(cmd, "@PO1_19", System.Data.SqlDbType.VarChar, PO1_19_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_19));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_20 != this._pO1_20) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_20]=@PO1_20";
								SqlHelper.AddWithValue(cmd, "@PO1_20", System.Data.SqlDbType.VarChar, PO1_20_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_20));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_21 != this._pO1_21) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_21]=@PO1_21";
								SqlHelper.AddWithValue(cmd, "@PO1_21", System.Data.SqlDbType.VarChar, PO1_21_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_21));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_22 != this._pO1_22) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_22]=@PO1_22";
								SqlHelper.AddWithValue(cmd, "@PO1_22", System.Data.SqlDbType.VarChar, PO1_22_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_22));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PO1_23 != this._pO1_23) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PO1_23]=@PO1_23";
								SqlHelper.AddWithValue(cmd, "@PO1_23", System.Data.SqlDbType.VarChar, PO1_23_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_23));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_01_1 != this._mEA_01_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_01_1]=@MEA_01_1";
								SqlHelper.AddWithValue(cmd, "@MEA_01_1", System.Data.SqlDbType.VarChar, MEA_01_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_01_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_02_1 != this._mEA_02_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_02_1]=@MEA_02_1";
								SqlHelper.AddWithValue(cmd, "@MEA_02_1", System.Data.SqlDbType.VarChar, MEA_02_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_02_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_03_1 != this._mEA_03_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_03_1]=@MEA_03_1";
								SqlHelper.AddWithValue(cmd, "@MEA_03_1", System.Data.SqlDbType.VarChar, MEA_03_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_03_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_04_1 != this._mEA_04_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_04_1]=@MEA_04_1";
								SqlHelper.AddWithValue(cmd, "@MEA_04_1", System.Data.SqlDbType.VarChar, MEA_04_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_04_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_05_1 != this._mEA_05_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_05_1]=@MEA_05_1";
								SqlHelper.AddWithValue(cmd, "@MEA_05_1", System.Data.SqlDbType.VarChar, MEA_05_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_05_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_06_1 != this._mEA_06_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_06_1]=@MEA_06_1";
								SqlHelper.AddWithValue(cmd, "@MEA_06_1", System.Data.SqlDbType.VarChar, MEA_06_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_06_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_07_1 != this._mEA_07_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_07_1]=@MEA_07_1";
								SqlHelper.AddWithValue(cmd, "@MEA_07_1", System.Data.SqlDbType.VarChar, MEA_07_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_07_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_01_2 != this._mEA_01_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_01_2]=@MEA_01_2";
								SqlHelper.AddWithValue(cmd, "@MEA_01_2", System.Data.SqlDbType.VarChar, MEA_01_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_01_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_02_2 != this._mEA_02_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_02_2]=@MEA_02_2";
								SqlHelper.AddWithValue(cmd, "@MEA_02_2", System.Data.SqlDbType.VarChar, MEA_02_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_02_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_03_2 != this._mEA_03_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_03_2]=@MEA_03_2";
								SqlHelper.AddWithValue(cmd, "@MEA_03_2", System.Data.SqlDbType.VarChar, MEA_03_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_03_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_04_2 != this._mEA_04_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_04_2]=@MEA_04_2";
								SqlHelper.AddWithValue(cmd, "@MEA_04_2", System.Data.SqlDbType.VarChar, MEA_04_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_04_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_05_2 != this._mEA_05_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_05_2]=@MEA_05_2";
								SqlHelper.AddWithValue(cmd, "@MEA_05_2", System.Data.SqlDbType.VarChar, MEA_05_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_05_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_06_2 != this._mEA_06_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_06_2]=@MEA_06_2";
								SqlHelper.AddWithValue(cmd, "@MEA_06_2", System.Data.SqlDbType.VarChar, MEA_06_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_06_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MEA_07_2 != this._mEA_07_2) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MEA_07_2]=@MEA_07_2";
								SqlHelper.AddWithValue(cmd, "@MEA_07_2", System.Data.SqlDbType.VarChar, MEA_07_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_07_2));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PID_01_Struc != this._pID_01_Struc) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PID_01_Struc]=@PID_01_Struc";
								SqlHelper.AddWithValue(cmd, "@PID_01_Struc", System.Data.SqlDbType.VarChar, PID_01_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_01_Struc));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PID_03_Struc != this._pID_03_Struc) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PID_03_Struc]=@PID_03_Struc";
								SqlHelper.AddWithValue(cmd, "@PID_03_Struc", System.Data.SqlDbType.VarChar, PID_03_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_03_Struc));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PID_04_Struc != this._pID_04_Struc) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PID_04_Struc]=@PID_04_Struc";
								SqlHelper.AddWithValue(cmd, "@PID_04_Struc", System.Data.SqlDbType.VarChar, PID_04_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_04_Struc));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.PID_05_Struc != this._pID_05_Struc) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[PID_05_Struc]=@PID_05_Struc";
								SqlHelper.AddWithValue(cmd, "@PID_05_Struc", System.Data.SqlDbType.VarChar, PID_05_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_05_Struc));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.REF_01_Move != this._rEF_01_Move) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[REF_01_Move]=@REF_01_Move";
								SqlHelper.AddWithValue(cmd, "@REF_01_Move", System.Data.SqlDbType.VarChar, REF_01_MOVE_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_01_Move));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.REF_02_Move != this._rEF_02_Move) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[REF_02_Move]=@REF_02_Move";
								SqlHelper.AddWithValue(cmd, "@REF_02_Move", System.Data.SqlDbType.VarChar, REF_02_MOVE_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_02_Move));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.REF_01_Promo != this._rEF_01_Promo) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[REF_01_Promo]=@REF_01_Promo";
								SqlHelper.AddWithValue(cmd, "@REF_01_Promo", System.Data.SqlDbType.VarChar, REF_01_PROMO_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_01_Promo));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.REF_02_Promo != this._rEF_02_Promo) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[REF_02_Promo]=@REF_02_Promo";
								SqlHelper.AddWithValue(cmd, "@REF_02_Promo", System.Data.SqlDbType.VarChar, REF_02_PROMO_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_02_Promo));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.MSG_01 != this._mSG_01) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[MSG_01]=@MSG_01";
								SqlHelper.AddWithValue(cmd, "@MSG_01", System.Data.SqlDbType.VarChar, MSG_01_SIZE, EC_850Detail.EvalSqlString(false, true, this.MSG_01));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.SAC_1 != this._sAC_1) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[SAC_1]=@SAC_1";
								SqlHelper.AddWithValue(cmd, "@SAC_1", System.Data.SqlDbType.VarChar, SAC_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_1));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.SAC_4 != this._sAC_4) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[SAC_4]=@SAC_4";
								SqlHelper.AddWithValue(cmd, "@SAC_4", System.Data.SqlDbType.VarChar, SAC_4_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_4));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.SAC_5 != this._sAC_5) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[SAC_5]=@SAC_5";
								SqlHelper.AddWithValue(cmd, "@SAC_5", System.Data.SqlDbType.VarChar, SAC_5_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_5));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							if (this.SAC_15 != this._sAC_15) {
								cmd.CommandText += ((!isFirstColumn) ? ",":"") + "[SAC_15]=@SAC_15";
								SqlHelper.AddWithValue(cmd, "@SAC_15", System.Data.SqlDbType.VarChar, SAC_15_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_15));
								hasColumnChanges = true;
								isFirstColumn = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// This is the optimistic concurrency check. The update only matches if
							// the row's LastChangedDateTime still equals the value loaded into
							// this instance. If another writer changed the row since this instance
							// was loaded or refreshed, no row matches and the update affects zero
							// rows. A plain "= @param" never matches a NULL, so a row that has
							// never been changed needs the IS NULL form instead.
							if (this.LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// When no tracked column differs from its cached value, no statement
							// is sent at all. PostSave still runs below. The half-built command
							// text, ending in " SET  WHERE ...", is discarded with the command.
							if (hasColumnChanges) {
								// The 1 passed here goes with the fact that the WHERE clause
								// targets a single primary key.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponse.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError) {
									// Refresh reloads every column and resets the cached fields.
									// Later saves then compare against what the database now
									// holds. This also picks up LastChangedBy and
									// LastChangedDateTime, so the next concurrency check uses the
									// new timestamp. If Refresh were skipped, a second Save would
									// send the same columns again and fail the timestamp match.
									this.Refresh();
								}
							}
							this.PostSave(operationResponse, skipValidation);
						}
					} else {
						operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(operationResponse, skipValidation);
						if (!skipValidation) {
							validator = this.GetDataValidator();
							operationResponse.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResponse.IsError) {
							// The audit columns and SeqNum are left out, so the database supplies
							// them. The Refresh after the insert is what brings the audit values
							// back into this instance. The column list and the parameter list must
							// stay in the same order and count, at 51 each.
							cmd.CommandText = "INSERT INTO [dbo].[EC_850Detail] ([EC_850Header_SeqNum],[Inv_Num],[Lin_Num],[PO1_1],[PO1_2],[PO1_3],[PO1_4],[PO1_5],[PO1_6],[PO1_7],[PO1_8],[PO1_9],[PO1_10],[PO1_11],[PO1_14],[PO1_15],[PO1_16],[PO1_17],[PO1_18],[PO1_19],[PO1_20],[PO1_21],[PO1_22],[PO1_23],[MEA_01_1],[MEA_02_1],[MEA_03_1],[MEA_04_1],[MEA_05_1],[MEA_06_1],[MEA_07_1],[MEA_01_2],[MEA_02_2],[MEA_03_2],[MEA_04_2],[MEA_05_2],[MEA_06_2],[MEA_07_2],[PID_01_Struc],[PID_03_Struc],[PID_04_Struc],[PID_05_Struc],[REF_01_Move],[REF_02_Move],[REF_01_Promo],[REF_02_Promo],[MSG_01],[SAC_1],[SAC_4],[SAC_5],[SAC_15]) VALUES (@EC_850Header_SeqNum,@Inv_Num,@Lin_Num,@PO1_1,@PO1_2,@PO1_3,@PO1_4,@PO1_5,@PO1_6,@PO1_7,@PO1_8,@PO1_9,@PO1_10,@PO1_11,@PO1_14,@PO1_15,@PO1_16,@PO1_17,@PO1_18,@PO1_19,@PO1_20,@PO1_21,@PO1_22,@PO1_23,@MEA_01_1,@MEA_02_1,@MEA_03_1,@MEA_04_1,@MEA_05_1,@MEA_06_1,@MEA_07_1,@MEA_01_2,@MEA_02_2,@MEA_03_2,@MEA_04_2,@MEA_05_2,@MEA_06_2,@MEA_07_2,@PID_01_Struc,@PID_03_Struc,@PID_04_Struc,@PID_05_Struc,@REF_01_Move,@REF_02_Move,@REF_01_Promo,@REF_02_Promo,@MSG_01,@SAC_1,@SAC_4,@SAC_5,@SAC_15)";
							SqlHelper.AddWithValue(cmd, "@EC_850Header_SeqNum", this.EC_850Header_SeqNum);
							SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EC_850Detail.EvalSqlString(false, true, this.Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Lin_Num", this.Lin_Num);
							SqlHelper.AddWithValue(cmd, "@PO1_1", System.Data.SqlDbType.VarChar, PO1_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_1));
							SqlHelper.AddWithValue(cmd, "@PO1_2", System.Data.SqlDbType.VarChar, PO1_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_2));
							SqlHelper.AddWithValue(cmd, "@PO1_3", System.Data.SqlDbType.VarChar, PO1_3_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_3));
							SqlHelper.AddWithValue(cmd, "@PO1_4", System.Data.SqlDbType.VarChar, PO1_4_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_4));
							SqlHelper.AddWithValue(cmd, "@PO1_5", System.Data.SqlDbType.VarChar, PO1_5_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_5));
							SqlHelper.AddWithValue(cmd, "@PO1_6", System.Data.SqlDbType.VarChar, PO1_6_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_6));
							SqlHelper.AddWithValue(cmd, "@PO1_7", System.Data.SqlDbType.VarChar, PO1_7_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_7));
							SqlHelper.AddWithValue(cmd, "@PO1_8", System.Data.SqlDbType.VarChar, PO1_8_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_8));
							SqlHelper.AddWithValue(cmd, "@PO1_9", System.Data.SqlDbType.VarChar, PO1_9_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_9));
							SqlHelper.AddWithValue(cmd, "@PO1_10", System.Data.SqlDbType.VarChar, PO1_10_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_10));
							SqlHelper.AddWithValue(cmd, "@PO1_11", System.Data.SqlDbType.VarChar, PO1_11_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_11));
							SqlHelper.AddWithValue(cmd, "@PO1_14", System.Data.SqlDbType.VarChar, PO1_14_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_14));
							SqlHelper.AddWithValue(cmd, "@PO1_15", System.Data.SqlDbType.VarChar, PO1_15_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_15));
							SqlHelper.AddWithValue(cmd, "@PO1_16", System.Data.SqlDbType.VarChar, PO1_16_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_16));
							SqlHelper.AddWithValue(cmd, "@PO1_17", System.Data.SqlDbType.VarChar, PO1_17_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_17));
							SqlHelper.AddWithValue(cmd, "@PO1_18", System.Data.SqlDbType.VarChar, PO1_18_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_18));
							SqlHelper.AddWithValue(cmd, "@PO1_19", System.Data.SqlDbType.VarChar, PO1_19_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_19));
							SqlHelper.AddWithValue(cmd, "@PO1_20", System.Data.SqlDbType.VarChar, PO1_20_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_20));
							SqlHelper.AddWithValue(cmd, "@PO1_21", System.Data.SqlDbType.VarChar, PO1_21_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_21));
							SqlHelper.AddWithValue(cmd, "@PO1_22", System.Data.SqlDbType.VarChar, PO1_22_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_22));
							SqlHelper.AddWithValue(cmd, "@PO1_23", System.Data.SqlDbType.VarChar, PO1_23_SIZE, EC_850Detail.EvalSqlString(false, true, this.PO1_23));
							SqlHelper.AddWithValue(cmd, "@MEA_01_1", System.Data.SqlDbType.VarChar, MEA_01_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_01_1));
							SqlHelper.AddWithValue(cmd, "@MEA_02_1", System.Data.SqlDbType.VarChar, MEA_02_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_02_1));
							SqlHelper.AddWithValue(cmd, "@MEA_03_1", System.Data.SqlDbType.VarChar, MEA_03_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_03_1));
							SqlHelper.AddWithValue(cmd, "@MEA_04_1", System.Data.SqlDbType.VarChar, MEA_04_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_04_1));
							SqlHelper.AddWithValue(cmd, "@MEA_05_1", System.Data.SqlDbType.VarChar, MEA_05_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_05_1));
							SqlHelper.AddWithValue(cmd, "@MEA_06_1", System.Data.SqlDbType.VarChar, MEA_06_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_06_1));
							SqlHelper.AddWithValue(cmd, "@MEA_07_1", System.Data.SqlDbType.VarChar, MEA_07_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_07_1));
							SqlHelper.AddWithValue(cmd, "@MEA_01_2", System.Data.SqlDbType.VarChar, MEA_01_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_01_2));
							SqlHelper.AddWithValue(cmd, "@MEA_02_2", System.Data.SqlDbType.VarChar, MEA_02_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_02_2));
							SqlHelper.AddWithValue(cmd, "@MEA_03_2", System.Data.SqlDbType.VarChar, MEA_03_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_03_2));
							SqlHelper.AddWithValue(cmd, "@MEA_04_2", System.Data.SqlDbType.VarChar, MEA_04_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_04_2));
							SqlHelper.AddWithValue(cmd, "@MEA_05_2", System.Data.SqlDbType.VarChar, MEA_05_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_05_2));
							SqlHelper.AddWithValue(cmd, "@MEA_06_2", System.Data.SqlDbType.VarChar, MEA_06_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_06_2));
							SqlHelper.AddWithValue(cmd, "@MEA_07_2", System.Data.SqlDbType.VarChar, MEA_07_2_SIZE, EC_850Detail.EvalSqlString(false, true, this.MEA_07_2));
							SqlHelper.AddWithValue(cmd, "@PID_01_Struc", System.Data.SqlDbType.VarChar, PID_01_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_01_Struc));
							SqlHelper.AddWithValue(cmd, "@PID_03_Struc", System.Data.SqlDbType.VarChar, PID_03_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_03_Struc));
							SqlHelper.AddWithValue(cmd, "@PID_04_Struc", System.Data.SqlDbType.VarChar, PID_04_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_04_Struc));
							SqlHelper.AddWithValue(cmd, "@PID_05_Struc", System.Data.SqlDbType.VarChar, PID_05_STRUC_SIZE, EC_850Detail.EvalSqlString(false, true, this.PID_05_Struc));
							SqlHelper.AddWithValue(cmd, "@REF_01_Move", System.Data.SqlDbType.VarChar, REF_01_MOVE_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_01_Move));
							SqlHelper.AddWithValue(cmd, "@REF_02_Move", System.Data.SqlDbType.VarChar, REF_02_MOVE_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_02_Move));
							SqlHelper.AddWithValue(cmd, "@REF_01_Promo", System.Data.SqlDbType.VarChar, REF_01_PROMO_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_01_Promo));
							SqlHelper.AddWithValue(cmd, "@REF_02_Promo", System.Data.SqlDbType.VarChar, REF_02_PROMO_SIZE, EC_850Detail.EvalSqlString(false, true, this.REF_02_Promo));
							SqlHelper.AddWithValue(cmd, "@MSG_01", System.Data.SqlDbType.VarChar, MSG_01_SIZE, EC_850Detail.EvalSqlString(false, true, this.MSG_01));
							SqlHelper.AddWithValue(cmd, "@SAC_1", System.Data.SqlDbType.VarChar, SAC_1_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_1));
							SqlHelper.AddWithValue(cmd, "@SAC_4", System.Data.SqlDbType.VarChar, SAC_4_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_4));
							SqlHelper.AddWithValue(cmd, "@SAC_5", System.Data.SqlDbType.VarChar, SAC_5_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_5));
							SqlHelper.AddWithValue(cmd, "@SAC_15", System.Data.SqlDbType.VarChar, SAC_15_SIZE, EC_850Detail.EvalSqlString(false, true, this.SAC_15));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponse.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError) {
								// The identity returned by the insert becomes the primary key.
								// From then on ExistsInDatabase is true, and the next Save issues
								// an UPDATE for this row. Refresh needs SeqNum set first, because
								// it selects by SeqNum.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}
							this.PostSave(operationResponse, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				if (operationResponse == null) {
					operationResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponse.AddResult("Save", e);
			}
			return operationResponse;
		}
		
		/// <summary>
		/// Refresh the properties of this instance with fresh values from the database.
		/// </summary>
		public override bool Refresh() {
			bool success = false;
			try {
				
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					// Reloads the row by the current SeqNum. If no row matches, for example after
					// a delete elsewhere or when SeqNum is 0, the instance keeps its current
					// values and the method returns false. Any exception is logged and also
					// returns false.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						
						if (rs.Read()) {
							// Init overwrites the cached fields as well as the properties. Any
							// unsaved edits on this instance are lost, and they no longer count as
							// pending changes.
							this.Init(rs);
							success = true;
						}
						
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				success = false;
			}
			return success;
		}
		
		/// <summary>
		/// Retrieve the EC_850Detail object with the specified primary key.
		/// </summary>
		public static EC_850Detail Get(int SeqNum) {
			// Returns null both when no row has this key and when the query throws, and the
			// exception is only logged.
			EC_850Detail ec_850detail = null;
			try {
				
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						
						if (rs.Read()) {
							ec_850detail = new EC_850Detail(rs);
						}
						
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ec_850detail = null;
			}
			return ec_850detail;
		}
		
		/// <summary>
		/// Retrieve the EC_850Detail objects with the specified primary key values.
		/// </summary>
		public static List<EC_850Detail> Get(List<int> SeqNum) {
			List<EC_850Detail> ec_850detailList = new List<EC_850Detail>();
			try {
				
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// An IN clause is built over the supplied keys. Rows come back in database
					// order, not in the order of the list, and keys with no row are simply absent.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						
						while (rs.Read()) {
							ec_850detailList.Add(new EC_850Detail(rs));
						}
						
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				// On any exception, the result is an empty list, the same as when no keys match.
				// Any rows read before the failure are dropped.
				ec_850detailList = new List<EC_850Detail>();
			}
			return ec_850detailList;
		}
		
		/// <summary>
		/// Revert all values in this instance back to values as they were when the object was constructed, or the values were last pulled from the database.
		/// </summary>
		public void ResetFromCached() {
			// Only properties are overwritten from the cached fields, so after this call Save sees
			// no pending changes. SeqNum is restored too, which also restores the insert-or-update
			// decision.
			this.SeqNum = this._seqNum;
			this.EC_850Header_SeqNum = this._eC_850Header_SeqNum;
			this.Inv_Num = this._inv_Num;
			this.Lin_Num = this._lin_Num;
			this.PO1_1 = this._pO1_1;
			this.PO1_2 = this._pO1_2;
			this.PO1_3 = this._pO1_3;
			this.PO1_4 = this._pO1_4;
			this.PO1_5 = this._pO1_5;
			this.PO1_6 = this._pO1_6;
			this.PO1_7 = this._pO1_7;
			this.PO1_8 = this._pO1_8;
			this.PO1_9 = this._pO1_9;
			this.PO1_10 = this._pO1_10;
			this.PO1_11 = this._pO1_11;
			this.PO1_14 = this._pO1_14;
			this.PO1_15 = this._pO1_15;
			this.PO1_16 = this._pO1_16;
			this.PO1_17 = this._pO1_17;
			this.PO1_18 = this._pO1_18;
			this.PO1_19 = this._pO1_19;
			this.PO1_20 = this._pO1_20;
			this.PO1_21 = this._pO1_21;
			this.PO1_22 = this._pO1_22;
			this.PO1_23 = this._pO1_23;
			this.MEA_01_1 = this._mEA_01_1;
			this.MEA_02_1 = this._mEA_02_1;
			this.MEA_03_1 = this._mEA_03_1;
			this.MEA_04_1 = this._mEA_04_1;
			this.MEA_05_1 = this._mEA_05_1;
			this.MEA_06_1 = this._mEA_06_1;
			this.MEA_07_1 = this._mEA_07_1;
			this.MEA_01_2 = this._mEA_01_2;
			this.MEA_02_2 = this._mEA_02_2;
			this.MEA_03_2 = this._mEA_03_2;
			this.MEA_04_2 = this._mEA_04_2;
			this.MEA_05_2 = this._mEA_05_2;
			this.MEA_06_2 = this._mEA_06_2;
			this.MEA_07_2 = this._mEA_07_2;
			this.PID_01_Struc = this._pID_01_Struc;
			this.PID_03_Struc = this._pID_03_Struc;
			this.PID_04_Struc = this._pID_04_Struc;
			this.PID_05_Struc = this._pID_05_Struc;
			this.REF_01_Move = this._rEF_01_Move;
			this.REF_02_Move = this._rEF_02_Move;
			this.REF_01_Promo = this._rEF_01_Promo;
			this.REF_02_Promo = this._rEF_02_Promo;
			this.MSG_01 = this._mSG_01;
			this.SAC_1 = this._sAC_1;
			this.SAC_4 = this._sAC_4;
			this.SAC_5 = this._sAC_5;
			this.SAC_15 = this._sAC_15;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}
		
		/// <summary>
		/// Removes the record from the database.
		/// <returns>Returns the results of the validation and the delete operation.</returns>
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false) {
			OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			
			try {
				
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					// Validation runs before the statement is built. A failed validation leaves
					// the row and this instance untouched.
					if (!skipValidation) {
						validator = this.GetDataValidator();
						operationResponse.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponse.IsError) {
						// The delete matches on SeqNum alone. Unlike the update, it has no
						// LastChangedDateTime check.
						cmd.CommandText = "DELETE FROM [dbo].[EC_850Detail] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponse.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete statement reported an error.
						// The key is cleared only on success.
						this.PostDelete(operationResponse);
						if (!sqlResponse.IsError) {
							// After a successful delete, SeqNum goes back to 0 and the audit
							// fields are cleared in both property and cache. ExistsInDatabase
							// becomes false, so a later Save inserts this instance as a new row
							// with its current non-key values.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				operationResponse.AddResult("Delete", e);
			}
			return operationResponse;
		}
		
		/// <summary>
		/// Provides the name of the table this record belongs to.
		/// </summary>
		public override string ToString() {
			// This returns the table name, not the row's values or key.
			return "EC_850Detail";
		}
		
		/// <summary>
		/// Determines if this instance has equal primary key values to the supplied instance.
		/// </summary>
		public override bool Equals(object obj) {
			// Equality compares only SeqNum. Any two unsaved instances, both with SeqNum 0,
			// compare equal regardless of their other values. A saved instance stops being equal
			// to its earlier unsaved self once the insert assigns its key.
			return ((obj is EC_850Detail) && (((EC_850Detail)obj).SeqNum == this.SeqNum));
		}
		
		/// <summary>
		/// Provides a hashed value for this object.  The hashed value is calculated based on the primary key values.
		/// </summary>
		public override int GetHashCode() {
			// The hash follows SeqNum, the same basis as Equals. An instance's hash changes when
			// an insert assigns its key or a delete clears it, so it should not be stored in a
			// hash-based collection across Save or Delete.
			return this.SeqNum.GetHashCode();
		}
		#endregion
		
		#region Support SqlClause

		/// <summary>
		/// Every read path indexes columns by ordinal, so this column order is a contract. Init
		/// reads position 0 as SeqNum through position 55 as LastChangedDateTime. Adding, removing
		/// or reordering a column here without changing Init in step shifts every later field. The
		/// trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) means reads can
		/// return rows from transactions that have not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_850Detail].[SeqNum],[EC_850Detail].[EC_850Header_SeqNum],[EC_850Detail].[Inv_Num],[EC_850Detail].[Lin_Num],[EC_850Detail].[PO1_1],[EC_850Detail].[PO1_2],[EC_850Detail].[PO1_3],[EC_850Detail].[PO1_4],[EC_850Detail].[PO1_5],[EC_850Detail].[PO1_6],[EC_850Detail].[PO1_7],[EC_850Detail].[PO1_8],[EC_850Detail].[PO1_9],[EC_850Detail].[PO1_10],[EC_850Detail].[PO1_11],[EC_850Detail].[PO1_14],[EC_850Detail].[PO1_15],[EC_850Detail].[PO1_16],[EC_850Detail].[PO1_17],[EC_850Detail].[PO1_18],[EC_850Detail].[PO1_19],[EC_850Detail].[PO1_20],[EC_850Detail].[PO1_21],[EC_850Detail].[PO1_22],[EC_850Detail].[PO1_23],[EC_850Detail].[MEA_01_1],[EC_850Detail].[MEA_02_1],[EC_850Detail].[MEA_03_1],[EC_850Detail].[MEA_04_1],[EC_850Detail].[MEA_05_1],[EC_850Detail].[MEA_06_1],[EC_850Detail].[MEA_07_1],[EC_850Detail].[MEA_01_2],[EC_850Detail].[MEA_02_2],[EC_850Detail].[MEA_03_2],[EC_850Detail].[MEA_04_2],[EC_850Detail].[MEA_05_2],[EC_850Detail].[MEA_06_2],[EC_850Detail].[MEA_07_2],[EC_850Detail].[PID_01_Struc],[EC_850Detail].[PID_03_Struc],[EC_850Detail].[PID_04_Struc],[EC_850Detail].[PID_05_Struc],[EC_850Detail].[REF_01_Move],[EC_850Detail].[REF_02_Move],[EC_850Detail].[REF_01_Promo],[EC_850Detail].[REF_02_Promo],[EC_850Detail].[MSG_01],[EC_850Detail].[SAC_1],[EC_850Detail].[SAC_4],[EC_850Detail].[SAC_5],[EC_850Detail].[SAC_15],[EC_850Detail].[InsertedBy],[EC_850Detail].[InsertedDateTime],[EC_850Detail].[LastChangedBy],[EC_850Detail].[LastChangedDateTime] FROM [dbo].[EC_850Detail] WITH(NOLOCK) ";

		#endregion
	}
}
