-- Newsletter subscriptions (SubscriptionDB).

CREATE TABLE Subscription (
    UniqueID CHAR(36) NOT NULL,
    Salutaion VARCHAR(255) NULL,
    FullName VARCHAR(255) NULL,
    Email VARCHAR(255) NULL,
    CompanyName VARCHAR(255) NULL,
    IsSubscribed TINYINT(1) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetSubscription(IN SubscriptionID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Subscription t
    WHERE (SubscriptionID IS NULL OR t.UniqueID = SubscriptionID)
        AND (Keyword IS NULL OR (t.FullName LIKE CONCAT('%', Keyword, '%') OR t.Email LIKE CONCAT('%', Keyword, '%') OR t.CompanyName LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateSubscription(IN SubscriptionID CHAR(36), IN Salutaion VARCHAR(255), IN FullName VARCHAR(255), IN Email VARCHAR(255), IN CompanyName VARCHAR(255), IN IsSubscribed TINYINT(1), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO Subscription (UniqueID, Salutaion, FullName, Email, CompanyName, IsSubscribed, IsActive, CreatedDate)
    VALUES (SubscriptionID, Salutaion, FullName, Email, CompanyName, IsSubscribed, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE Salutaion = VALUES(Salutaion), FullName = VALUES(FullName), Email = VALUES(Email), CompanyName = VALUES(CompanyName), IsSubscribed = VALUES(IsSubscribed), IsActive = VALUES(IsActive);
END //

DELIMITER ;
