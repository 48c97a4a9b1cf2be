-- Happy-hour promotions (HappyHourPromoDB).

CREATE TABLE HappyHours (
    UniqueID CHAR(36) NOT NULL,
    PromoName VARCHAR(255) NULL,
    StartTime DATETIME NULL,
    EndTime DATETIME NULL,
    IsEnabled TINYINT(1) NULL,
    DisplayStartTime VARCHAR(255) NULL,
    DisplayEndTime VARCHAR(255) NULL,
    CreatedBy CHAR(36) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetHappyHourPromos(IN PromoID CHAR(36))
BEGIN
    SELECT t.* FROM HappyHours t
    WHERE (PromoID IS NULL OR t.UniqueID = PromoID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateHappyHourPromo(IN PromoID CHAR(36), IN PromoName VARCHAR(255), IN StartTime DATETIME, IN EndTime DATETIME, IN IsEnabled TINYINT(1), IN DisplayStartTime VARCHAR(255), IN DisplayEndTime VARCHAR(255), IN CreatedBy CHAR(36))
BEGIN
    INSERT INTO HappyHours (UniqueID, PromoName, StartTime, EndTime, IsEnabled, DisplayStartTime, DisplayEndTime, CreatedBy, CreatedDate)
    VALUES (PromoID, PromoName, StartTime, EndTime, IsEnabled, DisplayStartTime, DisplayEndTime, CreatedBy, NOW(6))
    ON DUPLICATE KEY UPDATE PromoName = VALUES(PromoName), StartTime = VALUES(StartTime), EndTime = VALUES(EndTime), IsEnabled = VALUES(IsEnabled), DisplayStartTime = VALUES(DisplayStartTime), DisplayEndTime = VALUES(DisplayEndTime), CreatedBy = VALUES(CreatedBy);
END //

CREATE PROCEDURE spRemoveHappyHourPromos(IN PromoID CHAR(36))
BEGIN
    DELETE FROM HappyHours WHERE UniqueID = PromoID;
END //

DELIMITER ;
