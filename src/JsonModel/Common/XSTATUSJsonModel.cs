/*
 * Carries one XSTATUS record to and from JSON: the status text, an MP2 status number, edit,
 * signature, accepted and declined flags, a StatusOrder byte, an Unused text property and audit
 * stamps. Three properties are renamed between the two sides: the record's StatusID appears here
 * as SeqNum, Mp2DoneSig as Mp2DoneSignature and Mp2DoneNoSig as Mp2DoneNoSignature. GenerateModel
 * looks the record up by that key and copies every property back. Equality and hashing use the key
 * alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
   [JsonObject]
   public class XSTATUSJsonModel
   {
      #region Construction

      /// <summary>
      /// Defaults for properties the JSON omits. Unused starts as null here, not as an empty string
      /// like the other text properties, so a body without Unused writes null through
      /// GenerateModel.
      /// </summary>
      [JsonConstructor]
      private XSTATUSJsonModel()
      {
         SeqNum = 0;
         Status = "";
         Unused = null;
         MP2Status = 0;
         Mp2Edit = false;
         ZENLAVOEdit = false;
         Mp2DoneSignature = false;
         Mp2DoneNoSignature = false;
         StatusOrder = 0;
         MP2Accepted = false;
         MP2Declined = false;
         InsertedBy = "";
         InsertedDateTime = null;
         LastChangedBy = "";
         LastChangedDateTime = null;
      }
      
      /// <summary>
      /// Copies the record with the renames applied. A null record leaves the defaults, so SeqNum
      /// stays 0 and Unused stays null.
      /// </summary>
      public XSTATUSJsonModel(XSTATUS xstatus): this()
      {
         if (xstatus != null)
         {
            SeqNum = xstatus.StatusID;
            Status = xstatus.Status;
            Unused = xstatus.Unused;
            MP2Status = xstatus.MP2Status;
            Mp2Edit = xstatus.Mp2Edit;
            ZENLAVOEdit = xstatus.ZENLAVOEdit;
            Mp2DoneSignature = xstatus.Mp2DoneSig;
            Mp2DoneNoSignature = xstatus.Mp2DoneNoSig;
            StatusOrder = xstatus.StatusOrder;
            MP2Accepted = xstatus.MP2Accepted;
            MP2Declined = xstatus.MP2Declined;
            InsertedBy = xstatus.InsertedBy;
            InsertedDateTime = xstatus.InsertedDateTime;
            LastChangedBy = xstatus.LastChangedBy;
            LastChangedDateTime = xstatus.LastChangedDateTime;
         }
      }
      
      #endregion Construction

#region Json Properties

      /// <summary>
      /// SeqNum is a byte, so keys run from 0 to 255; it carries the record's StatusID and is the
      /// value passed to XSTATUS.Get.
      /// </summary>
      [JsonProperty]
      public byte SeqNum
      {
         get;
         set;
      }

      [JsonProperty]
      public string Status
      {
         get;
         set;
      }

      [JsonProperty]
      public string Unused
      {
         get;
         set;
      }

      [JsonProperty]
      public int MP2Status
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Mp2Edit
      {
         get;
         set;
      }

      [JsonProperty]
      public bool ZENLAVOEdit
      {
         get;
         set;
      }

      /// <summary>
      /// These are serialized under their property names, so the JSON must use Mp2DoneSignature and
      /// Mp2DoneNoSignature, not the record's Mp2DoneSig and Mp2DoneNoSig.
      /// </summary>
      [JsonProperty]
      public bool Mp2DoneSignature
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Mp2DoneNoSignature
      {
         get;
         set;
      }

      [JsonProperty]
      public byte StatusOrder
      {
         get;
         set;
      }

      [JsonProperty]
      public bool MP2Accepted
      {
         get;
         set;
      }

      [JsonProperty]
      public bool MP2Declined
      {
         get;
         set;
      }

      [JsonProperty]
      public string InsertedBy
      {
         get;
         set;
      }

      [JsonProperty]
      public DateTime? InsertedDateTime
      {
         get;
         set;
      }

      [JsonProperty]
      public string LastChangedBy
      {
         get;
         set;
      }

      [JsonProperty]
      public DateTime? LastChangedDateTime
      {
         get;
         set;
      }

#endregion Json Properties

#region Public Methods
      
      /// <summary>
      /// Looks up the record by SeqNum and creates a new XSTATUS only when that returns null. It
      /// then writes each property back through the reverse renames, with SeqNum going into
      /// StatusID so a new record gets the key.
      /// </summary>
      public XSTATUS GenerateModel()
      {
         XSTATUS xstatus = XSTATUS.Get(SeqNum);
         if (xstatus == null)
         {
            xstatus = new XSTATUS();
         }
         xstatus.StatusID = SeqNum;
         xstatus.Status = Status;
         xstatus.Unused = Unused;
         xstatus.MP2Status = MP2Status;
         xstatus.Mp2Edit = Mp2Edit;
         xstatus.ZENLAVOEdit = ZENLAVOEdit;
         xstatus.Mp2DoneSig = Mp2DoneSignature;
         xstatus.Mp2DoneNoSig = Mp2DoneNoSignature;
         xstatus.StatusOrder = StatusOrder;
         xstatus.MP2Accepted = MP2Accepted;
         xstatus.MP2Declined = MP2Declined;
         xstatus.InsertedBy = InsertedBy;
         xstatus.InsertedDateTime = InsertedDateTime;
         xstatus.LastChangedBy = LastChangedBy;
         xstatus.LastChangedDateTime = LastChangedDateTime;
         return xstatus;
      }

      public override string ToString()
      {
         return "XSTATUSJsonModel";
      }

      public override bool Equals(object obj)
      {
         // Two statuses with SeqNum 2 are equal even if their Status text differs, and GetHashCode
         // hashes the same byte.
         return obj != null && (obj is XSTATUSJsonModel) && ((XSTATUSJsonModel) obj).SeqNum == SeqNum;
      }

      public override int GetHashCode()
      {
         return SeqNum.GetHashCode();
      }

      #endregion Public Methods

#region Public Static Methods

      /// <summary>
      /// A null list yields an empty list, and a null element yields a default model with SeqNum 0.
      /// </summary>
      public static List<XSTATUSJsonModel> ToJsonModel(List<XSTATUS> models)
      {
         List<XSTATUSJsonModel> result = new List<XSTATUSJsonModel>();
         if (models != null)
         {
            foreach (XSTATUS model in models)
            {
               result.Add(new XSTATUSJsonModel(model));
            }
         }
         return result;
      }

#endregion Public Static Methods
   }
}
