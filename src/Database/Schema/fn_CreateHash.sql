-- The stored form of a password (API users, support-site logins, crew logins), which the logins compare with the stored
-- one: the SHA-1 hash of the password's characters as 40 lower-case hexadecimal digits, the form of the support site's
-- default-password hash; NULL for NULL.
CREATE FUNCTION [dbo].[CreateHash] (@Password varchar(255))
RETURNS varchar(40)
AS
BEGIN
    IF @Password IS NULL RETURN NULL;
    RETURN LOWER(CONVERT(varchar(40), HASHBYTES('SHA1', @Password), 2));
END
GO
