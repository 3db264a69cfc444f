/*
 * Maps rows of the EDC_FunctionalAck table to objects and writes changes back. Each column has a
 * public property and a private shadow field: the constructors, Init and ResetFromCached set both,
 * while callers and Merge set only the property. Save inserts an instance whose SeqNum is 0 and
 * takes the new identity as its SeqNum. Otherwise it updates only the columns whose property
 * differs from its shadow, and LastChangedDateTime guards that update. A successful write ends in
 * Refresh, which re-reads the row through Init so that property and shadow agree again. Get loads
 * rows by key, and Delete removes one.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
   /// <summary>
   /// The overrides below decide identity, the insert-or-update choice and persistence. The hooks
   /// AddOnInit, PreSave, PostSave, PostDelete and GetDataValidator are called at fixed points in
   /// the constructors, Merge, Save and Delete, so moving a call changes what those hooks can see.
   /// </summary>
   public class EDC_FunctionalAck : AbstractModel
   {
      #region constants

      /// <summary>
      /// Every catch block in this class logs the exception here and then turns the failure into a
      /// return value (a result list, false, null or an empty list) instead of rethrowing it.
      /// </summary>
      private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_FunctionalAck).FullName);

      /// <summary>
      /// Serves as DefaultFriendlyName and as the ToString result. The SQL text in this class
      /// spells the table name out literally, so a renamed table must be changed both here and in
      /// each statement.
      /// </summary>
      public static readonly string TABLE = "EDC_FunctionalAck";

      /// <summary>
      /// These names match the bracketed column names in BASE_QUERY, the UPDATE fragments and the
      /// INSERT text, but that SQL is written out literally rather than built from these fields. A
      /// renamed column must therefore be changed in every one of those places.
      /// </summary>
      public static readonly string CN_SeqNum = "SeqNum";
      public static readonly string CN_ISA_AuthInfoQualifier = "ISA_AuthInfoQualifier";
      public static readonly string CN_ISA_AuthInfo = "ISA_AuthInfo";
      public static readonly string CN_ISA_SecurityQualifier = "ISA_SecurityQualifier";
      public static readonly string CN_ISA_Security = "ISA_Security";
      public static readonly string CN_ISA_SenderIDQualifier = "ISA_SenderIDQualifier";
      public static readonly string CN_ISA_SenderID = "ISA_SenderID";
      public static readonly string CN_ISA_ReceiverIDQualifier = "ISA_ReceiverIDQualifier";
      public static readonly string CN_ISA_ReceiverID = "ISA_ReceiverID";
      public static readonly string CN_ISA_Date = "ISA_Date";
      public static readonly string CN_ISA_Time = "ISA_Time";
      public static readonly string CN_ISA_StandardsID = "ISA_StandardsID";
      public static readonly string CN_ISA_StandardsVerNum = "ISA_StandardsVerNum";
      public static readonly string CN_ISA_ControlNum = "ISA_ControlNum";
      public static readonly string CN_ISA_AckRequested = "ISA_AckRequested";
      public static readonly string CN_ISA_Test = "ISA_Test";
      public static readonly string CN_GS_SenderCode = "GS_SenderCode";
      public static readonly string CN_GS_ReceiverCode = "GS_ReceiverCode";
      public static readonly string CN_GS_Date = "GS_Date";
      public static readonly string CN_GS_Time = "GS_Time";
      public static readonly string CN_GS_ControlNum = "GS_ControlNum";
      public static readonly string CN_GS_AgencyCode = "GS_AgencyCode";
      public static readonly string CN_GS_VersionCode = "GS_VersionCode";
      public static readonly string CN_ST_TransSetCode = "ST_TransSetCode";
      public static readonly string CN_ST_TransSetControlNum = "ST_TransSetControlNum";
      public static readonly string CN_AK1_FunctionalID = "AK1_FunctionalID";
      public static readonly string CN_AK1_ControlNum = "AK1_ControlNum";
      public static readonly string CN_AK9_ACKCode = "AK9_ACKCode";
      public static readonly string CN_AK9_TransSetNumber = "AK9_TransSetNumber";
      public static readonly string CN_AK9_TransSetReceived = "AK9_TransSetReceived";
      public static readonly string CN_AK9_TransSetAccepted = "AK9_TransSetAccepted";
      public static readonly string CN_SE_SegmentCount = "SE_SegmentCount";
      public static readonly string CN_SE_ControlNum = "SE_ControlNum";
      public static readonly string CN_GE_TransSetCount = "GE_TransSetCount";
      public static readonly string CN_GE_ControlNum = "GE_ControlNum";
      public static readonly string CN_IEA_FunctSetCount = "IEA_FunctSetCount";
      public static readonly string CN_IEA_ControlNum = "IEA_ControlNum";
      public static readonly string CN_InsertedBy = "InsertedBy";
      public static readonly string CN_InsertedDateTime = "InsertedDateTime";
      public static readonly string CN_LastChangedBy = "LastChangedBy";
      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

      /// <summary>
      /// Each size is passed as the length of the VarChar parameter that Save builds for the
      /// matching column. For example, ISA_TIME_SIZE (6) goes with the text that ToHHMMSS produces
      /// for ISA_Time.
      /// </summary>
      public static readonly int ISA_AUTHINFOQUALIFIER_SIZE = 2;
      public static readonly int ISA_AUTHINFO_SIZE = 10;
      public static readonly int ISA_SECURITYQUALIFIER_SIZE = 2;
      public static readonly int ISA_SECURITY_SIZE = 10;
      public static readonly int ISA_SENDERIDQUALIFIER_SIZE = 2;
      public static readonly int ISA_SENDERID_SIZE = 15;
      public static readonly int ISA_RECEIVERIDQUALIFIER_SIZE = 2;
      public static readonly int ISA_RECEIVERID_SIZE = 15;
      public static readonly int ISA_DATE_SIZE = 8;
      public static readonly int ISA_TIME_SIZE = 6;
      public static readonly int ISA_STANDARDSID_SIZE = 1;
      public static readonly int ISA_STANDARDSVERNUM_SIZE = 5;
      public static readonly int ISA_CONTROLNUM_SIZE = 9;
      public static readonly int ISA_ACKREQUESTED_SIZE = 1;
      public static readonly int ISA_TEST_SIZE = 1;
      public static readonly int GS_SENDERCODE_SIZE = 15;
      public static readonly int GS_RECEIVERCODE_SIZE = 15;
      public static readonly int GS_DATE_SIZE = 8;
      public static readonly int GS_TIME_SIZE = 6;
      public static readonly int GS_CONTROLNUM_SIZE = 9;
      public static readonly int GS_AGENCYCODE_SIZE = 2;
      public static readonly int GS_VERSIONCODE_SIZE = 12;
      public static readonly int ST_TRANSSETCODE_SIZE = 3;
      public static readonly int ST_TRANSSETCONTROLNUM_SIZE = 9;
      public static readonly int AK1_FUNCTIONALID_SIZE = 2;
      public static readonly int AK1_CONTROLNUM_SIZE = 9;
      public static readonly int AK9_ACKCODE_SIZE = 1;
      public static readonly int AK9_TRANSSETNUMBER_SIZE = 6;
      public static readonly int AK9_TRANSSETRECEIVED_SIZE = 6;
      public static readonly int AK9_TRANSSETACCEPTED_SIZE = 6;
      public static readonly int SE_SEGMENTCOUNT_SIZE = 10;
      public static readonly int SE_CONTROLNUM_SIZE = 9;
      public static readonly int GE_TRANSSETCOUNT_SIZE = 10;
      public static readonly int GE_CONTROLNUM_SIZE = 9;
      public static readonly int IEA_FUNCTSETCOUNT_SIZE = 10;
      public static readonly int IEA_CONTROLNUM_SIZE = 9;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;

      /// <summary>
      /// The column order here is the ordinal contract with Init: SeqNum is 0, the 36 data columns
      /// follow in declaration order, and InsertedBy through LastChangedDateTime are 37 to 40.
      /// Adding or reordering a column means shifting every later ordinal in Init. The trailing
      /// space lets callers append "WHERE ..." directly. WITH(NOLOCK) reads without shared locks,
      /// so a load can see rows that other transactions have not yet committed.
      /// </summary>
      internal static string BASE_QUERY = "SELECT [EDC_FunctionalAck].[SeqNum],[EDC_FunctionalAck].[ISA_AuthInfoQualifier],[EDC_FunctionalAck].[ISA_AuthInfo],[EDC_FunctionalAck].[ISA_SecurityQualifier],[EDC_FunctionalAck].[ISA_Security],[EDC_FunctionalAck].[ISA_SenderIDQualifier],[EDC_FunctionalAck].[ISA_SenderID],[EDC_FunctionalAck].[ISA_ReceiverIDQualifier],[EDC_FunctionalAck].[ISA_ReceiverID],[EDC_FunctionalAck].[ISA_Date],[EDC_FunctionalAck].[ISA_Time],[EDC_FunctionalAck].[ISA_StandardsID],[EDC_FunctionalAck].[ISA_StandardsVerNum],[EDC_FunctionalAck].[ISA_ControlNum],[EDC_FunctionalAck].[ISA_AckRequested],[EDC_FunctionalAck].[ISA_Test],[EDC_FunctionalAck].[GS_SenderCode],[EDC_FunctionalAck].[GS_ReceiverCode],[EDC_FunctionalAck].[GS_Date],[EDC_FunctionalAck].[GS_Time],[EDC_FunctionalAck].[GS_ControlNum],[EDC_FunctionalAck].[GS_AgencyCode],[EDC_FunctionalAck].[GS_VersionCode],[EDC_FunctionalAck].[ST_TransSetCode],[EDC_FunctionalAck].[ST_TransSetControlNum],[EDC_FunctionalAck].[AK1_FunctionalID],[EDC_FunctionalAck].[AK1_ControlNum],[EDC_FunctionalAck].[AK9_ACKCode],[EDC_FunctionalAck].[AK9_TransSetNumber],[EDC_FunctionalAck].[AK9_TransSetReceived],[EDC_FunctionalAck].[AK9_TransSetAccepted],[EDC_FunctionalAck].[SE_SegmentCount],[EDC_FunctionalAck].[SE_ControlNum],[EDC_FunctionalAck].[GE_TransSetCount],[EDC_FunctionalAck].[GE_ControlNum],[EDC_FunctionalAck].[IEA_FunctSetCount],[EDC_FunctionalAck].[IEA_ControlNum],[EDC_FunctionalAck].[InsertedBy],[EDC_FunctionalAck].[InsertedDateTime],[EDC_FunctionalAck].[LastChangedBy],[EDC_FunctionalAck].[LastChangedDateTime] FROM [dbo].[EDC_FunctionalAck] WITH(NOLOCK) ";

      #endregion constants

      #region constructors

      /// <summary>
      /// Sets every property together with its shadow, so a fresh instance has no pending changes.
      /// Its SeqNum of 0 makes ExistsInDatabase false, which means the first Save inserts.
      /// </summary>
      public EDC_FunctionalAck()
         : base()
      {
         // A SeqNum of 0 marks an object that has no row yet; ExistsInDatabase and Save's branch
         // choice both depend on it.
         this.SeqNum = this._seqNum = 0 ;

         this.ISA_AuthInfoQualifier = this._iSA_AuthInfoQualifier = "";
         this.ISA_AuthInfo = this._iSA_AuthInfo = "";
         this.ISA_SecurityQualifier = this._iSA_SecurityQualifier = "";
         this.ISA_Security = this._iSA_Security = "";
         this.ISA_SenderIDQualifier = this._iSA_SenderIDQualifier = "";
         this.ISA_SenderID = this._iSA_SenderID = "";
         this.ISA_ReceiverIDQualifier = this._iSA_ReceiverIDQualifier = "";
         this.ISA_ReceiverID = this._iSA_ReceiverID = "";
         // Date and Time columns start as null, not as an empty value. Save later writes a null
         // Time as "" and passes a null Date to SqlHelper.AddWithValue as it is.
         this.ISA_Date = this._iSA_Date = null;
         this.ISA_Time = this._iSA_Time = null;
         this.ISA_StandardsID = this._iSA_StandardsID = "";
         this.ISA_StandardsVerNum = this._iSA_StandardsVerNum = "";
         this.ISA_ControlNum = this._iSA_ControlNum = "";
         this.ISA_AckRequested = this._iSA_AckRequested = "";
         this.ISA_Test = this._iSA_Test = "";
         this.GS_SenderCode = this._gS_SenderCode = "";
         this.GS_ReceiverCode = this._gS_ReceiverCode = "";
         this.GS_Date = this._gS_Date = null;
         this.GS_Time = this._gS_Time = null;
         this.GS_ControlNum = this._gS_ControlNum = "";
         this.GS_AgencyCode = this._gS_AgencyCode = "";
         this.GS_VersionCode = this._gS_VersionCode = "";
         this.ST_TransSetCode = this._sT_TransSetCode = "";
         this.ST_TransSetControlNum = this._sT_TransSetControlNum = "";
         this.AK1_FunctionalID = this._aK1_FunctionalID = "";
         this.AK1_ControlNum = this._aK1_ControlNum = "";
         this.AK9_ACKCode = this._aK9_ACKCode = "";
         this.AK9_TransSetNumber = this._aK9_TransSetNumber = "";
         this.AK9_TransSetReceived = this._aK9_TransSetReceived = "";
         this.AK9_TransSetAccepted = this._aK9_TransSetAccepted = "";
         this.SE_SegmentCount = this._sE_SegmentCount = "";
         this.SE_ControlNum = this._sE_ControlNum = "";
         this.GE_TransSetCount = this._gE_TransSetCount = "";
         this.GE_ControlNum = this._gE_ControlNum = "";
         this.IEA_FunctSetCount = this._iEA_FunctSetCount = "";
         this.IEA_ControlNum = this._iEA_ControlNum = "";
         this.InsertedBy = this._insertedBy = "";
         this.InsertedDateTime = this._insertedDateTime = null;
         this.LastChangedBy = this._lastChangedBy = "";
         this.LastChangedDateTime = this._lastChangedDateTime = null;

         // Runs after all fields hold their defaults. This is the only constructor that passes
         // true; the copy and reader constructors and Merge pass false.
         AddOnInit( true ) ;
      }

      /// <summary>
      /// Copies every column into both the property and the shadow, so the copy reports no pending
      /// changes. With clearPrimaryKey true the key stays 0: Save then inserts a new row with the
      /// same data values, and Refresh replaces the copied audit values. With false the copy keeps
      /// the source's key, so Save updates the source's row and Equals treats the two as equal.
      /// </summary>
      public EDC_FunctionalAck(EDC_FunctionalAck edc_functionalack, bool clearPrimaryKey = true)
         : this()
      {
         // With a null source the object stays in its default state, and only the AddOnInit(true)
         // call from the default constructor has run.
         if (edc_functionalack != null)
         {
            if (!clearPrimaryKey)
            {
               // Shadow and property both take the source key, so ExistsInDatabase is true at once
               // and the next Save takes the update path.
               this.SeqNum = this._seqNum = edc_functionalack.SeqNum;
            }

            this.ISA_AuthInfoQualifier = this._iSA_AuthInfoQualifier = edc_functionalack.ISA_AuthInfoQualifier;
            this.ISA_AuthInfo = this._iSA_AuthInfo = edc_functionalack.ISA_AuthInfo;
            this.ISA_SecurityQualifier = this._iSA_SecurityQualifier = edc_functionalack.ISA_SecurityQualifier;
            this.ISA_Security = this._iSA_Security = edc_functionalack.ISA_Security;
            this.ISA_SenderIDQualifier = this._iSA_SenderIDQualifier = edc_functionalack.ISA_SenderIDQualifier;
            this.ISA_SenderID = this._iSA_SenderID = edc_functionalack.ISA_SenderID;
            this.ISA_ReceiverIDQualifier = this._iSA_ReceiverIDQualifier = edc_functionalack.ISA_ReceiverIDQualifier;
            this.ISA_ReceiverID = this._iSA_ReceiverID = edc_functionalack.ISA_ReceiverID;
            this.ISA_Date = this._iSA_Date = edc_functionalack.ISA_Date;
            this.ISA_Time = this._iSA_Time = edc_functionalack.ISA_Time;
            this.ISA_StandardsID = this._iSA_StandardsID = edc_functionalack.ISA_StandardsID;
            this.ISA_StandardsVerNum = this._iSA_StandardsVerNum = edc_functionalack.ISA_StandardsVerNum;
            this.ISA_ControlNum = this._iSA_ControlNum = edc_functionalack.ISA_ControlNum;
            this.ISA_AckRequested = this._iSA_AckRequested = edc_functionalack.ISA_AckRequested;
            this.ISA_Test = this._iSA_Test = edc_functionalack.ISA_Test;
            this.GS_SenderCode = this._gS_SenderCode = edc_functionalack.GS_SenderCode;
            this.GS_ReceiverCode = this._gS_ReceiverCode = edc_functionalack.GS_ReceiverCode;
            this.GS_Date = this._gS_Date = edc_functionalack.GS_Date;
            this.GS_Time = this._gS_Time = edc_functionalack.GS_Time;
            this.GS_ControlNum = this._gS_ControlNum = edc_functionalack.GS_ControlNum;
            this.GS_AgencyCode = this._gS_AgencyCode = edc_functionalack.GS_AgencyCode;
            this.GS_VersionCode = this._gS_VersionCode = edc_functionalack.GS_VersionCode;
            this.ST_TransSetCode = this._sT_TransSetCode = edc_functionalack.ST_TransSetCode;
            this.ST_TransSetControlNum = this._sT_TransSetControlNum = edc_functionalack.ST_TransSetControlNum;
            this.AK1_FunctionalID = this._aK1_FunctionalID = edc_functionalack.AK1_FunctionalID;
            this.AK1_ControlNum = this._aK1_ControlNum = edc_functionalack.AK1_ControlNum;
            this.AK9_ACKCode = this._aK9_ACKCode = edc_functionalack.AK9_ACKCode;
            this.AK9_TransSetNumber = this._aK9_TransSetNumber = edc_functionalack.AK9_TransSetNumber;
            this.AK9_TransSetReceived = this._aK9_TransSetReceived = edc_functionalack.AK9_TransSetReceived;
            this.AK9_TransSetAccepted = this._aK9_TransSetAccepted = edc_functionalack.AK9_TransSetAccepted;
            this.SE_SegmentCount = this._sE_SegmentCount = edc_functionalack.SE_SegmentCount;
            this.SE_ControlNum = this._sE_ControlNum = edc_functionalack.SE_ControlNum;
            this.GE_TransSetCount = this._gE_TransSetCount = edc_functionalack.GE_TransSetCount;
            this.GE_ControlNum = this._gE_ControlNum = edc_functionalack.GE_ControlNum;
            this.IEA_FunctSetCount = this._iEA_FunctSetCount = edc_functionalack.IEA_FunctSetCount;
            this.IEA_ControlNum = this._iEA_ControlNum = edc_functionalack.IEA_ControlNum;
            this.InsertedBy = this._insertedBy = edc_functionalack.InsertedBy;
            this.InsertedDateTime = this._insertedDateTime = edc_functionalack.InsertedDateTime;
            this.LastChangedBy = this._lastChangedBy = edc_functionalack.LastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime = edc_functionalack.LastChangedDateTime;

            // For a non-null source AddOnInit has now run twice: first with true inside this(),
            // then here with false after the copied values are in place.
            AddOnInit( false ) ;
         }
      }

      /// <summary>
      /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order, as
      /// both Get overloads do after Read() returns true. The defaults from this() are overwritten
      /// by Init before AddOnInit(false) runs.
      /// </summary>
      internal EDC_FunctionalAck(SqlDataReader rs)
         : this()
      {
         Init(rs);
         AddOnInit( false ) ;
      }

      /// <summary>
      /// Reads fixed ordinals 0 to 40 and writes each value to both the property and the shadow,
      /// which makes the object match the database row. Refresh reuses this method on an existing
      /// instance. String columns pass through Utilities.EvalStringIgnoreTab before they are
      /// stored, so Save compares later edits against that processed form. GetString does not
      /// accept a database NULL, so every string-read column must hold a value for the load to
      /// succeed.
      /// </summary>
      private void Init(SqlDataReader rs)
      {
         // The key column is read as a 32-bit integer; a key that is not an int fails here and the
         // load does not complete.
         this.SeqNum = this._seqNum = rs.GetInt32(0);
         // Each string column follows the same pattern: the stored text goes through
         // EvalStringIgnoreTab, and the result is the baseline that Save's != check uses for that
         // column.
         this.ISA_AuthInfoQualifier =
               this._iSA_AuthInfoQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
         this.ISA_AuthInfo = this._iSA_AuthInfo = Utilities.EvalStringIgnoreTab(rs.GetString(2));
         this.ISA_SecurityQualifier =
               this._iSA_SecurityQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(3));
         this.ISA_Security = this._iSA_Security = Utilities.EvalStringIgnoreTab(rs.GetString(4));
         this.ISA_SenderIDQualifier =
               this._iSA_SenderIDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(5));
         this.ISA_SenderID = this._iSA_SenderID = Utilities.EvalStringIgnoreTab(rs.GetString(6));
         this.ISA_ReceiverIDQualifier =
               this._iSA_ReceiverIDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(7));
         this.ISA_ReceiverID = this._iSA_ReceiverID = Utilities.EvalStringIgnoreTab(rs.GetString(8));
         // The date is stored as text and turned into a Date by Date.DateFromString. On write,
         // Save hands the Date object to SqlHelper.AddWithValue without a size, so the stored form
         // depends on that overload.
         this.ISA_Date = this._iSA_Date = Date.DateFromString(rs.GetString(9));
         // The time is also stored as text and read with TimeOrNullFromDatabase(…, true). Save
         // writes it back as the ToHHMMSS string, or "" for null, in a VarChar of ISA_TIME_SIZE.
         this.ISA_Time = this._iSA_Time = Time.TimeOrNullFromDatabase(rs.GetString(10), true);
         this.ISA_StandardsID =
               this._iSA_StandardsID = Utilities.EvalStringIgnoreTab(rs.GetString(11));
         this.ISA_StandardsVerNum =
               this._iSA_StandardsVerNum = Utilities.EvalStringIgnoreTab(rs.GetString(12));
         this.ISA_ControlNum = this._iSA_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(13));
         this.ISA_AckRequested =
               this._iSA_AckRequested = Utilities.EvalStringIgnoreTab(rs.GetString(14));
         this.ISA_Test = this._iSA_Test = Utilities.EvalStringIgnoreTab(rs.GetString(15));
         this.GS_SenderCode = this._gS_SenderCode = Utilities.EvalStringIgnoreTab(rs.GetString(16));
         this.GS_ReceiverCode =
               this._gS_ReceiverCode = Utilities.EvalStringIgnoreTab(rs.GetString(17));
         // GS_Date and GS_Time use the same read and write conversions as ISA_Date and ISA_Time.
         this.GS_Date = this._gS_Date = Date.DateFromString(rs.GetString(18));
         this.GS_Time = this._gS_Time = Time.TimeOrNullFromDatabase(rs.GetString(19), true);
         this.GS_ControlNum = this._gS_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(20));
         this.GS_AgencyCode = this._gS_AgencyCode = Utilities.EvalStringIgnoreTab(rs.GetString(21));
         this.GS_VersionCode =
               this._gS_VersionCode = Utilities.EvalStringIgnoreTab(rs.GetString(22));
         this.ST_TransSetCode =
               this._sT_TransSetCode = Utilities.EvalStringIgnoreTab(rs.GetString(23));
         this.ST_TransSetControlNum =
               this._sT_TransSetControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(24));
         this.AK1_FunctionalID =
               this._aK1_FunctionalID = Utilities.EvalStringIgnoreTab(rs.GetString(25));
         this.AK1_ControlNum = this._aK1_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(26));
         this.AK9_ACKCode = this._aK9_ACKCode = Utilities.EvalStringIgnoreTab(rs.GetString(27));
         this.AK9_TransSetNumber =
               this._aK9_TransSetNumber = Utilities.EvalStringIgnoreTab(rs.GetString(28));
         this.AK9_TransSetReceived =
               this._aK9_TransSetReceived = Utilities.EvalStringIgnoreTab(rs.GetString(29));
         this.AK9_TransSetAccepted =
               this._aK9_TransSetAccepted = Utilities.EvalStringIgnoreTab(rs.GetString(30));
         this.SE_SegmentCount =
               this._sE_SegmentCount = Utilities.EvalStringIgnoreTab(rs.GetString(31));
         this.SE_ControlNum = this._sE_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(32));
         this.GE_TransSetCount =
               this._gE_TransSetCount = Utilities.EvalStringIgnoreTab(rs.GetString(33));
         this.GE_ControlNum = this._gE_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(34));
         this.IEA_FunctSetCount =
               this._iEA_FunctSetCount = Utilities.EvalStringIgnoreTab(rs.GetString(35));
         this.IEA_ControlNum = this._iEA_ControlNum = Utilities.EvalStringIgnoreTab(rs.GetString(36));
         this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
         // The audit dates are nullable, and SqlHelper.GetNullableDate reads them by ordinal, so
         // 38 and 40 must stay in step with BASE_QUERY.
         this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 38);
         this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(39));
         this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 40);
      }

      /// <summary>
      /// Copies every column except SeqNum from the argument into the properties only, and leaves
      /// the shadows untouched. The next Save therefore sends every column where the merged value
      /// differs from the last loaded one. The audit properties are copied as well. They never
      /// reach the UPDATE, but LastChangedDateTime is used in the update's WHERE clause, so after a
      /// Merge the concurrency check compares against the source's timestamp, not this object's.
      /// </summary>
      public void Merge(EDC_FunctionalAck edc_functionalack)
      {
         // A null argument copies nothing, yet control still reaches AddOnInit(false) below.
         if (edc_functionalack != null)
         {
            this.ISA_AuthInfoQualifier = edc_functionalack.ISA_AuthInfoQualifier;
            this.ISA_AuthInfo = edc_functionalack.ISA_AuthInfo;
            this.ISA_SecurityQualifier = edc_functionalack.ISA_SecurityQualifier;
            this.ISA_Security = edc_functionalack.ISA_Security;
            this.ISA_SenderIDQualifier = edc_functionalack.ISA_SenderIDQualifier;
            this.ISA_SenderID = edc_functionalack.ISA_SenderID;
            this.ISA_ReceiverIDQualifier = edc_functionalack.ISA_ReceiverIDQualifier;
            this.ISA_ReceiverID = edc_functionalack.ISA_ReceiverID;
            this.ISA_Date = edc_functionalack.ISA_Date;
            this.ISA_Time = edc_functionalack.ISA_Time;
            this.ISA_StandardsID = edc_functionalack.ISA_StandardsID;
            this.ISA_StandardsVerNum = edc_functionalack.ISA_StandardsVerNum;
            this.ISA_ControlNum = edc_functionalack.ISA_ControlNum;
            this.ISA_AckRequested = edc_functionalack.ISA_AckRequested;
            this.ISA_Test = edc_functionalack.ISA_Test;
            this.GS_SenderCode = edc_functionalack.GS_SenderCode;
            this.GS_ReceiverCode = edc_functionalack.GS_ReceiverCode;
            this.GS_Date = edc_functionalack.GS_Date;
            this.GS_Time = edc_functionalack.GS_Time;
            this.GS_ControlNum = edc_functionalack.GS_ControlNum;
            this.GS_AgencyCode = edc_functionalack.GS_AgencyCode;
            this.GS_VersionCode = edc_functionalack.GS_VersionCode;
            this.ST_TransSetCode = edc_functionalack.ST_TransSetCode;
            this.ST_TransSetControlNum = edc_functionalack.ST_TransSetControlNum;
            this.AK1_FunctionalID = edc_functionalack.AK1_FunctionalID;
            this.AK1_ControlNum = edc_functionalack.AK1_ControlNum;
            this.AK9_ACKCode = edc_functionalack.AK9_ACKCode;
            this.AK9_TransSetNumber = edc_functionalack.AK9_TransSetNumber;
            this.AK9_TransSetReceived = edc_functionalack.AK9_TransSetReceived;
            this.AK9_TransSetAccepted = edc_functionalack.AK9_TransSetAccepted;
            this.SE_SegmentCount = edc_functionalack.SE_SegmentCount;
            this.SE_ControlNum = edc_functionalack.SE_ControlNum;
            this.GE_TransSetCount = edc_functionalack.GE_TransSetCount;
            this.GE_ControlNum = edc_functionalack.GE_ControlNum;
            this.IEA_FunctSetCount = edc_functionalack.IEA_FunctSetCount;
            this.IEA_ControlNum = edc_functionalack.IEA_ControlNum;
            this.InsertedBy = edc_functionalack.InsertedBy;
            this.InsertedDateTime = edc_functionalack.InsertedDateTime;
            this.LastChangedBy = edc_functionalack.LastChangedBy;
            this.LastChangedDateTime = edc_functionalack.LastChangedDateTime;
         }

         // Runs on every call, including one with a null argument.
         AddOnInit( false ) ;
      }

      #endregion constructors

      #region properties

      #region private
      /// <summary>
      /// Shadow fields: each one holds the column value as last loaded, copied or reset. Save diffs
      /// each property against its shadow, and ResetFromCached copies them back. Only the
      /// constructors, Init and the success branch of Delete assign them, so a plain property
      /// assignment never moves the baseline.
      /// </summary>
      private int _seqNum;
      private string _iSA_AuthInfoQualifier;
      private string _iSA_AuthInfo;
      private string _iSA_SecurityQualifier;
      private string _iSA_Security;
      private string _iSA_SenderIDQualifier;
      private string _iSA_SenderID;
      private string _iSA_ReceiverIDQualifier;
      private string _iSA_ReceiverID;
      /// <summary>
      /// Save compares the Date and Time shadows with the != operator of those types, so what
      /// counts as a change follows that operator.
      /// </summary>
      private Date _iSA_Date;
      private Time _iSA_Time;
      private string _iSA_StandardsID;
      private string _iSA_StandardsVerNum;
      private string _iSA_ControlNum;
      private string _iSA_AckRequested;
      private string _iSA_Test;
      private string _gS_SenderCode;
      private string _gS_ReceiverCode;
      private Date _gS_Date;
      private Time _gS_Time;
      private string _gS_ControlNum;
      private string _gS_AgencyCode;
      private string _gS_VersionCode;
      private string _sT_TransSetCode;
      private string _sT_TransSetControlNum;
      private string _aK1_FunctionalID;
      private string _aK1_ControlNum;
      private string _aK9_ACKCode;
      private string _aK9_TransSetNumber;
      private string _aK9_TransSetReceived;
      private string _aK9_TransSetAccepted;
      private string _sE_SegmentCount;
      private string _sE_ControlNum;
      private string _gE_TransSetCount;
      private string _gE_ControlNum;
      private string _iEA_FunctSetCount;
      private string _iEA_ControlNum;
      private string _insertedBy;
      /// <summary>
      /// The audit timestamps are nullable and null on a new instance; Init fills them from the
      /// row.
      /// </summary>
      private DateTime? _insertedDateTime;
      private string _lastChangedBy;
      private DateTime? _lastChangedDateTime;
      #endregion private

      #region public
      /// <summary>
      /// The setter is internal, so code outside this assembly cannot assign a key. The key is set
      /// by Init, by the copy constructor when clearPrimaryKey is false, by Save after an insert
      /// and by Delete's reset.
      /// </summary>
      public int SeqNum { get; internal set; }
      /// <summary>
      /// Public setters change only the property. Save compares strings by value, so assigning "ZZ"
      /// over a loaded "ZZ" writes nothing, while replacing "" with null counts as a change.
      /// </summary>
      public string ISA_AuthInfoQualifier { get; set; }
      public string ISA_AuthInfo { get; set; }
      public string ISA_SecurityQualifier { get; set; }
      public string ISA_Security { get; set; }
      public string ISA_SenderIDQualifier { get; set; }
      public string ISA_SenderID { get; set; }
      public string ISA_ReceiverIDQualifier { get; set; }
      public string ISA_ReceiverID { get; set; }
      /// <summary>
      /// Setting ISA_Date or ISA_Time to null is a change if the shadow is not null; Save then
      /// writes a null Time as "".
      /// </summary>
      public Date ISA_Date { get; set; }
      public Time ISA_Time { get; set; }
      public string ISA_StandardsID { get; set; }
      public string ISA_StandardsVerNum { get; set; }
      public string ISA_ControlNum { get; set; }
      public string ISA_AckRequested { get; set; }
      public string ISA_Test { get; set; }
      public string GS_SenderCode { get; set; }
      public string GS_ReceiverCode { get; set; }
      public Date GS_Date { get; set; }
      public Time GS_Time { get; set; }
      public string GS_ControlNum { get; set; }
      public string GS_AgencyCode { get; set; }
      public string GS_VersionCode { get; set; }
      public string ST_TransSetCode { get; set; }
      public string ST_TransSetControlNum { get; set; }
      public string AK1_FunctionalID { get; set; }
      public string AK1_ControlNum { get; set; }
      public string AK9_ACKCode { get; set; }
      public string AK9_TransSetNumber { get; set; }
      public string AK9_TransSetReceived { get; set; }
      public string AK9_TransSetAccepted { get; set; }
      public string SE_SegmentCount { get; set; }
      public string SE_ControlNum { get; set; }
      public string GE_TransSetCount { get; set; }
      public string GE_ControlNum { get; set; }
      public string IEA_FunctSetCount { get; set; }
      public string IEA_ControlNum { get; set; }
      /// <summary>
      /// The audit properties have internal setters and are absent from both the UPDATE and the
      /// INSERT, so their values come only from rows read by Init.
      /// </summary>
      public string InsertedBy { get; internal set; }
      public DateTime? InsertedDateTime { get; internal set; }
      public string LastChangedBy { get; internal set; }
      public DateTime? LastChangedDateTime { get; internal set; }
      #endregion public

      #region overrides

      /// <summary>
      /// Any nonzero key counts as existing, negative values included. The result picks Save's
      /// branch, and Delete's reset to 0 sends a later Save back to the insert path.
      /// </summary>
      public override bool ExistsInDatabase
      {
         get { return ( this.SeqNum != 0 ) ; }
      }

      /// <summary>
      /// The exact inverse of ExistsInDatabase, so the two can never both be true.
      /// </summary>
      public override bool IsInsert
      {
         get { return !ExistsInDatabase; }
      }

      /// <summary>
      /// Returns the key as text, so an unsaved instance reports "0".
      /// </summary>
      public override string DefaultFriendlyIdentity
      {
         get
         {
            return SeqNum.ToString();
         }
      }

      /// <summary>
      /// Every instance returns the table name here, regardless of its key.
      /// </summary>
      public override string DefaultFriendlyName
      {
         get { return TABLE; }
      }

      #endregion overrides

      #endregion properties

      #region methods

      #region public

      /// <summary>
      /// Returns a result list on every path and never returns null. The order is: PreSave, then
      /// optional validation; if no error is recorded, a write (update of changed columns or full
      /// insert), then Refresh on success, then PostSave. When PreSave or validation records an
      /// error, no SQL runs and PostSave is skipped.
      /// </summary>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         OperationResponseList resultList = null;

         try
         {
            // Each call gets its own command from DbLogon.SqlCommand, and the using block disposes
            // it. Parameters added below accumulate on that one command.
            using (var command = DbLogon.SqlCommand)
            {
               if (this.ExistsInDatabase)
               {
                  resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                  // PreSave runs before validation, so any values it sets are both validated and
                  // written.
                  PreSave(resultList, skipValidation);
                  // With skipValidation true the validator is never built, but the flag is still
                  // passed to PreSave and PostSave.
                  if (!skipValidation)
                  {
                     var validator = GetDataValidator();
                     resultList.Validation = validator.Validate(ModelOperation.Update);
                  }

                  // IsError covers whatever PreSave or the validator recorded. When it is true,
                  // the method returns that list without touching the database.
                  if (!resultList.IsError)
                  {
                     // isFirst suppresses the leading comma before the first assignment, and
                     // foundChanges decides whether the statement runs at all. If only
                     // ISA_SenderID and GS_Date differ, the text becomes "UPDATE
                     // [dbo].[EDC_FunctionalAck] SET
                     // [ISA_SenderID]=@ISA_SenderID,[GS_Date]=@GS_Date WHERE [SeqNum]=@SeqNum AND
                     // ...".
                     var isFirst = true;
                     var foundChanges = false;
                     command.CommandText = "UPDATE [dbo].[EDC_FunctionalAck] SET ";

                     // Every column block below follows one pattern: compare property to shadow,
                     // append "[col]=@col" behind a comma unless it is the first, add a VarChar
                     // parameter sized by the column's constant with EvalSqlString(false, true,
                     // value), and set both flags.
                     if (this.ISA_AuthInfoQualifier != this._iSA_AuthInfoQualifier)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_AuthInfoQualifier]=@ISA_AuthInfoQualifier";
                        SqlHelper.AddWithValue(command, "@ISA_AuthInfoQualifier", SqlDbType.VarChar, ISA_AUTHINFOQUALIFIER_SIZE,
                                               EvalSqlString(false, true, this.ISA_AuthInfoQualifier));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_AuthInfo != this._iSA_AuthInfo)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_AuthInfo]=@ISA_AuthInfo";
                        SqlHelper.AddWithValue(command, "@ISA_AuthInfo", SqlDbType.VarChar, ISA_AUTHINFO_SIZE,
                                               EvalSqlString(false, true, this.ISA_AuthInfo));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_SecurityQualifier != this._iSA_SecurityQualifier)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_SecurityQualifier]=@ISA_SecurityQualifier";
                        SqlHelper.AddWithValue(command, "@ISA_SecurityQualifier", SqlDbType.VarChar, ISA_SECURITYQUALIFIER_SIZE,
                                               EvalSqlString(false, true, this.ISA_SecurityQualifier));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_Security != this._iSA_Security)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_Security]=@ISA_Security";
                        SqlHelper.AddWithValue(command, "@ISA_Security", SqlDbType.VarChar, ISA_SECURITY_SIZE,
                                               EvalSqlString(false, true, this.ISA_Security));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_SenderIDQualifier != this._iSA_SenderIDQualifier)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_SenderIDQualifier]=@ISA_SenderIDQualifier";
                        SqlHelper.AddWithValue(command, "@ISA_SenderIDQualifier", SqlDbType.VarChar, ISA_SENDERIDQUALIFIER_SIZE,
                                               EvalSqlString(false, true, this.ISA_SenderIDQualifier));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_SenderID != this._iSA_SenderID)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_SenderID]=@ISA_SenderID";
                        SqlHelper.AddWithValue(command, "@ISA_SenderID", SqlDbType.VarChar, ISA_SENDERID_SIZE,
                                               EvalSqlString(false, true, this.ISA_SenderID));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_ReceiverIDQualifier != this._iSA_ReceiverIDQualifier)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_ReceiverIDQualifier]=@ISA_ReceiverIDQualifier";
                        SqlHelper.AddWithValue(command, "@ISA_ReceiverIDQualifier", SqlDbType.VarChar, ISA_RECEIVERIDQUALIFIER_SIZE,
                                               EvalSqlString(false, true, this.ISA_ReceiverIDQualifier));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_ReceiverID != this._iSA_ReceiverID)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_ReceiverID]=@ISA_ReceiverID";
                        SqlHelper.AddWithValue(command, "@ISA_ReceiverID", SqlDbType.VarChar, ISA_RECEIVERID_SIZE,
                                               EvalSqlString(false, true, this.ISA_ReceiverID));
                        foundChanges = true;
                        isFirst = false;
                     }

                     // The Date blocks call the AddWithValue overload without type or size, so the
                     // Date object itself is the parameter value.
                     if (this.ISA_Date != this._iSA_Date)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_Date]=@ISA_Date";
                        SqlHelper.AddWithValue(command, "@ISA_Date", this.ISA_Date);
                        foundChanges = true;
                        isFirst = false;
                     }

                     // The time is sent as text: ToHHMMSS for a value and "" for null, so a
                     // cleared time is stored as an empty string rather than as NULL.
                     if (this.ISA_Time != this._iSA_Time)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_Time]=@ISA_Time";
                        SqlHelper.AddWithValue(command, "@ISA_Time", SqlDbType.VarChar, ISA_TIME_SIZE, (Object)(this.ISA_Time == null ? "" : this.ISA_Time.ToHHMMSS()));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_StandardsID != this._iSA_StandardsID)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_StandardsID]=@ISA_StandardsID";
                        SqlHelper.AddWithValue(command, "@ISA_StandardsID", SqlDbType.VarChar, ISA_STANDARDSID_SIZE,
                                               EvalSqlString(false, true, this.ISA_StandardsID));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_StandardsVerNum != this._iSA_StandardsVerNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_StandardsVerNum]=@ISA_StandardsVerNum";
                        SqlHelper.AddWithValue(command, "@ISA_StandardsVerNum", SqlDbType.VarChar, ISA_STANDARDSVERNUM_SIZE,
                                               EvalSqlString(false, true, this.ISA_StandardsVerNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_ControlNum != this._iSA_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_ControlNum]=@ISA_ControlNum";
                        SqlHelper.AddWithValue(command, "@ISA_ControlNum", SqlDbType.VarChar, ISA_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.ISA_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_AckRequested != this._iSA_AckRequested)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_AckRequested]=@ISA_AckRequested";
                        SqlHelper.AddWithValue(command, "@ISA_AckRequested", SqlDbType.VarChar, ISA_ACKREQUESTED_SIZE,
                                               EvalSqlString(false, true, this.ISA_AckRequested));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ISA_Test != this._iSA_Test)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ISA_Test]=@ISA_Test";
                        SqlHelper.AddWithValue(command, "@ISA_Test", SqlDbType.VarChar, ISA_TEST_SIZE,
                                               EvalSqlString(false, true, this.ISA_Test));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_SenderCode != this._gS_SenderCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_SenderCode]=@GS_SenderCode";
                        SqlHelper.AddWithValue(command, "@GS_SenderCode", SqlDbType.VarChar, GS_SENDERCODE_SIZE,
                                               EvalSqlString(false, true, this.GS_SenderCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_ReceiverCode != this._gS_ReceiverCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_ReceiverCode]=@GS_ReceiverCode";
                        SqlHelper.AddWithValue(command, "@GS_ReceiverCode", SqlDbType.VarChar, GS_RECEIVERCODE_SIZE,
                                               EvalSqlString(false, true, this.GS_ReceiverCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_Date != this._gS_Date)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_Date]=@GS_Date";
                        SqlHelper.AddWithValue(command, "@GS_Date", this.GS_Date);
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_Time != this._gS_Time)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_Time]=@GS_Time";
                        SqlHelper.AddWithValue(command, "@GS_Time", SqlDbType.VarChar, GS_TIME_SIZE, (Object)(this.GS_Time == null ? "" : this.GS_Time.ToHHMMSS()));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_ControlNum != this._gS_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_ControlNum]=@GS_ControlNum";
                        SqlHelper.AddWithValue(command, "@GS_ControlNum", SqlDbType.VarChar, GS_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.GS_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_AgencyCode != this._gS_AgencyCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_AgencyCode]=@GS_AgencyCode";
                        SqlHelper.AddWithValue(command, "@GS_AgencyCode", SqlDbType.VarChar, GS_AGENCYCODE_SIZE,
                                               EvalSqlString(false, true, this.GS_AgencyCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GS_VersionCode != this._gS_VersionCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GS_VersionCode]=@GS_VersionCode";
                        SqlHelper.AddWithValue(command, "@GS_VersionCode", SqlDbType.VarChar, GS_VERSIONCODE_SIZE,
                                               EvalSqlString(false, true, this.GS_VersionCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     // Each column gets its own block, so adding a column means adding a block
                     // here, a parameter in the INSERT, a name in BASE_QUERY and an ordinal in
                     // Init.
                     if (this.ST_TransSetCode != this._sT_TransSetCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ST_TransSetCode]=@ST_TransSetCode";
                        SqlHelper.AddWithValue(command, "@ST_TransSetCode", SqlDbType.VarChar, ST_TRANSSETCODE_SIZE,
                                               EvalSqlString(false, true, this.ST_TransSetCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.ST_TransSetControlNum != this._sT_TransSetControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[ST_TransSetControlNum]=@ST_TransSetControlNum";
                        SqlHelper.AddWithValue(command, "@ST_TransSetControlNum", SqlDbType.VarChar, ST_TRANSSETCONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.ST_TransSetControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK1_FunctionalID != this._aK1_FunctionalID)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK1_FunctionalID]=@AK1_FunctionalID";
                        SqlHelper.AddWithValue(command, "@AK1_FunctionalID", SqlDbType.VarChar, AK1_FUNCTIONALID_SIZE,
                                               EvalSqlString(false, true, this.AK1_FunctionalID));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK1_ControlNum != this._aK1_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK1_ControlNum]=@AK1_ControlNum";
                        SqlHelper.AddWithValue(command, "@AK1_ControlNum", SqlDbType.VarChar, AK1_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.AK1_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK9_ACKCode != this._aK9_ACKCode)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK9_ACKCode]=@AK9_ACKCode";
                        SqlHelper.AddWithValue(command, "@AK9_ACKCode", SqlDbType.VarChar, AK9_ACKCODE_SIZE,
                                               EvalSqlString(false, true, this.AK9_ACKCode));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK9_TransSetNumber != this._aK9_TransSetNumber)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK9_TransSetNumber]=@AK9_TransSetNumber";
                        SqlHelper.AddWithValue(command, "@AK9_TransSetNumber", SqlDbType.VarChar, AK9_TRANSSETNUMBER_SIZE,
                                               EvalSqlString(false, true, this.AK9_TransSetNumber));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK9_TransSetReceived != this._aK9_TransSetReceived)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK9_TransSetReceived]=@AK9_TransSetReceived";
                        SqlHelper.AddWithValue(command, "@AK9_TransSetReceived", SqlDbType.VarChar, AK9_TRANSSETRECEIVED_SIZE,
                                               EvalSqlString(false, true, this.AK9_TransSetReceived));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.AK9_TransSetAccepted != this._aK9_TransSetAccepted)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[AK9_TransSetAccepted]=@AK9_TransSetAccepted";
                        SqlHelper.AddWithValue(command, "@AK9_TransSetAccepted", SqlDbType.VarChar, AK9_TRANSSETACCEPTED_SIZE,
                                               EvalSqlString(false, true, this.AK9_TransSetAccepted));
                        foundChanges = true;
                        isFirst = false;
                     }

                     // Counts and control numbers are strings here, so the comparison is textual:
                     // changing "10" to "010" counts as a change and is written.
                     if (this.SE_SegmentCount != this._sE_SegmentCount)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[SE_SegmentCount]=@SE_SegmentCount";
                        SqlHelper.AddWithValue(command, "@SE_SegmentCount", SqlDbType.VarChar, SE_SEGMENTCOUNT_SIZE,
                                               EvalSqlString(false, true, this.SE_SegmentCount));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.SE_ControlNum != this._sE_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[SE_ControlNum]=@SE_ControlNum";
                        SqlHelper.AddWithValue(command, "@SE_ControlNum", SqlDbType.VarChar, SE_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.SE_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GE_TransSetCount != this._gE_TransSetCount)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GE_TransSetCount]=@GE_TransSetCount";
                        SqlHelper.AddWithValue(command, "@GE_TransSetCount", SqlDbType.VarChar, GE_TRANSSETCOUNT_SIZE,
                                               EvalSqlString(false, true, this.GE_TransSetCount));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.GE_ControlNum != this._gE_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[GE_ControlNum]=@GE_ControlNum";
                        SqlHelper.AddWithValue(command, "@GE_ControlNum", SqlDbType.VarChar, GE_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.GE_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     if (this.IEA_FunctSetCount != this._iEA_FunctSetCount)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[IEA_FunctSetCount]=@IEA_FunctSetCount";
                        SqlHelper.AddWithValue(command, "@IEA_FunctSetCount", SqlDbType.VarChar, IEA_FUNCTSETCOUNT_SIZE,
                                               EvalSqlString(false, true, this.IEA_FunctSetCount));
                        foundChanges = true;
                        isFirst = false;
                     }

                     // This is the last assignment block. No block exists for InsertedBy,
                     // InsertedDateTime, LastChangedBy or LastChangedDateTime, so edits to those
                     // properties never reach the table through Save.
                     if (this.IEA_ControlNum != this._iEA_ControlNum)
                     {
                        command.CommandText += (isFirst ? "" : ",") +
                                               "[IEA_ControlNum]=@IEA_ControlNum";
                        SqlHelper.AddWithValue(command, "@IEA_ControlNum", SqlDbType.VarChar, IEA_CONTROLNUM_SIZE,
                                               EvalSqlString(false, true, this.IEA_ControlNum));
                        foundChanges = true;
                        isFirst = false;
                     }

                     // The trailing space separates the key test from the "AND ..." fragment
                     // appended next.
                     command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                     // The concurrency test uses the current LastChangedDateTime property, not its
                     // shadow. A null value needs IS NULL because "= @param" never matches NULL in
                     // SQL. If another writer has changed the stored timestamp, the WHERE clause
                     // matches no row, and the outcome is whatever ExecuteUpdateWithErrorReporting
                     // reports for that.
                     if (!this.LastChangedDateTime.HasValue)
                     {
                        command.CommandText += "AND [LastChangedDateTime] IS NULL";
                     }
                     else
                     {
                        command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        SqlHelper.AddWithValue(command, "@LastChangedDateTime",
                                               this.LastChangedDateTime.Value);
                     }


                     // With no differing column the command, whose text would read "SET  WHERE",
                     // is never executed. No Refresh happens, the shadows stay as they were, and
                     // PostSave still runs.
                     if (foundChanges)
                     {
                        var result = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                        resultList.AddResult("Save", result);

                        // Refresh runs only after a successful update. It reloads every column,
                        // including the audit values, and moves the shadows to the stored values;
                        // its boolean result is not checked.
                        if (!result.IsError)
                        {
                           Refresh();
                        }
                     }

                     // PostSave runs after the update attempt whether or not it failed, and also
                     // when nothing was written.
                     PostSave(resultList, skipValidation);
                  }
               }
               else
               {
                  // The insert path runs when SeqNum is 0, using the same PreSave-then-validate
                  // order as the update path.
                  resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                  PreSave(resultList, skipValidation);
                  if (!skipValidation)
                  {
                     var validator = GetDataValidator();
                     resultList.Validation = validator.Validate(ModelOperation.Insert);
                  }

                  if (!resultList.IsError)
                  {
                     // Lists all 36 data columns whatever their shadows hold. SeqNum and the four
                     // audit columns are left out, so the table itself supplies those values,
                     // which come back through Refresh.
                     command.CommandText =
                        "INSERT INTO [dbo].[EDC_FunctionalAck] ([ISA_AuthInfoQualifier],[ISA_AuthInfo],[ISA_SecurityQualifier],[ISA_Security],[ISA_SenderIDQualifier],[ISA_SenderID],[ISA_ReceiverIDQualifier],[ISA_ReceiverID],[ISA_Date],[ISA_Time],[ISA_StandardsID],[ISA_StandardsVerNum],[ISA_ControlNum],[ISA_AckRequested],[ISA_Test],[GS_SenderCode],[GS_ReceiverCode],[GS_Date],[GS_Time],[GS_ControlNum],[GS_AgencyCode],[GS_VersionCode],[ST_TransSetCode],[ST_TransSetControlNum],[AK1_FunctionalID],[AK1_ControlNum],[AK9_ACKCode],[AK9_TransSetNumber],[AK9_TransSetReceived],[AK9_TransSetAccepted],[SE_SegmentCount],[SE_ControlNum],[GE_TransSetCount],[GE_ControlNum],[IEA_FunctSetCount],[IEA_ControlNum]) VALUES (@ISA_AuthInfoQualifier,@ISA_AuthInfo,@ISA_SecurityQualifier,@ISA_Security,@ISA_SenderIDQualifier,@ISA_SenderID,@ISA_ReceiverIDQualifier,@ISA_ReceiverID,@ISA_Date,@ISA_Time,@ISA_StandardsID,@ISA_StandardsVerNum,@ISA_ControlNum,@ISA_AckRequested,@ISA_Test,@GS_SenderCode,@GS_ReceiverCode,@GS_Date,@GS_Time,@GS_ControlNum,@GS_AgencyCode,@GS_VersionCode,@ST_TransSetCode,@ST_TransSetControlNum,@AK1_FunctionalID,@AK1_ControlNum,@AK9_ACKCode,@AK9_TransSetNumber,@AK9_TransSetReceived,@AK9_TransSetAccepted,@SE_SegmentCount,@SE_ControlNum,@GE_TransSetCount,@GE_ControlNum,@IEA_FunctSetCount,@IEA_ControlNum)";

                     // Every parameter is added unconditionally, in the same order as the column
                     // list; each name must match a placeholder in the VALUES clause.
                     SqlHelper.AddWithValue(command, "@ISA_AuthInfoQualifier", SqlDbType.VarChar, ISA_AUTHINFOQUALIFIER_SIZE,
                                            EvalSqlString(false, true, this.ISA_AuthInfoQualifier));
                     SqlHelper.AddWithValue(command, "@ISA_AuthInfo", SqlDbType.VarChar, ISA_AUTHINFO_SIZE,
                                            EvalSqlString(false, true, this.ISA_AuthInfo));
                     SqlHelper.AddWithValue(command, "@ISA_SecurityQualifier", SqlDbType.VarChar, ISA_SECURITYQUALIFIER_SIZE,
                                            EvalSqlString(false, true, this.ISA_SecurityQualifier));
                     SqlHelper.AddWithValue(command, "@ISA_Security", SqlDbType.VarChar, ISA_SECURITY_SIZE,
                                            EvalSqlString(false, true, this.ISA_Security));
                     SqlHelper.AddWithValue(command, "@ISA_SenderIDQualifier", SqlDbType.VarChar, ISA_SENDERIDQUALIFIER_SIZE,
                                            EvalSqlString(false, true, this.ISA_SenderIDQualifier));
                     SqlHelper.AddWithValue(command, "@ISA_SenderID", SqlDbType.VarChar, ISA_SENDERID_SIZE,
                                            EvalSqlString(false, true, this.ISA_SenderID));
                     SqlHelper.AddWithValue(command, "@ISA_ReceiverIDQualifier", SqlDbType.VarChar, ISA_RECEIVERIDQUALIFIER_SIZE,
                                            EvalSqlString(false, true, this.ISA_ReceiverIDQualifier));
                     SqlHelper.AddWithValue(command, "@ISA_ReceiverID", SqlDbType.VarChar, ISA_RECEIVERID_SIZE,
                                            EvalSqlString(false, true, this.ISA_ReceiverID));
                     SqlHelper.AddWithValue(command, "@ISA_Date", this.ISA_Date);
                     // As in the update path, a null ISA_Time is sent as "" and a set one as its
                     // ToHHMMSS text.
                     SqlHelper.AddWithValue(command, "@ISA_Time", SqlDbType.VarChar, ISA_TIME_SIZE, (Object)(this.ISA_Time == null ? "" : this.ISA_Time.ToHHMMSS()));
                     SqlHelper.AddWithValue(command, "@ISA_StandardsID", SqlDbType.VarChar, ISA_STANDARDSID_SIZE,
                                            EvalSqlString(false, true, this.ISA_StandardsID));
                     SqlHelper.AddWithValue(command, "@ISA_StandardsVerNum", SqlDbType.VarChar, ISA_STANDARDSVERNUM_SIZE,
                                            EvalSqlString(false, true, this.ISA_StandardsVerNum));
                     SqlHelper.AddWithValue(command, "@ISA_ControlNum", SqlDbType.VarChar, ISA_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.ISA_ControlNum));
                     SqlHelper.AddWithValue(command, "@ISA_AckRequested", SqlDbType.VarChar, ISA_ACKREQUESTED_SIZE,
                                            EvalSqlString(false, true, this.ISA_AckRequested));
                     SqlHelper.AddWithValue(command, "@ISA_Test", SqlDbType.VarChar, ISA_TEST_SIZE,
                                            EvalSqlString(false, true, this.ISA_Test));
                     SqlHelper.AddWithValue(command, "@GS_SenderCode", SqlDbType.VarChar, GS_SENDERCODE_SIZE,
                                            EvalSqlString(false, true, this.GS_SenderCode));
                     SqlHelper.AddWithValue(command, "@GS_ReceiverCode", SqlDbType.VarChar, GS_RECEIVERCODE_SIZE,
                                            EvalSqlString(false, true, this.GS_ReceiverCode));
                     SqlHelper.AddWithValue(command, "@GS_Date", this.GS_Date);
                     SqlHelper.AddWithValue(command, "@GS_Time", SqlDbType.VarChar, GS_TIME_SIZE, (Object)(this.GS_Time == null ? "" : this.GS_Time.ToHHMMSS()));
                     SqlHelper.AddWithValue(command, "@GS_ControlNum", SqlDbType.VarChar, GS_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.GS_ControlNum));
                     SqlHelper.AddWithValue(command, "@GS_AgencyCode", SqlDbType.VarChar, GS_AGENCYCODE_SIZE,
                                            EvalSqlString(false, true, this.GS_AgencyCode));
                     SqlHelper.AddWithValue(command, "@GS_VersionCode", SqlDbType.VarChar, GS_VERSIONCODE_SIZE,
                                            EvalSqlString(false, true, this.GS_VersionCode));
                     SqlHelper.AddWithValue(command, "@ST_TransSetCode", SqlDbType.VarChar, ST_TRANSSETCODE_SIZE,
                                            EvalSqlString(false, true, this.ST_TransSetCode));
                     SqlHelper.AddWithValue(command, "@ST_TransSetControlNum", SqlDbType.VarChar, ST_TRANSSETCONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.ST_TransSetControlNum));
                     SqlHelper.AddWithValue(command, "@AK1_FunctionalID", SqlDbType.VarChar, AK1_FUNCTIONALID_SIZE,
                                            EvalSqlString(false, true, this.AK1_FunctionalID));
                     SqlHelper.AddWithValue(command, "@AK1_ControlNum", SqlDbType.VarChar, AK1_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.AK1_ControlNum));
                     SqlHelper.AddWithValue(command, "@AK9_ACKCode", SqlDbType.VarChar, AK9_ACKCODE_SIZE,
                                            EvalSqlString(false, true, this.AK9_ACKCode));
                     SqlHelper.AddWithValue(command, "@AK9_TransSetNumber", SqlDbType.VarChar, AK9_TRANSSETNUMBER_SIZE,
                                            EvalSqlString(false, true, this.AK9_TransSetNumber));
                     SqlHelper.AddWithValue(command, "@AK9_TransSetReceived", SqlDbType.VarChar, AK9_TRANSSETRECEIVED_SIZE,
                                            EvalSqlString(false, true, this.AK9_TransSetReceived));
                     SqlHelper.AddWithValue(command, "@AK9_TransSetAccepted", SqlDbType.VarChar, AK9_TRANSSETACCEPTED_SIZE,
                                            EvalSqlString(false, true, this.AK9_TransSetAccepted));
                     SqlHelper.AddWithValue(command, "@SE_SegmentCount", SqlDbType.VarChar, SE_SEGMENTCOUNT_SIZE,
                                            EvalSqlString(false, true, this.SE_SegmentCount));
                     SqlHelper.AddWithValue(command, "@SE_ControlNum", SqlDbType.VarChar, SE_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.SE_ControlNum));
                     SqlHelper.AddWithValue(command, "@GE_TransSetCount", SqlDbType.VarChar, GE_TRANSSETCOUNT_SIZE,
                                            EvalSqlString(false, true, this.GE_TransSetCount));
                     SqlHelper.AddWithValue(command, "@GE_ControlNum", SqlDbType.VarChar, GE_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.GE_ControlNum));
                     SqlHelper.AddWithValue(command, "@IEA_FunctSetCount", SqlDbType.VarChar, IEA_FUNCTSETCOUNT_SIZE,
                                            EvalSqlString(false, true, this.IEA_FunctSetCount));
                     SqlHelper.AddWithValue(command, "@IEA_ControlNum", SqlDbType.VarChar, IEA_CONTROLNUM_SIZE,
                                            EvalSqlString(false, true, this.IEA_ControlNum));


                     // Runs the insert and returns the generated identity in result.Identity when
                     // it succeeds.
                     var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                     resultList.AddResult("Save", result);

                     if (!result.IsError)
                     {
                        // Only the property gets the new key. Refresh then loads that row, and
                        // Init sets _seqNum too. If Refresh finds no row, _seqNum stays 0 while
                        // SeqNum holds the new key, and ResetFromCached would then put it back to
                        // 0.
                        this.SeqNum = result.Identity;
                        Refresh();
                     }

                     // PostSave runs whether the insert succeeded or not, as long as validation
                     // let execution get this far.
                     PostSave(resultList, skipValidation);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // resultList is created here if the failure came before either branch assigned it. A
            // failure while opening the command or running the statement is recorded under "Save"
            // in that list, beside any result already added.
            LOG.Error(e);
            // resultList is null only when the failure came before either branch started, so
            // SeqNum is still unchanged by this call and ExistsInDatabase picks the same operation
            // the try block would have used.
            if (resultList == null) resultList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            resultList.AddResult("Save", e);
         }

         // The caller always receives a list. Errors from validation, execution or an exception
         // are carried inside it.
         return resultList;
      }

      /// <summary>
      /// Re-reads the row for the current SeqNum and passes it through Init, which resets every
      /// property and shadow. It returns true only when a row was found. When no row matches, every
      /// value stays as it was. An exception is logged and returns false, and one thrown partway
      /// through Init can leave earlier columns already overwritten.
      /// </summary>
      public override bool Refresh()
      {
         var rc = false;
         try
         {
            using (var command = DbLogon.SqlCommand)
            {
               // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
               command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

               using (var rs = command.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     Init(rs);
                     rc = true;
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            rc = false;
         }

         return rc;
      }

      /// <summary>
      /// Returns the row with that key, or null both when no row matches and when any exception
      /// occurs, so callers cannot tell the two cases apart from the result.
      /// </summary>
      public static EDC_FunctionalAck Get(int SeqNum)
      {
         EDC_FunctionalAck edc_functionalack = null;

         try
         {
            using (var command = DbLogon.SqlCommand)
            {
               command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

               using (var rs = command.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     // Only the first row is read; the key test selects at most the rows carrying
                     // that SeqNum.
                     edc_functionalack = new EDC_FunctionalAck(rs);
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            edc_functionalack = null;
         }

         return edc_functionalack;
      }

      /// <summary>
      /// Loads every row whose key is in the list, through the clause that AddSqlInClause appends
      /// after "WHERE ". No ORDER BY is added, so the results are not ordered to match the input.
      /// Keys without a row are simply absent. Any exception discards rows already read and returns
      /// an empty list.
      /// </summary>
      public static List<EDC_FunctionalAck> Get(List<int> SeqNum)
      {
         var edc_functionalacks = new List<EDC_FunctionalAck>();

         try
         {
            using (var command = DbLogon.SqlCommand)
            {
               command.CommandText = BASE_QUERY + "WHERE ";
               // Parameter names for the keys are built from the "@Param" prefix, and the test is
               // applied to the [SeqNum] column.
               SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum, false, false);

               using (var rs = command.ExecuteReader())
               {
                  while (rs.Read())
                  {
                     edc_functionalacks.Add(new EDC_FunctionalAck(rs));
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            edc_functionalacks = new List<EDC_FunctionalAck>();
         }

         return edc_functionalacks;
      }

      /// <summary>
      /// Discards unsaved edits, including a key or audit values changed by Merge or by Save's
      /// insert, by copying every shadow back into its property. Afterward Save finds no differing
      /// column. After a successful Delete, the key and audit fields come back as 0, "" and null,
      /// because Delete cleared their shadows too.
      /// </summary>
      public void ResetFromCached()
      {
         this.SeqNum = this._seqNum;
         this.ISA_AuthInfoQualifier = this._iSA_AuthInfoQualifier;
         this.ISA_AuthInfo = this._iSA_AuthInfo;
         this.ISA_SecurityQualifier = this._iSA_SecurityQualifier;
         this.ISA_Security = this._iSA_Security;
         this.ISA_SenderIDQualifier = this._iSA_SenderIDQualifier;
         this.ISA_SenderID = this._iSA_SenderID;
         this.ISA_ReceiverIDQualifier = this._iSA_ReceiverIDQualifier;
         this.ISA_ReceiverID = this._iSA_ReceiverID;
         this.ISA_Date = this._iSA_Date;
         this.ISA_Time = this._iSA_Time;
         this.ISA_StandardsID = this._iSA_StandardsID;
         this.ISA_StandardsVerNum = this._iSA_StandardsVerNum;
         this.ISA_ControlNum = this._iSA_ControlNum;
         this.ISA_AckRequested = this._iSA_AckRequested;
         this.ISA_Test = this._iSA_Test;
         this.GS_SenderCode = this._gS_SenderCode;
         this.GS_ReceiverCode = this._gS_ReceiverCode;
         this.GS_Date = this._gS_Date;
         this.GS_Time = this._gS_Time;
         this.GS_ControlNum = this._gS_ControlNum;
         this.GS_AgencyCode = this._gS_AgencyCode;
         this.GS_VersionCode = this._gS_VersionCode;
         this.ST_TransSetCode = this._sT_TransSetCode;
         this.ST_TransSetControlNum = this._sT_TransSetControlNum;
         this.AK1_FunctionalID = this._aK1_FunctionalID;
         this.AK1_ControlNum = this._aK1_ControlNum;
         this.AK9_ACKCode = this._aK9_ACKCode;
         this.AK9_TransSetNumber = this._aK9_TransSetNumber;
         this.AK9_TransSetReceived = this._aK9_TransSetReceived;
         this.AK9_TransSetAccepted = this._aK9_TransSetAccepted;
         this.SE_SegmentCount = this._sE_SegmentCount;
         this.SE_ControlNum = this._sE_ControlNum;
         this.GE_TransSetCount = this._gE_TransSetCount;
         this.GE_ControlNum = this._gE_ControlNum;
         this.IEA_FunctSetCount = this._iEA_FunctSetCount;
         this.IEA_ControlNum = this._iEA_ControlNum;
         this.InsertedBy = this._insertedBy;
         this.InsertedDateTime = this._insertedDateTime;
         this.LastChangedBy = this._lastChangedBy;
         this.LastChangedDateTime = this._lastChangedDateTime;
      }

      /// <summary>
      /// Order of steps: optional validation, then a DELETE by key, recording the result under
      /// "Delete", then PostDelete, then a reset on success. A validation error skips the statement
      /// and PostDelete alike. An exception is logged and added to the list, so a list always comes
      /// back.
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         var resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

         try
         {
            using (var command = DbLogon.SqlCommand)
            {
               if (!skipValidation)
               {
                  var validator = GetDataValidator();
                  resultList.Validation = validator.Validate(ModelOperation.Delete);
               }

               if (!resultList.IsError)
               {
                  // Only the key is tested here. Unlike the update, no LastChangedDateTime
                  // condition is applied.
                  command.CommandText = "DELETE FROM [dbo].[EDC_FunctionalAck] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                  var result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                  resultList.AddResult("Delete", result);
                  // PostDelete runs after the result is recorded and before the success check, so
                  // it runs for a failed delete as well.
                  PostDelete(resultList);

                  if (!result.IsError)
                  {
                     // Clears the key and audit fields in both property and shadow, leaving the
                     // data columns as they were. ExistsInDatabase becomes false, so a later Save
                     // inserts those values as a new row with a new key.
                     this.SeqNum = this._seqNum = 0;
                     this.InsertedBy = this._insertedBy = "";
                     this.InsertedDateTime = this._insertedDateTime = null;
                     this.LastChangedBy = this._lastChangedBy = "";
                     this.LastChangedDateTime = this._lastChangedDateTime = null;
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            resultList.AddResult("Delete", e);
         }

         return resultList;
      }

      /// <summary>
      /// Every instance returns the table name; DefaultFriendlyIdentity supplies the key instead.
      /// </summary>
      public override string ToString()
      {
         return TABLE;
      }

      #endregion public
      /// <summary>
      /// Equality depends only on SeqNum. Any two unsaved instances (both 0) are equal, and so is a
      /// copy made with clearPrimaryKey false and its source, whatever their other values.
      /// </summary>
      public override bool Equals(Object obj)
      {
         return (obj != null) && (obj is EDC_FunctionalAck) && (((EDC_FunctionalAck)obj).SeqNum == this.SeqNum);
      }

      /// <summary>
      /// Follows Equals by hashing only the key. The hash changes when Save assigns a new SeqNum or
      /// Delete resets it to 0, so an instance placed in a hash-based collection before such a call
      /// is stored under its old hash.
      /// </summary>
      public override int GetHashCode()
      {
         return this.SeqNum.GetHashCode();
      }

      #endregion methods
   }
}
