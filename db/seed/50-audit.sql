-- Audit A (issue 16): bill types with their sub-categories and audit forms, and tokens as the counter and input leave them.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR) VALUES
  ('050000', 'Provident Fund Bills', '40', 'N', 1, NULL, NULL, 'F', 'F'),
  ('050100', 'GPF Temporary Advance', NULL, NULL, 2, '../audit/GpfAispf.aspx', NULL, NULL, NULL),
  ('050400', 'GPF Final Settlement', NULL, NULL, 2, '../audit/GpfAispf.aspx', NULL, NULL, NULL),
  ('070000', 'Loans and Advances Bills', '45', 'Y', 1, NULL, NULL, 'L', 'L'),
  ('070100', 'Computer Advance', NULL, NULL, 2, '../audit/Comp_Misc_Adv.aspx', NULL, NULL, NULL),
  ('070200', 'Miscellaneous Advance', NULL, NULL, 2, '../audit/Comp_Misc_Adv.aspx', NULL, NULL, NULL),
  ('070300', 'Education Advance', NULL, NULL, 2, '../audit/EducationAdvance.aspx', NULL, NULL, NULL),
  ('070400', 'Festival Advance', NULL, NULL, 2, '../audit/FestivalAdvance.aspx', NULL, NULL, NULL),
  ('120000', 'Pension Bills', '52', 'Y', 1, NULL, NULL, 'N', 'N'),
  ('120100', 'Commutation of Pension', NULL, NULL, 2, '../audit/Computation.aspx', NULL, NULL, NULL),
  ('120200', 'Death cum Retirement Gratuity', NULL, NULL, 2, '../audit/Dcrg.aspx', NULL, NULL, NULL),
  ('120300', 'Earned Leave Encashment', NULL, NULL, 2, '../audit/EL.aspx', NULL, NULL, NULL),
  ('120400', 'Family Benefit Fund', NULL, NULL, 2, '../audit/Fbf.aspx', NULL, NULL, NULL),
  ('130100', 'Grants-in-aid', NULL, NULL, 2, '../audit/GrantsBill.aspx', NULL, NULL, NULL),
  ('130200', 'Grants-in-aid (part drawal)', NULL, NULL, 2, '../audit/grantIR.aspx', NULL, NULL, NULL),
  ('140000', 'Travelling Allowance Bills', '27', 'Y', 1, NULL, NULL, 'C', 'C'),
  ('140100', 'Tour Advance Settlement', NULL, NULL, 2, '../audit/DetailedTourAdvance.aspx', NULL, NULL, NULL),
  ('150000', 'Book Adjustment Bills', '50', 'N', 1, NULL, NULL, 'A', 'A'),
  ('150100', 'Book Adjustment', NULL, NULL, 2, '../audit/Adjustment.aspx', NULL, NULL, NULL),
  ('160000', 'Refund Bills', '55', 'N', 1, NULL, NULL, 'R', 'R'),
  ('160100', 'Deposit Refund', NULL, NULL, 2, '../audit/DepositRefund.aspx', NULL, NULL, NULL);

-- Tokens issued at the counter (status 1) and keyed by the input desk, waiting for Auditor1.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050001, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:00:00', 'C', '2026-12-01 11:00:00'),
  (202601010050002, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:05:00', 'C', '2026-12-01 11:00:00'),
  (202601010050003, '0101', '205400095AA0209', '10001', '070000', 40000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:10:00', 'C', '2026-12-01 11:00:00');

-- GPF subscribers, designations and advance limits the audit forms look up.
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES
  ('50001', 'AGS', 'R. Kumar', '1970-05-10', '2030-05-31', 'F'),
  ('50002', 'AGS', 'S. Lakshmi', '1966-12-02', '2026-12-31', 'F'),
  ('50003', 'AIS', 'P. Raman', '1975-01-20', '2035-01-31', 'F');
INSERT IGNORE INTO DesignationMas (Designation) VALUES ('Assistant'), ('Superintendent'), ('Teacher');
INSERT INTO LoanAdvanceLimit (LoanNatureID, MinBasic, MaxAmount, MaxInstalments) VALUES ('C', 10000, 50000, 60);

-- Audit check items (stage A) and system objections (stage S) of the bill types here.
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('070000', 1, 'A', 'Sanction order of the competent authority enclosed'),
  ('070000', 2, 'A', 'Recovery schedule noted'),
  ('070000', 100, 'S', 'Bill amount exceeds the maximum advance'),
  ('070000', 101, 'S', 'Instalments exceed the maximum allowed'),
  ('070000', 102, 'S', 'Basic pay below the minimum for the advance'),
  ('150000', 1, 'A', 'Earlier token and adjustment amount verified');
