/*
 * Builds the portal's PDF reports. Each public report runs its queries through getRows, which
 * turns every row into strings, then lays the rows out as fixed-width text lines and passes them
 * to writePDF, which writes a landscape PDF at the given path and returns that path. Most reports
 * return "" instead when their query finds nothing. The tabular reports share table, which adds
 * the header, pads the columns and adds an optional currency total. Many queries add the caller's
 * mLimitAccounts condition to restrict which accounts are included.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data.OleDb;
using iTextSharp.text;
using iTextSharp.text.pdf;

/// <summary>
/// The portal's PDF reports: written into PDFs/ beside web.config and shown from there.
/// </summary>
public class myReports
{
    // one file name per account, so each report replaces the last one
    public string getFileName(string tAccount)
    {
        // Every character outside A-Z, a-z and 0-9 is dropped, e.g. "AR-123/4" gives rptAR1234.
        // Two accounts that differ only in such characters therefore map to one file.
        return "rpt" + Regex.Replace(tAccount, "[^A-Za-z0-9]", "");
    }

    public string getPDFPath(string tWebPath, string tFileName)
    {
        // The folder is a sibling named PDFs of the file passed in. CreateDirectory does nothing
        // when the folder already exists.
        string tFolder = Path.Combine(Path.GetDirectoryName(tWebPath), "PDFs");
        Directory.CreateDirectory(tFolder);
        return Path.Combine(tFolder, tFileName + ".pdf");
    }

    // a blank PDF, so that the viewer has a file before the first report
    public void blockNag(string tPath)
    {
        // The file gets only the title, a single space, and no lines.
        writePDF(tPath, " ", new List<string>());
    }

    /// <summary>
    /// All rows are read into memory, and the reader and its connection are closed before
    /// returning.
    /// </summary>
    public static List<string[]> getRows(myDataAccess tData, string mSQL, params object[] tValues)
    {
        List<string[]> tRows = new List<string[]>();
        using (OleDbDataReader tReader = tData.myDataReader(mSQL, tValues))
        {
            while (tReader.Read())
            {
                string[] tRow = new string[tReader.FieldCount];
                for (int i = 0; i < tRow.Length; i++)
                {
                    object tValue = tReader[i];
                    // Dates become the culture's short date and decimals get two places, e.g. 12.5
                    // gives "12.50". Anything else uses ToString, so NULL becomes "" and other
                    // number types keep their own format.
                    tRow[i] = tValue is DateTime ? ((DateTime)tValue).ToShortDateString()
                        : tValue is decimal ? ((decimal)tValue).ToString("0.00") : tValue.ToString();
                }
                tRows.Add(tRow);
            }
        }
        return tRows;
    }

    // title, then one line each in a fixed-width font; returns the path
    public static string writePDF(string tPath, string tTitle, List<string> tLines)
    {
        // FileMode.Create replaces any file already at the path, which is how each report
        // overwrites the last one with the same name.
        using (FileStream tStream = new FileStream(tPath, FileMode.Create))
        {
            // Landscape letter, with half-inch (36-point) margins on every side.
            Document tDoc = new Document(PageSize.Letter.Rotate(), 36, 36, 36, 36);
            PdfWriter.GetInstance(tDoc, tStream);
            tDoc.Open();
            tDoc.Add(new Paragraph(tTitle, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14)));
            // A fixed-width font, so the spaces that line and PadRight add keep the columns
            // aligned.
            Font tFont = FontFactory.GetFont(FontFactory.COURIER, 9);
            foreach (string tLine in tLines)
            {
                tDoc.Add(new Paragraph(tLine, tFont));
            }
            tDoc.Close();
        }
        return tPath;
    }

    private static string line(string[] tRow, params int[] tWidths)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < tRow.Length; i++)
        {
            // Columns that have a width are padded but never cut, so a longer value pushes the
            // rest to the right. Columns past the widths are appended as they are. For example,
            // widths 10 and 12 with the row A1, B, C give A1 plus 8 spaces, B plus 11 spaces, then
            // C.
            sb.Append(i < tWidths.Length ? tRow[i].PadRight(tWidths[i]) : tRow[i]);
        }
        return sb.ToString();
    }

    // an empty date leaves that end of the range open
    private static object from(string tDate)
    {
        // An empty start gives the fixed year-1900 lower bound. Any other text is parsed with the
        // current culture and throws if it is not a date.
        return String.IsNullOrEmpty(tDate) ? new DateTime(1900, 1, 1) : Convert.ToDateTime(tDate);
    }

    private static object thru(string tDate)
    {
        // An empty end gives the fixed year-9999 upper bound. Any other text is parsed like the
        // start.
        return String.IsNullOrEmpty(tDate) ? new DateTime(9999, 1, 1) : Convert.ToDateTime(tDate);
    }

    // accounts linked to the company that match; a PDF list and a CSV of the same rows beside it
    public string accountsList(string mSearch, string mWhich, string connectionString, string mVPath, string mLimitAccounts)
    {
        // Each known mWhich picks the column the pattern is matched against. Any other value,
        // including "", searches AlarmNo.
        string tColumn = "AlarmNo";
        switch (mWhich)
        {
            case "address": tColumn = "concat_ws(' ', LastName, FirstName)"; break;
            case "account": tColumn = "AccountNo"; break;
            case "status": tColumn = "CurrentStatus"; break;
            case "location": tColumn = "LocationType"; break;
        }
        // Each * becomes SQL %, and a pattern without a % gets a trailing one, e.g. "smi*h"
        // becomes "smi%h" while "smith" becomes the prefix search "smith%". ILIKE makes the match
        // case-insensitive.
        string tPattern = mSearch.Trim().Replace("*", "%");
        if (tPattern.IndexOf('%') < 0)
        {
            tPattern = tPattern + "%";
        }
        // mLimitAccounts is placed in the WHERE clause as given, so it must be a complete
        // condition. The pattern is the only value bound as a parameter.
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT AlarmNo, AccountNo, concat_ws(' ', LastName, FirstName), StrNum + ' ' + Street, CurrentStatus, LocationType FROM ALARM_LICENSES WHERE "
            + tColumn + " ILIKE ? AND " + mLimitAccounts + " ORDER By AlarmNo", tPattern);
        if (tRows.Count == 0)
        {
            return "";
        }
        List<string> tLines = new List<string>();
        StringBuilder tCSV = new StringBuilder("AlarmNo,AccountNo,Name,Address,Status,LocationType\r\n");
        // The header uses the same widths as the rows, so each title sits over its column.
        tLines.Add(line(new string[] { "Record", "Account", "Name", "Address", "Status", "Type" }, 10, 12, 30, 30, 12));
        foreach (string[] tRow in tRows)
        {
            tLines.Add(line(tRow, 10, 12, 30, 30, 12));
            // Each field is wrapped in double quotes, and fields are separated by commas. Carriage
            // returns inside a value become spaces.
            tCSV.Append("\"" + String.Join("\",\"", tRow).Replace("\r", " ") + "\"\r\n");
        }
        // The CSV uses the PDF's path with a .csv extension. It is written first, so it exists
        // even when writing the PDF then fails.
        File.WriteAllText(Path.ChangeExtension(mVPath, ".csv"), tCSV.ToString());
        return writePDF(mVPath, "Accounts found: " + tRows.Count, tLines);
    }

    // the alarm response(s) with this case number and the account they belong to
    public string doCaseNo(string mCaseNo, myDataAccess myData, string mVPath)
    {
        // One case number can match several responses, so each match gets its own two lines,
        // oldest first.
        List<string[]> tRows = getRows(myData,
            "SELECT ALARM_RESPONSES.AlarmNo, concat_ws(' ', LastName, FirstName), StrNum + ' ' + Street, AlarmDate, Disposition FROM ALARM_RESPONSES, ALARM_LICENSES WHERE ALARM_RESPONSES.AlarmNo = ALARM_LICENSES.AlarmNo AND CaseNo = ? ORDER By AlarmDate",
            mCaseNo);
        if (tRows.Count == 0)
        {
            return "";
        }
        List<string> tLines = new List<string>();
        foreach (string[] tRow in tRows)
        {
            tLines.Add("Account: " + tRow[0] + "  " + tRow[1] + ", " + tRow[2]);
            tLines.Add("Alarm date: " + tRow[3] + "  Disposition: " + tRow[4]);
        }
        return writePDF(mVPath, "Case Number " + mCaseNo, tLines);
    }

    // the hearing actions of one account
    public string doHearing(string mAlarmNo, myDataAccess myData, string mVPath)
    {
        List<string[]> tRows = getRows(myData,
            "SELECT ActionDate, LetterType, Comments FROM ALARM_ACTIONS WHERE LetterType ILIKE '%Hearing%' AND AlarmNo = ? ORDER By ActionDate", mAlarmNo);
        // No header and no total (-1). The date takes 12 characters and the letter type 20, and
        // the comments follow as they are.
        return table(tRows, "Hearings of account " + mAlarmNo, mVPath, null, -1, 12, 20);
    }

    // alarms of the linked accounts between the dates, by account and by location type
    public string alarmStats(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mLimitAccounts)
    {
        // Each account gets its non-ignored alarms in the fourth column and its ignored alarms in
        // the fifth. BETWEEN includes both end dates.
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT ALARM_LICENSES.AlarmNo, LastName, LocationType, SUM(CASE WHEN IgnoreAlarm = 0 THEN 1 ELSE 0 END), SUM(CASE WHEN IgnoreAlarm <> 0 THEN 1 ELSE 0 END) FROM ALARM_LICENSES, ALARM_RESPONSES WHERE ALARM_LICENSES.AlarmNo = ALARM_RESPONSES.AlarmNo AND AlarmDate BETWEEN ? AND ? AND "
            + mLimitAccounts + " GROUP By ALARM_LICENSES.AlarmNo, LastName, LocationType ORDER By ALARM_LICENSES.AlarmNo",
            from(mFrom), thru(mThru));
        if (tRows.Count == 0)
        {
            return "";
        }
        List<string> tLines = new List<string>();
        // Keyed and sorted by location type. Each value holds the false total in slot 0 and the
        // ignored total in slot 1.
        SortedDictionary<string, int[]> tByType = new SortedDictionary<string, int[]>();
        tLines.Add(line(new string[] { "Record", "Name", "Type", "False", "Ignored" }, 10, 30, 14, 8));
        foreach (string[] tRow in tRows)
        {
            tLines.Add(line(tRow, 10, 30, 14, 8));
            if (!tByType.ContainsKey(tRow[2]))
            {
                tByType[tRow[2]] = new int[2];
            }
            // For example, two Residential accounts with 3 and 2 false alarms give Residential a
            // false total of 5.
            tByType[tRow[2]][0] += Convert.ToInt32(tRow[3]);
            tByType[tRow[2]][1] += Convert.ToInt32(tRow[4]);
        }
        tLines.Add("By location type:");
        foreach (KeyValuePair<string, int[]> tType in tByType)
        {
            // The type goes in the Name column and the totals go under False and Ignored, so the
            // summary lines up with the rows above.
            tLines.Add(line(new string[] { "", tType.Key, "", tType.Value[0].ToString(), tType.Value[1].ToString() }, 10, 30, 14, 8));
        }
        return writePDF(mVPath, "Alarm Statistics " + mFrom + " - " + mThru, tLines);
    }

    // accounts whose false alarm count between the dates is equal to (or at least) the count
    public string topOffenders(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mCount,
        string mLE, string mLimitAccounts, string mLocationType, bool mShowAll)
    {
        // The values follow the placeholders in order: the two dates, then the location type only
        // when one is given, then the count for HAVING.
        List<object> tValues = new List<object> { from(mFrom), thru(mThru) };
        string tLocation = "";
        if (!mLocationType.Equals(""))
        {
            tLocation = " AND LocationType = ?";
            tValues.Add(mLocationType);
        }
        // The count text is parsed as a double and rounded to a 64-bit integer, e.g. "2.7" gives
        // 3.
        tValues.Add(Convert.ToInt64(Convert.ToDouble(mCount)));
        // mLE becomes the comparison between COUNT(*) and the count placeholder, e.g. ">=" keeps
        // accounts with at least that many alarms. Rows come out with the most alarms first.
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT ALARM_LICENSES.AlarmNo, concat_ws(' ', LastName, FirstName), LocationType, COUNT(*) FROM ALARM_LICENSES, ALARM_RESPONSES WHERE ALARM_LICENSES.AlarmNo = ALARM_RESPONSES.AlarmNo AND IgnoreAlarm = 0 AND AlarmDate BETWEEN ? AND ? AND "
            + mLimitAccounts + tLocation + " GROUP By ALARM_LICENSES.AlarmNo, LastName, FirstName, LocationType HAVING COUNT(*)" + mLE + "? ORDER By COUNT(*) DESC, ALARM_LICENSES.AlarmNo",
            tValues.ToArray());
        return table(tRows, "Top Offenders " + mFrom + " - " + mThru + " (alarms" + mLE + mCount + ")", mVPath,
            new string[] { "Record", "Name", "Type", "Alarms" }, -1, 10, 30, 14);
    }

    // counts of alarms, invoices and payments of the linked accounts in the range
    public string workloadSnapshot(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mLimitAccounts)
    {
        myDataAccess tData = new myDataAccess(connectionString);
        object tFrom = from(mFrom), tThru = thru(mThru);
        // An aggregate without GROUP BY returns exactly one row even when nothing matches, so [0]
        // exists. COUNT is then "0", and SUM is NULL, which getRows turns into "".
        string[] tAlarms = getRows(tData, "SELECT COUNT(*), SUM(CASE WHEN IgnoreAlarm <> 0 THEN 1 ELSE 0 END) FROM ALARM_LICENSES, ALARM_RESPONSES WHERE ALARM_LICENSES.AlarmNo = ALARM_RESPONSES.AlarmNo AND AlarmDate BETWEEN ? AND ? AND " + mLimitAccounts, tFrom, tThru)[0];
        string[] tInvoices = getRows(tData, "SELECT COUNT(*), SUM(Charge) FROM ALARM_LICENSES, ALARM_ACTIONS WHERE ALARM_LICENSES.AlarmNo = ALARM_ACTIONS.AlarmNo AND Charge > 0 AND ActionDate BETWEEN ? AND ? AND " + mLimitAccounts, tFrom, tThru)[0];
        string[] tPayments = getRows(tData, "SELECT COUNT(*), SUM(Amount) FROM ALARM_LICENSES, ALARM_PAYMENTS WHERE ALARM_LICENSES.AlarmNo = ALARM_PAYMENTS.AlarmNo AND PaymentDate BETWEEN ? AND ? AND " + mLimitAccounts, tFrom, tThru)[0];
        // The report is skipped only when all three counts are zero.
        if (tAlarms[0].Equals("0") && tInvoices[0].Equals("0") && tPayments[0].Equals("0"))
        {
            return "";
        }
        List<string> tLines = new List<string>();
        tLines.Add("Alarms:   " + tAlarms[0] + " (ignored " + tAlarms[1] + ")");
        // A NULL sum, which comes from no matching rows, is shown as 0.00.
        tLines.Add("Invoices: " + tInvoices[0] + " totaling " + (tInvoices[1].Equals("") ? "0.00" : tInvoices[1]));
        tLines.Add("Payments: " + tPayments[0] + " totaling " + (tPayments[1].Equals("") ? "0.00" : tPayments[1]));
        return writePDF(mVPath, "Workload Snapshot " + mFrom + " - " + mThru, tLines);
    }

    // outstanding invoices of the linked accounts dated in the range
    public string delinquentAccounts(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mLimitAccounts)
    {
        // The amount owed is Charge minus net payments and adjudication, e.g. charge 100, payment
        // 60, refund 10 and adjudication 20 give 100 - (50 + 20) = 30. Only invoices still marked
        // outstanding and owing more than zero are kept.
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT ALARM_LICENSES.AlarmNo, concat_ws(' ', LastName, FirstName), InvoiceNo, ActionDate, Charge - ((payment - refund) + adjudication) FROM ALARM_LICENSES, ALARM_ACTIONS WHERE ALARM_LICENSES.AlarmNo = ALARM_ACTIONS.AlarmNo AND Charge > 0 AND IsOutstanding <> 0 AND Charge - ((payment - refund) + adjudication) > 0 AND ActionDate BETWEEN ? AND ? AND "
            + mLimitAccounts + " ORDER By ALARM_LICENSES.AlarmNo, InvoiceNo",
            from(mFrom), thru(mThru));
        // Column 4, the amount owed, is totalled.
        return table(tRows, "Delinquent Accounts " + mFrom + " - " + mThru, mVPath,
            new string[] { "Record", "Name", "Invoice", "Date", "Owed" }, 4, 10, 30, 10, 12);
    }

    // outstanding balances of the linked accounts by age
    public string agingReport(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mLimitAccounts)
    {
        string tOwed = "Charge - ((payment - refund) + adjudication)";
        // An invoice's age is CURRENT_DATE minus ActionDate, compared in days against each
        // bucket's limits. For example, an invoice 45 days old adds its owed amount to 31-60.
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT ALARM_LICENSES.AlarmNo, LastName, SUM(CASE WHEN CURRENT_DATE - ActionDate <= 30 THEN " + tOwed + " ELSE 0 END), SUM(CASE WHEN CURRENT_DATE - ActionDate BETWEEN 31 AND 60 THEN " + tOwed + " ELSE 0 END), SUM(CASE WHEN CURRENT_DATE - ActionDate BETWEEN 61 AND 90 THEN " + tOwed + " ELSE 0 END), SUM(CASE WHEN CURRENT_DATE - ActionDate > 90 THEN " + tOwed + " ELSE 0 END) FROM ALARM_LICENSES, ALARM_ACTIONS WHERE ALARM_LICENSES.AlarmNo = ALARM_ACTIONS.AlarmNo AND Charge > 0 AND IsOutstanding <> 0 AND "
            + tOwed + " > 0 AND " + mLimitAccounts + " GROUP By ALARM_LICENSES.AlarmNo, LastName ORDER By ALARM_LICENSES.AlarmNo");
        return table(tRows, "Aging Report as of " + DateTime.Today.ToShortDateString(), mVPath,
            new string[] { "Record", "Name", "0-30", "31-60", "61-90", "Over 90" }, -1, 10, 30, 10, 10, 10);
    }

    // the company's escrow balance and the escrow credits paid in
    public string escrowReport(string mAgency, string mACNumber, string mVPath, string connectionString)
    {
        myDataAccess tData = new myDataAccess(connectionString);
        string tEscrow = getRows(tData, "SELECT Escrow FROM ALARM_COMPANIES WHERE AlarmNo = ?", mACNumber)[0][0];
        List<string[]> tRows = getRows(tData, "SELECT PaymentDate, TransactionID, Comments, Amount FROM ALARM_PAYMENTS WHERE PaymentType = 'Escrow Credit' AND AlarmNo = ? ORDER By PaymentDate", mACNumber);
        List<string> tLines = new List<string>();
        tLines.Add("Current escrow balance: " + Convert.ToDouble(tEscrow).ToString("C"));
        foreach (string[] tRow in tRows)
        {
            // No header. The date takes 12 characters, the transaction 16 and the comments 40, and
            // the amount follows as it is.
            tLines.Add(line(tRow, 12, 16, 40));
        }
        return writePDF(mVPath, "Escrow Report " + mACNumber, tLines);
    }

    // payments of the linked accounts in the range, with the total
    public string paymentTally(string mAgency, string mFrom, string mThru, string mVPath, string connectionString, string mLimitAccounts)
    {
        List<string[]> tRows = getRows(new myDataAccess(connectionString),
            "SELECT ALARM_LICENSES.AlarmNo, PaymentDate, InvoiceNo, PaymentMethod, Amount FROM ALARM_LICENSES, ALARM_PAYMENTS WHERE ALARM_LICENSES.AlarmNo = ALARM_PAYMENTS.AlarmNo AND PaymentDate BETWEEN ? AND ? AND "
            + mLimitAccounts + " ORDER By PaymentDate, ALARM_LICENSES.AlarmNo",
            from(mFrom), thru(mThru));
        // Column 4, the payment amount, is totalled.
        return table(tRows, "Payment Tally " + mFrom + " - " + mThru, mVPath,
            new string[] { "Record", "Date", "Invoice", "Method", "Amount" }, 4, 10, 12, 10, 12);
    }

    // the rows under their header, with the total of one column when tTotalColumn >= 0; "" when there are none
    private static string table(List<string[]> tRows, string tTitle, string mVPath, string[] tHeader, int tTotalColumn, params int[] tWidths)
    {
        // When there are no rows, no file is written.
        if (tRows.Count == 0)
        {
            return "";
        }
        List<string> tLines = new List<string>();
        if (tHeader != null)
        {
            tLines.Add(line(tHeader, tWidths));
        }
        decimal tTotal = 0;
        foreach (string[] tRow in tRows)
        {
            tLines.Add(line(tRow, tWidths));
            // The totalled column must parse as a decimal. getRows writes decimals as "0.00" in
            // the current culture and Convert.ToDecimal reads them back with it, e.g. 10.00 and
            // 5.50 give $15.50 under en-US.
            tTotal += tTotalColumn < 0 ? 0 : Convert.ToDecimal(tRow[tTotalColumn]);
        }
        if (tTotalColumn >= 0)
        {
            tLines.Add("Total: " + tTotal.ToString("C"));
        }
        return writePDF(mVPath, tTitle, tLines);
    }

    // the registration form named mDefault in the templates file, filled with the account's fields
    public string RegistrationForm(string mAlarmNo, string mLicType, string mPath, string connectionString, string mXML, string mDefault)
    {
        XmlDocument tTemplates = new XmlDocument();
        tTemplates.Load(mXML);
        // Apostrophes are removed from the name so it stays inside the quoted XPath literal, e.g.
        // "Owner's" is looked up as "Owners". If no form matches, tForm is null.
        XmlNode tForm = tTemplates.SelectSingleNode("/RegForms/RegForm[@Name='" + mDefault.Replace("'", "") + "']");
        // Case-insensitive keys let a template write {lastname} for the LastName column.
        Dictionary<string, string> tFields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (OleDbDataReader tReader = new myDataAccess(connectionString).myDataReader("SELECT * FROM ALARM_LICENSES WHERE AlarmNo = ?", mAlarmNo))
        {
            // Returns "" when the form is missing or the account has no row. The using block still
            // closes the reader and its connection.
            if (tForm == null || !tReader.Read())
            {
                return "";
            }
            for (int i = 0; i < tReader.FieldCount; i++)
            {
                tFields[tReader.GetName(i)] = tReader[i].ToString();
            }
        }
        List<string> tLines = new List<string>();
        foreach (XmlNode tLine in tForm.SelectNodes("Line"))
        {
            // Each {Word} in a Line element is replaced with the matching column, e.g. "Owner:
            // {LastName}" with LastName Doe gives "Owner: Doe". Unknown names become "", and text
            // outside braces is kept.
            tLines.Add(Regex.Replace(tLine.InnerText, @"\{(\w+)\}", m => tFields.ContainsKey(m.Groups[1].Value) ? tFields[m.Groups[1].Value] : ""));
        }
        // The Name attribute exists because the XPath matched on it. It titles the PDF together
        // with the license type.
        return writePDF(mPath, tForm.Attributes["Name"].Value + " (" + mLicType + ")", tLines);
    }
}
