DROP PROCEDURE IF EXISTS AvailableBillStatus;
DELIMITER //
CREATE PROCEDURE AvailableBillStatus(`@UserTypeID` TINYINT)
BEGIN
  -- the statuses a user type may set a bill to
  SELECT u.BillStatus, IFNULL(m.BillStatusDesc, u.BillStatus) AS BillStatusDesc
  FROM BillStatusUserType u LEFT JOIN BillStatusMas m ON m.BillStatus = u.BillStatus
  WHERE u.UserTypeId = `@UserTypeID` ORDER BY u.BillStatus;
END //
DELIMITER ;
