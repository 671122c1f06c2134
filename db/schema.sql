-- The portal's tables: every table and column that the pages' SQL and App_Code use.
CREATE TABLE ALARM_COMPANIES (
    AlarmNo text PRIMARY KEY, Password text, CompanyName text, StrNum text, Street text, FullStreet text,
    Suite text, City text, State text, Zip text, email text, Phone1 text, Phone2 text, Escrow numeric DEFAULT 0);

CREATE TABLE ALARM_LICENSES (
    AlarmNo text PRIMARY KEY, AccountNo text, CurrentStatus text, LocationType text, LastName text, FirstName text,
    StrNum text, Street text, Suite text, City text, State text, Zip text, email text, Phone1 text, Phone2 text,
    Comments text, MonitoredBy text, SoldBy text, ServicedBy text, InstalledBy text, Updated date, UpdatedBy text);

CREATE TABLE ALARM_RESPONSES (
    Response_ID serial PRIMARY KEY, AlarmNo text, CaseNo text, AlarmDate date, Disposition text,
    IgnoreAlarm integer DEFAULT 0);

CREATE TABLE ALARM_ACTIONS (
    AutoCount serial PRIMARY KEY, Agency text, AlarmNo text, LicType text, LetterType text, InvoiceNo integer,
    ActionDate date, Charge numeric DEFAULT 0, payment numeric DEFAULT 0, refund numeric DEFAULT 0,
    adjudication numeric DEFAULT 0, IsOutstanding integer DEFAULT 0, Comments text, updated date, updatedby text);

CREATE TABLE ALARM_PAYMENTS (
    Payment_ID serial PRIMARY KEY, Agency text, AlarmNo text, LicType text, InvoiceNo integer, Amount numeric,
    PaymentDate date, TransactionID text, PaymentType text, PaymentMethod text, Comments text, EnteredBy text);

CREATE TABLE ALARM_NOTES (
    AutoCount1 serial PRIMARY KEY, Agency text, AssignedTo text, EnteredBy text, ReminderDate date,
    LetterType text, NoteDate date, Notes text, Completed integer DEFAULT 0);

CREATE TABLE ALARM_RELATED_NAMES (
    Person_ID serial PRIMARY KEY, Agency text, AlarmNo text, PersonType text, LicType text, LastName text,
    FirstName text, StrNum text, Street text, Suite text, City text, State text, Zip text,
    Phone1 text, Phone2 text, Phone3 text, Phone4 text, email text);

CREATE TABLE ALARM_AUDIT_TRAIL (
    Audit_ID serial PRIMARY KEY, Agency text, AlarmNo text, LicType text, TableName text, FieldName text,
    OldValue text, NewValue text, ChangedBy text, ChangedOn timestamp);

CREATE TABLE LU2_ALARM_LETTERS (LetterType text, LetterUse text);

CREATE TABLE LU2_LICENSE_FEE (LicenseType text PRIMARY KEY, NeedFirstName integer);
