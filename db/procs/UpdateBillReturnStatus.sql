DROP PROCEDURE IF EXISTS UpdateBillReturnStatus;
DELIMITER //
CREATE PROCEDURE UpdateBillReturnStatus(IN `@TokenNo` BIGINT, IN `@ReturnBy` VARCHAR(50), IN `@BillReturnToWhom` VARCHAR(100))
BEGIN
  -- The rejected bill goes back to the department: status 9 (returned), by whom, when and to whom.
  UPDATE CounterStage SET BillStatus = 9, ReturnBy = `@ReturnBy`, ReturnDate = NOW(), ReturnTo = `@BillReturnToWhom`
  WHERE TokenNo = `@TokenNo` AND BillStatus = 23;
END //
DELIMITER ;
