-- Tables of the product database, as the LINQ to SQL entities of BrivoRia.Storage map them.

CREATE TABLE [dbo].[DataSet] (
    [Id] UniqueIdentifier NOT NULL,
    [SourceType] Int NOT NULL,
    [ConnString] NVarChar(MAX) NOT NULL,
    [TableName] NVarChar(250) NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [BuildDictionary] Bit NOT NULL,
    [DataSetCaption] NVarChar(250) NULL,
    [DataSetDescription] NVarChar(2500) NULL,
    [DataSetRows] Int NOT NULL,
    CONSTRAINT [PK_DataSet] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[DataSet_Folder] (
    [FolderId] UniqueIdentifier NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_DataSet_Folder] PRIMARY KEY ([FolderId], [DataSetId])
)
GO

CREATE TABLE [dbo].[DataSet_Selection] (
    [Id] UniqueIdentifier NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_DataSet_Selection] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Definition] (
    [Id] UniqueIdentifier NOT NULL,
    [ParentId] UniqueIdentifier NULL,
    [Description] NVarChar(MAX) NULL,
    [Name] NVarChar(400) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [IsDeleted] Bit NOT NULL,
    [TotalWeight] Int NULL,
    [AttributeCount] Int NULL,
    [RequiredCount] Int NULL,
    [IsLocked] Bit NULL,
    [IsDisabled] Bit NULL,
    [PrimaryAttributesCount] Int NULL,
    CONSTRAINT [PK_Definition] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Dictionary] (
    [DictionaryId] UniqueIdentifier NOT NULL,
    [DictionaryCaption] NVarChar(100) NOT NULL,
    [DictionaryDescription] NVarChar(2500) NULL,
    [DictionaryType] NVarChar(250) NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [CreatedBy] UniqueIdentifier NULL,
    [ProjectID] UniqueIdentifier NULL,
    CONSTRAINT [PK_Dictionary] PRIMARY KEY ([DictionaryId])
)
GO

CREATE TABLE [dbo].[Folder] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(255) NOT NULL,
    [Description] NVarChar(2000) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [CreateDate] DateTime NOT NULL,
    CONSTRAINT [PK_Folder] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Format] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(250) NULL,
    [Description] NVarChar(250) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [IsDefault] Bit NOT NULL,
    [IsDeleted] Bit NOT NULL,
    CONSTRAINT [PK_Format] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Format_Definition] (
    [FormatId] UniqueIdentifier NOT NULL,
    [DefinitionId] UniqueIdentifier NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_Format_Definition] PRIMARY KEY ([FormatId], [DefinitionId])
)
GO

