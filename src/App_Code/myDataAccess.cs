/*
 * Runs the portal's SQL through OLE DB and opens a new connection from the stored connection
 * string for every call. Values bind to the positional ? placeholders in the order they are
 * passed, so each helper lists its values in the same order as the placeholders in its SQL. Reads
 * go through myDataReader, which returns an open reader that owns its connection. getXXFields and
 * getOneField close that reader themselves, but other callers must close it. The add and update
 * helpers turn text input into dates and numbers before passing it to UpdateRecord.
 */
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// Data access for the portal pages: reads and writes through the OLE DB classes.
/// </summary>
public class myDataAccess
{
    /// <summary>
    /// This is the only state. No connection is held between calls, so one instance can serve many
    /// calls in a row.
    /// </summary>
    private string connectionString;

    public myDataAccess(string connectionString)
    {
        this.connectionString = connectionString;
    }

    // first column of the first row; "0" for an empty numeric, "" otherwise
    public string getOneField(string mSQL, bool isNumeric)
    {
        // With one column asked for, the array has exactly one element. It is "" both when there
        // is no row and when the value is NULL.
        string[] tFields = getXXFields(mSQL, 1);
        // Only an empty result is changed. A numeric query with no row gives "0", while a
        // non-empty value comes back as read.
        if (tFields[0].Equals("") && isNumeric)
        {
            return "0";
        }
        return tFields[0];
    }

    // the first tCount columns of the first row, "" where there is no row
    public string[] getXXFields(string mSQL, int tCount)
    {
        // Filled with "" first, so a query with no rows returns empty strings rather than nulls.
        string[] tFields = new string[tCount];
        for (int i = 0; i < tCount; i++)
        {
            tFields[i] = "";
        }
        using (OleDbDataReader tReader = myDataReader(mSQL))
        {
            // Only the first row is read. tCount must not exceed the number of columns the query
            // returns, or the indexer throws.
            if (tReader.Read())
            {
                for (int i = 0; i < tCount; i++)
                {
                    // A NULL column reads as DBNull, whose text is "", so callers cannot tell NULL
                    // from no row.
                    tFields[i] = tReader[i].ToString();
                }
            }
        }
        return tFields;
    }

    // the reader closes its connection when it is closed
    public OleDbDataReader myDataReader(string mSQL, params object[] tValues)
    {
        // There is no using block here because the connection has to stay open after return.
        // CommandBehavior.CloseConnection closes it when the caller closes the reader.
        OleDbConnection conn = new OleDbConnection(connectionString);
        OleDbCommand cmd = new OleDbCommand(mSQL, conn);
        foreach (object tValue in tValues)
        {
            // OLE DB binds parameters by position, not by name, so the ? here is only a label and
            // the order of tValues must match the placeholders. Each parameter's type comes from
            // its value's runtime type.
            cmd.Parameters.AddWithValue("?", tValue);
        }
        conn.Open();
        return cmd.ExecuteReader(CommandBehavior.CloseConnection);
    }

    public OleDbDataAdapter myDataAdapter(string mSQL)
    {
        // The connection is left closed. The adapter's Fill opens it and closes it again when it
        // finishes.
        return new OleDbDataAdapter(new OleDbCommand(mSQL, new OleDbConnection(connectionString)));
    }

    /// <summary>
    /// The command and its connection are disposed whether the statement returns or throws. The
    /// result is the number of rows the statement affected.
    /// </summary>
    public int UpdateRecord(string mSQL, params object[] tValues)
    {
        using (OleDbConnection conn = new OleDbConnection(connectionString))
        using (OleDbCommand cmd = new OleDbCommand(mSQL, conn))
        {
            foreach (object tValue in tValues)
            {
                cmd.Parameters.AddWithValue("?", tValue);
            }
            conn.Open();
            return cmd.ExecuteNonQuery();
        }
    }

    // a date literal for SQL built by the pages
    public string searchDate(string tDate)
    {
        // The text is parsed with the current culture and written as an ISO date in quotes, e.g.
        // "3/5/2021" under en-US becomes '2021-03-05'. Text that is not a date throws
        // FormatException.
        return "'" + Convert.ToDateTime(tDate).ToString("yyyy-MM-dd") + "'";
    }

    public string currency(string tAmount)
    {
        // Uses the current culture's currency format, e.g. "1234.5" gives $1,234.50 under en-US.
        return Convert.ToDouble(tAmount).ToString("C");
    }

    public void updateRelatedName(string Person_ID, string LastName, string FirstName, string MiddleName,
        string StrNum, string StrNumSuffix, string Street, string StreetType, string StreetDir, string Suite,
        string City, string State, string Zip, string Phone1, string Phone2, string Phone3, string Phone4, string email)
    {
        // The thirteen SET values come first and Person_ID comes last, matching the placeholders.
        // The cast compares the id as text, so it is passed as the string it arrived as.
        UpdateRecord("UPDATE ALARM_RELATED_NAMES Set LastName = ?, FirstName = ?, StrNum = ?, Street = ?, Suite = ?, City = ?, State = ?, Zip = ?, Phone1 = ?, Phone2 = ?, Phone3 = ?, Phone4 = ?, email = ? WHERE CAST(Person_ID AS text) = ?",
            LastName, FirstName, StrNum, Street, Suite, City, State, Zip, Phone1, Phone2, Phone3, Phone4, email, Person_ID);
    }

