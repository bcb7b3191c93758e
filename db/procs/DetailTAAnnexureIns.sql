DROP PROCEDURE IF EXISTS DetailTAAnnexureIns;
DELIMITER //
CREATE PROCEDURE DetailTAAnnexureIns(IN `@TokenNo` BIGINT, IN `@Gpfno` VARCHAR(20), IN `@GpfSuffix` VARCHAR(10), IN `@BPay` INT, IN `@ScaleofPay` VARCHAR(50),
  IN `@DepStation` VARCHAR(50), IN `@DepDate` DATETIME, IN `@DepTime` VARCHAR(10), IN `@ArrStation` VARCHAR(50), IN `@ArrDate` DATETIME, IN `@ArrTime` VARCHAR(10),
  IN `@Purpose` VARCHAR(100), IN `@KindOfJourney` VARCHAR(50), IN `@NoofKm` VARCHAR(10), IN `@TrainClass` VARCHAR(20), IN `@NoofFares` INT, IN `@RailAmount` INT,
  IN `@BusFare` INT, IN `@RoadOrdRate` INT, IN `@RoadOtherRate` INT, IN `@DANoofDays` INT, IN `@DARate` INT, IN `@DAAmount` INT, IN `@IncidentalCharge` INT,
  IN `@TerminalCharge` INT, IN `@GrandTotal` INT, IN `@Remarks` VARCHAR(200))
BEGIN
  INSERT INTO DetailTAAnnexure (TokenNo, Gpfno, GpfSuffix, BPay, ScaleofPay, DepStation, DepDate, DepTime, ArrStation, ArrDate, ArrTime, Purpose, KindOfJourney,
    NoofKm, TrainClass, NoofFares, RailAmount, BusFare, RoadOrdRate, RoadOtherRate, DANoofDays, DARate, DAAmount, IncidentalCharge, TerminalCharge, GrandTotal, Remarks)
  VALUES (`@TokenNo`, `@Gpfno`, `@GpfSuffix`, `@BPay`, `@ScaleofPay`, `@DepStation`, `@DepDate`, `@DepTime`, `@ArrStation`, `@ArrDate`, `@ArrTime`, `@Purpose`,
    `@KindOfJourney`, `@NoofKm`, `@TrainClass`, `@NoofFares`, `@RailAmount`, `@BusFare`, `@RoadOrdRate`, `@RoadOtherRate`, `@DANoofDays`, `@DARate`, `@DAAmount`,
    `@IncidentalCharge`, `@TerminalCharge`, `@GrandTotal`, `@Remarks`);
END //
DELIMITER ;
