-- Bill registers: bills of October 2026 in each state the registers count (keys 44000-44999).
INSERT IGNORE INTO BillStatusMas (BillStatus, BillStatusDesc) VALUES (1, 'Bill Received'), (9, 'Bill Returned');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, ReturnBy, ReturnDate, BillMode) VALUES
  (202601010044001, '0101', '205400095AA0101', '10001', '100000', 41000, 1, 'u1', '0', 32001, 1, '2026-09-25', NULL, NULL, NULL, 'C'),
  (202601010044002, '0101', '205400095AA0101', '10001', '100000', 42000, 1, 'u1', '1', 32001, 7, '2026-10-05', '2026-10-10', NULL, NULL, 'C'),
  (202601010044003, '0101', '220201101AA0105', '10002', '100000', 43000, 1, 'u1', '0', 32001, 9, '2026-10-06', NULL, 'u1', '2026-10-12', 'C'),
  (202601010044004, '0101', '220201101AA0105', '10002', '100000', 44000, 1, 'u1', '0', 32001, 1, '2026-10-07', NULL, NULL, NULL, 'C'),
  (202601010044005, '0101', '205400095AA0209', '10001', '110000', 4500, 1, 'u1', '0', 32001, 7, '2026-10-08', '2026-10-15', NULL, NULL, 'C'),
  (202601010044006, '0101', '220201101AA0203', '10002', '110000', 4600, 1, 'u1', '0', 32001, 1, '2026-10-09', NULL, NULL, NULL, 'C');

-- Two temporary advances drawn (44010, 44012) and the bills adjusted against them, all presented on 20/10/2026.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode) VALUES
  (202601010044010, '0101', '205400095AA0209', '10001', '110000', 15000, 1, 'u1', '0', 32001, 7, '2026-10-20', '2026-10-21', 'C'),
  (202601010044011, '0101', '205400095AA0209', '10001', '110000', 12000, 1, 'u1', '0', 32001, 2, '2026-10-20', NULL, 'C'),
  (202601010044012, '0101', '220201101AA0203', '10002', '110000', 9000, 1, 'u1', '1', 32001, 7, '2026-10-20', '2026-10-21', 'C'),
  (202601010044013, '0101', '220201101AA0203', '10002', '110000', 9500, 1, 'u1', '0', 32001, 1, '2026-10-20', NULL, 'C');
INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID) VALUES
  (202601010044011, 'Y', '205400095AA0209', '202601010044010', '20/10/2026', 12000, 'A', 2, 'u2'),
  (202601010044013, 'Y', '220201101AA0203', '202601010044012', '20/10/2026', 9000, 'A', 2, 'u2');

-- Service books of two employees for the pre-audit reports (history of service, leave, last pay, loans).
INSERT INTO PersonalDetails (EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, EmpPay, EmpDOB, EmpDCS, EmpDOR, EmpDPCode, HomeTown,
  ServiceType, EarnedLeave, UnEarnedPersonal, UnEarnedMedical, HalfPayLeave, ExtraordinaryLeave, Dept) VALUES
  ('44001', 'AGS', 'K. Ramesh', 'Assistant', '20000-60000', '1975-06-15', '2000-07-01', '2035-06-30', '205400095AA0101', 'Madurai', 'A', 240, 90, 60, 180, 0, 'Treasuries'),
  ('44002', 'AGS', 'M. Lakshmi', 'Superintendent', '35000-90000', '1970-03-20', '1995-04-01', '2030-03-31', '220201101AA0105', 'Salem', 'S', 200, 80, 40, 160, 10, 'Education');
INSERT INTO ServiceDetails (EmpIdNo, EmpIdSuffix, PostNo, PostName, FromDate, FromSession, ToDate, ToSession, Place, OrderNo, OrderDate, Substance, BasicPay) VALUES
  ('44001', 'AGS', '1', 'Junior Assistant', '2000-07-01', 'FN', '2010-06-30', 'AN', 'Chennai', 'G.O. 44/2000', '2000-06-20', 'Regular', '5200'),
  ('44001', 'AGS', '2', 'Assistant', '2010-07-01', 'FN', NULL, NULL, 'Chennai', 'G.O. 71/2010', '2010-06-25', 'Regular', '20600');
INSERT INTO LeaveDetails (EmpIdNo, EmpIdSuffix, OrderNo, KindOfLeave, OrderDate, GrantedFrom, GrantedTo, AdmissibleDays, Remarks) VALUES
  ('44001', 'AGS', 1, 'Earned Leave', '2025-04-28', '2025-05-01', '2025-05-10', 10, 'Family function'),
  ('44001', 'AGS', 2, 'Medical Leave', '2025-08-01', '2025-08-04', '2025-08-08', 5, 'Fever'),
  ('44002', 'AGS', 1, 'Earned Leave', '2025-10-01', '2025-10-06', '2025-10-15', 10, 'Travel');
INSERT INTO Loans (EmpIdNo, EmpIdSuffix, NatureOfLoan, SanctionOrderNo, TotalAmountSanctioned, AmountOfRecovery, NoOfInstallments, LoanCode, CommencementOfRecovery, OrderDate) VALUES
  ('44001', 'AGS', 'Festival', 44101, 10000, 1000, 10, '7610800', '11/2025', '2025-10-10'),
  ('44001', 'AGS', 'Computer', 44102, 50000, 2500, 20, '7610201', '02/2026', '2026-01-15');
