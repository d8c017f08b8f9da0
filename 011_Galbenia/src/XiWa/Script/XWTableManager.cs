/*
 * Defines the SQL Server tables used here. Each method hands LogModuleDDL.CheckCreateTable a table
 * name, its CREATE TABLE text and, for some tables, index statements. The index statements look in
 * sysindexes first, so running them again where the index already exists creates nothing.
 * XWSettings.RegisterSelfDataBaseInfo calls CreateSelfDataType before it reads xw_selfdatatype.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Common;

namespace Galbenia.XiWa.Script
{
    internal static class XWTableManager
    {
        public static void CreateCustomReport(DbHelper dbHelper)
        {
            // ID is a plain primary key without IDENTITY, so whoever inserts a row must supply it.
            LogModuleDDL.CheckCreateTable(dbHelper, "xw_CustomReport",
                @"CREATE TABLE  xw_CustomReport 
            (
                [ID] [int] primary key not Null,    
                [ProcedureName] [NVarChar](100),    
                [Caption]   [NVarChar](1000),       
                [ReportInfo]   nText                
            )");
        }

        /// <summary>
        /// 自定义档案类型表
        /// </summary>
        /// <param name="dbHelper"></param>
        public static void CreateSelfDataType(DbHelper dbHelper)
        {
            // Deleted marks removed types; XWSettings registers only rows where it is 0.
            LogModuleDDL.CheckCreateTable(dbHelper, "xw_SelfDataType",
            @"CREATE TABLE xw_SelfDataType 
            (
              _Id              INT IDENTITY primary key,
              Name             VARCHAR(100),
              Deleted          BIT NOT NULL DEFAULT 0 
            )");
        }
        /// <summary>
        /// 自定义档案
        /// </summary>
        /// <param name="dbHelper"></param>
        public static void CreateSelfData(DbHelper dbHelper)
        {
            // Holds the records of every self-defined data type in one table, told apart by
            // DataTypeId, with parent ids, level and child counts for the tree and four general
            // text fields. XiWaMaxNumber matches, apart from case, the default of
            // BaseInfoMaxVersionField.
            LogModuleDDL.CheckCreateTable(dbHelper, "xw_SelfData",
                @"CREATE TABLE xw_SelfData           
            (
              _Id              INT IDENTITY primary key,
              DataTypeId       INT NOT NULL,               
              TypeId           VARCHAR(50),
              ParTypeId        VARCHAR(50),
              [level]          INT NOT NULL DEFAULT 0,
              SonNum           INT NOT NULL DEFAULT 0,
              SonCount         INT NOT NULL DEFAULT 0,
              FullName         VARCHAR(500),
              UserCode         VARCHAR(500),
              PyCode           VARCHAR(500),
              Field1           VARCHAR(500),
              Field2           VARCHAR(500),
              Field3           VARCHAR(500),
              Field4           VARCHAR(500),
              Deleted          BIT NOT NULL DEFAULT 0,     
              XiWaMaxNumber    int NULL,                   
            )");
        }

        public static void CreateMessage(DbHelper dbHelper)
        {
            // SenderId and ReceiverId each get their own index; on insert IsNew defaults to 1 and
            // Deleted to 0.
            LogModuleDDL.CheckCreateTable(dbHelper, "xw_Message",
            @"CREATE TABLE xw_Message                        
            (
              _Id        INT IDENTITY primary key,
              SenderId   VARCHAR(100) ,                    
              ReceiverId VARCHAR(100) NOT NULL,          
              SendDate   DATETIME NOT NULL,                
              Message    VARCHAR(4000),                    
              IsNew      BIT NOT NULL DEFAULT 1,           
              Deleted    BIT NOT NULL DEFAULT 0            
            )",
            @"IF NOT EXISTS (SELECT * FROM dbo.sysindexes WHERE id = OBJECT_ID(N'[dbo].[xw_Message]') AND name = N'Ixw_Message_SenderId')
	        CREATE INDEX Ixw_Message_SenderId ON xw_Message(SenderId) ",
            @"IF NOT EXISTS (SELECT * FROM dbo.sysindexes WHERE id = OBJECT_ID(N'[dbo].[xw_Message]') AND name = N'Ixw_Message_ReceiverId')	
	        CREATE INDEX Ixw_Message_ReceiverId ON xw_Message(ReceiverId) ");
        }

        public static void CreateAttachment(DbHelper dbHelper)
        {
            // File content is stored in the row as IMAGE. OwnerId, OwnerGuid and CreationTime each
            // get an index, created only if sysindexes has no index of that name on the table.
            LogModuleDDL.CheckCreateTable(dbHelper, "xw_Attachment",
            @"CREATE TABLE xw_Attachment                     
            (
              _Id  INT IDENTITY primary key,
              Guid UNIQUEIDENTIFIER,                       
              OwnerGuid UNIQUEIDENTIFIER,                  
              OwnerId int,                               
              Content IMAGE NOT NULL,
              Filename varchar (255),                      
              Comment varchar (255),                       
              CreationTime datetime NOT NULL,              
              LastModifiedTime datetime NOT NULL,          
              Deleted    BIT NOT NULL DEFAULT 0           
            )",

            @"IF NOT EXISTS (SELECT * FROM dbo.sysindexes WHERE id = OBJECT_ID(N'[dbo].[xw_Attachment]') AND name = N'Ixw_Attachment')
	        CREATE INDEX Ixw_Attachment ON xw_Attachment(OwnerId)",
            @"IF NOT EXISTS (SELECT * FROM dbo.sysindexes WHERE id = OBJECT_ID(N'[dbo].[xw_Attachment]') AND name = N'Ixw_Attachment_OwnerGuid')
	        CREATE INDEX Ixw_Attachment_OwnerGuid ON xw_Attachment(OwnerGuid)",
            @"IF NOT EXISTS (SELECT * FROM dbo.sysindexes WHERE id = OBJECT_ID(N'[dbo].[xw_Attachment]') AND name = N'Ixw_Attachment_CreationDate')
	        CREATE INDEX Ixw_Attachment_CreationDate ON xw_Attachment(CreationTime)");
        }
    }
}
