/*
 * Base class for JSON models that carry extended-data flags, limited to the flags the subclass
 * lists in AllowedFlags. The setter rebuilds the list each time, keeping allowed flags in input
 * order; a null input gives an empty list. HasExtendedDataFlag tests membership, and flags
 * serialize as enum names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenlavo.Core.Api {
    [JsonObject]
    public abstract class ExtendedData {
        private List<ExtendedDataFlags> _extendedDataFlags;
        [JsonIgnore]
        protected abstract List<ExtendedDataFlags> AllowedFlags { get; }

        [JsonConstructor]
        protected ExtendedData() {
            _extendedDataFlags = new List<ExtendedDataFlags>();
        }

        /// <summary>
        /// The setter reads the abstract AllowedFlags while the base constructor is running, before
        /// the derived constructor body runs. AllowedFlags therefore must not depend on fields that
        /// the derived constructor sets.
        /// </summary>
        protected ExtendedData(List<ExtendedDataFlags> extendedDataFlags) : this() {
            this.ExtendedDataFlags = extendedDataFlags;
        }

        public bool HasExtendedDataFlag(ExtendedDataFlags dataFlag) {
            try {
                return _extendedDataFlags.Contains(dataFlag);
            }
            catch(Exception) {
                return false;
            }
        }

        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public List<ExtendedDataFlags> ExtendedDataFlags {
            get {
                return _extendedDataFlags;
            }
            protected set {
                _extendedDataFlags = new List<ExtendedDataFlags>();
                if(value != null) {
                    // Flags that are not allowed are dropped without error, and an allowed flag
                    // repeated in the input is kept each time it appears.
                    foreach(ExtendedDataFlags flag in value) {
                        if(AllowedFlags.Contains(flag)) {
                            _extendedDataFlags.Add(flag);
                        }
                    }
                }
            }
        }
    }
}
