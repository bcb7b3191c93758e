DROP PROCEDURE IF EXISTS PayBillInputIns;
DELIMITER //
CREATE PROCEDURE PayBillInputIns(IN `@xmlData4P1P2` LONGTEXT, IN `@xmlData4P3` LONGTEXT, IN `@xmlData4P4` LONGTEXT)
BEGIN
  -- Keys a bill: the P1 header (attributes of <root>) with its P2 break-up rows, the P3 deductions and P4 CR/OR rows
  -- (DataSet XML rows); rows keyed earlier for the token are replaced. The counter stage gets the input date.
  DECLARE v_tok BIGINT;
  DECLARE v_i, v_n INT;
  SET v_tok = CAST(ExtractValue(`@xmlData4P1P2`, '/root/@tokenno') AS SIGNED);
  DELETE FROM P1 WHERE TokenNo = v_tok;
  DELETE FROM P2 WHERE TokenNo = v_tok;
  DELETE FROM P3 WHERE TokenNo = v_tok;
  DELETE FROM P4 WHERE TokenNo = v_tok;
  INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy,
    gpf_ppo, gpfsuffix, chequeno, AMDate, AMSign, InputDate)
  SELECT v_tok, ExtractValue(x, '/root/@billNature'), ExtractValue(x, '/root/@paymentType'), NULLIF(ExtractValue(x, '/root/@dotype'), ''),
    ExtractValue(x, '/root/@docode'), ExtractValue(x, '/root/@dpcode'), CAST(ExtractValue(x, '/root/@grosspay') AS SIGNED),
    CAST(ExtractValue(x, '/root/@deduction') AS SIGNED), CAST(ExtractValue(x, '/root/@netpay') AS SIGNED),
    CAST(ExtractValue(x, '/root/@nop') AS SIGNED), CAST(ExtractValue(x, '/root/@nod') AS SIGNED), CAST(ExtractValue(x, '/root/@noc') AS SIGNED),
    NULLIF(ExtractValue(x, '/root/@part'), ''), ExtractValue(x, '/root/@inputby'), ExtractValue(x, '/root/@gpf_ppo'),
    ExtractValue(x, '/root/@gpfsuffix'), ExtractValue(x, '/root/@chequeno'), ExtractValue(x, '/root/@AMDate'), ExtractValue(x, '/root/@AMSign'), NOW()
  FROM (SELECT `@xmlData4P1P2` AS x) t;
  SET v_n = ExtractValue(`@xmlData4P1P2`, 'count(/root/NewDataSet/*)'), v_i = 1;
  WHILE v_i <= v_n DO
    INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo, Remarks)
    VALUES (v_tok, ExtractValue(`@xmlData4P1P2`, CONCAT('/root/NewDataSet/*[', v_i, ']/Code')),
      CAST(ExtractValue(`@xmlData4P1P2`, CONCAT('/root/NewDataSet/*[', v_i, ']/Amount')) AS SIGNED),
      NULLIF(ExtractValue(`@xmlData4P1P2`, CONCAT('/root/NewDataSet/*[', v_i, ']/Part')), ''), v_i,
      NULLIF(ExtractValue(`@xmlData4P1P2`, CONCAT('/root/NewDataSet/*[', v_i, ']/Remarks')), ''));
    SET v_i = v_i + 1;
  END WHILE;
  SET v_n = ExtractValue(`@xmlData4P3`, 'count(/p3root/NewDataSet/*)'), v_i = 1;
  WHILE v_i <= v_n DO
    INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo, SANo, SRCode)
    VALUES (v_tok, ExtractValue(`@xmlData4P3`, '/p3root/@mhcode'), ExtractValue(`@xmlData4P3`, CONCAT('/p3root/NewDataSet/*[', v_i, ']/Code')),
      CAST(ExtractValue(`@xmlData4P3`, CONCAT('/p3root/NewDataSet/*[', v_i, ']/Amount')) AS SIGNED),
      NULLIF(ExtractValue(`@xmlData4P3`, CONCAT('/p3root/NewDataSet/*[', v_i, ']/RSANo')), ''), v_i,
      NULLIF(ExtractValue(`@xmlData4P3`, CONCAT('/p3root/NewDataSet/*[', v_i, ']/SANo')), ''),
      NULLIF(ExtractValue(`@xmlData4P3`, CONCAT('/p3root/NewDataSet/*[', v_i, ']/ServiceCode')), ''));
    SET v_i = v_i + 1;
  END WHILE;
  SET v_n = ExtractValue(`@xmlData4P4`, 'count(/p4root/NewDataSet/*)'), v_i = 1;
  WHILE v_i <= v_n DO
    INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo)
    VALUES (v_tok, ExtractValue(`@xmlData4P4`, '/p4root/@nature'), ExtractValue(`@xmlData4P4`, CONCAT('/p4root/NewDataSet/*[', v_i, ']/Code')),
      CAST(ExtractValue(`@xmlData4P4`, CONCAT('/p4root/NewDataSet/*[', v_i, ']/Amount')) AS SIGNED), v_i);
    SET v_i = v_i + 1;
  END WHILE;
  UPDATE CounterStage SET InputDate = NOW() WHERE TokenNo = v_tok;
END //
DELIMITER ;
