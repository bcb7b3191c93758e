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
  (32001, 'Bank Master', 'AdminMenu.2.aspx'),
  (32002, 'Bank Account Information', 'AdminMenu.aspx'),
  (32003, 'TNTC 70A Master', 'TNTC70AMaster.aspx');

-- A drawing officer of the masters module's own (DO list quick edit, signature, budget).
INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, ADD2, ADD3, City, State, PinCode, MAIN_DOCODE, CHEQUE1, NG, LOGID, Multiple, SactionID, DDOPassword) VALUES
  ('32010', '0101', 'Executive Engineer, PWD', 'PWD Complex', 'Chepauk', 'Chennai', 'Chennai', 'Tamil Nadu', '600005', '32010', 'Executive Engineer, PWD', 'G', 0, 'N', 32001, 'Ddo@32010');

-- The office's control settings kept by the control master.
UPDATE ControlMas SET SPF_Amt = 20, SPF_Refund = 10, Cycle_Advance = 500, FA = 5000, RetirementAge = 60, SubType = 'B',
  HBAIns = 180, KhadiIns = 10, LastTokenNo = 0 WHERE TOCode = '0101';
