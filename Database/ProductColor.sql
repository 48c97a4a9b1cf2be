-- Product colours (ProductColorDB).

CREATE TABLE ProductColor (
    UniqueID CHAR(36) NOT NULL,
    ColorName VARCHAR(255) NULL,
    SequenceNo INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProductColor(IN ProductColorID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM ProductColor t
    WHERE (ProductColorID IS NULL OR t.UniqueID = ProductColorID)
        AND (Keyword IS NULL OR (t.ColorName LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateProductColor(IN ProductColorID CHAR(36), IN ColorName VARCHAR(255), IN SequenceNo INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO ProductColor (UniqueID, ColorName, SequenceNo, UserAccountID, IsActive, CreatedDate)
    VALUES (ProductColorID, ColorName, SequenceNo, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE ColorName = VALUES(ColorName), SequenceNo = VALUES(SequenceNo), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
