-- Audit of loans and office bills: sub-categories with their audit forms, masters, and tokens keyed by the input desk,
-- waiting for Auditor1 (office 0101, keys 52xxx).
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('075200', 'House Building Advance', 2, '../audit/Hba.aspx');
INSERT INTO HbaTypeMas (HBAType, HBATypedesc) VALUES ('1', 'Construction of a new house'), ('2', 'Purchase of a ready-built house'),
  ('3', 'Enlargement of a house');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('075200', 52001, 'A', 'Mortgage deed and title documents verified');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052001, '0101', '205400095AA0101', '10001', '070000', 250000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:00:00', 'C', '2026-12-05 11:00:00');

-- Vehicle advances: the sub-category, its vehicles (sub-category 2, whose last two digits are the loan type) and their limits.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('075300', 'Motor Vehicle Advance', 2, '../audit/MotorCarAdvance.aspx'),
  ('075311', 'Motor Car', 3, NULL), ('075312', 'Motor Cycle', 3, NULL), ('075313', 'Scooter', 3, NULL), ('075314', 'Moped', 3, NULL),
  ('075315', 'Cycle', 3, NULL);
INSERT INTO MotorCarLoanTypeMas (VechicleType, VechicleDesc, LoanAmount) VALUES
  ('11', 'Motor Car', 300000), ('12', 'Motor Cycle', 50000), ('13', 'Scooter', 40000), ('14', 'Moped', 25000), ('15', 'Cycle', 3000);
INSERT INTO LoanAdvanceLimit (LoanNatureID, MinBasic, MaxInstalments) VALUES
  ('11', 35000, 150), ('12', 15000, 60), ('13', 15000, 60), ('14', 10000, 50), ('15', 0, 20);
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('075311', 52001, 'A', 'Vehicle purchase invoice enclosed'),
  ('075312', 52001, 'A', 'Vehicle purchase invoice enclosed');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052002, '0101', '205400095AA0101', '10001', '070000', 45000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:05:00', 'C', '2026-12-05 11:00:00');

-- Handloom, TANSI and warm-clothing advances with their loan limits.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('075400', 'Handloom Cloth Advance', 2, '../audit/HandLoomLoan.aspx'),
  ('075500', 'TANSI Loan', 2, '../audit/TansiLoan.aspx'),
  ('075600', 'Warm Clothing Advance', 2, '../audit/WarmClothAdvance.aspx');
INSERT INTO HandLoomLoanTypeMas (LoanType, LoanDesc) VALUES ('HL', 'Handloom Cloth'), ('KH', 'Khadi Cloth');
INSERT INTO LoanAdvanceLimit (LoanNatureID, MinBasic, MaxAmount, MaxInstalments) VALUES
  ('HL', 0, 5000, 10), ('KH', 0, 5000, 12), ('T', 0, NULL, 20), ('W', 0, 3000, 10);
