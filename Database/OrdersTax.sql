-- Taxes applied to orders (TaxDB.SaveOrderTaxation).

CREATE TABLE OrdersTax (
    TaxID CHAR(36) NOT NULL,
    OrdersID CHAR(36) NOT NULL,
    TaxName VARCHAR(255) NULL,
    TaxType VARCHAR(255) NULL,
    TaxValue DECIMAL(18,2) NULL,
    TaxAmount DECIMAL(18,2) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (OrdersID, TaxID)
);

DELIMITER //

CREATE PROCEDURE spGetOrderTaxing(IN OrderID CHAR(36))
BEGIN
    SELECT t.* FROM OrdersTax t
    WHERE (OrderID IS NULL OR t.OrdersID = OrderID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrderTaxing(IN TaxID CHAR(36), IN OrdersID CHAR(36), IN TaxName VARCHAR(255), IN TaxType VARCHAR(255), IN TaxValue DECIMAL(18,2), IN TaxAmount DECIMAL(18,2))
BEGIN
    INSERT INTO OrdersTax (TaxID, OrdersID, TaxName, TaxType, TaxValue, TaxAmount, CreatedDate)
    VALUES (TaxID, OrdersID, TaxName, TaxType, TaxValue, TaxAmount, NOW(6))
    ON DUPLICATE KEY UPDATE TaxName = VALUES(TaxName), TaxType = VALUES(TaxType), TaxValue = VALUES(TaxValue), TaxAmount = VALUES(TaxAmount);
END //

DELIMITER ;
