using System;

namespace Zenlavo.Model
{
    /// <summary>
    /// The agent roles that own a model class.
    /// </summary>
    [Flags]
    public enum AgentRoles
    {
        ALL = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AgentOwnerAttribute : Attribute
    {
        public AgentOwnerAttribute(AgentRoles roles)
        {
            Roles = roles;
        }

        public AgentRoles Roles { get; private set; }
    }
}
