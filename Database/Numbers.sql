-- Invoice, quotation and delivery-order numbers: each is the highest number of its kind plus one,
-- and a record that already has its number keeps it.

DELIMITER //

CREATE PROCEDURE spGenerateInvoiceForOrders(IN OrdersID CHAR(36))
BEGIN
    DECLARE NextNo INT;
    SELECT COALESCE(MAX(CAST(SUBSTRING(o.InvoiceNo, 4) AS UNSIGNED)), 0) + 1 INTO NextNo FROM Orders o WHERE o.InvoiceNo LIKE 'INV%';
    UPDATE Orders o SET o.InvoiceNo = CONCAT('INV', LPAD(NextNo, 6, '0'))
    WHERE o.UniqueID = OrdersID AND (o.InvoiceNo IS NULL OR o.InvoiceNo = '');
END //

CREATE PROCEDURE spGenerateInvoiceForQuotations(IN QuotationsID CHAR(36))
BEGIN
    DECLARE NextNo INT;
    SELECT COALESCE(MAX(CAST(SUBSTRING(q.QuotationsNumber, 3) AS UNSIGNED)), 0) + 1 INTO NextNo FROM Quotations q WHERE q.QuotationsNumber LIKE 'QT%';
    UPDATE Quotations q SET q.QuotationsNumber = CONCAT('QT', LPAD(NextNo, 6, '0'))
    WHERE q.UniqueID = QuotationsID AND (q.QuotationsNumber IS NULL OR q.QuotationsNumber = '');
END //

-- The next delivery-order number, shared by order lines and quotations.
CREATE FUNCTION fnNextDONumber() RETURNS VARCHAR(255) READS SQL DATA
BEGIN
    DECLARE NextNo INT;
    SELECT COALESCE(MAX(CAST(SUBSTRING(x.DONumber, 3) AS UNSIGNED)), 0) + 1 INTO NextNo
    FROM (SELECT d.DONumber FROM OrdersDetails d WHERE d.DONumber LIKE 'DO%'
          UNION ALL SELECT q.DONumber FROM Quotations q WHERE q.DONumber LIKE 'DO%') x;
    RETURN CONCAT('DO', LPAD(NextNo, 6, '0'));
END //

-- Stamps the given line, or every undelivered line of the order (by ID or invoice number), and
-- returns the line's delivery-order number; NULL when there was nothing to stamp.
CREATE PROCEDURE spGenerateDOForOrders(IN OrdersID CHAR(36), IN OrdersDetailsID CHAR(36), IN InvoiceNo VARCHAR(255))
BEGIN
    DECLARE NewDO VARCHAR(255);
    IF OrdersDetailsID IS NOT NULL THEN
        SELECT d.DONumber INTO NewDO FROM OrdersDetails d WHERE d.UniqueID = OrdersDetailsID;
    END IF;
    IF (NewDO IS NULL OR NewDO = '') AND (OrdersDetailsID IS NOT NULL OR OrdersID IS NOT NULL OR InvoiceNo IS NOT NULL) THEN
        SET NewDO = fnNextDONumber();
        UPDATE OrdersDetails d SET d.DONumber = NewDO, d.DODate = NOW()
        WHERE (d.DONumber IS NULL OR d.DONumber = '')
            AND (OrdersDetailsID IS NULL OR d.UniqueID = OrdersDetailsID)
            AND (OrdersID IS NULL OR d.OrdersID = OrdersID)
            AND (InvoiceNo IS NULL OR d.OrdersID IN (SELECT o.UniqueID FROM Orders o WHERE o.InvoiceNo = InvoiceNo));
        IF ROW_COUNT() = 0 THEN
            SET NewDO = NULL;
        END IF;
    END IF;
    SELECT NewDO AS DONumber;
END //

CREATE PROCEDURE spGenerateDOForQuotations(IN QuotationsID CHAR(36))
BEGIN
    UPDATE Quotations q SET q.DONumber = fnNextDONumber(), q.DODate = NOW()
    WHERE q.UniqueID = QuotationsID AND (q.DONumber IS NULL OR q.DONumber = '');
END //

DELIMITER ;
