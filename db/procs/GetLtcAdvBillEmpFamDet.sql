DROP PROCEDURE IF EXISTS GetLtcAdvBillEmpFamDet;
DELIMITER //
CREATE PROCEDURE GetLtcAdvBillEmpFamDet(IN `@TokenNo` BIGINT)
BEGIN
  -- The family members of an LTC bill.
  SELECT TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt FROM LtcAdvBillEmpFam
  WHERE TokenNo = `@TokenNo` ORDER BY MemberNo;
END //
DELIMITER ;
