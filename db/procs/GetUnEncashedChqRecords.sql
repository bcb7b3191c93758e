DROP PROCEDURE IF EXISTS GetUnEncashedChqRecords;
DELIMITER //
CREATE PROCEDURE GetUnEncashedChqRecords(IN `@Cdate` VARCHAR(10))
BEGIN
  -- Cheques issued on or before the date (dd/MM/yyyy as typed) and not realised by then.
  SET @d = STR_TO_DATE(`@Cdate`, '%d/%m/%Y');
  SELECT i.TokenNo AS tokenno, CONCAT(IFNULL(i.ChequeAlpha, ''), i.ChequeNo) AS chequeno, i.MemberName AS towhom, c.DPCode AS dpcode,
    IFNULL(i.DOCode, c.DOCode) AS docode, i.Amount AS chequeamount
  FROM ChequeInd i JOIN CounterStage c ON c.TokenNo = i.TokenNo
  WHERE i.ChequeNo IS NOT NULL AND DATE(i.ChequeDate) <= @d AND (i.ChequeRealisedDate IS NULL OR DATE(i.ChequeRealisedDate) > @d)
  ORDER BY i.ChequeDate, i.ChequeNo;
END //
DELIMITER ;
