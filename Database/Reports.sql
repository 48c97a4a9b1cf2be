-- Reports over the orders placed between FromDate and ToDate (whole days, either may be NULL).
-- Cancelled and inactive orders are left out.

DELIMITER //

CREATE FUNCTION fnInReport(CreatedDate DATETIME(6), FromDate DATETIME, ToDate DATETIME) RETURNS TINYINT(1) DETERMINISTIC
RETURN (FromDate IS NULL OR CreatedDate >= DATE(FromDate)) AND (ToDate IS NULL OR CreatedDate < DATE(ToDate) + INTERVAL 1 DAY) //

CREATE FUNCTION fnCounts(IsActive TINYINT(1), OrderStatus VARCHAR(255)) RETURNS TINYINT(1) DETERMINISTIC
RETURN IsActive = 1 AND COALESCE(LOWER(OrderStatus), '') <> 'canceled' //

CREATE PROCEDURE spRptGetTop20Products(IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT p.ProductCode, p.ProductName, SUM(d.Quantity) AS QuantitySold, SUM(d.Amount) AS SalesAmount
    FROM OrdersDetails d JOIN Orders o ON o.UniqueID = d.OrdersID JOIN Products p ON p.UniqueID = d.ProductID
    WHERE fnCounts(o.IsActive, o.OrderStatus) AND fnInReport(o.CreatedDate, FromDate, ToDate)
    GROUP BY p.UniqueID, p.ProductCode, p.ProductName
    ORDER BY QuantitySold DESC, p.ProductName
    LIMIT 20;
END //

CREATE PROCEDURE spRptGetProductsNeverPurchased(IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT p.ProductCode, p.ProductName, p.UnitPrice, p.ActualStock
    FROM Products p
    WHERE p.IsActive = 1 AND NOT EXISTS (
        SELECT 1 FROM OrdersDetails d JOIN Orders o ON o.UniqueID = d.OrdersID
        WHERE d.ProductID = p.UniqueID AND fnCounts(o.IsActive, o.OrderStatus) AND fnInReport(o.CreatedDate, FromDate, ToDate))
    ORDER BY p.ProductName;
END //

-- Customers with the number and the total of their orders, ranked by the one ByTotal picks.
CREATE PROCEDURE spRptCustomers(IN FromDate DATETIME, IN ToDate DATETIME, IN ByTotal TINYINT(1))
BEGIN
    SELECT u.FirstName, u.LastName, u.Email, u.MobileNo, COUNT(*) AS NoOfOrders, SUM(o.Total) AS OrderTotal
    FROM Orders o JOIN UserAccount u ON u.UniqueID = o.UsersAccountID
    WHERE fnCounts(o.IsActive, o.OrderStatus) AND fnInReport(o.CreatedDate, FromDate, ToDate)
    GROUP BY u.UniqueID, u.FirstName, u.LastName, u.Email, u.MobileNo
    ORDER BY IF(ByTotal, SUM(o.Total), COUNT(*)) DESC, IF(ByTotal, COUNT(*), SUM(o.Total)) DESC;
END //

CREATE PROCEDURE spRptGetCustomersByNoofOrders(IN FromDate DATETIME, IN ToDate DATETIME)
    CALL spRptCustomers(FromDate, ToDate, 0) //

CREATE PROCEDURE spRptGetCustomersByOrderTotal(IN FromDate DATETIME, IN ToDate DATETIME)
    CALL spRptCustomers(FromDate, ToDate, 1) //

CREATE PROCEDURE spRptGetRegisteredCustomers(IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT u.UserName, u.FirstName, u.LastName, u.Email, u.MobileNo, u.CreatedDate AS RegisteredDate
    FROM UserAccount u
    WHERE LOWER(TRIM(u.UserRoleType)) = 'user' AND u.IsActive = 1 AND fnInReport(u.CreatedDate, FromDate, ToDate)
    ORDER BY u.CreatedDate;
END //

CREATE PROCEDURE spRptGetSales(IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT o.CreatedDate AS OrderDate, o.OrderNumber, o.InvoiceNo, o.FirstName, o.LastName, o.SubTotal,
        COALESCE(o.Discount, 0) + COALESCE(o.TotalDiscount, 0) + COALESCE(o.HappyHoursDiscount, 0) AS Discount, o.GST, o.ServiceTax, o.Total, o.PaidAmount,
        o.PaymentMethod, o.PaymentStatus, o.OrderStatus
    FROM Orders o
    WHERE fnCounts(o.IsActive, o.OrderStatus) AND fnInReport(o.CreatedDate, FromDate, ToDate)
    ORDER BY o.CreatedDate;
END //

CREATE PROCEDURE spRptGetTotalOrderDetails(IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT o.CreatedDate AS OrderDate, o.OrderNumber, o.InvoiceNo, o.TableNumber, d.ProductName, d.Quantity,
        d.OrderPrice, d.Amount, o.Total AS OrderTotal, o.PaymentMethod, o.OrderStatus,
        CONCAT_WS(' ', a.FirstName, a.LastName) AS Cashier
    FROM Orders o JOIN OrdersDetails d ON d.OrdersID = o.UniqueID LEFT JOIN UserAccount a ON a.UniqueID = o.AdminUserAccountID
    WHERE fnCounts(o.IsActive, o.OrderStatus) AND fnInReport(o.CreatedDate, FromDate, ToDate)
    ORDER BY o.CreatedDate, d.CreatedDate;
END //

DELIMITER ;
