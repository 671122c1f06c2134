using System;
using System.Data.OleDb;

/// <summary>
/// Writes one audit row per field that an update changed.
/// </summary>
public class myAuditTrail
{
    private myDataAccess myData;

    public myAuditTrail(myDataAccess myData)
    {
        this.myData = myData;
    }

    // tOldRows holds the rows read before the update (each an object[] of its fields), in the order the reader gives them after it
    public void compareData(int tOther, string mAgency, string mPrimaryKey, string mLicType, string mTableName,
        string mChangedBy, object[] tOldRows, OleDbDataReader tNewReader)
    {
        int tRow = 0;
        while (tNewReader.Read())
        {
            object[] tOld = tRow < tOldRows.Length ? (object[])tOldRows[tRow] : null;
            for (int i = 0; i < tNewReader.FieldCount; i++)
            {
                string tOldValue = tOld == null ? "" : tOld[i].ToString();
                string tNewValue = tNewReader[i].ToString();
                if (!tOldValue.Equals(tNewValue))
                {
                    myData.UpdateRecord("INSERT INTO ALARM_AUDIT_TRAIL (Agency, AlarmNo, LicType, TableName, FieldName, OldValue, NewValue, ChangedBy, ChangedOn) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        mAgency, mPrimaryKey, mLicType, mTableName, tNewReader.GetName(i), tOldValue, tNewValue, mChangedBy, DateTime.Now);
                }
            }
            tRow++;
        }
        tNewReader.Close();
    }
}
