/*
 * File codes use an underscore prefix because an identifier cannot start with a digit; values
 * count by position, not by the digits, so _001 is 1 and _203 is 50.
 */
namespace Zenlavo.Model.Flags {
    public enum FileCode {
        Unknown,
        _001,
        _003,
        /// <summary>
        /// For example, casting the integer 3 gives _014, not _003, which is 2.
        /// </summary>
        _014,
        _019,
        _020,
        _022,
        _026,
        _029,
        _039,
        _040,
        _041,
        _043,
        _046,
        _047,
        _048,
        _051,
        _052,
        _054,
        _060,
        _061,
        _062,
        _063,
        _064,
        _065,
        _070,
        _071,
        _072,
        _073,
        _074,
        _075,
        _076,
        _077,
        _078,
        _079,
        _080,
        _081,
        _083,
        _096,
        _097,
        _098,
        _099,
        _100,
        _101,
        _102,
        _103,
        _104,
        _200,
        _201,
        _202,
        _203
    }
}
