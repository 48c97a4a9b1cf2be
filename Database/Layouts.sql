-- Tables of the floor plan (LayoutsDB).

CREATE TABLE Layouts (
    TableID CHAR(36) NOT NULL,
    TableName VARCHAR(255) NULL,
    TableCapacity INT NULL,
    CreatedBy CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    TableType VARCHAR(255) NULL,
    TablePosition VARCHAR(255) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (TableID)
);

DELIMITER //

CREATE PROCEDURE spGetLayouts(IN TableID CHAR(36))
BEGIN
    SELECT t.* FROM Layouts t
    WHERE (TableID IS NULL OR t.TableID = TableID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateLayout(IN TableID CHAR(36), IN TableName VARCHAR(255), IN TableCapacity INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN TableType VARCHAR(255), IN TablePosition VARCHAR(255))
BEGIN
    INSERT INTO Layouts (TableID, TableName, TableCapacity, CreatedBy, IsActive, TableType, TablePosition, CreatedDate)
    VALUES (TableID, TableName, TableCapacity, CreatedBy, IsActive, TableType, TablePosition, NOW(6))
    ON DUPLICATE KEY UPDATE TableName = VALUES(TableName), TableCapacity = VALUES(TableCapacity), CreatedBy = VALUES(CreatedBy), TableType = VALUES(TableType), TablePosition = VALUES(TablePosition);
END //

CREATE PROCEDURE spRemoveLayout(IN TableID CHAR(36))
BEGIN
    DELETE FROM Layouts WHERE Layouts.TableID = TableID;
END //

DELIMITER ;
