-- Views of the product database, with the columns their LINQ to SQL classes map.

CREATE VIEW [dbo].[vwAllDictionaryDataSets]
AS
SELECT pdd.ProjectDictionaryDataSetId, pdd.ProjectDictionaryId, pdd.DataSetId, pdd.MiddleRowLength, pdd.MinRowLength, pdd.MaxRowLength,
       pdd.IsGenerated, pdd.IsSelected, ds.ConnString, ds.TableName, ds.DataSetCaption, ds.DataSetDescription, ds.DataSetRows,
       pd.DictionaryType, pd.ProjectId, pd.DictionaryCaption
FROM dbo.ProjectDictionary_DataSet pdd
INNER JOIN dbo.ProjectDictionary pd ON pd.ProjectDictionaryId = pdd.ProjectDictionaryId
INNER JOIN dbo.DataSet ds ON ds.Id = pdd.DataSetId
GO

CREATE VIEW [dbo].[vwAllSources]
AS
SELECT ds.Id, ds.TableName, ds.ProjectId, ds.ConnString,
       CAST(LTRIM(RTRIM(ISNULL(up.FirstName, N'') + N' ' + ISNULL(up.LastName, N''))) AS nvarchar(511)) AS UserName,
       ds.CreateDate, f.Id AS FolderId, f.Name AS FolderName,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.DataSet_Selection s WHERE s.DataSetId = ds.Id AND s.ProjectId = ds.ProjectId) THEN 1 ELSE 0 END AS bit) AS IsSelected,
       ds.SourceType, ds.DataSetCaption, ds.DataSetDescription, ds.DataSetRows
FROM dbo.DataSet ds
LEFT JOIN dbo.UserProfile up ON up.UserId = ds.CreatedBy
LEFT JOIN dbo.DataSet_Folder dsf ON dsf.DataSetId = ds.Id
LEFT JOIN dbo.Folder f ON f.Id = dsf.FolderId
GO

CREATE VIEW [dbo].[vwAttributeDefaultValue]
AS
SELECT p.Id AS PropertyId, p.Name AS PropertyName, pd.DefinitionId, pd.DefaultValue, p.ProjectId
FROM dbo.Property p
INNER JOIN dbo.Property_Definition pd ON pd.PropertyId = p.Id
GO

CREATE VIEW [dbo].[vwDeletedProjects]
AS
SELECT Id, Name, Description, CreatedBy, UpdatedBy, IsDeleted
FROM dbo.Project
WHERE IsDeleted = 1
GO

-- Vocabulary rules: the rule's input is a vocabulary word, matched through each of its variations.
CREATE VIEW [dbo].[vwExactRules]
AS
SELECT v.Text, w.Word, r.DefinitionId, d.Name AS DefinitionName, d.AttributeCount, pd.IsRequired, pd.Weight, d.TotalWeight,
       p.Name AS PropertyName, pd.IsSpecial, pd.IsExclude, r.Type AS RuleType, r.Id AS RuleId, pd.[Order], r.InputId, r.PropertyId,
       LEN(v.Text) AS TextLen, r.ProjectId, r.IsDisabled, pd.SearchOrderInfo, pd.Score, pd.Treshold, pd.IsPrimary, pd.IsIgnoreEmptyValue,
       d.PrimaryAttributesCount
FROM dbo.[Rule] r
INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
INNER JOIN dbo.Property p ON p.Id = r.PropertyId
INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = r.DefinitionId AND pd.PropertyId = r.PropertyId
INNER JOIN dbo.Vocabulary_Word w ON w.Id = r.InputId
INNER JOIN dbo.Vocabulary_WordVariation v ON v.VocabularyWordId = w.Id
WHERE r.Type = 1 AND d.IsDeleted = 0
GO

CREATE VIEW [dbo].[vwFormatDefinitions]
AS
SELECT f.Id AS FormatId, f.Name AS FormatName, f.Description AS FormatDescription, f.ProjectId, d.Id AS DefinitionId,
       d.ParentId AS DefinitionParentId, d.Description AS DefinitionDescription, d.Name AS DefinitionNeme
