-- Products of promotions (PromotionDetailsDB).

CREATE TABLE PromotionDetails (
    UniqueID CHAR(36) NOT NULL,
    PromotionID CHAR(36) NULL,
    ProductsID CHAR(36) NULL,
    PromoType VARCHAR(255) NULL,
    DiscountType VARCHAR(255) NULL,
    Discount DECIMAL(18,2) NULL,
    BuyingQty INT NULL,
    DiscountQty INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetPromotionDetails(IN PromotionDetailsID CHAR(36), IN PromotionID CHAR(36), IN ProductsID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM PromotionDetails t
    WHERE (PromotionDetailsID IS NULL OR t.UniqueID = PromotionDetailsID)
        AND (PromotionID IS NULL OR t.PromotionID = PromotionID)
        AND (ProductsID IS NULL OR t.ProductsID = ProductsID)
        AND (Keyword IS NULL OR (t.PromoType LIKE CONCAT('%', Keyword, '%') OR t.DiscountType LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdatePromotionDetails(IN PromotionDetailsID CHAR(36), IN PromotionID CHAR(36), IN ProductsID CHAR(36), IN PromoType VARCHAR(255), IN DiscountType VARCHAR(255), IN Discount DECIMAL(18,2), IN BuyingQty INT, IN DiscountQty INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO PromotionDetails (UniqueID, PromotionID, ProductsID, PromoType, DiscountType, Discount, BuyingQty, DiscountQty, UserAccountID, IsActive, CreatedDate)
    VALUES (PromotionDetailsID, PromotionID, ProductsID, PromoType, DiscountType, Discount, BuyingQty, DiscountQty, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE PromotionID = VALUES(PromotionID), ProductsID = VALUES(ProductsID), PromoType = VALUES(PromoType), DiscountType = VALUES(DiscountType), Discount = VALUES(Discount), BuyingQty = VALUES(BuyingQty), DiscountQty = VALUES(DiscountQty), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
