/*
 * Keeps a fixed registry of the two licensed applications, Property Connect and the Web Api, keyed
 * by their PosEqu value and built once by the static constructor. Each entry asks the license
 * manager for its license date and seat count when it is created, so licensing state is captured
 * at type initialization and never updated afterwards. Callers reach the shared instances by
 * PosEqu, by case-insensitive licensing name, or as a list, and get null for anything
 * unregistered. Equality and hashing use the PosEqu alone.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.Model.License;
using Zenlavo.Model.Types;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.Core.Api.Settings
{
  public class SupportedApplication
  {
    #region [Constants]
    public const string PROPERTYCONNECT_POS_CONFIG_NAME = "RFMSCONNECT";
    public const string PROPERTYCONNECT_NAMESPACE       = "ZENLAVOConnect";
    public const string PROPERTYCONNECT_APP_DISPLAY_NAME = "Property Connect";

    public const string RFMSINTERFACE_POS_CONFIG_NAME = "WEBAPI";
    public const string RFMSINTERFACE_NAMESPACE = "WebApi";
    public const string RFMSINTERFACE_APP_DISPLAY_NAME = "Zenlavo Web Api";
    #endregion
    #region [Variables]
    /// <summary>
    /// Written only in the static constructor and read by every lookup; each key equals its entry's
    /// own PosEqu.
    /// </summary>
    private static Dictionary<PosEqu, SupportedApplication> APPLICATIONS = new Dictionary<PosEqu, SupportedApplication>();

    private PosEqu _posEqu;
    private string _posEquString;
    private string _displayName;
    private string _licensingName;
    private string _searchNamespace;
    private bool _licensed;
    private Date _licensedDate;
    private bool _doNotCheck;
    private int _allowedUsers;
    #endregion

    /// <summary>
    /// Runs once, before the type is first used. Both entries are added before the loop, and each
    /// constructor call already queries licensing; Add would throw if two entries shared a key. The
    /// result of GetGlobalSettings is discarded, so it is called only for its effect on each
    /// registered PosEqu.
    /// </summary>
    static SupportedApplication()
    {
      APPLICATIONS.Add(PosEqu.ZENLAVOConnectLicense, new SupportedApplication(PosEqu.ZENLAVOConnectLicense, PROPERTYCONNECT_APP_DISPLAY_NAME, PROPERTYCONNECT_POS_CONFIG_NAME, PROPERTYCONNECT_NAMESPACE));
      APPLICATIONS.Add(PosEqu.WebAPILicense, new SupportedApplication(PosEqu.WebAPILicense, RFMSINTERFACE_APP_DISPLAY_NAME, RFMSINTERFACE_POS_CONFIG_NAME, RFMSINTERFACE_NAMESPACE));

      foreach (var kv in APPLICATIONS)
      {
        AbstractSetting.GetGlobalSettings(kv.Value.PosEqu);
      }
    }

    /// <summary>
    /// Private, so the two instances built in the static constructor are the only ones.
    /// PosEquString holds the enum member name, e.g. WebAPILicense.
    /// </summary>
    private SupportedApplication(PosEqu posEqu, string displayName, string licensingName, string searchNamespace)
    {
      this._posEqu = posEqu;
      this._posEquString = Enum.GetName(typeof(PosEqu), posEqu);
      this._displayName = displayName;
      this._licensingName = licensingName;
      this._searchNamespace = searchNamespace;

      this._licensedDate = ZenlavoLicenseManager.ValidateApplicationLicense(this._posEqu, this._licensingName, false);
      // A null date from the license check marks the application as unlicensed.
      this._licensed = this._licensedDate != null;

      if (this._posEqu == PosEqu.DoNotCheckLicense)
      {
        this._doNotCheck = true;
      }
      else
      {
        this._doNotCheck = false;
      }

      // Seats are only requested for a licensed application; otherwise AllowedUsers is 0.
      if (this._licensed)
      {
        this._allowedUsers = ZenlavoLicenseManager.GetSeatCount(this._posEqu, this._licensingName);
      }
      else
      {
        this._allowedUsers = 0;
      }
    }

    public PosEqu PosEqu
    {
      get { return this._posEqu; }
    }

    public string PosEquString
    {
      get { return this._posEquString; }
    }

    public string DisplayName
    {
      get { return this._displayName; }
    }

    public string LicensingName
    {
      get { return this._licensingName; }
    }

    public string SearchNamespace
    {
      get { return this._searchNamespace; }
    }

    public bool Licensed
    {
      get { return this._licensed; }
    }

    public Date LicensedDate
    {
      get { return this._licensedDate; }
    }

    public bool DoNotCheck
    {
      get { return this._doNotCheck; }
    }

    public int AllowedUsers
    {
      get { return this._allowedUsers; }
    }

    public override string ToString()
    {
      return this._displayName;
    }

    public override bool Equals(object obj)
    {
      if (obj != null && obj is SupportedApplication)
      {
        return ((SupportedApplication)obj).PosEqu == this._posEqu;
      }

      return false;
    }

    public override int GetHashCode()
    {
      return this._posEqu.GetHashCode();
    }

    public static SupportedApplication Get(PosEqu equate)
    {
      SupportedApplication ret = null;

      if(APPLICATIONS.ContainsKey(equate))
      {
        ret = APPLICATIONS[equate];
      }

      return ret;
    }

    /// <summary>
    /// Resolves the name through GetPosEqu, so "webapi" matches the WEBAPI licensing name and
    /// returns the Web Api entry. An unknown name maps to PosEqu.Zero, which is not a key, giving
    /// null; any exception also gives null.
    /// </summary>
    public static SupportedApplication Get(string name)
    {
      SupportedApplication ret = null;

      try
      {
        PosEqu equate = GetPosEqu(name);

        if (APPLICATIONS.ContainsKey(equate))
        {
          ret = APPLICATIONS[equate];
        }
      }
      catch(Exception)
      {
        ret = null;
      }

      return ret;
    }

    /// <summary>
    /// Scans entries in dictionary order and returns the key of the first whose licensing name
    /// matches ignoring case; a null or unmatched name returns PosEqu.Zero.
    /// </summary>
    public static PosEqu GetPosEqu(string name)
    {
      PosEqu ret = PosEqu.Zero;

      try
      {
        foreach(KeyValuePair<PosEqu, SupportedApplication> kv in APPLICATIONS)
        {
          if(kv.Value.LicensingName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
          {
            ret = kv.Key;
            break;
          }
        }
      }
      catch (Exception)
      {
        ret = PosEqu.Zero;
      }

      return ret;
    }

    public static List<SupportedApplication> GetSupportedApplications()
    {
      // A new list on each call, holding the shared registry instances themselves.
      List<SupportedApplication> ret = new List<SupportedApplication>();

      foreach (KeyValuePair<PosEqu, SupportedApplication> kv in APPLICATIONS)
      {
        ret.Add(kv.Value);
      }

      return ret;
    }
  }
}
