-- ECS (u15), budget (u17), CTA (u31) and admin report jobs.
-- The office's current salary ECS settlement date and batch serial, as the ECS date assignment leaves them.
UPDATE ControlMas SET SalEcsSetDate = '15/12/2026', ecsbatch = '1' WHERE TOCode = '0101';
-- A passed ECS salary bill with its employees (net-account-bank code encrypted in evalue, as the ECS upload leaves it) not yet in a batch.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode, InputDate) VALUES
  (202601010031001, '0101', '205400095AA0101', '10001', '100000', 36000, 1, 'u1', '', '1', 'L31001', 0, 7, '2026-12-01 10:00:00', '2026-12-05', 'C', '2026-12-01 11:00:00');
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, PTax, NSDeduction, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType) VALUES
  ('L31001', '10001', '031', 11, 2026, 36000, 1000, 0, 35000, 2, '205400095AA0101', '0101', '100000');
INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, NSDTOTAL, PTAX, ECSNET, BANKCODE, ACCTNO, BILLNO, docode, ecs, dpcode, accttype, evalue) VALUES
  ('L31001', 'E31011', 1, 'R. Selvi', 21500, 0, 500, 21000, '320010001', '31000011', '031', '10001', 'S', '205400095AA0101', '10',
   'J3p5bTNKxML5LlvJ1FnKAaFa7MKsZhjBYqXsMxsV0ngNzfHK0CqHK8J8PdawrnrRkJPMftiV+VAFTnrHGcUfJw=='),
  ('L31001', 'E31012', 2, 'M. Ganesh', 14500, 0, 500, 14000, '320020001', '31000012', '031', '10001', 'S', '205400095AA0101', '10',
   'E3EIT0S9omn+Ja7KMY2EWIbMlmfRbcj75Ybr5eXkhuJ5w7GXyJdHrXmtjk6J44Ql59jcg8cBG6/JP2bOY6XWfw==');
-- Passed ECS bills already in batches the ECS credit has settled (01011012261 on 10/12/2026, 01010912261 on 09/12/2026).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, ecsbatch, ecssetdate, BillMode, InputDate) VALUES
  (202601010031002, '0101', '205400095AA0101', '10001', '100000', 51000, 1, 'u1', '', '1', 'L31002', 0, 7, '2026-11-28 10:00:00', '2026-12-02', '01011012261', '10/12/2026', 'C', '2026-11-28 11:00:00'),
  (202601010031003, '0101', '220201101AA0203', '10002', '100000', 25000, 1, 'u1', '', '1', 'L31003', 0, 7, '2026-11-29 10:00:00', '2026-12-03', '01011012261', '10/12/2026', 'C', '2026-11-29 11:00:00'),
  (202601010031004, '0101', '205400095AA0101', '10001', '100000', 12000, 1, 'u1', '', '1', 'L31004', 0, 7, '2026-11-27 10:00:00', '2026-12-01', '01010912261', '09/12/2026', 'C', '2026-11-27 11:00:00'),
  (202601010031008, '0101', '205400095AA0101', '10001', '100000', 7000, 1, 'u1', '', '1', 'L31008', 0, 7, '2026-06-01 10:00:00', '2026-06-02', '01010806261', '08/06/2026', 'C', '2026-06-01 11:00:00');
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, PTax, NSDeduction, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType, nsdecs, nsdchq) VALUES
  ('L31002', '10001', '032', 11, 2026, 51000, 0, 0, 51000, 2, '205400095AA0101', '0101', '100000', 0, 0),
  ('L31003', '10002', '033', 11, 2026, 25000, 0, 0, 25000, 2, '220201101AA0203', '0101', '100000', 0, 0),
  ('L31004', '10001', '034', 10, 2026, 12000, 0, 0, 12000, 1, '205400095AA0101', '0101', '100000', 0, 0);
INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, NSDTOTAL, PTAX, ECSNET, BANKCODE, ACCTNO, BILLNO, docode, ledgno, ecs, dpcode, accttype, evalue) VALUES
  ('L31002', 'E31021', 1, 'P. Kumar', 30000, 0, 0, 30000, '320010001', '31000021', '032', '10001', '001', 'S', '205400095AA0101', '10',
   'GZmQSNCjzetVmW509kbDk97S4tDVHPyQFND9XY6CwLIDvOiWTkngmf3VLWWM8FZZYQxU780TFYj3h4b+p/RbOw=='),
  ('L31002', 'E31022', 2, 'K. Ravi', 21000, 0, 0, 21000, '320010001', '31000022', '032', '10001', '001', 'S', '205400095AA0101', '10',
   'J3p5bTNKxML5LlvJ1FnKATiYp5NF7/rEExw1eNrG4iE9moewSHm+STT9e8kZI/JFLNI0d+P29yKAHDiU5JW5LQ=='),
  ('L31003', 'E31031', 1, 'P. Kumar', 15000, 0, 0, 15000, '320020001', '31000031', '033', '10002', '001', 'S', '220201101AA0203', '10',
   '8BsrHpmEYMg6c34e7Fgn/qui6C2znB2TWdW/kY/3+Ageg5WbFVvg9CLaFske/Bq8P0taoMO/qLiyU+a8DwTszA=='),
  ('L31003', 'E31032', 2, 'S. Mani', 10000, 0, 0, 10000, '320010002', '31000022', '033', '10002', '001', 'S', '220201101AA0203', '11',
   'M33GrJiY6cCfW6XBk3L04ZnTfdb12p0UxJg1Ai7W3IdYAGr8ANS6k1YEJYt6WaGn5XgqxYRlul/dzywK8tFffQ=='),
  ('L31004', 'E31041', 1, 'T. Latha', 12000, 0, 0, 12000, '320010001', '31000041', '034', '10001', '001', 'S', '205400095AA0101', '10',
   'udMvKi3ZD5DxlKnUT4yh8LbIK2dcXUNeiNchg4/xP9r4dLNQ4whONHmUkpiiWA4lhTVS2/+48db89iALbT4fMA==');
-- The credits as the ECS credit job leaves them (date, records and amount encrypted).
INSERT INTO ECSCreditDetails (ECSBatch, TOCode, SettlementDate, TotalRecords, TotalAmount, UserId, Status, CreditedOn) VALUES
  ('01011012261', '0101', 'ihNQTWwywuvDw4Kj17oaBA==', 'cwkMhHaNfnE=', 'x6/MyQNvbUE=', 'u15', 'N', '2026-12-09 16:00:00'),
  ('01010912261', '0101', 'V0jLL/YMPWZ3R8uwbw5znw==', 'tOCKWAmyp8Y=', 'Hgf7HQzXelY=', 'u15', 'N', '2026-12-08 16:00:00');
-- Their settlement dates were moved once each (ECS settings date job: old and new date as MM/dd/yyyy).
INSERT INTO ECSCreditHistory (ECSBatch, OldDate, NewDate, Reason, UserId, ChangedOn) VALUES
  ('01010912261', '12/07/2026', '12/09/2026', 'Bank holiday on 07/12', 'u15', '2026-12-06 12:00:00'),
  ('01011012261', '12/08/2026', '12/10/2026', 'RBI clearing closed on 08/12', 'u15', '2026-12-07 12:00:00');
-- A DO of its own with a budget allotment for the year and two bills against it (one passed and paid, one just received).
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, City, State, PinCode, MAIN_DOCODE, NG, LOGID, Multiple) VALUES
  ('31001', '0101', 'Block Development Officer, Tambaram', 'Panchayat Union Office', 'Chennai', 'Tamil Nadu', '600045', '31001', 'G', 0, 'N');
INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('31001', '205400095AA0101', '2026-2027', '0101', 1000000, 250000, 250000, 250000, 250000, 0, 0, '110000', 0);
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode, InputDate) VALUES
  (202601010031005, '0101', '205400095AA0101', '31001', '110000', 120000, 1, 'u1', '', '0', 0, 8, '2026-10-05 10:00:00', '2026-10-09', 'C', '2026-10-05 11:00:00'),
  (202601010031006, '0101', '205400095AA0101', '31001', '110000', 80000, 1, 'u1', '', '0', 0, 1, '2026-12-10 10:00:00', NULL, 'C', NULL);
-- A bill the CTA took out of batch 01010812261 on 11/12/2026 and sent back to Auditor-3 (as the revert leaves it).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010031007, '0101', '205400095AA0101', '10001', '100000', 9000, 1, 'u1', '', '1', 0, 5, '2026-11-25 10:00:00', 'C', '2026-11-25 11:00:00');
INSERT INTO Audit_Reverteddetails (TokenNo, BillAmount, Old_EcsBatch, Old_Billstatus, Old_SettlementDate, New_Billstatus, `User`, Remarks, machine_ip, RevertedDate) VALUES
  (202601010031007, 9000, '01010812261', '20', '20261201', '5', 'u31', 'Account closed, bill sent back', '127.0.0.1:8080', '2026-12-11 15:00:00');
