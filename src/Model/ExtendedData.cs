/*
 * Base class that holds a list of ExtendedDataFlags values, keeping only the values listed in the
 * subclass's AllowedFlags. Both constructors start with an empty list; the list-taking constructor
 * then passes its argument through the filtering setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace Zenlavo.Model
{
    public abstract class ExtendedData
    {
        private List<ExtendedDataFlags> _extendedDataFlags;

        protected abstract List<ExtendedDataFlags> AllowedFlags { get; }

        protected ExtendedData()
        {
            _extendedDataFlags = new List<ExtendedDataFlags>();
        }

        /// <summary>
        /// The setter reads AllowedFlags while the base constructor is still running, so a
        /// subclass's AllowedFlags must not depend on state that its own constructor body sets.
        /// </summary>
        protected ExtendedData(List<ExtendedDataFlags> extendedDataFlags) : this()
        {
            ExtendedDataFlags = extendedDataFlags;
        }

        public bool HasExtendedDataFlag(ExtendedDataFlags dataFlag)
        {
            try
            {
                return _extendedDataFlags.Contains(dataFlag);
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        public List<ExtendedDataFlags> ExtendedDataFlags
        {
            get
            {
                return _extendedDataFlags;
            }
            protected set
            {
                // Replaces the list rather than merging into it. A null value leaves an empty
                // list, disallowed values are dropped, and an allowed value that appears twice is
                // kept twice.
                _extendedDataFlags = new List<ExtendedDataFlags>();
                if (value != null)
                {
                    foreach (ExtendedDataFlags dataFlag in value)
                    {
                        if (AllowedFlags.Contains(dataFlag))
                        {
                            _extendedDataFlags.Add(dataFlag);
                        }
                    }
                }
            }
        }

    }
}
