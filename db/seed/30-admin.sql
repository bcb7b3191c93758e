-- Administration: the administrator's list of master forms, users and rows of its own (keys 30000-30999).
INSERT INTO MasterForms (SlNo, FormTitle, FormUrl) VALUES
  (1, 'DDO Master', 'DdoMas.aspx'),
  (2, 'DO Signature', 'DOSignature.aspx'),
  (3, 'DO - DP Code Mapping', 'DPCodeMas.aspx'),
  (4, 'Common DP Code Details', 'CommonDPCodeDetails.aspx'),
  (5, 'DO Budget Allotment', 'DoAllotmentMas.aspx'),
  (6, 'Budget Minor Heads', 'BudMini.aspx'),
  (7, 'Budget Sub Heads', 'BudSub.aspx'),
  (8, 'Budget Detailed Heads', 'BudDet.aspx'),
  (9, 'Bill Type Master', 'BillTypeMas.aspx'),
  (10, 'Bill Status Master', 'BankMas.aspx'),
  (11, 'Bank Branch Master', 'Branch.aspx'),
  (12, 'Bill Audit Section Master', 'BillAuditSectionMas.aspx'),
  (13, 'Unit Master', 'UnitMaster.aspx'),
  (14, 'Control Master', 'ControlMas.aspx'),
  (15, 'Challan and Token Settings', 'ChallanSetting.aspx'),
  (16, 'Financial Year', 'ManageFin_Year.aspx'),
  (17, 'RBI Details', 'ManageRBI.aspx'),
  (18, 'ECS Date Assign', 'ECSDateAssign.aspx'),
  (19, 'ECS Settlement Date Change', 'EcsSettingsDate.aspx'),
  (20, 'Bank Challan Details', 'BankChallanDetails.aspx'),
  (21, 'Counter Token Correction', 'Counter.aspx'),
  (22, 'Token Details', 'TokenDetails.aspx'),
  (23, 'Check List', 'CheckList.aspx'),
  (24, 'Serial Number', 'SerialNumber.aspx'),
  (25, 'Suffix Master', 'Suffix.aspx'),
  (26, 'SA - MH Code', 'SAMHCode.aspx'),
  (27, 'Receipt Major Head', 'ReceiptMajorHead.aspx'),
  (28, 'RefP2', 'Refp2.aspx'),
  (29, 'RefP3', 'Refp3.aspx'),
  (30, 'RefP4', 'frmRefP4.aspx'),
  (31, 'RefPen', 'frmRefpen.aspx');

-- A DO of this module's own: its master-data login (DDOLogin), budget-check flag (SPDefault) and online bills.
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, City, State, PinCode, MAIN_DOCODE, NG, LOGID, Multiple) VALUES
  ('30001', '0101', 'District Registrar, Admin Test', 'Registration Office', 'Chennai', 'Tamil Nadu', '600003', '30001', 'G', 0, 'N');
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('30001', '205400095AA0101', 'P', '0101'), ('30001', '205400095AA0209', 'P', '0101'), ('30001', '205400095AA0209', 'C', '0101');

-- Office 3001 of its own, so that regenerating its secondary passwords leaves the start accounts alone.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level,
  PassOrderSign1, PassOrderSign2, HillStation, bpbudget)
VALUES ('3001', 'PAO - Admin Test', '2024-2025', 'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'PAO', '3001', 3,
  'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'N', 'Y');

-- Users of this module (password Pass@123, secondary sec123): u30006 administrator of office 3001 with two users there;
-- u30012 / u30013 online users; u30007 / u30008 for the password reset and lock release; u30016 changes its own password.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u30006', 'Admin 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3001'),
  ('u30001', 'Counter 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 1, 'A', '3001'),
  ('u30005', 'Input 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 5, 'A', '3001'),
  ('u30012', 'Online 30012', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 12, 'A', '0101'),
  ('u30007', 'Reset 30007', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 7, 'A', '0101'),
  ('u30008', 'Locked 30008', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 8, 'A', '0101'),
  ('u30013', 'Online 30013', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 12, 'A', '0101'),
  ('u30016', 'Admin 30016', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '0101');

-- Bills at the counter for the administrator's correction (AdminCounter) and the MH code change, as the counter leaves them.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode) VALUES
  (202601010030001, '0101', '205400095AA0101', '30001', '100000', 30500, 10, 'u1', '', '0', 0, 1, NOW(), 'C');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010030002, '0101', '205400095AA0101', '30001', '100000', 20000, 10, 'u1', '', '0', 0, 1, NOW(), 'C', NOW());
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate, `date`) VALUES
  (202601010030002, 'P', 'C', 'N', '30001', '205400095AA', 21000, 1000, 20000, 2, 1, 0, 1, 'u5', NOW(), CURDATE());
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202601010030002, '205400095AA0114', 16000, '1', 1),
  (202601010030002, '205400095AA0123', 5000, '1', 2);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo) VALUES
  (202601010030002, '205400095AA0101', '800901101AA0000', 1000, '01', 1);
-- Two bills keyed last month for the MH code change, on the first of the month, to which the office's accounts are
-- tallied (the Account Date set in db/seed/41-input.sql), and on its last day.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010030003, '0101', '205400095AA0101', '30001', '100000', 17000, 10, 'u1', '', '0', 0, 1,
    DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 10:00:00'), 'C', DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 11:00:00')),
  (202601010030004, '0101', '205400095AA0101', '30001', '100000', 18000, 10, 'u1', '', '0', 0, 1,
    LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 10 HOUR, 'C', LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 11 HOUR);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate) VALUES
  (202601010030003, 'P', 'C', 'N', '30001', '205400095AA', 17000, 0, 17000, 1, 0, 0, 1, 'u5',
    DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01 11:00:00')),
  (202601010030004, 'P', 'C', 'N', '30001', '205400095AA', 18000, 0, 18000, 1, 0, 0, 1, 'u5',
    LAST_DAY(CURDATE() - INTERVAL 1 MONTH) + INTERVAL 11 HOUR);

-- A pension-nature head, so the MH code change page's break-up list is not empty for the first bill type it lists.
INSERT INTO RefP2 (CODE, NATR, SUBJECT, SortOrderNo) VALUES ('300', 'N', 'Basic Pension', 1);

-- Objections the final auditor (Auditor3, type 4) recorded today on the counter bill above, for the returned-bill memo.
INSERT INTO BillObjections (TokenNo, ObjectionContent, BillType, UserID, UserTypeId, Orders, AuditLevel, ObjectionDate) VALUES
  (202601010030001, 'Bill not signed by the drawing officer', '100000', 'u4', 4, 1, 3, NOW()),
  (202601010030001, 'Acquittance roll not enclosed', '100000', 'u4', 4, 3, 3, NOW());

-- A specimen signature (a small PNG) of DO 30001, for the signature viewer pop-up.
INSERT INTO DOSignatureMas (DOCode, TOCode, DOSignature, imageType) VALUES ('30001', '0101', 0x89504E470D0A1A0A0000000D494844520000000800000004080000000096A6212C0000001249444154789C63F8CFC00041E8F47F380D00C2610AF6A4DC45D30000000049454E44AE426082, 'image/png');

-- Budget allotted to DO 30001, so its bills pass the budget check.
INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('30001', '205400095AA0101', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '100000', 0),
  ('30001', '205400095AA0209', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '110000', 0);
