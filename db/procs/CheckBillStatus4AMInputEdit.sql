DROP PROCEDURE IF EXISTS CheckBillStatus4AMInputEdit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4AMInputEdit(IN `@TokenNo` BIGINT)
BEGIN
  -- An AM token: AM date (dd/MM/yyyy), bill no, DP code, nature, sign, bill type, SR/SA no.
  SELECT DATE_FORMAT(STR_TO_DATE(AMDate, '%m/%d/%Y'), '%d/%m/%Y') AS AMDate, CAST(TokenNo AS CHAR) AS BillNo, DPCode, Nature, AMSign, BillType, SRSANo
  FROM P1 WHERE TokenNo = `@TokenNo` AND IFNULL(AMSign, '') <> '';
END //
DELIMITER ;
