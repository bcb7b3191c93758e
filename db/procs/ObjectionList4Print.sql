DROP PROCEDURE IF EXISTS ObjectionList4Print;
DELIMITER //
CREATE PROCEDURE ObjectionList4Print(IN `@TokenNo` BIGINT, IN `@Usertypeid` INT)
BEGIN
  -- the objections the auditor recorded on the bill, with the check-list text and rule of each
  SELECT COALESCE(MIN(q.Descr3), MIN(o.ObjectionContent)) AS descr3, COALESCE(MIN(q.Rules), '') AS rules
  FROM BillObjections o
  LEFT JOIN Query q ON q.Orders = o.Orders AND q.Descr3 IS NOT NULL
    AND q.BillType IN (o.BillType, CONCAT(LEFT(o.BillType, 2), '0000'), '00')
  WHERE o.TokenNo = `@TokenNo` AND o.UserTypeId = `@Usertypeid`
  GROUP BY o.Pk, o.Orders ORDER BY o.Orders;
END //
DELIMITER ;
