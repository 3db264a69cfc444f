/*
 * Carries one XDPTSTO record to and from JSON. The record holds store and primary and secondary
 * depot names, flags, byte-sized status and Map values, add and edit restriction settings with
 * their times, four switches, a store code, audit stamps and SeqNum. The copying constructor and
 * ToJsonModel turn records into these objects. After Newtonsoft fills one from JSON, GenerateModel
 * looks the record up by SeqNum and copies every property onto it. SeqNum, not StoreName or
 * Store_Code, is the value that lookup, equality and hashing use.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
   [JsonObject]
   public class XDPTSTOJsonModel
   {
      #region Construction

      /// <summary>
      /// Newtonsoft uses this private constructor through the attribute. Properties absent from the
      /// JSON keep these defaults, so a body without RestrictAdd leaves it false and one without
      /// SeqNum leaves it 0.
      /// </summary>
      [JsonConstructor]
      private XDPTSTOJsonModel()
      {
         StoreName = "";
         Current = false;
         PriDepotName = "";
         SecDepotName = "";
         Unused = "";
         HandHeld = false;
         JobCostOE = false;
         ManJCStatus = 0;
         BatchJCStatus = 0;
         MapCustomer = 0;
         MapReference = 0;
         MapJobNumber = 0;
         MapShipName = 0;
         MapShipAdd1 = 0;
         MapShipAdd2 = 0;
         MapShipCity = 0;
         MapShipState = 0;
         MapShipZip = 0;
         MapTele1 = 0;
         MapTele2 = 0;
         RestrictAdd = false;
         RestrictAddInterval = 0;
         RestrictAddTime = null;
         RestrictEdit = false;
         RestrictEditInterval = 0;
         RestrictEditTime = null;
         Switch1 = false;
         Switch2 = false;
         Switch3 = false;
         Switch4 = false;
         Store_Code = 0;
         InsertedBy = "";
         InsertedDateTime = null;
         LastChangedBy = "";
         LastChangedDateTime = null;
         SeqNum = 0;
      }
      
      /// <summary>
      /// Copies each property of the record unchanged. Passing null is accepted and returns the
      /// defaults above, for example an empty StoreName and both restriction times null.
      /// </summary>
      public XDPTSTOJsonModel(XDPTSTO xdptsto): this()
      {
         if (xdptsto != null)
         {
            StoreName = xdptsto.StoreName;
            Current = xdptsto.Current;
            PriDepotName = xdptsto.PriDepotName;
            SecDepotName = xdptsto.SecDepotName;
            Unused = xdptsto.Unused;
            HandHeld = xdptsto.HandHeld;
            JobCostOE = xdptsto.JobCostOE;
            ManJCStatus = xdptsto.ManJCStatus;
            BatchJCStatus = xdptsto.BatchJCStatus;
            MapCustomer = xdptsto.MapCustomer;
            MapReference = xdptsto.MapReference;
            MapJobNumber = xdptsto.MapJobNumber;
            MapShipName = xdptsto.MapShipName;
            MapShipAdd1 = xdptsto.MapShipAdd1;
            MapShipAdd2 = xdptsto.MapShipAdd2;
            MapShipCity = xdptsto.MapShipCity;
            MapShipState = xdptsto.MapShipState;
            MapShipZip = xdptsto.MapShipZip;
            MapTele1 = xdptsto.MapTele1;
            MapTele2 = xdptsto.MapTele2;
            RestrictAdd = xdptsto.RestrictAdd;
            RestrictAddInterval = xdptsto.RestrictAddInterval;
            RestrictAddTime = xdptsto.RestrictAddTime;
            RestrictEdit = xdptsto.RestrictEdit;
            RestrictEditInterval = xdptsto.RestrictEditInterval;
            RestrictEditTime = xdptsto.RestrictEditTime;
            Switch1 = xdptsto.Switch1;
            Switch2 = xdptsto.Switch2;
            Switch3 = xdptsto.Switch3;
            Switch4 = xdptsto.Switch4;
            Store_Code = xdptsto.Store_Code;
            InsertedBy = xdptsto.InsertedBy;
            InsertedDateTime = xdptsto.InsertedDateTime;
            LastChangedBy = xdptsto.LastChangedBy;
            LastChangedDateTime = xdptsto.LastChangedDateTime;
            SeqNum = xdptsto.SeqNum;
         }
      }
      
      #endregion Construction

#region Json Properties

      [JsonProperty]
      public string StoreName
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Current
      {
         get;
         set;
      }

      [JsonProperty]
      public string PriDepotName
      {
         get;
         set;
      }

      [JsonProperty]
      public string SecDepotName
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
      public bool HandHeld
      {
         get;
         set;
      }

      [JsonProperty]
      public bool JobCostOE
      {
         get;
         set;
      }

      /// <summary>
      /// ManJCStatus, BatchJCStatus, the Map properties and the two restriction intervals are
      /// bytes, so each holds only 0 to 255.
      /// </summary>
      [JsonProperty]
      public byte ManJCStatus
      {
         get;
         set;
      }

      [JsonProperty]
      public byte BatchJCStatus
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapCustomer
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapReference
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapJobNumber
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipName
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipAdd1
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipAdd2
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipCity
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipState
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapShipZip
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapTele1
      {
         get;
         set;
      }

      [JsonProperty]
      public byte MapTele2
      {
         get;
         set;
      }

      [JsonProperty]
      public bool RestrictAdd
      {
         get;
         set;
      }

      [JsonProperty]
      public byte RestrictAddInterval
      {
         get;
         set;
      }

      /// <summary>
      /// The two restriction times use the Time type and are read and written through
      /// ZenlavoTimeConverter instead of Newtonsoft's own handling. Both start as null in the
      /// private constructor, so a JSON body without them leaves them null.
      /// </summary>
      [JsonProperty]
      [JsonConverter(typeof(ZenlavoTimeConverter))]
      public Time RestrictAddTime
      {
         get;
         set;
      }

      [JsonProperty]
      public bool RestrictEdit
      {
         get;
         set;
      }

      [JsonProperty]
      public byte RestrictEditInterval
      {
         get;
         set;
      }

      [JsonProperty]
      [JsonConverter(typeof(ZenlavoTimeConverter))]
      public Time RestrictEditTime
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Switch1
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Switch2
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Switch3
      {
         get;
         set;
      }

      [JsonProperty]
      public bool Switch4
      {
         get;
         set;
      }

      /// <summary>
      /// Store_Code is copied like any other property and plays no part in lookup or equality. Two
      /// stores with the same Store_Code but different SeqNum are different models.
      /// </summary>
      [JsonProperty]
      public int Store_Code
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


      /// <summary>
      /// Key of the record: GenerateModel passes it to XDPTSTO.Get and also writes it back, and
      /// Equals and GetHashCode use only it. If it is missing from the JSON, it stays 0 and 0 is
      /// looked up.
      /// </summary>
      [JsonProperty]
      public int SeqNum
      {
         get;
         set;
      }

#endregion Json Properties

#region Public Methods
      
      /// <summary>
      /// Turns this object into a record to save. XDPTSTO.Get(SeqNum) is tried first, and a new
      /// XDPTSTO is made only if that returns null. Every property is then overwritten, so a
      /// partial JSON body replaces stored values with defaults; for example, an omitted Switch2
      /// writes false.
      /// </summary>
      public XDPTSTO GenerateModel()
      {
         XDPTSTO xdptsto = XDPTSTO.Get(SeqNum);
         if (xdptsto == null)
         {
            xdptsto = new XDPTSTO();
         }
         xdptsto.StoreName = StoreName;
         xdptsto.Current = Current;
         xdptsto.PriDepotName = PriDepotName;
         xdptsto.SecDepotName = SecDepotName;
         xdptsto.Unused = Unused;
         xdptsto.HandHeld = HandHeld;
         xdptsto.JobCostOE = JobCostOE;
         xdptsto.ManJCStatus = ManJCStatus;
         xdptsto.BatchJCStatus = BatchJCStatus;
         xdptsto.MapCustomer = MapCustomer;
         xdptsto.MapReference = MapReference;
         xdptsto.MapJobNumber = MapJobNumber;
         xdptsto.MapShipName = MapShipName;
         xdptsto.MapShipAdd1 = MapShipAdd1;
         xdptsto.MapShipAdd2 = MapShipAdd2;
         xdptsto.MapShipCity = MapShipCity;
         xdptsto.MapShipState = MapShipState;
         xdptsto.MapShipZip = MapShipZip;
         xdptsto.MapTele1 = MapTele1;
         xdptsto.MapTele2 = MapTele2;
         xdptsto.RestrictAdd = RestrictAdd;
         xdptsto.RestrictAddInterval = RestrictAddInterval;
         xdptsto.RestrictAddTime = RestrictAddTime;
         xdptsto.RestrictEdit = RestrictEdit;
         xdptsto.RestrictEditInterval = RestrictEditInterval;
         xdptsto.RestrictEditTime = RestrictEditTime;
         xdptsto.Switch1 = Switch1;
         xdptsto.Switch2 = Switch2;
         xdptsto.Switch3 = Switch3;
         xdptsto.Switch4 = Switch4;
         xdptsto.Store_Code = Store_Code;
         xdptsto.InsertedBy = InsertedBy;
         xdptsto.InsertedDateTime = InsertedDateTime;
         xdptsto.LastChangedBy = LastChangedBy;
         xdptsto.LastChangedDateTime = LastChangedDateTime;
         // Writing SeqNum gives a newly created record the key that was looked up; on a fetched
         // record it rewrites the same value.
         xdptsto.SeqNum = SeqNum;
         return xdptsto;
      }

      public override string ToString()
      {
         // Fixed label that does not include SeqNum or StoreName.
         return "XDPTSTOJsonModel";
      }

      /// <summary>
      /// Equality rests on SeqNum alone. Two models with SeqNum 4 but different StoreName values
      /// are equal and collapse to one entry in a HashSet or as a dictionary key.
      /// </summary>
      public override bool Equals(object obj)
      {
         return obj != null && (obj is XDPTSTOJsonModel) && ((XDPTSTOJsonModel) obj).SeqNum == SeqNum;
      }

      /// <summary>
      /// Uses the same key as Equals, so equal models hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         return SeqNum.GetHashCode();
      }

      #endregion Public Methods

#region Public Static Methods

      /// <summary>
      /// Converts in list order; a null list yields an empty list. A null element yields a default
      /// model with SeqNum 0 rather than being skipped.
      /// </summary>
      public static List<XDPTSTOJsonModel> ToJsonModel(List<XDPTSTO> models)
      {
         List<XDPTSTOJsonModel> result = new List<XDPTSTOJsonModel>();
         if (models != null)
         {
            foreach (XDPTSTO model in models)
            {
               result.Add(new XDPTSTOJsonModel(model));
            }
         }
         return result;
      }

#endregion Public Static Methods
   }
}
