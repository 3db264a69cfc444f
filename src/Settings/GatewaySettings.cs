/*
 * Caches gateway switches and a minutes limit, each read through GetPosConfig by its PosEqu key
 * and written through SetPosConfig. Getters load a value only while its nullable field is null,
 * falling back to 60 for the minutes limit and false for each flag. Setters update the field only
 * when the write succeeds. Reset, which the constructor also runs, clears every field so the next
 * read goes back to the store.
 */
using System;
using System.Linq;
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
    public class GatewaySettings : AbstractSettings
    {
        /// <summary>
        /// Nullable so that a stored 0 or false can be cached; null marks a value that is not
        /// loaded yet.
        /// </summary>
        private int? _maxGenerateMinutes;
        private bool? _gwImportErrorLog;
        private bool? _updateCost;
        private bool? _addSize;
        private bool? _copyBuySell;
        private bool? _noCostImport;
        private bool? _newInactive;
        private bool? _supplementary;
        private bool? _updateCollection;
        private bool? _updateFiber;

        /// <summary>
        /// The parameter is passed straight to AbstractSettings; nothing else in this class uses
        /// it.
        /// </summary>
        internal GatewaySettings(String userame) : base(userame)
        {
            Reset();
        }

        /// <summary>
        /// Resets the setting in the memory to Null. null will cause the value to read from the database.
        /// </summary>
        public override void Reset()
        {
            // Every field must be cleared here; a field left out would keep returning its old
            // value after Reset.
            _maxGenerateMinutes = null;
            _gwImportErrorLog = null;
            _updateCost = null;
            _addSize = null;
            _copyBuySell = null;
            _noCostImport = null;
            _newInactive = null;
            _supplementary = null;
            _updateCollection = null;
            _updateFiber = null;
        }

        public int MaxGenerateMinutes
        {
            get
            {
                // Falls back to 60 only when nothing is stored; a stored zero or negative number
                // is returned as read, because only the setter applies the rule below.
                if (_maxGenerateMinutes == null)
                    _maxGenerateMinutes = GetPosConfig(PosEqu.GWC_MaxGenerateMinutes, 60, false);

                return (int)_maxGenerateMinutes;
            }
            set
            {
                // Any value of zero or less becomes 60 before it is written; for example, setting
                // -5 stores and caches 60, while 15 is stored as 15.
                if(value <= 0) value = 60;
                if (SetPosConfig(PosEqu.GWC_MaxGenerateMinutes, value))
                    _maxGenerateMinutes = value;
            }
        }

        public Boolean GWImportErrorLog
        {
            get
            {
                // Each flag below follows this pattern: false when unset, and cached after the
                // first read.
                if (_gwImportErrorLog == null)
                    _gwImportErrorLog = GetPosConfig(PosEqu.GWC_ImportErrorLog, false, false);

                return (Boolean)_gwImportErrorLog;
            }
            set
            {
                // The bool goes to SetPosConfig as is, unlike EmailSettings, which writes 1 or 0
                // itself.
                if (SetPosConfig(PosEqu.GWC_ImportErrorLog, value))
                    _gwImportErrorLog = value;
            }
        }

        public Boolean UpdateCost
        {
            get
            {
                if (_updateCost == null)
                    _updateCost = GetPosConfig(PosEqu.GWC_UpdateCost, false, false);

                return (Boolean)_updateCost;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_UpdateCost, value))
                    _updateCost = value;
            }
        }
        
        public Boolean AddSize
        {
            get
            {
                if (_addSize == null)
                    _addSize = GetPosConfig(PosEqu.GWC_AddSize, false, false);

                return (Boolean)_addSize;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_AddSize, value))
                    _addSize = value;
            }
        }
        
        public Boolean CopyBuySell
        {
            get
            {
                if (_copyBuySell == null)
                    _copyBuySell = GetPosConfig(PosEqu.GWC_CopyBuySell, false, false);

                return (Boolean)_copyBuySell;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_CopyBuySell, value))
                    _copyBuySell = value;
            }
        }
        
        public Boolean NoCostImport
        {
            get
            {
                if (_noCostImport == null)
                    _noCostImport = GetPosConfig(PosEqu.GWC_NoCostImport, false, false);

                return (Boolean)_noCostImport;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_NoCostImport, value))
                    _noCostImport = value;
            }
        }
        
        public Boolean NewInactive
        {
            get
            {
                if (_newInactive == null)
                    _newInactive = GetPosConfig(PosEqu.GWC_NewInActive, false, false);

                return (Boolean)_newInactive;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_NewInActive, value))
                    _newInactive = value;
            }
        }
        
        public Boolean Supplementary
        {
            get
            {
                if (_supplementary == null)
                    _supplementary = GetPosConfig(PosEqu.GWC_Supplementary, false, false);

                return (Boolean)_supplementary;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_Supplementary, value))
                    _supplementary = value;
            }
        }
        
        public Boolean UpdateCollection
        {
            get
            {
                if (_updateCollection == null)
                    _updateCollection = GetPosConfig(PosEqu.GWC_UpdateCollection, false, false);

                return (Boolean)_updateCollection;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_UpdateCollection, value))
                    _updateCollection = value;
            }
        }
        
        /// <summary>
        /// A new setting follows the same shape: a nullable field, a line in Reset, and a PosEqu
        /// key shared by GetPosConfig and SetPosConfig.
        /// </summary>
        public Boolean UpdateFiber
        {
            get
            {
                if (_updateFiber == null)
                    _updateFiber = GetPosConfig(PosEqu.GWC_UpdateFiber, false, false);

                return (Boolean)_updateFiber;
            }
            set
            {
                if (SetPosConfig(PosEqu.GWC_UpdateFiber, value))
                    _updateFiber = value;
            }
        }
    }
}
