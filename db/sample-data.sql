-- One sample alarm company (AC100, password secret123), its linked alarm-user accounts and one that is not linked.
INSERT INTO ALARM_COMPANIES VALUES
 ('AC100', 'secret123', 'Acme Alarm Co', '100', 'Main', 'Main St', 'Suite 5', 'Springfield', 'IL', '62701', 'office@acme.test', '217-555-0100', '217-555-0101', 25),
 ('AC200', 'other456', 'Other Security Inc', '9', 'Oak', 'Oak Ave', '', 'Springfield', 'IL', '62702', 'info@other.test', '217-555-0200', '', 0);

INSERT INTO ALARM_LICENSES (AlarmNo, AccountNo, CurrentStatus, LocationType, LastName, FirstName, StrNum, Street, Suite, City, State, Zip,
    email, Phone1, Phone2, Comments, MonitoredBy, SoldBy, ServicedBy, InstalledBy) VALUES
 ('AR1001', 'ACME-0001', 'Active', 'Residential', 'Smith', 'John', '12', 'Elm St', '', 'Springfield', 'IL', '62701', 'john@smith.test', '217-555-1001', '', '', 'AC100', '', '', ''),
 ('AR1002', 'ACME-0002', 'Active', 'Business', 'Jones Bakery', '', '40', 'Market St', '', 'Springfield', 'IL', '62701', 'bake@jones.test', '217-555-1002', '', '', '', 'AC100', '', ''),
 ('AR1003', 'ACME-0003', 'Inactive', 'Residential', 'Brown', 'Mary', '7', 'Pine Rd', '', 'Springfield', 'IL', '62703', '', '217-555-1003', '', '', 'AC200', '', 'AC100', ''),
 ('AR1004', 'ACME-0004', 'Suspended', 'Business', 'Quick Mart', '', '300', 'Lake Dr', '', 'Springfield', 'IL', '62704', '', '217-555-1004', '', '', '', '', '', 'AC100'),
 ('AR2001', 'OTH-0001', 'Active', 'Residential', 'Green', 'Paul', '55', 'Hill St', '', 'Springfield', 'IL', '62702', '', '217-555-2001', '', '', 'AC200', '', '', '');

INSERT INTO ALARM_RESPONSES (AlarmNo, CaseNo, AlarmDate, Disposition, IgnoreAlarm) VALUES
 ('AR1001', 'C26-0001', CURRENT_DATE - 20, 'False alarm - door contact', 0),
 ('AR1001', 'C26-0002', CURRENT_DATE - 10, 'False alarm - motion', 0),
 ('AR1001', 'C26-0003', CURRENT_DATE - 5, 'Weather', 1),
 ('AR1002', 'C26-0004', CURRENT_DATE - 15, 'False alarm - employee error', 0),
 ('AR1002', 'C26-0005', CURRENT_DATE - 3, 'False alarm - employee error', 0),
 ('AR1003', 'C26-0006', CURRENT_DATE - 100, 'False alarm - pets', 0),
 ('AR2001', 'C26-0007', CURRENT_DATE - 8, 'False alarm - unknown', 0);

INSERT INTO ALARM_ACTIONS (Agency, AlarmNo, LicType, LetterType, InvoiceNo, ActionDate, Charge, payment, IsOutstanding, Comments) VALUES
 ('<Default>', 'AR1001', 'AR', 'False Alarm Fine', 5001, CURRENT_DATE - 20, 50, 20, 1, 'Second false alarm'),
 ('<Default>', 'AR1002', 'AR', 'False Alarm Fine', 5002, CURRENT_DATE - 45, 100, 0, 1, 'Third false alarm'),
 ('<Default>', 'AR1003', 'AR', 'False Alarm Fine', 5003, CURRENT_DATE - 100, 75, 75, 0, 'Paid in full'),
 ('<Default>', 'AR2001', 'AR', 'False Alarm Fine', 5004, CURRENT_DATE - 8, 200, 0, 1, 'Not linked to AC100'),
 ('<Default>', 'AC100', 'AC', 'AC License Fee', 6001, CURRENT_DATE - 12, 150, 0, 1, 'Annual license'),
 ('<Default>', 'AC100', 'AC', 'AC Late Fee', 6002, CURRENT_DATE - 70, 80, 30, 1, 'Late renewal'),
 ('<Default>', 'AR1001', 'AR', 'Hearing', NULL, CURRENT_DATE - 2, 0, 0, 0, 'Appeal hearing set for the second fine');

INSERT INTO ALARM_PAYMENTS (Agency, AlarmNo, LicType, InvoiceNo, Amount, PaymentDate, TransactionID, PaymentType, PaymentMethod, Comments, EnteredBy) VALUES
 ('<Default>', 'AR1001', 'AR', 5001, 20, CURRENT_DATE - 15, 'CHK-101', 'Payment', 'Check', 'Partial payment', 'clerk'),
 ('<Default>', 'AR1003', 'AR', 5003, 75, CURRENT_DATE - 90, 'CHK-102', 'Payment', 'Check', 'Paid in full', 'clerk'),
 ('<Default>', 'AC100', 'AC', 6002, 30, CURRENT_DATE - 40, 'CHK-103', 'Payment', 'Check', 'Partial payment', 'clerk');

INSERT INTO ALARM_RELATED_NAMES (Agency, AlarmNo, PersonType, LicType, LastName, FirstName, StrNum, Street, Suite, City, State, Zip,
    Phone1, Phone2, Phone3, Phone4, email) VALUES
 ('<Default>', 'AC100', 'Responsible Party', 'AC', 'Doe', 'Jane', '100', 'Main St', '', 'Springfield', 'IL', '62701', '217-555-0110', '', '', '', 'jane@acme.test'),
 ('<Default>', 'AC100', 'Contact', 'AC', 'Roe', 'Rick', '100', 'Main St', '', 'Springfield', 'IL', '62701', '217-555-0111', '', '', '', 'rick@acme.test'),
 ('<Default>', 'AR1001', 'Responsible Party', 'AR', 'Smith', 'John', '12', 'Elm St', '', 'Springfield', 'IL', '62701', '217-555-1001', '', '', '', 'john@smith.test'),
 ('<Default>', 'AR1002', 'Responsible Party', 'AR', 'Jones', 'Ann', '40', 'Market St', '', 'Springfield', 'IL', '62701', '217-555-1002', '', '', '', 'bake@jones.test');

INSERT INTO LU2_ALARM_LETTERS VALUES ('Active', 'AR Status'), ('Inactive', 'AR Status'), ('Closed', 'AR Status'),
 ('Suspended', 'AR Status'), ('Not-Activated', 'AR Status'), ('Shelved', 'AR Status'), ('False Alarm Fine', 'Invoice');

INSERT INTO LU2_LICENSE_FEE VALUES ('Residential', 1), ('Business', 0), ('Vehicle', 2);
