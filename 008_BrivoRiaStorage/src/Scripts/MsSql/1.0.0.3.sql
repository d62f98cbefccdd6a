-- Functions of the product database. The program opens its connections with the user's id as
-- the application name; fn_CurrentUserId reads it back.

CREATE FUNCTION [dbo].[fn_CurrentUserId] ()
RETURNS uniqueidentifier
AS
BEGIN
    DECLARE @id uniqueidentifier = TRY_CONVERT(uniqueidentifier, APP_NAME());
    IF @id IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.[User] WHERE Id = @id)
        SELECT TOP 1 @id = Id FROM dbo.[User] WHERE IsDeleted = 0 ORDER BY Role, Login;
    RETURN @id;
END
GO

-- Score from which a product counts as matched by its best definition.
CREATE FUNCTION [dbo].[fn_GoodScore] ()
RETURNS int
AS
BEGIN
    RETURN 50;
END
GO

CREATE FUNCTION [dbo].[fn_GetApproveStatisticForAllUsers] (@timeZoneOffset int, @projectId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT CAST(DATEADD(hour, @timeZoneOffset, ISNULL(pi.ApproveDate, pi.CreateDate)) AS date) AS [Date],
           SUM(CASE WHEN pi.Status = 0 THEN 1 ELSE 0 END) AS NewRows,
           SUM(CASE WHEN pi.Status = 1 THEN 1 ELSE 0 END) AS ModifiedRows,
           SUM(CASE WHEN pi.Status = 2 THEN 1 ELSE 0 END) AS ApprovedRows
    FROM dbo.ProductItem pi
    WHERE pi.ProjectId = @projectId AND ISNULL(pi.ApproveDate, pi.CreateDate) IS NOT NULL
    GROUP BY CAST(DATEADD(hour, @timeZoneOffset, ISNULL(pi.ApproveDate, pi.CreateDate)) AS date)
GO

CREATE FUNCTION [dbo].[fn_GetApproveStatisticForUser] (@timeZoneOffset int, @projectId uniqueidentifier, @userId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT CAST(DATEADD(hour, @timeZoneOffset, ISNULL(pi.ApproveDate, pi.CreateDate)) AS date) AS [Date],
           SUM(CASE WHEN pi.Status = 0 THEN 1 ELSE 0 END) AS NewRows,
           SUM(CASE WHEN pi.Status = 1 THEN 1 ELSE 0 END) AS ModifiedRows,
           SUM(CASE WHEN pi.Status = 2 THEN 1 ELSE 0 END) AS ApprovedRows
    FROM dbo.ProductItem pi
    INNER JOIN dbo.[User] u ON u.Login = pi.ApproveBy
    WHERE pi.ProjectId = @projectId AND u.Id = @userId AND ISNULL(pi.ApproveDate, pi.CreateDate) IS NOT NULL
    GROUP BY CAST(DATEADD(hour, @timeZoneOffset, ISNULL(pi.ApproveDate, pi.CreateDate)) AS date)
GO

-- Share of the project's products already scored under the given rules.
CREATE FUNCTION [dbo].[fn_GetCalculatedRowsInPercents] (@projectId uniqueidentifier, @ruleHash varchar(50))
RETURNS int
AS
BEGIN
    DECLARE @total int, @calculated int;
    SELECT @total = COUNT(*), @calculated = SUM(CASE WHEN RuleHash = @ruleHash THEN 1 ELSE 0 END)
    FROM dbo.ProductItem
    WHERE ProjectId = @projectId;
    RETURN CASE WHEN @total = 0 THEN 0 ELSE @calculated * 100 / @total END;
END
GO

-- The definition and every definition below it (every root definition when none is given).
CREATE FUNCTION [dbo].[fn_GetChildHierarchyForDefinition] (@projectId uniqueidentifier, @definitionId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    WITH tree (DefinitionId, ParentId, DefinitionName, [Level]) AS
    (
        SELECT d.Id, d.ParentId, d.Name, 0
        FROM dbo.Definition d
        WHERE d.ProjectId = @projectId AND d.IsDeleted = 0
          AND ((@definitionId IS NULL AND d.ParentId IS NULL) OR d.Id = @definitionId)
        UNION ALL
        SELECT d.Id, d.ParentId, d.Name, t.[Level] + 1
        FROM dbo.Definition d
        INNER JOIN tree t ON d.ParentId = t.DefinitionId
        WHERE d.IsDeleted = 0
    )
    SELECT DefinitionId, ParentId, DefinitionName, [Level] FROM tree
GO

-- The definition and every definition above it, up to its root.
CREATE FUNCTION [dbo].[fn_GetHierarchyForDefinition] (@projectId uniqueidentifier, @definitionId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    WITH tree (DefinitionId, ParentId, DefinitionName, [Level]) AS
    (
        SELECT d.Id, d.ParentId, d.Name, 0
        FROM dbo.Definition d
        WHERE d.ProjectId = @projectId AND d.Id = @definitionId
        UNION ALL
        SELECT d.Id, d.ParentId, d.Name, t.[Level] + 1
        FROM dbo.Definition d
        INNER JOIN tree t ON d.Id = t.ParentId
    )
    SELECT DefinitionId, ParentId, DefinitionName, [Level] FROM tree
GO

-- The names from the root definition down to this one, separated by "/".
CREATE FUNCTION [dbo].[fn_GetDefinitionPath] (@definitionId uniqueidentifier, @projectId uniqueidentifier)
RETURNS nvarchar(4000)
AS
BEGIN
    DECLARE @path nvarchar(4000) = N'', @id uniqueidentifier = @definitionId, @name nvarchar(400), @parentId uniqueidentifier;
    WHILE @id IS NOT NULL
    BEGIN
        SELECT @name = Name, @parentId = ParentId FROM dbo.Definition WHERE Id = @id AND ProjectId = @projectId;
        IF @@ROWCOUNT = 0 BREAK;
        SET @path = CASE WHEN @path = N'' THEN ISNULL(@name, N'') ELSE ISNULL(@name, N'') + N'/' + @path END;
        SET @id = @parentId;
    END
    RETURN @path;
END
GO

-- Every folder of the project, and whether the data set lies in it.
CREATE FUNCTION [dbo].[fn_GetDataSetFolder] (@projectId uniqueidentifier, @dataSetId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT @dataSetId AS DataSetId, f.Id AS FolderId, f.Name AS FolderName, f.Description,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.DataSet_Folder dsf WHERE dsf.FolderId = f.Id AND dsf.DataSetId = @dataSetId) THEN 1 ELSE 0 END AS bit) AS IsSelected
    FROM dbo.Folder f
    WHERE f.ProjectId = @projectId
GO

-- The project's definitions whose name is like the filter (all when it is null), below the given
-- definition when one is given.
CREATE FUNCTION [dbo].[fn_GetDefinitionFilter] (@filter nvarchar(400), @projectId uniqueidentifier, @definitionId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT d.Id, d.ParentId, d.Id AS RealId, 1 AS ItemType, d.Name AS CategoryName, d.ParentId AS RealParentId, d.IsDisabled,
           CAST(CASE WHEN d.ParentId IS NULL THEN 1 ELSE 0 END AS bit) AS IsRoot
    FROM dbo.Definition d
    WHERE d.ProjectId = @projectId AND d.IsDeleted = 0
      AND (@filter IS NULL OR d.Name LIKE @filter)
      AND (@definitionId IS NULL OR d.Id IN (SELECT DefinitionId FROM dbo.fn_GetChildHierarchyForDefinition(@projectId, @definitionId)))
GO

-- Per definition of the project: the average score of the products it is best for, their best
-- GalbeRel score and their number.
CREATE FUNCTION [dbo].[fn_GetDefinitionScores] (@projectId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT d.Id AS DefinitionId, d.Name AS DefinitionName, AVG(pi.BestScore) AS AverageScore,
           CAST(MAX(pi.GalbeRelBestScore) AS decimal(38, 10)) AS MIBestScore, COUNT(pi.Id) AS MatchedItemsCount
    FROM dbo.Definition d
    LEFT JOIN dbo.ProductItem pi ON pi.BestDefinitionId = d.Id AND pi.ProjectId = @projectId
    WHERE d.ProjectId = @projectId AND d.IsDeleted = 0
    GROUP BY d.Id, d.Name
GO

-- The definitions a product was scored against.
CREATE FUNCTION [dbo].[fn_GetDefinitionScoresForItem] (@createSpecialAttribute bit, @projectId uniqueidentifier, @productItemId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT pid.DefinitionId, dbo.fn_GetDefinitionPath(pid.DefinitionId, @projectId) AS CategoryPath, pid.ProductItemId,
           d.TotalWeight AS MaxScore, pid.Score,
           CAST(CASE WHEN pi.PrefferedDefinitionId = pid.DefinitionId THEN 1 ELSE 0 END AS bit) AS IsPreffered,
           pid.GalbeRelScore, d.RequiredCount, d.TotalWeight, d.AttributeCount, d.Name AS DefinitionName
    FROM dbo.ProductItem_Definition pid
    INNER JOIN dbo.ProductItem pi ON pi.Id = pid.ProductItemId
    INNER JOIN dbo.Definition d ON d.Id = pid.DefinitionId
    WHERE pid.ProductItemId = @productItemId AND d.ProjectId = @projectId AND d.IsDeleted = 0
GO

-- Counts of the project's products of the given type (every type when it is 0).
CREATE FUNCTION [dbo].[fn_GetHarmonizedStatistic] (@projectId uniqueidentifier, @ruleHash varchar(50), @type smallint)
RETURNS TABLE
AS
RETURN
    SELECT SUM(CASE WHEN pi.RuleHash = @ruleHash AND pi.BestScore >= dbo.fn_GoodScore() THEN 1 ELSE 0 END) AS CountGoodScore,
           SUM(CASE WHEN pi.BestDefinitionId IS NOT NULL OR pi.PrefferedDefinitionId IS NOT NULL THEN 1 ELSE 0 END) AS CountHarmonizationProduct,
           SUM(CASE WHEN pi.RuleHash = @ruleHash THEN 1 ELSE 0 END) AS CountProcessed,
           COUNT(pi.Id) AS TotalCount,
           SUM(CASE WHEN pi.RuleHash = @ruleHash AND pi.GalbeRelBestScore >= dbo.fn_GoodScore() THEN 1 ELSE 0 END) AS CountMIGoodScore
    FROM dbo.ProductItem pi
    WHERE pi.ProjectId = @projectId AND (@type = 0 OR pi.Type = @type)
GO

-- The pattern categories seen from the project: its own patterns and the system ones.
CREATE FUNCTION [dbo].[fn_GetPatternCategories] (@projectId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY c.CategoryName) AS int) AS Id, c.CategoryName AS PatternCategory,
           CAST(c.CategoryName + N' (' + CAST(c.PatternCount AS nvarchar(10)) + N')' AS nvarchar(300)) AS DisplayValue,
           CAST(ROW_NUMBER() OVER (ORDER BY c.CategoryName) AS int) AS SortOrder, CAST(NULL AS int) AS ParentCategory
    FROM (SELECT CategoryName, COUNT(*) AS PatternCount
          FROM dbo.Regexp
          WHERE ProjectId IS NULL OR ProjectId = @projectId
          GROUP BY CategoryName) c
GO

-- How many of the project's products each method matched: chosen by hand, by the rules, by the
-- GalbeRel score, or not at all. quantity is the score a match needs.
CREATE FUNCTION [dbo].[fn_GetProductsByMethod] (@projectId uniqueidentifier, @ruleHash varchar(50), @quantity int)
RETURNS TABLE
AS
RETURN
    SELECT m.MethodName, COUNT(*) AS Amount
    FROM (SELECT CAST(CASE WHEN pi.PrefferedDefinitionId IS NOT NULL THEN N'Preferred'
                           WHEN pi.RuleHash = @ruleHash AND pi.BestScore >= @quantity THEN N'Rules'
                           WHEN pi.RuleHash = @ruleHash AND pi.GalbeRelBestScore >= @quantity THEN N'GalbeRel'
                           ELSE N'Not matched' END AS nvarchar(20)) AS MethodName
          FROM dbo.ProductItem pi
          WHERE pi.ProjectId = @projectId) m
    GROUP BY m.MethodName
GO

-- The definitions and their attributes as one tree, filtered by name; special attributes only
-- when they are shown.
CREATE FUNCTION [dbo].[fn_GetPropDefHierarchy] (@createSpecialAttribute bit, @filter nvarchar(400), @projectId uniqueidentifier, @definitionId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT d.Id, d.ParentId, d.Id AS RealId, 1 AS ItemType, d.Name AS PropertyName, d.ParentId AS RealParentId, d.IsDisabled,
           CAST(NULL AS uniqueidentifier) AS OwnerId, dbo.fn_GetDefinitionPath(d.Id, @projectId) AS [Path], 0 AS [Order]
    FROM dbo.Definition d
    WHERE d.ProjectId = @projectId AND d.IsDeleted = 0
      AND (@filter IS NULL OR d.Name LIKE @filter)
      AND (@definitionId IS NULL OR d.Id IN (SELECT DefinitionId FROM dbo.fn_GetChildHierarchyForDefinition(@projectId, @definitionId)))
    UNION ALL
    SELECT pd.Id, pd.DefinitionId, pd.PropertyId, 4, p.Name, pd.DefinitionId, pd.IsDisabled, pd.DefinitionId,
           dbo.fn_GetDefinitionPath(pd.DefinitionId, @projectId) + N'/' + p.Name, pd.[Order]
    FROM dbo.Property_Definition pd
    INNER JOIN dbo.Property p ON p.Id = pd.PropertyId
    INNER JOIN dbo.Definition d ON d.Id = pd.DefinitionId
    WHERE d.ProjectId = @projectId AND d.IsDeleted = 0
      AND (@createSpecialAttribute = 1 OR pd.IsSpecial = 0)
      AND (@filter IS NULL OR p.Name LIKE @filter)
      AND (@definitionId IS NULL OR d.Id IN (SELECT DefinitionId FROM dbo.fn_GetChildHierarchyForDefinition(@projectId, @definitionId)))
GO

-- The project's word categories with their word counts, after the rows "<All>" (every word) and
-- "<Without Category>" (the words without a category) that the vocabulary screen lists first.
CREATE FUNCTION [dbo].[fn_GetVocabularyCategories] (@projectId uniqueidentifier)
RETURNS TABLE
AS
RETURN
    SELECT CAST(N'<All>' AS nvarchar(250)) AS Category, COUNT(*) AS [Count]
    FROM dbo.Vocabulary_Word
    WHERE ProjectId = @projectId
    UNION ALL
    SELECT N'<Without Category>', COUNT(*)
    FROM dbo.Vocabulary_Word
    WHERE ProjectId = @projectId AND (Category IS NULL OR Category = N'')
    UNION ALL
    SELECT Category, COUNT(*)
    FROM dbo.Vocabulary_Word
    WHERE ProjectId = @projectId AND Category <> N''
    GROUP BY Category
GO

-- 1 when the project's vocabulary holds the word, else 0.
CREATE FUNCTION [dbo].[fn_IsWordExists] (@word nvarchar(250), @projectId uniqueidentifier)
RETURNS int
AS
BEGIN
    RETURN CASE WHEN EXISTS (SELECT 1 FROM dbo.Vocabulary_Word WHERE Word = @word AND ProjectId = @projectId) THEN 1 ELSE 0 END;
END
GO
