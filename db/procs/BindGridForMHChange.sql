DROP PROCEDURE IF EXISTS BindGridForMHChange;
DELIMITER //
CREATE PROCEDURE BindGridForMHChange(IN `@TOkenNo` BIGINT)
BEGIN
  SELECT TokenNo, DOCode, DPCode, BillType, BillAmount, ChangedBy, ChangedOn FROM MHCodeChangeHistory
  WHERE TokenNo = `@TOkenNo` AND IFNULL(ApprovedBy, '') = '';
END //
DELIMITER ;
