-- Pass order: tokens keyed by the input desk and audited, waiting for the pass order (office 0101, keys 51xxx).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051001, '0101', '205400095AA0101', '10001', '100000', 45000, 1, 'u1', '', '0', 0, 5, '2026-12-01 10:00:00', 'C', '2026-12-01 11:00:00'),
  (202601010051002, '0101', '205400095AA0101', '10001', '100000', 30000, 1, 'u1', '', '0', 0, 3, '2026-12-01 10:10:00', 'C', NULL);

INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051001, 'P', 'C', '10001', '205400095AA0101', 50000, 5000, 45000, 1, 1, 0, 'u5', '2026-12-01 11:00:00');

INSERT INTO PayBill (TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate, UserTypeId, UserID) VALUES
  (202601010051001, 11, 2026, 50000, 5000, 200, 1200, 'P', 11, 2026, 0, 0, 2, 'u2');

-- Bills submitted on line and received at the counter, transferred to Auditor2.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051011, '0101', '220201101AA0105', '10002', '100000', 82000, 26, 'u26', '', '0', 0, 3, '2026-12-02 09:30:00', 'O', '2026-12-02 10:00:00'),
  (202601010051012, '0101', '220201101AA0203', '10002', '110000', 9100, 26, 'u26', '', '0', 0, 3, '2026-12-02 09:40:00', 'O', '2026-12-02 10:00:00');

-- Sub-categories of the bill types audited here, with their audit forms, and their audit check items (stage A).
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('100100', 'Pay Bill', 2, '../audit/Pay_Bill.aspx'),
  ('100200', 'Wages Bill', 2, '../audit/WagesBill.aspx'),
  ('110900', 'Miscellaneous Claims', 2, '../audit/misc1.aspx'),
  ('120500', 'Pension Bill', 2, '../audit/Pension.aspx'),
  ('120600', 'Pension Arrear Bill', 2, '../audit/PensionArrear.aspx'),
  ('120700', 'Pensioner Festival Advance', 2, '../audit/PensionFa.aspx'),
  ('160200', 'Refund of Revenue', 2, '../audit/refund.aspx'),
  ('050900', 'Put GPF', 2, '../audit/PutGpf.aspx');
-- The check items are numbered apart from the counter's: the objection memo finds an item by its number in every stage.
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr, Descr3) VALUES
  ('100000', 51001, 'A', 'Pay drawn as per the sanctioned scale', 'Pay not drawn as per the sanctioned scale'),
  ('100000', 51002, 'A', 'Deductions schedule enclosed', 'Deductions schedule not enclosed'),
  ('120000', 51001, 'A', 'PPO number and pensioner identity verified', 'PPO number / pensioner identity not verified'),
  ('110000', 51001, 'A', 'Sanction and vouchers enclosed', 'Sanction order / vouchers not enclosed');

-- A pay bill at the counter stage for Auditor1, whose sub-category is still to be chosen.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051021, '0101', '205400095AA0101', '10001', '100000', 64000, 1, 'u1', '', '0', 0, 1, '2026-12-03 10:00:00', 'C', '2026-12-03 11:00:00');