    public void addRelatedNameRecord(string Agency, string AlarmNo, string PersonType, string LicType,
        string LastName, string FirstName, string MiddleName, string StrNum, string StrNumSuffix, string Street,
        string StreetType, string StreetDir, string Suite, string City, string State, string Zip,
        string Phone1, string Phone2, string Phone3, string Phone4, int PhoneOrder, string PhoneLabels, string email,
        string Other1, string Other2, string Other3, string Other4, string Other5, string Other6, string Other7,
        string Other8, string Other9, int Other10, string Other11, string Other12, string Other13, string Other14,
        string Other15)
    {
        UpdateRecord("INSERT INTO ALARM_RELATED_NAMES (Agency, AlarmNo, PersonType, LicType, LastName, FirstName, StrNum, Street, Suite, City, State, Zip, Phone1, Phone2, Phone3, Phone4, email) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            Agency, AlarmNo, PersonType, LicType, LastName, FirstName, StrNum, Street, Suite, City, State, Zip, Phone1, Phone2, Phone3, Phone4, email);
    }

    public void updateLicenseRecordFull(string Agency, string AlarmNo, string LastName, string FirstName,
        string MiddleName, string StrNum, string StrNumSuffix, string Street, string StreetType, string StreetDir,
        string Suite, string City, string State, string Zip, string Phone1, string Phone2, string Source,
        string LocationType, string MonitoredBy, string SoldBy, string ServicedBy, string InstalledBy, string email,
        string Date1, string Other1, string Updated, string Other2, string Comments,
        string Other3, string Other4, string Other5, string Other6, string Other7, string Other8, string Other9,
        string Other10, string Other11, int Other12, int Other13, int Other14, int Other15, int Other16, int Other17,
        string Other18, string PhoneLabels, string Other19, string Other20, string Other21, string Other22,
        string Other23, string Other24, string Other25, string Other26, int Other27, string UpdatedBy)
    {
        // Updated is turned into a DateTime before binding and throws if it is not a date. AlarmNo
        // comes last because it fills the WHERE placeholder.
        UpdateRecord("UPDATE ALARM_LICENSES Set LastName = ?, FirstName = ?, StrNum = ?, Street = ?, Suite = ?, City = ?, State = ?, Zip = ?, Phone1 = ?, Phone2 = ?, LocationType = ?, MonitoredBy = ?, SoldBy = ?, ServicedBy = ?, InstalledBy = ?, email = ?, Comments = ?, Updated = ?, UpdatedBy = ? WHERE AlarmNo = ?",
            LastName, FirstName, StrNum, Street, Suite, City, State, Zip, Phone1, Phone2, LocationType, MonitoredBy, SoldBy,
            ServicedBy, InstalledBy, email, Comments, Convert.ToDateTime(Updated), UpdatedBy, AlarmNo);
    }

    // an action row dated today
    public void addActionRecord(string Agency, string AlarmNo, string LicType, string LetterType, string Charge,
        string Payment, string Refund, string Adjudication, bool Printed, string Other1, string Other2,
        int Other3, int Other4, int Other5, string Other6, string Other7, int Other8, string Other9,
        string Comments, string Other10, string Invoices, int Other11, int Other12, int Other13)
    {
        // ActionDate is today at midnight, and IsOutstanding is written as the literal 0. Each
        // amount goes through Convert.ToDecimal, so callers must pass "0" for no amount, because
        // "" throws FormatException.
        UpdateRecord("INSERT INTO ALARM_ACTIONS (Agency, AlarmNo, LicType, LetterType, ActionDate, Charge, payment, refund, adjudication, IsOutstanding, Comments) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, 0, ?)",
            Agency, AlarmNo, LicType, LetterType, DateTime.Today, Convert.ToDecimal(Charge), Convert.ToDecimal(Payment),
            Convert.ToDecimal(Refund), Convert.ToDecimal(Adjudication), Comments);
    }

    public void addNotesRecord(string Agency, string AssignedTo, string EnteredBy, string ReminderDate,
        string LetterType, string NoteDate, string Notes, bool Completed)
    {
        // Both dates are parsed here, and Completed is stored as 1 or 0.
        UpdateRecord("INSERT INTO ALARM_NOTES (Agency, AssignedTo, EnteredBy, ReminderDate, LetterType, NoteDate, Notes, Completed) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
            Agency, AssignedTo, EnteredBy, Convert.ToDateTime(ReminderDate), LetterType, Convert.ToDateTime(NoteDate), Notes, Completed ? 1 : 0);
    }

    // adds the new text to a note that is already there
    public void updateNotesRecord(string AutoCount1, string OldNotes, string NoteAdded, string ReminderDate, string AssignedTo)
    {
        // The old text and the new text are joined with CR LF, e.g. "Called" plus "Left message"
        // gives two lines. AutoCount1 is parsed as an int to match the key.
        UpdateRecord("UPDATE ALARM_NOTES Set Notes = ?, ReminderDate = ?, AssignedTo = ? WHERE AutoCount1 = ?",
            OldNotes + "\r\n" + NoteAdded, Convert.ToDateTime(ReminderDate), AssignedTo, Convert.ToInt32(AutoCount1));
    }

    public void addPaymentRecord(string Agency, string AlarmNo, string LicType, string InvoiceNo, double Amount,
        string PaymentDate, string TransactionID, string PaymentType, string PaymentMethod, string Comments,
        string Other1, string tConnectionString, string EnteredBy)
    {
        // InvoiceNo and PaymentDate become an int and a DateTime before binding. Text that is not
        // a number or a date throws before anything is written.
        UpdateRecord("INSERT INTO ALARM_PAYMENTS (Agency, AlarmNo, LicType, InvoiceNo, Amount, PaymentDate, TransactionID, PaymentType, PaymentMethod, Comments, EnteredBy) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            Agency, AlarmNo, LicType, Convert.ToInt32(InvoiceNo), Amount, Convert.ToDateTime(PaymentDate), TransactionID,
            PaymentType, PaymentMethod, Comments, EnteredBy);
    }
}
