-- The smart-search text of each customer (Customer.SeqNum), the fields the smart-search index takes for customers
-- (SmartSearch.LoadCustomers): name, address, ship-to name and address, type, sold-to and ship-to businesses, e-mail,
-- telephone and city.
CREATE VIEW [dbo].[rf_fv_Customer] AS
SELECT C.[SeqNum], C.[Cust_Name] + ' ' + C.[Cust_Addr1] + ' ' + C.[Ship_Name] + ' ' + C.[Ship_Addr1] + ' ' + C.[P_Type] + ' ' + C.[Bus_Sold]
    + ' ' + C.[Bus_Ship] + ' ' + C.[EMail] + ' ' + C.[Telephone1] + ' ' + C.[City] AS [FindCol]
FROM [dbo].[Customer] C
GO
