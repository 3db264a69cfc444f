namespace Zenlavo.SMS
{
    /// <summary>
    /// Values written to the IsSend column of Notification_SMSQueue, a bit: Sent (1) marks a message
    /// that went out, Received (0) a reply that came in. A reply row is stored as Undetermined until
    /// its response or outcome arrives, and reads as not sent until then.
    /// </summary>
    public enum IsSendTypes
    {
        Undetermined = 0,
        Received = 0,
        Sent = 1,
    }
}
