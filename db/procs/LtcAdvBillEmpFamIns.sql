DROP PROCEDURE IF EXISTS LtcAdvBillEmpFamIns;
DELIMITER //
CREATE PROCEDURE LtcAdvBillEmpFamIns(IN `@TokenNo` BIGINT, IN `@MemberNo` INT, IN `@MemberName` VARCHAR(100), IN `@age` INT,
  IN `@Gender` VARCHAR(1), IN `@RelationShip` INT, IN `@OneTwoWay` VARCHAR(1), IN `@JourneyDate` VARCHAR(10), IN `@TicketNo` VARCHAR(15),
  IN `@TicketAmt` BIGINT)
BEGIN
  INSERT INTO LtcAdvBillEmpFam (TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt)
  VALUES (`@TokenNo`, `@MemberNo`, `@MemberName`, `@age`, `@Gender`, `@RelationShip`, `@OneTwoWay`, `@JourneyDate`, `@TicketNo`, `@TicketAmt`);
END //
DELIMITER ;
