-- Masters utilities: ECS settings and credit, token corrections, checklist, utilities, reference tables (keys 33000-33999).
-- Offices 3301 and 3302 of its own, so that ECS dates, batches and credits change without touching the start office:
-- administrators u33006 / u33106 / u33206 (changes its password), ECS users u33015 / u33115 (Pass@123, secondary sec123),
-- CTA u33031 (changes both its passwords).
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level, PassOrderSign1, PassOrderSign2,
  HillStation, bpbudget, TokenYear, SalEcsSetDate, ecsbatch)
VALUES ('3301', 'PAO - Masters B Test', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '3301', 3,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026, '10/12/2026', '1'),
  ('3302', 'PAO - Masters B ECS date', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '3302', 3,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026, '20/12/2026', '2');
INSERT INTO Challan_Details (STOCode, ChallanYear, LastChallanNo, LastTokenNo) VALUES ('3301', 2026, 0, 0);
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u33006', 'Admin 3301', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3301'),
  ('u33106', 'Admin 3302', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3302'),
  ('u33015', 'Ecs 3301', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 15, 'A', '3301'),
  ('u33206', 'Admin 3301 B', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3301'),
  ('u33115', 'Ecs 3302', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 15, 'A', '3302'),
  ('u33031', 'CTA 3301', 'dFybxzSgSstXXzdm/cUx2U/cGkgRLvUOYHdK9sJ11KQ=', 'vfrAFX9Edxvu+LgZDpfpxg==', 31, 'A', '3301');
INSERT INTO RBICONTROL (TOCode, ECSCODE, USER_NO, USER_NAME, SPON_BBCOD, USERACTNO, LEDGERNO, ifsc, tapeno) VALUES
  ('0101', '33001', '3300101', 'PAO CHENNAI', '600002001', '330010000001', '3301', 'RBIS0CHN001', '1'),
  ('3301', '33002', '3300201', 'PAO MASTERS B', '600002002', '330020000001', '3302', 'RBIS0CHN002', '1');
-- Passed ECS bills as the ECS batch assigning leaves them: of office 3301 two in batch 33011012261 (not yet credited) and
-- one in batch 33010512261 (credited on 12/12/2026); of office 3302 two in batch 33022012262.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, passeddate, ecsbatch, BillMode, InputDate, ecssetdate) VALUES
  (202633010033001, '3301', '205400095AA0101', '33001', '100000', 52000, 1, 'u1', '', '1', 'L33001', 0, 7, '2026-12-01 10:00:00', '2026-12-05', '33011012261', 'C', '2026-12-01 11:00:00', NULL),
  (202633010033002, '3301', '205400095AA0101', '33002', '100000', 31000, 1, 'u1', '', '1', 'L33002', 0, 7, '2026-12-01 10:05:00', '2026-12-05', '33011012261', 'C', '2026-12-01 11:05:00', NULL),
  (202633010033003, '3301', '205400095AA0101', '33001', '100000', 18000, 1, 'u1', '', '1', 'L33003', 0, 7, '2026-12-01 10:10:00', '2026-12-05', '33010512261', 'C', '2026-12-01 11:10:00', '12/12/2026'),
  (202633020033004, '3302', '205400095AA0101', '33001', '100000', 9000, 1, 'u1', '', '1', 'L33004', 0, 7, '2026-12-01 10:15:00', '2026-12-05', '33022012262', 'C', '2026-12-01 11:15:00', NULL),
  (202633020033005, '3302', '205400095AA0101', '33002', '100000', 7000, 1, 'u1', '', '1', 'L33005', 0, 7, '2026-12-01 10:20:00', '2026-12-05', '33022012262', 'C', '2026-12-01 11:20:00', NULL);
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, PTax, NSDeduction, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType) VALUES
  ('L33001', '33001', '331', 11, 2026, 52000, 1000, 1000, 50000, 3, '205400095AA0101', '3301', '100000'),
  ('L33002', '33002', '332', 11, 2026, 31000, 500, 500, 30000, 2, '205400095AA0101', '3301', '100000'),
  ('L33003', '33001', '333', 11, 2026, 18000, 500, 500, 17000, 1, '205400095AA0101', '3301', '100000');
-- Batch 33010512261 credited on 12/12/2026 (values kept encrypted as the ECS credit writes them: date, 1 record, 17000).
INSERT INTO ChequeDO (TOCode, Amount, NoofTokens, ChequeDate, EcsBatch) VALUES ('3301', 17000, 1, '2026-12-12', '33010512261');
INSERT INTO ECSCreditDetails (ECSBatch, TOCode, SettlementDate, TotalRecords, TotalAmount, Status, UserId, CreditedOn) VALUES
  ('33010512261', '3301', 'P3ZEl+4TMKbgDP1nE6edIQ==', 'tOCKWAmyp8Y=', '5nGSGixv7K0=', 'N', 'u33015', '2026-12-12 10:00:00');
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, City, State, PinCode, MAIN_DOCODE, NG, LOGID, Multiple) VALUES
  ('33001', '3301', 'Collector, Masters B Test', 'Collectorate', 'Chennai', 'Tamil Nadu', '600001', '33001', 'G', 0, 'N'),
  ('33002', '3301', 'Tahsildar, Masters B Test', 'Taluk Office', 'Chennai', 'Tamil Nadu', '600001', '33002', 'G', 0, 'N');
