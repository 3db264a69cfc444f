/*
 * Exposes a read-only license name and position setting, plus a license date that can be set.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.License
{
    public interface ILicense
    {
        PosEqu LicensePosConfgNum { get; }
        string LicenseName { get; }
        Date LicenseDate { get; set; }
    }
}
