/*
 * Carries one XDPTCAP record to and from JSON as a flat set of properties: a depot name and
 * material type, seven numbered slots each of daily limit, daily quantity, daily crews and total
 * crews, an Unused text property, and insert and change audit stamps. Records go out through the
 * copying constructor, or through ToJsonModel for lists. They come back through Newtonsoft
 * deserialization followed by GenerateModel, which looks the record up by DepCapID and overwrites
 * it property by property. DepCapID is the only value identity depends on: lookup, equality and
 * hashing all use it and nothing else.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
   [JsonObject]
   public class XDPTCAPJsonModel
   {
      #region Construction

      /// <summary>
      /// Newtonsoft calls this private constructor because of the attribute, then sets only the
      /// properties present in the JSON. Any property the JSON omits keeps the default given here:
      /// 0 for numbers, an empty string for text and null for the timestamps. The public
      /// constructor also starts from this state.
      /// </summary>
      [JsonConstructor]
      private XDPTCAPJsonModel()
      {
         DepCapID = 0;
         DepotName = "";
         MaterialType = "";
         DailyLimit1 = 0;
         DailyLimit2 = 0;
         DailyLimit3 = 0;
         DailyLimit4 = 0;
         DailyLimit5 = 0;
         DailyLimit6 = 0;
         DailyLimit7 = 0;
         DailyQty1 = 0;
         DailyQty2 = 0;
         DailyQty3 = 0;
         DailyQty4 = 0;
         DailyQty5 = 0;
         DailyQty6 = 0;
         DailyQty7 = 0;
         DailyCrews1 = 0;
         DailyCrews2 = 0;
         DailyCrews3 = 0;
         DailyCrews4 = 0;
         DailyCrews5 = 0;
         DailyCrews6 = 0;
         DailyCrews7 = 0;
         TotalCrews1 = 0;
         TotalCrews2 = 0;
         TotalCrews3 = 0;
         TotalCrews4 = 0;
         TotalCrews5 = 0;
         TotalCrews6 = 0;
         TotalCrews7 = 0;
         Unused = "";
         InsertedBy = "";
         InsertedDateTime = null;
         LastChangedBy = "";
         LastChangedDateTime = null;
      }
      
      /// <summary>
      /// Copies every property from the record one to one. A null record is allowed and yields an
      /// object with the defaults from the private constructor, for example DepCapID 0 and an empty
      /// DepotName.
      /// </summary>
      public XDPTCAPJsonModel(XDPTCAP xdptcap): this()
      {
         if (xdptcap != null)
         {
            DepCapID = xdptcap.DepCapID;
            DepotName = xdptcap.DepotName;
            MaterialType = xdptcap.MaterialType;
            DailyLimit1 = xdptcap.DailyLimit1;
            DailyLimit2 = xdptcap.DailyLimit2;
            DailyLimit3 = xdptcap.DailyLimit3;
            DailyLimit4 = xdptcap.DailyLimit4;
            DailyLimit5 = xdptcap.DailyLimit5;
            DailyLimit6 = xdptcap.DailyLimit6;
            DailyLimit7 = xdptcap.DailyLimit7;
            DailyQty1 = xdptcap.DailyQty1;
            DailyQty2 = xdptcap.DailyQty2;
            DailyQty3 = xdptcap.DailyQty3;
            DailyQty4 = xdptcap.DailyQty4;
            DailyQty5 = xdptcap.DailyQty5;
            DailyQty6 = xdptcap.DailyQty6;
            DailyQty7 = xdptcap.DailyQty7;
            DailyCrews1 = xdptcap.DailyCrews1;
            DailyCrews2 = xdptcap.DailyCrews2;
            DailyCrews3 = xdptcap.DailyCrews3;
            DailyCrews4 = xdptcap.DailyCrews4;
            DailyCrews5 = xdptcap.DailyCrews5;
            DailyCrews6 = xdptcap.DailyCrews6;
            DailyCrews7 = xdptcap.DailyCrews7;
            TotalCrews1 = xdptcap.TotalCrews1;
            TotalCrews2 = xdptcap.TotalCrews2;
            TotalCrews3 = xdptcap.TotalCrews3;
            TotalCrews4 = xdptcap.TotalCrews4;
            TotalCrews5 = xdptcap.TotalCrews5;
            TotalCrews6 = xdptcap.TotalCrews6;
            TotalCrews7 = xdptcap.TotalCrews7;
            Unused = xdptcap.Unused;
            InsertedBy = xdptcap.InsertedBy;
            InsertedDateTime = xdptcap.InsertedDateTime;
            LastChangedBy = xdptcap.LastChangedBy;
            LastChangedDateTime = xdptcap.LastChangedDateTime;
         }
      }
      
      #endregion Construction

      #region Json Properties

      /// <summary>
      /// Key of the record: GenerateModel passes it to XDPTCAP.Get, and Equals and GetHashCode
      /// compare nothing else. A JSON body that omits it keeps 0, and 0 is then the value looked
      /// up.
      /// </summary>
      [JsonProperty]
      public int DepCapID
      {
         get;
         set;
      }

      [JsonProperty]
      public string DepotName
      {
         get;
         set;
      }

      [JsonProperty]
      public string MaterialType
      {
         get;
         set;
      }

      /// <summary>
      /// The DailyLimit, DailyQty, DailyCrews and TotalCrews slots are separate numbered properties
      /// rather than arrays. The JSON therefore carries each slot as its own field, such as
      /// DailyLimit3, and a slot missing from the JSON stays 0.
      /// </summary>
      [JsonProperty]
      public double DailyLimit1
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit2
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit3
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit4
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit5
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit6
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyLimit7
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty1
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty2
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty3
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty4
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty5
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty6
      {
         get;
         set;
      }

      [JsonProperty]
      public double DailyQty7
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews1
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews2
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews3
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews4
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews5
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews6
      {
         get;
         set;
      }

      [JsonProperty]
      public int DailyCrews7
      {
         get;
         set;
      }

      [JsonProperty]
      public int TotalCrews1
      {
         get;
         set;
      }

      [JsonProperty]
      public int TotalCrews2
      {
         get;
         set;
      }

      [JsonProperty]
      public int TotalCrews3
      {
         get;
         set;
      }

      [JsonProperty]
      public int TotalCrews4
      {
         get;
         set;
      }


      [JsonProperty]
      public int TotalCrews5
      {
         get;
         set;
      }


      [JsonProperty]
      public int TotalCrews6
      {
         get;
         set;
      }


      [JsonProperty]
      public int TotalCrews7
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
      public string InsertedBy
      {
         get;
         set;
      }

      /// <summary>
      /// Audit timestamps are nullable, so they stay null when absent from the JSON or the source
      /// record, and GenerateModel writes that null through to the record.
      /// </summary>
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
      /// Builds the record to save. It fetches the existing record for DepCapID and makes a new
      /// XDPTCAP only when that returns null. It then overwrites every property from this object,
      /// including the audit fields, so values not sent in the JSON replace stored ones with the
      /// defaults; for example, an omitted DailyQty2 writes 0.
      /// </summary>
      public XDPTCAP GenerateModel()
      {
         XDPTCAP xdptcap = XDPTCAP.Get(DepCapID);
         if (xdptcap == null)
         {
            xdptcap = new XDPTCAP();
         }
         // Setting the key again matters in the new-instance case, so a record created here
         // carries the same DepCapID that was looked up.
         xdptcap.DepCapID = DepCapID;
         xdptcap.DepotName = DepotName;
         xdptcap.MaterialType = MaterialType;
         xdptcap.DailyLimit1 = DailyLimit1;
         xdptcap.DailyLimit2 = DailyLimit2;
         xdptcap.DailyLimit3 = DailyLimit3;
         xdptcap.DailyLimit4 = DailyLimit4;
         xdptcap.DailyLimit5 = DailyLimit5;
         xdptcap.DailyLimit6 = DailyLimit6;
         xdptcap.DailyLimit7 = DailyLimit7;
         xdptcap.DailyQty1 = DailyQty1;
         xdptcap.DailyQty2 = DailyQty2;
         xdptcap.DailyQty3 = DailyQty3;
         xdptcap.DailyQty4 = DailyQty4;
         xdptcap.DailyQty5 = DailyQty5;
         xdptcap.DailyQty6 = DailyQty6;
         xdptcap.DailyQty7 = DailyQty7;
         xdptcap.DailyCrews1 = DailyCrews1;
         xdptcap.DailyCrews2 = DailyCrews2;
         xdptcap.DailyCrews3 = DailyCrews3;
         xdptcap.DailyCrews4 = DailyCrews4;
         xdptcap.DailyCrews5 = DailyCrews5;
         xdptcap.DailyCrews6 = DailyCrews6;
         xdptcap.DailyCrews7 = DailyCrews7;
         xdptcap.TotalCrews1 = TotalCrews1;
         xdptcap.TotalCrews2 = TotalCrews2;
         xdptcap.TotalCrews3 = TotalCrews3;
         xdptcap.TotalCrews4 = TotalCrews4;
         xdptcap.TotalCrews5 = TotalCrews5;
         xdptcap.TotalCrews6 = TotalCrews6;
         xdptcap.TotalCrews7 = TotalCrews7;
         xdptcap.Unused = Unused;
         xdptcap.InsertedBy = InsertedBy;
         xdptcap.InsertedDateTime = InsertedDateTime;
         xdptcap.LastChangedBy = LastChangedBy;
         xdptcap.LastChangedDateTime = LastChangedDateTime;
         return xdptcap;
      }

      public override string ToString()
      {
         // Returns a fixed label, so log output shows the type but not which record it is.
         return "XDPTCAPJsonModel";
      }

      /// <summary>
      /// Two models are equal when both are XDPTCAPJsonModel with the same DepCapID, whatever their
      /// other values. For example, two objects with DepCapID 7 but different DepotName compare
      /// equal, so a HashSet keeps only the first.
      /// </summary>
      public override bool Equals(object obj)
      {
         return obj != null && (obj is XDPTCAPJsonModel) && ((XDPTCAPJsonModel) obj).DepCapID == DepCapID;
      }

      /// <summary>
      /// Hashes the same single key that Equals compares, which keeps equal objects in the same
      /// hash bucket.
      /// </summary>
      public override int GetHashCode()
      {
         return DepCapID.GetHashCode();
      }

      #endregion Public Methods

#region Public Static Methods

      /// <summary>
      /// Maps a list in order; a null list gives an empty list rather than null. A null element
      /// becomes a default model, so [record, null] gives two entries, the second with DepCapID 0.
      /// </summary>
      public static List<XDPTCAPJsonModel> ToJsonModel(List<XDPTCAP> models)
      {
         List<XDPTCAPJsonModel> result = new List<XDPTCAPJsonModel>();
         if (models != null)
         {
            foreach (XDPTCAP model in models)
            {
               result.Add(new XDPTCAPJsonModel(model));
            }
         }
         return result;
      }

#endregion Public Static Methods
   }
}
