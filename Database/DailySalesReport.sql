-- The till's figures for a business day (DailySalesReportDB).

CREATE TABLE DailySalesReport (
    DailyReportID CHAR(36) NOT NULL,
    ReportDate DATETIME NULL,
    CashRegisterBalance DECIMAL(18,2) NULL,
    OpeningBalance DECIMAL(18,2) NULL,
    MoneyIn DECIMAL(18,2) NULL,
    MoneyOut DECIMAL(18,2) NULL,
    ReconcileAmount DECIMAL(18,2) NULL,
    Remarks TEXT NULL,
    ReportStatus VARCHAR(255) NULL,
    CreatedBy CHAR(36) NULL,
    OpeningRemarks TEXT NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (DailyReportID)
);

DELIMITER //

CREATE PROCEDURE spGetDailySalesReport(IN ReportID CHAR(36), IN ReportDate DATETIME)
BEGIN
    SELECT t.* FROM DailySalesReport t
    WHERE (ReportID IS NULL OR t.DailyReportID = ReportID)
        AND (ReportDate IS NULL OR DATE(t.ReportDate) = DATE(ReportDate))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateDailySalesReport(IN ReportID CHAR(36), IN ReportDate DATETIME, IN CashRegisterBalance DECIMAL(18,2), IN OpeningBalance DECIMAL(18,2), IN MoneyIn DECIMAL(18,2), IN MoneyOut DECIMAL(18,2), IN ReconcileAmount DECIMAL(18,2), IN Remarks TEXT, IN ReportStatus VARCHAR(255), IN CreatedBy CHAR(36), IN OpeningRemarks TEXT)
BEGIN
    INSERT INTO DailySalesReport (DailyReportID, ReportDate, CashRegisterBalance, OpeningBalance, MoneyIn, MoneyOut, ReconcileAmount, Remarks, ReportStatus, CreatedBy, OpeningRemarks, CreatedDate)
    VALUES (ReportID, ReportDate, CashRegisterBalance, OpeningBalance, MoneyIn, MoneyOut, ReconcileAmount, Remarks, ReportStatus, CreatedBy, OpeningRemarks, NOW(6))
    ON DUPLICATE KEY UPDATE ReportDate = VALUES(ReportDate), CashRegisterBalance = VALUES(CashRegisterBalance), OpeningBalance = VALUES(OpeningBalance), MoneyIn = VALUES(MoneyIn), MoneyOut = VALUES(MoneyOut), ReconcileAmount = VALUES(ReconcileAmount), Remarks = VALUES(Remarks), ReportStatus = VALUES(ReportStatus), CreatedBy = VALUES(CreatedBy), OpeningRemarks = VALUES(OpeningRemarks);
END //

DELIMITER ;
