-- Tax rates (TaxDB).

CREATE TABLE Tax (
    TaxID CHAR(36) NOT NULL,
    TaxName VARCHAR(255) NULL,
    TaxDescription VARCHAR(255) NULL,
    TaxType VARCHAR(255) NULL,
    TaxValue DECIMAL(18,2) NULL,
    CreatedBy CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    ApplyTaxAsDefault TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (TaxID)
);

DELIMITER //

CREATE PROCEDURE spGetTaxes(IN TaxID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Tax t
    WHERE (TaxID IS NULL OR t.TaxID = TaxID)
        AND (Keyword IS NULL OR (t.TaxName LIKE CONCAT('%', Keyword, '%') OR t.TaxDescription LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateTax(IN TaxID CHAR(36), IN TaxName VARCHAR(255), IN TaxDescription VARCHAR(255), IN TaxType VARCHAR(255), IN TaxValue DECIMAL(18,2), IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN ApplyTaxAsDefault TINYINT(1))
BEGIN
    INSERT INTO Tax (TaxID, TaxName, TaxDescription, TaxType, TaxValue, CreatedBy, IsActive, ApplyTaxAsDefault, CreatedDate)
    VALUES (TaxID, TaxName, TaxDescription, TaxType, TaxValue, CreatedBy, IsActive, ApplyTaxAsDefault, NOW(6))
    ON DUPLICATE KEY UPDATE TaxName = VALUES(TaxName), TaxDescription = VALUES(TaxDescription), TaxType = VALUES(TaxType), TaxValue = VALUES(TaxValue), CreatedBy = VALUES(CreatedBy), IsActive = VALUES(IsActive), ApplyTaxAsDefault = VALUES(ApplyTaxAsDefault);
END //

CREATE PROCEDURE spRemoveTax(IN TaxID CHAR(36))
BEGIN
    DELETE FROM Tax WHERE Tax.TaxID = TaxID;
END //

DELIMITER ;
