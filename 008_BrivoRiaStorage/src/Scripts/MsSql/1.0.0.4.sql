-- Stored procedures that DMDataContext maps.

-- Adds a definition below its parent; it inherits the parent's attributes.
CREATE PROCEDURE [dbo].[sp_AddNewDefinition]
    @name nvarchar(400), @description nvarchar(max), @parentId uniqueidentifier, @isConflict bit, @projectId uniqueidentifier,
    @createSpecialAttribute bit, @attributeCount int, @requiredCount int, @totalWeight int, @id uniqueidentifier OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    SET @id = NEWID();
    INSERT INTO dbo.Definition (Id, ParentId, Description, Name, ProjectId, CreatedBy, IsDeleted, TotalWeight, AttributeCount, RequiredCount, IsLocked, IsDisabled, PrimaryAttributesCount)
    VALUES (@id, @parentId, @description, @name, @projectId, @userId, 0, @totalWeight, @attributeCount, @requiredCount, 0, 0, 0);
    INSERT INTO dbo.Property_Definition (Id, DefinitionId, PropertyId, Weight, IsRequired, IsVirtual, IsInherited, IsLocked, IsExclude, [Order], CreatedBy,
                                         DefaultValue, MinValue, MaxValue, IsDisabled, SearchOrderInfo, Score, Treshold, IsPrimary, IsIgnoreEmptyValue, IsSpecial)
    SELECT NEWID(), @id, pd.PropertyId, pd.Weight, pd.IsRequired, pd.IsVirtual, 1, 0, pd.IsExclude, pd.[Order], @userId,
           pd.DefaultValue, pd.MinValue, pd.MaxValue, pd.IsDisabled, pd.SearchOrderInfo, pd.Score, pd.Treshold, pd.IsPrimary, pd.IsIgnoreEmptyValue, pd.IsSpecial
    FROM dbo.Property_Definition pd
    WHERE pd.DefinitionId = @parentId AND (@createSpecialAttribute = 1 OR pd.IsSpecial = 0);
END
GO

CREATE PROCEDURE [dbo].[sp_AddNewUser]
    @login nvarchar(250), @password nvarchar(50), @role int, @firstName nvarchar(255), @lastName nvarchar(255),
    @description nvarchar(2000), @mobilePhone nvarchar(50), @workPhone nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier = NEWID();
    INSERT INTO dbo.[User] (Id, Login, Password, Role, IsDeleted) VALUES (@id, @login, @password, @role, 0);
    INSERT INTO dbo.UserProfile (UserId, FirstName, LastName, Description, MobilePhone, WorkPhone)
    VALUES (@id, @firstName, @lastName, @description, @mobilePhone, @workPhone);
    SELECT @id AS UserId;
END
GO

-- Adds a project of the current user, with the default format "General".
CREATE PROCEDURE [dbo].[sp_AddProject]
    @name nvarchar(256), @description nvarchar(256)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier = NEWID(), @userId uniqueidentifier = dbo.fn_CurrentUserId();
    INSERT INTO dbo.Project (Id, Name, Description, CreatedBy, IsDeleted, BuildVocabulary) VALUES (@id, @name, @description, @userId, 0, 0);
    INSERT INTO dbo.Project_User (ProjectId, UserId) VALUES (@id, @userId);
    INSERT INTO dbo.Format (Id, Name, Description, ProjectId, IsDefault, IsDeleted) VALUES (NEWID(), N'General', NULL, @id, 1, 0);
    SELECT @id AS ProjectId;
END
GO

CREATE PROCEDURE [dbo].[sp_AddProjectUser]
    @projectId uniqueidentifier, @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.Project_User WHERE ProjectId = @projectId AND UserId = @userId)
        INSERT INTO dbo.Project_User (ProjectId, UserId) VALUES (@projectId, @userId);
END
GO

CREATE PROCEDURE [dbo].[sp_AddPropertyDefinitionRelations]
    @generalPropertyId uniqueidentifier, @dependentPropertyId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.PropertyDefinitionRelations WHERE GeneralPropertyId = @generalPropertyId AND DependentPropertyId = @dependentPropertyId)
        INSERT INTO dbo.PropertyDefinitionRelations (GeneralPropertyId, DependentPropertyId) VALUES (@generalPropertyId, @dependentPropertyId);
END
GO