-- A DO of the start office whose master user (u25, DDO password Ddo@33010) keeps its rented buildings.
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, City, State, PinCode, MAIN_DOCODE, NG, LOGID, Multiple, DDOPassword) VALUES
  ('33010', '0101', 'Divisional Engineer, Highways 33', 'Highways Office', 'Chennai', 'Tamil Nadu', '600002', '33010', 'G', 0, 'N', 'Ddo@33010');
-- Challans of office 3301 taken in by two banks (as the bank's challan acceptance leaves them), for the upload check.
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, `date`,
  InputBy, CounterUserID, InputDate, BankCode, ChallanDate, PaymentMode) VALUES
  (20263301000033001, '3301', 'R', 'C', 'N', '', '0041', 1500, 1500, 0, 1, 'K. Arun', '2026-12-02', 'u19', 'u19', '2026-12-02 10:00:00', 'SB331', '2026-12-02', '0'),
  (20263301000033002, '3301', 'R', 'C', 'N', '', '0070', 600, 600, 0, 1, 'S. Devi', '2026-12-02', 'u19', 'u19', '2026-12-02 10:05:00', 'SB331', '2026-12-02', '0'),
  (20263301000033003, '3301', 'R', 'C', 'N', '', '0041', 900, 900, 0, 1, 'R. Mohan', '2026-12-03', 'u19', 'u19', '2026-12-03 10:00:00', 'SB331', '2026-12-03', '0'),
  (20263301000033004, '3301', 'R', 'C', 'N', '', '0041', 700, 700, 0, 1, 'P. Latha', '2026-12-02', 'u19', 'u19', '2026-12-02 11:00:00', 'IO332', '2026-12-02', '0');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES
  (20263301000033001, 1, '004100101AA0003', 1500, ''), (20263301000033002, 1, '007000800AB0002', 600, ''),
  (20263301000033003, 1, '004100101AA0003', 900, ''), (20263301000033004, 1, '004100101AA0003', 700, '');
-- Received bills of office 3301 at the counter (token correction, token details) and the DOs' DP codes.
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('33001', '205400095AA0101', 'P', '3301'), ('33001', '205400095AA0209', 'P', '3301'), ('33001', '205400095AA0209', 'C', '3301'),
  ('33002', '220201101AA0105', 'P', '3301');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode) VALUES
  (202633010033011, '3301', '205400095AA0101', '33001', '100000', 40000, 1, 'u1', '', '1', 0, 1, '2026-12-10 10:00:00', 'C'),
  (202633010033012, '3301', '220201101AA0105', '33002', '100000', 15000, 2, 'u1', '', '0', 0, 1, '2026-12-10 10:30:00', 'C');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, InputBy, InputDate) VALUES
  (202633010033001, 'P', 'C', 'G', '33001', '205400095AA0101', 52000, 0, 52000, 'u5', '2026-12-01 11:00:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202633010033001, 'A', '2026-12-31', 0, 52000, 1, 'u7');
-- The administrator's master-forms list: the remaining masters pages.
INSERT INTO MasterForms (SlNo, FormTitle, FormUrl) VALUES
  (33001, 'Building Rent Master', 'BuildingRentMas.aspx'),
  (33002, 'Electricity Master', 'ElectricityMas.aspx'),
  (33003, 'Water Master', 'WaterMas.aspx'),
  (33004, 'Telephone Master', 'Telephone.aspx'),
  (33005, 'Education Course Type', 'EducationCourseType.aspx'),
  (33006, 'FBF Claim Master', 'FbfClaimMas.aspx'),
  (33007, 'Motor Car Type', 'MotorCarType.aspx'),
  (33008, 'TANSI Loan Type', 'TansiLoanType.aspx'),
  (33009, 'GPF Loan Nature', 'GPFLoanNature.aspx'),
  (33010, 'Festival Master', 'Festival.aspx'),
  (33011, 'Ref Deposit Payments', 'Refdepp.aspx'),
  (33012, 'Ref Deposit Receipts', 'Refdepr.aspx'),
  (33013, 'Account Pension', 'AcctPen.aspx'),
  (33014, 'Vendor Master', 'VendorMaster.aspx'),
  (33015, 'Change Password', 'ChangePassword.aspx'),
  (33016, 'Connection String Encryption', 'Encryption.aspx');
-- Departments for the electricity and water connection registers.
INSERT INTO DepartmentMas (DepartmentCode, DepartmentName) VALUES ('3301', 'Public Works 33'), ('3302', 'Revenue 33'), ('3303', 'Health 33');
