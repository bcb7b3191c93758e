-- Lists the counter, cheque, audit, bank, verify and AM home pages need to open (office 0101).
-- Token year of the office: the year part of its token and challan numbers.
UPDATE ControlMas SET TokenYear = 2026 WHERE TOCode = '0101';

-- Individual groups for group cheques.
INSERT INTO Indmas (Indcode, TOCode, Indname, cheque1, cheque2) VALUES
  ('IG01', '0101', 'Pensioners Group', 'Pensioners Group', NULL),
  ('IG02', '0101', 'Contractors Group', 'Contractors Group', NULL);

-- Stamp heads (major head 0030) deducted from departmental receipts.
INSERT INTO BudSub (MHCODE, `DESC`, DESC1, DESC2, ADHD) VALUES
  ('003000102AA', 'Stamps and Registration - Non-Judicial Stamps - Sale of Stamps', NULL, NULL, '01'),
  ('003000103AA', 'Stamps and Registration - Non-Judicial Stamps - Duty on Impressing of Documents', NULL, NULL, '01');

-- GPF account suffixes (the audit forms keep the text, and the pre-audit volumes take the suffix as its first word).
INSERT INTO GpfSuffixMas (GpfSuffix, `Desc`) VALUES
  ('AGS', 'AGS General Provident Fund (State Government)'),
  ('AIS', 'AIS All India Services Provident Fund');
