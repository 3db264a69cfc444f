/*
 * Carries a named LockGroup and its lock entries through Newtonsoft.Json. The public constructor
 * wraps each LockEntry in a LockEntryJsonModel. GetModel rebuilds a new LockGroup with the same
 * name and adds each entry's own GetModel result in order.
 */
using Zenlavo.Locking;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class LockGroupJsonModel
    {
        [Newtonsoft.Json.JsonConstructor]
        private LockGroupJsonModel() 
        {
            this.Name = "";
            // Locks starts as an empty list, so a null LockGroup or JSON that omits Locks still
            // gives an empty collection that GetModel can loop over.
            this.Locks = new List<LockEntryJsonModel>();
        }

        public LockGroupJsonModel(LockGroup lockGroup)
            : this()
        {
            if (lockGroup != null)
            {
                this.Name = lockGroup.Name;
                foreach (LockEntry lockEntry in lockGroup.Locks)
                {
                    this.Locks.Add(new LockEntryJsonModel(lockEntry));
                }
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public string Name { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public List<LockEntryJsonModel> Locks { get; private set; }

        public LockGroup GetModel()
        {
            LockGroup lockGroup = new LockGroup(this.Name);
            foreach (LockEntryJsonModel lock_ in this.Locks)
            {
                lockGroup.Locks.Add(lock_.GetModel());
            }
            return lockGroup;
        }
    }
}
