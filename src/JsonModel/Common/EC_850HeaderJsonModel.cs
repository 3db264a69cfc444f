/*
 * Holds one header record as a flat object that Newtonsoft.Json can write and read, with one
 * property for each field copied to and from Model.Common.EC_850Header. Data comes in through the
 * public constructor or ToJsonModel, which copy a table-class instance field by field. Data comes
 * back from JSON through the private constructor, which sets the defaults before the serializer
 * fills in properties. GenerateModel then copies every value onto an instance looked up by SeqNum,
 * or onto a new one. Identity, equality and hashing all rest on SeqNum alone.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  /// <summary>
  /// Model representing the EC_850Header database table class in json format
  /// Pass this model around in your applications - it is safer than passing the db table class around.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class EC_850HeaderJsonModel
  {
    #region Constructors

    /// <summary>
    /// Newtonsoft.Json calls this parameterless constructor during deserialization because of
    /// [JsonConstructor], even though it is private. It runs first, and the serializer then
    /// overwrites only the properties present in the JSON. The public constructor chains into it
    /// through : this(), so both paths start from the same defaults.
    /// </summary>
    [JsonConstructor]
    private EC_850HeaderJsonModel()
    {
      // SeqNum defaults to 0, so a JSON payload with no SeqNum keeps 0, and GenerateModel later
      // looks up that 0.
      SeqNum = 0;
      // Text fields start as an empty string rather than null, so a property missing from incoming
      // JSON reads as empty rather than null.
      Inv_Num = "";
      ISA_1 = "";
      ISA_2 = "";
      ISA_3 = "";
      ISA_4 = "";
      ISA_5 = "";
      ISA_6 = "";
      ISA_7 = "";
      ISA_8 = "";
      ISA_9 = "";
      ISA_10 = "";
      ISA_11 = "";
      ISA_12 = "";
      ISA_13 = "";
      ISA_14 = "";
      ISA_15 = "";
      ISA_16 = "";
      GS_1 = "";
      GS_2 = "";
      GS_3 = "";
      GS_4 = "";
      GS_5 = "";
      GS_6 = "";
      GS_7 = "";
      GS_8 = "";
      ST_1 = "";
      ST_2 = "";
      BEG_1 = "";
      BEG_2 = "";
      BEG_3 = "";
      BEG_5 = "";
      BEG_6 = "";
      CUR_1 = "";
      CUR_2 = "";
      REF_1_Acct = "";
      REF_2_Acct = "";
      REF_1_Replace = "";
      REF_2_Replace = "";
      REF_4_Replace = "";
      REF_5_Replace = "";
      REF_1_Depart = "";
      REF_2_Depart = "";
      REF_1_Code = "";
      REF_2_Code = "";
      REF_1_Resv = "";
      REF_2_Resv = "";
      FOB_1 = "";
      FOB_2 = "";
      FOB_3 = "";
      CSH_1 = "";
      DTM_1 = "";
      DTM_2 = "";
      TD5_2 = "";
      TD5_3 = "";
      TD4_1 = "";
      TD4_4 = "";
      SAC_1 = "";
      SAC_6 = "";
      SAC_7 = "";
      SAC_15 = "";
      N9_3_SI = "";
      N9_3_MC = "";
      N1_1_BT = "";
      N1_2_BT = "";
      N1_3_BT = "";
      N1_4_BT = "";
      N3_1_BT = "";
      N3_2_BT = "";
      N4_1_BT = "";
      N4_2_BT = "";
      N4_3_BT = "";
      PER_1_OC = "";
      PER_2_OC = "";
      N1_1_ST = "";
      N1_2_ST = "";
      N1_3_ST = "";
      N1_4_ST = "";
      N3_1_ST = "";
      N3_2_ST = "";
      N4_1_ST = "";
      N4_2_ST = "";
      N4_3_ST = "";
      N1_1_OB = "";
      N1_2_OB = "";
      PER_1_DC = "";
      PER_3_DC = "";
      PER_4_DC = "";
      N1_1_Build = "";
      N1_2_Build = "";
      N1_1_Sub = "";
      N1_2_Sub = "";
      REF_1_Block = "";
      REF_2_Block = "";
      REF_1_Lot = "";
      REF_2_Lot = "";
      CTT_01 = "";
      SE_01 = "";
      SE_02 = "";
      GE_01 = "";
      GE_02 = "";
      IEA_01 = "";
      IEA_02 = "";
      InsertedBy = "";
      // The two audit timestamps are nullable and default to null, unlike the text audit fields,
      // which default to empty strings.
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// Copies every field from a table-class instance. Because : this() runs first, a null argument
    /// yields a model holding only the defaults (SeqNum 0, empty strings, null timestamps) instead
    /// of throwing.
    /// </summary>
    public EC_850HeaderJsonModel(Zenlavo.Model.Common.EC_850Header ec_850header)
      : this()
    {
      // The guard makes a null argument legal; without it, the first property read would throw a
      // NullReferenceException.
      if (ec_850header != null)
      {
        // Inside this branch each assignment replaces a default, so a null string on the source
        // becomes null here, not an empty string. The empty-string defaults survive only when the
        // argument itself is null. Strings are immutable in .NET, so sharing them with the source
        // is harmless.
        SeqNum = ec_850header.SeqNum;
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
        InsertedBy = ec_850header.InsertedBy;
        // DateTime? is a value type, so the timestamps are copied and later changes to the
        // source's timestamps do not reach this model.
        InsertedDateTime = ec_850header.InsertedDateTime;
        LastChangedBy = ec_850header.LastChangedBy;
        LastChangedDateTime = ec_850header.LastChangedDateTime;
      }
    }
    #endregion //Constructors
    #region Json Properties

    /// <summary>
    /// With MemberSerialization.OptIn on the class, only members carrying [JsonProperty] are
    /// written or read. A new property added without the attribute is ignored in both directions.
    /// It also needs matching lines in the private constructor, the copying constructor and
    /// GenerateModel, or it will keep its default on one path.
    /// </summary>
    [JsonProperty]
    public int SeqNum { get; set; }
    [JsonProperty]
    public string Inv_Num { get; set; }
    [JsonProperty]
    public string ISA_1 { get; set; }
    [JsonProperty]
    public string ISA_2 { get; set; }
    [JsonProperty]
    public string ISA_3 { get; set; }
    [JsonProperty]
    public string ISA_4 { get; set; }
    [JsonProperty]
    public string ISA_5 { get; set; }
    [JsonProperty]
    public string ISA_6 { get; set; }
    [JsonProperty]
    public string ISA_7 { get; set; }
    [JsonProperty]
    public string ISA_8 { get; set; }
    [JsonProperty]
    public string ISA_9 { get; set; }
    [JsonProperty]
    public string ISA_10 { get; set; }
    [JsonProperty]
    public string ISA_11 { get; set; }
    [JsonProperty]
    public string ISA_12 { get; set; }
    [JsonProperty]
    public string ISA_13 { get; set; }
    [JsonProperty]
    public string ISA_14 { get; set; }
    [JsonProperty]
    public string ISA_15 { get; set; }
    [JsonProperty]
    public string ISA_16 { get; set; }
    [JsonProperty]
    public string GS_1 { get; set; }
    [JsonProperty]
    public string GS_2 { get; set; }
    [JsonProperty]
    public string GS_3 { get; set; }
    [JsonProperty]
    public string GS_4 { get; set; }
    [JsonProperty]
    public string GS_5 { get; set; }
    [JsonProperty]
    public string GS_6 { get; set; }
    [JsonProperty]
    public string GS_7 { get; set; }
    [JsonProperty]
    public string GS_8 { get; set; }
    [JsonProperty]
    public string ST_1 { get; set; }
    [JsonProperty]
    public string ST_2 { get; set; }
    [JsonProperty]
    public string BEG_1 { get; set; }
    [JsonProperty]
    public string BEG_2 { get; set; }
    [JsonProperty]
    public string BEG_3 { get; set; }
    [JsonProperty]
    public string BEG_5 { get; set; }
    [JsonProperty]
    public string BEG_6 { get; set; }
    [JsonProperty]
    public string CUR_1 { get; set; }
    [JsonProperty]
    public string CUR_2 { get; set; }
    [JsonProperty]
    public string REF_1_Acct { get; set; }
    [JsonProperty]
    public string REF_2_Acct { get; set; }
    [JsonProperty]
    public string REF_1_Replace { get; set; }
    [JsonProperty]
    public string REF_2_Replace { get; set; }
    [JsonProperty]
    public string REF_4_Replace { get; set; }
    [JsonProperty]
    public string REF_5_Replace { get; set; }
    [JsonProperty]
    public string REF_1_Depart { get; set; }
    [JsonProperty]
    public string REF_2_Depart { get; set; }
    [JsonProperty]
    public string REF_1_Code { get; set; }
    [JsonProperty]
    public string REF_2_Code { get; set; }
    [JsonProperty]
    public string REF_1_Resv { get; set; }
    [JsonProperty]
    public string REF_2_Resv { get; set; }
    [JsonProperty]
    public string FOB_1 { get; set; }
    [JsonProperty]
    public string FOB_2 { get; set; }
    [JsonProperty]
    public string FOB_3 { get; set; }
    [JsonProperty]
    public string CSH_1 { get; set; }
    [JsonProperty]
    public string DTM_1 { get; set; }
    [JsonProperty]
    public string DTM_2 { get; set; }
    [JsonProperty]
    public string TD5_2 { get; set; }
    [JsonProperty]
    public string TD5_3 { get; set; }
    [JsonProperty]
    public string TD4_1 { get; set; }
    [JsonProperty]
    public string TD4_4 { get; set; }
    [JsonProperty]
    public string SAC_1 { get; set; }
    [JsonProperty]
    public string SAC_6 { get; set; }
    [JsonProperty]
    public string SAC_7 { get; set; }
    [JsonProperty]
    public string SAC_15 { get; set; }
    [JsonProperty]
    public string N9_3_SI { get; set; }
    [JsonProperty]
    public string N9_3_MC { get; set; }
    [JsonProperty]
    public string N1_1_BT { get; set; }
    [JsonProperty]
    public string N1_2_BT { get; set; }
    [JsonProperty]
    public string N1_3_BT { get; set; }
    [JsonProperty]
    public string N1_4_BT { get; set; }
    [JsonProperty]
    public string N3_1_BT { get; set; }
    [JsonProperty]
    public string N3_2_BT { get; set; }
    [JsonProperty]
    public string N4_1_BT { get; set; }
    [JsonProperty]
    public string N4_2_BT { get; set; }
    [JsonProperty]
    public string N4_3_BT { get; set; }
    [JsonProperty]
    public string PER_1_OC { get; set; }
    [JsonProperty]
    public string PER_2_OC { get; set; }
    [JsonProperty]
    public string N1_1_ST { get; set; }
    [JsonProperty]
    public string N1_2_ST { get; set; }
    [JsonProperty]
    public string N1_3_ST { get; set; }
    [JsonProperty]
    public string N1_4_ST { get; set; }
    [JsonProperty]
    public string N3_1_ST { get; set; }
    [JsonProperty]
    public string N3_2_ST { get; set; }
    [JsonProperty]
    public string N4_1_ST { get; set; }
    [JsonProperty]
    public string N4_2_ST { get; set; }
    [JsonProperty]
    public string N4_3_ST { get; set; }
    [JsonProperty]
    public string N1_1_OB { get; set; }
    [JsonProperty]
    public string N1_2_OB { get; set; }
    [JsonProperty]
    public string PER_1_DC { get; set; }
    [JsonProperty]
    public string PER_3_DC { get; set; }
    [JsonProperty]
    public string PER_4_DC { get; set; }
    [JsonProperty]
    public string N1_1_Build { get; set; }
    [JsonProperty]
    public string N1_2_Build { get; set; }
    [JsonProperty]
    public string N1_1_Sub { get; set; }
    [JsonProperty]
    public string N1_2_Sub { get; set; }
    [JsonProperty]
    public string REF_1_Block { get; set; }
    [JsonProperty]
    public string REF_2_Block { get; set; }
    [JsonProperty]
    public string REF_1_Lot { get; set; }
    [JsonProperty]
    public string REF_2_Lot { get; set; }
    [JsonProperty]
    public string CTT_01 { get; set; }
    [JsonProperty]
    public string SE_01 { get; set; }
    [JsonProperty]
    public string SE_02 { get; set; }
    [JsonProperty]
    public string GE_01 { get; set; }
    [JsonProperty]
    public string GE_02 { get; set; }
    [JsonProperty]
    public string IEA_01 { get; set; }
    [JsonProperty]
    public string IEA_02 { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    /// <summary>
    /// Nullable, so a JSON null or a missing property leaves it null, which is the constructor
    /// default.
    /// </summary>
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }
    #endregion //Json Properties

    /// <summary>
    /// Sync this data model to the database table class with the same SeqNum (or a new one).
    /// - can be used as a helper method to generate the table class to put back into the database.
    /// </summary>
    public Zenlavo.Model.Common.EC_850Header GenerateModel()
    {
      // Looks up a table-class instance for the current SeqNum through
      // Model.Common.EC_850Header.Get. Whenever Get returns one, the caller receives that same
      // instance with its values replaced below.
      var ec_850header = Model.Common.EC_850Header.Get(SeqNum);
      // When Get returns null, a new instance is created instead and receives each of this model's
      // values below, including SeqNum.
      if (ec_850header == null)
      {
        ec_850header = new Model.Common.EC_850Header();
      }

      // Each field is overwritten without condition, so nothing is merged with the looked-up
      // instance. For example, a model read from JSON that omitted ISA_1 holds an empty string,
      // and that replaces a stored ISA_1 of "ABC" with an empty string.
      ec_850header.SeqNum = this.SeqNum;
      ec_850header.Inv_Num = this.Inv_Num;
      ec_850header.ISA_1 = this.ISA_1;
      ec_850header.ISA_2 = this.ISA_2;
      ec_850header.ISA_3 = this.ISA_3;
      ec_850header.ISA_4 = this.ISA_4;
      ec_850header.ISA_5 = this.ISA_5;
      ec_850header.ISA_6 = this.ISA_6;
      ec_850header.ISA_7 = this.ISA_7;
      ec_850header.ISA_8 = this.ISA_8;
      ec_850header.ISA_9 = this.ISA_9;
      ec_850header.ISA_10 = this.ISA_10;
      ec_850header.ISA_11 = this.ISA_11;
      ec_850header.ISA_12 = this.ISA_12;
      ec_850header.ISA_13 = this.ISA_13;
      ec_850header.ISA_14 = this.ISA_14;
      ec_850header.ISA_15 = this.ISA_15;
      ec_850header.ISA_16 = this.ISA_16;
      ec_850header.GS_1 = this.GS_1;
      ec_850header.GS_2 = this.GS_2;
      ec_850header.GS_3 = this.GS_3;
      ec_850header.GS_4 = this.GS_4;
      ec_850header.GS_5 = this.GS_5;
      ec_850header.GS_6 = this.GS_6;
      ec_850header.GS_7 = this.GS_7;
      ec_850header.GS_8 = this.GS_8;
      ec_850header.ST_1 = this.ST_1;
      ec_850header.ST_2 = this.ST_2;
      ec_850header.BEG_1 = this.BEG_1;
      ec_850header.BEG_2 = this.BEG_2;
      ec_850header.BEG_3 = this.BEG_3;
      ec_850header.BEG_5 = this.BEG_5;
      ec_850header.BEG_6 = this.BEG_6;
      ec_850header.CUR_1 = this.CUR_1;
      ec_850header.CUR_2 = this.CUR_2;
      ec_850header.REF_1_Acct = this.REF_1_Acct;
      ec_850header.REF_2_Acct = this.REF_2_Acct;
      ec_850header.REF_1_Replace = this.REF_1_Replace;
      ec_850header.REF_2_Replace = this.REF_2_Replace;
      ec_850header.REF_4_Replace = this.REF_4_Replace;
      ec_850header.REF_5_Replace = this.REF_5_Replace;
      ec_850header.REF_1_Depart = this.REF_1_Depart;
      ec_850header.REF_2_Depart = this.REF_2_Depart;
      ec_850header.REF_1_Code = this.REF_1_Code;
      ec_850header.REF_2_Code = this.REF_2_Code;
      ec_850header.REF_1_Resv = this.REF_1_Resv;
      ec_850header.REF_2_Resv = this.REF_2_Resv;
      ec_850header.FOB_1 = this.FOB_1;
      ec_850header.FOB_2 = this.FOB_2;
      ec_850header.FOB_3 = this.FOB_3;
      ec_850header.CSH_1 = this.CSH_1;
      ec_850header.DTM_1 = this.DTM_1;
      ec_850header.DTM_2 = this.DTM_2;
      ec_850header.TD5_2 = this.TD5_2;
      ec_850header.TD5_3 = this.TD5_3;
      ec_850header.TD4_1 = this.TD4_1;
      ec_850header.TD4_4 = this.TD4_4;
      ec_850header.SAC_1 = this.SAC_1;
      ec_850header.SAC_6 = this.SAC_6;
      ec_850header.SAC_7 = this.SAC_7;
      ec_850header.SAC_15 = this.SAC_15;
      ec_850header.N9_3_SI = this.N9_3_SI;
      ec_850header.N9_3_MC = this.N9_3_MC;
      ec_850header.N1_1_BT = this.N1_1_BT;
      ec_850header.N1_2_BT = this.N1_2_BT;
      ec_850header.N1_3_BT = this.N1_3_BT;
      ec_850header.N1_4_BT = this.N1_4_BT;
      ec_850header.N3_1_BT = this.N3_1_BT;
      ec_850header.N3_2_BT = this.N3_2_BT;
      ec_850header.N4_1_BT = this.N4_1_BT;
      ec_850header.N4_2_BT = this.N4_2_BT;
      ec_850header.N4_3_BT = this.N4_3_BT;
      ec_850header.PER_1_OC = this.PER_1_OC;
      ec_850header.PER_2_OC = this.PER_2_OC;
      ec_850header.N1_1_ST = this.N1_1_ST;
      ec_850header.N1_2_ST = this.N1_2_ST;
      ec_850header.N1_3_ST = this.N1_3_ST;
      ec_850header.N1_4_ST = this.N1_4_ST;
      ec_850header.N3_1_ST = this.N3_1_ST;
      ec_850header.N3_2_ST = this.N3_2_ST;
      ec_850header.N4_1_ST = this.N4_1_ST;
      ec_850header.N4_2_ST = this.N4_2_ST;
      ec_850header.N4_3_ST = this.N4_3_ST;
      ec_850header.N1_1_OB = this.N1_1_OB;
      ec_850header.N1_2_OB = this.N1_2_OB;
      ec_850header.PER_1_DC = this.PER_1_DC;
      ec_850header.PER_3_DC = this.PER_3_DC;
      ec_850header.PER_4_DC = this.PER_4_DC;
      ec_850header.N1_1_Build = this.N1_1_Build;
      ec_850header.N1_2_Build = this.N1_2_Build;
      ec_850header.N1_1_Sub = this.N1_1_Sub;
      ec_850header.N1_2_Sub = this.N1_2_Sub;
      ec_850header.REF_1_Block = this.REF_1_Block;
      ec_850header.REF_2_Block = this.REF_2_Block;
      ec_850header.REF_1_Lot = this.REF_1_Lot;
      ec_850header.REF_2_Lot = this.REF_2_Lot;
      ec_850header.CTT_01 = this.CTT_01;
      ec_850header.SE_01 = this.SE_01;
      ec_850header.SE_02 = this.SE_02;
      ec_850header.GE_01 = this.GE_01;
      ec_850header.GE_02 = this.GE_02;
      ec_850header.IEA_01 = this.IEA_01;
      ec_850header.IEA_02 = this.IEA_02;
      // The audit fields are copied as well, so InsertedBy and InsertedDateTime on the looked-up
      // instance are replaced by whatever this model holds, including null timestamps.
      ec_850header.InsertedBy = this.InsertedBy;
      ec_850header.InsertedDateTime = this.InsertedDateTime;
      ec_850header.LastChangedBy = this.LastChangedBy;
      ec_850header.LastChangedDateTime = this.LastChangedDateTime;
      // Nothing is saved here; the returned instance only holds the values, and storing it is left
      // to the caller.
      return ec_850header;
    }

    #region Helper Methods
    /// <summary>
    /// The to string method.
    /// </summary>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    public override string ToString()
    {
      // Returns the same constant for every instance, so logs and debug views show only the type
      // name, never the SeqNum or any field value.
      return "EC_850HeaderJsonModel";
    }
    /// <summary>
    /// The equals.
    /// </summary>
    /// <param name="obj">
    /// The obj.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Identity is SeqNum alone. Two models with SeqNum 5 but different Inv_Num values compare
      // equal, and a comparison with null or another type returns false. Because the check uses
      // is, an instance of a derived class with the same SeqNum also counts as equal.
      return obj != null && obj is EC_850HeaderJsonModel && ((EC_850HeaderJsonModel)obj).SeqNum == SeqNum;
    }
    /// <summary>
    /// The get hash code.
    /// </summary>
    /// <returns>
    /// The <see cref="int"/>.
    /// </returns>
    public override int GetHashCode()
    {
      // Hashes the same single field that Equals compares, so equal models always share a hash
      // code. SeqNum has a public setter, so it should stay unchanged while an instance is held in
      // a HashSet or used as a dictionary key, or lookups will miss it.
      return SeqNum.GetHashCode();
    }
    /// <summary>
    /// The to json model.
    /// </summary>
    /// <param name="models">
    /// The models.
    /// </param>
    /// <returns>
    /// The <see cref="List"/>.
    /// </returns>
    public static List<EC_850HeaderJsonModel> ToJsonModel(List<Model.Common.EC_850Header> models)
    {
      // The result is always a new list, never null, so callers can iterate it without a null
      // check.
      List<EC_850HeaderJsonModel> result = new List<EC_850HeaderJsonModel>();
      // A null input list yields an empty result rather than an exception.
      if (models != null)
      {
        foreach (Model.Common.EC_850Header model in models)
        {
          // Order and count match the input one to one. A null element is not skipped: it becomes
          // a default model with SeqNum 0, because the constructor accepts null.
          result.Add(new EC_850HeaderJsonModel(model));
        }
      }
      return result;
    }
    #endregion //Helper Methods
  }
}
