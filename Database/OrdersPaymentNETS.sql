-- NETS terminal replies to payments (NETSHelperDB).

CREATE TABLE OrdersPaymentNETS (
    UniqueID CHAR(36) NOT NULL,
    OrdersPaymentID CHAR(36) NULL,
    DeviceRequest TEXT NULL,
    DeviceResponse TEXT NULL,
    TransactionTypeVal VARCHAR(50) NULL,
    IsApproved TINYINT(1) NULL,
    ResponseText VARCHAR(255) NULL,
    MerchantName VARCHAR(255) NULL,
    BatchNumber VARCHAR(255) NULL,
    STANval VARCHAR(255) NULL,
    TransactionAmount DECIMAL(18,2) NULL,
    TotalFee DECIMAL(18,2) NULL,
    FeeDueToMerchant DECIMAL(18,2) NULL,
    FeeDueFromMerchant DECIMAL(18,2) NULL,
    CardNumber VARCHAR(255) NULL,
    ExpiryDate DATETIME NULL,
    RespMessage1 VARCHAR(255) NULL,
    RespMessage2 VARCHAR(255) NULL,
    PurchaseFee DECIMAL(18,2) NULL,
    ApprovalCode VARCHAR(255) NULL,
    CardIssuerName VARCHAR(255) NULL,
    AdditionalTransactionInfo TEXT NULL,
    RetreivalReferenceNo VARCHAR(255) NULL,
    CEPASVersion VARCHAR(255) NULL,
    TDTransactionType VARCHAR(255) NULL,
    TDPostCardStatus VARCHAR(255) NULL,
    TDTransactionAmount DECIMAL(18,2) NULL,
    TDTransactionDate DATETIME NULL,
    TDPriorBalance DECIMAL(18,2) NULL,
    TDPostBalance DECIMAL(18,2) NULL,
    TDPostAutoLoad DECIMAL(18,2) NULL,
    CardName VARCHAR(255) NULL,
    POSMessages TEXT NULL,
    ServiceFee DECIMAL(18,2) NULL,
    MerchantID VARCHAR(255) NULL,
    TerminalID VARCHAR(255) NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetOrdersPaymentNETS(IN OrdersPaymentNETSID CHAR(36), IN OrdersPaymentID CHAR(36))
BEGIN
    SELECT t.* FROM OrdersPaymentNETS t
    WHERE (OrdersPaymentNETSID IS NULL OR t.UniqueID = OrdersPaymentNETSID)
        AND (OrdersPaymentID IS NULL OR t.OrdersPaymentID = OrdersPaymentID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrdersPaymentNETS(IN OrdersPaymentNETSID CHAR(36), IN OrdersPaymentID CHAR(36), IN DeviceRequest TEXT, IN DeviceResponse TEXT, IN TransactionType VARCHAR(50), IN IsApproved TINYINT(1), IN ResponseText VARCHAR(255), IN MerchantName VARCHAR(255), IN BatchNumber VARCHAR(255), IN STAN VARCHAR(255), IN TransactionAmount DECIMAL(18,2), IN TotalFee DECIMAL(18,2), IN FeeDueToMerchant DECIMAL(18,2), IN FeeDueFromMerchant DECIMAL(18,2), IN CardNumber VARCHAR(255), IN ExpiryDate DATETIME, IN RespMessage1 VARCHAR(255), IN RespMessage2 VARCHAR(255), IN PurchaseFee DECIMAL(18,2), IN ApprovalCode VARCHAR(255), IN CardIssuerName VARCHAR(255), IN AdditionalTransactionInfo TEXT, IN RetrievalRefNumber VARCHAR(255), IN CEPASVersion VARCHAR(255), IN TDTransactionType VARCHAR(255), IN TDPostCardStatus VARCHAR(255), IN TDTransactionAmount DECIMAL(18,2), IN TDTransactionDateTime DATETIME, IN TDPriorBalance DECIMAL(18,2), IN TDPostBalance DECIMAL(18,2), IN TDPostAutoLoad DECIMAL(18,2), IN CardName VARCHAR(255), IN POSMessages TEXT, IN ServiceFee DECIMAL(18,2), IN MerchantID VARCHAR(255), IN TerminalID VARCHAR(255), IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO OrdersPaymentNETS (UniqueID, OrdersPaymentID, DeviceRequest, DeviceResponse, TransactionTypeVal, IsApproved, ResponseText, MerchantName, BatchNumber, STANval, TransactionAmount, TotalFee, FeeDueToMerchant, FeeDueFromMerchant, CardNumber, ExpiryDate, RespMessage1, RespMessage2, PurchaseFee, ApprovalCode, CardIssuerName, AdditionalTransactionInfo, RetreivalReferenceNo, CEPASVersion, TDTransactionType, TDPostCardStatus, TDTransactionAmount, TDTransactionDate, TDPriorBalance, TDPostBalance, TDPostAutoLoad, CardName, POSMessages, ServiceFee, MerchantID, TerminalID, AdminUserAccountID, IsActive, CreatedDate)
    VALUES (OrdersPaymentNETSID, OrdersPaymentID, DeviceRequest, DeviceResponse, TransactionType, IsApproved, ResponseText, MerchantName, BatchNumber, STAN, TransactionAmount, TotalFee, FeeDueToMerchant, FeeDueFromMerchant, CardNumber, ExpiryDate, RespMessage1, RespMessage2, PurchaseFee, ApprovalCode, CardIssuerName, AdditionalTransactionInfo, RetrievalRefNumber, CEPASVersion, TDTransactionType, TDPostCardStatus, TDTransactionAmount, TDTransactionDateTime, TDPriorBalance, TDPostBalance, TDPostAutoLoad, CardName, POSMessages, ServiceFee, MerchantID, TerminalID, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE OrdersPaymentID = VALUES(OrdersPaymentID), DeviceRequest = VALUES(DeviceRequest), DeviceResponse = VALUES(DeviceResponse), TransactionTypeVal = VALUES(TransactionTypeVal), IsApproved = VALUES(IsApproved), ResponseText = VALUES(ResponseText), MerchantName = VALUES(MerchantName), BatchNumber = VALUES(BatchNumber), STANval = VALUES(STANval), TransactionAmount = VALUES(TransactionAmount), TotalFee = VALUES(TotalFee), FeeDueToMerchant = VALUES(FeeDueToMerchant), FeeDueFromMerchant = VALUES(FeeDueFromMerchant), CardNumber = VALUES(CardNumber), ExpiryDate = VALUES(ExpiryDate), RespMessage1 = VALUES(RespMessage1), RespMessage2 = VALUES(RespMessage2), PurchaseFee = VALUES(PurchaseFee), ApprovalCode = VALUES(ApprovalCode), CardIssuerName = VALUES(CardIssuerName), AdditionalTransactionInfo = VALUES(AdditionalTransactionInfo), RetreivalReferenceNo = VALUES(RetreivalReferenceNo), CEPASVersion = VALUES(CEPASVersion), TDTransactionType = VALUES(TDTransactionType), TDPostCardStatus = VALUES(TDPostCardStatus), TDTransactionAmount = VALUES(TDTransactionAmount), TDTransactionDate = VALUES(TDTransactionDate), TDPriorBalance = VALUES(TDPriorBalance), TDPostBalance = VALUES(TDPostBalance), TDPostAutoLoad = VALUES(TDPostAutoLoad), CardName = VALUES(CardName), POSMessages = VALUES(POSMessages), ServiceFee = VALUES(ServiceFee), MerchantID = VALUES(MerchantID), TerminalID = VALUES(TerminalID), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