CREATE TABLE [dbo].[MasterData] (
    [Id] UniqueIdentifier NOT NULL,
    [TableName] NVarChar(250) NOT NULL,
    [Fields] NVarChar(MAX) NULL,
    [Data] NVarChar(MAX) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [CreateDate] DateTime NOT NULL,
    CONSTRAINT [PK_MasterData] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[MatchDefinitionAttribute] (
    [Id] SmallInt NOT NULL,
    [CategoryId] SmallInt NOT NULL,
    [Name] NVarChar(250) NOT NULL,
    [Score] Decimal(24,6) NULL,
    [Treshold] Decimal(24,6) NULL,
    [IsRequired] Bit NULL,
    [IsIgnoreEmptyValues] Bit NULL,
    CONSTRAINT [PK_MatchDefinitionAttribute] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[MatchDefinitionCategory] (
    [Id] SmallInt NOT NULL,
    [FullName] NVarChar(400) NOT NULL,
    CONSTRAINT [PK_MatchDefinitionCategory] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[MatchingLog] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Checkdate] DateTime NOT NULL,
    [Checkuser] UniqueIdentifier NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [DataSourceId] UniqueIdentifier NOT NULL,
    [DataSourceName] NVarChar(400) NULL,
    [DefinitionId] UniqueIdentifier NOT NULL,
    [DefinitionName] NVarChar(400) NULL,
    [IsProcessed] Bit NOT NULL,
    [ItemCount] Int NOT NULL,
    [MatchCount] Int NOT NULL,
    [Window] Int NOT NULL,
    [MIWindow] Int NOT NULL,
    [IsDouble] Bit NOT NULL,
    CONSTRAINT [PK_MatchingLog] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[OutputColumn] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(250) NOT NULL,
    [FormatId] UniqueIdentifier NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [Pos] Int NOT NULL,
    [Type] SmallInt NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [Separator] NVarChar(50) NULL,
    [TextSeparator] NVarChar(50) NULL,
    CONSTRAINT [PK_OutputColumn] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[OutputColumn_Rule] (
    [Id] UniqueIdentifier NOT NULL,
    [ColumnId] UniqueIdentifier NOT NULL,
    [RuleId] UniqueIdentifier NOT NULL,
    [Output] NVarChar(250) NULL,
    [Conversion] NVarChar(250) NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    CONSTRAINT [PK_OutputColumn_Rule] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[OutputColumn_Description] (
    [Id] UniqueIdentifier NOT NULL,
    [OutputColumnId] UniqueIdentifier NOT NULL,
    [UseInDescription] Bit NULL,
    [OrderInDescription] Int NULL,
    CONSTRAINT [PK_OutputColumn_Description] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Output_Data] (
    [Id] UniqueIdentifier NOT NULL,
    [Data] NVarChar(MAX) NOT NULL,
    [ProductItemId] UniqueIdentifier NOT NULL,
    [Key] NVarChar(2000) NOT NULL,
    [UserName] NVarChar(256) NOT NULL,
    [CreateDate] DateTime NULL,
    CONSTRAINT [PK_Output_Data] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Output_DataColumn] (
    [Id] UniqueIdentifier NOT NULL,
    [OutputDataId] UniqueIdentifier NOT NULL,
    [ColumnName] NVarChar(255) NOT NULL,
    [ColumnValue] NVarChar(MAX) NULL,
    CONSTRAINT [PK_Output_DataColumn] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Output_Standard] (
    [Id] UniqueIdentifier NOT NULL CONSTRAINT [DF_Output_Standard_Id] DEFAULT (NEWID()),
    [ProjectId] UniqueIdentifier NOT NULL,
    [FormatId] UniqueIdentifier NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [StandardizationCaption] NVarChar(250) NULL,
    [StandardizationDescription] NVarChar(2500) NULL,
    [StandardizationInfo] NVarChar(MAX) NULL,
    [StandardizationSettings] NVarChar(MAX) NULL,
    CONSTRAINT [PK_Output_Standard] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Output_StandardColumn] (
    [Id] Int NOT NULL IDENTITY(1,1),
    [OutputStandardId] UniqueIdentifier NOT NULL,
    [ProductItemId] UniqueIdentifier NOT NULL,
    [ColumnName] NVarChar(255) NOT NULL,
    [ColumnValue] NVarChar(MAX) NULL,
    CONSTRAINT [PK_Output_StandardColumn] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem] (
    [Id] UniqueIdentifier NOT NULL,
    [Data] NVarChar(MAX) NOT NULL,
    [Key] NVarChar(2000) NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    [BestScore] Int NULL,
    [Definitions] NVarChar(2000) NULL,
    [DefinitionCount] Int NULL,
    [BestDefinitionId] UniqueIdentifier NULL,
    [IsDefinitionActual] Bit NOT NULL,
    [Hyperlink] NVarChar(800) NULL,
    [PictureUrl] NVarChar(800) NULL,
    [PrefferedDefinitionId] UniqueIdentifier NULL,
    [OriginalRow] NVarChar(MAX) NULL,
    [Status] Int NOT NULL,
    [PrevDefinitionId] UniqueIdentifier NULL,
    [ApproveBy] NVarChar(256) NULL,
    [ApproveDate] DateTime NULL,
    [OutputDataHash] NVarChar(256) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [Notes] NVarChar(400) NULL,
    [CreateDate] DateTime NULL,
    [Order] Int NULL,
    [AttributesPosition] Int NOT NULL,
    [DescriptionPosition] Int NOT NULL,
    [RuleHash] VarChar(50) NULL,
    [GalbeRelBestScore] Decimal(24,10) NULL,
    [Type] TinyInt NOT NULL,
    [ValueColumn] NVarChar(MAX) NULL,
    CONSTRAINT [PK_ProductItem] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem_Definition] (
    [ProductItemId] UniqueIdentifier NOT NULL,
    [DefinitionId] UniqueIdentifier NOT NULL,
    [Score] Int NOT NULL,
    [IsBest] Bit NOT NULL,
    [GalbeRelScore] Decimal(24,10) NULL,
    CONSTRAINT [PK_ProductItem_Definition] PRIMARY KEY ([ProductItemId], [DefinitionId])
)
GO

CREATE TABLE [dbo].[ProductItem_Word] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [Word] NVarChar(256) NOT NULL,
    [ProjectId] UniqueIdentifier NULL,
    CONSTRAINT [PK_ProductItem_Word] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem_Data] (
    [Id] UniqueIdentifier NOT NULL,
    [ProductItemId] UniqueIdentifier NOT NULL,
    [Data] NVarChar(MAX) NOT NULL,
    [UserName] NVarChar(256) NULL,
    [CreateDate] DateTime NULL,
    CONSTRAINT [PK_ProductItem_Data] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem_DataColumn] (
    [Id] UniqueIdentifier NOT NULL,
    [ProductItemDataId] UniqueIdentifier NOT NULL,
    [ColumnName] NVarChar(255) NOT NULL,
    [ColumnValue] NVarChar(MAX) NULL,
    CONSTRAINT [PK_ProductItem_DataColumn] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem_ImportField] (
    [Id] UniqueIdentifier NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [FieldName] NVarChar(250) NOT NULL,
    [IsTitlePart] Bit NOT NULL,
    [IsAttributesPart] Bit NOT NULL,
    [IsDescriptionPart] Bit NOT NULL,
    [IsTextForRawMatching] Bit NOT NULL,
    CONSTRAINT [PK_ProductItem_ImportField] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProductItem_Part] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ProductItemId] UniqueIdentifier NOT NULL,
    [InputColumnId] UniqueIdentifier NOT NULL,
    [Data] NVarChar(MAX) NULL,
    CONSTRAINT [PK_ProductItem_Part] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Project] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(256) NOT NULL,
    [Description] NVarChar(256) NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [UpdatedBy] UniqueIdentifier NULL,
    [IsDeleted] Bit NOT NULL,
    [BuildVocabulary] Bit NOT NULL,
    CONSTRAINT [PK_Project] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProjectDictionary] (
    [ProjectDictionaryId] Int NOT NULL IDENTITY(1,1),
    [DictionaryType] TinyInt NOT NULL,
    [DictionarySettings] NVarChar(MAX) NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [SettingsHash] NVarChar(256) NOT NULL,
    [CreateDate] DateTime NOT NULL,
    [DictionaryCaption] NVarChar(100) NOT NULL,
    [DictionaryDescription] NVarChar(2500) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_ProjectDictionary] PRIMARY KEY ([ProjectDictionaryId])
)
GO

