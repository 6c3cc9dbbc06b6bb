-- ObreDor.PelviVel.Common database schema (MariaDB dialect).
-- Loaded by scripts/setup-db.sh into the database named in the "Default" connection string.
SET NAMES utf8mb4;
-- SQL Server keeps a backslash in a string literal as it is; the procedures keep the mode they are created in
SET sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES');

-- ---------------------------------------------------------------------------------------------
-- Data dictionary; Sys_DataTableDictTB is also the ID-counter table (MaxID, MaxSortIndexID)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_DataTableDictTB (
    DataTableDictID     INT NOT NULL PRIMARY KEY,
    DataTableName       VARCHAR(200) NULL,
    DataTableCode       VARCHAR(200) NOT NULL UNIQUE,
    MaxID               INT NOT NULL DEFAULT 0,
    MaxSortIndexID      INT NOT NULL DEFAULT 0,
    Remark              VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_DataFieldDictTB (
    DataFieldDictID     INT NOT NULL PRIMARY KEY,
    DataTableDictID     INT NULL,
    DataFieldName       VARCHAR(200) NULL,
    DataFieldCode       VARCHAR(200) NULL,
    FieldTypeCode       VARCHAR(50) NULL,
    FieldSize           INT NULL,
    FieldIsNull         TINYINT(1) NULL,
    Remark              VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

DELIMITER //

-- SELECT * FROM <code> [WHERE <cond>]; TopNum -1 = all rows, else at most TopNum
CREATE PROCEDURE Sys_Dictionary_GetDataTablePR(IN TopNum INT, IN DataTableCode VARCHAR(200), IN SearchCondition TEXT)
BEGIN
    SET @sqlString = CONCAT('SELECT * FROM ', DataTableCode,
        IF(IFNULL(SearchCondition, '') = '', '', CONCAT(' WHERE ', SearchCondition)),
        IF(TopNum = -1, '', CONCAT(' LIMIT ', TopNum)));
    PREPARE objStatement FROM @sqlString;
    EXECUTE objStatement;
    DEALLOCATE PREPARE objStatement;
END //

-- one page (CurrentPageIndex 0-based) ordered by DataKeyCode
CREATE PROCEDURE Sys_Dictionary_GreatPagingPR(IN PageSize INT, IN CurrentPageIndex INT, IN DataTableCode VARCHAR(200),
    IN DataKeyCode VARCHAR(200), IN DESCFlag TINYINT(1), IN SearchCondition TEXT)
BEGIN
    SET @sqlString = CONCAT('SELECT * FROM ', DataTableCode,
        IF(IFNULL(SearchCondition, '') = '', '', CONCAT(' WHERE ', SearchCondition)),
        ' ORDER BY ', DataKeyCode, IF(DESCFlag, ' DESC', ''),
        ' LIMIT ', PageSize, ' OFFSET ', PageSize * CurrentPageIndex);
    PREPARE objStatement FROM @sqlString;
    EXECUTE objStatement;
    DEALLOCATE PREPARE objStatement;
END //

CREATE PROCEDURE Sys_Dictionary_GreatPagingByDateTimePR(IN PageSize INT, IN CurrentPageIndex INT, IN DataTableCode VARCHAR(200),
    IN DataKeyCode VARCHAR(200), IN DESCFlag TINYINT(1), IN SearchCondition TEXT)
BEGIN
    CALL Sys_Dictionary_GreatPagingPR(PageSize, CurrentPageIndex, DataTableCode, DataKeyCode, DESCFlag, SearchCondition);
END //

-- advances the counters of <code> by StepLength and returns the first unused value(s)
CREATE PROCEDURE Sys_Dictionary_GetMaxIDPR(IN DataTableCode VARCHAR(200), IN MaxIDType VARCHAR(20), IN StepLength INT,
    OUT MaxID INT, OUT MaxSortIndexID INT)
BEGIN
    SET @maxID = NULL, @maxSortIndexID = NULL;
    SET @idStep = IF(MaxIDType IN ('MaxID', 'AllMaxID'), StepLength, 0);
    SET @sortIndexStep = IF(MaxIDType IN ('MaxSortIndexID', 'AllMaxID'), StepLength, 0);
    UPDATE Sys_DataTableDictTB
    SET MaxID = (@maxID := Sys_DataTableDictTB.MaxID + @idStep),
        MaxSortIndexID = (@maxSortIndexID := Sys_DataTableDictTB.MaxSortIndexID + @sortIndexStep)
    WHERE Sys_DataTableDictTB.DataTableCode = DataTableCode;
    SET MaxID = IFNULL(@maxID - @idStep + 1, 1), MaxSortIndexID = IFNULL(@maxSortIndexID - @sortIndexStep + 1, 1);
END //

-- resets MaxID of the listed counter rows from the real maximum key of the tables they name
CREATE PROCEDURE Sys_Dictionary_ReCalculateMaxIDPR(IN strID TEXT)
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE dictID INT;
    DECLARE tableCode VARCHAR(200);
    DECLARE objCursor CURSOR FOR
        SELECT DataTableDictID, DataTableCode FROM Sys_DataTableDictTB WHERE FIND_IN_SET(DataTableDictID, REPLACE(strID, ' ', ''));
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN objCursor;
    readLoop: LOOP
        FETCH objCursor INTO dictID, tableCode;
        IF done THEN
            LEAVE readLoop;
        END IF;
        SET @keyCode = SUBSTRING_INDEX(SUBSTRING(tableCode, 5), '_', 1);
        SET @sqlString = CONCAT('SELECT IFNULL(MAX(', LEFT(@keyCode, CHAR_LENGTH(@keyCode) - 2), 'ID), 0) INTO @realMaxID FROM ', tableCode);
        PREPARE objStatement FROM @sqlString;
        EXECUTE objStatement;
        DEALLOCATE PREPARE objStatement;
        UPDATE Sys_DataTableDictTB SET MaxID = @realMaxID WHERE DataTableDictID = dictID;
    END LOOP;
    CLOSE objCursor;
END //

-- renumbers SortIndex 1..n of the rows that match, in the order of StrID (else of the present SortIndex)
CREATE PROCEDURE Sys_Dictionary_IDReSortPR(IN IDCode VARCHAR(200), IN StrID TEXT, IN DataTableCode VARCHAR(200),
    IN SearchCondition TEXT, OUT ReturnValue INT)
BEGIN
    SET @sortIndex = 0;
    SET @sqlString = CONCAT('UPDATE ', DataTableCode, ' SET SortIndex = (@sortIndex := @sortIndex + 1)',
        IF(IFNULL(SearchCondition, '') = '', '', CONCAT(' WHERE ', SearchCondition)),
        ' ORDER BY ', IF(IFNULL(StrID, '') = '', '', CONCAT('FIND_IN_SET(', IDCode, ', ', QUOTE(REPLACE(StrID, ' ', '')), '), ')),
        'SortIndex, ', IDCode);
    PREPARE objStatement FROM @sqlString;
    EXECUTE objStatement;
    SET ReturnValue = ROW_COUNT();
    DEALLOCATE PREPARE objStatement;

    -- a tree (IDPath, SortIndexPath): the last segment of each renumbered row's SortIndexPath becomes its new
    -- SortIndex, and its descendants (by IDPath) take the new prefix
    IF (SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = DataTableCode
        AND COLUMN_NAME IN ('IDPath', 'SortIndexPath')) = 2 THEN
        SET @sqlString = CONCAT('UPDATE ', DataTableCode, ' d JOIN (SELECT IDPath, SortIndexPath, SortIndex FROM ', DataTableCode,
            IF(IFNULL(SearchCondition, '') = '', '', CONCAT(' WHERE ', SearchCondition)), ') r ON d.IDPath LIKE CONCAT(r.IDPath, ''%'')',
            ' SET d.SortIndexPath = CONCAT(LEFT(r.SortIndexPath, CHAR_LENGTH(r.SortIndexPath) - 3), LPAD(r.SortIndex, 3, ''0''),',
            ' SUBSTRING(d.SortIndexPath, CHAR_LENGTH(r.SortIndexPath) + 1))');
        PREPARE objStatement FROM @sqlString;
        EXECUTE objStatement;
        DEALLOCATE PREPARE objStatement;
    END IF;
END //

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Counter rows: one for every table whose IDs are allocated
-- ---------------------------------------------------------------------------------------------
INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (1, '数据表字典', 'Sys_DataTableDictTB', 0, 0, ''),
    (2, '数据字段字典', 'Sys_DataFieldDictTB', 0, 0, '');

-- ---------------------------------------------------------------------------------------------
-- Hash parameters (system variables)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_HashParameterTypeTB (
    HashParameterTypeID     INT NOT NULL PRIMARY KEY,
    HashParameterTypeName   VARCHAR(200) NULL,
    HashParameterTypeCode   VARCHAR(200) NULL,
    HashParameterTypeCodeID INT NULL,
    StateCode               VARCHAR(50) NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_HashParameterTB (
    HashParameterID         INT NOT NULL PRIMARY KEY,
    HashParameterTypeCodeID INT NULL,
    HashKey                 VARCHAR(200) NULL,
    HashValue               TEXT NULL,
    StateCode               VARCHAR(50) NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_HashParameterVW AS
    SELECT p.HashParameterID, p.HashParameterTypeCodeID, p.HashKey, p.HashValue, p.StateCode, p.Remark,
           t.HashParameterTypeID, t.HashParameterTypeName, t.HashParameterTypeCode
    FROM Sys_HashParameterTB p INNER JOIN Sys_HashParameterTypeTB t ON p.HashParameterTypeCodeID = t.HashParameterTypeCodeID;

-- ---------------------------------------------------------------------------------------------
-- Parameters
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_ParameterTypeTB (
    ParameterTypeID         INT NOT NULL PRIMARY KEY,
    StateCode               VARCHAR(50) NULL,
    ParameterTypeName       VARCHAR(200) NULL,
    ParameterTypeCode       VARCHAR(200) NULL,
    ParameterTypeCodeID     INT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_ParameterTB (
    ParameterID             INT NOT NULL PRIMARY KEY,
    StateCode               VARCHAR(50) NULL,
    ParameterTypeCodeID     INT NULL,
    ParameterName           VARCHAR(200) NULL,
    ParameterCodeID         INT NULL,
    ParameterCode           VARCHAR(200) NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_ParameterVW AS
    SELECT p.ParameterID, p.StateCode, p.ParameterTypeCodeID, p.ParameterName, p.ParameterCodeID, p.ParameterCode, p.Remark,
           t.ParameterTypeName, t.ParameterTypeCode
    FROM Sys_ParameterTB p LEFT JOIN Sys_ParameterTypeTB t ON p.ParameterTypeCodeID = t.ParameterTypeCodeID;

-- ---------------------------------------------------------------------------------------------
-- Data templates
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_DataTemplateTypeTB (
    DataTemplateTypeID      INT NOT NULL PRIMARY KEY,
    StateCode               VARCHAR(50) NULL,
    TemplateTypeName        VARCHAR(200) NULL,
    TemplateTypeCode        VARCHAR(200) NULL,
    TemplateTypeCodeID      INT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_DataTemplateTB (
    DataTemplateID          INT NOT NULL PRIMARY KEY,
    StateCode               VARCHAR(50) NULL,
    TemplateTypeCodeID      INT NULL,
    TemplateCode            VARCHAR(200) NULL,
    TemplateName            VARCHAR(200) NULL,
    TemplateCodeID          INT NULL,
    TemplateContent         LONGTEXT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_DataTemplateVW AS
    SELECT d.DataTemplateID, d.StateCode, d.TemplateTypeCodeID, d.TemplateCode, d.TemplateName, d.TemplateCodeID,
           d.TemplateContent, d.Remark, t.TemplateTypeName, t.TemplateTypeCode
    FROM Sys_DataTemplateTB d LEFT JOIN Sys_DataTemplateTypeTB t ON d.TemplateTypeCodeID = t.TemplateTypeCodeID;

-- ---------------------------------------------------------------------------------------------
-- Collections and queues
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_CollectionTB (
    CollectionID            INT NOT NULL PRIMARY KEY,
    CollectionName          VARCHAR(200) NULL,
    CollectionCode          VARCHAR(200) NULL,
    CollectionCodeID        INT NULL,
    BufferTypeCodeID        INT NULL,
    BufferSize              INT NULL,
    StateCodeID             INT NULL,
    ExtData                 TEXT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_CollectionItemTB (
    CollectionItemID        INT NOT NULL PRIMARY KEY,
    CollectionCodeID        INT NULL,
    ItemIndex               INT NULL,
    ItemObject              LONGTEXT NULL,
    INDEX (CollectionCodeID, ItemIndex)
) DEFAULT CHARSET = utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Trace log
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_TraceTB (
    TraceID                 INT NOT NULL PRIMARY KEY,
    TraceTypeCodeID         INT NULL,
    TraceAction             VARCHAR(200) NULL,
    Description             VARCHAR(2000) NULL,
    DataGuid                CHAR(36) NULL,
    TextData                LONGTEXT NULL,
    StartDateTime           DATETIME(3) NULL,
    FinishDateTime          DATETIME(3) NULL,
    ExtData                 TEXT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_TraceVW AS
    SELECT TraceID, TraceTypeCodeID, TraceAction, Description, DataGuid, TextData, StartDateTime, FinishDateTime, ExtData, Remark
    FROM Sys_TraceTB;

-- counter rows
INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (3, '系统变量类型', 'Sys_HashParameterTypeTB', 1, 0, ''),
    (4, '系统变量', 'Sys_HashParameterTB', 4, 0, ''),
    (5, '参数类型', 'Sys_ParameterTypeTB', 0, 0, ''),
    (6, '参数', 'Sys_ParameterTB', 0, 0, ''),
    (7, '数据模板类型', 'Sys_DataTemplateTypeTB', 0, 0, ''),
    (8, '数据模板', 'Sys_DataTemplateTB', 0, 0, ''),
    (9, '通用集合', 'Sys_CollectionTB', 0, 0, ''),
    (10, '通用集合项', 'Sys_CollectionItemTB', 0, 0, ''),
    (11, '跟踪信息', 'Sys_TraceTB', 0, 0, '');

-- the system configuration that the code reads
INSERT INTO Sys_HashParameterTypeTB (HashParameterTypeID, HashParameterTypeName, HashParameterTypeCode, HashParameterTypeCodeID, StateCode, Remark) VALUES
    (1, '系统配置', 'SysConfig', 1, 'Enable', '');
INSERT INTO Sys_HashParameterTB (HashParameterID, HashParameterTypeCodeID, HashKey, HashValue, StateCode, Remark) VALUES
    (1, 1, 'SuperTextPartition', '0', 'Enable', '富文本分表存储'),
    (2, 1, 'AccessoryPartition', '0', 'Enable', '附件分表存储'),
    (3, 1, 'EnablePerformanceMonitor', '1', 'Enable', '启用性能监控'),
    (4, 1, 'PerformanceMonitorTimeSpan', '60000', 'Enable', '性能监控间隔(毫秒)');

-- ---------------------------------------------------------------------------------------------
-- Complex-parameter tree (IDPath "1/5/", NamePath "a/b", SortIndexPath "001/002")
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_ComplexParameterTypeTB (
    ComplexParameterTypeID      INT NOT NULL PRIMARY KEY,
    StateCode                   VARCHAR(50) NULL,
    ComplexParameterTypeName    VARCHAR(200) NULL,
    ComplexParameterTypeCode    VARCHAR(200) NULL,
    ComplexParameterTypeCodeID  INT NULL,
    Remark                      VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_ComplexParameterTB (
    ComplexParameterID          INT NOT NULL PRIMARY KEY,
    ComplexParameterTypeCodeID  INT NULL,
    ParentComplexParameterID    INT NOT NULL DEFAULT 0,
    ComplexParameterLevel       INT NOT NULL DEFAULT 1,
    HasChild                    TINYINT(1) NOT NULL DEFAULT 0,
    ComplexParameterName        VARCHAR(200) NULL,
    ComplexParameterCode        VARCHAR(200) NULL,
    ComplexParameterCodeID      INT NULL,
    StateCodeID                 INT NULL,
    SortIndex                   INT NULL,
    NamePath                    VARCHAR(1000) NULL,
    IDPath                      VARCHAR(1000) NULL,
    SortIndexPath               VARCHAR(1000) NULL,
    Remark                      VARCHAR(2000) NULL,
    ExtData                     TEXT NULL,
    INDEX (ParentComplexParameterID),
    INDEX (IDPath(200))
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_ComplexParameterVW AS
    SELECT c.ComplexParameterID, c.ComplexParameterTypeCodeID, c.ParentComplexParameterID, c.ComplexParameterLevel, c.HasChild,
           c.ComplexParameterName, c.ComplexParameterCode, c.ComplexParameterCodeID, c.StateCodeID, c.SortIndex,
           c.NamePath, c.IDPath, c.SortIndexPath, c.Remark, c.ExtData, t.ComplexParameterTypeName, t.ComplexParameterTypeCode
    FROM Sys_ComplexParameterTB c LEFT JOIN Sys_ComplexParameterTypeTB t ON c.ComplexParameterTypeCodeID = t.ComplexParameterTypeCodeID;

INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (12, '复杂参数类型', 'Sys_ComplexParameterTypeTB', 0, 0, ''),
    (13, '复杂参数', 'Sys_ComplexParameterTB', 0, 0, '');

-- ---------------------------------------------------------------------------------------------
-- Attachments: names, versions, stored data; the accessory type gives the folder (AccessoryTypeCode)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_AccessoryTypeTB (
    AccessoryTypeID         INT NOT NULL PRIMARY KEY,
    StateCodeID             INT NULL,
    AccessoryTypeName       VARCHAR(200) NULL,
    AccessoryTypeCode       VARCHAR(200) NULL,
    AccessoryTypeCodeID     INT NULL UNIQUE,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_AccessoryTB (
    AccessoryID             INT NOT NULL PRIMARY KEY,
    AccessoryTypeCodeID     INT NULL,
    PathFormatCodeID        INT NULL,
    AccessoryName           VARCHAR(500) NULL,
    VerCount                INT NULL,
    SumClickCount           INT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_AccessoryVerTB (
    AccessoryVerID          INT NOT NULL PRIMARY KEY,
    AccessoryID             INT NULL,
    AccessoryGUIDFileName   VARCHAR(200) NULL,
    AccessorySize           BIGINT NULL,
    Account                 VARCHAR(200) NULL,
    VerNo                   INT NULL,
    CreateDateTime          DATETIME(3) NULL,
    UpdateDateTime          DATETIME(3) NULL,
    AccessDateTime          DATETIME(3) NULL,
    AccessModeCodeID        INT NULL,
    StorageModeCodeID       INT NULL,
    AccessoryFileName       VARCHAR(500) NULL,
    ContentType             VARCHAR(200) NULL,
    DataTypeCodeID          INT NULL,
    StateCodeID             INT NULL,
    Remark                  VARCHAR(2000) NULL,
    ClickCount              INT NULL,
    ReferenceID             INT NULL,
    ReferenceCount          INT NULL,
    AccessoryDataID         INT NULL,
    INDEX (AccessoryID, VerNo)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_AccessoryDataTB (
    AccessoryDataID         INT NOT NULL PRIMARY KEY,
    AccessoryData           LONGBLOB NULL,
    FileExtension           VARCHAR(50) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_AccessoryVW AS
    SELECT a.AccessoryID, a.AccessoryTypeCodeID, a.PathFormatCodeID, a.AccessoryName, a.VerCount, a.SumClickCount, t.AccessoryTypeCode
    FROM Sys_AccessoryTB a LEFT JOIN Sys_AccessoryTypeTB t ON a.AccessoryTypeCodeID = t.AccessoryTypeCodeID;

CREATE VIEW Sys_AccessoryVerVW AS
    SELECT v.AccessoryVerID, v.AccessoryID, v.AccessoryGUIDFileName, v.AccessorySize, v.Account, v.VerNo, v.CreateDateTime,
           v.UpdateDateTime, v.AccessDateTime, v.AccessModeCodeID, v.StorageModeCodeID, v.AccessoryFileName, v.ContentType,
           v.DataTypeCodeID, v.StateCodeID, v.Remark, v.ClickCount, v.ReferenceID, v.ReferenceCount, v.AccessoryDataID,
           a.AccessoryTypeCodeID, a.PathFormatCodeID, t.AccessoryTypeCode
    FROM Sys_AccessoryVerTB v INNER JOIN Sys_AccessoryTB a ON v.AccessoryID = a.AccessoryID
         LEFT JOIN Sys_AccessoryTypeTB t ON a.AccessoryTypeCodeID = t.AccessoryTypeCodeID;

DELIMITER //

-- number of attachments that match
CREATE PROCEDURE Sys_Accessory_GetAccessoryCountPR(IN SearchCondition TEXT, OUT RowCount INT)
BEGIN
    SET @sqlString = CONCAT('SELECT COUNT(1) INTO @rowCount FROM Sys_AccessoryVW',
        IF(IFNULL(SearchCondition, '') = '', '', CONCAT(' WHERE ', SearchCondition)));
    PREPARE objStatement FROM @sqlString;
    EXECUTE objStatement;
    DEALLOCATE PREPARE objStatement;
    SET RowCount = @rowCount;
END //

-- one page (CurrentPageIndex 0-based) of the attachments that match, by AccessoryID
CREATE PROCEDURE Sys_Accessory_GetAccessoryDataTableByPagePR(IN PageSize INT, IN CurrentPageIndex INT, IN DESCFlag TINYINT(1), IN SearchCondition TEXT)
BEGIN
    CALL Sys_Dictionary_GreatPagingPR(PageSize, CurrentPageIndex, 'Sys_AccessoryVW', 'AccessoryID', DESCFlag, SearchCondition);
END //

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- File templates (the file itself is an attachment of type 24)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_FileTemplateTypeTB (
    FileTemplateTypeID      INT NOT NULL PRIMARY KEY,
    StateCodeID             INT NULL,
    FileTemplateTypeName    VARCHAR(200) NULL,
    FileTemplateTypeCode    VARCHAR(200) NULL,
    FileTemplateTypeCodeID  INT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_FileTemplateTB (
    FileTemplateID          INT NOT NULL PRIMARY KEY,
    StateCodeID             INT NULL,
    FileTemplateTypeCodeID  INT NULL,
    FileTemplateCode        VARCHAR(200) NULL,
    FileTemplateName        VARCHAR(200) NULL,
    FileTemplateCodeID      INT NULL,
    ExtData                 TEXT NULL,
    Remark                  VARCHAR(2000) NULL,
    FileTemplateAccessoryID INT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_FileTemplateVW AS
    SELECT f.FileTemplateID, f.StateCodeID, f.FileTemplateTypeCodeID, f.FileTemplateCode, f.FileTemplateName, f.FileTemplateCodeID,
           f.ExtData, f.Remark, f.FileTemplateAccessoryID, t.FileTemplateTypeName, t.FileTemplateTypeCode
    FROM Sys_FileTemplateTB f LEFT JOIN Sys_FileTemplateTypeTB t ON f.FileTemplateTypeCodeID = t.FileTemplateTypeCodeID;

INSERT INTO Sys_AccessoryTypeTB (AccessoryTypeID, StateCodeID, AccessoryTypeName, AccessoryTypeCode, AccessoryTypeCodeID, Remark) VALUES
    (1, 1, '通用附件', 'Common', 1, ''),
    (24, 1, '文件模板', 'FileTemplate', 24, '');

INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (14, '附件', 'Sys_AccessoryTB', 0, 0, ''),
    (15, '附件版本', 'Sys_AccessoryVerTB', 0, 0, ''),
    (16, '附件数据', 'Sys_AccessoryDataTB', 0, 0, ''),
    (17, '文件模板类型', 'Sys_FileTemplateTypeTB', 0, 0, ''),
    (18, '文件模板', 'Sys_FileTemplateTB', 0, 0, '');

-- ---------------------------------------------------------------------------------------------
-- Rich text (SuperText): the entry, its text, and the type table that names its type
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_SuperTextTypeTB (
    SuperTextTypeID         INT NOT NULL PRIMARY KEY,
    StateCodeID             INT NULL,
    SuperTextTypeName       VARCHAR(200) NULL,
    SuperTextTypeCode       VARCHAR(200) NULL,
    SuperTextTypeCodeID     INT NULL UNIQUE,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_SuperTextTB (
    SuperTextID             INT NOT NULL PRIMARY KEY,
    SuperTextTypeCodeID     INT NULL,
    ContentClassCodeID      INT NULL,
    TextTitle               VARCHAR(500) NULL,
    KeyWord                 VARCHAR(500) NULL,
    Summary                 VARCHAR(2000) NULL,
    CreatorAccount          VARCHAR(200) NULL,
    CreatorUserID           INT NULL,
    CreatorUserName         VARCHAR(200) NULL,
    InstitutionID           INT NULL,
    InstitutionName         VARCHAR(200) NULL,
    ApproveAccount          VARCHAR(200) NULL,
    ApproveUserID           INT NULL,
    ApproveUserName         VARCHAR(200) NULL,
    CreateDateTime          DATETIME(3) NULL,
    UpdateDateTime          DATETIME(3) NULL,
    AccessoryID             INT NULL,
    StateCodeID             INT NULL,
    ContentPage             INT NULL,
    ContentPageSize         INT NULL,
    ContentPageCount        INT NULL,
    SortIndex               INT NULL,
    ExtData                 TEXT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_SuperTextDataTB (
    SuperTextDataID         INT NOT NULL PRIMARY KEY,
    SuperTextID             INT NULL,
    TextData                LONGTEXT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE VIEW Sys_SuperTextVW AS
    SELECT s.SuperTextID, t.SuperTextTypeName, s.TextTitle, s.KeyWord, s.Summary, s.CreateDateTime, s.UpdateDateTime, s.Remark,
           s.SuperTextTypeCodeID, s.SortIndex, s.ContentClassCodeID, s.AccessoryID, s.StateCodeID, s.ExtData, s.CreatorAccount,
           s.CreatorUserID, s.CreatorUserName, s.ApproveAccount, s.ApproveUserID, s.ApproveUserName, s.ContentPage,
           s.ContentPageSize, s.ContentPageCount, s.InstitutionID, s.InstitutionName
    FROM Sys_SuperTextTB s LEFT JOIN Sys_SuperTextTypeTB t ON s.SuperTextTypeCodeID = t.SuperTextTypeCodeID;

CREATE VIEW Sys_SuperTextDataVW AS
    SELECT d.SuperTextID, s.AccessoryID, d.TextData
    FROM Sys_SuperTextDataTB d INNER JOIN Sys_SuperTextTB s ON d.SuperTextID = s.SuperTextID;

INSERT INTO Sys_SuperTextTypeTB (SuperTextTypeID, StateCodeID, SuperTextTypeName, SuperTextTypeCode, SuperTextTypeCodeID, Remark) VALUES
    (1, 1, '新闻', 'News', 1, '');

INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (19, '超文本', 'Sys_SuperTextTB', 0, 0, ''),
    (20, '超文本数据', 'Sys_SuperTextDataTB', 0, 0, '');

-- ---------------------------------------------------------------------------------------------
-- Performance-counter monitoring: the counters registered, and their samples
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Sys_PerformanceTB (
    PerformanceID           INT NOT NULL PRIMARY KEY,
    MachineName             VARCHAR(200) NULL,
    CategoryName            VARCHAR(200) NULL,
    Counter                 VARCHAR(200) NULL,
    Instance                VARCHAR(200) NULL,
    IsEnableMonitor         TINYINT(1) NULL,
    ExtData                 TEXT NULL,
    Remark                  VARCHAR(2000) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Sys_PerformanceMonitorTB (
    PerformanceMonitorID    INT NOT NULL PRIMARY KEY,
    PerformanceID           INT NULL,
    MonitorValue            DOUBLE NULL,
    CreateYear              INT NULL,
    CreateMonth             INT NULL,
    CreateDay               INT NULL,
    CreateHour              INT NULL,
    CreateMinute            INT NULL,
    INDEX (PerformanceID)
) DEFAULT CHARSET = utf8mb4;

INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (21, '性能计数器', 'Sys_PerformanceTB', 0, 0, ''),
    (22, '性能监控数据', 'Sys_PerformanceMonitorTB', 0, 0, '');

-- the counter of the counter table itself
UPDATE Sys_DataTableDictTB SET MaxID = (SELECT MAX(DataTableDictID) FROM (SELECT DataTableDictID FROM Sys_DataTableDictTB) AS t)
WHERE DataTableCode = 'Sys_DataTableDictTB';
