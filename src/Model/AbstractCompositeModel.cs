/*
 * Base for composite models that adds a helper for trimming a qualified property name.
 */
using System;
using System.Linq;

namespace Zenlavo.Model
{
    public abstract class AbstractCompositeModel : AbstractBaseModel
    {
        protected AbstractCompositeModel ()
        {

        }

        /// <summary>
        /// Drops everything up to and including the first dot, so "A.B.C" gives "B.C". A name
        /// without a dot comes back unchanged.
        /// </summary>
        protected string GetPropertyName (string name)
        {
            string results = name;
            if (results.Contains("."))
            {
                results = results.Substring (results.IndexOf(".") + 1);
            }
            return results;
        }

    }
}