CREATE TABLE [dbo].[ProjectDictionary_DataSet] (
    [ProjectDictionaryDataSetId] Int NOT NULL IDENTITY(1,1),
    [ProjectDictionaryId] Int NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    [MiddleRowLength] Int NULL,
    [MinRowLength] Int NULL,
    [MaxRowLength] Int NULL,
    [IsGenerated] Bit NOT NULL,
    [IsSelected] Bit NOT NULL,
    CONSTRAINT [PK_ProjectDictionary_DataSet] PRIMARY KEY ([ProjectDictionaryDataSetId])
)
GO

CREATE TABLE [dbo].[Project_Setting] (
    [ProjectId] UniqueIdentifier NOT NULL,
    [Setting] NVarChar(256) NOT NULL,
    [Group] NVarChar(50) NOT NULL,
    [Value] NVarChar(256) NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    CONSTRAINT [PK_Project_Setting] PRIMARY KEY ([ProjectId], [Setting], [Group])
)
GO

CREATE TABLE [dbo].[ProjectState] (
    [ProjectID] UniqueIdentifier NOT NULL,
    [ProjectSessionId] UniqueIdentifier NOT NULL,
    [ProjectUserId] UniqueIdentifier NOT NULL,
    [UpdateDateTime] DateTime NOT NULL,
    [RuleHash] VarChar(50) NOT NULL,
    CONSTRAINT [PK_ProjectState] PRIMARY KEY ([ProjectID])
)
GO

CREATE TABLE [dbo].[Project_User] (
    [ProjectId] UniqueIdentifier NOT NULL,
    [UserId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_Project_User] PRIMARY KEY ([ProjectId], [UserId])
)
GO

