-- Pre-audit volumes and registers: the volume list, bills under audit and the history they show.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory) VALUES
  ('020000', 'Travelling Allowance Claims', '27', 'Y', 1),
  ('060000', 'Medical Reimbursement Bills', '27', 'Y', 1),
  ('080000', 'Family Benefit Fund Bills', '40', 'N', 1);
INSERT INTO VolumePages (BillType, DPCode, SlNo, VolumeDesc, FormUrl) VALUES
  ('000000', NULL, 1, 'Personal Details', '../PreAudit/PersonalDetails.aspx'),
  ('000000', NULL, 2, 'Earnings', '../PreAudit/EarningsAndDeductions.aspx'),
  ('000000', NULL, 3, 'Deductions', '../PreAudit/Deductions.aspx'),
  ('000000', NULL, 4, 'Leave Particulars', '../PreAudit/LeaveParticulars.aspx'),
  ('000000', NULL, 5, 'LTC Details', '../PreAudit/LTCDetails.aspx'),
  ('000000', NULL, 6, 'Loans and Advances', '../PreAudit/LoansAndAdvances.aspx'),
  ('000000', NULL, 7, 'Service Details', '../PreAudit/ServiceDetails.aspx'),
  ('000000', NULL, 8, 'Objections', '../PreAudit/Objections.aspx'),
  ('000000', NULL, 9, 'OS Register', '../PreAudit/OSRegister.aspx'),
  ('000000', NULL, 10, 'NG Pay Bill Register', '../PreAudit/NGPaybill.aspx'),
  ('000000', NULL, 11, 'Pleaders Fees', '../PreAudit/Pleaders.aspx'),
  ('000000', NULL, 12, 'Prizes and Awards', '../PreAudit/PrizesAndAwards.aspx'),
  ('000000', NULL, 13, 'S.C.R. Register', '../PreAudit/S_C_R_Register.aspx'),
  ('000000', NULL, 14, 'Telephone Volume', '../PreAudit/TelphoneVolume.aspx');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010053001, '0101', '205400095AA0209', '10001', '010000', 42000, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:00:00', 'C', '2026-12-02 11:00:00'),
  (202601010053002, '0101', '205400095AA0209', '10001', '050000', 30000, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:01:00', 'C', '2026-12-02 11:00:00'),
  (202601010053003, '0101', '205400095AA0209', '10001', '080000', 50000, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:02:00', 'C', '2026-12-02 11:00:00'),
  (202601010053004, '0101', '205400095AA0209', '10001', '020000', 3500, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:03:00', 'C', '2026-12-02 11:00:00'),
  (202601010053005, '0101', '205400095AA0209', '10001', '060000', 8000, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:04:00', 'C', '2026-12-02 11:00:00'),
  (202601010053006, '0101', '205400095AA0209', '10001', '100000', 9000, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:05:00', 'C', '2026-12-02 11:00:00'),
  (202601010053007, '0101', '205400095AA0209', '10001', '010000', 47500, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:06:00', 'C', '2026-12-02 11:00:00'),
  (202601010053008, '0101', '205400095AA0209', '10001', '110000', 600, 10, 'u1', '', '0', 0, 1, '2026-12-02 10:07:00', 'C', '2026-12-02 11:00:00');
INSERT INTO TelephoneMas (DOCode, OfficeCode, TOCode, OfficeName, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones) VALUES
  ('10001', '53001', '0101', 'Taluk Office', '0452530001', 500, 2000, 'I', 'O', 1);
INSERT INTO PersonalDetails (EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, EmpPay, EmpDOB, EmpDCS, EmpDOR, EmpDOI, EmpPerm, EmpDPCode, HomeTown,
  ServiceType, EarnedLeave, UnEarnedPersonal, UnEarnedMedical, HalfPayLeave, ExtraordinaryLeave, Dept) VALUES
  ('53001', 'AGS', 'M. Selvi', 'Assistant', '5200-20200', '1975-03-15', '2000-06-01', '2035-03-31', '2026-06-01', '0', '205400095AA0209', 'Madurai',
   'A', 120, 30, 40, 60, 100, 'Revenue');
-- The pay of the latest cycle (5311) and the one before it, for the pay/leave salary slip; 53032 has no pay rows.
INSERT INTO PersonalDetails (EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, EmpPay, EmpDOB, EmpDCS, EmpDOR, EmpDPCode, HomeTown, ServiceType, Dept) VALUES
  ('53031', 'AGS', 'R. Kannan', 'Assistant', '5200-20200', '1980-04-10', '2005-07-01', '2040-04-30', '205400095AA0209', 'Madurai', 'A', 'Revenue'),
  ('53032', 'AGS', 'S. Meena', 'Typist', '5200-20200', '1985-02-20', '2010-03-01', '2045-02-28', '205400095AA0209', 'Madurai', 'A', 'Revenue');
INSERT INTO Earnings (EmpIdNo, EmpIdSuffix, EarnDate, McNo, PayBreakUp, Amount, Reason) VALUES
  ('53031', 'AGS', '2026-10-01', '5310', 'Pay', 27000, 'Oct'),
  ('53031', 'AGS', '2026-11-01', '5311', 'Pay', 28000, 'Nov'),
  ('53031', 'AGS', '2026-11-01', '5311', 'Dearness A', 14000, 'Nov'),
  ('53031', 'AGS', '2026-11-01', '5311', 'House Rent', 2500, 'Nov');
INSERT INTO Deductions (EmpIdNo, EmpIdSuffix, DeductionDate, McNo, DeductionCode, SerialNo, Amount, Reason) VALUES
  ('53031', 'AGS', '2026-11-01', '5311', 'GPF', 1, 3000, 'Nov'),
  ('53031', 'AGS', '2026-11-01', '5311', 'SPF', 2, 500, 'Nov');
INSERT INTO GpfAispfBr (TokenNo, GpfNo, GpfSuffix, EmpName, Subs, Refund, wDrawal, AmtSanctioned, SanctionOrder, SanctionDate, BalAmount) VALUES
  (202601010053901, '53001', 'AGS', 'M. Selvi', 2000, 500, 0, 25000, 'GO 53/2025', '2025-11-10', 180000),
  (202601010053902, '53001', 'AGS', 'M. Selvi', 2000, 500, 0, 15000, 'GO 54/2026', '2026-04-02', 170000);
INSERT INTO FbfBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate) VALUES
  (202601010053903, '53001', 'AGS', 'FBF 12/2026', '10/03/2026', '1', 20000, '01/03/2026'),
  (202601010053904, '53001', 'AGS', 'FBF 19/2026', '15/06/2026', '2', 30000, '01/03/2026');
INSERT INTO SpfMas (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, spfid, TypeWD) VALUES
  (202601010053905, '53001', 'AGS', 'SPF 7/2026', '12/05/2026', '1', 'S'),
  (202601010053906, '53001', 'AGS', 'SPF 8/2026', '20/05/2026', '2', 'I');
INSERT INTO TelephoneBr (TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, TelephoneNo) VALUES
  (202601010053907, '53001', 10, 2026, 1200, 1350, '05/11/2026', '0452530001'),
  (202601010053908, '53001', 11, 2026, 1350, 1490, '05/12/2026', '0452530001');
INSERT INTO TourAdvanceBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate) VALUES (202601010053004, '53001', 'AGS', 'TA 4/2026', '01/12/2026');
-- A visit of the employee's bill of last year, listed first in the TA volume.
INSERT INTO TAVolume (GpfNo, GpfSuffix, TokenNo, `Date`, FromDate, Amount, ToDate, PlaceOfvisit) VALUES
  ('53001', 'AGS', 202501010053004, '2025-11-20', '2025-11-02', 1200, '2025-11-04', 'Madurai');
INSERT INTO MedicalBillEmp (TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned) VALUES (202601010053005, '53001', 'AGS', 'M. Selvi', 25000, 8000, 7500);
INSERT IGNORE INTO DepartmentMas (DepartmentCode, DepartmentName) VALUES ('5301', 'Revenue'), ('5302', 'School Education');
INSERT IGNORE INTO DesignationCodeMas (DepartmentCode, DesigCode, Designation) VALUES
  ('5301', '5311', 'Tahsildar'), ('5301', '5312', 'Assistant'), ('5302', '5321', 'Teacher');
INSERT IGNORE INTO ScaleofPayMas (scaletype) VALUES ('5200-20200'), ('9300-34800');
-- An auditor who saves no pay bill, so the NG pay bill register opens with no gross in session.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u5302', 'Auditor 5302', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 2, 'A', '0101');
-- The personal details control: an employee whose designation is no longer in DesignationMas.
INSERT INTO PersonalDetails (EmpIdNo, EmpIdSuffix, EmpName, EmpDesignation, EmpPay, EmpDOB, EmpDCS, EmpDOR, EmpDOI, EmpPerm, EmpDPCode, HomeTown,
  ServiceType, EarnedLeave, UnEarnedPersonal, UnEarnedMedical, HalfPayLeave, ExtraordinaryLeave, Dept) VALUES
  ('46101', 'AGS', 'K. Latha', 'Typist', '5200-20200', '1982-05-12', '2008-09-01', '2042-05-31', '2026-09-01', '0', '205400095AA0209', 'Madurai',
   'A', 100, 10, 20, 30, 0, 'Revenue');