-- Bills at the counter stage for Auditor1, keyed by the input desk: pay (51031), wages (51032), pension (51033),
-- pension arrear (51034), pensioner festival advance (51035), miscellaneous claim (51036), refund (51037).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051031, '0101', '205400095AA0101', '10001', '100000', 47500, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:00:00', 'C', '2026-12-04 11:00:00'),
  (202601010051032, '0101', '205400095AA0101', '10001', '100000', 18000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:05:00', 'C', '2026-12-04 11:00:00'),
  (202601010051033, '0101', '205400095AA0101', '10001', '120000', 15500, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:10:00', 'C', '2026-12-04 11:00:00'),
  (202601010051034, '0101', '205400095AA0101', '10001', '120000', 24000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:15:00', 'C', '2026-12-04 11:00:00'),
  (202601010051035, '0101', '205400095AA0101', '10001', '120000', 5000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:20:00', 'C', '2026-12-04 11:00:00'),
  (202601010051036, '0101', '220201101AA0203', '10002', '110000', 7200, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:25:00', 'C', '2026-12-04 11:00:00'),
  (202601010051037, '0101', '220201101AA0203', '10002', '160000', 3300, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:30:00', 'C', '2026-12-04 11:00:00');

-- Pension categories (02, 04, 08, 12 and 14 are family pensions, which take a date of death).
INSERT INTO PensionCatagory (CatagoryCode, Catagory) VALUES
  ('01', 'Service Pension'), ('02', 'Family Pension'), ('03', 'Invalid Pension'), ('04', 'Family Pension (Enhanced)'), ('05', 'Compensation Pension');

-- A festival advance audited last year for the pensioner of token 51035.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202501010051901, '0101', '205400095AA0101', '10001', '120000', 4000, 1, 'u1', '', '0', 0, 6, '2025-10-10 10:00:00', 'C', '2025-10-10 11:00:00', '120700');
INSERT INTO PensionFaBr (TokenNo, PpoNo, Name, BankCode, FestivalCode, PensionType, UserTypeId, UserID) VALUES
  (202501010051901, 'PPO51035', 'S. Meena', '320010001', 2, 5, 4, 'u4');

-- A miscellaneous claim audited earlier for GPF 51001/AGS, October 2026.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051902, '0101', '220201101AA0203', '10002', '110000', 6100, 1, 'u1', '', '0', 0, 6, '2026-11-05 10:00:00', 'C', '2026-11-05 11:00:00', '110900');
INSERT INTO MiscBr (TokenNo, GpfNo, GpfSuffix, FromDate, ToDate, Amount, EName, Article99, UserTypeId, UserID) VALUES
  (202601010051902, '51001', 'AGS', '01/10/2026', '31/10/2026', 6100, 'R. Kumar', 'N', 4, 'u4');

-- A provident fund bill at the counter stage for Auditor1 (Put GPF).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051038, '0101', '205400095AA0101', '10001', '050000', 12000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:35:00', 'C', '2026-12-04 11:00:00');

-- A wages bill at the counter stage for Auditor1, audited with an objection.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051039, '0101', '205400095AA0101', '10001', '100000', 9000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:40:00', 'C', '2026-12-04 11:00:00');

-- An ECS pay arrear bill of November 2026 whose CPS (8342) deduction is to be shared among the subscribers.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('010000', 'Salary Bills (ECS)', 1, NULL),
  ('010200', 'Pay Arrear', 2, '../audit/Pay_Bill.aspx');
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, DPCode, PAOSTOCode, BillType) VALUES
  ('0101510400001', '10001', '040', 11, 2026, 30000, '205400095AA0101', '0101', '010000');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051040, '0101', '205400095AA0101', '10001', '010000', 30000, 1, 'u1', '', '1', '0101510400001', 0, 1, '2026-12-05 10:00:00', 'C', '2026-12-05 11:00:00');
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo) VALUES
  (202601010051040, '205400095AA', '834200101AA0101', 3000, 1);

-- A pay bill audited by Auditor3 (status 6), waiting for its pass order and passing.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051041, '0101', '205400095AA0101', '10001', '100000', 36000, 1, 'u1', '', '0', 0, 6, '2026-12-01 10:20:00', 'C', '2026-12-01 11:00:00', '100100');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051041, 'P', 'C', '10001', '205400095AA0101', 40000, 4000, 36000, 1, 1, 0, 'u5', '2026-12-01 11:00:00');
INSERT INTO PayBill (TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate, UserTypeId, UserID) VALUES
  (202601010051041, 11, 2026, 40000, 4000, 200, 0, 'P', 11, 2026, 0, 0, 4, 'u4');

-- A pay bill audited by Auditor3 with its pass order recorded, for the PAO's Auditor4 to see.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051042, '0101', '205400095AA0101', '10001', '100000', 52000, 1, 'u1', '', '0', 0, 6, '2026-12-01 10:30:00', 'C', '2026-12-01 11:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051042, 'P', 'C', '10001', '205400095AA0101', 58000, 6000, 52000, 1, 1, 0, 'u5', '2026-12-01 11:00:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202601010051042, 'B', '2026-12-02', 52000, 6000, 1, 'u4');

