DROP PROCEDURE IF EXISTS GetAMChallanDetails;
DELIMITER //
CREATE PROCEDURE GetAMChallanDetails(IN `@ChallanNo` BIGINT)
BEGIN
  SELECT PaymentType AS Type, DOCode AS Docode, DOType AS DoType, DPCode, GPay AS Amt, DATE_FORMAT(`date`, '%d/%m/%Y') AS Transdate, AMSign
  FROM R1 WHERE ChallanNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '';
END //
DELIMITER ;
