/*
 * Enums that describe a batch query condition: which table and column to test, which comparison
 * operator to apply, and whether conditions combine with And or Or. Every member is numbered by
 * its position.
 */
namespace Zenlavo.Batch
{
    public enum BatchAndOr
    {
        And,
        Or,
    }

    public enum BatchColumn
    {
        /// <summary>
        /// None is 0, so a default BatchColumn is None; inserting a member renumbers every member
        /// after it.
        /// </summary>
        None,
        Address1,
        Address2,
        Balance,
        City,
        ContractType,
        CustomerName,
        CustomerType,
        DeliveryDate,
        Email,
        EstimateDate,
        EstimateNumber,
        EstimateTotal,
        GrandInvoiceTotal,
        InsertDateTime,
        InvoiceDate,
        InvoiceNumber,
        InvoiceType,
        JobTelephone,
        OrderType,
        SeqNum,
        ServiceType,
        State,
        Store,
        SubNumber,
        Telephone1,
        Telephone2,
        UpdateDateTime,
        Zip,
    }

    public enum BatchOperator
    {
        /// <summary>
        /// None is 0, so an operator that has not been chosen reads as None.
        /// </summary>
        None,
        Equal,
        Like,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        IsNull,
    }

    public enum BatchTable
    {
        None,
        Customer,
        Header,
        Quote,
        Estimate,
    }
}
