DROP PROCEDURE IF EXISTS CounterStageGet;
DELIMITER //
CREATE PROCEDURE CounterStageGet(`@TokenNo` BIGINT)
BEGIN
  -- a bill's counter record with what input, cheque and pass order left for it, in the order the token details page reads
  SELECT c.TokenNo, c.DPCode, c.DOCode, c.BillType, c.BillSub1, c.BillSub2, c.BillAmount, c.CounterID, c.CounterUserId, c.BillStatus,
    CAST(NULL AS CHAR) AS Auditor1, CAST(NULL AS CHAR) AS Auditor2, CAST(NULL AS CHAR) AS Auditor3, p.InputBy,
    DATE_FORMAT(c.InputDate, '%d/%m/%Y') AS DateCreated, DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS DateUpdated,
    DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS BillPresentedDate, q.ChqDeliveredTo, DATE_FORMAT(q.ChqDyDate, '%d/%m/%Y') AS CqDeliveredDate,
    o.NoofCheques, q.ChequeType AS DdoorInd, q.ChequeNo, o.NPA_NPB, DATE_FORMAT(o.NPA_NPB_Date, '%d/%m/%Y') AS NPA_NPB_Date,
    o.ByCashAmount, o.ByTransferAmount, o.NPA_NPBDoneBy
  FROM CounterStage c
  LEFT JOIN P1 p ON p.TokenNo = c.TokenNo
  LEFT JOIN PassOrder o ON o.TokenNo = c.TokenNo
  LEFT JOIN ChequeInd q ON q.TokenNo = c.TokenNo AND q.MemberNo = (SELECT MIN(MemberNo) FROM ChequeInd WHERE TokenNo = c.TokenNo)
  WHERE c.TokenNo = `@TokenNo`;
END //
DELIMITER ;
