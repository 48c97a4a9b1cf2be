-- Order lines (OrdersDetailsDB).

CREATE TABLE OrdersDetails (
    UniqueID CHAR(36) NOT NULL,
    OrdersID CHAR(36) NULL,
    ProductID CHAR(36) NULL,
    ProductName VARCHAR(255) NULL,
    UnitPrice DECIMAL(18,2) NULL,
    OrderPrice DECIMAL(18,2) NULL,
    DiscountType VARCHAR(255) NULL,
    DiscountValue DECIMAL(18,2) NULL,
    Quantity INT NULL,
    DiscountQuantity INT NULL,
    Amount DECIMAL(18,2) NULL,
    SpecialInstruction TEXT NULL,
    CanApplyDiscount TINYINT(1) NULL,
    Remarks TEXT NULL,
    DONumber VARCHAR(255) NULL,
    DODate DATETIME NULL,
    OrderStatus VARCHAR(255) NULL,
    IsMiscellaneous TINYINT(1) NULL,
    SequenceNo INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetOrdersDetails(IN OrdersDetailsID CHAR(36), IN OrdersID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM OrdersDetails t
    WHERE (OrdersDetailsID IS NULL OR t.UniqueID = OrdersDetailsID)
        AND (OrdersID IS NULL OR t.OrdersID = OrdersID)
        AND (Keyword IS NULL OR (t.ProductName LIKE CONCAT('%', Keyword, '%') OR t.DONumber LIKE CONCAT('%', Keyword, '%') OR t.Remarks LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrdersDetails(IN OrdersDetailsID CHAR(36), IN OrdersID CHAR(36), IN ProductID CHAR(36), IN ProductName VARCHAR(255), IN UnitPrice DECIMAL(18,2), IN OrderPrice DECIMAL(18,2), IN DiscountType VARCHAR(255), IN DiscountValue DECIMAL(18,2), IN Quantity INT, IN DiscountQuantity INT, IN Amount DECIMAL(18,2), IN SpecialInstruction TEXT, IN CanApplyDiscount TINYINT(1), IN Remarks TEXT, IN DONumber VARCHAR(255), IN DODate DATETIME, IN OrderStatus VARCHAR(255), IN IsMiscellaneous TINYINT(1), IN SequenceNo INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO OrdersDetails (UniqueID, OrdersID, ProductID, ProductName, UnitPrice, OrderPrice, DiscountType, DiscountValue, Quantity, DiscountQuantity, Amount, SpecialInstruction, CanApplyDiscount, Remarks, DONumber, DODate, OrderStatus, IsMiscellaneous, SequenceNo, UserAccountID, IsActive, CreatedDate)
    VALUES (OrdersDetailsID, OrdersID, ProductID, ProductName, UnitPrice, OrderPrice, DiscountType, DiscountValue, Quantity, DiscountQuantity, Amount, SpecialInstruction, CanApplyDiscount, Remarks, DONumber, DODate, OrderStatus, IsMiscellaneous, SequenceNo, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE OrdersID = VALUES(OrdersID), ProductID = VALUES(ProductID), ProductName = VALUES(ProductName), UnitPrice = VALUES(UnitPrice), OrderPrice = VALUES(OrderPrice), DiscountType = VALUES(DiscountType), DiscountValue = VALUES(DiscountValue), Quantity = VALUES(Quantity), DiscountQuantity = VALUES(DiscountQuantity), Amount = VALUES(Amount), SpecialInstruction = VALUES(SpecialInstruction), CanApplyDiscount = VALUES(CanApplyDiscount), Remarks = VALUES(Remarks), DONumber = VALUES(DONumber), DODate = VALUES(DODate), OrderStatus = VALUES(OrderStatus), IsMiscellaneous = VALUES(IsMiscellaneous), SequenceNo = VALUES(SequenceNo), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

CREATE PROCEDURE spRemoveOrdersDetails(IN OrdersDetailsID CHAR(36))
BEGIN
    DELETE FROM OrdersDetails WHERE UniqueID = OrdersDetailsID;
END //

DELIMITER ;
