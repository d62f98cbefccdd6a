-- Table types, tables and procedures that the data source, definition and output column services
-- call through SqlCommand and SqlBulkCopy.

CREATE TYPE [dbo].[COMPONENT_GROUP_ID_LIST] AS TABLE ([FK_COMPONENT_GROUP_ID] uniqueidentifier NOT NULL)
GO
CREATE TYPE [dbo].[DataSetIdsList] AS TABLE ([DataSetId] uniqueidentifier NOT NULL)
GO
CREATE TYPE [dbo].[GuidOrderList] AS TABLE ([PRODUCTITEM_ID] uniqueidentifier NOT NULL)
GO
CREATE TYPE [dbo].[ProductItemsSTtype] AS TABLE ([Id] uniqueidentifier NOT NULL, [TypeId] tinyint NOT NULL)
GO
CREATE TYPE [dbo].[tblUniqueKey] AS TABLE ([DefinitionID] uniqueidentifier NOT NULL)
GO
CREATE TYPE [dbo].[tempProductItemTableType] AS TABLE ([ProductItemId] uniqueidentifier NOT NULL, [CheckSum] nvarchar(256) NULL)
GO
CREATE TYPE [dbo].[UUIDTable] AS TABLE ([ProductItemId] uniqueidentifier NOT NULL)
GO
-- The rule inputs found in a product's text, where and as what.
CREATE TYPE [dbo].[InputMatchList] AS TABLE ([InputId] uniqueidentifier NOT NULL, [StartPos] int NOT NULL, [Length] int NOT NULL, [Regexp] nvarchar(max) NULL)
GO
-- The categories a product was scored against.
CREATE TYPE [dbo].[MatchedCategoryList] AS TABLE (
    [ProductItemId] uniqueidentifier NOT NULL, [DefinitionId] uniqueidentifier NOT NULL, [ScorePercent] int NULL,
    [IsBestScore] bit NULL, [GalbeRelScore] decimal(24, 10) NULL)
GO
-- The best category of each product.
CREATE TYPE [dbo].[BestDefinitionItemList] AS TABLE (
    [ProductItemId] uniqueidentifier NOT NULL, [BestDefinitionId] uniqueidentifier NULL, [BestScore] int NULL, [GalbeRelScore] decimal(24, 10) NULL)
GO
CREATE TYPE [dbo].[ProductDefinitionsList] AS TABLE (
    [ProductItemID] uniqueidentifier NOT NULL, [BestDefinitionId] uniqueidentifier NULL, [BestScore] int NULL, [DefinitionsCount] int NULL,
    [Definitions] nvarchar(2000) NULL, [GalbeRelBestScore] decimal(24, 10) NULL)
GO

-- Approval writes each product's output and its column values here first;
-- tempUpdateProductItemCheckSumNEW then makes them the product's output (Output_Data).
CREATE TABLE [dbo].[tempProductItemsStatistics] (
    [Id] UniqueIdentifier NOT NULL,
    [Data] NVarChar(MAX) NULL,
    [ProductItemId] UniqueIdentifier NOT NULL,
    [ItemName] NVarChar(2000) NULL,
    [UserName] NVarChar(256) NULL,
    CONSTRAINT [PK_tempProductItemsStatistics] PRIMARY KEY ([Id])
)
GO

CREATE TABLE [dbo].[tempOutputAttributeValuesStatistics] (
    [Id] UniqueIdentifier NOT NULL,
    [ProductAttributeValueId] UniqueIdentifier NOT NULL,
    [AttributeName] NVarChar(255) NOT NULL,
    [AttributeValue] NVarChar(MAX) NULL,
    CONSTRAINT [PK_tempOutputAttributeValuesStatistics] PRIMARY KEY ([Id])
)
GO

