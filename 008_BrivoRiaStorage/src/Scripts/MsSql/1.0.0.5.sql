-- Rules, vocabulary, patterns and statistics: the table types and procedures that RuleService,
-- VocabularyService, RegexpService, StorageService and StatisticService call through SqlCommand.

CREATE SCHEMA [storage]
GO

-- Definitions sent to the rule procedures (BaseService.GetDefinitionIdParam).
CREATE TYPE [dbo].[QueueGroupDataDefinitionDataType] AS TABLE (
    [QueueGroupDataDefinition] UniqueIdentifier NULL,
    [DataDefinitionGuid] UniqueIdentifier NOT NULL,
    [OrderInGroup] Int NULL
)
GO

-- Definitions a rule change is made for.
CREATE TYPE [dbo].[RuleViewClass] AS TABLE (
    [DefinitionId] UniqueIdentifier NOT NULL
)
GO

-- Rules to save, as TableCreator.CreateRulesTable builds them.
CREATE TYPE [dbo].[RulePossibleImpactClass] AS TABLE (
    [IdRule] UniqueIdentifier NOT NULL,
    [IdHarmonizedFormatDefinition] UniqueIdentifier NOT NULL,
    [Type] Int NOT NULL,
    [IdHarmonizedAttribute] UniqueIdentifier NOT NULL,
    [IdRawData] UniqueIdentifier NOT NULL,
    [IdCreatedByUser] UniqueIdentifier NOT NULL,
    [IdChangedByUser] UniqueIdentifier NULL,
    [IdSyndicateProject] UniqueIdentifier NOT NULL
)
GO

-- Words with one of their variations and its number of words.
CREATE TYPE [dbo].[WordBatch] AS TABLE (
    [CoreWord] NVarChar(250) NULL,
    [ReplacementWord] NVarChar(250) NULL,
    [Size] Int NULL
)
GO

-- The parts (single words) of vocabulary word variations.
CREATE TYPE [dbo].[VocabularyWordPartColection] AS TABLE (
    [VocabularyWordVariationId] UniqueIdentifier NOT NULL,
    [VocabularyWordId] UniqueIdentifier NOT NULL,
    [Text] NVarChar(256) NOT NULL,
    [PartOrder] Int NOT NULL
)
GO

-- The words of product items, with their place in the item.
CREATE TYPE [dbo].[Checks] AS TABLE (
    [ProductItemId] UniqueIdentifier NOT NULL,
    [word] NVarChar(256) NOT NULL,
    [order] Int NULL,
    [start] Int NULL,
    [finish] Int NULL
)
GO

CREATE TYPE [dbo].[StatisticIdList] AS TABLE (
    [Id] UniqueIdentifier NOT NULL
)
GO

CREATE TYPE [storage].[tree_list] AS TABLE (
    [ind] UniqueIdentifier NULL,
    [id] UniqueIdentifier NOT NULL,
    [parent_id] Int NULL
)
GO

-- RegexpService reads the pattern parts under this name too.
CREATE VIEW [dbo].[RegexpRelation]
AS
SELECT Id, ChildId, ParentId, IndexX, IndexY, Options FROM dbo.Regexp_Relation
GO

-- The direct parts of the given patterns.
CREATE PROCEDURE [storage].[get_regexp_childs]
    @treeList storage.tree_list READONLY
AS
BEGIN
    SET NOCOUNT ON;
    SELECT rr.ChildId AS id, rr.ParentId AS parent_id
    FROM dbo.Regexp_Relation rr
    INNER JOIN @treeList t ON t.id = rr.ParentId
    WHERE rr.ChildId IS NOT NULL;
END
GO

