-- Tables of the older (2.7) structure that the migration reads from, created where a database of an
-- earlier 2.x version lacks them.

IF OBJECT_ID(N'dbo.DataSet', N'U') IS NULL
CREATE TABLE [dbo].[DataSet] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [SourceType] Int NOT NULL,
    [ConnString] NVarChar(MAX) NOT NULL,
    [TableName] NVarChar(250) NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [DataSetCaption] NVarChar(250) NULL,
    [DataSetDescription] NVarChar(2500) NULL,
    [DataSetRows] Int NOT NULL,
    CONSTRAINT [PK_DataSet] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Definition', N'U') IS NULL
CREATE TABLE [dbo].[Definition] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ParentId] BigInt NULL,
    [Name] NVarChar(400) NULL,
    [Description] NVarChar(MAX) NULL,
    [IsDeleted] Bit NOT NULL,
    [TotalWeight] Int NULL,
    [AttributeCount] Int NULL,
    [RequiredCount] Int NULL,
    CONSTRAINT [PK_Definition] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Format', N'U') IS NULL
CREATE TABLE [dbo].[Format] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Name] NVarChar(250) NULL,
    [Description] NVarChar(250) NULL,
    [IsDefault] Bit NOT NULL,
    CONSTRAINT [PK_Format] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.MasterData', N'U') IS NULL
CREATE TABLE [dbo].[MasterData] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [TableName] NVarChar(250) NOT NULL,
    [Fields] NVarChar(MAX) NULL,
    [Data] NVarChar(MAX) NULL,
    [CreateDate] DateTime NOT NULL,
    CONSTRAINT [PK_MasterData] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.OutputColumn', N'U') IS NULL
CREATE TABLE [dbo].[OutputColumn] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Name] NVarChar(250) NOT NULL,
    [FormatId] BigInt NOT NULL,
    [Pos] Int NOT NULL,
    [Type] SmallInt NOT NULL,
    CONSTRAINT [PK_OutputColumn] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.OutputColumn_Rule', N'U') IS NULL
CREATE TABLE [dbo].[OutputColumn_Rule] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ColumnId] BigInt NOT NULL,
    [RuleId] BigInt NOT NULL,
    [Output] NVarChar(250) NULL,
    [Conversion] NVarChar(250) NULL,
    CONSTRAINT [PK_OutputColumn_Rule] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.ProductItem', N'U') IS NULL
CREATE TABLE [dbo].[ProductItem] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Data] NVarChar(MAX) NOT NULL,
    [Key] NVarChar(2000) NOT NULL,
    [DataSetId] BigInt NOT NULL,
    [BestScore] Int NULL,
    [Definitions] NVarChar(2000) NULL,
    [DefinitionCount] Int NULL,
    [BestDefinitionId] BigInt NULL,
    [IsDefinitionActual] Bit NOT NULL,
    [Hyperlink] NVarChar(800) NULL,
    [PictureUrl] NVarChar(800) NULL,
    [PrefferedDefinitionId] BigInt NULL,
    [Notes] NVarChar(400) NULL,
    [OriginalRow] NVarChar(MAX) NULL,
    [Status] Int NOT NULL,
    [PrevDefinitionId] BigInt NULL,
    [ApproveBy] NVarChar(256) NULL,
    [ApproveDate] DateTime NULL,
    [OutputDataHash] NVarChar(256) NULL,
    CONSTRAINT [PK_ProductItem] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.ProductItem_Definition', N'U') IS NULL
CREATE TABLE [dbo].[ProductItem_Definition] (
    [ProductItemId] BigInt NOT NULL,
    [DefinitionId] BigInt NOT NULL,
    [Score] Int NOT NULL,
    CONSTRAINT [PK_ProductItem_Definition] PRIMARY KEY ([ProductItemId], [DefinitionId])
)
GO

IF OBJECT_ID(N'dbo.ProductItem_Log', N'U') IS NULL
CREATE TABLE [dbo].[ProductItem_Log] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ProductItemId] BigInt NOT NULL,
    [Data] NVarChar(MAX) NOT NULL,
    [UpdatedBy] NChar(100) NOT NULL,
    [IsCurrent] Bit NOT NULL,
    [ApproveStatus] Int NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [ExpiredDate] DateTime NULL,
    CONSTRAINT [PK_ProductItem_Log] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Property', N'U') IS NULL
CREATE TABLE [dbo].[Property] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Name] NVarChar(200) NOT NULL,
    [Description] NVarChar(MAX) NULL,
    [IsSpecial] Bit NOT NULL,
    CONSTRAINT [PK_Property] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Property_Definition', N'U') IS NULL
CREATE TABLE [dbo].[Property_Definition] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [DefinitionId] BigInt NOT NULL,
    [PropertyId] BigInt NOT NULL,
    [Weight] Int NOT NULL,
    [IsRequired] Bit NOT NULL,
    [IsVirtual] Bit NOT NULL,
    [IsInherited] Bit NOT NULL,
    [IsExclude] Bit NULL,
    [DefaultValue] NVarChar(250) NULL,
    CONSTRAINT [PK_Property_Definition] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Regexp', N'U') IS NULL
CREATE TABLE [dbo].[Regexp] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Expression] NVarChar(MAX) NOT NULL,
    [MatchExample] NVarChar(250) NULL,
    [CategoryName] NVarChar(250) NOT NULL,
    [ShowInUi] Bit NOT NULL,
    [UseForMatch] Bit NOT NULL,
    [Name] NVarChar(250) NOT NULL,
    [Description] NVarChar(250) NULL,
    CONSTRAINT [PK_Regexp] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Regexp_Relation', N'U') IS NULL
CREATE TABLE [dbo].[Regexp_Relation] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ChildId] BigInt NULL,
    [ParentId] BigInt NULL,
    [IndexX] Int NOT NULL,
    [IndexY] Int NOT NULL,
    [Options] NVarChar(MAX) NULL,
    CONSTRAINT [PK_Regexp_Relation] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Rule', N'U') IS NULL
CREATE TABLE [dbo].[Rule] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [DefinitionId] BigInt NOT NULL,
    [Type] Int NOT NULL,
    [PropertyId] BigInt NOT NULL,
    [InputId] BigInt NOT NULL,
    CONSTRAINT [PK_Rule] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Vocabulary_Exclude', N'U') IS NULL
CREATE TABLE [dbo].[Vocabulary_Exclude] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Word] NVarChar(250) NOT NULL,
    CONSTRAINT [PK_Vocabulary_Exclude] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Vocabulary_Word', N'U') IS NULL
CREATE TABLE [dbo].[Vocabulary_Word] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Word] NVarChar(250) NOT NULL,
    [Replacement] NVarChar(400) NULL,
    [Category] NVarChar(250) NULL,
    [Description] NVarChar(2500) NULL,
    CONSTRAINT [PK_Vocabulary_Word] PRIMARY KEY ([Id])
)
GO

IF OBJECT_ID(N'dbo.Vocabulary_WordVariation', N'U') IS NULL
CREATE TABLE [dbo].[Vocabulary_WordVariation] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [VocabularyWordId] BigInt NOT NULL,
    [Text] NVarChar(250) NULL,
    [WordCount] Int NULL,
    CONSTRAINT [PK_Vocabulary_WordVariation] PRIMARY KEY ([Id])
)
GO
