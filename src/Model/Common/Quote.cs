/*
 * Quote extends Estimate and adds no members of its own.
 */
using Newtonsoft.Json.Linq;

namespace Zenlavo.Model.Common
{
    public class Quote : Estimate
    {
        public Quote()
        {
        }
    }
}