INSERT INTO TansiLoanTypeMas (LoanType, LoanDesc, LoanAmount) VALUES ('T', 'Tansi', 10000);
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052003, '0101', '205400095AA0101', '10001', '070000', 4000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:10:00', 'C', '2026-12-05 11:00:00'),
  (202601010052004, '0101', '205400095AA0101', '10001', '070000', 12000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:15:00', 'C', '2026-12-05 11:00:00'),
  (202601010052005, '0101', '205400095AA0101', '10001', '070000', 2500, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:20:00', 'C', '2026-12-05 11:00:00');

-- Special Provident Fund: its schemes and kinds of withdrawal.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('055200', 'Special Provident Fund', 2, '../audit/SpecialProvidentFund.aspx');
INSERT INTO SpfTypeMas (spfid, spftype) VALUES ('1', 'SPF 1984'), ('2', 'SPF 2000');
INSERT INTO SpfWithdrawalMas (spfid, TypeWD, WDDesc) VALUES
  ('1', 'F', 'Final withdrawal on retirement'), ('1', 'D', 'Withdrawal on death'), ('2', 'F', 'Final withdrawal on retirement'),
  ('2', 'V', 'Withdrawal on voluntary retirement');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('055200', 52001, 'A', 'SPF subscription recoveries verified');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052006, '0101', '205400095AA0101', '10001', '050000', 35000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:25:00', 'C', '2026-12-05 11:00:00');

-- TPF: natures of advance/withdrawal (with the admissible share of the balance) and purposes.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('055300', 'TPF Advance / Withdrawal', 2, '../audit/Tpf.aspx');
INSERT INTO GpfLoanNature (NatureCode, NatureDesc, Percentage) VALUES
  ('t', 'Temporary Advance', 50), ('p', 'Part Final Withdrawal', 75), ('S', 'Final Settlement', 100);
INSERT INTO GpfLoanPurpose (PurposeCode, PurposeDesc) VALUES (1, 'Medical treatment'), (2, 'Education'), (3, 'Marriage'), (4, 'House building');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('055300', 52001, 'A', 'TPF account balance verified'),
  ('050000', 107, 'S', 'Sanctioned amount exceeds the admissible amount');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052007, '0101', '205400095AA0101', '10001', '050000', 30000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:30:00', 'C', '2026-12-05 11:00:00');

-- LTC: the advance bill and the detailed bill, relationships of family members and pay scales.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('145200', 'LTC Advance', 2, '../audit/LtcBill.aspx'),
  ('145300', 'LTC Detailed Bill', 2, '../audit/LTCDetailed.aspx');
INSERT INTO RelationShipMas (RelationShip, RelationShipDesc) VALUES (1, 'Self'), (2, 'Spouse'), (3, 'Son'), (4, 'Daughter'), (5, 'Father'), (6, 'Mother');
INSERT INTO ScaleMas (code, Scale) VALUES (1, 'Level 1-9'), (2, 'Level 10-16'), (3, 'Level 17 and above');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('145200', 52001, 'A', 'Block year and eligibility of the family members verified'),
  ('145300', 52001, 'A', 'Tickets and journey particulars verified');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052008, '0101', '205400095AA0101', '10001', '140000', 16000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:35:00', 'C', '2026-12-05 11:00:00'),
  (202601010052009, '0101', '205400095AA0101', '10001', '140000', 21000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:40:00', 'C', '2026-12-05 11:00:00');

-- Medical reimbursement.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('115200', 'Medical Reimbursement', 2, '../audit/MedicalBill.aspx');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('115200', 52001, 'A', 'Essentiality certificate and bills enclosed');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052010, '0101', '205400095AA0101', '10001', '110000', 9000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:45:00', 'C', '2026-12-05 11:00:00');

-- Tour (TA) advance and its settlement.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('145400', 'Tour Advance', 2, '../audit/TourAdvance.aspx'),
  ('145500', 'Tour Advance Adjustment', 2, '../audit/TourAdvanceSet.aspx');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('145400', 52001, 'A', 'Tour programme approved by the controlling officer');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052011, '0101', '205400095AA0101', '10001', '140000', 7000, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:50:00', 'C', '2026-12-05 11:00:00'),
  (202601010052012, '0101', '205400095AA0101', '10001', '140000', 3500, 1, 'u1', '', '0', 0, 1, '2026-12-05 10:55:00', 'C', '2026-12-05 11:00:00');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('145500', 52001, 'A', 'Recovery of the unspent advance credited');

-- Office telephone bills: the DO's connection with its call and amount limits.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('115300', 'Telephone Charges', 2, '../audit/Telephone.aspx');
INSERT INTO TelephoneMas (DOCode, OfficeCode, TOCode, OfficeName, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones) VALUES
  ('10001', '52001', '0101', 'Treasury Office', '0445200101', 500, 2000, 'I', 'O', 1);
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('115300', 52001, 'A', 'Telephone bill and call details enclosed'),
  ('110000', 200, 'S', 'Sub-vouchers do not make up the bill amount'),
  ('110000', 202, 'S', 'Sub-vouchers not enclosed for a bill above Rs.1000');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052013, '0101', '205400095AA0101', '10001', '110000', 2600, 1, 'u1', '', '0', 0, 1, '2026-12-05 11:00:00', 'C', '2026-12-05 11:30:00');

-- Office water charges: the DO's office with its two meters.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('115400', 'Water Charges', 2, '../audit/Water.aspx');
INSERT INTO WaterMas (DoCode, OfficeCode, MeterNo, TOCode, OfficeName, dept) VALUES
  ('10001', '52002', 'WM52001', '0101', 'Treasury Office', '5201'), ('10001', '52002', 'WM52002', '0101', 'Treasury Office', '5201');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('115400', 52001, 'A', 'Water board demand notice enclosed');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052014, '0101', '205400095AA0101', '10001', '110000', 1800, 1, 'u1', '', '0', 0, 1, '2026-12-05 11:05:00', 'C', '2026-12-05 11:30:00');

-- Office rent: the DO's rented building and its monthly rent.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('115500', 'Office Rent', 2, '../audit/rent.aspx');
INSERT INTO BuildingRentMas (DOCode, OfficeCode, TOCode, OfficeName, Sqft, Rent, It, PeriodFrom, PeriodTo) VALUES
  ('10001', '52003', '0101', 'Treasury Office', 1200, 8000, 0, '01/04/2026', '31/03/2027');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('115500', 52001, 'A', 'Rent reasonableness certificate enclosed'),
  ('110000', 201, 'S', 'Bill amount exceeds the rent due for the period');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052015, '0101', '205400095AA0101', '10001', '110000', 16000, 1, 'u1', '', '0', 0, 1, '2026-12-05 11:10:00', 'C', '2026-12-05 11:30:00');

