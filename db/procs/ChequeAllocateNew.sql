DROP PROCEDURE IF EXISTS ChequeAllocateNew;
DELIMITER //
CREATE PROCEDURE ChequeAllocateNew(`@startno` BIGINT, `@endno` BIGINT, `@chequedate` VARCHAR(10), `@chqstartingalpha` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  -- numbers the waiting cheques in turn from the first to the last leaf given, individual cheques first
  DECLARE leaves BIGINT DEFAULT GREATEST(`@endno` - `@startno` + 1, 0);
  SET @chqno = `@startno` - 1;
  UPDATE ChequeInd SET ChequeNo = (@chqno := @chqno + 1), ChequeAlpha = `@chqstartingalpha`,
    ChequeDate = STR_TO_DATE(`@chequedate`, '%d-%m-%Y')
  WHERE TOCode = `@TOCode` AND ChequeType <> 'd' AND ChequeNo IS NULL
    AND TokenNo IN (SELECT TokenNo FROM CounterStage WHERE BillStatus = 12)
  ORDER BY TokenNo, MemberNo LIMIT leaves;
  SET leaves = GREATEST(`@endno` - @chqno, 0);
  UPDATE ChequeDO SET ChequeNo = (@chqno := @chqno + 1), ChequeDate = STR_TO_DATE(`@chequedate`, '%d-%m-%Y')
  WHERE TOCode = `@TOCode` AND ChequeNo IS NULL
  ORDER BY DOCode LIMIT leaves;
  UPDATE ChequeInd i JOIN ChequeDO d ON d.DOChequeID = i.DOChequeID
  SET i.ChequeNo = d.ChequeNo, i.ChequeAlpha = `@chqstartingalpha`, i.ChequeDate = d.ChequeDate
  WHERE i.ChequeNo IS NULL AND d.ChequeNo IS NOT NULL;
END //
DELIMITER ;
