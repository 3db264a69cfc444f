namespace Zenlavo.NewCoPay
{
    public enum PaymentStatus
    {
        /// <summary>
        ///     Undefined status
        /// </summary>
        None,

        /// <summary>
        ///     Payment is open
        /// </summary>
        Open,

        /// <summary>
        ///     Payment has succeeded
        /// </summary>
        Succeeded,

        /// <summary>
        ///     Payment is pending
        /// </summary>
        Pending,

        /// <summary>
        ///     Payment has not succeeded
        /// </summary>
        Failed,

        /// <summary>
        ///     Disputed.  See dispute status.
        /// </summary>
        Disputed,

        /// <summary>
        /// No summary here; Refunded, PartiallyRefunded and Voided are end states that follow a
        /// payment.
        /// </summary>
        Refunded,
        PartiallyRefunded,
        Voided
    }
}
