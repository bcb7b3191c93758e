-- Banks, branches and other masters of office 0101 (masters module).
INSERT INTO BankMas (RBICODE, BAN_NAME, SER_CH, TOCode) VALUES
  ('320010000', 'State Bank of India', 'Y', '0101'),
  ('320020000', 'Indian Bank', 'N', '0101');

INSERT INTO BranchMas (RBI_CODE, BR_NAME, BR_CITY, TOCode) VALUES
  ('320010001', 'SBI Main Branch', 'Chennai', '0101'),
  ('320010002', 'SBI Egmore', 'Chennai', '0101'),
  ('320020001', 'Indian Bank Parrys', 'Chennai', '0101');

-- Bill audit sections, units and their TNTC 70A mapping (the DDO master's "section").
INSERT INTO BillAuditSection (BASCode, BASDESC, TOCode) VALUES (1, 'Pay Section', '0101'), (2, 'Contingent Section', '0101');
INSERT INTO UnitMaster (UnitCode, UnitDESC, TOCode) VALUES (1, 'Unit I', '0101'), (2, 'Unit II', '0101');
INSERT INTO TNTC70AMas (ID, BASCode, UnitCode, TOCode) VALUES (32001, 1, 1, '0101');

-- The administrator's master-forms list: the masters pages not already in it.
INSERT INTO MasterForms (SlNo, FormTitle, FormUrl) VALUES
  (32001, 'Bank Master', 'Bank.aspx'),
  (32002, 'Bank Account Information', 'AdminMenu.aspx'),
  (32003, 'TNTC 70A Master', 'TNTC70AMaster.aspx');

-- A drawing officer of the masters module's own (DO list quick edit, signature, budget).
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, ADD2, ADD3, City, State, PinCode, MAIN_DOCODE, CHEQUE1, NG, LOGID, Multiple, SactionID, DDOPassword) VALUES
  ('32010', '0101', 'Executive Engineer, PWD', 'PWD Complex', 'Chepauk', 'Chennai', 'Chennai', 'Tamil Nadu', '600005', '32010', 'Executive Engineer, PWD', 'G', 0, 'N', 32001, 'Ddo@32010');

-- The office's control settings kept by the control master.
UPDATE ControlMas SET SPF_Amt = 20, SPF_Refund = 10, Cycle_Advance = 500, FA = 5000, RetirementAge = 60, SubType = 'B',
  HBAIns = 180, KhadiIns = 10, LastTokenNo = 0 WHERE TOCode = '0101';

-- Office 3201 of this module's own with its administrator u32006 (password Pass@123, secondary sec123), so that the
-- control and challan/token settings can be changed without touching the start office.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level, PassOrderSign1, PassOrderSign2,
  HillStation, bpbudget, TokenYear, SPF_Amt, SPF_Refund, Cycle_Advance, FA, RetirementAge, SubType, HBAIns, KhadiIns, LastTokenNo)
VALUES ('3201', 'PAO - Masters Test', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '3201', 3,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026, 20, 10, 500, 5000, 60, 'B', 180, 10, 0);
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u32006', 'Admin 3201', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 6, 'A', '3201');

-- Office 3201's heads of account mapped to two DOs (searched by the DP code alone) and eleven audit sections, one more
-- than a grid page (the last page's only row is deleted).
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('32011', '205400095AA0101', 'P', '3201'), ('32012', '220201101AA0105', 'C', '3201');
INSERT INTO BillAuditSection (BASCode, BASDESC, TOCode) VALUES
  (1, 'Section 3201 A', '3201'), (2, 'Section 3201 B', '3201'), (3, 'Section 3201 C', '3201'), (4, 'Section 3201 D', '3201'),
  (5, 'Section 3201 E', '3201'), (6, 'Section 3201 F', '3201'), (7, 'Section 3201 G', '3201'), (8, 'Section 3201 H', '3201'),
  (9, 'Section 3201 I', '3201'), (10, 'Section 3201 J', '3201'), (11, 'Section 3201 K', '3201');
