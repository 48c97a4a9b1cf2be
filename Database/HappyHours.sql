-- Happy-hour promotions (HappyHourPromoDB).

CREATE TABLE HappyHours (
    UniqueID CHAR(36) NOT NULL PRIMARY KEY,
    PromoName VARCHAR(200) NULL,
    StartTime DATETIME NULL,
    EndTime DATETIME NULL,
    IsEnabled TINYINT(1) NOT NULL DEFAULT 0,
    DisplayStartTime VARCHAR(50) NULL,
    DisplayEndTime VARCHAR(50) NULL,
    CreatedBy CHAR(36) NULL,
    CreatedDate DATETIME NOT NULL
);

DELIMITER //

CREATE PROCEDURE spGetHappyHourPromos(IN PromoID CHAR(36))
BEGIN
    SELECT * FROM HappyHours h WHERE PromoID IS NULL OR h.UniqueID = PromoID ORDER BY h.StartTime;
END //

CREATE PROCEDURE spAddOrUpdateHappyHourPromo(IN PromoID CHAR(36), IN PromoName VARCHAR(200), IN StartTime DATETIME, IN EndTime DATETIME,
    IN IsEnabled TINYINT(1), IN DisplayStartTime VARCHAR(50), IN DisplayEndTime VARCHAR(50), IN CreatedBy CHAR(36))
BEGIN
    INSERT INTO HappyHours (UniqueID, PromoName, StartTime, EndTime, IsEnabled, DisplayStartTime, DisplayEndTime, CreatedBy, CreatedDate)
    VALUES (PromoID, PromoName, StartTime, EndTime, IsEnabled, DisplayStartTime, DisplayEndTime, CreatedBy, NOW())
    ON DUPLICATE KEY UPDATE PromoName = VALUES(PromoName), StartTime = VALUES(StartTime), EndTime = VALUES(EndTime),
        IsEnabled = VALUES(IsEnabled), DisplayStartTime = VALUES(DisplayStartTime), DisplayEndTime = VALUES(DisplayEndTime),
        CreatedBy = VALUES(CreatedBy);
END //

CREATE PROCEDURE spRemoveHappyHourPromos(IN PromoID CHAR(36))
BEGIN
    DELETE FROM HappyHours WHERE UniqueID = PromoID;
END //

DELIMITER ;