-- Saves the rules for every definition given: the definition they were made for keeps their ids,
-- the others get copies based on them. A rule a definition already holds is not saved again.
CREATE PROCEDURE [dbo].[usp_Rule_SaveRules2]
    @view dbo.RuleViewClass READONLY, @possible_impact dbo.RulePossibleImpactClass READONLY
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.[Rule] (Id, DefinitionId, Type, PropertyId, InputId, CreatedBy, ChangedBy, ProjectId, IsDisabled, BaseRuleId)
    SELECT CASE WHEN v.DefinitionId = p.IdHarmonizedFormatDefinition THEN p.IdRule ELSE NEWID() END, v.DefinitionId, p.Type,
           p.IdHarmonizedAttribute, p.IdRawData, p.IdCreatedByUser, p.IdChangedByUser, p.IdSyndicateProject, 0,
           CASE WHEN v.DefinitionId = p.IdHarmonizedFormatDefinition THEN NULL ELSE p.IdRule END
    FROM (SELECT DISTINCT DefinitionId FROM @view) v
    CROSS JOIN @possible_impact p
    WHERE NOT EXISTS (SELECT 1 FROM dbo.[Rule] r WHERE r.DefinitionId = v.DefinitionId AND r.PropertyId = p.IdHarmonizedAttribute
                      AND r.InputId = p.IdRawData AND r.Type = p.Type);
END
GO

-- Takes the attribute's rules with the given input (every input when none is given) and type out
-- of the given definitions. Its callers (RulesService.RemoveRulesForDefinitions) pass the attribute
-- as @property_definition_id and the word or pattern as @property_id.
CREATE PROCEDURE [dbo].[usp_Rule_CopyAttributeRules]
    @view dbo.RuleViewClass READONLY, @property_definition_id uniqueidentifier, @property_id uniqueidentifier,
    @input_type int, @ProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE r
    FROM dbo.[Rule] r
    INNER JOIN @view v ON v.DefinitionId = r.DefinitionId
    WHERE r.PropertyId = @property_definition_id AND (@property_id IS NULL OR r.InputId = @property_id)
      AND r.Type = @input_type AND r.ProjectId = @ProjectId;
END
GO

-- Turns the triggers of the rule table on or off around bulk rule changes.
CREATE PROCEDURE [dbo].[usp_ToggleDatabaseImpactTrigger]
    @enabled bit
AS
BEGIN
    SET NOCOUNT ON;
    IF @enabled = 1
        ENABLE TRIGGER ALL ON dbo.[Rule];
    ELSE
        DISABLE TRIGGER ALL ON dbo.[Rule];
END
GO

-- The project's vocabulary rules (the special ones come from usp_SpecialRules_SelectAll), of one
-- definition when it is given; in the attributes' search order when ordered rules are used.
CREATE PROCEDURE [dbo].[usp_GetSpecialStandardizationRule]
    @ProjectId uniqueidentifier, @PropertyDefinitionId uniqueidentifier = NULL, @UseOrderedRule bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT e.Text AS Expression, e.PropertyName AS RegexpName, e.Word, e.DefinitionId, e.DefinitionName, e.IsRequired, e.IsExclude,
           e.Weight, ISNULL(e.TotalWeight, 0) AS TotalWeight, e.IsSpecial AS IsModified, e.InputId, e.Score, e.Treshold, e.IsPrimary,
           e.IsIgnoreEmptyValue, e.PrimaryAttributesCount, e.PropertyId, e.ProjectId, e.AttributeCount
    FROM dbo.vwExactRules e
    WHERE e.ProjectId = @ProjectId AND e.IsSpecial = 0 AND ISNULL(e.IsDisabled, 0) = 0
      AND (@PropertyDefinitionId IS NULL OR e.DefinitionId = @PropertyDefinitionId)
    ORDER BY e.DefinitionId, CASE WHEN @UseOrderedRule = 1 THEN e.[Order] ELSE 0 END, e.PropertyName, e.Text;
END
GO

-- The vocabulary rules of the special attributes of the given definitions.
CREATE PROCEDURE [dbo].[usp_SpecialRules_SelectAll]
    @DataDefinitionGuidsParm dbo.QueueGroupDataDefinitionDataType READONLY
AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.Text AS Expression, s.PropertyName AS RegexpName, s.Word, s.DefinitionId, s.DefinitionName, s.IsRequired,
           ISNULL(s.IsExclude, 0) AS IsExclude, s.Weight, ISNULL(s.TotalWeight, 0) AS TotalWeight, s.IsSpecial AS IsModified, s.InputId,
           s.Score, s.Treshold, s.IsPrimary, s.IsIgnoreEmptyValue, s.PrimaryAttributesCount, s.PropertyId, s.ProjectId,
           ISNULL(s.AttributeCount, 0) AS AttributeCount
    FROM dbo.vwSpecialRules s
    WHERE s.DefinitionId IN (SELECT DataDefinitionGuid FROM @DataDefinitionGuidsParm) AND ISNULL(s.IsDisabled, 0) = 0
    ORDER BY s.DefinitionId, s.[Order], s.PropertyName, s.Text;
END
GO

-- The vocabulary rules of the given definitions.
CREATE PROCEDURE [dbo].[usp_Definition_GetRuleForAnalyse]
    @DataDefinitionGuidsParm dbo.QueueGroupDataDefinitionDataType READONLY, @ProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT e.Text AS Expression, e.PropertyName, e.Word, e.DefinitionId, e.DefinitionName, e.IsRequired, e.IsExclude, e.Weight,
           e.TotalWeight, e.PropertyName AS RegexpName, e.IsSpecial AS IsModified, e.InputId, e.Score, e.Treshold, e.IsPrimary,
           e.IsIgnoreEmptyValue, e.PrimaryAttributesCount, e.ProjectId, e.PropertyId, e.AttributeCount
    FROM dbo.vwExactRules e
    WHERE e.ProjectId = @ProjectId AND ISNULL(e.IsDisabled, 0) = 0
      AND e.DefinitionId IN (SELECT DataDefinitionGuid FROM @DataDefinitionGuidsParm)
    ORDER BY e.DefinitionId, e.[Order], e.PropertyName, e.Text;
END
GO

-- The project's pattern rules for standardization in the given format (its callers pass the format
-- as @PropertyDefinitionId): only the enabled rules of the format's definitions, or, with
-- @ShowBasicRule, every rule. RuleName is the conversion the format's output column gives the rule.
CREATE PROCEDURE [dbo].[usp_Definition_GetRegexpRuleForAnalyse]
    @PropertyDefinitionId uniqueidentifier = NULL, @ProjectId uniqueidentifier, @ShowBasicRule bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT x.Expression, x.PropertyName, x.PropertyName AS RegexpName, CAST(NULL AS nvarchar(250)) AS Word, x.DefinitionId, x.DefinitionName,
           x.IsRequired, x.IsExclude, x.Weight, ISNULL(x.TotalWeight, 0) AS TotalWeight,
           (SELECT MAX(ocr.Conversion) FROM dbo.OutputColumn_Rule ocr INNER JOIN dbo.OutputColumn oc ON oc.Id = ocr.ColumnId
            WHERE ocr.RuleId = x.RuleId AND oc.FormatId = @PropertyDefinitionId) AS RuleName,
           x.IsSpecial AS IsModified, x.InputId, x.Score, x.Treshold, x.IsPrimary, x.IsIgnoreEmptyValue, x.PrimaryAttributesCount,
           x.PropertyId, x.ProjectId, ISNULL(x.AttributeCount, 0) AS AttributeCount
    FROM dbo.vwRegexpRules x
    WHERE x.ProjectId = @ProjectId
      AND (@ShowBasicRule = 1 OR (ISNULL(x.IsDisabled, 0) = 0 AND (@PropertyDefinitionId IS NULL
           OR x.DefinitionId IN (SELECT DefinitionId FROM dbo.Format_Definition WHERE FormatId = @PropertyDefinitionId))))
    ORDER BY x.DefinitionId, x.[Order], x.PropertyName;
END
GO

-- Every vocabulary word of the project with each of its variations; with a format, only the words
-- that rules of the format's definitions use.
CREATE PROCEDURE [dbo].[sp_GetAllVocabularyWords]
    @WordCategoryId uniqueidentifier = NULL, @CurrentProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT w.Word, v.Text
    FROM dbo.Vocabulary_Word w
    INNER JOIN dbo.Vocabulary_WordVariation v ON v.VocabularyWordId = w.Id
    WHERE w.ProjectId = @CurrentProjectId AND v.Text IS NOT NULL
      AND (@WordCategoryId IS NULL OR EXISTS (SELECT 1 FROM dbo.[Rule] r INNER JOIN dbo.Format_Definition fd ON fd.DefinitionId = r.DefinitionId
                                             WHERE r.InputId = w.Id AND r.Type = 1 AND fd.FormatId = @WordCategoryId))
    ORDER BY w.Word, v.Text;
