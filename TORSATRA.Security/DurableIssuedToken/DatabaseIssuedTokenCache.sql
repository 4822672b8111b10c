-- Table and stored procedures of DatabaseIssuedTokenCache (SQL Server): one serialized token per
-- web session.
CREATE TABLE dbo.SECURITY_TOKEN
(
    SESSION_ID nvarchar(100) NOT NULL PRIMARY KEY,
    TOKEN nvarchar(max) NOT NULL,
    CREATED datetime NOT NULL DEFAULT GETUTCDATE()
);
GO

-- Adds the session's token, or replaces the one it has.
CREATE PROCEDURE dbo.usp_Insert_Security_Token
    @SESSION_ID nvarchar(100),
    @TOKEN nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.SECURITY_TOKEN SET TOKEN = @TOKEN, CREATED = GETUTCDATE() WHERE SESSION_ID = @SESSION_ID;
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.SECURITY_TOKEN (SESSION_ID, TOKEN) VALUES (@SESSION_ID, @TOKEN);
END
GO

CREATE PROCEDURE dbo.usp_Get_Security_Token
    @SESSION_ID nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOKEN FROM dbo.SECURITY_TOKEN WHERE SESSION_ID = @SESSION_ID;
END
GO

CREATE PROCEDURE dbo.usp_Delete_Security_Token
    @SESSION_ID nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.SECURITY_TOKEN WHERE SESSION_ID = @SESSION_ID;
END
GO