CREATE TABLE [dbo].[ProjectWord] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ProjectDictionaryDataSetId] Int NOT NULL,
    [Word] NVarChar(256) NOT NULL,
    [WordsCount] Int NOT NULL,
    [RecordsCount] Int NOT NULL,
    [Weight] Real NOT NULL,
    CONSTRAINT [PK_ProjectWord] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[ProjectWordRelation] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [ProjectWordId] BigInt NOT NULL,
    [ProductItemId] UniqueIdentifier NOT NULL,
    [StartPos] Int NOT NULL,
    [FinishPos] Int NOT NULL,
    CONSTRAINT [PK_ProjectWordRelation] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Property] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(200) NOT NULL,
    [Description] NVarChar(MAX) NULL,
    [CategoryName] NVarChar(250) NULL,
    [ValueType] SmallInt NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [BaseUnitId] UniqueIdentifier NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    CONSTRAINT [PK_Property] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Property_Definition] (
    [Id] UniqueIdentifier NOT NULL,
    [DefinitionId] UniqueIdentifier NOT NULL,
    [PropertyId] UniqueIdentifier NOT NULL,
    [Weight] Int NOT NULL,
    [IsRequired] Bit NOT NULL,
    [IsVirtual] Bit NOT NULL,
    [IsInherited] Bit NOT NULL,
    [IsLocked] Bit NULL,
    [IsExclude] Bit NULL,
    [Order] Int NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [DefaultValue] NVarChar(250) NULL,
    [MinValue] Decimal(24,10) NULL,
    [MaxValue] Decimal(24,10) NULL,
    [IsDisabled] Bit NULL,
    [SearchOrderInfo] NVarChar(MAX) NULL,
    [Score] Decimal(24,10) NULL,
    [Treshold] Decimal(24,10) NULL,
    [IsPrimary] Bit NULL,
    [IsIgnoreEmptyValue] Bit NULL,
    [IsSpecial] Bit NOT NULL,
    CONSTRAINT [PK_Property_Definition] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[PropertyDefinitionRelations] (
    [GeneralPropertyId] UniqueIdentifier NOT NULL,
    [DependentPropertyId] UniqueIdentifier NOT NULL,
    CONSTRAINT [PK_PropertyDefinitionRelations] PRIMARY KEY ([GeneralPropertyId], [DependentPropertyId])
)
GO

CREATE TABLE [dbo].[Property_Popularity] (
    [Id] UniqueIdentifier NOT NULL,
    [PropertyId] UniqueIdentifier NOT NULL,
    [DataSetId] UniqueIdentifier NOT NULL,
    [ProductsCount] Int NULL,
    [RuleHash] VarChar(50) NULL,
    CONSTRAINT [PK_Property_Popularity] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Regexp] (
    [Id] UniqueIdentifier NOT NULL,
    [Expression] NVarChar(MAX) NOT NULL,
    [MatchExample] NVarChar(250) NULL,
    [CategoryName] NVarChar(250) NOT NULL,
    [ShowInUi] Bit NOT NULL,
    [UseForMatch] Bit NOT NULL,
    [Name] NVarChar(250) NOT NULL,
    [Description] NVarChar(250) NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [ProjectId] UniqueIdentifier NULL,
    CONSTRAINT [PK_Regexp] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Regexp_Relation] (
    [Id] UniqueIdentifier NOT NULL,
    [ChildId] UniqueIdentifier NULL,
    [ParentId] UniqueIdentifier NULL,
    [IndexX] Int NOT NULL,
    [IndexY] Int NOT NULL,
    [Options] NVarChar(MAX) NULL,
    CONSTRAINT [PK_Regexp_Relation] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Rule] (
    [Id] UniqueIdentifier NOT NULL,
    [DefinitionId] UniqueIdentifier NOT NULL,
    [Type] Int NOT NULL,
    [PropertyId] UniqueIdentifier NOT NULL,
    [InputId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [IsDisabled] Bit NULL,
    [BaseRuleId] UniqueIdentifier NULL,
    CONSTRAINT [PK_Rule] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Security_Control] (
    [Id] UniqueIdentifier NOT NULL,
    [ParentControl] NVarChar(150) NULL,
    [Control] NVarChar(150) NOT NULL,
    CONSTRAINT [PK_Security_Control] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Security_ControlAccess] (
    [Id] UniqueIdentifier NOT NULL,
    [SecurityControlId] UniqueIdentifier NOT NULL,
    [Role] Int NOT NULL,
    [Access] Int NOT NULL,
    CONSTRAINT [PK_Security_ControlAccess] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Setting] (
    [Key] NChar(256) NOT NULL,
    [UserId] UniqueIdentifier NOT NULL,
    [Value] NVarChar(MAX) NOT NULL,
    CONSTRAINT [PK_Setting] PRIMARY KEY ([Key], [UserId])
)
GO

CREATE TABLE [dbo].[UnitMeasure] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(200) NOT NULL,
    [UnitMeasureDescription] NVarChar(2000) NOT NULL,
    [UnitMeasureTypeId] UniqueIdentifier NOT NULL,
    [Сoefficient] Decimal(12,12) NOT NULL,
    [ParentId] UniqueIdentifier NULL,
    [Designation] NVarChar(50) NOT NULL,
    [DesignationVariants] NVarChar(500) NULL,
    [RegexpDesignationId] UniqueIdentifier NULL,
    CONSTRAINT [PK_UnitMeasure] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[UnitMeasureType] (
    [Id] UniqueIdentifier NOT NULL,
    [Name] NVarChar(200) NOT NULL,
    [UnitMeasureTypeDescription] NVarChar(2000) NOT NULL,
    CONSTRAINT [PK_UnitMeasureType] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[UnitMeasureСonversion] (
    [Id] UniqueIdentifier NOT NULL,
    [UnitFromId] UniqueIdentifier NOT NULL,
    [UnitToId] UniqueIdentifier NOT NULL,
    [СoefficientToParent] Decimal(12,12) NOT NULL,
    CONSTRAINT [PK_UnitMeasureСonversion] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[User] (
    [Id] UniqueIdentifier NOT NULL,
    [Login] NVarChar(250) NOT NULL,
    [Password] NVarChar(50) NOT NULL,
    [Role] Int NOT NULL,
    [IsDeleted] Bit NOT NULL,
    CONSTRAINT [PK_User] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[UserProfile] (
    [UserId] UniqueIdentifier NOT NULL,
    [FirstName] NVarChar(255) NULL,
    [LastName] NVarChar(255) NULL,
    [Description] NVarChar(2000) NULL,
    [MobilePhone] NVarChar(50) NULL,
    [WorkPhone] NVarChar(50) NULL,
    CONSTRAINT [PK_UserProfile] PRIMARY KEY ([UserId])
)
GO

CREATE TABLE [dbo].[Vocabulary_Exclude] (
    [Id] UniqueIdentifier NOT NULL,
    [Word] NVarChar(250) NOT NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    CONSTRAINT [PK_Vocabulary_Exclude] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Vocabulary_Word] (
    [Id] UniqueIdentifier NOT NULL,
    [Word] NVarChar(250) NOT NULL,
    [Replacement] NVarChar(400) NULL,
    [Category] NVarChar(250) NULL,
    [Description] NVarChar(2500) NULL,
    [ProjectId] UniqueIdentifier NOT NULL,
    [CreatedBy] UniqueIdentifier NOT NULL,
    [ChangedBy] UniqueIdentifier NULL,
    CONSTRAINT [PK_Vocabulary_Word] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Vocabulary_WordPart] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [VocabularyWordVariationId] UniqueIdentifier NOT NULL,
    [VocabularyWordId] UniqueIdentifier NOT NULL,
    [WordId] BigInt NOT NULL,
    [PartOrder] Int NOT NULL,
    CONSTRAINT [PK_Vocabulary_WordPart] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[Vocabulary_WordVariation] (
    [Id] UniqueIdentifier NOT NULL,
    [VocabularyWordId] UniqueIdentifier NOT NULL,
    [Text] NVarChar(250) NULL,
    [WordCount] Int NULL,
    CONSTRAINT [PK_Vocabulary_WordVariation] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[WordDictionary] (
    [Id] BigInt NOT NULL IDENTITY(1,1),
    [DictionaryId] UniqueIdentifier NOT NULL,
    [Word] NVarChar(256) NOT NULL,
    CONSTRAINT [PK_WordDictionary] PRIMARY KEY ([Id])
)
GO

ALTER TABLE [dbo].[User] ADD CONSTRAINT [UK_UserProfile_Login] UNIQUE ([Login])
GO

ALTER TABLE [dbo].[DataSet] ADD CONSTRAINT [FK_DataSet_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[DataSet_Folder] ADD CONSTRAINT [FK_DataSet_Folder_Folder_FolderId] FOREIGN KEY ([FolderId]) REFERENCES [dbo].[Folder] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DataSet_Folder] ADD CONSTRAINT [FK_DataSet_Folder_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DataSet_Selection] ADD CONSTRAINT [FK_DataSet_Selection_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DataSet_Selection] ADD CONSTRAINT [FK_DataSet_Selection_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Definition] ADD CONSTRAINT [FK_Definition_Definition_ParentId] FOREIGN KEY ([ParentId]) REFERENCES [dbo].[Definition] ([Id])
GO
ALTER TABLE [dbo].[Definition] ADD CONSTRAINT [FK_Definition_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Definition] ADD CONSTRAINT [FK_Definition_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Dictionary] ADD CONSTRAINT [FK_Dictionary_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Dictionary] ADD CONSTRAINT [FK_Dictionary_Project_ProjectID] FOREIGN KEY ([ProjectID]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Folder] ADD CONSTRAINT [FK_Folder_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Folder] ADD CONSTRAINT [FK_Folder_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Format] ADD CONSTRAINT [FK_Format_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Format_Definition] ADD CONSTRAINT [FK_Format_Definition_Format_FormatId] FOREIGN KEY ([FormatId]) REFERENCES [dbo].[Format] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Format_Definition] ADD CONSTRAINT [FK_Format_Definition_Definition_DefinitionId] FOREIGN KEY ([DefinitionId]) REFERENCES [dbo].[Definition] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Format_Definition] ADD CONSTRAINT [FK_Format_Definition_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[MasterData] ADD CONSTRAINT [FK_MasterData_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[MasterData] ADD CONSTRAINT [FK_MasterData_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[MatchDefinitionAttribute] ADD CONSTRAINT [FK_MatchDefinitionAttribute_MatchDefinitionCategory_CategoryId] FOREIGN KEY ([CategoryId]) REFERENCES [dbo].[MatchDefinitionCategory] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[OutputColumn] ADD CONSTRAINT [FK_OutputColumn_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[OutputColumn] ADD CONSTRAINT [FK_OutputColumn_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[OutputColumn_Rule] ADD CONSTRAINT [FK_OutputColumn_Rule_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[OutputColumn_Rule] ADD CONSTRAINT [FK_OutputColumn_Rule_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[OutputColumn_Rule] ADD CONSTRAINT [FK_OutputColumn_Rule_OutputColumn_ColumnId] FOREIGN KEY ([ColumnId]) REFERENCES [dbo].[OutputColumn] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[OutputColumn_Rule] ADD CONSTRAINT [FK_OutputColumn_Rule_Rule_RuleId] FOREIGN KEY ([RuleId]) REFERENCES [dbo].[Rule] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[OutputColumn_Description] ADD CONSTRAINT [FK_OutputColumn_Description_OutputColumn_OutputColumnId] FOREIGN KEY ([OutputColumnId]) REFERENCES [dbo].[OutputColumn] ([Id])
GO
ALTER TABLE [dbo].[Output_Data] ADD CONSTRAINT [FK_Output_Data_ProductItem_ProductItemId] FOREIGN KEY ([ProductItemId]) REFERENCES [dbo].[ProductItem] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Output_DataColumn] ADD CONSTRAINT [FK_Output_DataColumn_Output_Data_OutputDataId] FOREIGN KEY ([OutputDataId]) REFERENCES [dbo].[Output_Data] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Output_Standard] ADD CONSTRAINT [FK_Output_Standard_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Output_Standard] ADD CONSTRAINT [FK_Output_Standard_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Output_Standard] ADD CONSTRAINT [FK_Output_Standard_Format_FormatId] FOREIGN KEY ([FormatId]) REFERENCES [dbo].[Format] ([Id])
GO
ALTER TABLE [dbo].[Output_StandardColumn] ADD CONSTRAINT [FK_Output_StandardColumn_Output_Standard_OutputStandardId] FOREIGN KEY ([OutputStandardId]) REFERENCES [dbo].[Output_Standard] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Output_StandardColumn] ADD CONSTRAINT [FK_Output_StandardColumn_ProductItem_ProductItemId] FOREIGN KEY ([ProductItemId]) REFERENCES [dbo].[ProductItem] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem] ADD CONSTRAINT [FK_ProductItem_Definition_BestDefinitionId] FOREIGN KEY ([BestDefinitionId]) REFERENCES [dbo].[Definition] ([Id])
GO
ALTER TABLE [dbo].[ProductItem] ADD CONSTRAINT [FK_ProductItem_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem] ADD CONSTRAINT [FK_ProductItem_Definition_PrefferedDefinitionId] FOREIGN KEY ([PrefferedDefinitionId]) REFERENCES [dbo].[Definition] ([Id])
GO
ALTER TABLE [dbo].[ProductItem] ADD CONSTRAINT [FK_ProductItem_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[ProductItem_Definition] ADD CONSTRAINT [FK_ProductItem_Definition_Definition_DefinitionId] FOREIGN KEY ([DefinitionId]) REFERENCES [dbo].[Definition] ([Id])
GO
ALTER TABLE [dbo].[ProductItem_Definition] ADD CONSTRAINT [FK_ProductItem_Definition_ProductItem_ProductItemId] FOREIGN KEY ([ProductItemId]) REFERENCES [dbo].[ProductItem] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem_Data] ADD CONSTRAINT [FK_ProductItem_Data_ProductItem_ProductItemId] FOREIGN KEY ([ProductItemId]) REFERENCES [dbo].[ProductItem] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem_DataColumn] ADD CONSTRAINT [FK_ProductItem_DataColumn_ProductItem_Data_ProductItemDataId] FOREIGN KEY ([ProductItemDataId]) REFERENCES [dbo].[ProductItem_Data] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem_ImportField] ADD CONSTRAINT [FK_ProductItem_ImportField_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem_ImportField] ADD CONSTRAINT [FK_ProductItem_ImportField_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[ProductItem_Part] ADD CONSTRAINT [FK_ProductItem_Part_ProductItem_ProductItemId] FOREIGN KEY ([ProductItemId]) REFERENCES [dbo].[ProductItem] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProductItem_Part] ADD CONSTRAINT [FK_ProductItem_Part_ProductItem_ImportField_InputColumnId] FOREIGN KEY ([InputColumnId]) REFERENCES [dbo].[ProductItem_ImportField] ([Id])
GO
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_User_UpdatedBy] FOREIGN KEY ([UpdatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[ProjectDictionary] ADD CONSTRAINT [FK_ProjectDictionary_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[ProjectDictionary] ADD CONSTRAINT [FK_ProjectDictionary_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[ProjectDictionary_DataSet] ADD CONSTRAINT [FK_ProjectDictionary_DataSet_ProjectDictionary_ProjectDictionaryId] FOREIGN KEY ([ProjectDictionaryId]) REFERENCES [dbo].[ProjectDictionary] ([ProjectDictionaryId])
GO
ALTER TABLE [dbo].[ProjectDictionary_DataSet] ADD CONSTRAINT [FK_ProjectDictionary_DataSet_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id])
GO
ALTER TABLE [dbo].[Project_Setting] ADD CONSTRAINT [FK_Project_Setting_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Project_Setting] ADD CONSTRAINT [FK_Project_Setting_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Project_Setting] ADD CONSTRAINT [FK_Project_Setting_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Project_User] ADD CONSTRAINT [FK_Project_User_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Project_User] ADD CONSTRAINT [FK_Project_User_User_UserId] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProjectWord] ADD CONSTRAINT [FK_ProjectWord_ProjectDictionary_DataSet_ProjectDictionaryDataSetId] FOREIGN KEY ([ProjectDictionaryDataSetId]) REFERENCES [dbo].[ProjectDictionary_DataSet] ([ProjectDictionaryDataSetId]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ProjectWordRelation] ADD CONSTRAINT [FK_ProjectWordRelation_ProjectWord_ProjectWordId] FOREIGN KEY ([ProjectWordId]) REFERENCES [dbo].[ProjectWord] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Property] ADD CONSTRAINT [FK_Property_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Property] ADD CONSTRAINT [FK_Property_UnitMeasure_BaseUnitId] FOREIGN KEY ([BaseUnitId]) REFERENCES [dbo].[UnitMeasure] ([Id])
GO
ALTER TABLE [dbo].[Property] ADD CONSTRAINT [FK_Property_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Property] ADD CONSTRAINT [FK_Property_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Property_Definition] ADD CONSTRAINT [FK_Property_Definition_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Property_Definition] ADD CONSTRAINT [FK_Property_Definition_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Property_Definition] ADD CONSTRAINT [FK_Property_Definition_Definition_DefinitionId] FOREIGN KEY ([DefinitionId]) REFERENCES [dbo].[Definition] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Property_Definition] ADD CONSTRAINT [FK_Property_Definition_Property_PropertyId] FOREIGN KEY ([PropertyId]) REFERENCES [dbo].[Property] ([Id])
GO
ALTER TABLE [dbo].[Property_Popularity] ADD CONSTRAINT [FK_Property_Popularity_DataSet_DataSetId] FOREIGN KEY ([DataSetId]) REFERENCES [dbo].[DataSet] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Property_Popularity] ADD CONSTRAINT [FK_Property_Popularity_Property_PropertyId] FOREIGN KEY ([PropertyId]) REFERENCES [dbo].[Property] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Regexp] ADD CONSTRAINT [FK_Regexp_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Regexp] ADD CONSTRAINT [FK_Regexp_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Regexp] ADD CONSTRAINT [FK_Regexp_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Regexp_Relation] ADD CONSTRAINT [FK_Regexp_Relation_Regexp_ChildId] FOREIGN KEY ([ChildId]) REFERENCES [dbo].[Regexp] ([Id])
GO
ALTER TABLE [dbo].[Regexp_Relation] ADD CONSTRAINT [FK_Regexp_Relation_Regexp_ParentId] FOREIGN KEY ([ParentId]) REFERENCES [dbo].[Regexp] ([Id])
GO
ALTER TABLE [dbo].[Rule] ADD CONSTRAINT [FK_Rule_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Rule] ADD CONSTRAINT [FK_Rule_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Rule] ADD CONSTRAINT [FK_Rule_Definition_DefinitionId] FOREIGN KEY ([DefinitionId]) REFERENCES [dbo].[Definition] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Rule] ADD CONSTRAINT [FK_Rule_Property_PropertyId] FOREIGN KEY ([PropertyId]) REFERENCES [dbo].[Property] ([Id])
GO
ALTER TABLE [dbo].[Security_ControlAccess] ADD CONSTRAINT [FK_Security_ControlAccess_Security_Control_SecurityControlId] FOREIGN KEY ([SecurityControlId]) REFERENCES [dbo].[Security_Control] ([Id])
GO
ALTER TABLE [dbo].[Setting] ADD CONSTRAINT [FK_Setting_User_UserId] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[UnitMeasure] ADD CONSTRAINT [FK_UnitMeasure_Regexp_RegexpDesignationId] FOREIGN KEY ([RegexpDesignationId]) REFERENCES [dbo].[Regexp] ([Id])
GO
ALTER TABLE [dbo].[UnitMeasure] ADD CONSTRAINT [FK_UnitMeasure_UnitMeasure_ParentId] FOREIGN KEY ([ParentId]) REFERENCES [dbo].[UnitMeasure] ([Id])
GO
ALTER TABLE [dbo].[UnitMeasure] ADD CONSTRAINT [FK_UnitMeasure_UnitMeasureType_UnitMeasureTypeId] FOREIGN KEY ([UnitMeasureTypeId]) REFERENCES [dbo].[UnitMeasureType] ([Id])
GO
ALTER TABLE [dbo].[UnitMeasureСonversion] ADD CONSTRAINT [FK_UnitMeasureСonversion_UnitMeasure_UnitFromId] FOREIGN KEY ([UnitFromId]) REFERENCES [dbo].[UnitMeasure] ([Id])
GO
ALTER TABLE [dbo].[UnitMeasureСonversion] ADD CONSTRAINT [FK_UnitMeasureСonversion_UnitMeasure_UnitToId] FOREIGN KEY ([UnitToId]) REFERENCES [dbo].[UnitMeasure] ([Id])
GO
ALTER TABLE [dbo].[UserProfile] ADD CONSTRAINT [FK_UserProfile_User_UserId] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Vocabulary_Exclude] ADD CONSTRAINT [FK_Vocabulary_Exclude_Project_ProjectId] FOREIGN KEY ([ProjectId]) REFERENCES [dbo].[Project] ([Id])
GO
ALTER TABLE [dbo].[Vocabulary_Exclude] ADD CONSTRAINT [FK_Vocabulary_Exclude_User_ChangedBy] FOREIGN KEY ([ChangedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Vocabulary_Exclude] ADD CONSTRAINT [FK_Vocabulary_Exclude_User_CreatedBy] FOREIGN KEY ([CreatedBy]) REFERENCES [dbo].[User] ([Id])
GO
ALTER TABLE [dbo].[Vocabulary_WordPart] ADD CONSTRAINT [FK_Vocabulary_WordPart_Vocabulary_WordVariation_VocabularyWordVariationId] FOREIGN KEY ([VocabularyWordVariationId]) REFERENCES [dbo].[Vocabulary_WordVariation] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Vocabulary_WordPart] ADD CONSTRAINT [FK_Vocabulary_WordPart_ProductItem_Word_WordId] FOREIGN KEY ([WordId]) REFERENCES [dbo].[ProductItem_Word] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[Vocabulary_WordVariation] ADD CONSTRAINT [FK_Vocabulary_WordVariation_Vocabulary_Word_VocabularyWordId] FOREIGN KEY ([VocabularyWordId]) REFERENCES [dbo].[Vocabulary_Word] ([Id]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[WordDictionary] ADD CONSTRAINT [FK_WordDictionary_Dictionary_DictionaryId] FOREIGN KEY ([DictionaryId]) REFERENCES [dbo].[Dictionary] ([DictionaryId]) ON DELETE CASCADE
GO

-- The commands of the screens (ParentControl: the view's type name, which MainForm and BaseWidget
-- look the rows up by; Control: the name of the bar item the view registers as a command, or of the
-- context menu item it checks with CheckMenuItemAccess) and the access each role has: Admin (0) and
-- User (1) every one; Viewer (2) those whose service calls the service proxies grant Viewer, the
-- others disabled (CommandFlag.Disabled = 1).
-- MainForm, BaseWidget and CheckMenuItemAccess disable every command that has no row here.
CREATE TABLE #commands (ParentControl nvarchar(150) NOT NULL, Control nvarchar(150) NOT NULL, ViewerAccess int NOT NULL);
INSERT INTO #commands (ParentControl, Control, ViewerAccess) VALUES
    (N'ProjectControl', N'RunProjectButton', 0), (N'ProjectControl', N'AddNewProjectButton', 1),
    (N'ProjectControl', N'EditProjectButton', 1), (N'ProjectControl', N'DeleteProjectButton', 1),
    (N'ProjectControl', N'ImportProjectButton', 1), (N'ProjectControl', N'ExportProjectButton', 0),
    (N'SourceChooseControl', N'MenuImportSource', 1), (N'SourceChooseControl', N'RenameButton', 1),
    (N'SourceChooseControl', N'DeleteButton', 1), (N'SourceChooseControl', N'PutDataSourceToFolderButton', 1),
    (N'MasterDataControl', N'ImportMasterDataButton', 1), (N'MasterDataControl', N'AutoGenerateHierarchyButton', 1),
    (N'MasterDataControl', N'DeleteButton', 1), (N'MasterDataControl', N'ViewMasterTableButton', 1),
    (N'VocabularyControl', N'MenuNew', 1), (N'VocabularyControl', N'MenuEdit', 1), (N'VocabularyControl', N'MenuRemove', 1),
    (N'VocabularyControl', N'MenuImport', 1), (N'VocabularyControl', N'MenuExport', 0), (N'VocabularyControl', N'ApplyButton', 1),
    (N'VocabularyControl', N'RebuildDictionaryButton', 1), (N'DictionaryControl', N'NewDefinitionItem', 1),
    (N'DictionaryControl', N'NewAttributeItem', 1), (N'DictionaryControl', N'NewRegxp', 1),
    (N'DictionaryControl', N'NewVocabularyWord', 1), (N'DictionaryControl', N'GenerateAttributesButton', 1),
    (N'DictionaryControl', N'NewHierarchyItem', 1), (N'DictionaryControl', N'SettingsButton', 0),
    (N'DictionaryControl', N'GenerateButton', 0), (N'DictionaryControl', N'ReloadButton', 0),
    (N'ProjectDictionaryHistoryControl', N'NewButton', 0), (N'ProjectDictionaryHistoryControl', N'EditButton', 0),
    (N'ProjectDictionaryHistoryControl', N'RefreshButton', 0), (N'ProjectDictionaryHistoryControl', N'DeleteButton', 0),
    (N'ProjectDictionaryHistoryControl', N'UserHistoryTogleCheck', 0), (N'DefinitionHierarchyTreeControl', N'MenuNew', 1),
    (N'DefinitionHierarchyTreeControl', N'MenuNewProperty', 1), (N'DefinitionHierarchyTreeControl', N'MenuNewDefinition', 1),
    (N'DefinitionHierarchyTreeControl', N'MenuEdit', 1), (N'DefinitionHierarchyTreeControl', N'DeleteButton', 1), (N'DefinitionHierarchyTreeControl', N'FilterButton', 0),
    (N'DefinitionHierarchyTreeControl', N'ExportPartProjectButton', 0), (N'HierarchyTreeControl', N'NewHierarchyItem', 1),
    (N'HierarchyTreeControl', N'NewDefinition', 1), (N'HierarchyTreeControl', N'NewAttribute', 1),
    (N'HierarchyTreeControl', N'NewRegxp', 1), (N'HierarchyTreeControl', N'NewVocabularyWord', 1),
    (N'HierarchyTreeControl', N'EditHierarchyItem', 1), (N'HierarchyTreeControl', N'DeleteHierarchyItem', 1),
    (N'RawDataControl', N'MenuRefresh', 0), (N'RawDataControl', N'MenuRefreshScores', 0), (N'RawDataControl', N'ApproveButton', 0),
    (N'RawDataControl', N'ApproveAllButton', 0), (N'RawDataControl', N'EditButton', 1), (N'RawDataControl', N'DisapproveButton', 1),
    (N'RawDataControl', N'DisapproveAllSubMenu', 1), (N'OutputColumnsControl', N'AddColumnButton', 1),
    (N'OutputColumnsControl', N'ResetColumnsButton', 1), (N'OutputColumnsControl', N'AutoAssignButton', 1),
    (N'OutputColumnsControl', N'DeleteColumnButton', 1), (N'OutputColumnsControl', N'RemoveAttributeButton', 1),
    (N'OutputColumnsControl', N'RenameColumnButton', 1), (N'OutputColumnsControl', N'SetFinalOutputButton', 1),
    (N'StandardizationControl', N'MenuExport', 0), (N'StandardizationControl', N'MenuCompression', 0),
    (N'StandardizationControl', N'MenuUnCompression', 0), (N'StandardizationControl', N'ReloadButton', 0),
    (N'StandardizationControl', N'RecalculateButton', 0), (N'StandardizationControl', N'MenuSendToDefinitionMatch', 0),
    (N'StandardHistoryControl', N'RefreshButton', 0), (N'StandardHistoryControl', N'DeleteButton', 0),
    (N'StandardHistoryControl', N'UserHistoryTogleCheck', 0), (N'StandardizedProductsControl', N'm_approveBarButton', 1),
    (N'StandardizedProductsControl', N'm_disapproveBarButton', 1),
    (N'HierarchyTreeControl', N'tsmiAdd', 1), (N'HierarchyTreeControl', N'tsmiEdit', 1), (N'HierarchyTreeControl', N'tsmiDelete', 1),
    (N'DefinitionHierarchyTreeControl', N'MenuUseForHierarchyView', 0), (N'DefinitionHierarchyTreeControl', N'setDefinitionAsPrefferedToolStripMenuItem', 1),
    (N'DefinitionHierarchyTreeControl', N'addMenuItem', 1), (N'DefinitionHierarchyTreeControl', N'editMenuItem', 1),
    (N'DefinitionHierarchyTreeControl', N'deleteMenuItem', 1), (N'DefinitionHierarchyTreeControl', N'ExportRulesMenuItem', 0),
    (N'RawDataControl', N'removePrefferedDefinitionToolStripMenuItem', 1), (N'RawDataControl', N'setPreferredDefinitionMenuItem', 1);
INSERT INTO dbo.Security_Control (Id, ParentControl, Control)
SELECT NEWID(), ParentControl, Control FROM #commands;
INSERT INTO dbo.Security_ControlAccess (Id, SecurityControlId, Role, Access)
SELECT NEWID(), sc.Id, r.Role, CASE WHEN r.Role = 2 THEN c.ViewerAccess ELSE 0 END
FROM #commands c
INNER JOIN dbo.Security_Control sc ON sc.ParentControl = c.ParentControl AND sc.Control = c.Control
CROSS JOIN (VALUES (0), (1), (2)) r (Role);
GO