END
GO

-- The project's vocabulary words among the given ones.
CREATE PROCEDURE [dbo].[sp_GetVocabularyWords]
    @CurrentProjectId uniqueidentifier, @Keywords dbo.WordBatch READONLY
AS
BEGIN
    SET NOCOUNT ON;
    SELECT w.Id, w.Word, w.Replacement, w.Category
    FROM dbo.Vocabulary_Word w
    WHERE w.ProjectId = @CurrentProjectId AND w.Word IN (SELECT CoreWord FROM @Keywords);
END
GO

-- Adds the words (CoreWord) with their variations (ReplacementWord) to the project's vocabulary.
-- Its callers pass the attribute as @DefinitionId and the definition as @RuleId: given a definition,
-- the attribute there gets a rule for every word.
CREATE PROCEDURE [dbo].[sp_ImportDictionary]
    @Batch dbo.WordBatch READONLY, @DefinitionId uniqueidentifier, @RuleId uniqueidentifier, @CurrentProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @userId uniqueidentifier = dbo.fn_CurrentUserId();
    INSERT INTO dbo.Vocabulary_Word (Id, Word, ProjectId, CreatedBy)
    SELECT NEWID(), b.CoreWord, @CurrentProjectId, @userId
    FROM (SELECT DISTINCT CoreWord FROM @Batch WHERE CoreWord IS NOT NULL) b
    WHERE NOT EXISTS (SELECT 1 FROM dbo.Vocabulary_Word w WHERE w.Word = b.CoreWord AND w.ProjectId = @CurrentProjectId);
    INSERT INTO dbo.Vocabulary_WordVariation (Id, VocabularyWordId, Text, WordCount)
    SELECT NEWID(), w.Id, b.ReplacementWord, MAX(b.Size)
    FROM @Batch b
    INNER JOIN dbo.Vocabulary_Word w ON w.Word = b.CoreWord AND w.ProjectId = @CurrentProjectId
    WHERE b.ReplacementWord IS NOT NULL
      AND NOT EXISTS (SELECT 1 FROM dbo.Vocabulary_WordVariation v WHERE v.VocabularyWordId = w.Id AND v.Text = b.ReplacementWord)
    GROUP BY w.Id, b.ReplacementWord;
    IF @RuleId IS NOT NULL
        INSERT INTO dbo.[Rule] (Id, DefinitionId, Type, PropertyId, InputId, CreatedBy, ProjectId, IsDisabled)
        SELECT NEWID(), @RuleId, 1, @DefinitionId, w.Id, @userId, @CurrentProjectId, 0
        FROM dbo.Vocabulary_Word w
        WHERE w.ProjectId = @CurrentProjectId AND w.Word IN (SELECT CoreWord FROM @Batch)
          AND NOT EXISTS (SELECT 1 FROM dbo.[Rule] r WHERE r.DefinitionId = @RuleId AND r.PropertyId = @DefinitionId AND r.InputId = w.Id AND r.Type = 1);
END
GO

-- The words of the product items that sound like the keyword.
CREATE PROCEDURE [dbo].[sp_GetSimilarWords]
    @Keyword nvarchar(256)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT Word AS word
    FROM dbo.ProductItem_Word
    WHERE SOUNDEX(Word) = SOUNDEX(@Keyword) AND Word <> @Keyword;
END
GO