FROM dbo.Format f
INNER JOIN dbo.Format_Definition fd ON fd.FormatId = f.Id
INNER JOIN dbo.Definition d ON d.Id = fd.DefinitionId
GO

CREATE VIEW [dbo].[vwItemDefinition]
AS
SELECT pi.Id AS ProductItemId, pi.Data, pi.[Key] AS KeyField, pi.DataSetId, ds.TableName AS SourceName, pi.ProjectId, pi.BestScore,
       pi.Definitions, pi.DefinitionCount, pi.BestDefinitionId, bd.Name AS BestDefinition, pi.Hyperlink, pi.PictureUrl AS PictureLink,
       pi.IsDefinitionActual, prd.Name AS PrefferedDefinition, pi.PrefferedDefinitionId, pi.Notes, pi.OriginalRow, pi.Status AS ApproveStatus,
       CAST(CASE pi.Status WHEN 0 THEN 'New' WHEN 1 THEN 'Modified' WHEN 2 THEN 'Approved' WHEN 3 THEN 'Disapproved' END AS varchar(11)) AS ApproveStatusName,
       pi.ApproveDate, pi.ApproveBy AS UserName, pi.OutputDataHash,
       CAST(CASE WHEN pi.PrefferedDefinitionId IS NULL OR pi.PrefferedDefinitionId = pi.BestDefinitionId THEN 1 ELSE 0 END AS bit) AS IsDefinitionMatch,
       ds.ConnString, pi.CreateDate, ds.DataSetCaption, pi.AttributesPosition, pi.DescriptionPosition, pi.RuleHash, pi.GalbeRelBestScore,
       pi.Type AS ProductType,
       CAST(CASE pi.Type WHEN 0 THEN 'New' WHEN 1 THEN 'Master' WHEN 2 THEN 'Duplicate' END AS varchar(9)) AS ProductTypeName,
       pi.ValueColumn
FROM dbo.ProductItem pi
INNER JOIN dbo.DataSet ds ON ds.Id = pi.DataSetId
LEFT JOIN dbo.Definition bd ON bd.Id = pi.BestDefinitionId
LEFT JOIN dbo.Definition prd ON prd.Id = pi.PrefferedDefinitionId
GO

CREATE VIEW [dbo].[vwPatternsByCategories]
AS
SELECT r.Id, r.Name, r.CategoryName, r.Description, r.MatchExample, r.Expression AS Regexp, r.ShowInUi, r.UseForMatch,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.Regexp_Relation rr WHERE rr.ChildId = r.Id) THEN 1 ELSE 0 END AS bit) AS IsChildRegexp,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.[Rule] ru WHERE ru.InputId = r.Id AND ru.Type IN (2, 3)) THEN 1 ELSE 0 END AS bit) AS AssociatedWithDefenitions,
       STUFF((SELECT DISTINCT N', ' + p.Name
              FROM dbo.[Rule] ru INNER JOIN dbo.Property p ON p.Id = ru.PropertyId
              WHERE ru.InputId = r.Id AND ru.Type IN (2, 3)
              FOR XML PATH('')), 1, 2, N'') AS RelationAttributes,
       r.ProjectId
FROM dbo.Regexp r
GO

CREATE VIEW [dbo].[vwProjectsUsers]
AS
SELECT u.Id AS UserId, p.Id AS ProjectId, p.Name, p.Description, cu.Login AS CreatedBy, uu.Login AS UpdatedBy,
       CAST(CASE WHEN p.IsDeleted = 1 THEN N'Archived' ELSE N'Active' END AS nvarchar(20)) AS Status,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.Project_User pu WHERE pu.ProjectId = p.Id AND pu.UserId = u.Id) THEN 1 ELSE 0 END AS bit) AS IsAllowed
FROM dbo.[User] u
CROSS JOIN dbo.Project p
LEFT JOIN dbo.[User] cu ON cu.Id = p.CreatedBy
LEFT JOIN dbo.[User] uu ON uu.Id = p.UpdatedBy
WHERE u.IsDeleted = 0
GO

