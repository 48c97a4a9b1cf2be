-- Promotions (PromotionDB).

CREATE TABLE Promotion (
    UniqueID CHAR(36) NOT NULL,
    PromotionName VARCHAR(255) NULL,
    PromoType VARCHAR(255) NULL,
    StartDate DATETIME NULL,
    EndDate DATETIME NULL,
    OrderTotalFrom DECIMAL(18,2) NULL,
    OrderTotalTo DECIMAL(18,2) NULL,
    UseFromPrice TINYINT(1) NULL,
    MaxUsage INT NULL,
    AvailableUsage INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetPromotion(IN PromotionID CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME, IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Promotion t
    WHERE (PromotionID IS NULL OR t.UniqueID = PromotionID)
        AND (StartDate IS NULL OR t.EndDate IS NULL OR t.EndDate >= DATE(StartDate))
        AND (EndDate IS NULL OR t.StartDate IS NULL OR t.StartDate < DATE(EndDate) + INTERVAL 1 DAY)
        AND (Keyword IS NULL OR (t.PromotionName LIKE CONCAT('%', Keyword, '%') OR t.PromoType LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdatePromotion(IN PromotionID CHAR(36), IN PromotionName VARCHAR(255), IN PromoType VARCHAR(255), IN StartDate DATETIME, IN EndDate DATETIME, IN OrderTotalFrom DECIMAL(18,2), IN OrderTotalTo DECIMAL(18,2), IN UseFromPrice TINYINT(1), IN MaxUsage INT, IN AvailableUsage INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO Promotion (UniqueID, PromotionName, PromoType, StartDate, EndDate, OrderTotalFrom, OrderTotalTo, UseFromPrice, MaxUsage, AvailableUsage, UserAccountID, IsActive, CreatedDate)
    VALUES (PromotionID, PromotionName, PromoType, StartDate, EndDate, OrderTotalFrom, OrderTotalTo, UseFromPrice, MaxUsage, AvailableUsage, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE PromotionName = VALUES(PromotionName), PromoType = VALUES(PromoType), StartDate = VALUES(StartDate), EndDate = VALUES(EndDate), OrderTotalFrom = VALUES(OrderTotalFrom), OrderTotalTo = VALUES(OrderTotalTo), UseFromPrice = VALUES(UseFromPrice), MaxUsage = VALUES(MaxUsage), AvailableUsage = VALUES(AvailableUsage), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
