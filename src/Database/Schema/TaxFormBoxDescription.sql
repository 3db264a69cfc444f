-- The description of a tax form's box, shown beside the box number of a standard deduction
-- (TaxFormStandardDeductionGridRecord joins it on BoxNumber).
CREATE TABLE [dbo].[TaxFormBoxDescription] (
    [BoxNumber] char(5) NOT NULL PRIMARY KEY,
    [Description] varchar(255) NOT NULL DEFAULT ''
);
GO
