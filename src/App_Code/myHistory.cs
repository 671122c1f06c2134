/*
 * Builds an account's history as a PDF. It reads the account's name and address, gathers rows from
 * up to five queries into one list of date, kind and detail, lays them out as text lines and
 * writes them through myReports.writePDF. It returns the path of that PDF, or "" when the account
 * is missing or no rows were gathered. The HistoryType value chooses between lines grouped under a
 * heading for each kind and a single list sorted by date.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The history of one account (AR from ALARM_LICENSES, AC from ALARM_COMPANIES) as a PDF:
/// its name and address, then its invoices, payments, alarms, other actions and names as the switches select.
/// </summary>
public class myHistory
{
    public enum HistoryOrder { AlarmNo }
    public enum HistoryType { person_detail_condensed, one_line_all_cases }

    private myDataAccess myData;

    public myHistory(myDataAccess myData)
    {
        this.myData = myData;
    }

    public string doHistory(string mAgency, HistoryOrder mOrder, HistoryType mType, string mAlarmNo, string mLicType,
        object mOther1, int mOther2, string mFrom, string mThru,
        bool showInvoices, bool showPayments, bool showAlarms, bool showActions, bool showNames,
        bool mOther3, bool mOther4, bool mOther5, bool mOther6, bool mOther7, bool mOther8, bool mOther9,
        bool mOther10, bool mOther11, bool mOther12, int mOther13, string mVPath, bool mOther14, bool mOther15)
    {
        // AC reads the company table and its single name column. Any other license type reads
        // ALARM_LICENSES and joins last and first name.
        string tTable = mLicType.Equals("AC") ? "ALARM_COMPANIES" : "ALARM_LICENSES";
        string tName = mLicType.Equals("AC") ? "CompanyName" : "concat_ws(' ', LastName, FirstName)";
        List<string[]> tAccount = myReports.getRows(myData, "SELECT " + tName + ", StrNum + ' ' + Street, City, State, Zip FROM " + tTable + " WHERE AlarmNo = ?", mAlarmNo);
        if (tAccount.Count == 0)
        {
            // Nothing is written when the account is not found.
            return "";
        }

        // each case: date, kind, detail
        List<string[]> tCases = new List<string[]>();
        if (showInvoices)
        {
            add(tCases, "Invoice", "SELECT ActionDate, 'Invoice ' || InvoiceNo || '  ' || LetterType || '  charge ' || Charge || '  owed ' || (Charge - ((payment - refund) + adjudication)) FROM ALARM_ACTIONS WHERE Charge > 0 AND LicType = ? AND AlarmNo = ? ORDER By ActionDate", mLicType, mAlarmNo);
        }
        if (showPayments)
        {
            add(tCases, "Payment", "SELECT PaymentDate, PaymentType || ' ' || Amount || ' on invoice ' || InvoiceNo || '  ' || PaymentMethod || ' ' || TransactionID FROM ALARM_PAYMENTS WHERE LicType = ? AND AlarmNo = ? ORDER By PaymentDate", mLicType, mAlarmNo);
        }
        if (showAlarms)
        {
            add(tCases, "Alarm", "SELECT AlarmDate, 'Case ' || CaseNo || '  ' || Disposition || CASE WHEN IgnoreAlarm <> 0 THEN ' (ignored)' ELSE '' END FROM ALARM_RESPONSES WHERE AlarmNo = ? ORDER By AlarmDate", mAlarmNo);
        }
        if (showActions)
        {
            add(tCases, "Action", "SELECT ActionDate, LetterType || '  ' || COALESCE(Comments, '') FROM ALARM_ACTIONS WHERE Charge = 0 AND LicType = ? AND AlarmNo = ? ORDER By ActionDate", mLicType, mAlarmNo);
        }
        if (showNames)
        {
            add(tCases, "Name", "SELECT NULL, PersonType || ': ' || concat_ws(' ', LastName, FirstName) || '  ' || Phone1 FROM ALARM_RELATED_NAMES WHERE LicType = ? AND AlarmNo = ? ORDER By Person_ID", mLicType, mAlarmNo);
        }
        if (tCases.Count == 0)
        {
            // Also reached when every show switch is off.
            return "";
        }

        string[] tHead = tAccount[0];
        List<string> tLines = new List<string>();
        tLines.Add(tHead[0]);
        tLines.Add(tHead[1] + ", " + tHead[2] + ", " + tHead[3] + " " + tHead[4]);
        tLines.Add("");
        if (mType == HistoryType.one_line_all_cases)
        {
            // Nullable.Compare puts null dates before all others, so the Name rows, whose date is
            // NULL, lead the list. List.Sort is not stable, so rows sharing a date may change
            // order.
            tCases.Sort((a, b) => Nullable.Compare(date(a[0]), date(b[0])));
        }
        string tKind = "";
        foreach (string[] tCase in tCases)
        {
            // The condensed layout is not sorted, so rows stay in query order with each kind in
            // one block. A heading such as "Invoices:" is added whenever the kind changes.
            if (mType == HistoryType.person_detail_condensed && !tCase[1].Equals(tKind))
            {
                tKind = tCase[1];
                tLines.Add(tKind + "s:");
            }
            // The date fills 12 characters and, in the one-line layout, the kind fills 9 more. In
            // the PDF's fixed-width font the detail then starts in the same column on every line.
            tLines.Add(tCase[0].PadRight(12) + (mType == HistoryType.one_line_all_cases ? tCase[1].PadRight(9) : "") + tCase[2]);
        }
        return myReports.writePDF(mVPath, "History of " + mLicType + " " + mAlarmNo, tLines);
    }

    private void add(List<string[]> tCases, string tKind, string mSQL, params object[] tValues)
    {
        foreach (string[] tRow in myReports.getRows(myData, mSQL, tValues))
        {
            // Each query returns date and detail, and the kind is inserted between them so every
            // case has the same three slots.
            tCases.Add(new string[] { tRow[0], tKind, tRow[1] });
        }
    }

    private static DateTime? date(string tDate)
    {
        // A NULL date arrives from getRows as "" and becomes null. Any other value is the short
        // date getRows wrote, parsed back with the same culture.
        return tDate.Equals("") ? (DateTime?)null : Convert.ToDateTime(tDate);
    }
}
