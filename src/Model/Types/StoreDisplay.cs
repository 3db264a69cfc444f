/*
 * Carries a store code with short and long display captions.
 */
namespace Zenlavo.Model.Types
{
    public class StoreDisplay
    {
        public int StoreCode { get; set; }

        public string StoreCaptionShort { get; set; }

        public string StoreCaptionLong { get; set; }
    }
}