CREATE PROCEDURE [dbo].[sp_ApproveStatistic]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT SUM(CASE WHEN Status = 0 THEN 1 ELSE 0 END) AS NewRecordCount,
           SUM(CASE WHEN Status = 1 THEN 1 ELSE 0 END) AS ModifiedRecordCount,
           SUM(CASE WHEN Status = 2 THEN 1 ELSE 0 END) AS ApprovedRecordCount
    FROM dbo.ProductItem
    WHERE ProjectId = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_ClearOutputColumnRules]
    @columnId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.OutputColumn_Rule WHERE ColumnId = @columnId;
END
GO

-- Gives the attribute of one definition to another, with its rules.
CREATE PROCEDURE [dbo].[sp_CopyPropertyToDefinition]
    @propertyId uniqueidentifier, @definitionIdTo uniqueidentifier, @definitionIdFrom uniqueidentifier, @categoryId uniqueidentifier, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    IF NOT EXISTS (SELECT 1 FROM dbo.Property_Definition WHERE DefinitionId = @definitionIdTo AND PropertyId = @propertyId)
        INSERT INTO dbo.Property_Definition (Id, DefinitionId, PropertyId, Weight, IsRequired, IsVirtual, IsInherited, IsLocked, IsExclude, [Order], CreatedBy,
                                             DefaultValue, MinValue, MaxValue, IsDisabled, SearchOrderInfo, Score, Treshold, IsPrimary, IsIgnoreEmptyValue, IsSpecial)
        SELECT NEWID(), @definitionIdTo, pd.PropertyId, pd.Weight, pd.IsRequired, pd.IsVirtual, 0, 0, pd.IsExclude, pd.[Order], @userId,
               pd.DefaultValue, pd.MinValue, pd.MaxValue, pd.IsDisabled, pd.SearchOrderInfo, pd.Score, pd.Treshold, pd.IsPrimary, pd.IsIgnoreEmptyValue, pd.IsSpecial
        FROM dbo.Property_Definition pd
        WHERE pd.DefinitionId = @definitionIdFrom AND pd.PropertyId = @propertyId;
    INSERT INTO dbo.[Rule] (Id, DefinitionId, Type, PropertyId, InputId, CreatedBy, ProjectId, IsDisabled, BaseRuleId)
    SELECT NEWID(), @definitionIdTo, r.Type, r.PropertyId, r.InputId, @userId, @projectId, r.IsDisabled, r.Id
    FROM dbo.[Rule] r
    WHERE r.DefinitionId = @definitionIdFrom AND r.PropertyId = @propertyId
      AND NOT EXISTS (SELECT 1 FROM dbo.[Rule] t WHERE t.DefinitionId = @definitionIdTo AND t.PropertyId = r.PropertyId AND t.InputId = r.InputId AND t.Type = r.Type);
END
GO

CREATE PROCEDURE [dbo].[sp_CopyRegexp]
    @regexpId uniqueidentifier, @name nvarchar(250), @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.Regexp (Id, Expression, MatchExample, CategoryName, ShowInUi, UseForMatch, Name, Description, CreatedBy, ProjectId)
    SELECT NEWID(), Expression, MatchExample, CategoryName, ShowInUi, UseForMatch, @name, Description, dbo.fn_CurrentUserId(), @projectId
    FROM dbo.Regexp
    WHERE Id = @regexpId;
END
GO

CREATE PROCEDURE [dbo].[sp_CreateRule]
    @propertyDefinitionId uniqueidentifier, @propertyId uniqueidentifier, @inputId uniqueidentifier, @type int
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.[Rule] WHERE InputId = @inputId AND DefinitionId = @propertyDefinitionId AND PropertyId = @propertyId AND Type = @type)
        INSERT INTO dbo.[Rule] (Id, DefinitionId, Type, PropertyId, InputId, CreatedBy, ProjectId, IsDisabled)
        SELECT NEWID(), d.Id, @type, @propertyId, @inputId, dbo.fn_CurrentUserId(), d.ProjectId, 0
        FROM dbo.Definition d
        WHERE d.Id = @propertyDefinitionId;
END
GO