-- Pattern rules: the rule's input is a pattern (a whole regular expression or a part of one).
CREATE VIEW [dbo].[vwRegexpRules]
AS
SELECT re.Expression, r.DefinitionId, d.Name AS DefinitionName, d.AttributeCount, pd.IsRequired, pd.Weight, d.TotalWeight,
       p.Name AS PropertyName, pd.IsSpecial, pd.IsExclude, r.Type AS RuleType, r.Id AS RuleId, pd.[Order], r.InputId, r.PropertyId,
       r.ProjectId, r.IsDisabled, pd.SearchOrderInfo, pd.Score, pd.Treshold, pd.IsPrimary, pd.IsIgnoreEmptyValue, d.PrimaryAttributesCount
FROM dbo.[Rule] r
INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
INNER JOIN dbo.Property p ON p.Id = r.PropertyId
INNER JOIN dbo.Property_Definition pd ON pd.DefinitionId = r.DefinitionId AND pd.PropertyId = r.PropertyId
INNER JOIN dbo.Regexp re ON re.Id = r.InputId
WHERE r.Type IN (2, 3) AND d.IsDeleted = 0
GO

-- Every pattern with the patterns below it: a pattern that is no part of another is a root.
CREATE VIEW [dbo].[vwRegexpTree]
AS
WITH tree (Id, ParentId, Root, IndexX, IndexY, Options, RelationId, [Level]) AS
(
    SELECT r.Id, CAST(NULL AS uniqueidentifier), r.Id, CAST(NULL AS int), CAST(NULL AS int), CAST(NULL AS nvarchar(max)), CAST(NULL AS uniqueidentifier), 0
    FROM dbo.Regexp r
    WHERE NOT EXISTS (SELECT 1 FROM dbo.Regexp_Relation rr WHERE rr.ChildId = r.Id)
    UNION ALL
    SELECT rr.ChildId, rr.ParentId, t.Root, rr.IndexX, rr.IndexY, rr.Options, rr.Id, t.[Level] + 1
    FROM dbo.Regexp_Relation rr
    INNER JOIN tree t ON t.Id = rr.ParentId
)
SELECT t.Id, t.ParentId, t.Root, t.IndexX, t.IndexY, t.Options, t.RelationId, t.[Level], r.Name, r.Expression, r.CategoryName,
       r.Description, r.UseForMatch, r.MatchExample, r.ProjectId
FROM tree t
INNER JOIN dbo.Regexp r ON r.Id = t.Id
GO

-- Vocabulary rules of the special attributes.
CREATE VIEW [dbo].[vwSpecialRules]
AS
SELECT Text, Word, DefinitionId, DefinitionName, AttributeCount, IsRequired, Weight, TotalWeight, PropertyName, IsSpecial, IsExclude,
       RuleType, RuleId, [Order], InputId, PropertyId, ProjectId, IsDisabled, SearchOrderInfo, Score, Treshold, IsPrimary,
       IsIgnoreEmptyValue, PrimaryAttributesCount
FROM dbo.vwExactRules
WHERE IsSpecial = 1
GO

CREATE VIEW [dbo].[vwUsers]
AS
SELECT u.Id, u.Login, up.FirstName, up.LastName, up.Description, u.Role AS RoleName, up.MobilePhone, up.WorkPhone
FROM dbo.[User] u
LEFT JOIN dbo.UserProfile up ON up.UserId = u.Id
WHERE u.IsDeleted = 0
GO

-- Vocabulary words with the definitions whose rules use them; the names come XML-encoded.
CREATE VIEW [dbo].[vwVocabularyWord_ProductItems]
AS
SELECT w.Id, w.Word, w.Replacement, w.Category,
       (SELECT COUNT(DISTINCT r.DefinitionId) FROM dbo.[Rule] r WHERE r.InputId = w.Id AND r.Type = 1) AS DefinitionCount,
       STUFF((SELECT DISTINCT N', ' + d.Name
              FROM dbo.[Rule] r INNER JOIN dbo.Definition d ON d.Id = r.DefinitionId
              WHERE r.InputId = w.Id AND r.Type = 1
              FOR XML PATH('')), 1, 2, N'') AS Definitions,
       w.ProjectId
FROM dbo.Vocabulary_Word w
GO
