-- Audit B (issue 17): tokens keyed by the input desk and audited, waiting for the pass order (office 0101, keys 51xxx).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010051001, '0101', '205400095AA0101', '10001', '100000', 45000, 1, 'u1', '', '0', 0, 5, '2026-12-01 10:00:00', 'C', '2026-12-01 11:00:00'),
  (202601010051002, '0101', '205400095AA0101', '10001', '100000', 30000, 1, 'u1', '', '0', 0, 5, '2026-12-01 10:10:00', 'C', NULL);

INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010051001, 'P', 'C', '10001', '205400095AA0101', 50000, 5000, 45000, 1, 1, 0, 'u5', '2026-12-01 11:00:00');

INSERT INTO PayBill (TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate, UserTypeId, UserID) VALUES
  (202601010051001, 11, 2026, 50000, 5000, 200, 1200, 'P', 11, 2026, 0, 0, 2, 'u2');
