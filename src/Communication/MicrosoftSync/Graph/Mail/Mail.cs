/*
 * Enums for mail follow-up flag status and inference classification, with lowercase member names.
 */
namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    public enum FollowupFlagStatus
    {
        notFlagged,
        complete,
        flagged,
    }

    public enum InferenceClassification
    {
        focused,
        other,
    }
}
