DROP PROCEDURE IF EXISTS LtcAdvBillEmpFamUpd;
DELIMITER //
CREATE PROCEDURE LtcAdvBillEmpFamUpd(IN `@TokenNo` BIGINT, IN `@MemberNo` INT, IN `@MemberName` VARCHAR(100), IN `@age` INT,
  IN `@Gender` VARCHAR(1), IN `@RelationShip` INT, IN `@OneTwoWay` VARCHAR(1), IN `@JourneyDate` VARCHAR(10), IN `@TicketNo` VARCHAR(15),
  IN `@TicketAmt` BIGINT)
BEGIN
  UPDATE LtcAdvBillEmpFam SET MemberName = `@MemberName`, Age = `@age`, Gender = `@Gender`, RelationShip = `@RelationShip`, OneTwoWay =
    `@OneTwoWay`, JourneyDate = `@JourneyDate`, TicketNo = `@TicketNo`, TicketAmt = `@TicketAmt`
  WHERE TokenNo = `@TokenNo` AND MemberNo = `@MemberNo`;
END //
DELIMITER ;
