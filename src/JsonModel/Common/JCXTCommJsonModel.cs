/*
 * Converts between a JCXTComm record and a JSON-serializable model that implements
 * IPartialJsonMergeable. The public constructor copies a record's fields and turns a null
 * ExtraCommSeqNum or Comm_Schd into 0. GetJsonModelInstance reads the SeqNum token from incoming
 * JSON and builds a model from the stored record with that number. GetMergedModel, GenerateModel
 * and Merge copy the model's fields back onto a new record, a loaded record or a given record.
 * Equality and hashing use SeqNum alone, and OrderType is converted in both directions through
 * AddCommOrderTypeHelper.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Model;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class JCXTCommJsonModel : IPartialJsonMergeable
    {
        #region Constructors ========================================

        /// <summary>
        /// Json.NET uses this constructor when deserializing, and the public constructor chains to
        /// it. Every field therefore starts from a known default: numbers at 0, nullable values
        /// null, the two "By" strings empty, OrderType Unknown and DeleteFlag false.
        /// </summary>
        [JsonConstructor]
        private JCXTCommJsonModel()
        {
            this.SeqNum                 = 0;
            this.HeadSeqNum             = null;
            this.Name                   = null;
            this.Role                   = null;
            this.ExtraCommissionSeqNum  = 0;
            this.CommissionSchedule     = 0;
            this.OrderType              = AddCommOrderType.Unknown;
            this.InsertedBy             = "";
            this.InsertedDateTime       = null;
            this.LastChangedBy          = "";
            this.LastChangedDateTime    = null;
            this.DeleteFlag             = false;
        }
        //END constructor

        public JCXTCommJsonModel( JCXTComm jcxtcomm ) :this()
        {
            // When the record is null, the model keeps the defaults set by the private constructor
            // instead of throwing.
            if ( jcxtcomm != null )
            {
                this.SeqNum                 = jcxtcomm.SeqNum;
                this.HeadSeqNum             = jcxtcomm.HeadSeqNum;
                this.Name                   = jcxtcomm.Name;
                this.Role                   = jcxtcomm.Role;
                // A null value and a stored 0 both become 0 here. For example, ExtraCommSeqNum
                // null gives ExtraCommissionSeqNum 0, and the write-back methods later store 0,
                // not null.
                this.ExtraCommissionSeqNum  = jcxtcomm.ExtraCommSeqNum  .HasValue ? jcxtcomm.ExtraCommSeqNum.Value    : 0;
                this.CommissionSchedule     = jcxtcomm.Comm_Schd        .HasValue ? jcxtcomm.Comm_Schd.Value           : 0;
                this.OrderType              = AddCommOrderTypeHelper.Get(jcxtcomm.OrderType);
                this.InsertedBy             = jcxtcomm.InsertedBy;
                this.InsertedDateTime       = jcxtcomm.InsertedDateTime;
                this.LastChangedBy          = jcxtcomm.LastChangedBy;
                this.LastChangedDateTime    = jcxtcomm.LastChangedDateTime;
                this.DeleteFlag             = jcxtcomm.DeleteFlag;
            }
        }
        //END constructor

        #endregion ========================================
        #region Serialized properties ===============================

        [JsonProperty] public int SeqNum { get; set; }
        [JsonProperty] public int? HeadSeqNum { get; set; }
        [JsonProperty] public string Name { get; set; }
        [JsonProperty] public string Role { get; set; }
        [JsonProperty] public int ExtraCommissionSeqNum { get; set; }
        [JsonProperty] public int CommissionSchedule { get; set; }
        /// <summary>
        /// Json.NET passes AddCommOrderType.Unknown to the ZenlavoEnumConverter constructor. This
        /// matches the default assigned in the private constructor.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), AddCommOrderType.Unknown)]
        public AddCommOrderType OrderType { get; set; }
        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public DateTime? InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty] public bool DeleteFlag { get; set; }
        #endregion ==================================================
        #region Computed/Uneditable =================================

        /// <summary>
        /// The identity name must match the SeqNum property name, because GetJsonModelInstance
        /// looks up the JSON token by this string.
        /// </summary>
        [JsonIgnore]
        public string MergeIdentityName { get { return "SeqNum"; } }


        [JsonIgnore]
        public object MergeIdentityValue { get { return this.SeqNum; } }


        /// <summary>
        /// Returns null when mergeData is null or has no SeqNum token. When the token is present
        /// but no record matches it, the result is a default model whose SeqNum is 0, not the
        /// requested number. For example, {"SeqNum": 42} with no record 42 gives a model with
        /// SeqNum 0.
        /// </summary>
        public object GetJsonModelInstance( JObject mergeData )
        {
            JCXTCommJsonModel returnValue = null;
            if( mergeData != null )
            {
                JToken jProductId = JsonHelper.GetToken( mergeData, this.MergeIdentityName );
                if( jProductId != null )
                {
                    // The token is read as an Int32 and passed to JCXTComm.Get. A result of null
                    // sends the code to the default-model branch below.
                    JCXTComm jcxtcomm = JCXTComm.Get( jProductId.Value<Int32>() );
                    if ( jcxtcomm != null )
                    {   returnValue = new JCXTCommJsonModel( jcxtcomm ); }
                    else
                    {
                        returnValue = new JCXTCommJsonModel();
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a new JCXTComm from the model's values without loading the stored record. The
        /// extraData argument is not used.
        /// </summary>
        public object GetMergedModel( object extraData = null )
        {
            return new JCXTComm()
            {
                SeqNum              = this.SeqNum,
                HeadSeqNum          = this.HeadSeqNum,
                Name                = this.Name,
                Role                = this.Role,
                ExtraCommSeqNum     = this.ExtraCommissionSeqNum,
                Comm_Schd           = this.CommissionSchedule,
                OrderType           = AddCommOrderTypeHelper.Get(this.OrderType),
                DeleteFlag          = this.DeleteFlag,
                InsertedBy          = this.InsertedBy,
                InsertedDateTime    = this.InsertedDateTime,
                LastChangedBy       = this.LastChangedBy,
                LastChangedDateTime = this.LastChangedDateTime
            };
        }

        
        /// <summary>
        /// Loads the stored record with the same SeqNum and overwrites every mapped field, or
        /// starts a new record when none is found. SeqNum is assigned in both cases, so a new
        /// record takes the model's number.
        /// </summary>
        public JCXTComm GenerateModel()
        {
            JCXTComm jcxtcomm = JCXTComm.Get( this.SeqNum );
            if ( jcxtcomm == null )
                jcxtcomm = new JCXTComm();

            jcxtcomm.SeqNum             = this.SeqNum;
            jcxtcomm.HeadSeqNum         = this.HeadSeqNum;
            jcxtcomm.Name               = this.Name;
            jcxtcomm.Role               = this.Role;
            jcxtcomm.ExtraCommSeqNum    = this.ExtraCommissionSeqNum;
            jcxtcomm.Comm_Schd          = this.CommissionSchedule;
            jcxtcomm.OrderType          = AddCommOrderTypeHelper.Get(this.OrderType);
            jcxtcomm.DeleteFlag         = this.DeleteFlag;
            jcxtcomm.InsertedBy         = this.InsertedBy;
            jcxtcomm.InsertedDateTime   = this.InsertedDateTime;
            jcxtcomm.LastChangedBy      = this.LastChangedBy;
            jcxtcomm.LastChangedDateTime= this.LastChangedDateTime;
            return jcxtcomm;
        }
        
        /// <summary>
        /// Performs the same field copy as GenerateModel, but onto a record the caller supplies. A
        /// null record is ignored. SeqNum is copied too, so the target's own number is replaced by
        /// the model's.
        /// </summary>
        public void Merge( JCXTComm comm )
        {
            if ( comm != null )
            {
                comm.SeqNum             = this.SeqNum;
                comm.HeadSeqNum         = this.HeadSeqNum;
                comm.Name               = this.Name;
                comm.Role               = this.Role;
                comm.ExtraCommSeqNum    = this.ExtraCommissionSeqNum;
                comm.Comm_Schd          = this.CommissionSchedule;
                comm.OrderType          = AddCommOrderTypeHelper.Get(this.OrderType);
                comm.DeleteFlag         = this.DeleteFlag;
                comm.InsertedBy         = this.InsertedBy;
                comm.InsertedDateTime   = this.InsertedDateTime;
                comm.LastChangedBy      = this.LastChangedBy;
                comm.LastChangedDateTime= this.LastChangedDateTime;
            }
        }
        #endregion ==================================================
        #region Overriden ============================================

        public override string ToString()
        {
            return "JCXTCommJsonModel";
        }
        /// <summary>
        /// Two models are equal when their SeqNum values match, whatever their other fields hold.
        /// GetHashCode hashes only SeqNum, so hashing stays consistent with this equality.
        /// </summary>
        public override bool Equals( object obj )
        {
            return obj != null
                && obj is JCXTCommJsonModel
                && ((JCXTCommJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion ========================================
        #region Static methods =======================================

        /// <summary>
        /// A null list gives an empty list. A null element still adds a model that holds only the
        /// defaults, because the constructor ignores null.
        /// </summary>
        public static List<JCXTCommJsonModel> ToJsonModel( List<JCXTComm> models )
        {
            List<JCXTCommJsonModel> jsonModels = new List<JCXTCommJsonModel>();
            if ( models != null )
            {
                foreach( JCXTComm jcxtcomm in models )
                {   jsonModels.Add( new JCXTCommJsonModel( jcxtcomm ) ); }
            }
            return jsonModels;
        }
        #endregion ========================================
    }
}
