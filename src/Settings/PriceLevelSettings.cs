/*
 * Reads twelve price-level prompt strings through the base class's GetPosConfig and caches each
 * one in a field, so each lookup runs on first read rather than at construction. A null field
 * means not yet loaded. Each getter fills its field when it is null and then returns it, and Reset
 * sets all twelve back to null so the next read of any prompt looks it up again. The constructor
 * runs Reset, so a new instance starts with nothing cached.
 */
using System;
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
    public class PriceLevelSettings : AbstractSettings
    {
        /// <summary>
        /// Cache for level 1's prompt: null until the first read and again after Reset. The other
        /// eleven fields follow the same rule for their own level.
        /// </summary>
        private string _priceLevel1Prompt;
        private string _priceLevel2Prompt;
        private string _priceLevel3Prompt;
        private string _priceLevel4Prompt;
        private string _priceLevel5Prompt;
        private string _priceLevel6Prompt;
        private string _priceLevel7Prompt;
        private string _priceLevel8Prompt;
        private string _priceLevel9Prompt;
        private string _priceLevel10Prompt;
        private string _priceLevel11Prompt;
        private string _priceLevel12Prompt;

        /// <summary>
        /// Passes the user name to the base before calling Reset. Reset only nulls fields, so no
        /// config lookup happens during construction.
        /// </summary>
        internal PriceLevelSettings(string username) : base(username)
        {
            Reset();
        }

        /// <summary>
        /// Clears the cache rather than loading values, so after the stored configuration changes,
        /// a call to Reset makes each getter fetch the new value on its next read.
        /// </summary>
        public override void Reset()
        {
            _priceLevel1Prompt = null;
            _priceLevel2Prompt = null;
            _priceLevel3Prompt = null;
            _priceLevel4Prompt = null;
            _priceLevel5Prompt = null;
            _priceLevel6Prompt = null;
            _priceLevel7Prompt = null;
            _priceLevel8Prompt = null;
            _priceLevel9Prompt = null;
            _priceLevel10Prompt = null;
            _priceLevel11Prompt = null;
            _priceLevel12Prompt = null;
        }

        public string PriceLevel1Prompt
        {
            get
            {
                // If GetPosConfig returns null, the field stays null and this lookup repeats on
                // every read. Any non-null result, including an empty string, is kept until Reset.
                if (_priceLevel1Prompt == null)
                {
                    // The key and the literal both carry the level number. Each later getter
                    // changes only these two and its field, so a new level must keep all three in
                    // step.
                    _priceLevel1Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel1, "Price1", false);
                }
                return _priceLevel1Prompt;
            }
        }
        public string PriceLevel2Prompt
        {
            get
            {
                if (_priceLevel2Prompt == null)
                {
                    _priceLevel2Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel2, "Price2", false);
                }
                return _priceLevel2Prompt;
            }
        }
        public string PriceLevel3Prompt
        {
            get
            {
                if (_priceLevel3Prompt == null)
                {
                    _priceLevel3Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel3, "Price3", false);
                }
                return _priceLevel3Prompt;
            }
        }
        public string PriceLevel4Prompt
        {
            get
            {
                if (_priceLevel4Prompt == null)
                {
                    _priceLevel4Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel4, "Price4", false);
                }
                return _priceLevel4Prompt;
            }
        }
        public string PriceLevel5Prompt
        {
            get
            {
                if (_priceLevel5Prompt == null)
                {
                    _priceLevel5Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel5, "Price5", false);
                }
                return _priceLevel5Prompt;
            }
        }
        public string PriceLevel6Prompt
        {
            get
            {
                if (_priceLevel6Prompt == null)
                {
                    _priceLevel6Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel6, "Price6", false);
                }
                return _priceLevel6Prompt;
            }
        }
        public string PriceLevel7Prompt
        {
            get
            {
                if (_priceLevel7Prompt == null)
                {
                    _priceLevel7Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel7, "Price7", false);
                }
                return _priceLevel7Prompt;
            }
        }
        public string PriceLevel8Prompt
        {
            get
            {
                if (_priceLevel8Prompt == null)
                {
                    _priceLevel8Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel8, "Price8", false);
                }
                return _priceLevel8Prompt;
            }
        }
        public string PriceLevel9Prompt
        {
            get
            {
                if (_priceLevel9Prompt == null)
                {
                    _priceLevel9Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel9, "Price9", false);
                }
                return _priceLevel9Prompt;
            }
        }
        public string PriceLevel10Prompt
        {
            get
            {
                if (_priceLevel10Prompt == null)
                {
                    // From level 10 on, the literal has two digits, Price10 through Price12, still
                    // matching the number in the key.
                    _priceLevel10Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel10, "Price10", false);
                }
                return _priceLevel10Prompt;
            }
        }
        public string PriceLevel11Prompt
        {
            get
            {
                if (_priceLevel11Prompt == null)
                {
                    _priceLevel11Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel11, "Price11", false);
                }
                return _priceLevel11Prompt;
            }
        }
        public string PriceLevel12Prompt
        {
            get
            {
                if (_priceLevel12Prompt == null)
                {
                    // This is the last of the twelve levels. A thirteenth level would need a new
                    // field, a line in Reset and a getter shaped like this one.
                    _priceLevel12Prompt = base.GetPosConfig<string>(PosEqu.PromptPriveLevel12, "Price12", false);
                }
                return _priceLevel12Prompt;
            }
        }
    }
}
