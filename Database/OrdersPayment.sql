-- Payments of orders (OrdersPaymentDB).

CREATE TABLE OrdersPayment (
    UniqueID CHAR(36) NOT NULL,
    OrdersID CHAR(36) NULL,
    PaidAmount DECIMAL(18,2) NULL,
    PaymentMethod VARCHAR(255) NULL,
    PaymentType VARCHAR(255) NULL,
    PaymentStatus VARCHAR(255) NULL,
    TransactionReference VARCHAR(255) NULL,
    Comments TEXT NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetOrdersPayment(IN OrdersPaymentID CHAR(36), IN OrdersID CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT t.* FROM OrdersPayment t
    WHERE (OrdersPaymentID IS NULL OR t.UniqueID = OrdersPaymentID)
        AND (OrdersID IS NULL OR t.OrdersID = OrdersID)
        AND (FromDate IS NULL OR t.CreatedDate >= DATE(FromDate))
        AND (ToDate IS NULL OR t.CreatedDate < DATE(ToDate) + INTERVAL 1 DAY)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrdersPayment(IN OrdersPaymentID CHAR(36), IN OrdersID CHAR(36), IN PaidAmount DECIMAL(18,2), IN PaymentMethod VARCHAR(255), IN PaymentType VARCHAR(255), IN PaymentStatus VARCHAR(255), IN TransactionReference VARCHAR(255), IN Comments TEXT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO OrdersPayment (UniqueID, OrdersID, PaidAmount, PaymentMethod, PaymentType, PaymentStatus, TransactionReference, Comments, AdminUserAccountID, IsActive, CreatedDate)
    VALUES (OrdersPaymentID, OrdersID, PaidAmount, PaymentMethod, PaymentType, PaymentStatus, TransactionReference, Comments, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE OrdersID = VALUES(OrdersID), PaidAmount = VALUES(PaidAmount), PaymentMethod = VALUES(PaymentMethod), PaymentType = VALUES(PaymentType), PaymentStatus = VALUES(PaymentStatus), TransactionReference = VALUES(TransactionReference), Comments = VALUES(Comments), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
