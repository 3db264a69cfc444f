-- The ways to pay an order or quote (@InInv_Num) that the database holds, as PaymentOption reads them: display text,
-- token, sort order (the PaymentOptionType code: 2 a card token, 3 a quote's, 4 an order's, 5 a BidPro estimate's
-- pre-authorisation), billing zip, expiry, pre-authorised amount, retrieval reference and the row's SeqNum.
-- The tokens are the customer's saved cards (TokenInfo neither inactive nor for internal use, oldest first, as
-- TokenInfo.List gives them); unless @MustBeSavedToken, also the cards of the document's card receipts that are not saved,
-- with the receipt's reference (SeqNum 0), so that a forced credit can go back to the card paid with. With
-- @IncludePreAuth, the unused pre-authorisations of the order, of the quote it came from (or the quote itself) and of
-- its BidPro estimate follow. The display text names the card as TokenInfo.TokenAlias does from the token's two-digit
-- prefix ('Visa - 1111'), after 'Order pre-auth ' and the like for a pre-authorisation. The card terminals of a store
-- come from the gateway, not from here, so @TokensOnly (set when no store is given) leaves these rows as they are.
CREATE PROCEDURE [dbo].[GetPaymentOptionsForInvoice] @InInv_Num varchar(9), @TokensOnly tinyint = 1, @MustBeSavedToken tinyint = 1, @IncludePreAuth tinyint = 0
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Cust int = 0, @Order int = 0, @Quote int = 0, @Estimate int = 0, @QuoteNum varchar(8) = '';
    SELECT TOP 1 @Cust = [CustSeqNum], @Order = [SeqNum], @QuoteNum = [OrigQuoteNum], @Estimate = [BidProHeaderSeqNum]
        FROM [dbo].[Header] WHERE [Inv_Num] = @InInv_Num ORDER BY [SeqNum];
    IF @Order = 0
        SELECT TOP 1 @Cust = [CustSeqNum], @Quote = [SeqNum], @Estimate = [BidProHeaderSeqNum] FROM [dbo].[Estimate] WHERE [Inv_Num] = @InInv_Num ORDER BY [SeqNum]
    ELSE IF @QuoteNum <> ''
        SELECT TOP 1 @Quote = [SeqNum] FROM [dbo].[Estimate] WHERE [Inv_Num] = @QuoteNum ORDER BY [SeqNum];

    CREATE TABLE #Options ([Line] int IDENTITY(1,1) NOT NULL, [Label] varchar(20) NOT NULL, [Token] varchar(100) NOT NULL, [SortOrder] int NOT NULL,
        [BillingZip] varchar(255) NOT NULL, [Expiry] varchar(255) NOT NULL, [PreAuthAmount] float NOT NULL, [RetRef] varchar(80) NOT NULL, [SeqNum] int NOT NULL);
    INSERT INTO #Options ([Label], [Token], [SortOrder], [BillingZip], [Expiry], [PreAuthAmount], [RetRef], [SeqNum])
        SELECT '', [Token], 2, [BillingZip], [Expiry], 0.0, '', [SeqNum] FROM [dbo].[TokenInfo]
        WHERE @Cust <> 0 AND [CustSeqNum] = @Cust AND [Inactive] = 0 AND [InternalUse] = 0 ORDER BY [SeqNum];
    IF @MustBeSavedToken = 0
        INSERT INTO #Options ([Label], [Token], [SortOrder], [BillingZip], [Expiry], [PreAuthAmount], [RetRef], [SeqNum])
            SELECT '', R.[Token], 2, R.[BillingZip], R.[Expiry], 0.0, R.[RetRef], 0 FROM [dbo].[Receipt] R
            WHERE R.[Inv_Num] = @InInv_Num AND R.[Token] <> '' AND R.[Token] NOT IN (SELECT [Token] FROM #Options) ORDER BY R.[SystemRefNum];
    IF @IncludePreAuth = 1
        INSERT INTO #Options ([Label], [Token], [SortOrder], [BillingZip], [Expiry], [PreAuthAmount], [RetRef], [SeqNum])
            SELECT CASE P.[DocType] WHEN 3 THEN 'Order pre-auth ' WHEN 70 THEN 'Quote pre-auth ' ELSE 'Estimate pre-auth ' END, P.[Token],
                CASE P.[DocType] WHEN 3 THEN 4 WHEN 70 THEN 3 ELSE 5 END, '', '', P.[Amount], P.[RetRef], P.[SeqNum]
            FROM [dbo].[PreAuth] P
            WHERE P.[PreAuthUsed] = 0 AND ((P.[DocType] = 3 AND @Order <> 0 AND P.[DocSeqNum] = @Order)
                OR (P.[DocType] = 70 AND @Quote <> 0 AND P.[DocSeqNum] = @Quote) OR (P.[DocType] = 74 AND @Estimate <> 0 AND P.[DocSeqNum] = @Estimate))
            ORDER BY P.[SeqNum];

    SELECT CONCAT([Label], CASE WHEN LEN([Token]) < 5 THEN ''
            WHEN SUBSTRING([Token], 2, 1) NOT IN ('3', '4', '5', '6') THEN 'eCheck'
            ELSE CASE WHEN SUBSTRING([Token], 2, 2) IN ('36', '38') THEN 'Diners Club' WHEN SUBSTRING([Token], 2, 2) = '35' THEN 'JCB'
                    WHEN SUBSTRING([Token], 2, 2) IN ('34', '37') THEN 'American Express' WHEN SUBSTRING([Token], 2, 1) = '4' THEN 'Visa'
                    WHEN SUBSTRING([Token], 2, 2) IN ('51', '52', '53', '54', '55') THEN 'Mastercard'
                    WHEN SUBSTRING([Token], 2, 2) IN ('60', '65') THEN 'Discover' ELSE SUBSTRING([Token], 2, 2) END + ' - ' + RIGHT([Token], 4) END) AS [DisplayInfo],
        [Token], [SortOrder], [BillingZip], [Expiry], [PreAuthAmount], [RetRef], [SeqNum]
    FROM #Options ORDER BY [SortOrder], [Line];
    DROP TABLE #Options;
END
GO
