-- Tables that the server reads and that no file of the first commit names (see ../../README.md).

-- The login page's registered theme (LoginService.GetTheme): the assembly of a theme plug-in,
-- which implements CarpaClient.Plug.IPlugTheme; the login page reads the first row.
IF OBJECT_ID('master.dbo.LoginTheme') IS NULL
    CREATE TABLE master.dbo.LoginTheme (Theme varbinary(max) NULL);
