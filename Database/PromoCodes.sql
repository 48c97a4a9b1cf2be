-- Promotion codes (PromoCodesDB).

CREATE TABLE PromoCodes (
    UniqueID CHAR(36) NOT NULL,
    PromoType VARCHAR(255) NULL,
    PromoCode VARCHAR(255) NULL,
    DiscountType VARCHAR(255) NULL,
    Discount DECIMAL(18,2) NULL,
    StartDate DATETIME NULL,
    EndDate DATETIME NULL,
    PriceRangeFrom DECIMAL(18,2) NULL,
    PriceRangeTo DECIMAL(18,2) NULL,
    UseFromPrice TINYINT(1) NULL,
    MaxUsage INT NULL,
    AvailableUsage INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetPromoCode(IN PromoCodeID CHAR(36), IN PromoCode VARCHAR(255), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM PromoCodes t
    WHERE (PromoCodeID IS NULL OR t.UniqueID = PromoCodeID)
        AND (PromoCode IS NULL OR t.PromoCode = PromoCode)
        AND (Keyword IS NULL OR (t.PromoCode LIKE CONCAT('%', Keyword, '%') OR t.PromoType LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdatePromoCode(IN PromoCodeID CHAR(36), IN PromoType VARCHAR(255), IN PromoCode VARCHAR(255), IN DiscountType VARCHAR(255), IN Discount DECIMAL(18,2), IN StartDate DATETIME, IN EndDate DATETIME, IN PriceRangeFrom DECIMAL(18,2), IN PriceRangeTo DECIMAL(18,2), IN UseFromPrice TINYINT(1), IN MaxUsage INT, IN AvailableUsage INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO PromoCodes (UniqueID, PromoType, PromoCode, DiscountType, Discount, StartDate, EndDate, PriceRangeFrom, PriceRangeTo, UseFromPrice, MaxUsage, AvailableUsage, UserAccountID, IsActive, CreatedDate)
    VALUES (PromoCodeID, PromoType, PromoCode, DiscountType, Discount, StartDate, EndDate, PriceRangeFrom, PriceRangeTo, UseFromPrice, MaxUsage, AvailableUsage, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE PromoType = VALUES(PromoType), PromoCode = VALUES(PromoCode), DiscountType = VALUES(DiscountType), Discount = VALUES(Discount), StartDate = VALUES(StartDate), EndDate = VALUES(EndDate), PriceRangeFrom = VALUES(PriceRangeFrom), PriceRangeTo = VALUES(PriceRangeTo), UseFromPrice = VALUES(UseFromPrice), MaxUsage = VALUES(MaxUsage), AvailableUsage = VALUES(AvailableUsage), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