-- Deletes the given definitions (a temporary table #Deleted holds their ids) and what refers to them.
CREATE PROCEDURE [dbo].[sp_DeleteDefinitions]
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem SET BestDefinitionId = NULL WHERE BestDefinitionId IN (SELECT Id FROM #Deleted);
    UPDATE dbo.ProductItem SET PrefferedDefinitionId = NULL WHERE PrefferedDefinitionId IN (SELECT Id FROM #Deleted);
    UPDATE dbo.ProductItem SET PrevDefinitionId = NULL WHERE PrevDefinitionId IN (SELECT Id FROM #Deleted);
    DELETE FROM dbo.ProductItem_Definition WHERE DefinitionId IN (SELECT Id FROM #Deleted);
    UPDATE dbo.Definition SET ParentId = NULL WHERE ParentId IN (SELECT Id FROM #Deleted);
    DELETE FROM dbo.Definition WHERE Id IN (SELECT Id FROM #Deleted);
END
GO

CREATE PROCEDURE [dbo].[sp_DeleteAllDefinitions]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Deleted (Id uniqueidentifier PRIMARY KEY);
    INSERT INTO #Deleted (Id) SELECT Id FROM dbo.Definition WHERE ProjectId = @projectId;
    EXEC dbo.sp_DeleteDefinitions;
END
GO

-- Deletes the definition with every definition below it.
CREATE PROCEDURE [dbo].[sp_DeleteDefinition]
    @definitionId uniqueidentifier, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Deleted (Id uniqueidentifier PRIMARY KEY);
    WITH tree (Id) AS
    (
        SELECT Id FROM dbo.Definition WHERE Id = @definitionId AND ProjectId = @projectId
        UNION ALL
        SELECT d.Id FROM dbo.Definition d INNER JOIN tree t ON d.ParentId = t.Id
    )
    INSERT INTO #Deleted (Id) SELECT DISTINCT Id FROM tree;
    EXEC dbo.sp_DeleteDefinitions;
END
GO

-- Archives the project; sp_RestoreProject brings it back.
CREATE PROCEDURE [dbo].[sp_DeleteProject]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Project SET IsDeleted = 1, UpdatedBy = dbo.fn_CurrentUserId() WHERE Id = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_RestoreProject]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Project SET IsDeleted = 0, UpdatedBy = dbo.fn_CurrentUserId() WHERE Id = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_DeleteProjectUser]
    @projectId uniqueidentifier, @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.Project_User WHERE ProjectId = @projectId AND UserId = @userId;
END
GO

-- Takes the attribute out of the definition, with its rules there.
CREATE PROCEDURE [dbo].[sp_DeleteProperty]
    @propertyId uniqueidentifier, @definitionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[Rule] WHERE PropertyId = @propertyId AND DefinitionId = @definitionId;
    DELETE FROM dbo.Property_Definition WHERE PropertyId = @propertyId AND DefinitionId = @definitionId;
END
GO

CREATE PROCEDURE [dbo].[sp_DeleteSpecialRules]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE r
    FROM dbo.[Rule] r
    INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = r.DefinitionId AND pd.PropertyId = r.PropertyId
    WHERE r.ProjectId = @projectId AND pd.IsSpecial = 1;
END
GO

CREATE PROCEDURE [dbo].[sp_DeleteUser]
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.[User] SET IsDeleted = 1 WHERE Id = @userId;
    DELETE FROM dbo.Project_User WHERE UserId = @userId;
END
GO

-- The projects the current user may open: every active one for an administrator, else those
-- given to the user.
CREATE PROCEDURE [dbo].[sp_GetAvailableProjects]
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    SELECT p.Id, p.Name, p.Description, p.CreatedBy, p.UpdatedBy, p.IsDeleted, p.BuildVocabulary
    FROM dbo.Project p
    WHERE p.IsDeleted = 0
      AND (EXISTS (SELECT 1 FROM dbo.[User] u WHERE u.Id = @userId AND u.Role = 0)
           OR EXISTS (SELECT 1 FROM dbo.Project_User pu WHERE pu.ProjectId = p.Id AND pu.UserId = @userId))
    ORDER BY p.Name;
END
GO

-- The pattern with every pattern below it.
CREATE PROCEDURE [dbo].[sp_GetRegexpTreeForParentRegexp]
    @regexpId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    WITH tree (Id, ParentId, Root, IndexX, IndexY, Options, RelationId, [Level]) AS
    (
        SELECT r.Id, CAST(NULL AS uniqueidentifier), r.Id, CAST(NULL AS int), CAST(NULL AS int), CAST(NULL AS nvarchar(max)), CAST(NULL AS uniqueidentifier), 0
        FROM dbo.Regexp r
        WHERE r.Id = @regexpId
        UNION ALL
        SELECT rr.ChildId, rr.ParentId, t.Root, rr.IndexX, rr.IndexY, rr.Options, rr.Id, t.[Level] + 1
        FROM dbo.Regexp_Relation rr
        INNER JOIN tree t ON t.Id = rr.ParentId
    )
    SELECT t.Id, t.ParentId, t.Root, t.IndexX, t.IndexY, t.Options, t.RelationId, t.[Level], r.Name, r.Expression, r.MatchExample,
           r.CategoryName, r.Description, r.UseForMatch, r.ShowInUi
    FROM tree t
    INNER JOIN dbo.Regexp r ON r.Id = t.Id
    ORDER BY t.[Level];
END
GO

-- Makes the pattern a system one, seen from every project.
CREATE PROCEDURE [dbo].[sp_MakeSystemRegexp]
    @regexpId uniqueidentifier, @name nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Regexp SET ProjectId = NULL, Name = ISNULL(@name, Name), ChangedBy = dbo.fn_CurrentUserId() WHERE Id = @regexpId;
END
GO

CREATE PROCEDURE [dbo].[sp_MatchingStatistic]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) AS TotalRows,
           SUM(CASE WHEN BestDefinitionId IS NOT NULL AND BestScore >= dbo.fn_GoodScore() THEN 1 ELSE 0 END) AS MatchedRows,
           SUM(CASE WHEN BestDefinitionId IS NOT NULL AND ISNULL(BestScore, 0) < dbo.fn_GoodScore() THEN 1 ELSE 0 END) AS BadMatchedRows,
           SUM(CASE WHEN BestDefinitionId IS NULL THEN 1 ELSE 0 END) AS NonMatchedRows
    FROM dbo.ProductItem
    WHERE ProjectId = @projectId;
END
GO

-- Gives every definition of the subtree (the whole project when no definition is given) the
-- attributes of its parent that it lacks, as inherited ones, and counts them again.
CREATE PROCEDURE [dbo].[sp_NormalizeHierarhy]
    @projectId uniqueidentifier, @definitionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    DECLARE @level int = 1, @maxLevel int;
    CREATE TABLE #Tree (Id uniqueidentifier PRIMARY KEY, ParentId uniqueidentifier NULL, [Level] int NOT NULL);
    INSERT INTO #Tree (Id, ParentId, [Level])
    SELECT DefinitionId, ParentId, MIN([Level]) FROM dbo.fn_GetChildHierarchyForDefinition(@projectId, @definitionId) GROUP BY DefinitionId, ParentId;
    SELECT @maxLevel = MAX([Level]) FROM #Tree;
    WHILE @level <= @maxLevel
    BEGIN
        INSERT INTO dbo.Property_Definition (Id, DefinitionId, PropertyId, Weight, IsRequired, IsVirtual, IsInherited, IsLocked, IsExclude, [Order], CreatedBy,
                                             DefaultValue, MinValue, MaxValue, IsDisabled, SearchOrderInfo, Score, Treshold, IsPrimary, IsIgnoreEmptyValue, IsSpecial)
        SELECT NEWID(), t.Id, pd.PropertyId, pd.Weight, pd.IsRequired, pd.IsVirtual, 1, 0, pd.IsExclude, pd.[Order], @userId,
               pd.DefaultValue, pd.MinValue, pd.MaxValue, pd.IsDisabled, pd.SearchOrderInfo, pd.Score, pd.Treshold, pd.IsPrimary, pd.IsIgnoreEmptyValue, pd.IsSpecial
        FROM #Tree t
        INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = t.ParentId
        WHERE t.[Level] = @level
          AND NOT EXISTS (SELECT 1 FROM dbo.Property_Definition c WHERE c.DefinitionId = t.Id AND c.PropertyId = pd.PropertyId);
        SET @level = @level + 1;
    END
    EXEC dbo.sp_UpdateDefinitionCalculationFields @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_NormalizeInheritance]
    @projectId uniqueidentifier, @definitionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    EXEC dbo.sp_NormalizeHierarhy @projectId, @definitionId;
END
GO

CREATE PROCEDURE [dbo].[sp_ProjectStatistic]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM dbo.DataSet WHERE ProjectId = @projectId) AS DataSetCount,
           (SELECT COUNT(*) FROM dbo.ProductItem WHERE ProjectId = @projectId) AS TotalRawDataCount,
           (SELECT COUNT(*) FROM dbo.ProductItem pi INNER JOIN dbo.DataSet_Selection s ON s.DataSetId = pi.DataSetId AND s.ProjectId = pi.ProjectId
            WHERE pi.ProjectId = @projectId) AS SelectedRawDataCount,
           (SELECT COUNT(*) FROM dbo.Definition WHERE ProjectId = @projectId AND IsDeleted = 0) AS DefinitionCount,
           (SELECT COUNT(*) FROM dbo.Property WHERE ProjectId = @projectId) AS AttributeCount,
           (SELECT COUNT(*) FROM dbo.Regexp WHERE ProjectId IS NULL OR ProjectId = @projectId) AS TotalPatternCount,
           (SELECT COUNT(*) FROM dbo.Regexp WHERE ProjectId = @projectId) AS ProjectPatternCount,
           (SELECT COUNT(*) FROM dbo.Regexp WHERE ProjectId IS NULL) AS SystemPatternCount,
           (SELECT COUNT(*) FROM dbo.Vocabulary_Word WHERE ProjectId = @projectId) AS VocabularyWordCount,
           (SELECT COUNT(*) FROM dbo.Vocabulary_WordVariation v INNER JOIN dbo.Vocabulary_Word w ON w.Id = v.VocabularyWordId
            WHERE w.ProjectId = @projectId) AS WordVariationCount,
           (SELECT COUNT(*) FROM dbo.Vocabulary_Exclude WHERE ProjectId = @projectId) AS ExcludeWordCount,
           (SELECT COUNT(*) FROM dbo.[Rule] WHERE ProjectId = @projectId) AS RulesCount,
           (SELECT COUNT(*) FROM dbo.OutputColumn WHERE ProjectId = @projectId) AS OutputColumnCount;
END
GO

CREATE PROCEDURE [dbo].[sp_ReleasePropertyDefinitionLocks]
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Property_Definition SET IsLocked = 0 WHERE IsLocked = 1;
    UPDATE dbo.Definition SET IsLocked = 0 WHERE IsLocked = 1;
END
GO

CREATE PROCEDURE [dbo].[sp_RemoveDependentRelation]
    @generalPropertyId uniqueidentifier, @dependentPropertyId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.PropertyDefinitionRelations WHERE GeneralPropertyId = @generalPropertyId AND DependentPropertyId = @dependentPropertyId;
END
GO

-- Removes the output columns of the format that no rule and no description uses.
CREATE PROCEDURE [dbo].[sp_RemoveEmptyColumns]
    @formatId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE oc
    FROM dbo.OutputColumn oc
    WHERE oc.FormatId = @formatId
      AND NOT EXISTS (SELECT 1 FROM dbo.OutputColumn_Rule r WHERE r.ColumnId = oc.Id)
      AND NOT EXISTS (SELECT 1 FROM dbo.OutputColumn_Description d WHERE d.OutputColumnId = oc.Id);
END
GO

-- Deletes the project and everything it holds.
CREATE PROCEDURE [dbo].[sp_RemoveProject]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.ProductItem_Definition WHERE ProductItemId IN (SELECT Id FROM dbo.ProductItem WHERE ProjectId = @projectId);
    DELETE FROM dbo.ProductItem WHERE ProjectId = @projectId;
    DELETE FROM dbo.ProductItem_ImportField WHERE ProjectId = @projectId;
    DELETE FROM dbo.DataSet_Selection WHERE ProjectId = @projectId;
    DELETE FROM dbo.ProjectWord WHERE ProjectDictionaryDataSetId IN
        (SELECT pdd.ProjectDictionaryDataSetId FROM dbo.ProjectDictionary_DataSet pdd
         INNER JOIN dbo.ProjectDictionary pd ON pd.ProjectDictionaryId = pdd.ProjectDictionaryId WHERE pd.ProjectId = @projectId);
    DELETE FROM dbo.ProjectDictionary_DataSet WHERE ProjectDictionaryId IN (SELECT ProjectDictionaryId FROM dbo.ProjectDictionary WHERE ProjectId = @projectId);
    DELETE FROM dbo.ProjectDictionary WHERE ProjectId = @projectId;
    DELETE FROM dbo.DataSet WHERE ProjectId = @projectId;
    DELETE FROM dbo.Folder WHERE ProjectId = @projectId;
    DELETE FROM dbo.Output_Standard WHERE ProjectId = @projectId;
    DELETE FROM dbo.OutputColumn_Description WHERE OutputColumnId IN (SELECT Id FROM dbo.OutputColumn WHERE ProjectId = @projectId);
    DELETE FROM dbo.OutputColumn WHERE ProjectId = @projectId;
    DELETE FROM dbo.Format_Definition WHERE ProjectId = @projectId;
    DELETE FROM dbo.Format WHERE ProjectId = @projectId;
    DELETE FROM dbo.[Rule] WHERE ProjectId = @projectId;
    CREATE TABLE #Deleted (Id uniqueidentifier PRIMARY KEY);
    INSERT INTO #Deleted (Id) SELECT Id FROM dbo.Definition WHERE ProjectId = @projectId;
    EXEC dbo.sp_DeleteDefinitions;
    DELETE FROM dbo.PropertyDefinitionRelations WHERE GeneralPropertyId IN (SELECT Id FROM dbo.Property WHERE ProjectId = @projectId)
        OR DependentPropertyId IN (SELECT Id FROM dbo.Property WHERE ProjectId = @projectId);
    DELETE FROM dbo.Property WHERE ProjectId = @projectId;
    DELETE FROM dbo.Vocabulary_Word WHERE ProjectId = @projectId;
    DELETE FROM dbo.Vocabulary_Exclude WHERE ProjectId = @projectId;
    DELETE FROM dbo.ProductItem_Word WHERE ProjectId = @projectId;
    DELETE FROM dbo.Regexp_Relation WHERE ParentId IN (SELECT Id FROM dbo.Regexp WHERE ProjectId = @projectId)
        OR ChildId IN (SELECT Id FROM dbo.Regexp WHERE ProjectId = @projectId);
    UPDATE dbo.UnitMeasure SET RegexpDesignationId = NULL WHERE RegexpDesignationId IN (SELECT Id FROM dbo.Regexp WHERE ProjectId = @projectId);
    DELETE FROM dbo.Regexp WHERE ProjectId = @projectId;
    DELETE FROM dbo.WordDictionary WHERE DictionaryId IN (SELECT DictionaryId FROM dbo.Dictionary WHERE ProjectID = @projectId);
    DELETE FROM dbo.Dictionary WHERE ProjectID = @projectId;
    DELETE FROM dbo.MasterData WHERE ProjectId = @projectId;
    DELETE FROM dbo.ProjectState WHERE ProjectID = @projectId;
    DELETE FROM dbo.Project WHERE Id = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_RemoveRule]
    @propertyDefinitionId uniqueidentifier, @propertyId uniqueidentifier, @inputId uniqueidentifier, @type int, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.[Rule]
    WHERE InputId = @inputId AND DefinitionId = @propertyDefinitionId AND PropertyId = @propertyId AND ProjectId = @projectId
      AND (@type IS NULL OR Type = @type);
END
GO

CREATE PROCEDURE [dbo].[sp_ResetVocabularyWordParts]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.Vocabulary_WordPart WHERE VocabularyWordId IN (SELECT Id FROM dbo.Vocabulary_Word WHERE ProjectId = @projectId);
END
GO

-- Keeps the output format, column separator and text qualifier of an output column.
CREATE PROCEDURE [dbo].[sp_SetOutputFormat]
    @columnId uniqueidentifier, @outputFormatId uniqueidentifier, @separator nvarchar(50), @textSeparator nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.OutputColumn
    SET FormatId = @outputFormatId, Separator = @separator, TextSeparator = @textSeparator, ChangedBy = dbo.fn_CurrentUserId()
    WHERE Id = @columnId;
END
GO

-- Chooses the definition for the product by hand (none when it is null) and returns the product.
CREATE PROCEDURE [dbo].[sp_SetPrefferedDefinition]
    @productItemId uniqueidentifier, @definitionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem SET PrefferedDefinitionId = @definitionId WHERE Id = @productItemId;
    SELECT ProductItemId, Data, KeyField, DataSetId, SourceName, ProjectId, BestScore, Definitions, DefinitionCount, BestDefinitionId,
           Hyperlink, PictureLink, IsDefinitionActual, PrefferedDefinition, PrefferedDefinitionId, Notes, OriginalRow, ApproveStatus,
           CAST(ApproveStatusName AS varchar(8)) AS ApproveStatusName, CreateDate, UserName, OutputDataHash, IsDefinitionMatch
    FROM dbo.vwItemDefinition
    WHERE ProductItemId = @productItemId;
END
GO

CREATE PROCEDURE [dbo].[sp_SetProductItemStatus]
    @productItemId uniqueidentifier, @status int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem
    SET Status = @status, ApproveDate = GETUTCDATE(), ApproveBy = (SELECT Login FROM dbo.[User] WHERE Id = dbo.fn_CurrentUserId())
    WHERE Id = @productItemId;
END
GO

-- Stamps the approved products of the project that carry no approval time yet.
CREATE PROCEDURE [dbo].[sp_UpdateApproveLog]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem
    SET ApproveDate = GETUTCDATE(), ApproveBy = ISNULL(ApproveBy, (SELECT Login FROM dbo.[User] WHERE Id = dbo.fn_CurrentUserId()))
    WHERE ProjectId = @projectId AND Status = 2 AND ApproveDate IS NULL;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateAttribute]
    @propertyId uniqueidentifier, @name nvarchar(200), @description nvarchar(max), @projectId uniqueidentifier, @userId uniqueidentifier,
    @categoryName nvarchar(250), @valueType smallint, @baseUnitId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Property
    SET Name = @name, Description = @description, CategoryName = @categoryName, ValueType = ISNULL(@valueType, ValueType),
        BaseUnitId = @baseUnitId, ChangedBy = @userId
    WHERE Id = @propertyId AND ProjectId = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateBuildDictionaryForDataSet]
    @projectId uniqueidentifier, @dataSetId uniqueidentifier, @isFirstPass bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.DataSet SET BuildDictionary = @isFirstPass WHERE ProjectId = @projectId AND Id = @dataSetId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateBuildDictionaryForProject]
    @projectId uniqueidentifier, @isFirstPass bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.DataSet SET BuildDictionary = @isFirstPass WHERE ProjectId = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateDataSetRowsCount]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE ds SET DataSetRows = (SELECT COUNT(*) FROM dbo.ProductItem pi WHERE pi.DataSetId = ds.Id)
    FROM dbo.DataSet ds
    WHERE ds.ProjectId = @projectId;
