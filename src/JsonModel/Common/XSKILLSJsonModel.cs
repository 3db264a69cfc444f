/*
 * Carries one XSKILLS record, made of a skill level, an Unused text property, audit stamps and
 * SeqNum, to and from JSON. The copying constructor and ToJsonModel build these objects from
 * records. GenerateModel looks a record up by SeqNum, or makes a new one, and copies the
 * properties back.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
   [JsonObject]
   public class XSKILLSJsonModel
   {
      #region Construction

      /// <summary>
      /// Newtonsoft uses this private constructor through the attribute and leaves these defaults
      /// on any property the JSON omits, such as an empty SkillLevel.
      /// </summary>
      [JsonConstructor]
      private XSKILLSJsonModel()
      {
         SkillLevel = "";
         Unused = "";
         InsertedBy = "";
         InsertedDateTime = null;
         LastChangedBy = "";
         LastChangedDateTime = null;
         SeqNum = 0;
      }
      
      /// <summary>
      /// A null record is accepted and leaves the defaults, so SeqNum stays 0.
      /// </summary>
      public XSKILLSJsonModel(XSKILLS xskills): this()
      {
         if (xskills != null)
         {
            SkillLevel = xskills.SkillLevel;
            Unused = xskills.Unused;
            InsertedBy = xskills.InsertedBy;
            InsertedDateTime = xskills.InsertedDateTime;
            LastChangedBy = xskills.LastChangedBy;
            LastChangedDateTime = xskills.LastChangedDateTime;
            SeqNum = xskills.SeqNum;
         }
      }
      
      #endregion Construction

#region Json Properties

      [JsonProperty]
      public string SkillLevel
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


      [JsonProperty]
      public int SeqNum
      {
         get;
         set;
      }

#endregion Json Properties

#region Public Methods
      
      /// <summary>
      /// Fetches by SeqNum and falls back to a new XSKILLS only when that returns null. Every
      /// property is then overwritten, including SeqNum, so a new record carries the looked-up key.
      /// </summary>
      public XSKILLS GenerateModel()
      {
         XSKILLS xskills = XSKILLS.Get(SeqNum);
         if (xskills == null)
         {
            xskills = new XSKILLS();
         }
         xskills.SkillLevel = SkillLevel;
         xskills.Unused = Unused;
         xskills.InsertedBy = InsertedBy;
         xskills.InsertedDateTime = InsertedDateTime;
         xskills.LastChangedBy = LastChangedBy;
         xskills.LastChangedDateTime = LastChangedDateTime;
         xskills.SeqNum = SeqNum;
         return xskills;
      }

      public override string ToString()
      {
         return "XSKILLSJsonModel";
      }

      public override bool Equals(object obj)
      {
         // Equality uses SeqNum only, so two skills with SeqNum 3 and different SkillLevel text
         // compare equal; GetHashCode hashes the same key.
         return obj != null && (obj is XSKILLSJsonModel) && ((XSKILLSJsonModel) obj).SeqNum == SeqNum;
      }

      public override int GetHashCode()
      {
         return SeqNum.GetHashCode();
      }

      #endregion Public Methods

#region Public Static Methods

      /// <summary>
      /// A null list gives an empty list, and null elements become default models.
      /// </summary>
      public static List<XSKILLSJsonModel> ToJsonModel(List<XSKILLS> models)
      {
         List<XSKILLSJsonModel> result = new List<XSKILLSJsonModel>();
         if (models != null)
         {
            foreach (XSKILLS model in models)
            {
               result.Add(new XSKILLSJsonModel(model));
            }
         }
         return result;
      }

#endregion Public Static Methods
   }
}
