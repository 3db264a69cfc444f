/*
 * Drive kinds with lowercase members, so ToString yields lowercase text.
 */
namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    public enum DriveType {
        personal,
        business,
        documentLibrary,
    }
}
