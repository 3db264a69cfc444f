/*
 * Converts AuditLog rows to JSON models and back. Unlike the other record types, these rows are
 * keyed by the 64-bit RowVer. GenerateModel looks a row up with AuditLog.Get(RowVer), creates a
 * new one when none is found, and copies all eleven fields onto it. Equality and hashing also use
 * RowVer alone.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
  [Newtonsoft.Json.JsonObject]
  public class AuditLogJsonModel
  {
    /// <summary>
    /// Json.NET uses this private constructor when deserializing. Missing string properties default
    /// to empty strings, DateTime to null and RowVer to 0.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    private AuditLogJsonModel()
    {
      TableName = "";
      KeyField1 = "";
      KeyField2 = "";
      KeyField3 = "";
      KeyField4 = "";
      FieldName = "";
      OldValue = "";
      NewValue = "";
      UserName = "";
      DateTime = null;
      RowVer = 0;
    }

    /// <summary>
    /// Chaining to the defaults means a null auditlog gives an object with RowVer 0 and empty
    /// strings.
    /// </summary>
    public AuditLogJsonModel(AuditLog auditlog): this()
    {
      if (auditlog != null)
      {
        TableName = auditlog.TableName;
        KeyField1 = auditlog.KeyField1;
        KeyField2 = auditlog.KeyField2;
        KeyField3 = auditlog.KeyField3;
        KeyField4 = auditlog.KeyField4;
        FieldName = auditlog.FieldName;
        OldValue = auditlog.OldValue;
        NewValue = auditlog.NewValue;
        UserName = auditlog.UserName;
        DateTime = auditlog.DateTime;
        RowVer = auditlog.RowVer;
      }
    }

    [Newtonsoft.Json.JsonProperty]
    public String TableName { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String KeyField1 { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String KeyField2 { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String KeyField3 { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String KeyField4 { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String FieldName { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String OldValue { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String NewValue { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public String UserName { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? DateTime { get; set; }

    /// <summary>
    /// The Int64 RowVer is the identity used by GenerateModel, Equals and GetHashCode in this
    /// class.
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public Int64 RowVer { get; set; }


    public Zenlavo.Model.Common.AuditLog GenerateModel()
    {
      // The lookup key is RowVer, not a SeqNum. When Get returns null, a new AuditLog is created,
      // and every field including RowVer is then assigned.
      var model = Zenlavo.Model.Common.AuditLog.Get(RowVer);
      if (model == null)
      {
        model = new Zenlavo.Model.Common.AuditLog();
      }
      model.TableName = TableName;
      model.KeyField1 = KeyField1;
      model.KeyField2 = KeyField2;
      model.KeyField3 = KeyField3;
      model.KeyField4 = KeyField4;
      model.FieldName = FieldName;
      model.OldValue = OldValue;
      model.NewValue = NewValue;
      model.UserName = UserName;
      model.DateTime = DateTime;
      model.RowVer = RowVer;

      return model;
    }

    public override string ToString()
    {
      return "AuditLogJsonModel";
    }

    /// <summary>
    /// Two entries with RowVer 42 are equal even when TableName, FieldName or the old and new
    /// values differ. Both also hash alike through Int64.GetHashCode.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null
          && obj is AuditLogJsonModel
          && ((AuditLogJsonModel)obj).RowVer == this.RowVer;
    }

    public override int GetHashCode()
    {
      return this.RowVer.GetHashCode();
    }

    public static List<AuditLogJsonModel> ToJsonModel(List<AuditLog> models)
    {
      var ret = new List<AuditLogJsonModel>();
      // A null list returns an empty list rather than null.
      if (models != null)
      {
        foreach (var model in models)
        {
          ret.Add(new AuditLogJsonModel(model));
        }
      }
      return ret;
    }
  }
}
