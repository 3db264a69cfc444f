/*
 * Provides read-only access to BidPro options: each property reads one stored setting through the
 * inherited Get helper, passing a default as the last argument, and caches it in a nullable field
 * where null means not loaded. Reset clears every cache, forcing the next access to read again,
 * and the constructor calls it so all values start unloaded. No property has a setter, so a value
 * changes here only after Reset and a fresh read. Most options are boolean flags defaulting to
 * false; the exceptions are the model prompt text, an export line-lock enum and three gross profit
 * rates defaulting to 10, 20 and 30.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model;

namespace Zenlavo.Settings
{
  public class BidProSettings : AbstractSettings
  {
    bool? _isGSTIncluded;
    string _modelPrompt;
    bool? _requireAreaInAreaFile;
    bool? _requireCustomer;
    bool? _defaultTaxInclusive;
    bool? _allowUnreferencedLines;
    bool? _actualOnly;
    bool? _hidePrices;
    BidProExportLineLock? _bidProExportLineLock;
    bool? _exportCustomNoteToOrder;
    bool? _exportCustomNoteToWorkOrder;
    bool? _exportLineNotesToWorkOrderLine;
    bool? _exportLineNotesToOrderEntryLine;
    bool? _exportInternalNoteToOrder;
    bool? _exportInternalLineNoteToOrderLines;
    bool? _updateContractPricingBeforeExport;
    double? _grossProfitPercentRate1;
    double? _grossProfitPercentRate2;
    double? _grossProfitPercentRate3;

    internal BidProSettings(string username)
      : base(username)
    {
      // Starting from Reset leaves every field null, so each property reads storage on its first
      // access.
      Reset();
    }
    /// <summary>
    /// Clearing a field to null is what triggers the next read; any new option field needs a line
    /// here or it will stay cached across a Reset.
    /// </summary>
    public override void Reset()
    {
      _isGSTIncluded = null;
      _modelPrompt = null;
      _requireAreaInAreaFile = null;
      _requireCustomer = null;
      _defaultTaxInclusive = null;
      _allowUnreferencedLines = null;
      _actualOnly = null;
      _hidePrices = null;
      _bidProExportLineLock = null;
      _exportCustomNoteToOrder = null;
      _exportCustomNoteToWorkOrder = null;
      _exportLineNotesToWorkOrderLine = null;
      _exportLineNotesToOrderEntryLine = null;
      _exportInternalNoteToOrder = null;
      _exportInternalLineNoteToOrderLines = null;
      _updateContractPricingBeforeExport = null;
      _grossProfitPercentRate1 = null;
      _grossProfitPercentRate2 = null;
      _grossProfitPercentRate3 = null;
    }

    /// <summary>
    /// Default tax inclusive
    /// </summary>
    public bool ISBidProGSTIncluded
    {
      get
      {
        // Reads the "Bidpro GSTIncl" key, the same key DefaultTaxInclusive reads. Each property
        // keeps its own cache, so the two can differ only if storage changes between their first
        // reads.
        if (!_isGSTIncluded.HasValue)
        {
          _isGSTIncluded = Get<bool>("BCOE"
            , "BIDPRO OPTIONS"
            , "Bidpro GSTIncl"
            , false);
        }
        return _isGSTIncluded.Value;
      }
    }

    /// <summary>
    /// As of 24.0, this setting is no longer visible in the desktop UI
    /// </summary>
    public string ModelPrompt
    {
      get
      {
        if (_modelPrompt == null)
        {
          // The raw label is passed through StripApmersand before caching. An empty stored value
          // is cached as an empty string, which is non-null, so it is not read again until Reset.
          _modelPrompt = StripApmersand(Get<string>("BIDPRO"
                                                        , "JECtrl"
                                                        , "ModelLabel"
                                                        , ""));
        }
        return _modelPrompt;
      }
    }

    public bool RequireAreaInAreaFile
    {
      get
      {
        if (!_requireAreaInAreaFile.HasValue)
        {
          // Several options here come from the "JECtrl" group of the BIDPRO section; others use
          // "BIDPRO OPTIONS", "ExportToOE" or "Export", so check the group when adding one.
          _requireAreaInAreaFile = Get<bool>("BIDPRO"
                                                            , "JECtrl"
                                                            , "RequireAreaInAreaFile"
                                                            , false);
        }
        return _requireAreaInAreaFile.Value;
      }
    }

    public bool RequireCustomer
    {
      get
      {
        if (!_requireCustomer.HasValue)
        {
          _requireCustomer = Get<bool>("BIDPRO"
                                                            , "JECtrl"
                                                            , "RequireCustomerInCustomerFile"
                                                            , false);
        }
        return _requireCustomer.Value;
      }
    }

    public bool DefaultTaxInclusive
    {
      get
      {
        if (!_defaultTaxInclusive.HasValue)
        {
          // Same stored key as ISBidProGSTIncluded, with its own separate cache.
          _defaultTaxInclusive = Get<bool>("BCOE"
            , "BIDPRO OPTIONS"
            , "Bidpro GSTIncl"
            , false);
        }
        return _defaultTaxInclusive.Value;
      }
    }

    public bool AllowUnreferencedLines
    {
      get
      {
        if (!_allowUnreferencedLines.HasValue)
        {
          // The property returns the stored IGNOREUNREFERENCEDLINESETTING flag as is, with no
          // inversion.
          _allowUnreferencedLines = Get<bool>("BCOE"
            , "BIDPRO OPTIONS"
            , "IGNOREUNREFERENCEDLINESETTING"
            , false);
        }
        return _allowUnreferencedLines.Value;
      }
    }

    public bool ActualOnly
    {
      get
      {
        if (!_actualOnly.HasValue)
        {
          _actualOnly = Get<bool>("BIDPRO"
                                                            , "JECtrl"
                                                            , "ActualOnly"
                                                            , false);
        }
        return _actualOnly.Value;
      }
    }

    public bool HidePrices
    {
      get
      {
        if (!_hidePrices.HasValue)
        {
          // Uses the BIDPRO and BIDPRO_OPTIONS constants from AbstractSettings rather than literal
          // section names.
          _hidePrices = Get<bool>(AbstractSettings.BIDPRO
                                                              , AbstractSettings.BIDPRO_OPTIONS
                                                              , "HIDE PRICES"
                                                              , false);
        }
        return _hidePrices.Value;
      }
    }

    public BidProExportLineLock BidProExportLineLock
    {
      get
      {
        if (!_bidProExportLineLock.HasValue)
        {
          // Read as the BidProExportLineLock enum from the "ExportToOE" group, with NeverLock as
          // the default when nothing is stored.
          _bidProExportLineLock = Get<BidProExportLineLock>(AbstractSettings.BIDPRO
            , "ExportToOE"
            , "ExportLockLines"
            , BidProExportLineLock.NeverLock);
        }
        return _bidProExportLineLock.Value;
      }
    }

    public bool ExportCustomNoteToOrder
    {
      get
      {
        if (!_exportCustomNoteToOrder.HasValue)
        {
          // The key name does not match the property: the flag comes from "ReservedLong1" in
          // JECtrl.
          _exportCustomNoteToOrder = Get<bool>(AbstractSettings.BIDPRO
                                                              , "JECtrl"
                                                              , "ReservedLong1"
                                                              , false);
        }
        return _exportCustomNoteToOrder.Value;
      }
    }

    public bool ExportCustomNoteToWorkOrder
    {
      get
      {
        if (!_exportCustomNoteToWorkOrder.HasValue)
        {
          _exportCustomNoteToWorkOrder = Get<bool>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "CstMsg2WoMsg"
                                                                , false);
        }
        return _exportCustomNoteToWorkOrder.Value;
      }
    }

    public bool ExportLineNotesToWorkOrderLine
    {
      get
      {
        if (!_exportLineNotesToWorkOrderLine.HasValue)
        {
          _exportLineNotesToWorkOrderLine = Get<bool>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "LineNots2WoNots"
                                                                , false);
        }
        return _exportLineNotesToWorkOrderLine.Value;
      }
    }

    public bool ExportLineNotesToOrderEntryLine
    {
      get
      {
        if (!_exportLineNotesToOrderEntryLine.HasValue)
        {
          _exportLineNotesToOrderEntryLine = Get<bool>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "LinNots2OeNots"
                                                                , false);
        }
        return _exportLineNotesToOrderEntryLine.Value;
      }
    }

    public bool ExportInternalNoteToOrder
    {
      get
      {
        if (!_exportInternalNoteToOrder.HasValue)
        {
          // This and the next two flags read from the "Export" group rather than JECtrl.
          _exportInternalNoteToOrder = Get<bool>(AbstractSettings.BIDPRO
                                                                , "Export"
                                                                , "InternalNote"
                                                                , false);
        }
        return _exportInternalNoteToOrder.Value;
      }
    }

    public bool ExportInternalLineNoteToOrderLines
    {
      get
      {
        if (!_exportInternalLineNoteToOrderLines.HasValue)
        {
          _exportInternalLineNoteToOrderLines = Get<bool>(AbstractSettings.BIDPRO
                                                                , "Export"
                                                                , "InternalLineNote"
                                                                , false);
        }
        return _exportInternalLineNoteToOrderLines.Value;
      }
    }

    public bool UpdateContractPricingBeforeExport
    {
      get
      {
        if (!_updateContractPricingBeforeExport.HasValue)
        {
          _updateContractPricingBeforeExport = Get<bool>(AbstractSettings.BIDPRO
                                                                , "Export"
                                                                , "UpdateContractPricing"
                                                                , false);
        }
        return _updateContractPricingBeforeExport.Value;
      }
    }

    public double GrossProfitPercentRate1
    {
      get
      {
        if (!_grossProfitPercentRate1.HasValue)
        {
          // The default rates rise in steps of ten: 10 here, then 20 and 30 for rates 2 and 3,
          // keyed DfltRates1 to DfltRates3.
          _grossProfitPercentRate1 = Get<double>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "DfltRates1"
                                                                , 10d);
        }
        return _grossProfitPercentRate1.Value;
      }
    }

    public double GrossProfitPercentRate2
    {
      get
      {
        if (!_grossProfitPercentRate2.HasValue)
        {
          _grossProfitPercentRate2 = Get<double>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "DfltRates2"
                                                                , 20d);
        }
        return _grossProfitPercentRate2.Value;
      }
    }

    public double GrossProfitPercentRate3
    {
      get
      {
        if (!_grossProfitPercentRate3.HasValue)
        {
          _grossProfitPercentRate3 = Get<double>(AbstractSettings.BIDPRO
                                                                , "JECtrl"
                                                                , "DfltRates3"
                                                                , 30d);
        }
        return _grossProfitPercentRate3.Value;
      }
    }
  }
}
