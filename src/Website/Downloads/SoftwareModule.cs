/*
 * Groups software entries under a named module for data-contract serialization. The name and
 * description are trimmed on construction, the file list starts empty and is filled through the
 * Software getter, and equality and hashing use the trimmed name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zenlavo.Website.Downloads
{
    [DataContract]
    [KnownType(typeof(SoftwareFile))]
    public class SoftwareModule : IEquatable<SoftwareModule>
    {
        /// <summary>
        /// name and descrption must not be null, since Trim is called on both.
        /// </summary>
        internal SoftwareModule(string name, string descrption)
        {
            _name = name.Trim();
            _description = descrption.Trim();
            _software = new List<SoftwareFile>();
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { ;}
        }

        [DataMember]
        public string Descrption
        {
            get { return _description; }
            set { ;}
        }

        [DataMember]
        public List<SoftwareFile> Software
        {
            get { return _software; }
            // The setter discards its value, but the getter returns the live list, so files are
            // added by calling methods on the returned list.
            set { ;}
        }

        #region Object members

        public override string ToString()
        {
            return _name;
        }

        public override bool Equals(object obj)
        {
            // string == compares ordinally and is case-sensitive, so "Tools" and "tools" count as
            // different modules.
            return (obj != null && obj is SoftwareModule && ((SoftwareModule)obj).Name == _name);
        }

        #endregion object members

        #region IEquatable<SoftwareModule> Members

        public bool Equals(SoftwareModule other)
        {
            return this.Equals((object)other);
        }

        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        #endregion

        #region SoftwareModule Fields

        private string _name;
        private string _description;
        private List<SoftwareFile> _software;
        #endregion SoftwareModule Fields
    }
}