-- A wages bill audited by Auditor1 and transferred to Auditor3 (status 5), who raises objections.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051043, '0101', '205400095AA0101', '10001', '100000', 11000, 1, 'u1', '', '0', 0, 5, '2026-12-01 10:40:00', 'C', '2026-12-01 11:00:00', '100200');
INSERT INTO WagesBill (TokenNo, BillMonth, BillYear, Gross, Deductions, BillType, UserTypeId, UserID) VALUES
  (202601010051043, 10, 2026, 12000, 1000, 'W', 2, 'u2');

-- A bill audited by Auditor1 (status 2) whose pass order Auditor1 makes.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051044, '0101', '205400095AA0101', '10001', '100000', 21000, 1, 'u1', '', '0', 0, 2, '2026-12-01 10:50:00', 'C', '2026-12-01 11:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051044, 'P', 'C', '10001', '205400095AA0101', 21000, 0, 21000, 1, 0, 0, 'u5', '2026-12-01 11:00:00');

-- A pay bill (51045) and a wages bill (51046) audited by Auditor1 and transferred to Auditor3 (status 5), whose check lists
-- Auditor3 returns with objections.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051045, '0101', '205400095AA0101', '10001', '100000', 27000, 1, 'u1', '', '0', 0, 5, '2026-12-01 11:00:00', 'C', '2026-12-01 12:00:00', '100100'),
  (202601010051046, '0101', '205400095AA0101', '10001', '100000', 8000, 1, 'u1', '', '0', 0, 5, '2026-12-01 11:10:00', 'C', '2026-12-01 12:00:00', '100200');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051045, 'P', 'C', '10001', '205400095AA0101', 30000, 3000, 27000, 1, 1, 0, 'u5', '2026-12-01 12:00:00');
INSERT INTO PayBill (TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate, UserTypeId, UserID) VALUES
  (202601010051045, 11, 2026, 30000, 3000, 200, 0, 'P', 11, 2026, 0, 0, 2, 'u2');
INSERT INTO WagesBill (TokenNo, BillMonth, BillYear, Gross, Deductions, BillType, UserTypeId, UserID) VALUES
  (202601010051046, 10, 2026, 8500, 500, 'W', 2, 'u2');

-- A book adjustment (51048) audited by Auditor1 and transferred to Auditor3 (status 5), who returns it with one objection.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051048, '0101', '205400095AA0209', '10001', '150000', 0, 1, 'u1', '', '0', 0, 5, '2026-12-01 11:20:00', 'C', '2026-12-01 12:00:00', '150100');
INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID) VALUES
  (202601010051048, 'Y', '205400095AA0101', '202601010050001', '01/12/2026', 0, 'A', 2, 'u2');

-- A pension bill at the counter stage for Auditor1 (51047), and an October pension of PPO51903 audited earlier.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010051047, '0101', '205400095AA0101', '10001', '120000', 16000, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:45:00', 'C', '2026-12-04 11:00:00', NULL),
  (202601010051903, '0101', '205400095AA0101', '10001', '120000', 14000, 1, 'u1', '', '0', 0, 6, '2026-10-05 10:00:00', 'C', '2026-10-05 11:00:00', '120500');
INSERT INTO PensionBr (TokenNo, PenGroup, SanctionOrderNo, SanctionDate, PpoNo, Name, DateOfRetirement, DateOfCommencement, Category,
  PensionMonth, PensionYear, ActualPension, TotalDeduction, PensionType, UserTypeId, UserID) VALUES
  (202601010051903, '2', 'SO/51/903', '01/09/2026', 'PPO51903', 'A. Kannan', '31/03/2021', '01/04/2021', '01', 10, 2026, 14500, 500, 1, 2, 'u2');

-- A pension bill (46304) and a pay bill whose arrear period runs from November 2025 to February 2026 (46504), at the
-- counter stage for Auditor1.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010046304, '0101', '205400095AA0101', '10001', '120000', 15500, 1, 'u1', '', '0', 0, 1, '2026-12-04 10:50:00', 'C', '2026-12-04 11:00:00'),
  (202601010046504, '0101', '205400095AA0101', '10001', '100000', 4000, 1, 'u1', '', '0', 0, 1, '2026-12-06 10:00:00', 'C', '2026-12-06 11:00:00');