END
GO

-- An inherited attribute without a default value takes the one of the attribute it inherits.
CREATE PROCEDURE [dbo].[sp_UpdateDefaultValueAfterImportProject]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE c SET DefaultValue = p.DefaultValue
    FROM dbo.Property_Definition c
    INNER JOIN dbo.Definition d ON d.Id = c.DefinitionId
    INNER JOIN dbo.Property_Definition p ON p.DefinitionId = d.ParentId AND p.PropertyId = c.PropertyId
    WHERE d.ProjectId = @projectId AND c.IsInherited = 1 AND c.DefaultValue IS NULL AND p.DefaultValue IS NOT NULL;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateDefinition]
    @definitionId uniqueidentifier, @name nvarchar(400), @description nvarchar(max), @parentId uniqueidentifier, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Definition
    SET Name = @name, Description = @description, ParentId = @parentId, ChangedBy = dbo.fn_CurrentUserId()
    WHERE Id = @definitionId AND ProjectId = @projectId;
END
GO

-- Counts the attributes, required attributes, weight and primary attributes of every definition.
CREATE PROCEDURE [dbo].[sp_UpdateDefinitionCalculationFields]
    @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE d
    SET AttributeCount = (SELECT COUNT(*) FROM dbo.Property_Definition pd WHERE pd.DefinitionId = d.Id),
        RequiredCount = (SELECT COUNT(*) FROM dbo.Property_Definition pd WHERE pd.DefinitionId = d.Id AND pd.IsRequired = 1),
        TotalWeight = (SELECT ISNULL(SUM(pd.Weight), 0) FROM dbo.Property_Definition pd WHERE pd.DefinitionId = d.Id),
        PrimaryAttributesCount = (SELECT COUNT(*) FROM dbo.Property_Definition pd WHERE pd.DefinitionId = d.Id AND pd.IsPrimary = 1)
    FROM dbo.Definition d
    WHERE d.ProjectId = @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateFolder]
    @projectId uniqueidentifier, @folderId uniqueidentifier, @name nvarchar(255), @description nvarchar(2000)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Folder SET Name = @name, Description = @description WHERE Id = @folderId AND ProjectId = @projectId;
