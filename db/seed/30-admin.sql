-- Administration (issue 7): the administrator's list of master forms, users and rows of its own (keys 30000-30999).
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

-- Office 3001 of its own, so that regenerating its secondary passwords leaves the start accounts alone.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level,
  PassOrderSign1, PassOrderSign2, HillStation, bpbudget)
VALUES ('3001', 'PAO - Admin Test', '2024-2025', 'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'PAO', '3001', 3,
  'Pay and Accounts Officer', 'Assistant Pay and Accounts Officer', 'N', 'Y');

-- Users of this module (password Pass@123, secondary sec123): u30006 administrator of office 3001 with two users there;
-- u30012 online user; u30007 / u30008 for the password reset and lock release.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u30006', 'Admin 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3001'),
  ('u30001', 'Counter 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 1, 'A', '3001'),
  ('u30005', 'Input 3001', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 5, 'A', '3001'),
  ('u30012', 'Online 30012', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 12, 'A', '0101'),
  ('u30007', 'Reset 30007', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 7, 'A', '0101'),
  ('u30008', 'Locked 30008', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 8, 'A', '0101');

-- Bills at the counter for the administrator's correction (AdminCounter) and the MH code change, as the counter leaves them.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode) VALUES
  (202601010030001, '0101', '205400095AA0101', '10001', '100000', 30500, 10, 'u1', '', '0', 0, 1, NOW(), 'C');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010030002, '0101', '205400095AA0101', '10001', '100000', 20000, 10, 'u1', '', '0', 0, 1, NOW(), 'C', NOW());
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, InputDate, `date`) VALUES
  (202601010030002, 'P', 'C', 'N', '10001', '205400095AA', 21000, 1000, 20000, 2, 1, 0, 1, 'u5', NOW(), CURDATE());
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202601010030002, '205400095AA0114', 16000, '1', 1),
  (202601010030002, '205400095AA0123', 5000, '1', 2);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo) VALUES
  (202601010030002, '205400095AA0101', '800901101AA0000', 1000, '01', 1);

-- A pension-nature head, so the MH code change page's break-up list is not empty for the first bill type it lists.
INSERT INTO RefP2 (CODE, NATR, SUBJECT, SortOrderNo) VALUES ('300', 'N', 'Basic Pension', 1);
