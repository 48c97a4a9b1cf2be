-- Product sizes (ProductMeasurementDB).

CREATE TABLE ProductMeasurement (
    UniqueID CHAR(36) NOT NULL,
    MeasurementName VARCHAR(255) NULL,
    SequenceNo INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProductMeasurement(IN ProductMeasurementID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM ProductMeasurement t
    WHERE (ProductMeasurementID IS NULL OR t.UniqueID = ProductMeasurementID)
        AND (Keyword IS NULL OR (t.MeasurementName LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateProductMeasurement(IN ProductMeasurementID CHAR(36), IN MeasurementName VARCHAR(255), IN SequenceNo INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO ProductMeasurement (UniqueID, MeasurementName, SequenceNo, UserAccountID, IsActive, CreatedDate)
    VALUES (ProductMeasurementID, MeasurementName, SequenceNo, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE MeasurementName = VALUES(MeasurementName), SequenceNo = VALUES(SequenceNo), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