END
GO

-- Writes the window and counts into the project's latest matching log rows.
CREATE PROCEDURE [dbo].[sp_UpdateMatchingLog]
    @window int, @itemCount int, @matchCount int, @projectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.MatchingLog
    SET Window = @window, ItemCount = @itemCount, MatchCount = @matchCount
    WHERE ProjectId = @projectId AND Checkdate = (SELECT MAX(Checkdate) FROM dbo.MatchingLog WHERE ProjectId = @projectId);
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateProductItemHash]
    @productItemId uniqueidentifier, @hash nvarchar(256)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductItem SET OutputDataHash = @hash WHERE Id = @productItemId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateProjectState]
    @projectId uniqueidentifier, @sessionId uniqueidentifier, @userId uniqueidentifier, @ruleHash varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProjectState
    SET ProjectSessionId = @sessionId, ProjectUserId = @userId, UpdateDateTime = GETUTCDATE(), RuleHash = @ruleHash
    WHERE ProjectID = @projectId;
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.ProjectState (ProjectID, ProjectSessionId, ProjectUserId, UpdateDateTime, RuleHash)
        VALUES (@projectId, @sessionId, @userId, GETUTCDATE(), @ruleHash);
END
GO

-- Saves an attribute of a definition. Its callers (IDefinitionService.UpdateProperty) pass the
-- weight as @valueType, required as @readOnly, exclude as @changeable, the definition it moves to
-- as @categoryId, "update the child attributes" as @confirmable, the default value as @pattern and
-- disabled as @onlyMandatoryLibrary. A move takes the attribute's rules along; the inherited copies
-- below the definition take the same settings when asked.
CREATE PROCEDURE [dbo].[sp_UpdateProperty]
    @propertyId uniqueidentifier, @name nvarchar(200), @description nvarchar(max), @valueType int, @readOnly bit, @changeable bit,
    @definitionId uniqueidentifier, @categoryId uniqueidentifier, @confirmable bit, @pattern nvarchar(max), @minValue decimal(24, 6),
    @maxValue decimal(24, 6), @onlyMandatoryLibrary bit, @projectId uniqueidentifier, @displayColorName nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    UPDATE dbo.Property
    SET Name = @name, Description = @description, ChangedBy = @userId
    WHERE Id = @propertyId AND ProjectId = @projectId;
    UPDATE dbo.Property_Definition
    SET DefinitionId = ISNULL(@categoryId, DefinitionId), Weight = @valueType, IsRequired = @readOnly, IsExclude = @changeable,
        DefaultValue = @pattern, MinValue = @minValue, MaxValue = @maxValue, IsDisabled = @onlyMandatoryLibrary, ChangedBy = @userId
    WHERE PropertyId = @propertyId AND DefinitionId = @definitionId;
    IF @categoryId <> @definitionId
        UPDATE dbo.[Rule] SET DefinitionId = @categoryId, ChangedBy = @userId WHERE PropertyId = @propertyId AND DefinitionId = @definitionId;
    IF @confirmable = 1
        UPDATE dbo.Property_Definition
        SET Weight = @valueType, IsRequired = @readOnly, IsExclude = @changeable, DefaultValue = @pattern, MinValue = @minValue,
            MaxValue = @maxValue, IsDisabled = @onlyMandatoryLibrary, ChangedBy = @userId
        WHERE PropertyId = @propertyId AND IsInherited = 1
          AND DefinitionId IN (SELECT DefinitionId FROM dbo.fn_GetChildHierarchyForDefinition(@projectId, ISNULL(@categoryId, @definitionId)) WHERE [Level] > 0);
    EXEC dbo.sp_UpdateDefinitionCalculationFields @projectId;
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateUser]
    @userId uniqueidentifier, @login nvarchar(250), @role int, @firstName nvarchar(255), @lastName nvarchar(255),
    @description nvarchar(2000), @mobilePhone nvarchar(50), @workPhone nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.[User] SET Login = @login, Role = @role WHERE Id = @userId;
    UPDATE dbo.UserProfile
    SET FirstName = @firstName, LastName = @lastName, Description = @description, MobilePhone = @mobilePhone, WorkPhone = @workPhone
    WHERE UserId = @userId;
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.UserProfile (UserId, FirstName, LastName, Description, MobilePhone, WorkPhone)
        VALUES (@userId, @firstName, @lastName, @description, @mobilePhone, @workPhone);
END
GO

CREATE PROCEDURE [dbo].[sp_UpdateUserPassword]
    @userId uniqueidentifier, @password nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.[User] SET Password = @password WHERE Id = @userId;
END
GO
