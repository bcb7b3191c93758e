DROP PROCEDURE IF EXISTS ECSDataIns;
DELIMITER //
CREATE PROCEDURE ECSDataIns(IN `@xmlData` LONGTEXT)
BEGIN
  -- An ECS text file sent as XML: the root's attributes are the bill (ECSMas), each NewDataSet/Table an employee (ECSData).
  DECLARE i INT DEFAULT 1;
  DECLARE n INT;
  SET @x = `@xmlData`, @lnk = ExtractValue(@x, '/root/@linkcode');
  DELETE FROM ECSData WHERE LinkCode = @lnk AND NOT EXISTS (SELECT 1 FROM CounterStage WHERE Lnkcode = @lnk);
  DELETE FROM ECSMas WHERE LinkCode = @lnk AND NOT EXISTS (SELECT 1 FROM CounterStage WHERE Lnkcode = @lnk);
  INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, NSDeduction, PTax, ECSNet, NOEmployee, DPCode, PAOSTOCode, nsdecs, nsdchq)
  VALUES (@lnk, ExtractValue(@x, '/root/@docode'), ExtractValue(@x, '/root/@billno'), ExtractValue(@x, '/root/@billmonth'),
    ExtractValue(@x, '/root/@billyear'), ExtractValue(@x, '/root/@billnet'), ExtractValue(@x, '/root/@nsdtotal'),
    ExtractValue(@x, '/root/@billptax'), ExtractValue(@x, '/root/@ecsnet'), ExtractValue(@x, '/root/@noofemployees'),
    ExtractValue(@x, '/root/@dpcode'), ExtractValue(@x, '/root/@paosto'), ExtractValue(@x, '/root/@nsdecs'), ExtractValue(@x, '/root/@nsdchq'));
  SET n = ExtractValue(@x, 'count(/root/NewDataSet)');
  WHILE i <= n DO
    SET @i = i;
    INSERT INTO ECSData (LinkCode, BILLSLNO, ECODE, NAME, BNET, NSDTOTAL, PTAX, ECSNET, ACCTNO, BANKCODE, ecs, accttype, ledgno, nature, billtype, docode, BILLNO, billmonth, billyear)
    VALUES (@lnk, ExtractValue(@x, '/root/NewDataSet[$@i]/Table/slno'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/EmpCode'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/EmployeeName'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/BillNet'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/NSDTotal'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/PTax'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/ECSNet'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/AccountNo'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/BankBranchCode'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/Ecs'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/accttype'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/ledgno'),
      ExtractValue(@x, '/root/NewDataSet[$@i]/Table/nature'), ExtractValue(@x, '/root/NewDataSet[$@i]/Table/billtype'),
      ExtractValue(@x, '/root/@docode'), ExtractValue(@x, '/root/@billno'), ExtractValue(@x, '/root/@billmonth'), ExtractValue(@x, '/root/@billyear'));
    SET i = i + 1;
  END WHILE;
END //
DELIMITER ;
