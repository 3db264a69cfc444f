/*
 * Exposes two CMM options read through the inherited Get helper under the CMM_TAG section, each
 * cached in a nullable field on first access. Reset, called by the constructor, clears both so the
 * next access reads storage again.
 */
using Zenlavo.Model;
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
  public class CmmSettings : AbstractSettings
  {
    int? _defaultLocationId;
    EditRemarks? _editRemarks;

    internal CmmSettings(string username)
      : base(username)
    {
      Reset();
    }
    public override void Reset()
    {
      _defaultLocationId = null;
      _editRemarks = null;
    }

    /// <summary>
    /// Default Location Id
    /// </summary>
    public int DefaultLocationId
    {
      get
      {
        if (!_defaultLocationId.HasValue)
        {
          //cmm3
          _defaultLocationId = Get<int>(AbstractSettings.CMM_TAG
                                                , "Private"
                                                , "DefLocID"
                                                , 0);
        }
        return _defaultLocationId.Value;
      }
    }

    /// <summary>
    /// Edit Warranty when Item sold
    /// </summary>
    public EditRemarks EditRemarks
    {
      get
      {
        if (!_editRemarks.HasValue)
        {
          // Defaults to EditRemarks.No when nothing is stored.
          _editRemarks = Get<EditRemarks>(AbstractSettings.CMM_TAG
                                        , "Remarks"
                                        , "EditRemarkTypes"
                                        , EditRemarks.No);
        }
        return _editRemarks.Value;
      }
    }
  }
}