-- Links the variations to the product words they are made of, adding the words the project lacks.
CREATE PROCEDURE [dbo].[sp_UpdateVocabularyWordParts]
    @VocabularyWordPartCollection dbo.VocabularyWordPartColection READONLY, @CurrentProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.ProductItem_Word (Word, ProjectId)
    SELECT DISTINCT c.Text, @CurrentProjectId
    FROM @VocabularyWordPartCollection c
    WHERE NOT EXISTS (SELECT 1 FROM dbo.ProductItem_Word w WHERE w.Word = c.Text AND w.ProjectId = @CurrentProjectId);
    INSERT INTO dbo.Vocabulary_WordPart (VocabularyWordVariationId, VocabularyWordId, WordId, PartOrder)
    SELECT c.VocabularyWordVariationId, c.VocabularyWordId, MIN(w.Id), c.PartOrder
    FROM @VocabularyWordPartCollection c
    INNER JOIN dbo.ProductItem_Word w ON w.Word = c.Text AND w.ProjectId = @CurrentProjectId
    WHERE NOT EXISTS (SELECT 1 FROM dbo.Vocabulary_WordPart p WHERE p.VocabularyWordVariationId = c.VocabularyWordVariationId AND p.PartOrder = c.PartOrder)
    GROUP BY c.VocabularyWordVariationId, c.VocabularyWordId, c.PartOrder;
END
GO

-- Refreshes the query statistics of the tables the word list reads. Its caller passes a statistics
-- key, not a project, as @CurrentProjectId.
CREATE PROCEDURE [dbo].[sp_UpdateWordOperationStatistics]
    @CurrentProjectId nvarchar(256)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE STATISTICS dbo.Vocabulary_Word;
    UPDATE STATISTICS dbo.Vocabulary_WordVariation;
    UPDATE STATISTICS dbo.[Rule];
END
GO

-- Adds the words of product items to the project's product words.
CREATE PROCEDURE [dbo].[AddVocabularyChecks]
    @values dbo.Checks READONLY, @ProjectId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.ProductItem_Word (Word, ProjectId)
    SELECT DISTINCT v.word, @ProjectId
    FROM @values v
    WHERE NOT EXISTS (SELECT 1 FROM dbo.ProductItem_Word w WHERE w.Word = v.word AND w.ProjectId = @ProjectId);
END
GO

-- Per day (local time): the project's products matched to a definition with primary attributes
-- (NewRows), matched to one without (CancelRows) and not matched (ModifiedRows), by creation day,
-- of the data sets in @OrgTypeIds (all with @GetForAllDataSets) and the definitions in @Ved (all
-- with @GetForAllDefinitions).
CREATE PROCEDURE [dbo].[sp_GetMatchingStatisticForPeriod]
    @TimezoneValue int, @ProjectId uniqueidentifier, @UserId uniqueidentifier, @OrgTypeIds dbo.StatisticIdList READONLY,
    @Ved dbo.StatisticIdList READONLY, @GetForAllDataSets bit, @GetForAllDefinitions bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CAST(DATEADD(hour, @TimezoneValue, pi.CreateDate) AS date) AS [Date],
           SUM(CASE WHEN d.Id IS NOT NULL AND pi.BestScore >= dbo.fn_GoodScore() AND d.PrimaryAttributesCount > 0 THEN 1 ELSE 0 END) AS NewRows,
           SUM(CASE WHEN d.Id IS NOT NULL AND pi.BestScore >= dbo.fn_GoodScore() AND ISNULL(d.PrimaryAttributesCount, 0) = 0 THEN 1 ELSE 0 END) AS CancelRows,
           SUM(CASE WHEN d.Id IS NULL OR ISNULL(pi.BestScore, 0) < dbo.fn_GoodScore() THEN 1 ELSE 0 END) AS ModifiedRows
    FROM dbo.ProductItem pi
    LEFT JOIN dbo.Definition d ON d.Id = pi.BestDefinitionId
    WHERE pi.ProjectId = @ProjectId AND pi.CreateDate IS NOT NULL
      AND (@GetForAllDataSets = 1 OR pi.DataSetId IN (SELECT Id FROM @OrgTypeIds))
      AND (@GetForAllDefinitions = 1 OR pi.BestDefinitionId IN (SELECT Id FROM @Ved))
    GROUP BY CAST(DATEADD(hour, @TimezoneValue, pi.CreateDate) AS date)
    ORDER BY [Date];
END
GO