INSERT INTO Earnings (EmpIdNo, EmpIdSuffix, EarnDate, McNo, PayBreakUp, Amount, Reason) VALUES
  ('44001', 'AGS', '2026-11-01', '11', 'Basic', 32500, ''),
  ('44001', 'AGS', '2026-11-01', '11', 'DA', 17875, ''),
  ('44001', 'AGS', '2026-11-01', '11', 'HRA', 3200, '');
INSERT INTO Deductions (EmpIdNo, EmpIdSuffix, DeductionDate, McNo, DeductionCode, Amount) VALUES
  ('44001', 'AGS', '2026-11-01', '11', 'GPF', 4000),
  ('44001', 'AGS', '2026-11-01', '11', 'FA', 1000);

-- Electricity-charges and marriage-advance bills routed to the earth audit forms (sub-categories with their form URLs).
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR) VALUES
  ('110100', 'Electricity Charges', NULL, NULL, 2, '../earth/Electricity.aspx', NULL, NULL, NULL),
  ('070500', 'Marriage Advance', NULL, NULL, 2, '../earth/Marriage.aspx', NULL, NULL, NULL);
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('110000', 200, 'S', 'Bill amount differs from the total of the contingent vouchers'),
  ('110000', 201, 'S', 'Bill amount differs from the total of the meter amounts'),
  ('110000', 202, 'S', 'Contingent vouchers not entered for a bill above Rs.1000');
INSERT INTO EBOfficeMas (OfficeCode, OfficeName, DOCode, TOCode) VALUES
  ('4401', 'TNEB Section Egmore', '10001', '0101'), ('4402', 'TNEB Section Mylapore', '10001', '0101');
INSERT INTO EBMeterMas (OfficeCode, MeterNo) VALUES ('4401', 'M44011'), ('4401', 'M44012'), ('4402', 'M44021');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010044020, '0101', '205400095AA0209', '10001', '110000', 3000, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '110100'),
  (202601010044021, '0101', '205400095AA0209', '10001', '110000', 800, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '110100'),
  (202601010044030, '0101', '205400095AA0101', '10001', '070000', 30000, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '070500'),
  (202601010044031, '0101', '205400095AA0101', '10001', '070000', 90000, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '070500');
INSERT INTO MarriageLoanLimit (Sex, Amount) VALUES ('Male', 50000), ('Female', 75000);
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES ('44001', 'AGS', 'K. Ramesh', '1975-06-15', '2035-06-30', 'F');
-- A subscriber who has already drawn the marriage advance twice.
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES ('44002', 'AGS', 'M. Lakshmi', '1970-03-20', '2030-03-31', 'F');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode, BillSub1) VALUES
  (202601010044032, '0101', '205400095AA0101', '10001', '070000', 40000, 1, 'u1', '0', 32001, 7, '2025-06-01', '2025-06-10', 'C', '070500'),
  (202601010044033, '0101', '205400095AA0101', '10001', '070000', 40000, 1, 'u1', '0', 32001, 7, '2025-09-01', '2025-09-10', 'C', '070500');
INSERT INTO MarriageBr (TokenNo, GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo, SanctionDate, Sex, ToWhom, MarriageDate, AmtSanctioned, NoofInstallments, UserTypeId, UserID) VALUES
  (202601010044032, '44002', 'AGS', 'M. Lakshmi', 'Superintendent', 'SO-44/2025-1', '28/05/2025', 'F', 2, '15/06/2025', 40000, 10, 2, 'u2'),
  (202601010044033, '44002', 'AGS', 'M. Lakshmi', 'Superintendent', 'SO-44/2025-2', '25/08/2025', 'F', 3, '10/09/2025', 40000, 10, 2, 'u2');
-- A subscriber who has drawn the marriage advance once; her second advance is keyed and then corrected.
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES ('44003', 'AGS', 'S. Meena', '1980-01-10', '2040-01-31', 'F');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, BillMode, BillSub1) VALUES
  (202601010044034, '0101', '205400095AA0101', '10001', '070000', 40000, 1, 'u1', '0', 32001, 7, '2025-06-01', '2025-06-10', 'C', '070500');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010044035, '0101', '205400095AA0101', '10001', '070000', 30000, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '070500');
INSERT INTO MarriageBr (TokenNo, GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo, SanctionDate, Sex, ToWhom, MarriageDate, AmtSanctioned, NoofInstallments, UserTypeId, UserID) VALUES
  (202601010044034, '44003', 'AGS', 'S. Meena', 'Assistant', 'SO-44/2025-3', '02/06/2025', 'F', 1, '20/06/2025', 40000, 10, 2, 'u2');
-- An electricity-charges bill whose meter row is edited after it is added, and a marriage-advance bill keyed with a short sanction date (keys 46600-46699).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010046601, '0101', '205400095AA0209', '10001', '110000', 800, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '110100'),
  (202601010046602, '0101', '205400095AA0101', '10001', '070000', 30000, 1, 'u1', '0', 32001, 1, '2026-12-01', 'C', '2026-12-01', '070500');
