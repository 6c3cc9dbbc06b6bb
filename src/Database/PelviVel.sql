-- ObreDor.PelviVel.Common database schema (MariaDB dialect).
-- Loaded by scripts/setup-db.sh into the database named in the "Default" connection string.
SET NAMES utf8mb4;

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
END //

DELIMITER ;

-- ---------------------------------------------------------------------------------------------
-- Counter rows: one for every table whose IDs are allocated
-- ---------------------------------------------------------------------------------------------
INSERT INTO Sys_DataTableDictTB (DataTableDictID, DataTableName, DataTableCode, MaxID, MaxSortIndexID, Remark) VALUES
    (1, '数据表字典', 'Sys_DataTableDictTB', 0, 0, ''),
    (2, '数据字段字典', 'Sys_DataFieldDictTB', 0, 0, '');

UPDATE Sys_DataTableDictTB SET MaxID = (SELECT MAX(DataTableDictID) FROM (SELECT DataTableDictID FROM Sys_DataTableDictTB) AS t)
WHERE DataTableCode = 'Sys_DataTableDictTB';
