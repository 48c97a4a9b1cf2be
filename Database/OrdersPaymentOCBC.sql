-- OCBC terminal replies to payments (OCBCHelperDB).

CREATE TABLE OrdersPaymentOCBC (
    UniqueID CHAR(36) NOT NULL,
    OrdersPaymentID CHAR(36) NULL,
    DeviceRequest TEXT NULL,
    DeviceResponse TEXT NULL,
    SenderIndicator VARCHAR(255) NULL,
    TransactionType VARCHAR(50) NULL,
    MessageVersion VARCHAR(255) NULL,
    ECRReferenceNo VARCHAR(255) NULL,
    Amount DECIMAL(18,2) NULL,
    ResponseCode VARCHAR(255) NULL,
    MerchantID VARCHAR(255) NULL,
    TerminalID VARCHAR(255) NULL,
    PrimaryAccountNumber VARCHAR(255) NULL,
    CardExpiryDate VARCHAR(255) NULL,
    ApprovalCode VARCHAR(255) NULL,
    CardLabel VARCHAR(255) NULL,
    RRN VARCHAR(255) NULL,
    TransactionDateTime DATETIME NULL,
    BatchNo VARCHAR(255) NULL,
    CardType VARCHAR(255) NULL,
    PersonsName VARCHAR(255) NULL,
    TerminalRefNo VARCHAR(255) NULL,
    RedemptionAmount DECIMAL(18,2) NULL,
    NetAmount DECIMAL(18,2) NULL,
    SequenceNo VARCHAR(255) NULL,
    ResponseType VARCHAR(50) NULL,
    IsValidLRC TINYINT(1) NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetOrdersPaymentOCBC(IN OrdersPaymentOCBCID CHAR(36), IN OrdersPaymentID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM OrdersPaymentOCBC t
    WHERE (OrdersPaymentOCBCID IS NULL OR t.UniqueID = OrdersPaymentOCBCID)
        AND (OrdersPaymentID IS NULL OR t.OrdersPaymentID = OrdersPaymentID)
        AND (Keyword IS NULL OR (t.ECRReferenceNo LIKE CONCAT('%', Keyword, '%') OR t.ApprovalCode LIKE CONCAT('%', Keyword, '%') OR t.RRN LIKE CONCAT('%', Keyword, '%') OR t.BatchNo LIKE CONCAT('%', Keyword, '%') OR t.ResponseCode LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrdersPaymentOCBC(IN OrdersPaymentOCBCID CHAR(36), IN OrdersPaymentID CHAR(36), IN DeviceRequest TEXT, IN DeviceResponse TEXT, IN SenderIndicator VARCHAR(255), IN TransactionType VARCHAR(50), IN MessageVersion VARCHAR(255), IN ECRReferenceNo VARCHAR(255), IN Amount DECIMAL(18,2), IN ResponseCode VARCHAR(255), IN MerchantID VARCHAR(255), IN TerminalID VARCHAR(255), IN PrimaryAccountNumber VARCHAR(255), IN CardExpiryDate VARCHAR(255), IN ApprovalCode VARCHAR(255), IN CardLabel VARCHAR(255), IN RRN VARCHAR(255), IN TransactionDateTime DATETIME, IN BatchNo VARCHAR(255), IN CardType VARCHAR(255), IN PersonsName VARCHAR(255), IN TerminalRefNo VARCHAR(255), IN RedemptionAmount DECIMAL(18,2), IN NetAmount DECIMAL(18,2), IN SequenceNo VARCHAR(255), IN ResponseType VARCHAR(50), IN IsValidLRC TINYINT(1), IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO OrdersPaymentOCBC (UniqueID, OrdersPaymentID, DeviceRequest, DeviceResponse, SenderIndicator, TransactionType, MessageVersion, ECRReferenceNo, Amount, ResponseCode, MerchantID, TerminalID, PrimaryAccountNumber, CardExpiryDate, ApprovalCode, CardLabel, RRN, TransactionDateTime, BatchNo, CardType, PersonsName, TerminalRefNo, RedemptionAmount, NetAmount, SequenceNo, ResponseType, IsValidLRC, AdminUserAccountID, IsActive, CreatedDate)
    VALUES (OrdersPaymentOCBCID, OrdersPaymentID, DeviceRequest, DeviceResponse, SenderIndicator, TransactionType, MessageVersion, ECRReferenceNo, Amount, ResponseCode, MerchantID, TerminalID, PrimaryAccountNumber, CardExpiryDate, ApprovalCode, CardLabel, RRN, TransactionDateTime, BatchNo, CardType, PersonsName, TerminalRefNo, RedemptionAmount, NetAmount, SequenceNo, ResponseType, IsValidLRC, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE OrdersPaymentID = VALUES(OrdersPaymentID), DeviceRequest = VALUES(DeviceRequest), DeviceResponse = VALUES(DeviceResponse), SenderIndicator = VALUES(SenderIndicator), TransactionType = VALUES(TransactionType), MessageVersion = VALUES(MessageVersion), ECRReferenceNo = VALUES(ECRReferenceNo), Amount = VALUES(Amount), ResponseCode = VALUES(ResponseCode), MerchantID = VALUES(MerchantID), TerminalID = VALUES(TerminalID), PrimaryAccountNumber = VALUES(PrimaryAccountNumber), CardExpiryDate = VALUES(CardExpiryDate), ApprovalCode = VALUES(ApprovalCode), CardLabel = VALUES(CardLabel), RRN = VALUES(RRN), TransactionDateTime = VALUES(TransactionDateTime), BatchNo = VALUES(BatchNo), CardType = VALUES(CardType), PersonsName = VALUES(PersonsName), TerminalRefNo = VALUES(TerminalRefNo), RedemptionAmount = VALUES(RedemptionAmount), NetAmount = VALUES(NetAmount), SequenceNo = VALUES(SequenceNo), ResponseType = VALUES(ResponseType), IsValidLRC = VALUES(IsValidLRC), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
