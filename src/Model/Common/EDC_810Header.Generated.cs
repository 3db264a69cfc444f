using Common = Zenlavo.Model.Common;
using Utility = Zenlavo.Utility;

using System;
using System.Web;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Newtonsoft.Json;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
	//============================================================
	//	Class		:		EDC_810Header
	//	Description :		Data access layer for the EDC_810Header table.
	//
	//	HISTORY		:
	//	Date		Comments
	//	Oct 25 2013	Generated
	//	Oct 25 2013	Validated vs MS SQL
	//	Sep 29 2015	Added InsertedBy LastChangedBy
	//============================================================

	///	<summary>	
	///	<para>Data access layer for the EDC_810Header Table.</para>
	///	</summary>
#if !TESTING
	[AgentOwner(AgentRoles.ALL)]
#endif
	public class EDC_810Header : AbstractModel
	{
		#pragma warning disable 0109
		private new static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Common.EDC_810Header).FullName);
		#pragma warning restore 0109
			
		public static readonly string TABLE = "EDC_810Header";


		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_SenderID_Qualifier = "SenderID_Qualifier";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_ReceiverID_Qualifier = "ReceiverID_Qualifier";
		public static readonly string CN_ReceiverID = "ReceiverID";
		public static readonly string CN_InterChangeControlNum = "InterChangeControlNum";
		public static readonly string CN_GroupControlNum = "GroupControlNum";
		public static readonly string CN_TransactionSetControlNum = "TransactionSetControlNum";
		public static readonly string CN_BIG_1 = "BIG_1";
		public static readonly string CN_BIG_2 = "BIG_2";
		public static readonly string CN_BIG_3 = "BIG_3";
		public static readonly string CN_BIG_4 = "BIG_4";
		public static readonly string CN_BIG_7 = "BIG_7";
		public static readonly string CN_CUR_1 = "CUR_1";
		public static readonly string CN_CUR_2 = "CUR_2";
		public static readonly string CN_REF_1_ManNum = "REF_1_ManNum";
		public static readonly string CN_REF_2_ManNum = "REF_2_ManNum";
		public static readonly string CN_REF_1_BOL = "REF_1_BOL";
		public static readonly string CN_REF_2_BOL = "REF_2_BOL";
		public static readonly string CN_REF_1_DelOrder = "REF_1_DelOrder";
		public static readonly string CN_REF_2_DelOrder = "REF_2_DelOrder";
		public static readonly string CN_REF_1_OrgInvDate = "REF_1_OrgInvDate";
		public static readonly string CN_REF_2_OrgInvDate = "REF_2_OrgInvDate";
		public static readonly string CN_REF_1_OrgInvNum = "REF_1_OrgInvNum";
		public static readonly string CN_REF_2_OrgInvNum = "REF_2_OrgInvNum";
		public static readonly string CN_REF_1_Acct = "REF_1_Acct";
		public static readonly string CN_REF_2_Acct = "REF_2_Acct";
		public static readonly string CN_REF_1_Div = "REF_1_Div";
		public static readonly string CN_REF_2_Div = "REF_2_Div";
		public static readonly string CN_REF_1_VendNum = "REF_1_VendNum";
		public static readonly string CN_REF_2_VendNum = "REF_2_VendNum";
		public static readonly string CN_REF_1_Depart = "REF_1_Depart";
		public static readonly string CN_REF_2_Depart = "REF_2_Depart";
		public static readonly string CN_N1_1_BuyGroup = "N1_1_BuyGroup";
		public static readonly string CN_N1_2_BuyGroup = "N1_2_BuyGroup";
		public static readonly string CN_N1_1_BillTo = "N1_1_BillTo";
		public static readonly string CN_N1_2_BillTo = "N1_2_BillTo";
		public static readonly string CN_N1_3_BillTo = "N1_3_BillTo";
		public static readonly string CN_N1_4_BillTo = "N1_4_BillTo";
		public static readonly string CN_N3_1_BillTo = "N3_1_BillTo";
		public static readonly string CN_N3_2_BillTo = "N3_2_BillTo";
		public static readonly string CN_N4_1_BillTo = "N4_1_BillTo";
		public static readonly string CN_N4_2_BillTo = "N4_2_BillTo";
		public static readonly string CN_N4_3_BillTo = "N4_3_BillTo";
		public static readonly string CN_PER_1_Order = "PER_1_Order";
		public static readonly string CN_PER_2_Order = "PER_2_Order";
		public static readonly string CN_PER_3_Order = "PER_3_Order";
		public static readonly string CN_PER_4_Order = "PER_4_Order";
		public static readonly string CN_N1_1_ShipTo = "N1_1_ShipTo";
		public static readonly string CN_N1_2_ShipTo = "N1_2_ShipTo";
		public static readonly string CN_N3_1_ShipTo = "N3_1_ShipTo";
		public static readonly string CN_N3_2_ShipTo = "N3_2_ShipTo";
		public static readonly string CN_N4_1_ShipTo = "N4_1_ShipTo";
		public static readonly string CN_N4_2_ShipTo = "N4_2_ShipTo";
		public static readonly string CN_N4_3_ShipTo = "N4_3_ShipTo";
		public static readonly string CN_N1_1_OrderBy = "N1_1_OrderBy";
		public static readonly string CN_N1_2_OrderBy = "N1_2_OrderBy";
		public static readonly string CN_PER_1_Delivery = "PER_1_Delivery";
		public static readonly string CN_PER_2_Delivery = "PER_2_Delivery";
		public static readonly string CN_PER_3_Delivery = "PER_3_Delivery";
		public static readonly string CN_PER_4_Delivery = "PER_4_Delivery";
		public static readonly string CN_N1_1_RemitTo = "N1_1_RemitTo";
		public static readonly string CN_N1_2_RemitTo = "N1_2_RemitTo";
		public static readonly string CN_N3_1_RemitTo = "N3_1_RemitTo";
		public static readonly string CN_N3_2_RemitTo = "N3_2_RemitTo";
		public static readonly string CN_N4_1_RemitTo = "N4_1_RemitTo";
		public static readonly string CN_N4_2_RemitTo = "N4_2_RemitTo";
		public static readonly string CN_N4_3_RemitTo = "N4_3_RemitTo";
		public static readonly string CN_DTM_1_ShipDate = "DTM_1_ShipDate";
		public static readonly string CN_DTM_2_ShipDate = "DTM_2_ShipDate";
		public static readonly string CN_FOB_1 = "FOB_1";
		public static readonly string CN_FOB_2 = "FOB_2";
		public static readonly string CN_FOB_3 = "FOB_3";
		public static readonly string CN_TDS_1 = "TDS_1";
		public static readonly string CN_TDS_2 = "TDS_2";
		public static readonly string CN_TDS_3 = "TDS_3";
		public static readonly string CN_TDS_4 = "TDS_4";
		public static readonly string CN_CAD_1 = "CAD_1";
		public static readonly string CN_CAD_4 = "CAD_4";
		public static readonly string CN_CAD_5 = "CAD_5";
		public static readonly string CN_CAD_7 = "CAD_7";
		public static readonly string CN_CAD_8 = "CAD_8";
		public static readonly string CN_CTT_1 = "CTT_1";
		public static readonly string CN_SE_1 = "SE_1";
		public static readonly string CN_SE_2 = "SE_2";
		public static readonly string CN_GE_1 = "GE_1";
		public static readonly string CN_GE_2 = "GE_2";
		public static readonly string CN_IEA_1 = "IEA_1";
		public static readonly string CN_IEA_2 = "IEA_2";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int SENDERID_QUALIFIER_SIZE = 2;
		public static readonly int SENDERID_SIZE = 15;
		public static readonly int RECEIVERID_QUALIFIER_SIZE = 2;
		public static readonly int RECEIVERID_SIZE = 15;
		public static readonly int INTERCHANGECONTROLNUM_SIZE = 9;
		public static readonly int GROUPCONTROLNUM_SIZE = 9;
		public static readonly int TRANSACTIONSETCONTROLNUM_SIZE = 9;
		public static readonly int BIG_1_SIZE = 8;
		public static readonly int BIG_2_SIZE = 22;
		public static readonly int BIG_3_SIZE = 8;
		public static readonly int BIG_4_SIZE = 12;
		public static readonly int BIG_7_SIZE = 2;
		public static readonly int CUR_1_SIZE = 2;
		public static readonly int CUR_2_SIZE = 3;
		public static readonly int REF_1_MANNUM_SIZE = 2;
		public static readonly int REF_2_MANNUM_SIZE = 30;
		public static readonly int REF_1_BOL_SIZE = 2;
		public static readonly int REF_2_BOL_SIZE = 30;
		public static readonly int REF_1_DELORDER_SIZE = 2;
		public static readonly int REF_2_DELORDER_SIZE = 30;
		public static readonly int REF_1_ORGINVDATE_SIZE = 2;
		public static readonly int REF_2_ORGINVDATE_SIZE = 30;
		public static readonly int REF_1_ORGINVNUM_SIZE = 2;
		public static readonly int REF_2_ORGINVNUM_SIZE = 30;
		public static readonly int REF_1_ACCT_SIZE = 2;
		public static readonly int REF_2_ACCT_SIZE = 30;
		public static readonly int REF_1_DIV_SIZE = 2;
		public static readonly int REF_2_DIV_SIZE = 30;
		public static readonly int REF_1_VENDNUM_SIZE = 2;
		public static readonly int REF_2_VENDNUM_SIZE = 30;
		public static readonly int REF_1_DEPART_SIZE = 2;
		public static readonly int REF_2_DEPART_SIZE = 30;
		public static readonly int N1_1_BUYGROUP_SIZE = 2;
		public static readonly int N1_2_BUYGROUP_SIZE = 30;
		public static readonly int N1_1_BILLTO_SIZE = 2;
		public static readonly int N1_2_BILLTO_SIZE = 60;
		public static readonly int N1_3_BILLTO_SIZE = 2;
		public static readonly int N1_4_BILLTO_SIZE = 4;
		public static readonly int N3_1_BILLTO_SIZE = 55;
		public static readonly int N3_2_BILLTO_SIZE = 55;
		public static readonly int N4_1_BILLTO_SIZE = 30;
		public static readonly int N4_2_BILLTO_SIZE = 2;
		public static readonly int N4_3_BILLTO_SIZE = 15;
		public static readonly int PER_1_ORDER_SIZE = 2;
		public static readonly int PER_2_ORDER_SIZE = 60;
		public static readonly int PER_3_ORDER_SIZE = 2;
		public static readonly int PER_4_ORDER_SIZE = 80;
		public static readonly int N1_1_SHIPTO_SIZE = 2;
		public static readonly int N1_2_SHIPTO_SIZE = 60;
		public static readonly int N3_1_SHIPTO_SIZE = 55;
		public static readonly int N3_2_SHIPTO_SIZE = 55;
		public static readonly int N4_1_SHIPTO_SIZE = 30;
		public static readonly int N4_2_SHIPTO_SIZE = 2;
		public static readonly int N4_3_SHIPTO_SIZE = 15;
		public static readonly int N1_1_ORDERBY_SIZE = 2;
		public static readonly int N1_2_ORDERBY_SIZE = 60;
		public static readonly int PER_1_DELIVERY_SIZE = 2;
		public static readonly int PER_2_DELIVERY_SIZE = 60;
		public static readonly int PER_3_DELIVERY_SIZE = 2;
		public static readonly int PER_4_DELIVERY_SIZE = 80;
		public static readonly int N1_1_REMITTO_SIZE = 2;
		public static readonly int N1_2_REMITTO_SIZE = 60;
		public static readonly int N3_1_REMITTO_SIZE = 55;
		public static readonly int N3_2_REMITTO_SIZE = 55;
		public static readonly int N4_1_REMITTO_SIZE = 30;
		public static readonly int N4_2_REMITTO_SIZE = 2;
		public static readonly int N4_3_REMITTO_SIZE = 15;
		public static readonly int DTM_1_SHIPDATE_SIZE = 3;
		public static readonly int DTM_2_SHIPDATE_SIZE = 8;
		public static readonly int FOB_1_SIZE = 2;
		public static readonly int FOB_2_SIZE = 2;
		public static readonly int FOB_3_SIZE = 80;
		public static readonly int CAD_1_SIZE = 2;
		public static readonly int CAD_4_SIZE = 4;
		public static readonly int CAD_5_SIZE = 35;
		public static readonly int CAD_7_SIZE = 3;
		public static readonly int CAD_8_SIZE = 30;
		public static readonly int SE_2_SIZE = 9;
		public static readonly int GE_2_SIZE = 9;
		public static readonly int IEA_2_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		internal static string BASE_QUERY = "SELECT [EDC_810Header].[SeqNum],[EDC_810Header].[SenderID_Qualifier],[EDC_810Header].[SenderID],[EDC_810Header].[ReceiverID_Qualifier],[EDC_810Header].[ReceiverID],[EDC_810Header].[InterChangeControlNum],[EDC_810Header].[GroupControlNum],[EDC_810Header].[TransactionSetControlNum],[EDC_810Header].[BIG_1],[EDC_810Header].[BIG_2],[EDC_810Header].[BIG_3],[EDC_810Header].[BIG_4],[EDC_810Header].[BIG_7],[EDC_810Header].[CUR_1],[EDC_810Header].[CUR_2],[EDC_810Header].[REF_1_ManNum],[EDC_810Header].[REF_2_ManNum],[EDC_810Header].[REF_1_BOL],[EDC_810Header].[REF_2_BOL],[EDC_810Header].[REF_1_DelOrder],[EDC_810Header].[REF_2_DelOrder],[EDC_810Header].[REF_1_OrgInvDate],[EDC_810Header].[REF_2_OrgInvDate],[EDC_810Header].[REF_1_OrgInvNum],[EDC_810Header].[REF_2_OrgInvNum],[EDC_810Header].[REF_1_Acct],[EDC_810Header].[REF_2_Acct],[EDC_810Header].[REF_1_Div],[EDC_810Header].[REF_2_Div],[EDC_810Header].[REF_1_VendNum],[EDC_810Header].[REF_2_VendNum],[EDC_810Header].[REF_1_Depart],[EDC_810Header].[REF_2_Depart],[EDC_810Header].[N1_1_BuyGroup],[EDC_810Header].[N1_2_BuyGroup],[EDC_810Header].[N1_1_BillTo],[EDC_810Header].[N1_2_BillTo],[EDC_810Header].[N1_3_BillTo],[EDC_810Header].[N1_4_BillTo],[EDC_810Header].[N3_1_BillTo],[EDC_810Header].[N3_2_BillTo],[EDC_810Header].[N4_1_BillTo],[EDC_810Header].[N4_2_BillTo],[EDC_810Header].[N4_3_BillTo],[EDC_810Header].[PER_1_Order],[EDC_810Header].[PER_2_Order],[EDC_810Header].[PER_3_Order],[EDC_810Header].[PER_4_Order],[EDC_810Header].[N1_1_ShipTo],[EDC_810Header].[N1_2_ShipTo],[EDC_810Header].[N3_1_ShipTo],[EDC_810Header].[N3_2_ShipTo],[EDC_810Header].[N4_1_ShipTo],[EDC_810Header].[N4_2_ShipTo],[EDC_810Header].[N4_3_ShipTo],[EDC_810Header].[N1_1_OrderBy],[EDC_810Header].[N1_2_OrderBy],[EDC_810Header].[PER_1_Delivery],[EDC_810Header].[PER_2_Delivery],[EDC_810Header].[PER_3_Delivery],[EDC_810Header].[PER_4_Delivery],[EDC_810Header].[N1_1_RemitTo],[EDC_810Header].[N1_2_RemitTo],[EDC_810Header].[N3_1_RemitTo],[EDC_810Header].[N3_2_RemitTo],[EDC_810Header].[N4_1_RemitTo],[EDC_810Header].[N4_2_RemitTo],[EDC_810Header].[N4_3_RemitTo],[EDC_810Header].[DTM_1_ShipDate],[EDC_810Header].[DTM_2_ShipDate],[EDC_810Header].[FOB_1],[EDC_810Header].[FOB_2],[EDC_810Header].[FOB_3],[EDC_810Header].[TDS_1],[EDC_810Header].[TDS_2],[EDC_810Header].[TDS_3],[EDC_810Header].[TDS_4],[EDC_810Header].[CAD_1],[EDC_810Header].[CAD_4],[EDC_810Header].[CAD_5],[EDC_810Header].[CAD_7],[EDC_810Header].[CAD_8],[EDC_810Header].[CTT_1],[EDC_810Header].[SE_1],[EDC_810Header].[SE_2],[EDC_810Header].[GE_1],[EDC_810Header].[GE_2],[EDC_810Header].[IEA_1],[EDC_810Header].[IEA_2],[EDC_810Header].[InsertedBy],[EDC_810Header].[InsertedDateTime],[EDC_810Header].[LastChangedBy],[EDC_810Header].[LastChangedDateTime] FROM [dbo].[EDC_810Header] WITH(NOLOCK) ";
		#region Constructors

		public EDC_810Header()
		{
			// Initialize member level fields.

			SeqNum = _seqNum = 0;
			SenderID_Qualifier = _senderID_Qualifier = "";
			SenderID = _senderID = "";
			ReceiverID_Qualifier = _receiverID_Qualifier = "";
			ReceiverID = _receiverID = "";
			InterChangeControlNum = _interChangeControlNum = "";
			GroupControlNum = _groupControlNum = "";
			TransactionSetControlNum = _transactionSetControlNum = "";
			BIG_1 = _bIG_1 = "";
			BIG_2 = _bIG_2 = "";
			BIG_3 = _bIG_3 = "";
			BIG_4 = _bIG_4 = "";
			BIG_7 = _bIG_7 = "";
			CUR_1 = _cUR_1 = "";
			CUR_2 = _cUR_2 = "";
			REF_1_ManNum = _rEF_1_ManNum = "";
			REF_2_ManNum = _rEF_2_ManNum = "";
			REF_1_BOL = _rEF_1_BOL = "";
			REF_2_BOL = _rEF_2_BOL = "";
			REF_1_DelOrder = _rEF_1_DelOrder = "";
			REF_2_DelOrder = _rEF_2_DelOrder = "";
			REF_1_OrgInvDate = _rEF_1_OrgInvDate = "";
			REF_2_OrgInvDate = _rEF_2_OrgInvDate = "";
			REF_1_OrgInvNum = _rEF_1_OrgInvNum = "";
			REF_2_OrgInvNum = _rEF_2_OrgInvNum = "";
			REF_1_Acct = _rEF_1_Acct = "";
			REF_2_Acct = _rEF_2_Acct = "";
			REF_1_Div = _rEF_1_Div = "";
			REF_2_Div = _rEF_2_Div = "";
			REF_1_VendNum = _rEF_1_VendNum = "";
			REF_2_VendNum = _rEF_2_VendNum = "";
			REF_1_Depart = _rEF_1_Depart = "";
			REF_2_Depart = _rEF_2_Depart = "";
			N1_1_BuyGroup = _n1_1_BuyGroup = "";
			N1_2_BuyGroup = _n1_2_BuyGroup = "";
			N1_1_BillTo = _n1_1_BillTo = "";
			N1_2_BillTo = _n1_2_BillTo = "";
			N1_3_BillTo = _n1_3_BillTo = "";
			N1_4_BillTo = _n1_4_BillTo = "";
			N3_1_BillTo = _n3_1_BillTo = "";
			N3_2_BillTo = _n3_2_BillTo = "";
			N4_1_BillTo = _n4_1_BillTo = "";
			N4_2_BillTo = _n4_2_BillTo = "";
			N4_3_BillTo = _n4_3_BillTo = "";
			PER_1_Order = _pER_1_Order = "";
			PER_2_Order = _pER_2_Order = "";
			PER_3_Order = _pER_3_Order = "";
			PER_4_Order = _pER_4_Order = "";
			N1_1_ShipTo = _n1_1_ShipTo = "";
			N1_2_ShipTo = _n1_2_ShipTo = "";
			N3_1_ShipTo = _n3_1_ShipTo = "";
			N3_2_ShipTo = _n3_2_ShipTo = "";
			N4_1_ShipTo = _n4_1_ShipTo = "";
			N4_2_ShipTo = _n4_2_ShipTo = "";
			N4_3_ShipTo = _n4_3_ShipTo = "";
			N1_1_OrderBy = _n1_1_OrderBy = "";
			N1_2_OrderBy = _n1_2_OrderBy = "";
			PER_1_Delivery = _pER_1_Delivery = "";
			PER_2_Delivery = _pER_2_Delivery = "";
			PER_3_Delivery = _pER_3_Delivery = "";
			PER_4_Delivery = _pER_4_Delivery = "";
			N1_1_RemitTo = _n1_1_RemitTo = "";
			N1_2_RemitTo = _n1_2_RemitTo = "";
			N3_1_RemitTo = _n3_1_RemitTo = "";
			N3_2_RemitTo = _n3_2_RemitTo = "";
			N4_1_RemitTo = _n4_1_RemitTo = "";
			N4_2_RemitTo = _n4_2_RemitTo = "";
			N4_3_RemitTo = _n4_3_RemitTo = "";
			DTM_1_ShipDate = _dTM_1_ShipDate = "";
			DTM_2_ShipDate = _dTM_2_ShipDate = "";
			FOB_1 = _fOB_1 = "";
			FOB_2 = _fOB_2 = "";
			FOB_3 = _fOB_3 = "";
			TDS_1 = _tDS_1 = 0.0D;
			TDS_2 = _tDS_2 = 0.0D;
			TDS_3 = _tDS_3 = 0.0D;
			TDS_4 = _tDS_4 = 0.0D;
			CAD_1 = _cAD_1 = "";
			CAD_4 = _cAD_4 = "";
			CAD_5 = _cAD_5 = "";
			CAD_7 = _cAD_7 = "";
			CAD_8 = _cAD_8 = "";
			CTT_1 = _cTT_1 = 0;
			SE_1 = _sE_1 = 0;
			SE_2 = _sE_2 = "";
			GE_1 = _gE_1 = 0;
			GE_2 = _gE_2 = "";
			IEA_1 = _iEA_1 = 0;
			IEA_2 = _iEA_2 = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// Turn on internal events

			AddOnInit(isDefaultConstructor: true);
		}

		/// <summary>
		/// Special constructor that handles copying values in during Clone operation.
		/// </summary>
		/// <param name="edc_810header">Table row to clone</param>
		/// <param name="clearPrimaryKey">True means don't copy in the primary key</param>
		public EDC_810Header(EDC_810Header edc_810header, bool clearPrimaryKey = true) : this()
		{
			// Initialize
			// Careful this constructor gets initiated from SearchUtility.

			if (edc_810header != null)
			{
				// Only execute if incoming object is not null

				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = edc_810header.SeqNum;			//  Primary Key
				}

				SenderID_Qualifier = _senderID_Qualifier = edc_810header.SenderID_Qualifier;
				SenderID = _senderID = edc_810header.SenderID;
				ReceiverID_Qualifier = _receiverID_Qualifier = edc_810header.ReceiverID_Qualifier;
				ReceiverID = _receiverID = edc_810header.ReceiverID;
				InterChangeControlNum = _interChangeControlNum = edc_810header.InterChangeControlNum;
				GroupControlNum = _groupControlNum = edc_810header.GroupControlNum;
				TransactionSetControlNum = _transactionSetControlNum = edc_810header.TransactionSetControlNum;
				BIG_1 = _bIG_1 = edc_810header.BIG_1;
				BIG_2 = _bIG_2 = edc_810header.BIG_2;
				BIG_3 = _bIG_3 = edc_810header.BIG_3;
				BIG_4 = _bIG_4 = edc_810header.BIG_4;
				BIG_7 = _bIG_7 = edc_810header.BIG_7;
				CUR_1 = _cUR_1 = edc_810header.CUR_1;
				CUR_2 = _cUR_2 = edc_810header.CUR_2;
				REF_1_ManNum = _rEF_1_ManNum = edc_810header.REF_1_ManNum;
				REF_2_ManNum = _rEF_2_ManNum = edc_810header.REF_2_ManNum;
				REF_1_BOL = _rEF_1_BOL = edc_810header.REF_1_BOL;
				REF_2_BOL = _rEF_2_BOL = edc_810header.REF_2_BOL;
				REF_1_DelOrder = _rEF_1_DelOrder = edc_810header.REF_1_DelOrder;
				REF_2_DelOrder = _rEF_2_DelOrder = edc_810header.REF_2_DelOrder;
				REF_1_OrgInvDate = _rEF_1_OrgInvDate = edc_810header.REF_1_OrgInvDate;
				REF_2_OrgInvDate = _rEF_2_OrgInvDate = edc_810header.REF_2_OrgInvDate;
				REF_1_OrgInvNum = _rEF_1_OrgInvNum = edc_810header.REF_1_OrgInvNum;
				REF_2_OrgInvNum = _rEF_2_OrgInvNum = edc_810header.REF_2_OrgInvNum;
				REF_1_Acct = _rEF_1_Acct = edc_810header.REF_1_Acct;
				REF_2_Acct = _rEF_2_Acct = edc_810header.REF_2_Acct;
				REF_1_Div = _rEF_1_Div = edc_810header.REF_1_Div;
				REF_2_Div = _rEF_2_Div = edc_810header.REF_2_Div;
				REF_1_VendNum = _rEF_1_VendNum = edc_810header.REF_1_VendNum;
				REF_2_VendNum = _rEF_2_VendNum = edc_810header.REF_2_VendNum;
				REF_1_Depart = _rEF_1_Depart = edc_810header.REF_1_Depart;
				REF_2_Depart = _rEF_2_Depart = edc_810header.REF_2_Depart;
				N1_1_BuyGroup = _n1_1_BuyGroup = edc_810header.N1_1_BuyGroup;
				N1_2_BuyGroup = _n1_2_BuyGroup = edc_810header.N1_2_BuyGroup;
				N1_1_BillTo = _n1_1_BillTo = edc_810header.N1_1_BillTo;
				N1_2_BillTo = _n1_2_BillTo = edc_810header.N1_2_BillTo;
				N1_3_BillTo = _n1_3_BillTo = edc_810header.N1_3_BillTo;
				N1_4_BillTo = _n1_4_BillTo = edc_810header.N1_4_BillTo;
				N3_1_BillTo = _n3_1_BillTo = edc_810header.N3_1_BillTo;
				N3_2_BillTo = _n3_2_BillTo = edc_810header.N3_2_BillTo;
				N4_1_BillTo = _n4_1_BillTo = edc_810header.N4_1_BillTo;
				N4_2_BillTo = _n4_2_BillTo = edc_810header.N4_2_BillTo;
				N4_3_BillTo = _n4_3_BillTo = edc_810header.N4_3_BillTo;
				PER_1_Order = _pER_1_Order = edc_810header.PER_1_Order;
				PER_2_Order = _pER_2_Order = edc_810header.PER_2_Order;
				PER_3_Order = _pER_3_Order = edc_810header.PER_3_Order;
				PER_4_Order = _pER_4_Order = edc_810header.PER_4_Order;
				N1_1_ShipTo = _n1_1_ShipTo = edc_810header.N1_1_ShipTo;
				N1_2_ShipTo = _n1_2_ShipTo = edc_810header.N1_2_ShipTo;
				N3_1_ShipTo = _n3_1_ShipTo = edc_810header.N3_1_ShipTo;
				N3_2_ShipTo = _n3_2_ShipTo = edc_810header.N3_2_ShipTo;
				N4_1_ShipTo = _n4_1_ShipTo = edc_810header.N4_1_ShipTo;
				N4_2_ShipTo = _n4_2_ShipTo = edc_810header.N4_2_ShipTo;
				N4_3_ShipTo = _n4_3_ShipTo = edc_810header.N4_3_ShipTo;
				N1_1_OrderBy = _n1_1_OrderBy = edc_810header.N1_1_OrderBy;
				N1_2_OrderBy = _n1_2_OrderBy = edc_810header.N1_2_OrderBy;
				PER_1_Delivery = _pER_1_Delivery = edc_810header.PER_1_Delivery;
				PER_2_Delivery = _pER_2_Delivery = edc_810header.PER_2_Delivery;
				PER_3_Delivery = _pER_3_Delivery = edc_810header.PER_3_Delivery;
				PER_4_Delivery = _pER_4_Delivery = edc_810header.PER_4_Delivery;
				N1_1_RemitTo = _n1_1_RemitTo = edc_810header.N1_1_RemitTo;
				N1_2_RemitTo = _n1_2_RemitTo = edc_810header.N1_2_RemitTo;
				N3_1_RemitTo = _n3_1_RemitTo = edc_810header.N3_1_RemitTo;
				N3_2_RemitTo = _n3_2_RemitTo = edc_810header.N3_2_RemitTo;
				N4_1_RemitTo = _n4_1_RemitTo = edc_810header.N4_1_RemitTo;
				N4_2_RemitTo = _n4_2_RemitTo = edc_810header.N4_2_RemitTo;
				N4_3_RemitTo = _n4_3_RemitTo = edc_810header.N4_3_RemitTo;
				DTM_1_ShipDate = _dTM_1_ShipDate = edc_810header.DTM_1_ShipDate;
				DTM_2_ShipDate = _dTM_2_ShipDate = edc_810header.DTM_2_ShipDate;
				FOB_1 = _fOB_1 = edc_810header.FOB_1;
				FOB_2 = _fOB_2 = edc_810header.FOB_2;
				FOB_3 = _fOB_3 = edc_810header.FOB_3;
				TDS_1 = _tDS_1 = edc_810header.TDS_1;
				TDS_2 = _tDS_2 = edc_810header.TDS_2;
				TDS_3 = _tDS_3 = edc_810header.TDS_3;
				TDS_4 = _tDS_4 = edc_810header.TDS_4;
				CAD_1 = _cAD_1 = edc_810header.CAD_1;
				CAD_4 = _cAD_4 = edc_810header.CAD_4;
				CAD_5 = _cAD_5 = edc_810header.CAD_5;
				CAD_7 = _cAD_7 = edc_810header.CAD_7;
				CAD_8 = _cAD_8 = edc_810header.CAD_8;
				CTT_1 = _cTT_1 = edc_810header.CTT_1;
				SE_1 = _sE_1 = edc_810header.SE_1;
				SE_2 = _sE_2 = edc_810header.SE_2;
				GE_1 = _gE_1 = edc_810header.GE_1;
				GE_2 = _gE_2 = edc_810header.GE_2;
				IEA_1 = _iEA_1 = edc_810header.IEA_1;
				IEA_2 = _iEA_2 = edc_810header.IEA_2;
				InsertedBy = _insertedBy = edc_810header.InsertedBy;
				InsertedDateTime = _insertedDateTime = edc_810header.InsertedDateTime;
				LastChangedBy = _lastChangedBy = edc_810header.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = edc_810header.LastChangedDateTime;

				// Turn on internal events

				AddOnInit(isDefaultConstructor: false);
			}
		}

		#pragma warning disable 0219
		/// <summary>
		/// Special method for loading object from Database
		/// It's paired with the BASE_QUERY which loads in default sequence.
		/// </summary>
		internal EDC_810Header(SqlDataReader rs) : this()
		{
			// Initialize from BASE_QUERY, DataReader.
			// If applying updates to this method then verify all instantiations are in sync.
			// Careful this constructor gets initiated from SearchUtility.

			Init(rs);

			// Turn on internal events

			AddOnInit(isDefaultConstructor: false);
		}

		//	Special method for loading object from Database
		//	Called from Constructor, and from SAVE - for Post update sync.
		// == BASE_QUERY

		private void Init(SqlDataReader rs) 
		{
			// Loading from the primary key,  has all possible fields.

			SeqNum = _seqNum = rs.GetInt32(0);								//  0
			SenderID_Qualifier = _senderID_Qualifier = Utilities.EvalStringIgnoreTab(rs.GetString(1));		//  1
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(2));		//  2
			ReceiverID_Qualifier = _receiverID_Qualifier = Utilities.EvalStringIgnoreTab(rs.GetString(3));		//  3
			ReceiverID = _receiverID = Utilities.EvalStringIgnoreTab(rs.GetString(4));		//  4
			InterChangeControlNum = _interChangeControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));		//  5
			GroupControlNum = _groupControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(6));		//  6
			TransactionSetControlNum = _transactionSetControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(7));		//  7
			BIG_1 = _bIG_1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));		//  8
			BIG_2 = _bIG_2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));		//  9
			BIG_3 = _bIG_3 = Utilities.EvalStringIgnoreTab(rs.GetString(10));		// 10
			BIG_4 = _bIG_4 = Utilities.EvalStringIgnoreTab(rs.GetString(11));		// 11
			BIG_7 = _bIG_7 = Utilities.EvalStringIgnoreTab(rs.GetString(12));		// 12
			CUR_1 = _cUR_1 = Utilities.EvalStringIgnoreTab(rs.GetString(13));		// 13
			CUR_2 = _cUR_2 = Utilities.EvalStringIgnoreTab(rs.GetString(14));		// 14
			REF_1_ManNum = _rEF_1_ManNum = Utilities.EvalStringIgnoreTab(rs.GetString(15));		// 15
			REF_2_ManNum = _rEF_2_ManNum = Utilities.EvalStringIgnoreTab(rs.GetString(16));		// 16
			REF_1_BOL = _rEF_1_BOL = Utilities.EvalStringIgnoreTab(rs.GetString(17));		// 17
			REF_2_BOL = _rEF_2_BOL = Utilities.EvalStringIgnoreTab(rs.GetString(18));		// 18
			REF_1_DelOrder = _rEF_1_DelOrder = Utilities.EvalStringIgnoreTab(rs.GetString(19));		// 19
			REF_2_DelOrder = _rEF_2_DelOrder = Utilities.EvalStringIgnoreTab(rs.GetString(20));		// 20
			REF_1_OrgInvDate = _rEF_1_OrgInvDate = Utilities.EvalStringIgnoreTab(rs.GetString(21));		// 21
			REF_2_OrgInvDate = _rEF_2_OrgInvDate = Utilities.EvalStringIgnoreTab(rs.GetString(22));		// 22
			REF_1_OrgInvNum = _rEF_1_OrgInvNum = Utilities.EvalStringIgnoreTab(rs.GetString(23));		// 23
			REF_2_OrgInvNum = _rEF_2_OrgInvNum = Utilities.EvalStringIgnoreTab(rs.GetString(24));		// 24
			REF_1_Acct = _rEF_1_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(25));		// 25
			REF_2_Acct = _rEF_2_Acct = Utilities.EvalStringIgnoreTab(rs.GetString(26));		// 26
			REF_1_Div = _rEF_1_Div = Utilities.EvalStringIgnoreTab(rs.GetString(27));		// 27
			REF_2_Div = _rEF_2_Div = Utilities.EvalStringIgnoreTab(rs.GetString(28));		// 28
			REF_1_VendNum = _rEF_1_VendNum = Utilities.EvalStringIgnoreTab(rs.GetString(29));		// 29
			REF_2_VendNum = _rEF_2_VendNum = Utilities.EvalStringIgnoreTab(rs.GetString(30));		// 30
			REF_1_Depart = _rEF_1_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(31));		// 31
			REF_2_Depart = _rEF_2_Depart = Utilities.EvalStringIgnoreTab(rs.GetString(32));		// 32
			N1_1_BuyGroup = _n1_1_BuyGroup = Utilities.EvalStringIgnoreTab(rs.GetString(33));		// 33
			N1_2_BuyGroup = _n1_2_BuyGroup = Utilities.EvalStringIgnoreTab(rs.GetString(34));		// 34
			N1_1_BillTo = _n1_1_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(35));		// 35
			N1_2_BillTo = _n1_2_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(36));		// 36
			N1_3_BillTo = _n1_3_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(37));		// 37
			N1_4_BillTo = _n1_4_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(38));		// 38
			N3_1_BillTo = _n3_1_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(39));		// 39
			N3_2_BillTo = _n3_2_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(40));		// 40
			N4_1_BillTo = _n4_1_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(41));		// 41
			N4_2_BillTo = _n4_2_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(42));		// 42
			N4_3_BillTo = _n4_3_BillTo = Utilities.EvalStringIgnoreTab(rs.GetString(43));		// 43
			PER_1_Order = _pER_1_Order = Utilities.EvalStringIgnoreTab(rs.GetString(44));		// 44
			PER_2_Order = _pER_2_Order = Utilities.EvalStringIgnoreTab(rs.GetString(45));		// 45
			PER_3_Order = _pER_3_Order = Utilities.EvalStringIgnoreTab(rs.GetString(46));		// 46
			PER_4_Order = _pER_4_Order = Utilities.EvalStringIgnoreTab(rs.GetString(47));		// 47
			N1_1_ShipTo = _n1_1_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(48));		// 48
			N1_2_ShipTo = _n1_2_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(49));		// 49
			N3_1_ShipTo = _n3_1_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(50));		// 50
			N3_2_ShipTo = _n3_2_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(51));		// 51
			N4_1_ShipTo = _n4_1_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(52));		// 52
			N4_2_ShipTo = _n4_2_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(53));		// 53
			N4_3_ShipTo = _n4_3_ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(54));		// 54
			N1_1_OrderBy = _n1_1_OrderBy = Utilities.EvalStringIgnoreTab(rs.GetString(55));		// 55
			N1_2_OrderBy = _n1_2_OrderBy = Utilities.EvalStringIgnoreTab(rs.GetString(56));		// 56
			PER_1_Delivery = _pER_1_Delivery = Utilities.EvalStringIgnoreTab(rs.GetString(57));		// 57
			PER_2_Delivery = _pER_2_Delivery = Utilities.EvalStringIgnoreTab(rs.GetString(58));		// 58
			PER_3_Delivery = _pER_3_Delivery = Utilities.EvalStringIgnoreTab(rs.GetString(59));		// 59
			PER_4_Delivery = _pER_4_Delivery = Utilities.EvalStringIgnoreTab(rs.GetString(60));		// 60
			N1_1_RemitTo = _n1_1_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(61));		// 61
			N1_2_RemitTo = _n1_2_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(62));		// 62
			N3_1_RemitTo = _n3_1_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(63));		// 63
			N3_2_RemitTo = _n3_2_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(64));		// 64
			N4_1_RemitTo = _n4_1_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(65));		// 65
			N4_2_RemitTo = _n4_2_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(66));		// 66
			N4_3_RemitTo = _n4_3_RemitTo = Utilities.EvalStringIgnoreTab(rs.GetString(67));		// 67
			DTM_1_ShipDate = _dTM_1_ShipDate = Utilities.EvalStringIgnoreTab(rs.GetString(68));		// 68
			DTM_2_ShipDate = _dTM_2_ShipDate = Utilities.EvalStringIgnoreTab(rs.GetString(69));		// 69
			FOB_1 = _fOB_1 = Utilities.EvalStringIgnoreTab(rs.GetString(70));		// 70
			FOB_2 = _fOB_2 = Utilities.EvalStringIgnoreTab(rs.GetString(71));		// 71
			FOB_3 = _fOB_3 = Utilities.EvalStringIgnoreTab(rs.GetString(72));		// 72
			TDS_1 = _tDS_1 = rs.GetDouble(73);								// 73
			TDS_2 = _tDS_2 = rs.GetDouble(74);								// 74
			TDS_3 = _tDS_3 = rs.GetDouble(75);								// 75
			TDS_4 = _tDS_4 = rs.GetDouble(76);								// 76
			CAD_1 = _cAD_1 = Utilities.EvalStringIgnoreTab(rs.GetString(77));		// 77
			CAD_4 = _cAD_4 = Utilities.EvalStringIgnoreTab(rs.GetString(78));		// 78
			CAD_5 = _cAD_5 = Utilities.EvalStringIgnoreTab(rs.GetString(79));		// 79
			CAD_7 = _cAD_7 = Utilities.EvalStringIgnoreTab(rs.GetString(80));		// 80
			CAD_8 = _cAD_8 = Utilities.EvalStringIgnoreTab(rs.GetString(81));		// 81
			CTT_1 = _cTT_1 = rs.GetInt32(82);								// 82
			SE_1 = _sE_1 = rs.GetInt32(83);								// 83
			SE_2 = _sE_2 = Utilities.EvalStringIgnoreTab(rs.GetString(84));		// 84
			GE_1 = _gE_1 = rs.GetInt32(85);								// 85
			GE_2 = _gE_2 = Utilities.EvalStringIgnoreTab(rs.GetString(86));		// 86
			IEA_1 = _iEA_1 = rs.GetInt32(87);								// 87
			IEA_2 = _iEA_2 = Utilities.EvalStringIgnoreTab(rs.GetString(88));		// 88
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(89));		// 89
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,90);		// 90
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(91));		// 91
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,92);		// 92
		}
		#pragma warning restore 0219

		public void Merge(EDC_810Header edc_810header)
		{
			// This is the same as the Copy Constructor, used when an external agent
			// has participated in the update of a row.  This allows us to merge in the
			// changes and maintain the internal change detection to ensure that only
			// the appropriate columns are updated.

			if (edc_810header != null)
			{
				// Only execute if incoming object is not null, means we found a primary key match and should update.

				SenderID_Qualifier = edc_810header.SenderID_Qualifier;
				SenderID = edc_810header.SenderID;
				ReceiverID_Qualifier = edc_810header.ReceiverID_Qualifier;
				ReceiverID = edc_810header.ReceiverID;
				InterChangeControlNum = edc_810header.InterChangeControlNum;
				GroupControlNum = edc_810header.GroupControlNum;
				TransactionSetControlNum = edc_810header.TransactionSetControlNum;
				BIG_1 = edc_810header.BIG_1;
				BIG_2 = edc_810header.BIG_2;
				BIG_3 = edc_810header.BIG_3;
				BIG_4 = edc_810header.BIG_4;
				BIG_7 = edc_810header.BIG_7;
				CUR_1 = edc_810header.CUR_1;
				CUR_2 = edc_810header.CUR_2;
				REF_1_ManNum = edc_810header.REF_1_ManNum;
				REF_2_ManNum = edc_810header.REF_2_ManNum;
				REF_1_BOL = edc_810header.REF_1_BOL;
				REF_2_BOL = edc_810header.REF_2_BOL;
				REF_1_DelOrder = edc_810header.REF_1_DelOrder;
				REF_2_DelOrder = edc_810header.REF_2_DelOrder;
				REF_1_OrgInvDate = edc_810header.REF_1_OrgInvDate;
				REF_2_OrgInvDate = edc_810header.REF_2_OrgInvDate;
				REF_1_OrgInvNum = edc_810header.REF_1_OrgInvNum;
				REF_2_OrgInvNum = edc_810header.REF_2_OrgInvNum;
				REF_1_Acct = edc_810header.REF_1_Acct;
				REF_2_Acct = edc_810header.REF_2_Acct;
				REF_1_Div = edc_810header.REF_1_Div;
				REF_2_Div = edc_810header.REF_2_Div;
				REF_1_VendNum = edc_810header.REF_1_VendNum;
				REF_2_VendNum = edc_810header.REF_2_VendNum;
				REF_1_Depart = edc_810header.REF_1_Depart;
				REF_2_Depart = edc_810header.REF_2_Depart;
				N1_1_BuyGroup = edc_810header.N1_1_BuyGroup;
				N1_2_BuyGroup = edc_810header.N1_2_BuyGroup;
				N1_1_BillTo = edc_810header.N1_1_BillTo;
				N1_2_BillTo = edc_810header.N1_2_BillTo;
				N1_3_BillTo = edc_810header.N1_3_BillTo;
				N1_4_BillTo = edc_810header.N1_4_BillTo;
				N3_1_BillTo = edc_810header.N3_1_BillTo;
				N3_2_BillTo = edc_810header.N3_2_BillTo;
				N4_1_BillTo = edc_810header.N4_1_BillTo;
				N4_2_BillTo = edc_810header.N4_2_BillTo;
				N4_3_BillTo = edc_810header.N4_3_BillTo;
				PER_1_Order = edc_810header.PER_1_Order;
				PER_2_Order = edc_810header.PER_2_Order;
				PER_3_Order = edc_810header.PER_3_Order;
				PER_4_Order = edc_810header.PER_4_Order;
				N1_1_ShipTo = edc_810header.N1_1_ShipTo;
				N1_2_ShipTo = edc_810header.N1_2_ShipTo;
				N3_1_ShipTo = edc_810header.N3_1_ShipTo;
				N3_2_ShipTo = edc_810header.N3_2_ShipTo;
				N4_1_ShipTo = edc_810header.N4_1_ShipTo;
				N4_2_ShipTo = edc_810header.N4_2_ShipTo;
				N4_3_ShipTo = edc_810header.N4_3_ShipTo;
				N1_1_OrderBy = edc_810header.N1_1_OrderBy;
				N1_2_OrderBy = edc_810header.N1_2_OrderBy;
				PER_1_Delivery = edc_810header.PER_1_Delivery;
				PER_2_Delivery = edc_810header.PER_2_Delivery;
				PER_3_Delivery = edc_810header.PER_3_Delivery;
				PER_4_Delivery = edc_810header.PER_4_Delivery;
				N1_1_RemitTo = edc_810header.N1_1_RemitTo;
				N1_2_RemitTo = edc_810header.N1_2_RemitTo;
				N3_1_RemitTo = edc_810header.N3_1_RemitTo;
				N3_2_RemitTo = edc_810header.N3_2_RemitTo;
				N4_1_RemitTo = edc_810header.N4_1_RemitTo;
				N4_2_RemitTo = edc_810header.N4_2_RemitTo;
				N4_3_RemitTo = edc_810header.N4_3_RemitTo;
				DTM_1_ShipDate = edc_810header.DTM_1_ShipDate;
				DTM_2_ShipDate = edc_810header.DTM_2_ShipDate;
				FOB_1 = edc_810header.FOB_1;
				FOB_2 = edc_810header.FOB_2;
				FOB_3 = edc_810header.FOB_3;
				TDS_1 = edc_810header.TDS_1;
				TDS_2 = edc_810header.TDS_2;
				TDS_3 = edc_810header.TDS_3;
				TDS_4 = edc_810header.TDS_4;
				CAD_1 = edc_810header.CAD_1;
				CAD_4 = edc_810header.CAD_4;
				CAD_5 = edc_810header.CAD_5;
				CAD_7 = edc_810header.CAD_7;
				CAD_8 = edc_810header.CAD_8;
				CTT_1 = edc_810header.CTT_1;
				SE_1 = edc_810header.SE_1;
				SE_2 = edc_810header.SE_2;
				GE_1 = edc_810header.GE_1;
				GE_2 = edc_810header.GE_2;
				IEA_1 = edc_810header.IEA_1;
				IEA_2 = edc_810header.IEA_2;
				InsertedBy = edc_810header.InsertedBy;
				InsertedDateTime = edc_810header.InsertedDateTime;
				LastChangedBy = edc_810header.LastChangedBy;
				LastChangedDateTime = edc_810header.LastChangedDateTime;
			}

			// After completing all initialization and null checks Post an additional construction call.

			AddOnInit(isDefaultConstructor: false);
		}

		// Primary Key(s)
		public int SeqNum { get; internal set; }

		// Exposed Fields

		public string SenderID_Qualifier { get; set; }

		public string SenderID { get; set; }

		public string ReceiverID_Qualifier { get; set; }

		public string ReceiverID { get; set; }

		public string InterChangeControlNum { get; set; }

		public string GroupControlNum { get; set; }

		public string TransactionSetControlNum { get; set; }

		public string BIG_1 { get; set; }

		public string BIG_2 { get; set; }

		public string BIG_3 { get; set; }

		public string BIG_4 { get; set; }

		public string BIG_7 { get; set; }

		public string CUR_1 { get; set; }

		public string CUR_2 { get; set; }

		public string REF_1_ManNum { get; set; }

		public string REF_2_ManNum { get; set; }

		public string REF_1_BOL { get; set; }

		public string REF_2_BOL { get; set; }

		public string REF_1_DelOrder { get; set; }

		public string REF_2_DelOrder { get; set; }

		public string REF_1_OrgInvDate { get; set; }

		public string REF_2_OrgInvDate { get; set; }

		public string REF_1_OrgInvNum { get; set; }

		public string REF_2_OrgInvNum { get; set; }

		public string REF_1_Acct { get; set; }

		public string REF_2_Acct { get; set; }

		public string REF_1_Div { get; set; }

		public string REF_2_Div { get; set; }

		public string REF_1_VendNum { get; set; }

		public string REF_2_VendNum { get; set; }

		public string REF_1_Depart { get; set; }

		public string REF_2_Depart { get; set; }

		public string N1_1_BuyGroup { get; set; }

		public string N1_2_BuyGroup { get; set; }

		public string N1_1_BillTo { get; set; }

		public string N1_2_BillTo { get; set; }

		public string N1_3_BillTo { get; set; }

		public string N1_4_BillTo { get; set; }

		public string N3_1_BillTo { get; set; }

		public string N3_2_BillTo { get; set; }

		public string N4_1_BillTo { get; set; }

		public string N4_2_BillTo { get; set; }

		public string N4_3_BillTo { get; set; }

		public string PER_1_Order { get; set; }

		public string PER_2_Order { get; set; }

		public string PER_3_Order { get; set; }

		public string PER_4_Order { get; set; }

		public string N1_1_ShipTo { get; set; }

		public string N1_2_ShipTo { get; set; }

		public string N3_1_ShipTo { get; set; }

		public string N3_2_ShipTo { get; set; }

		public string N4_1_ShipTo { get; set; }

		public string N4_2_ShipTo { get; set; }

		public string N4_3_ShipTo { get; set; }

		public string N1_1_OrderBy { get; set; }

		public string N1_2_OrderBy { get; set; }

		public string PER_1_Delivery { get; set; }

		public string PER_2_Delivery { get; set; }

		public string PER_3_Delivery { get; set; }

		public string PER_4_Delivery { get; set; }

		public string N1_1_RemitTo { get; set; }

		public string N1_2_RemitTo { get; set; }

		public string N3_1_RemitTo { get; set; }

		public string N3_2_RemitTo { get; set; }

		public string N4_1_RemitTo { get; set; }

		public string N4_2_RemitTo { get; set; }

		public string N4_3_RemitTo { get; set; }

		public string DTM_1_ShipDate { get; set; }

		public string DTM_2_ShipDate { get; set; }

		public string FOB_1 { get; set; }

		public string FOB_2 { get; set; }

		public string FOB_3 { get; set; }

		public double TDS_1 { get; set; }

		public double TDS_2 { get; set; }

		public double TDS_3 { get; set; }

		public double TDS_4 { get; set; }

		public string CAD_1 { get; set; }

		public string CAD_4 { get; set; }

		public string CAD_5 { get; set; }

		public string CAD_7 { get; set; }

		public string CAD_8 { get; set; }

		public int CTT_1 { get; set; }

		public int SE_1 { get; set; }

		public string SE_2 { get; set; }

		public int GE_1 { get; set; }

		public string GE_2 { get; set; }

		public int IEA_1 { get; set; }

		public string IEA_2 { get; set; }
		
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }



		private int _seqNum;

		private string _senderID_Qualifier;

		private string _senderID;

		private string _receiverID_Qualifier;

		private string _receiverID;

		private string _interChangeControlNum;

		private string _groupControlNum;

		private string _transactionSetControlNum;

		private string _bIG_1;

		private string _bIG_2;

		private string _bIG_3;

		private string _bIG_4;

		private string _bIG_7;

		private string _cUR_1;

		private string _cUR_2;

		private string _rEF_1_ManNum;

		private string _rEF_2_ManNum;

		private string _rEF_1_BOL;

		private string _rEF_2_BOL;

		private string _rEF_1_DelOrder;

		private string _rEF_2_DelOrder;

		private string _rEF_1_OrgInvDate;

		private string _rEF_2_OrgInvDate;

		private string _rEF_1_OrgInvNum;

		private string _rEF_2_OrgInvNum;

		private string _rEF_1_Acct;

		private string _rEF_2_Acct;

		private string _rEF_1_Div;

		private string _rEF_2_Div;

		private string _rEF_1_VendNum;

		private string _rEF_2_VendNum;

		private string _rEF_1_Depart;

		private string _rEF_2_Depart;

		private string _n1_1_BuyGroup;

		private string _n1_2_BuyGroup;

		private string _n1_1_BillTo;

		private string _n1_2_BillTo;

		private string _n1_3_BillTo;

		private string _n1_4_BillTo;

		private string _n3_1_BillTo;

		private string _n3_2_BillTo;

		private string _n4_1_BillTo;

		private string _n4_2_BillTo;

		private string _n4_3_BillTo;

		private string _pER_1_Order;

		private string _pER_2_Order;

		private string _pER_3_Order;

		private string _pER_4_Order;

		private string _n1_1_ShipTo;

		private string _n1_2_ShipTo;

		private string _n3_1_ShipTo;

		private string _n3_2_ShipTo;

		private string _n4_1_ShipTo;

		private string _n4_2_ShipTo;

		private string _n4_3_ShipTo;

		private string _n1_1_OrderBy;

		private string _n1_2_OrderBy;

		private string _pER_1_Delivery;

		private string _pER_2_Delivery;

		private string _pER_3_Delivery;

		private string _pER_4_Delivery;

		private string _n1_1_RemitTo;

		private string _n1_2_RemitTo;

		private string _n3_1_RemitTo;

		private string _n3_2_RemitTo;

		private string _n4_1_RemitTo;

		private string _n4_2_RemitTo;

		private string _n4_3_RemitTo;

		private string _dTM_1_ShipDate;

		private string _dTM_2_ShipDate;

		private string _fOB_1;

		private string _fOB_2;

		private string _fOB_3;

		private double _tDS_1;

		private double _tDS_2;

		private double _tDS_3;

		private double _tDS_4;

		private string _cAD_1;

		private string _cAD_4;

		private string _cAD_5;

		private string _cAD_7;

		private string _cAD_8;

		private int _cTT_1;

		private int _sE_1;

		private string _sE_2;

		private int _gE_1;

		private string _gE_2;

		private int _iEA_1;

		private string _iEA_2;

		private string _insertedBy;

		private DateTime? _insertedDateTime;

		private string _lastChangedBy;

		private DateTime? _lastChangedDateTime;


		/// <summary>
		/// Indicates if this object needs to be inserted to the database.
		/// </summary>
		[JsonIgnore]
		public override bool ExistsInDatabase 
		{ 
			get{return SeqNum != 0;} 
		}

		[JsonIgnore]
		public override bool IsInsert 
		{
			get { return !ExistsInDatabase; }
		}

		public override string DefaultFriendlyIdentity
		{
			get	{ return SeqNum.ToString();
				}
		}

		public override string DefaultFriendlyName
		{
			get {return TABLE;}
		}

		/// <summary>
		/// Submit any changes to this object to the database.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			#pragma warning disable 0219
			OperationResponseList response = null;
			IDataValidator validator = null;
			#pragma warning restore 0219
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//	Determine if this is going to be an insert or a update.
					
					if (ExistsInDatabase == true) 
					{
						//	UPDATE
						//	======

						// Are there changes?

						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(response, skipValidation);

						// Validations Intergrated here, for this operation.

						if (skipValidation == false) 
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (response.IsError == false) 
						{
							bool first = true;
							bool wasitchanged = false;
							
							// data has passed basic sanity checks.
	
							cmd.CommandText 
								= "UPDATE [dbo].[EDC_810Header] "
								+ "SET ";

							if ((SenderID_Qualifier != _senderID_Qualifier) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[SenderID_Qualifier]=@SenderID_Qualifier";
								SqlHelper.AddWithValue(cmd,"@SenderID_Qualifier", SqlDbType.VarChar,SENDERID_QUALIFIER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SenderID_Qualifier));
								wasitchanged = true;
								first = false;
							}

							if ((SenderID != _senderID) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd,"@SenderID", SqlDbType.VarChar,SENDERID_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SenderID));
								wasitchanged = true;
								first = false;
							}

							if ((ReceiverID_Qualifier != _receiverID_Qualifier) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[ReceiverID_Qualifier]=@ReceiverID_Qualifier";
								SqlHelper.AddWithValue(cmd,"@ReceiverID_Qualifier", SqlDbType.VarChar,RECEIVERID_QUALIFIER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,ReceiverID_Qualifier));
								wasitchanged = true;
								first = false;
							}

							if ((ReceiverID != _receiverID) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[ReceiverID]=@ReceiverID";
								SqlHelper.AddWithValue(cmd,"@ReceiverID", SqlDbType.VarChar,RECEIVERID_SIZE ,AbstractBaseModel.EvalSqlString(false,true,ReceiverID));
								wasitchanged = true;
								first = false;
							}

							if ((InterChangeControlNum != _interChangeControlNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[InterChangeControlNum]=@InterChangeControlNum";
								SqlHelper.AddWithValue(cmd,"@InterChangeControlNum", SqlDbType.VarChar,INTERCHANGECONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,InterChangeControlNum));
								wasitchanged = true;
								first = false;
							}

							if ((GroupControlNum != _groupControlNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[GroupControlNum]=@GroupControlNum";
								SqlHelper.AddWithValue(cmd,"@GroupControlNum", SqlDbType.VarChar,GROUPCONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,GroupControlNum));
								wasitchanged = true;
								first = false;
							}

							if ((TransactionSetControlNum != _transactionSetControlNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[TransactionSetControlNum]=@TransactionSetControlNum";
								SqlHelper.AddWithValue(cmd,"@TransactionSetControlNum", SqlDbType.VarChar,TRANSACTIONSETCONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,TransactionSetControlNum));
								wasitchanged = true;
								first = false;
							}

							if ((BIG_1 != _bIG_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[BIG_1]=@BIG_1";
								SqlHelper.AddWithValue(cmd,"@BIG_1", SqlDbType.VarChar,BIG_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_1));
								wasitchanged = true;
								first = false;
							}

							if ((BIG_2 != _bIG_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[BIG_2]=@BIG_2";
								SqlHelper.AddWithValue(cmd,"@BIG_2", SqlDbType.VarChar,BIG_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_2));
								wasitchanged = true;
								first = false;
							}

							if ((BIG_3 != _bIG_3) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[BIG_3]=@BIG_3";
								SqlHelper.AddWithValue(cmd,"@BIG_3", SqlDbType.VarChar,BIG_3_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_3));
								wasitchanged = true;
								first = false;
							}

							if ((BIG_4 != _bIG_4) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[BIG_4]=@BIG_4";
								SqlHelper.AddWithValue(cmd,"@BIG_4", SqlDbType.VarChar,BIG_4_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_4));
								wasitchanged = true;
								first = false;
							}

							if ((BIG_7 != _bIG_7) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[BIG_7]=@BIG_7";
								SqlHelper.AddWithValue(cmd,"@BIG_7", SqlDbType.VarChar,BIG_7_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_7));
								wasitchanged = true;
								first = false;
							}

							if ((CUR_1 != _cUR_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CUR_1]=@CUR_1";
								SqlHelper.AddWithValue(cmd,"@CUR_1", SqlDbType.VarChar,CUR_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CUR_1));
								wasitchanged = true;
								first = false;
							}

							if ((CUR_2 != _cUR_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CUR_2]=@CUR_2";
								SqlHelper.AddWithValue(cmd,"@CUR_2", SqlDbType.VarChar,CUR_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CUR_2));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_ManNum != _rEF_1_ManNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_ManNum]=@REF_1_ManNum";
								SqlHelper.AddWithValue(cmd,"@REF_1_ManNum", SqlDbType.VarChar,REF_1_MANNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_ManNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_ManNum != _rEF_2_ManNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_ManNum]=@REF_2_ManNum";
								SqlHelper.AddWithValue(cmd,"@REF_2_ManNum", SqlDbType.VarChar,REF_2_MANNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_ManNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_BOL != _rEF_1_BOL) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_BOL]=@REF_1_BOL";
								SqlHelper.AddWithValue(cmd,"@REF_1_BOL", SqlDbType.VarChar,REF_1_BOL_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_BOL));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_BOL != _rEF_2_BOL) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_BOL]=@REF_2_BOL";
								SqlHelper.AddWithValue(cmd,"@REF_2_BOL", SqlDbType.VarChar,REF_2_BOL_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_BOL));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_DelOrder != _rEF_1_DelOrder) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_DelOrder]=@REF_1_DelOrder";
								SqlHelper.AddWithValue(cmd,"@REF_1_DelOrder", SqlDbType.VarChar,REF_1_DELORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_DelOrder));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_DelOrder != _rEF_2_DelOrder) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_DelOrder]=@REF_2_DelOrder";
								SqlHelper.AddWithValue(cmd,"@REF_2_DelOrder", SqlDbType.VarChar,REF_2_DELORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_DelOrder));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_OrgInvDate != _rEF_1_OrgInvDate) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_OrgInvDate]=@REF_1_OrgInvDate";
								SqlHelper.AddWithValue(cmd,"@REF_1_OrgInvDate", SqlDbType.VarChar,REF_1_ORGINVDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_OrgInvDate));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_OrgInvDate != _rEF_2_OrgInvDate) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_OrgInvDate]=@REF_2_OrgInvDate";
								SqlHelper.AddWithValue(cmd,"@REF_2_OrgInvDate", SqlDbType.VarChar,REF_2_ORGINVDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_OrgInvDate));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_OrgInvNum != _rEF_1_OrgInvNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_OrgInvNum]=@REF_1_OrgInvNum";
								SqlHelper.AddWithValue(cmd,"@REF_1_OrgInvNum", SqlDbType.VarChar,REF_1_ORGINVNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_OrgInvNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_OrgInvNum != _rEF_2_OrgInvNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_OrgInvNum]=@REF_2_OrgInvNum";
								SqlHelper.AddWithValue(cmd,"@REF_2_OrgInvNum", SqlDbType.VarChar,REF_2_ORGINVNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_OrgInvNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_Acct != _rEF_1_Acct) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_Acct]=@REF_1_Acct";
								SqlHelper.AddWithValue(cmd,"@REF_1_Acct", SqlDbType.VarChar,REF_1_ACCT_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Acct));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_Acct != _rEF_2_Acct) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_Acct]=@REF_2_Acct";
								SqlHelper.AddWithValue(cmd,"@REF_2_Acct", SqlDbType.VarChar,REF_2_ACCT_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Acct));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_Div != _rEF_1_Div) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_Div]=@REF_1_Div";
								SqlHelper.AddWithValue(cmd,"@REF_1_Div", SqlDbType.VarChar,REF_1_DIV_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Div));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_Div != _rEF_2_Div) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_Div]=@REF_2_Div";
								SqlHelper.AddWithValue(cmd,"@REF_2_Div", SqlDbType.VarChar,REF_2_DIV_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Div));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_VendNum != _rEF_1_VendNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_VendNum]=@REF_1_VendNum";
								SqlHelper.AddWithValue(cmd,"@REF_1_VendNum", SqlDbType.VarChar,REF_1_VENDNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_VendNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_VendNum != _rEF_2_VendNum) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_VendNum]=@REF_2_VendNum";
								SqlHelper.AddWithValue(cmd,"@REF_2_VendNum", SqlDbType.VarChar,REF_2_VENDNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_VendNum));
								wasitchanged = true;
								first = false;
							}

							if ((REF_1_Depart != _rEF_1_Depart) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_1_Depart]=@REF_1_Depart";
								SqlHelper.AddWithValue(cmd,"@REF_1_Depart", SqlDbType.VarChar,REF_1_DEPART_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Depart));
								wasitchanged = true;
								first = false;
							}

							if ((REF_2_Depart != _rEF_2_Depart) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[REF_2_Depart]=@REF_2_Depart";
								SqlHelper.AddWithValue(cmd,"@REF_2_Depart", SqlDbType.VarChar,REF_2_DEPART_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Depart));
								wasitchanged = true;
								first = false;
							}

							if ((N1_1_BuyGroup != _n1_1_BuyGroup) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_1_BuyGroup]=@N1_1_BuyGroup";
								SqlHelper.AddWithValue(cmd,"@N1_1_BuyGroup", SqlDbType.VarChar,N1_1_BUYGROUP_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_BuyGroup));
								wasitchanged = true;
								first = false;
							}

							if ((N1_2_BuyGroup != _n1_2_BuyGroup) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_2_BuyGroup]=@N1_2_BuyGroup";
								SqlHelper.AddWithValue(cmd,"@N1_2_BuyGroup", SqlDbType.VarChar,N1_2_BUYGROUP_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_BuyGroup));
								wasitchanged = true;
								first = false;
							}

							if ((N1_1_BillTo != _n1_1_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_1_BillTo]=@N1_1_BillTo";
								SqlHelper.AddWithValue(cmd,"@N1_1_BillTo", SqlDbType.VarChar,N1_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_2_BillTo != _n1_2_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_2_BillTo]=@N1_2_BillTo";
								SqlHelper.AddWithValue(cmd,"@N1_2_BillTo", SqlDbType.VarChar,N1_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_3_BillTo != _n1_3_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_3_BillTo]=@N1_3_BillTo";
								SqlHelper.AddWithValue(cmd,"@N1_3_BillTo", SqlDbType.VarChar,N1_3_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_3_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_4_BillTo != _n1_4_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_4_BillTo]=@N1_4_BillTo";
								SqlHelper.AddWithValue(cmd,"@N1_4_BillTo", SqlDbType.VarChar,N1_4_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_4_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_1_BillTo != _n3_1_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_1_BillTo]=@N3_1_BillTo";
								SqlHelper.AddWithValue(cmd,"@N3_1_BillTo", SqlDbType.VarChar,N3_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_2_BillTo != _n3_2_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_2_BillTo]=@N3_2_BillTo";
								SqlHelper.AddWithValue(cmd,"@N3_2_BillTo", SqlDbType.VarChar,N3_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_1_BillTo != _n4_1_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_1_BillTo]=@N4_1_BillTo";
								SqlHelper.AddWithValue(cmd,"@N4_1_BillTo", SqlDbType.VarChar,N4_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_2_BillTo != _n4_2_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_2_BillTo]=@N4_2_BillTo";
								SqlHelper.AddWithValue(cmd,"@N4_2_BillTo", SqlDbType.VarChar,N4_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_3_BillTo != _n4_3_BillTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_3_BillTo]=@N4_3_BillTo";
								SqlHelper.AddWithValue(cmd,"@N4_3_BillTo", SqlDbType.VarChar,N4_3_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_BillTo));
								wasitchanged = true;
								first = false;
							}

							if ((PER_1_Order != _pER_1_Order) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_1_Order]=@PER_1_Order";
								SqlHelper.AddWithValue(cmd,"@PER_1_Order", SqlDbType.VarChar,PER_1_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_1_Order));
								wasitchanged = true;
								first = false;
							}

							if ((PER_2_Order != _pER_2_Order) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_2_Order]=@PER_2_Order";
								SqlHelper.AddWithValue(cmd,"@PER_2_Order", SqlDbType.VarChar,PER_2_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_2_Order));
								wasitchanged = true;
								first = false;
							}

							if ((PER_3_Order != _pER_3_Order) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_3_Order]=@PER_3_Order";
								SqlHelper.AddWithValue(cmd,"@PER_3_Order", SqlDbType.VarChar,PER_3_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_3_Order));
								wasitchanged = true;
								first = false;
							}

							if ((PER_4_Order != _pER_4_Order) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_4_Order]=@PER_4_Order";
								SqlHelper.AddWithValue(cmd,"@PER_4_Order", SqlDbType.VarChar,PER_4_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_4_Order));
								wasitchanged = true;
								first = false;
							}

							if ((N1_1_ShipTo != _n1_1_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_1_ShipTo]=@N1_1_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N1_1_ShipTo", SqlDbType.VarChar,N1_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_2_ShipTo != _n1_2_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_2_ShipTo]=@N1_2_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N1_2_ShipTo", SqlDbType.VarChar,N1_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_1_ShipTo != _n3_1_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_1_ShipTo]=@N3_1_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N3_1_ShipTo", SqlDbType.VarChar,N3_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_2_ShipTo != _n3_2_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_2_ShipTo]=@N3_2_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N3_2_ShipTo", SqlDbType.VarChar,N3_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_1_ShipTo != _n4_1_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_1_ShipTo]=@N4_1_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N4_1_ShipTo", SqlDbType.VarChar,N4_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_2_ShipTo != _n4_2_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_2_ShipTo]=@N4_2_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N4_2_ShipTo", SqlDbType.VarChar,N4_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_3_ShipTo != _n4_3_ShipTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_3_ShipTo]=@N4_3_ShipTo";
								SqlHelper.AddWithValue(cmd,"@N4_3_ShipTo", SqlDbType.VarChar,N4_3_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_ShipTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_1_OrderBy != _n1_1_OrderBy) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_1_OrderBy]=@N1_1_OrderBy";
								SqlHelper.AddWithValue(cmd,"@N1_1_OrderBy", SqlDbType.VarChar,N1_1_ORDERBY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_OrderBy));
								wasitchanged = true;
								first = false;
							}

							if ((N1_2_OrderBy != _n1_2_OrderBy) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_2_OrderBy]=@N1_2_OrderBy";
								SqlHelper.AddWithValue(cmd,"@N1_2_OrderBy", SqlDbType.VarChar,N1_2_ORDERBY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_OrderBy));
								wasitchanged = true;
								first = false;
							}

							if ((PER_1_Delivery != _pER_1_Delivery) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_1_Delivery]=@PER_1_Delivery";
								SqlHelper.AddWithValue(cmd,"@PER_1_Delivery", SqlDbType.VarChar,PER_1_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_1_Delivery));
								wasitchanged = true;
								first = false;
							}

							if ((PER_2_Delivery != _pER_2_Delivery) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_2_Delivery]=@PER_2_Delivery";
								SqlHelper.AddWithValue(cmd,"@PER_2_Delivery", SqlDbType.VarChar,PER_2_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_2_Delivery));
								wasitchanged = true;
								first = false;
							}

							if ((PER_3_Delivery != _pER_3_Delivery) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_3_Delivery]=@PER_3_Delivery";
								SqlHelper.AddWithValue(cmd,"@PER_3_Delivery", SqlDbType.VarChar,PER_3_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_3_Delivery));
								wasitchanged = true;
								first = false;
							}

							if ((PER_4_Delivery != _pER_4_Delivery) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[PER_4_Delivery]=@PER_4_Delivery";
								SqlHelper.AddWithValue(cmd,"@PER_4_Delivery", SqlDbType.VarChar,PER_4_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_4_Delivery));
								wasitchanged = true;
								first = false;
							}

							if ((N1_1_RemitTo != _n1_1_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_1_RemitTo]=@N1_1_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N1_1_RemitTo", SqlDbType.VarChar,N1_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N1_2_RemitTo != _n1_2_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N1_2_RemitTo]=@N1_2_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N1_2_RemitTo", SqlDbType.VarChar,N1_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_1_RemitTo != _n3_1_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_1_RemitTo]=@N3_1_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N3_1_RemitTo", SqlDbType.VarChar,N3_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N3_2_RemitTo != _n3_2_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N3_2_RemitTo]=@N3_2_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N3_2_RemitTo", SqlDbType.VarChar,N3_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_1_RemitTo != _n4_1_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_1_RemitTo]=@N4_1_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N4_1_RemitTo", SqlDbType.VarChar,N4_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_2_RemitTo != _n4_2_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_2_RemitTo]=@N4_2_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N4_2_RemitTo", SqlDbType.VarChar,N4_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((N4_3_RemitTo != _n4_3_RemitTo) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[N4_3_RemitTo]=@N4_3_RemitTo";
								SqlHelper.AddWithValue(cmd,"@N4_3_RemitTo", SqlDbType.VarChar,N4_3_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_RemitTo));
								wasitchanged = true;
								first = false;
							}

							if ((DTM_1_ShipDate != _dTM_1_ShipDate) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[DTM_1_ShipDate]=@DTM_1_ShipDate";
								SqlHelper.AddWithValue(cmd,"@DTM_1_ShipDate", SqlDbType.VarChar,DTM_1_SHIPDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,DTM_1_ShipDate));
								wasitchanged = true;
								first = false;
							}

							if ((DTM_2_ShipDate != _dTM_2_ShipDate) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[DTM_2_ShipDate]=@DTM_2_ShipDate";
								SqlHelper.AddWithValue(cmd,"@DTM_2_ShipDate", SqlDbType.VarChar,DTM_2_SHIPDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,DTM_2_ShipDate));
								wasitchanged = true;
								first = false;
							}

							if ((FOB_1 != _fOB_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[FOB_1]=@FOB_1";
								SqlHelper.AddWithValue(cmd,"@FOB_1", SqlDbType.VarChar,FOB_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_1));
								wasitchanged = true;
								first = false;
							}

							if ((FOB_2 != _fOB_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[FOB_2]=@FOB_2";
								SqlHelper.AddWithValue(cmd,"@FOB_2", SqlDbType.VarChar,FOB_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_2));
								wasitchanged = true;
								first = false;
							}

							if ((FOB_3 != _fOB_3) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[FOB_3]=@FOB_3";
								SqlHelper.AddWithValue(cmd,"@FOB_3", SqlDbType.VarChar,FOB_3_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_3));
								wasitchanged = true;
								first = false;
							}

							if ((TDS_1 != _tDS_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[TDS_1]=@TDS_1";
								SqlHelper.AddWithValue(cmd,"@TDS_1", TDS_1);
								wasitchanged = true;
								first = false;
							}

							if ((TDS_2 != _tDS_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[TDS_2]=@TDS_2";
								SqlHelper.AddWithValue(cmd,"@TDS_2", TDS_2);
								wasitchanged = true;
								first = false;
							}

							if ((TDS_3 != _tDS_3) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[TDS_3]=@TDS_3";
								SqlHelper.AddWithValue(cmd,"@TDS_3", TDS_3);
								wasitchanged = true;
								first = false;
							}

							if ((TDS_4 != _tDS_4) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[TDS_4]=@TDS_4";
								SqlHelper.AddWithValue(cmd,"@TDS_4", TDS_4);
								wasitchanged = true;
								first = false;
							}

							if ((CAD_1 != _cAD_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CAD_1]=@CAD_1";
								SqlHelper.AddWithValue(cmd,"@CAD_1", SqlDbType.VarChar,CAD_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_1));
								wasitchanged = true;
								first = false;
							}

							if ((CAD_4 != _cAD_4) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CAD_4]=@CAD_4";
								SqlHelper.AddWithValue(cmd,"@CAD_4", SqlDbType.VarChar,CAD_4_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_4));
								wasitchanged = true;
								first = false;
							}

							if ((CAD_5 != _cAD_5) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CAD_5]=@CAD_5";
								SqlHelper.AddWithValue(cmd,"@CAD_5", SqlDbType.VarChar,CAD_5_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_5));
								wasitchanged = true;
								first = false;
							}

							if ((CAD_7 != _cAD_7) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CAD_7]=@CAD_7";
								SqlHelper.AddWithValue(cmd,"@CAD_7", SqlDbType.VarChar,CAD_7_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_7));
								wasitchanged = true;
								first = false;
							}

							if ((CAD_8 != _cAD_8) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CAD_8]=@CAD_8";
								SqlHelper.AddWithValue(cmd,"@CAD_8", SqlDbType.VarChar,CAD_8_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_8));
								wasitchanged = true;
								first = false;
							}

							if ((CTT_1 != _cTT_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[CTT_1]=@CTT_1";
								SqlHelper.AddWithValue(cmd,"@CTT_1", CTT_1);
								wasitchanged = true;
								first = false;
							}

							if ((SE_1 != _sE_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[SE_1]=@SE_1";
								SqlHelper.AddWithValue(cmd,"@SE_1", SE_1);
								wasitchanged = true;
								first = false;
							}

							if ((SE_2 != _sE_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[SE_2]=@SE_2";
								SqlHelper.AddWithValue(cmd,"@SE_2", SqlDbType.VarChar,SE_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SE_2));
								wasitchanged = true;
								first = false;
							}

							if ((GE_1 != _gE_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[GE_1]=@GE_1";
								SqlHelper.AddWithValue(cmd,"@GE_1", GE_1);
								wasitchanged = true;
								first = false;
							}

							if ((GE_2 != _gE_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[GE_2]=@GE_2";
								SqlHelper.AddWithValue(cmd,"@GE_2", SqlDbType.VarChar,GE_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,GE_2));
								wasitchanged = true;
								first = false;
							}

							if ((IEA_1 != _iEA_1) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[IEA_1]=@IEA_1";
								SqlHelper.AddWithValue(cmd,"@IEA_1", IEA_1);
								wasitchanged = true;
								first = false;
							}

							if ((IEA_2 != _iEA_2) ) 
							{
								cmd.CommandText 
									+= (first? "" : ",") + "[IEA_2]=@IEA_2";
								SqlHelper.AddWithValue(cmd,"@IEA_2", SqlDbType.VarChar,IEA_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,IEA_2));
								wasitchanged = true;
								first = false;
							}

							cmd.CommandText 
								+= " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);

							// Validate the last changed date table while we are in the controlled space - add the construction date in on
							// save.
							
							if (LastChangedDateTime == null) 
							{
								// No timestamp, its not perfect but match on a missing value.
								
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime",LastChangedDateTime.Value);
							}

							// Make the call if necessary, note if skip validation is passed in and we find
							// that we didn't make any changes then don't treat this as an error

							if (wasitchanged == true) 
							{
								SqlResponse sqlresponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save",sqlresponse);
								if (sqlresponse.IsError == false) {Refresh();}
							}

							// Done with the save , before posting to the history db get the row we just created on this server
							// this matters in the case of a foreign key.
							
							PostSave(response, skipValidation);
						}
					}
					else
					{
						//	INSERT
						//	======
						
						// Are there changes?

						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(response, skipValidation);

						// Validations Intergrated here, for this operation.

						if (skipValidation == false) 
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						
						if (response.IsError == false) 
						{
							//	Insert until error - data has passed basic sanity checks.

							cmd.CommandText 
								= "INSERT INTO [dbo].[EDC_810Header] ("
								+ "[SenderID_Qualifier],[SenderID],[ReceiverID_Qualifier],[ReceiverID],[InterChangeControlNum],[GroupControlNum],[TransactionSetControlNum],[BIG_1],[BIG_2],[BIG_3],"
								+ "[BIG_4],[BIG_7],[CUR_1],[CUR_2],[REF_1_ManNum],[REF_2_ManNum],[REF_1_BOL],[REF_2_BOL],[REF_1_DelOrder],[REF_2_DelOrder],[REF_1_OrgInvDate],"
								+ "[REF_2_OrgInvDate],[REF_1_OrgInvNum],[REF_2_OrgInvNum],[REF_1_Acct],[REF_2_Acct],[REF_1_Div],[REF_2_Div],[REF_1_VendNum],[REF_2_VendNum],[REF_1_Depart],"
								+ "[REF_2_Depart],[N1_1_BuyGroup],[N1_2_BuyGroup],[N1_1_BillTo],[N1_2_BillTo],[N1_3_BillTo],[N1_4_BillTo],[N3_1_BillTo],[N3_2_BillTo],"
								+ "[N4_1_BillTo],[N4_2_BillTo],[N4_3_BillTo],[PER_1_Order],[PER_2_Order],[PER_3_Order],[PER_4_Order],[N1_1_ShipTo],[N1_2_ShipTo],[N3_1_ShipTo],"
								+ "[N3_2_ShipTo],[N4_1_ShipTo],[N4_2_ShipTo],[N4_3_ShipTo],[N1_1_OrderBy],[N1_2_OrderBy],[PER_1_Delivery],[PER_2_Delivery],[PER_3_Delivery],[PER_4_Delivery],"
								+ "[N1_1_RemitTo],[N1_2_RemitTo],[N3_1_RemitTo],[N3_2_RemitTo],[N4_1_RemitTo],[N4_2_RemitTo],[N4_3_RemitTo],[DTM_1_ShipDate],[DTM_2_ShipDate],[FOB_1],"
								+ "[FOB_2],[FOB_3],[TDS_1],[TDS_2],[TDS_3],[TDS_4],[CAD_1],[CAD_4],[CAD_5],[CAD_7],"
								+ "[CAD_8],[CTT_1],[SE_1],[SE_2],[GE_1],[GE_2],[IEA_1],[IEA_2]"
								+ ") VALUES ("
								+ "@SenderID_Qualifier,@SenderID,@ReceiverID_Qualifier,@ReceiverID,@InterChangeControlNum,@GroupControlNum,@TransactionSetControlNum,@BIG_1,@BIG_2,@BIG_3,"
								+ "@BIG_4,@BIG_7,@CUR_1,@CUR_2,@REF_1_ManNum,@REF_2_ManNum,@REF_1_BOL,@REF_2_BOL,@REF_1_DelOrder,@REF_2_DelOrder,@REF_1_OrgInvDate,"
								+ "@REF_2_OrgInvDate,@REF_1_OrgInvNum,@REF_2_OrgInvNum,@REF_1_Acct,@REF_2_Acct,@REF_1_Div,@REF_2_Div,@REF_1_VendNum,@REF_2_VendNum,@REF_1_Depart,"
								+ "@REF_2_Depart,@N1_1_BuyGroup,@N1_2_BuyGroup,@N1_1_BillTo,@N1_2_BillTo,@N1_3_BillTo,@N1_4_BillTo,@N3_1_BillTo,@N3_2_BillTo,"
								+ "@N4_1_BillTo,@N4_2_BillTo,@N4_3_BillTo,@PER_1_Order,@PER_2_Order,@PER_3_Order,@PER_4_Order,@N1_1_ShipTo,@N1_2_ShipTo,@N3_1_ShipTo,"
								+ "@N3_2_ShipTo,@N4_1_ShipTo,@N4_2_ShipTo,@N4_3_ShipTo,@N1_1_OrderBy,@N1_2_OrderBy,@PER_1_Delivery,@PER_2_Delivery,@PER_3_Delivery,@PER_4_Delivery,"
								+ "@N1_1_RemitTo,@N1_2_RemitTo,@N3_1_RemitTo,@N3_2_RemitTo,@N4_1_RemitTo,@N4_2_RemitTo,@N4_3_RemitTo,@DTM_1_ShipDate,@DTM_2_ShipDate,@FOB_1,"
								+ "@FOB_2,@FOB_3,@TDS_1,@TDS_2,@TDS_3,@TDS_4,@CAD_1,@CAD_4,@CAD_5,@CAD_7,"
								+ "@CAD_8,@CTT_1,@SE_1,@SE_2,@GE_1,@GE_2,@IEA_1,@IEA_2"
								+ ")";
							
							//	Provide AbstractModel.EvalSqlString(false,true, ... to coerce empty strings to NULL as needed.

							SqlHelper.AddWithValue(cmd,"@SenderID_Qualifier", SqlDbType.VarChar,SENDERID_QUALIFIER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SenderID_Qualifier));
							SqlHelper.AddWithValue(cmd,"@SenderID", SqlDbType.VarChar,SENDERID_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SenderID));
							SqlHelper.AddWithValue(cmd,"@ReceiverID_Qualifier", SqlDbType.VarChar,RECEIVERID_QUALIFIER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,ReceiverID_Qualifier));
							SqlHelper.AddWithValue(cmd,"@ReceiverID", SqlDbType.VarChar,RECEIVERID_SIZE ,AbstractBaseModel.EvalSqlString(false,true,ReceiverID));
							SqlHelper.AddWithValue(cmd,"@InterChangeControlNum", SqlDbType.VarChar,INTERCHANGECONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,InterChangeControlNum));
							SqlHelper.AddWithValue(cmd,"@GroupControlNum", SqlDbType.VarChar,GROUPCONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,GroupControlNum));
							SqlHelper.AddWithValue(cmd,"@TransactionSetControlNum", SqlDbType.VarChar,TRANSACTIONSETCONTROLNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,TransactionSetControlNum));
							SqlHelper.AddWithValue(cmd,"@BIG_1", SqlDbType.VarChar,BIG_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_1));
							SqlHelper.AddWithValue(cmd,"@BIG_2", SqlDbType.VarChar,BIG_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_2));
							SqlHelper.AddWithValue(cmd,"@BIG_3", SqlDbType.VarChar,BIG_3_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_3));
							SqlHelper.AddWithValue(cmd,"@BIG_4", SqlDbType.VarChar,BIG_4_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_4));
							SqlHelper.AddWithValue(cmd,"@BIG_7", SqlDbType.VarChar,BIG_7_SIZE ,AbstractBaseModel.EvalSqlString(false,true,BIG_7));
							SqlHelper.AddWithValue(cmd,"@CUR_1", SqlDbType.VarChar,CUR_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CUR_1));
							SqlHelper.AddWithValue(cmd,"@CUR_2", SqlDbType.VarChar,CUR_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CUR_2));
							SqlHelper.AddWithValue(cmd,"@REF_1_ManNum", SqlDbType.VarChar,REF_1_MANNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_ManNum));
							SqlHelper.AddWithValue(cmd,"@REF_2_ManNum", SqlDbType.VarChar,REF_2_MANNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_ManNum));
							SqlHelper.AddWithValue(cmd,"@REF_1_BOL", SqlDbType.VarChar,REF_1_BOL_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_BOL));
							SqlHelper.AddWithValue(cmd,"@REF_2_BOL", SqlDbType.VarChar,REF_2_BOL_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_BOL));
							SqlHelper.AddWithValue(cmd,"@REF_1_DelOrder", SqlDbType.VarChar,REF_1_DELORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_DelOrder));
							SqlHelper.AddWithValue(cmd,"@REF_2_DelOrder", SqlDbType.VarChar,REF_2_DELORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_DelOrder));
							SqlHelper.AddWithValue(cmd,"@REF_1_OrgInvDate", SqlDbType.VarChar,REF_1_ORGINVDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_OrgInvDate));
							SqlHelper.AddWithValue(cmd,"@REF_2_OrgInvDate", SqlDbType.VarChar,REF_2_ORGINVDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_OrgInvDate));
							SqlHelper.AddWithValue(cmd,"@REF_1_OrgInvNum", SqlDbType.VarChar,REF_1_ORGINVNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_OrgInvNum));
							SqlHelper.AddWithValue(cmd,"@REF_2_OrgInvNum", SqlDbType.VarChar,REF_2_ORGINVNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_OrgInvNum));
							SqlHelper.AddWithValue(cmd,"@REF_1_Acct", SqlDbType.VarChar,REF_1_ACCT_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Acct));
							SqlHelper.AddWithValue(cmd,"@REF_2_Acct", SqlDbType.VarChar,REF_2_ACCT_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Acct));
							SqlHelper.AddWithValue(cmd,"@REF_1_Div", SqlDbType.VarChar,REF_1_DIV_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Div));
							SqlHelper.AddWithValue(cmd,"@REF_2_Div", SqlDbType.VarChar,REF_2_DIV_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Div));
							SqlHelper.AddWithValue(cmd,"@REF_1_VendNum", SqlDbType.VarChar,REF_1_VENDNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_VendNum));
							SqlHelper.AddWithValue(cmd,"@REF_2_VendNum", SqlDbType.VarChar,REF_2_VENDNUM_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_VendNum));
							SqlHelper.AddWithValue(cmd,"@REF_1_Depart", SqlDbType.VarChar,REF_1_DEPART_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_1_Depart));
							SqlHelper.AddWithValue(cmd,"@REF_2_Depart", SqlDbType.VarChar,REF_2_DEPART_SIZE ,AbstractBaseModel.EvalSqlString(false,true,REF_2_Depart));
							SqlHelper.AddWithValue(cmd,"@N1_1_BuyGroup", SqlDbType.VarChar,N1_1_BUYGROUP_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_BuyGroup));
							SqlHelper.AddWithValue(cmd,"@N1_2_BuyGroup", SqlDbType.VarChar,N1_2_BUYGROUP_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_BuyGroup));
							SqlHelper.AddWithValue(cmd,"@N1_1_BillTo", SqlDbType.VarChar,N1_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_BillTo));
							SqlHelper.AddWithValue(cmd,"@N1_2_BillTo", SqlDbType.VarChar,N1_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_BillTo));
							SqlHelper.AddWithValue(cmd,"@N1_3_BillTo", SqlDbType.VarChar,N1_3_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_3_BillTo));
							SqlHelper.AddWithValue(cmd,"@N1_4_BillTo", SqlDbType.VarChar,N1_4_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_4_BillTo));
							SqlHelper.AddWithValue(cmd,"@N3_1_BillTo", SqlDbType.VarChar,N3_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_BillTo));
							SqlHelper.AddWithValue(cmd,"@N3_2_BillTo", SqlDbType.VarChar,N3_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_BillTo));
							SqlHelper.AddWithValue(cmd,"@N4_1_BillTo", SqlDbType.VarChar,N4_1_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_BillTo));
							SqlHelper.AddWithValue(cmd,"@N4_2_BillTo", SqlDbType.VarChar,N4_2_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_BillTo));
							SqlHelper.AddWithValue(cmd,"@N4_3_BillTo", SqlDbType.VarChar,N4_3_BILLTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_BillTo));
							SqlHelper.AddWithValue(cmd,"@PER_1_Order", SqlDbType.VarChar,PER_1_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_1_Order));
							SqlHelper.AddWithValue(cmd,"@PER_2_Order", SqlDbType.VarChar,PER_2_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_2_Order));
							SqlHelper.AddWithValue(cmd,"@PER_3_Order", SqlDbType.VarChar,PER_3_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_3_Order));
							SqlHelper.AddWithValue(cmd,"@PER_4_Order", SqlDbType.VarChar,PER_4_ORDER_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_4_Order));
							SqlHelper.AddWithValue(cmd,"@N1_1_ShipTo", SqlDbType.VarChar,N1_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N1_2_ShipTo", SqlDbType.VarChar,N1_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N3_1_ShipTo", SqlDbType.VarChar,N3_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N3_2_ShipTo", SqlDbType.VarChar,N3_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N4_1_ShipTo", SqlDbType.VarChar,N4_1_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N4_2_ShipTo", SqlDbType.VarChar,N4_2_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N4_3_ShipTo", SqlDbType.VarChar,N4_3_SHIPTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_ShipTo));
							SqlHelper.AddWithValue(cmd,"@N1_1_OrderBy", SqlDbType.VarChar,N1_1_ORDERBY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_OrderBy));
							SqlHelper.AddWithValue(cmd,"@N1_2_OrderBy", SqlDbType.VarChar,N1_2_ORDERBY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_OrderBy));
							SqlHelper.AddWithValue(cmd,"@PER_1_Delivery", SqlDbType.VarChar,PER_1_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_1_Delivery));
							SqlHelper.AddWithValue(cmd,"@PER_2_Delivery", SqlDbType.VarChar,PER_2_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_2_Delivery));
							SqlHelper.AddWithValue(cmd,"@PER_3_Delivery", SqlDbType.VarChar,PER_3_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_3_Delivery));
							SqlHelper.AddWithValue(cmd,"@PER_4_Delivery", SqlDbType.VarChar,PER_4_DELIVERY_SIZE ,AbstractBaseModel.EvalSqlString(false,true,PER_4_Delivery));
							SqlHelper.AddWithValue(cmd,"@N1_1_RemitTo", SqlDbType.VarChar,N1_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_1_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N1_2_RemitTo", SqlDbType.VarChar,N1_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N1_2_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N3_1_RemitTo", SqlDbType.VarChar,N3_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_1_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N3_2_RemitTo", SqlDbType.VarChar,N3_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N3_2_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N4_1_RemitTo", SqlDbType.VarChar,N4_1_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_1_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N4_2_RemitTo", SqlDbType.VarChar,N4_2_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_2_RemitTo));
							SqlHelper.AddWithValue(cmd,"@N4_3_RemitTo", SqlDbType.VarChar,N4_3_REMITTO_SIZE ,AbstractBaseModel.EvalSqlString(false,true,N4_3_RemitTo));
							SqlHelper.AddWithValue(cmd,"@DTM_1_ShipDate", SqlDbType.VarChar,DTM_1_SHIPDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,DTM_1_ShipDate));
							SqlHelper.AddWithValue(cmd,"@DTM_2_ShipDate", SqlDbType.VarChar,DTM_2_SHIPDATE_SIZE ,AbstractBaseModel.EvalSqlString(false,true,DTM_2_ShipDate));
							SqlHelper.AddWithValue(cmd,"@FOB_1", SqlDbType.VarChar,FOB_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_1));
							SqlHelper.AddWithValue(cmd,"@FOB_2", SqlDbType.VarChar,FOB_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_2));
							SqlHelper.AddWithValue(cmd,"@FOB_3", SqlDbType.VarChar,FOB_3_SIZE ,AbstractBaseModel.EvalSqlString(false,true,FOB_3));
							SqlHelper.AddWithValue(cmd,"@TDS_1", TDS_1);
							SqlHelper.AddWithValue(cmd,"@TDS_2", TDS_2);
							SqlHelper.AddWithValue(cmd,"@TDS_3", TDS_3);
							SqlHelper.AddWithValue(cmd,"@TDS_4", TDS_4);
							SqlHelper.AddWithValue(cmd,"@CAD_1", SqlDbType.VarChar,CAD_1_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_1));
							SqlHelper.AddWithValue(cmd,"@CAD_4", SqlDbType.VarChar,CAD_4_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_4));
							SqlHelper.AddWithValue(cmd,"@CAD_5", SqlDbType.VarChar,CAD_5_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_5));
							SqlHelper.AddWithValue(cmd,"@CAD_7", SqlDbType.VarChar,CAD_7_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_7));
							SqlHelper.AddWithValue(cmd,"@CAD_8", SqlDbType.VarChar,CAD_8_SIZE ,AbstractBaseModel.EvalSqlString(false,true,CAD_8));
							SqlHelper.AddWithValue(cmd,"@CTT_1", CTT_1);
							SqlHelper.AddWithValue(cmd,"@SE_1", SE_1);
							SqlHelper.AddWithValue(cmd,"@SE_2", SqlDbType.VarChar,SE_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,SE_2));
							SqlHelper.AddWithValue(cmd,"@GE_1", GE_1);
							SqlHelper.AddWithValue(cmd,"@GE_2", SqlDbType.VarChar,GE_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,GE_2));
							SqlHelper.AddWithValue(cmd,"@IEA_1", IEA_1);
							SqlHelper.AddWithValue(cmd,"@IEA_2", SqlDbType.VarChar,IEA_2_SIZE ,AbstractBaseModel.EvalSqlString(false,true,IEA_2));

							SqlResponse sqlresponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save",sqlresponse);
							if (sqlresponse.IsError == false) {SeqNum = sqlresponse.Identity; Refresh();}

							// Done with the save , before posting to the history db get the row we just created
							// on this server this matters in the case of a foreign key.
							
							PostSave(response, skipValidation);
						}			
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save",exc);
			}
			return response;
		}


		public override bool Refresh()
		{
			bool exists = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText 
						=  BASE_QUERY
						+  "WHERE [SeqNum]=@SeqNum";
					
					SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							exists = true;
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				exists = false;
			}
			return exists;
		}
			
		public static EDC_810Header Get(int SeqNum)
		{
			// Return single EDC_810Header based on call parameters.
			EDC_810Header result = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText 
						=  BASE_QUERY
						+  "WHERE [SeqNum]=@SeqNum";
					
					SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new Common.EDC_810Header(rs);
						
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				result = null;
			}
			return result;
		}

		public static List<EDC_810Header> Get(List<int> SeqNum)
		{
			// A general purpose query function can be crafted from the clauses returned below, common table expressions can be used to 
			// surface results that are otherwise obstructed.  Review the SqlHelper.AddSqlInClause call to verify it's available in all database engines.
			// One can couple various clauses togeather, there are transact friendly constraints on the WITH-AS-SELECT (CTE)  usage
			// in addition one can use a materialize temporary table as an intermediary.

			List<EDC_810Header> results = new List<EDC_810Header>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText 
						= BASE_QUERY 
						+ "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd,"@Param","[SeqNum]",SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							results.Add(new Common.EDC_810Header(rs));
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				results = new List<EDC_810Header>();
			}
			return results;
		}


		/// <summary>
		/// Reset member variables to the collected cache.
		/// </summary>
		public void ResetFromCached()
		{
			// cached values come from a Direct Database access.
			// the purpose of this so that external agents can load and refresh data cleanly.
			
			SeqNum = _seqNum;
			SenderID_Qualifier = _senderID_Qualifier;
			SenderID = _senderID;
			ReceiverID_Qualifier = _receiverID_Qualifier;
			ReceiverID = _receiverID;
			InterChangeControlNum = _interChangeControlNum;
			GroupControlNum = _groupControlNum;
			TransactionSetControlNum = _transactionSetControlNum;
			BIG_1 = _bIG_1;
			BIG_2 = _bIG_2;
			BIG_3 = _bIG_3;
			BIG_4 = _bIG_4;
			BIG_7 = _bIG_7;
			CUR_1 = _cUR_1;
			CUR_2 = _cUR_2;
			REF_1_ManNum = _rEF_1_ManNum;
			REF_2_ManNum = _rEF_2_ManNum;
			REF_1_BOL = _rEF_1_BOL;
			REF_2_BOL = _rEF_2_BOL;
			REF_1_DelOrder = _rEF_1_DelOrder;
			REF_2_DelOrder = _rEF_2_DelOrder;
			REF_1_OrgInvDate = _rEF_1_OrgInvDate;
			REF_2_OrgInvDate = _rEF_2_OrgInvDate;
			REF_1_OrgInvNum = _rEF_1_OrgInvNum;
			REF_2_OrgInvNum = _rEF_2_OrgInvNum;
			REF_1_Acct = _rEF_1_Acct;
			REF_2_Acct = _rEF_2_Acct;
			REF_1_Div = _rEF_1_Div;
			REF_2_Div = _rEF_2_Div;
			REF_1_VendNum = _rEF_1_VendNum;
			REF_2_VendNum = _rEF_2_VendNum;
			REF_1_Depart = _rEF_1_Depart;
			REF_2_Depart = _rEF_2_Depart;
			N1_1_BuyGroup = _n1_1_BuyGroup;
			N1_2_BuyGroup = _n1_2_BuyGroup;
			N1_1_BillTo = _n1_1_BillTo;
			N1_2_BillTo = _n1_2_BillTo;
			N1_3_BillTo = _n1_3_BillTo;
			N1_4_BillTo = _n1_4_BillTo;
			N3_1_BillTo = _n3_1_BillTo;
			N3_2_BillTo = _n3_2_BillTo;
			N4_1_BillTo = _n4_1_BillTo;
			N4_2_BillTo = _n4_2_BillTo;
			N4_3_BillTo = _n4_3_BillTo;
			PER_1_Order = _pER_1_Order;
			PER_2_Order = _pER_2_Order;
			PER_3_Order = _pER_3_Order;
			PER_4_Order = _pER_4_Order;
			N1_1_ShipTo = _n1_1_ShipTo;
			N1_2_ShipTo = _n1_2_ShipTo;
			N3_1_ShipTo = _n3_1_ShipTo;
			N3_2_ShipTo = _n3_2_ShipTo;
			N4_1_ShipTo = _n4_1_ShipTo;
			N4_2_ShipTo = _n4_2_ShipTo;
			N4_3_ShipTo = _n4_3_ShipTo;
			N1_1_OrderBy = _n1_1_OrderBy;
			N1_2_OrderBy = _n1_2_OrderBy;
			PER_1_Delivery = _pER_1_Delivery;
			PER_2_Delivery = _pER_2_Delivery;
			PER_3_Delivery = _pER_3_Delivery;
			PER_4_Delivery = _pER_4_Delivery;
			N1_1_RemitTo = _n1_1_RemitTo;
			N1_2_RemitTo = _n1_2_RemitTo;
			N3_1_RemitTo = _n3_1_RemitTo;
			N3_2_RemitTo = _n3_2_RemitTo;
			N4_1_RemitTo = _n4_1_RemitTo;
			N4_2_RemitTo = _n4_2_RemitTo;
			N4_3_RemitTo = _n4_3_RemitTo;
			DTM_1_ShipDate = _dTM_1_ShipDate;
			DTM_2_ShipDate = _dTM_2_ShipDate;
			FOB_1 = _fOB_1;
			FOB_2 = _fOB_2;
			FOB_3 = _fOB_3;
			TDS_1 = _tDS_1;
			TDS_2 = _tDS_2;
			TDS_3 = _tDS_3;
			TDS_4 = _tDS_4;
			CAD_1 = _cAD_1;
			CAD_4 = _cAD_4;
			CAD_5 = _cAD_5;
			CAD_7 = _cAD_7;
			CAD_8 = _cAD_8;
			CTT_1 = _cTT_1;
			SE_1 = _sE_1;
			SE_2 = _sE_2;
			GE_1 = _gE_1;
			GE_2 = _gE_2;
			IEA_1 = _iEA_1;
			IEA_2 = _iEA_2;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Removes from the database the underlying entity.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (skipValidation == false) 
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
			
					if (response.IsError == false) 
					{
						cmd.CommandText 
							= "DELETE FROM [dbo].[EDC_810Header] "
							+ "WHERE [SeqNum]=@SeqNum";
						
						SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);

						SqlResponse sqlresponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlresponse);
						PostDelete(response);
						if (sqlresponse.IsError == false) {SeqNum = _seqNum = 0; InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null; LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;}
						
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				response.AddResult("Delete",exc);
			}
			return response;
		}
		
		public override string ToString()
		{
			return "EDC_810Header";
		}
		
		public override bool Equals(object obj)
		{
			return obj != null && obj is EDC_810Header && ((EDC_810Header)obj).SeqNum ==  SeqNum;
		}

		public override int GetHashCode()
		{
			// Return the hashcode of the primary key.
			return SeqNum.GetHashCode();
		}


#endregion

	}
}