-- Permanent (contingent) advance: a token on a works head (detailed head 160), which takes a work code.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormCategory, FormUrl) VALUES
  ('115600', 'Permanent Advance', 2, '../audit/Per_advance.aspx');
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES ('10001', '205400095AA1601', 'C', '0101');
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES ('115600', 52001, 'A', 'Sanction of the permanent advance enclosed');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010052016, '0101', '205400095AA1601', '10001', '110000', 5000, 1, 'u1', '', '0', 0, 1, '2026-12-05 11:15:00', 'C', '2026-12-05 11:30:00');

-- A scooter advance already sanctioned and passed to S. Lakshmi (50002/AGS), and a new vehicle advance bill of hers.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode, InputDate, BillSub1, BillSub2) VALUES
  (202601010052090, '0101', '205400095AA0101', '10001', '070000', 38000, 1, 'u1', '', '0', 0, 7, '2026-06-02 10:00:00', '2026-06-05', 'C',
   '2026-06-02 11:00:00', '075300', '075313'),
  (202601010052017, '0101', '205400095AA0101', '10001', '070000', 30000, 1, 'u1', '', '0', 0, 1, '2026-12-05 11:20:00', NULL, 'C',
   '2026-12-05 11:30:00', NULL, NULL);
INSERT INTO MotorCarAdvBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, Basic, Name, Designation, dtFundByCTA, NoofInstallments,
  UserTypeId, UserID) VALUES
  (202601010052090, '50002', 'AGS', 'MV/52/90', '01/06/2026', '13', 26000, 'S. Lakshmi', 'Teacher', '03/06/2026', 40, 4, 'u4');

-- Advance pages (keys 464xx): a tour advance adjustment whose advance is within the bill (no recovery), a tour advance and
-- a TANSI loan above its limit, all for Auditor1.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010046401, '0101', '205400095AA0101', '10001', '140000', 3500, 1, 'u1', '', '0', 0, 1, '2026-12-05 12:00:00', 'C', '2026-12-05 12:30:00'),
  (202601010046402, '0101', '205400095AA0101', '10001', '140000', 7000, 1, 'u1', '', '0', 0, 1, '2026-12-05 12:05:00', 'C', '2026-12-05 12:30:00'),
  (202601010046403, '0101', '205400095AA0101', '10001', '070000', 12000, 1, 'u1', '', '0', 0, 1, '2026-12-05 12:10:00', 'C', '2026-12-05 12:30:00');
-- A tour advance adjustment of office 4630 (50-audit.sql: its last audit level is the Auditor4, u46313), audited by
-- Auditor3, keyed by the input desk and with its pass order.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202646300046401, '4630', '205400095AA0101', '10001', '140000', 3500, 1, 'u1', '', '0', 0, 6, '2026-12-05 12:15:00', 'C', '2026-12-05 12:30:00', '145500');
INSERT INTO TourAdvanceSettlement (TokenNo, AdvTokenNo, Gpfno, GpfSuffix, AdvAmount, ChallanNo, ChallanAmount, ChallanDate) VALUES
  (202646300046401, 0, '50002', 'AGS', 3000, '', 0, '');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202646300046401, 'P', 'C', '10001', '205400095AA0101', 3500, 0, 3500, 1, 0, 0, 'u5', '2026-12-05 12:30:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202646300046401, 'A', '2026-12-05 13:00:00', 0, 0, 0, 'u4');
-- Office bills at the counter stage for Auditor1: a telephone bill of office 52001 over its limit by 600 (46501), the rent
-- of office 52003 for January and February 2027 and 10 days more (46502), and an LTC advance (46503).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010046501, '0101', '205400095AA0101', '10001', '110000', 2600, 1, 'u1', '', '0', 0, 1, '2026-12-06 10:00:00', 'C', '2026-12-06 10:30:00'),
  (202601010046502, '0101', '205400095AA0101', '10001', '110000', 18850, 1, 'u1', '', '0', 0, 1, '2026-12-06 10:05:00', 'C', '2026-12-06 10:30:00'),
  (202601010046503, '0101', '205400095AA0101', '10001', '140000', 16000, 1, 'u1', '', '0', 0, 1, '2026-12-06 10:10:00', 'C', '2026-12-06 10:30:00');
-- TPF (keys 569xx): the objection raised for a sanction within four months of retirement, and a TPF bill for Auditor1.
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('050000', 102, 'S', 'Advance sanctioned within four months of retirement');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010056951, '0101', '205400095AA0101', '10001', '050000', 20000, 1, 'u1', '', '0', 0, 1, '2026-12-06 10:15:00', 'C', '2026-12-06 10:30:00');