-- Every rule of the project with the column that takes it in the format (every format when none
-- is given); a rule no column takes comes once, without a column.
CREATE FUNCTION [dbo].[fn_GetOutputColumnRules] (@projectId uniqueidentifier, @formatId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT oc.FormatId, oc.Id AS ColumnId, oc.Name AS ColumnName, ocr.Id AS ColumnRuleId, ocr.Output, ocr.Conversion,
           r.Id AS RuleId, r.Type, r.InputId, COALESCE(w.Word, re.Name) AS InputName, re.MatchExample, u.Login AS Owner,
           r.PropertyId, p.Name AS PropertyName, d.Name AS DefinitionName
    FROM dbo.[Rule] r
    INNER JOIN dbo.Property p ON p.Id = r.PropertyId
    INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
    LEFT JOIN dbo.Vocabulary_Word w ON w.Id = r.InputId
    LEFT JOIN dbo.Regexp re ON re.Id = r.InputId
    LEFT JOIN dbo.[User] u ON u.Id = re.CreatedBy
    LEFT JOIN (dbo.OutputColumn_Rule ocr INNER JOIN dbo.OutputColumn oc ON oc.Id = ocr.ColumnId AND (@formatId IS NULL OR oc.FormatId = @formatId))
        ON ocr.RuleId = r.Id
    WHERE r.ProjectId = @projectId
GO

-- The callers pass the interface's arguments under these names: @CategoryId is the definition,
-- @ValueType the order, @MeasureUnits the weight, @ReadOnly "required", @Changeable "exclude",
-- @Confirmable "locked" and @Pattern the default value. The project's attribute of that name is
-- used when there is one; the definition's counts follow.
CREATE PROCEDURE [dbo].[AddProperty]
    @Project uniqueidentifier, @CategoryId uniqueidentifier, @ValueType int, @Name nvarchar(200), @Description nvarchar(max) = NULL,
    @Pattern nvarchar(250) = NULL, @MeasureUnits int, @ReadOnly bit, @Changeable bit, @Confirmable bit, @Id uniqueidentifier OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    SET @Id = (SELECT TOP 1 Id FROM dbo.Property WHERE ProjectId = @Project AND Name = @Name);
    IF @Id IS NULL
    BEGIN
        SET @Id = NEWID();
        INSERT INTO dbo.Property (Id, Name, Description, ValueType, ProjectId, CreatedBy) VALUES (@Id, @Name, @Description, 0, @Project, @userId);
    END
    IF NOT EXISTS (SELECT 1 FROM dbo.Property_Definition WHERE DefinitionId = @CategoryId AND PropertyId = @Id)
        INSERT INTO dbo.Property_Definition (Id, DefinitionId, PropertyId, Weight, IsRequired, IsVirtual, IsInherited, IsLocked, IsExclude, [Order],
                                             CreatedBy, DefaultValue, IsDisabled, IsPrimary, IsIgnoreEmptyValue, IsSpecial)
        VALUES (NEWID(), @CategoryId, @Id, @MeasureUnits, @ReadOnly, 0, 0, @Confirmable, @Changeable, @ValueType, @userId, @Pattern, 0, 0, 0, 0);
    UPDATE dbo.Definition
    SET AttributeCount = (SELECT COUNT(*) FROM dbo.Property_Definition WHERE DefinitionId = @CategoryId),
        RequiredCount = (SELECT COUNT(*) FROM dbo.Property_Definition WHERE DefinitionId = @CategoryId AND IsRequired = 1),
        TotalWeight = (SELECT ISNULL(SUM(Weight), 0) FROM dbo.Property_Definition WHERE DefinitionId = @CategoryId)
    WHERE Id = @CategoryId;
END
GO

-- Adds an attribute of the project that no definition holds yet.
CREATE PROCEDURE [dbo].[AddAttribute]
    @Id uniqueidentifier OUTPUT, @Name nvarchar(200), @Description nvarchar(max) = NULL, @Project uniqueidentifier, @User uniqueidentifier,
    @CategoryName nvarchar(250) = NULL, @ValueType smallint = 0, @BaseUnitId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SET @Id = NEWID();
    INSERT INTO dbo.Property (Id, Name, Description, CategoryName, ValueType, ProjectId, BaseUnitId, CreatedBy)
    VALUES (@Id, @Name, @Description, @CategoryName, ISNULL(@ValueType, 0), @Project, @BaseUnitId, @User);
END
GO

-- Checks (@KeepChild = 1) or unchecks the definitions, with every definition below them, in the
-- format (@TransformationId); @AdoptOriginalName = 1 takes every definition of the project.
CREATE PROCEDURE [dbo].[AddDefinitionsToFormat]
    @DefinitionList dbo.tblUniqueKey READONLY, @TransformationId uniqueidentifier, @ProjectID uniqueidentifier, @AdoptOriginalName bit, @KeepChild bit
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Definitions (Id uniqueidentifier PRIMARY KEY);
    WITH tree (Id) AS
    (
        SELECT d.Id FROM dbo.Definition d
        WHERE d.ProjectId = @ProjectID AND (@AdoptOriginalName = 1 OR d.Id IN (SELECT DefinitionID FROM @DefinitionList))
        UNION ALL
        SELECT d.Id FROM dbo.Definition d INNER JOIN tree t ON d.ParentId = t.Id
    )
    INSERT INTO #Definitions (Id) SELECT DISTINCT Id FROM tree;
    IF @KeepChild = 1
        INSERT INTO dbo.Format_Definition (FormatId, DefinitionId, ProjectId)
        SELECT @TransformationId, x.Id, @ProjectID FROM #Definitions x
        WHERE NOT EXISTS (SELECT 1 FROM dbo.Format_Definition fd WHERE fd.FormatId = @TransformationId AND fd.DefinitionId = x.Id);
    ELSE
        DELETE FROM dbo.Format_Definition WHERE FormatId = @TransformationId AND DefinitionId IN (SELECT Id FROM #Definitions);
END
GO

CREATE PROCEDURE [dbo].[ApproveMatchingRecordsByIds]
    @productItemIds dbo.UUIDTable READONLY
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem
    SET Status = 2, ApproveDate = GETUTCDATE(), ApproveBy = (SELECT Login FROM dbo.[User] WHERE Id = dbo.fn_CurrentUserId())
    WHERE Id IN (SELECT ProductItemId FROM @productItemIds);
END
GO

-- Gives the target format the columns (with their rules and description places) and the
-- definitions of the source format.
CREATE PROCEDURE [dbo].[CloneFormat]
    @projectId uniqueidentifier, @sourceFormatId uniqueidentifier, @targetFormatId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    CREATE TABLE #Columns (OldId uniqueidentifier PRIMARY KEY, NewId uniqueidentifier NOT NULL);
    INSERT INTO #Columns (OldId, NewId) SELECT Id, NEWID() FROM dbo.OutputColumn WHERE FormatId = @sourceFormatId AND ProjectId = @projectId;
    INSERT INTO dbo.OutputColumn (Id, Name, FormatId, ProjectId, Pos, Type, CreatedBy, Separator, TextSeparator)
    SELECT c.NewId, oc.Name, @targetFormatId, oc.ProjectId, oc.Pos, oc.Type, @userId, oc.Separator, oc.TextSeparator
    FROM dbo.OutputColumn oc INNER JOIN #Columns c ON c.OldId = oc.Id;
    INSERT INTO dbo.OutputColumn_Rule (Id, ColumnId, RuleId, Output, Conversion, CreatedBy)
    SELECT NEWID(), c.NewId, ocr.RuleId, ocr.Output, ocr.Conversion, @userId
    FROM dbo.OutputColumn_Rule ocr INNER JOIN #Columns c ON c.OldId = ocr.ColumnId;
    INSERT INTO dbo.OutputColumn_Description (Id, OutputColumnId, UseInDescription, OrderInDescription)
    SELECT NEWID(), c.NewId, ocd.UseInDescription, ocd.OrderInDescription
    FROM dbo.OutputColumn_Description ocd INNER JOIN #Columns c ON c.OldId = ocd.OutputColumnId;
    INSERT INTO dbo.Format_Definition (FormatId, DefinitionId, ProjectId)
    SELECT @targetFormatId, fd.DefinitionId, fd.ProjectId
    FROM dbo.Format_Definition fd
    WHERE fd.FormatId = @sourceFormatId AND fd.ProjectId = @projectId
      AND NOT EXISTS (SELECT 1 FROM dbo.Format_Definition t WHERE t.FormatId = @targetFormatId AND t.DefinitionId = fd.DefinitionId);
END
GO

CREATE PROCEDURE [dbo].[RemoveFormat]
    @projectId uniqueidentifier, @formatId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.OutputColumn_Description
    WHERE OutputColumnId IN (SELECT Id FROM dbo.OutputColumn WHERE FormatId = @formatId AND ProjectId = @projectId);
    DELETE FROM dbo.OutputColumn WHERE FormatId = @formatId AND ProjectId = @projectId;
    DELETE FROM dbo.Format_Definition WHERE FormatId = @formatId AND ProjectId = @projectId;
    DELETE FROM dbo.Format WHERE Id = @formatId AND ProjectId = @projectId;
END
GO

CREATE PROCEDURE [dbo].[DM_DisapproveProducts]
    @ProjectId uniqueidentifier, @ProductItemIdTable dbo.GuidOrderList READONLY
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem
    SET Status = 3, ApproveDate = GETUTCDATE(), ApproveBy = (SELECT Login FROM dbo.[User] WHERE Id = dbo.fn_CurrentUserId())
    WHERE ProjectId = @ProjectId AND Id IN (SELECT PRODUCTITEM_ID FROM @ProductItemIdTable);
END
GO

-- The project's products whose best definition is @AttrId and whose matched attributes are not
-- saved yet, or that were categorized under other rules.
CREATE PROCEDURE [dbo].[DM_GetNonCategorizedRawDataForBestDefinition]
    @ProjectId uniqueidentifier, @AttrId uniqueidentifier, @RuleHash varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT v.ProductItemId AS PRODUCTITEM_ID, v.Data AS DATA, v.KeyField AS ITEMNAME, v.DataSetId AS SOURCE_ID, v.SourceName AS SOURCENAME,
           v.BestDefinitionId AS BESTDEFINITION_ID, v.BestDefinition AS BESTDEFINITION, v.IsDefinitionActual,
           v.PrefferedDefinitionId AS PREFERREDDEFINITION_ID, v.PrefferedDefinition AS PREFERREDDEFINITION, v.Notes AS OutputNotes,
           v.UserName AS USERLOGIN, v.OutputDataHash, v.ConnString, v.Hyperlink AS HYPERLINK, v.RuleHash AS RULEHASH,
           ISNULL(v.GalbeRelBestScore, 0) AS GalbeRelBestScore, v.ProductType
    FROM dbo.vwItemDefinition v
    WHERE v.ProjectId = @ProjectId AND v.BestDefinitionId = @AttrId
      AND (NOT EXISTS (SELECT 1 FROM dbo.ProductItem_Data pid WHERE pid.ProductItemId = v.ProductItemId)
           OR ISNULL(v.RuleHash, '') <> ISNULL(@RuleHash, ''));
END
GO

CREATE PROCEDURE [dbo].[DM_GetRawDataByProductItemIds]
    @ProjectId uniqueidentifier, @ProductItemIdTable dbo.GuidOrderList READONLY
AS
BEGIN
    SET NOCOUNT ON;
    SELECT v.ProductItemId AS PRODUCTITEM_ID, v.Data AS DATA, v.KeyField AS ITEMNAME, v.DataSetId AS SOURCE_ID, v.SourceName AS SOURCENAME,
           v.ProjectId AS PROJECT_ID, v.Definitions, ISNULL(v.DefinitionCount, 0) AS DefinitionCount, v.BestDefinitionId AS BESTDEFINITION_ID,
           v.BestDefinition AS BESTDEFINITION, v.Hyperlink AS HYPERLINK, v.PictureLink AS PICTURELINK, v.IsDefinitionActual,
           v.PrefferedDefinition AS PREFERREDDEFINITION, v.PrefferedDefinitionId AS PREFERREDDEFINITION_ID, v.Notes AS OutputNotes,
           v.OriginalRow, v.ApproveStatus, v.ApproveStatusName, v.ApproveDate, v.UserName AS USERLOGIN, v.OutputDataHash, v.ConnString,
           v.CreateDate, ISNULL(v.GalbeRelBestScore, 0) AS GalbeRelBestScore, v.RuleHash AS RULEHASH, v.ProductType
    FROM dbo.vwItemDefinition v
    WHERE v.ProjectId = @ProjectId AND v.ProductItemId IN (SELECT PRODUCTITEM_ID FROM @ProductItemIdTable);
END
GO

-- The definitions below @definitionId that inherit the attribute @propertyDefinitionId, down to
-- the first one that holds it as its own.
CREATE PROCEDURE [dbo].[GetAllSubDefinitions]
    @definitionId uniqueidentifier, @propertyDefinitionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    WITH tree (Id) AS
    (
        SELECT d.Id FROM dbo.Definition d
        INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = d.Id AND pd.PropertyId = @propertyDefinitionId AND pd.IsInherited = 1
        WHERE d.ParentId = @definitionId
        UNION ALL
        SELECT d.Id FROM dbo.Definition d
        INNER JOIN tree t ON d.ParentId = t.Id
        INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = d.Id AND pd.PropertyId = @propertyDefinitionId AND pd.IsInherited = 1
    )
    SELECT Id AS id FROM tree;
END
GO

-- The names of the format's (@columnId) output columns that take rules of the definition named
-- @category.
CREATE PROCEDURE [dbo].[GetColumNamesForStandardByCategory]
    @columnId uniqueidentifier, @category nvarchar(400) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT oc.Name
    FROM dbo.OutputColumn oc
    INNER JOIN dbo.OutputColumn_Rule ocr ON ocr.ColumnId = oc.Id
    INNER JOIN dbo.[Rule] r ON r.Id = ocr.RuleId
    INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
    WHERE oc.FormatId = @columnId AND d.Name = @category;
END
GO

-- Counts of the project's products in the given data sets (all with @getForAllDataSets) whose best
-- category is one of the given definitions (all with @getForAllDefinitions).
CREATE PROCEDURE [dbo].[GetHarmonizedStatisticForDashboard]
    @projectID uniqueidentifier, @ruleHash varchar(50) = NULL, @minimumHarmonizationScore smallint,
    @dataSetIDs dbo.DataSetIdsList READONLY, @definitionIDs dbo.DataSetIdsList READONLY, @getForAllDataSets bit, @getForAllDefinitions bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) AS TotalCount,
           ISNULL(SUM(CASE WHEN pi.RuleHash = @ruleHash THEN 1 ELSE 0 END), 0) AS CountProcessed,
           ISNULL(SUM(CASE WHEN pi.RuleHash = @ruleHash AND pi.BestScore >= @minimumHarmonizationScore THEN 1 ELSE 0 END), 0) AS CountGoodScore,
           ISNULL(SUM(CASE WHEN pi.RuleHash = @ruleHash AND pi.GalbeRelBestScore >= @minimumHarmonizationScore THEN 1 ELSE 0 END), 0) AS CountMIGoodScore,
           ISNULL(SUM(CASE WHEN pi.BestDefinitionId IS NOT NULL OR pi.PrefferedDefinitionId IS NOT NULL THEN 1 ELSE 0 END), 0) AS CountHarmonizationProduct,
           ISNULL(SUM(CASE WHEN pi.RuleHash IS NOT NULL THEN 1 ELSE 0 END), 0) AS CountProcessed_All
    FROM dbo.ProductItem pi
    WHERE pi.ProjectId = @projectID
      AND (@getForAllDataSets = 1 OR pi.DataSetId IN (SELECT DataSetId FROM @dataSetIDs))
      AND (@getForAllDefinitions = 1 OR pi.BestDefinitionId IN (SELECT DataSetId FROM @definitionIDs));
END
GO

-- The matching settings of the attributes of the standardization's format definitions.
CREATE PROCEDURE [dbo].[ImportAttributeCharacteristicsForMatching]
    @IdProject uniqueidentifier, @OutputStandardId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT dbo.fn_GetDefinitionPath(d.Id, @IdProject) AS CategoryName, p.Name, pd.Score AS Weight, pd.Treshold AS Priority,
           pd.IsRequired, pd.IsIgnoreEmptyValue AS IgnoreEmptyValues
    FROM dbo.Output_Standard os
    INNER JOIN dbo.Format_Definition fd ON fd.FormatId = os.FormatId
    INNER JOIN dbo.Definition d ON d.Id = fd.DefinitionId AND d.IsDeleted = 0
    INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = d.Id
    INNER JOIN dbo.Property p ON p.Id = pd.PropertyId
    WHERE os.Id = @OutputStandardId AND os.ProjectId = @IdProject;
END
GO

-- The definition and each one above it, with its path from the root (names joined by " > ").
CREATE PROCEDURE [dbo].[ListDefinitionUpTo]
    @id uniqueidentifier, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    WITH up (Id, ParentId, Name, [Level]) AS
    (
        SELECT Id, ParentId, ISNULL(Name, N''), 0 FROM dbo.Definition WHERE Id = @id AND ProjectId = @projectId
        UNION ALL
        SELECT d.Id, d.ParentId, ISNULL(d.Name, N''), u.[Level] + 1 FROM dbo.Definition d INNER JOIN up u ON d.Id = u.ParentId
    )
    SELECT u.Name, STUFF((SELECT N' > ' + a.Name FROM up a WHERE a.[Level] >= u.[Level] ORDER BY a.[Level] DESC FOR XML PATH('')), 1, 3, N'') AS [Path]
    FROM up u;
END
GO

-- Stores the best definitions and scores of a batch of products; the scored categories too when
-- they are to be saved.
CREATE PROCEDURE [dbo].[Match_UpdateBestDefinitionsBatch]
    @procProjectId uniqueidentifier, @procRuleHash varchar(50) = NULL, @procSaveMatchedCategories bit,
    @procItemData dbo.BestDefinitionItemList READONLY, @procMatchedCategories dbo.MatchedCategoryList READONLY
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE pi
    SET BestDefinitionId = i.BestDefinitionId, BestScore = i.BestScore, GalbeRelBestScore = i.GalbeRelScore, RuleHash = @procRuleHash,
        IsDefinitionActual = 1,
        DefinitionCount = (SELECT COUNT(*) FROM @procMatchedCategories c WHERE c.ProductItemId = pi.Id),
        Definitions = LEFT(STUFF((SELECT N', ' + d.Name FROM @procMatchedCategories c INNER JOIN dbo.Definition d ON d.Id = c.DefinitionId
                                  WHERE c.ProductItemId = pi.Id ORDER BY c.ScorePercent DESC
                                  FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, N''), 2000)
    FROM dbo.ProductItem pi
    INNER JOIN @procItemData i ON i.ProductItemId = pi.Id
    WHERE pi.ProjectId = @procProjectId;
    DELETE FROM dbo.ProductItem_Definition WHERE ProductItemId IN (SELECT ProductItemId FROM @procItemData);
    IF @procSaveMatchedCategories = 1
        INSERT INTO dbo.ProductItem_Definition (ProductItemId, DefinitionId, Score, IsBest, GalbeRelScore)
        SELECT DISTINCT c.ProductItemId, c.DefinitionId, ISNULL(c.ScorePercent, 0), ISNULL(c.IsBestScore, 0), c.GalbeRelScore
        FROM @procMatchedCategories c
        INNER JOIN dbo.ProductItem pi ON pi.Id = c.ProductItemId AND pi.ProjectId = @procProjectId;
END
GO

-- The same for one product, which it then returns.
CREATE PROCEDURE [dbo].[Match_UpdateBestDefinitionIdForItem]
    @procMatchedCategories dbo.MatchedCategoryList READONLY, @procProductItemId uniqueidentifier, @procBestDefinitionId uniqueidentifier = NULL,
    @procBestScore int = NULL, @procRuleHash varchar(50) = NULL, @procSaveMatchedCategories bit, @procGalbeRelBestScore decimal(24, 10) = NULL,
    @procProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @item dbo.BestDefinitionItemList;
    INSERT INTO @item (ProductItemId, BestDefinitionId, BestScore, GalbeRelScore) VALUES (@procProductItemId, @procBestDefinitionId, @procBestScore, @procGalbeRelBestScore);
    SET @procRuleHash = NULLIF(@procRuleHash, '');
    EXEC dbo.Match_UpdateBestDefinitionsBatch @procProjectId, @procRuleHash, @procSaveMatchedCategories, @item, @procMatchedCategories;
    SELECT ProductItemId, Data, KeyField, DataSetId, SourceName, ProjectId, ISNULL(BestScore, 0) AS BestScore, ISNULL(Definitions, N'') AS Definitions,
           DefinitionCount, BestDefinitionId, BestDefinition, Hyperlink, PictureLink, IsDefinitionActual AS IsActual, PrefferedDefinition,
           PrefferedDefinitionId, Notes, OriginalRow, ApproveStatus, ApproveStatusName, UserName, OutputDataHash, IsDefinitionMatch, ConnString,
           CreateDate, RuleHash, GalbeRelBestScore, ProductType
    FROM dbo.vwItemDefinition
    WHERE ProductItemId = @procProductItemId;
END
GO

-- The output tree of the format: each rule under its column (none when no column takes it), its
-- attribute and its input.
CREATE PROCEDURE [dbo].[PKG_OUTPUT_GET_COLUMNS_HIERARCHYFORFORMAT]
    @COLUMN_ID uniqueidentifier, @PROJECT_ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT FormatId AS formatId, ColumnName AS Name, PropertyName, PropertyId, RuleId AS id, InputName AS PairDescription, InputId AS Pair_Id,
           DefinitionName AS Definitions, Conversion, Type AS InputTypeId, MatchExample AS OutputId, Output
    FROM dbo.fn_GetOutputColumnRules(@PROJECT_ID, @COLUMN_ID);
END
GO

-- The same for the given output columns.
CREATE PROCEDURE [dbo].[PKG_REPOSITORY_GET_OUTPUTCOLUMNS_FORGROUPS]
    @COMPONENT_GROUP_ID_LIST dbo.COMPONENT_GROUP_ID_LIST READONLY, @PROJECT_ID uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT FormatId AS formatId, ColumnName AS Name, PropertyName, PropertyId, RuleId AS id, InputName AS PairDescription, InputId AS Pair_Id,
           DefinitionName AS Definitions, Conversion, Type AS InputTypeId, MatchExample AS OutputId, Output
    FROM dbo.fn_GetOutputColumnRules(@PROJECT_ID, NULL)
    WHERE ColumnId IN (SELECT FK_COMPONENT_GROUP_ID FROM @COMPONENT_GROUP_ID_LIST);
END
GO

-- The attributes whose rules the output column (@COMPONENT_GROUP_ID) of the format (@COLUMN_ID)
-- takes; without a column, those with rules that no column of the format takes.
CREATE PROCEDURE [dbo].[PKG_REPOSITORY_GET_OUTPUTCOLUMNS_PROPERTIES]
    @COLUMN_ID uniqueidentifier, @PROJECT_ID uniqueidentifier, @COMPONENT_GROUP_ID uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT ColumnId AS FK_OUTPUTCOLUMNS_ID, PropertyName AS COMPONENT_PROPERTY_NAME, PropertyId AS PROPERTY_ID, PropertyName AS PROPERTY_VALUE_TEXT
    FROM dbo.fn_GetOutputColumnRules(@PROJECT_ID, @COLUMN_ID)
    WHERE ColumnId = @COMPONENT_GROUP_ID OR (@COMPONENT_GROUP_ID IS NULL AND ColumnId IS NULL);
END
GO

-- The rules of those attributes, with their input, output and conversion.
CREATE PROCEDURE [dbo].[PKG_REPOSITORY_GET_OUTPUTCOLUMNS_VALUES]
    @COLUMN_ID uniqueidentifier, @PROJECT_ID uniqueidentifier, @COMPONENT_GROUP_ID uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SELECT PropertyName AS COMPONENT_PROPERTY_NAME, PropertyName AS PROPERTY_VALUE_TEXT, PropertyId AS PROPERTY_ID, RuleId AS FK_COMPONENT_RULE_ID,
           DefinitionName AS COMPONENT_RULE_DESCRIPTION, Conversion AS CONVERSION, Owner AS OWNER, Output AS REGEXP_OUTPUT, Type AS FRAMEWORK_TYPE_ID,
           InputId AS FK_FRAMEWORK_PROJECTS_COLUMN_ID, InputName AS NAME
    FROM dbo.fn_GetOutputColumnRules(@PROJECT_ID, @COLUMN_ID)
    WHERE ColumnId = @COMPONENT_GROUP_ID OR (@COMPONENT_GROUP_ID IS NULL AND ColumnId IS NULL);
END
GO

-- The column-rule links of the format's columns whose rule is of the given type.
CREATE PROCEDURE [dbo].[PKG_REPOSITORY_GET_OUTPUTCOLUMNS_RULES]
    @PROJECT_ID uniqueidentifier, @COLUMN_ID uniqueidentifier, @RULE_TYPE int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ColumnRuleId AS OUTPUTCOLUMNS_RULE_ID, ColumnId AS FK_OUTPUTCOLUMNS_ID, RuleId AS FK_COMPONENT_RULE_ID, Output AS REGEXP_OUTPUT, Conversion AS CONVERSION
    FROM dbo.fn_GetOutputColumnRules(@PROJECT_ID, @COLUMN_ID)
    WHERE ColumnId IS NOT NULL AND Type = @RULE_TYPE;
END
GO

-- Sets the output form and conversion of the rule's input in the output column
-- (@COMPONENT_GROUP_ID) of the format (@COLUMN_ID), for every definition whose rule it is.
CREATE PROCEDURE [dbo].[PKG_REPOSITORY_P_UPDATE_OUTPUTCOLUMNS_RULE]
    @PROJECT_ID uniqueidentifier, @COLUMN_ID uniqueidentifier, @COMPONENT_GROUP_ID uniqueidentifier, @RULE_ID uniqueidentifier,
    @OUTPUT nvarchar(250), @CONVERSION nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE ocr
    SET Output = @OUTPUT, Conversion = @CONVERSION, ChangedBy = dbo.fn_CurrentUserId()
    FROM dbo.OutputColumn_Rule ocr
    INNER JOIN dbo.OutputColumn oc ON oc.Id = ocr.ColumnId
    INNER JOIN dbo.[Rule] r ON r.Id = ocr.RuleId
    INNER JOIN dbo.[Rule] s ON s.Id = @RULE_ID AND s.InputId = r.InputId AND s.PropertyId = r.PropertyId AND s.Type = r.Type
    WHERE oc.Id = @COMPONENT_GROUP_ID AND oc.FormatId = @COLUMN_ID AND oc.ProjectId = @PROJECT_ID;
END
GO

-- Scores the definitions whose rule inputs the product's text matched: the weights of their
-- matched attributes (each once), in percent of the definition's total weight; a definition that
-- an exclusion attribute matched is left out. The caller passes the preferred definition as
-- @ProductItemVersionId, the current best as @MasterSource (both win a tie) and the output format
-- as @InputPartitionTypeId (only its definitions count, when it lists any). @IsBestDefinition
-- stores the result on the product; @LoadMatches returns the best definition's matches.
CREATE PROCEDURE [dbo].[pr_get_best_product_definition]
    @InputMatches dbo.InputMatchList READONLY, @ProjectId uniqueidentifier, @InputPartitionTypeId uniqueidentifier = NULL,
    @ProductItemId uniqueidentifier, @MasterSource uniqueidentifier = NULL, @IsBestDefinition bit, @ProductItemVersionId uniqueidentifier = NULL,
    @LoadMatches bit, @BestDefinitionId uniqueidentifier OUTPUT, @BestDefinitionName nvarchar(400) OUTPUT, @Score int OUTPUT,
    @DefinitionCount int OUTPUT, @Definitions nvarchar(512) OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT m.StartPos, m.Length, m.Regexp, r.Id AS RuleId, r.DefinitionId, r.PropertyId, pd.Weight, ISNULL(pd.IsExclude, 0) AS IsExclude
    INTO #Matches
    FROM @InputMatches m
    INNER JOIN dbo.[Rule] r ON r.InputId = m.InputId AND r.ProjectId = @ProjectId AND ISNULL(r.IsDisabled, 0) = 0
    INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId AND d.IsDeleted = 0 AND ISNULL(d.IsDisabled, 0) = 0
    INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = r.DefinitionId AND pd.PropertyId = r.PropertyId
    WHERE @InputPartitionTypeId IS NULL
       OR NOT EXISTS (SELECT 1 FROM dbo.Format_Definition WHERE FormatId = @InputPartitionTypeId)
       OR EXISTS (SELECT 1 FROM dbo.Format_Definition fd WHERE fd.FormatId = @InputPartitionTypeId AND fd.DefinitionId = r.DefinitionId);

    SELECT s.DefinitionId, d.Name, s.Weight,
           CASE WHEN ISNULL(d.TotalWeight, 0) = 0 THEN 0 WHEN s.Weight * 100 / d.TotalWeight > 100 THEN 100 ELSE s.Weight * 100 / d.TotalWeight END AS Score
    INTO #Scores
    FROM (SELECT DefinitionId, SUM(Weight) AS Weight FROM (SELECT DISTINCT DefinitionId, PropertyId, Weight FROM #Matches) a GROUP BY DefinitionId) s
    INNER JOIN dbo.Definition d ON d.Id = s.DefinitionId
    WHERE NOT EXISTS (SELECT 1 FROM #Matches x WHERE x.DefinitionId = s.DefinitionId AND x.IsExclude = 1);

    SELECT TOP 1 @BestDefinitionId = DefinitionId, @BestDefinitionName = Name, @Score = Score
    FROM #Scores
    ORDER BY Weight DESC, Score DESC, CASE DefinitionId WHEN @ProductItemVersionId THEN 0 WHEN @MasterSource THEN 1 ELSE 2 END;
    SET @DefinitionCount = (SELECT COUNT(*) FROM #Scores);
    SET @Definitions = LEFT(STUFF((SELECT N', ' + ISNULL(Name, N'') FROM #Scores ORDER BY Weight DESC
                                   FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, N''), 512);

    IF @IsBestDefinition = 1 AND EXISTS (SELECT 1 FROM dbo.ProductItem WHERE Id = @ProductItemId)
    BEGIN
        UPDATE dbo.ProductItem
        SET BestDefinitionId = @BestDefinitionId, BestScore = @Score, DefinitionCount = @DefinitionCount, Definitions = @Definitions, IsDefinitionActual = 1
        WHERE Id = @ProductItemId;
        DELETE FROM dbo.ProductItem_Definition WHERE ProductItemId = @ProductItemId;
        INSERT INTO dbo.ProductItem_Definition (ProductItemId, DefinitionId, Score, IsBest)
        SELECT @ProductItemId, DefinitionId, Score, CASE WHEN DefinitionId = @BestDefinitionId THEN 1 ELSE 0 END FROM #Scores;
    END

    IF @LoadMatches = 1
        SELECT m.StartPos, m.Length, ISNULL(m.Regexp, N'') AS Regexp, p.Name AS TaxonomyPath, o.Output AS Code, d.Id AS TagId,
               ISNULL(d.Name, N'') AS TagName, r.Type AS MatchType, pd.IsRequired AS UseForStandardization,
               CAST(ISNULL(pd.IsExclude, 0) AS bit) AS SuggestPriceChange, pd.Weight AS [Group], ISNULL(d.TotalWeight, 0) AS [Order],
               r.InputId AS TaxonomyId, pd.Score AS Confidence, pd.Treshold AS ApplyResult, CAST(ISNULL(pd.IsPrimary, 0) AS bit) AS IsCoding,
               CAST(ISNULL(pd.IsIgnoreEmptyValue, 0) AS bit) AS InputCoding, ISNULL(d.PrimaryAttributesCount, 0) AS CodeSize, r.PropertyId
        FROM #Matches m
        INNER JOIN dbo.[Rule] r ON r.Id = m.RuleId
        INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
        INNER JOIN dbo.Property p ON p.Id = r.PropertyId
        INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = r.DefinitionId AND pd.PropertyId = r.PropertyId
        OUTER APPLY (SELECT TOP 1 ocr.Output FROM dbo.OutputColumn_Rule ocr INNER JOIN dbo.OutputColumn oc ON oc.Id = ocr.ColumnId
                     WHERE ocr.RuleId = r.Id AND (@InputPartitionTypeId IS NULL OR oc.FormatId = @InputPartitionTypeId)) o
        WHERE m.DefinitionId = @BestDefinitionId
        ORDER BY m.StartPos;
END
GO

-- The deepest level of the project's definition tree (1 when there are only roots, 0 when none).
CREATE PROCEDURE [dbo].[sdr_GetDefinitionMaxNestingLevel]
    @ProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @level int = (SELECT MAX([Level]) + 1 FROM dbo.fn_GetChildHierarchyForDefinition(@ProjectId, NULL));
    RETURN ISNULL(@level, 0);
END
GO

CREATE PROCEDURE [dbo].[sdr_UpdatePropertiesForStandardization]
    @DefinitionId uniqueidentifier, @PropertyId uniqueidentifier, @Score decimal(24, 10) = NULL, @Treshold decimal(24, 10) = NULL,
    @IsPrimary bit, @IsIgnoreEmptyValue bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Property_Definition
    SET Score = @Score, Treshold = @Treshold, IsPrimary = @IsPrimary, IsIgnoreEmptyValue = @IsIgnoreEmptyValue, ChangedBy = dbo.fn_CurrentUserId()
    WHERE DefinitionId = @DefinitionId AND PropertyId = @PropertyId;
    UPDATE dbo.Definition
    SET PrimaryAttributesCount = (SELECT COUNT(*) FROM dbo.Property_Definition WHERE DefinitionId = @DefinitionId AND IsPrimary = 1)
    WHERE Id = @DefinitionId;
END
GO

-- Keeps the master data types (new, master, duplicate) of the products.
CREATE PROCEDURE [dbo].[sp_cleandata2]
    @productItems dbo.ProductItemsSTtype READONLY
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE pi SET Type = p.TypeId
    FROM dbo.ProductItem pi
    INNER JOIN @productItems p ON p.Id = pi.Id;
END
GO

-- Every definition of the project with its path ("/" between the names) and its counts.
CREATE PROCEDURE [dbo].[sp_GetCategoryHierarchy]
    @ProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.Id AS CategoryId, d.ParentId AS CategoryParentId, ISNULL(d.Name, N'') AS Name, d.IsDisabled,
           dbo.fn_GetDefinitionPath(d.Id, @ProjectId) AS CategoryPath, ISNULL(d.RequiredCount, 0) AS RequiredCount,
           ISNULL(d.AttributeCount, 0) AS AttributeCount, ISNULL(d.TotalWeight, 0) AS TotalWeight,
           ISNULL(d.PrimaryAttributesCount, 0) AS PrimaryAttributesCount
    FROM dbo.Definition d
    WHERE d.ProjectId = @ProjectId AND d.IsDeleted = 0;
END
GO

-- Stores the best definitions and scores of the products, as categorized under @HashRuleSet.
-- @SourceId only tells that all the products come from one source; they are found by id.
CREATE PROCEDURE [dbo].[sp_UpdateCategoryScoreForItems]
    @ProjectId uniqueidentifier, @HashRuleSet varchar(50) = NULL, @ProductsDefinitions dbo.ProductDefinitionsList READONLY, @SourceId uniqueidentifier = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE pi
    SET BestDefinitionId = p.BestDefinitionId, BestScore = p.BestScore, DefinitionCount = p.DefinitionsCount, Definitions = p.Definitions,
        GalbeRelBestScore = p.GalbeRelBestScore, RuleHash = @HashRuleSet, IsDefinitionActual = 1
    FROM dbo.ProductItem pi
    INNER JOIN @ProductsDefinitions p ON p.ProductItemID = pi.Id
    WHERE pi.ProjectId = @ProjectId;
END
GO

-- Keeps the output checksums of the approved products and makes the output that the approval
-- left in the temp tables their output.
CREATE PROCEDURE [dbo].[tempUpdateProductItemCheckSumNEW]
    @productItems dbo.tempProductItemTableType READONLY
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE pi SET OutputDataHash = p.CheckSum
    FROM dbo.ProductItem pi
    INNER JOIN @productItems p ON p.ProductItemId = pi.Id;
    DELETE FROM dbo.Output_Data WHERE ProductItemId IN (SELECT t.ProductItemId FROM dbo.tempProductItemsStatistics t INNER JOIN @productItems p ON p.ProductItemId = t.ProductItemId);
    INSERT INTO dbo.Output_Data (Id, Data, ProductItemId, [Key], UserName, CreateDate)
    SELECT t.Id, ISNULL(t.Data, N''), t.ProductItemId, ISNULL(t.ItemName, N''), ISNULL(t.UserName, N''), GETUTCDATE()
    FROM dbo.tempProductItemsStatistics t
    WHERE t.ProductItemId IN (SELECT ProductItemId FROM @productItems) AND EXISTS (SELECT 1 FROM dbo.ProductItem pi WHERE pi.Id = t.ProductItemId);
    INSERT INTO dbo.Output_DataColumn (Id, OutputDataId, ColumnName, ColumnValue)
    SELECT c.Id, c.ProductAttributeValueId, c.AttributeName, c.AttributeValue
    FROM dbo.tempOutputAttributeValuesStatistics c
    INNER JOIN dbo.Output_Data o ON o.Id = c.ProductAttributeValueId
    WHERE o.ProductItemId IN (SELECT ProductItemId FROM @productItems);
    DELETE c FROM dbo.tempOutputAttributeValuesStatistics c
    INNER JOIN dbo.tempProductItemsStatistics t ON t.Id = c.ProductAttributeValueId
    WHERE t.ProductItemId IN (SELECT ProductItemId FROM @productItems);
    DELETE FROM dbo.tempProductItemsStatistics WHERE ProductItemId IN (SELECT ProductItemId FROM @productItems);
END
GO

-- Puts the data sets of the project into its folder.
CREATE PROCEDURE [dbo].[UpdateDataSetsFolderLinks]
    @projectId uniqueidentifier, @folderId uniqueidentifier, @datasetIds dbo.DataSetIdsList READONLY
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.DataSet_Folder (FolderId, DataSetId)
    SELECT DISTINCT f.Id, ds.Id
    FROM dbo.Folder f
    INNER JOIN dbo.DataSet ds ON ds.ProjectId = f.ProjectId
    WHERE f.Id = @folderId AND f.ProjectId = @projectId AND ds.Id IN (SELECT DataSetId FROM @datasetIds)
      AND NOT EXISTS (SELECT 1 FROM dbo.DataSet_Folder l WHERE l.FolderId = f.Id AND l.DataSetId = ds.Id);
END
GO

CREATE PROCEDURE [dbo].[usp_ChangeDefinitionDisabledState]
    @Project_Id uniqueidentifier, @Definition_Id uniqueidentifier, @State bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Definition SET IsDisabled = @State, ChangedBy = dbo.fn_CurrentUserId() WHERE Id = @Definition_Id AND ProjectId = @Project_Id;
END
GO