-- The keyed bills of the two credited ECS bills, posted on their passing days (one recovers a festival advance, head 7610),
-- and a challan received on the first of those days.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate, `date`) VALUES
  (202601010031002, 'P', 'E', '10001', '205400095AA0101', 53000, 2000, 51000, 1, 1, 0, 'u5', '2026-11-28 11:00:00', '2026-12-02'),
  (202601010031003, 'P', 'E', '10002', '220201101AA0203', 25000, 0, 25000, 1, 0, 0, 'u5', '2026-11-29 11:00:00', '2026-12-03');
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo, `date`) VALUES
  (202601010031002, '7610', '761000101AA0001', 2000, 1, '31FA', '2026-12-02');
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000031001, '0101', 'R', 'C', 'N', '', '0070', 3100, 3100, 0, 1, 'V. Arul', '2026-12-02', 'u19', 'u19', '2026-12-02 10:00:00');
-- The two cheques of the paid bill of DO 31001, printed on 12/10/2026; the second realised on 20/10/2026.
INSERT INTO ChequeBr (TokenNo, NoofCheques, DdoorInd) VALUES (202601010031005, 2, 'I');
INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, TOCode, ChequeNo, ChequeAlpha, ChequeDate, ChequePrinted, ChequeRealisedDate) VALUES
  (202601010031005, 'I', 1, 'R. Murugan', 70000, '31001', '0101', '31001', 'AB', '2026-10-12', 1, NULL),
  (202601010031005, 'I', 2, 'Tambaram Stores', 50000, '31001', '0101', '31002', 'AB', '2026-10-12', 1, '2026-10-20');
-- Posting abstract of 14-15/09/2026: two bills of head 2054 on two days (one with a credit to receipts, both recovering
-- a festival advance) and one of head 2202; challans of head 0041 on both days and of head 0070.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, BillStatus, PresentedDate, passeddate, BillMode, InputDate) VALUES
  (202601010031041, '0101', '205400095AA0101', '31009', '100000', 40000, 1, 'u1', 7, '2026-09-10 10:00:00', '2026-09-14', 'C', '2026-09-10 10:00:00'),
  (202601010031042, '0101', '205400095AA0101', '31009', '100000', 10000, 1, 'u1', 7, '2026-09-11 10:00:00', '2026-09-15', 'C', '2026-09-11 10:00:00'),
  (202601010031043, '0101', '220201101AA0203', '31009', '100000', 5000, 1, 'u1', 7, '2026-09-11 10:00:00', '2026-09-14', 'C', '2026-09-11 10:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate, `date`) VALUES
  (202601010031041, 'P', 'C', '31009', '205400095AA0101', 40000, 1900, 38100, 1, 2, 0, 'u5', '2026-09-10 11:00:00', '2026-09-14'),
  (202601010031042, 'P', 'C', '31009', '205400095AA0101', 10000, 600, 9400, 1, 1, 0, 'u5', '2026-09-11 11:00:00', '2026-09-15'),
  (202601010031043, 'P', 'C', '31009', '220201101AA0203', 5000, 0, 5000, 1, 0, 0, 'u5', '2026-09-11 11:00:00', '2026-09-14');
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo, `date`) VALUES
  (202601010031041, '7610', '761000101AA0001', 1500, 1, '31FA', '2026-09-14'), (202601010031042, '7610', '761000101AA0001', 600, 1, '31FA', '2026-09-15');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES (202601010031041, 'C', '205400095AA772', 400, 1);
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, `date`, InputBy, CounterUserID, InputDate) VALUES
  (20260101000031041, '0101', 'R', 'C', 'N', '', '0041', 1200, 1200, 0, 1, 'V. Arul', '2026-09-14', 'u19', 'u19', '2026-09-14 10:00:00'),
  (20260101000031042, '0101', 'R', 'C', 'N', '', '0041', 800, 800, 0, 1, 'V. Arul', '2026-09-15', 'u19', 'u19', '2026-09-15 10:00:00'),
  (20260101000031043, '0101', 'R', 'C', 'N', '', '0070', 300, 300, 0, 1, 'V. Arul', '2026-09-14', 'u19', 'u19', '2026-09-14 10:00:00');
