-- Quotation lines (QuotationsDetailsDB).

CREATE TABLE QuotationsDetails (
    UniqueID CHAR(36) NOT NULL,
    QuotationsID CHAR(36) NULL,
    ProductID CHAR(36) NULL,
    ProductName VARCHAR(255) NULL,
    UnitPrice DECIMAL(18,2) NULL,
    OrderPrice DECIMAL(18,2) NULL,
    Quantity INT NULL,
    Amount DECIMAL(18,2) NULL,
    SpecialInstruction TEXT NULL,
    CanApplyDiscount TINYINT(1) NULL,
    Remarks TEXT NULL,
    QuotationsStatus VARCHAR(255) NULL,
    IsMiscellaneous TINYINT(1) NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetQuotationsDetails(IN QuotationsDetailsID CHAR(36), IN QuotationsID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM QuotationsDetails t
    WHERE (QuotationsDetailsID IS NULL OR t.UniqueID = QuotationsDetailsID)
        AND (QuotationsID IS NULL OR t.QuotationsID = QuotationsID)
        AND (Keyword IS NULL OR (t.ProductName LIKE CONCAT('%', Keyword, '%') OR t.Remarks LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateQuotationsDetails(IN QuotationsDetailsID CHAR(36), IN QuotationsID CHAR(36), IN ProductID CHAR(36), IN ProductName VARCHAR(255), IN UnitPrice DECIMAL(18,2), IN OrderPrice DECIMAL(18,2), IN Quantity INT, IN Amount DECIMAL(18,2), IN SpecialInstruction TEXT, IN CanApplyDiscount TINYINT(1), IN Remarks TEXT, IN QuotationsStatus VARCHAR(255), IN IsMiscellaneous TINYINT(1), IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO QuotationsDetails (UniqueID, QuotationsID, ProductID, ProductName, UnitPrice, OrderPrice, Quantity, Amount, SpecialInstruction, CanApplyDiscount, Remarks, QuotationsStatus, IsMiscellaneous, UserAccountID, IsActive, CreatedDate)
    VALUES (QuotationsDetailsID, QuotationsID, ProductID, ProductName, UnitPrice, OrderPrice, Quantity, Amount, SpecialInstruction, CanApplyDiscount, Remarks, QuotationsStatus, IsMiscellaneous, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE QuotationsID = VALUES(QuotationsID), ProductID = VALUES(ProductID), ProductName = VALUES(ProductName), UnitPrice = VALUES(UnitPrice), OrderPrice = VALUES(OrderPrice), Quantity = VALUES(Quantity), Amount = VALUES(Amount), SpecialInstruction = VALUES(SpecialInstruction), CanApplyDiscount = VALUES(CanApplyDiscount), Remarks = VALUES(Remarks), QuotationsStatus = VALUES(QuotationsStatus), IsMiscellaneous = VALUES(IsMiscellaneous), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
