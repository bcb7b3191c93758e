DROP PROCEDURE IF EXISTS PassOrderIns;
DELIMITER //
CREATE PROCEDURE PassOrderIns(IN `@tokenNo` BIGINT, IN `@NPA_NPB` VARCHAR(1), IN `@NPA_NPB_Date` VARCHAR(10), IN `@ByCashAmount` BIGINT,
  IN `@ByTransferAmount` BIGINT, IN `@NoofCheques` INT, IN `@NPA_NPBDoneBy` VARCHAR(6))
BEGIN
  -- records the pass order of a token (dd/MM/yyyy date), or replaces the one made before
  DECLARE v_date DATETIME DEFAULT STR_TO_DATE(`@NPA_NPB_Date`, '%d/%m/%Y');
  IF EXISTS (SELECT 1 FROM PassOrder WHERE TokenNo = `@tokenNo`) THEN
    UPDATE PassOrder SET NPA_NPB = `@NPA_NPB`, NPA_NPB_Date = v_date, ByCashAmount = `@ByCashAmount`, ByTransferAmount = `@ByTransferAmount`,
      NoofCheques = `@NoofCheques`, NPA_NPBDoneBy = `@NPA_NPBDoneBy` WHERE TokenNo = `@tokenNo`;
  ELSE
    INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy)
    SELECT `@tokenNo`, `@NPA_NPB`, v_date, `@ByCashAmount`, `@ByTransferAmount`, `@NoofCheques`, `@NPA_NPBDoneBy`
    FROM CounterStage WHERE TokenNo = `@tokenNo`;
  END IF;
END //
DELIMITER ;