-- Posting abstract of 14-16/07/2026: two bills of major head 2054 under two heads on 15/07 (one with a credit to receipts)
-- and one of head 2202 on 16/07.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, BillStatus, PresentedDate, passeddate, BillMode, InputDate) VALUES
  (202601010031051, '0101', '205400095AA0101', '31009', '100000', 41000, 1, 'u1', 7, '2026-07-10 10:00:00', '2026-07-15', 'C', '2026-07-10 10:00:00'),
  (202601010031052, '0101', '205400097AA0101', '31009', '100000', 6000, 1, 'u1', 7, '2026-07-10 10:00:00', '2026-07-15', 'C', '2026-07-10 10:00:00'),
  (202601010031053, '0101', '220201101AA0203', '31009', '100000', 14000, 1, 'u1', 7, '2026-07-10 10:00:00', '2026-07-16', 'C', '2026-07-10 10:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate, `date`) VALUES
  (202601010031051, 'P', 'C', '31009', '205400095AA0101', 41000, 700, 40300, 1, 1, 0, 'u5', '2026-07-10 11:00:00', '2026-07-15'),
  (202601010031052, 'P', 'C', '31009', '205400097AA0101', 6000, 0, 6000, 1, 0, 0, 'u5', '2026-07-10 11:00:00', '2026-07-15'),
  (202601010031053, 'P', 'C', '31009', '220201101AA0203', 14000, 0, 14000, 1, 0, 0, 'u5', '2026-07-10 11:00:00', '2026-07-16');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES (202601010031051, 'C', '205400095AA772', 700, 1);
-- An allotment of DO 31001 whose FMA was never entered (NULL), for the budget balance search.
INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('31001', '205400095AA0102', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, NULL, '110000', 0);
-- A credited batch (01010912262, 09/12/2026): a bill of DO 10001 with one salary credit and 30 NSD credits, and a bill
-- of each of the 13 DOs 31071 to 31083.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, ecsbatch, ecssetdate, BillMode, InputDate) VALUES
  (202601010031061, '0101', '205400095AA0101', '10001', '100000', 24000, 1, 'u1', '', '1', 'L31061', 0, 7, '2026-12-03 10:00:00', '2026-12-04', '01010912262', '09/12/2026', 'C', '2026-12-03 11:00:00');
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, PTax, NSDeduction, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType, nsdecs, nsdchq) VALUES
  ('L31061', '10001', '061', 10, 2026, 24000, 0, 3000, 21000, 1, '205400095AA0101', '0101', '100000', 3000, 0);
INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, NSDTOTAL, PTAX, ECSNET, BANKCODE, ACCTNO, BILLNO, docode, ledgno, ecs, dpcode, accttype, evalue)
  SELECT 'L31061', CONCAT('E310', seq), seq, IF(seq = 1, 'A. Babu', CONCAT('Thrift Society ', seq)), 21000, 0, 0, IF(seq = 1, 21000, 100),
    '320010001', CONCAT('310610', LPAD(seq, 2, '0')), '061', '10001', '001', IF(seq = 1, 'S', 'N'), '205400095AA0101', '10',
    'J3p5bTNKxML5LlvJ1FnKATiYp5NF7/rEExw1eNrG4iE9moewSHm+STT9e8kZI/JFLNI0d+P29yKAHDiU5JW5LQ==' FROM seq_1_to_31;
INSERT INTO ECSCreditDetails (ECSBatch, TOCode, SettlementDate, TotalRecords, TotalAmount, UserId, Status, CreditedOn) VALUES
  ('01010912262', '0101', 'V0jLL/YMPWZ3R8uwbw5znw==', 'tOCKWAmyp8Y=', 'Hgf7HQzXelY=', 'u15', 'N', '2026-12-08 17:00:00');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, ecsbatch, ecssetdate, BillMode, InputDate)
  SELECT 202601010031070 + seq, '0101', '205400095AA0101', 31070 + seq, '100000', 1000, 1, 'u1', '', '1', CONCAT('L', 31070 + seq), 0, 7,
    '2026-12-03 10:00:00', '2026-12-04', '01010912262', '09/12/2026', 'C', '2026-12-03 11:00:00' FROM seq_1_to_13;
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, PTax, NSDeduction, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType, nsdecs, nsdchq)
  SELECT CONCAT('L', 31070 + seq), 31070 + seq, '071', 10, 2026, 1000, 0, 0, 1000, 0, '205400095AA0101', '0101', '100000', 0, 0 FROM seq_1_to_13;
