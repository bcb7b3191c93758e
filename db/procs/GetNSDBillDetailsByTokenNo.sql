DROP PROCEDURE IF EXISTS GetNSDBillDetailsByTokenNo;
DELIMITER //
CREATE PROCEDURE GetNSDBillDetailsByTokenNo(IN `@tokenNo` BIGINT)
BEGIN
  -- the NSD total the auditor entered on the pay bill
  SELECT NSDTotal FROM PayBill WHERE TokenNo = `@tokenNo`;
END //
DELIMITER ;
