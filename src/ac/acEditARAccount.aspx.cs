/*
 * Loads one alarm account, its responsible party and up to two further contacts into an editable
 * form, and writes edits or a closure back through myDataAccess. Page_Load fills the form on the
 * first request only, and keeps each related person's Person_ID in a label so the postback can
 * tell an update from an insert. btnSubmit_Click snapshots the current rows, applies the closure
 * or the edits, then passes the snapshot and freshly read rows to myAuditTrail. Session keys
 * AlarmNo and MessageWhenDone carry the selected account and a one-time message between requests.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_acEditARAccount : System.Web.UI.Page
{
    /// <summary>
    /// Set from the session connection string on every request in Page_Load; getACInList and
    /// FixFirstName read this field, so they can only run after Page_Load has set it.
    /// </summary>
    private myDataAccess data;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without a connection string in the session there is nothing to query, so the user is
            // sent back to the site's start page.
            if (Session["connectionString"] == null || Session["connectionString"].ToString().Equals(""))
            {
                Response.Redirect("../Default.aspx");
            }
            data = new myDataAccess(Session["connectionString"].ToString());
            // Fields are filled only on the first request; on a postback the controls keep the
            // values the user typed, and btnSubmit_Click reads those.
            if (!IsPostBack)
            {
                // An empty AlarmNo with a pending message is the state the close path of
                // btnSubmit_Click leaves in the session.
                if (Session["AlarmNo"].ToString().Equals("") && !Session["MessageWhenDone"].ToString().Equals(""))
                {
                    //we just did an update and want to show the message
                    lblMessageWhenDone.Text = Session["MessageWhenDone"].ToString();
                    // Cleared once shown, so the message appears a single time.
                    Session["MessageWhenDone"] = "";
                }
                else if (!Session["AlarmNo"].ToString().Equals(""))
                {
                    String tAlarmNo = Session["AlarmNo"].ToString();

                    // The session value ACLimitAccounts is appended as written as a second SQL
                    // condition, so a row is found only if the account also meets it; quotes in
                    // the account number are doubled to fit inside the quoted literal.
                    OleDbDataReader tReader = data.myDataReader(
"SELECT * FROM ALARM_LICENSES WHERE AlarmNo = '" + tAlarmNo.Replace("'", "''") + "' AND " + Session["ACLimitAccounts"].ToString());
                    // No row means the account does not exist or fails the extra condition; the
                    // reason is left in Session["Error"] for the next page.
                    if (! tReader.HasRows)
                    {
                        tReader.Close();
                        Session["Error"] = "The Account " + tAlarmNo + " is not currently associated with your alarm company";
                        Response.Redirect("acNoResults.aspx");
                    }

                    // Only the first matching row is used.
                    if (tReader.Read())
                    {
                        lblCurrentStatus.Text = tReader["CurrentStatus"].ToString();
                        lblAlarmNo.Text = tAlarmNo;
                        this.txtLocationType.Text = tReader["LocationType"].ToString();
                        // Shows or hides the first-name box depending on the location type, and
                        // clears it when no personal name is needed.
                        this.FixFirstName(tReader["LocationType"].ToString());
                        this.txtLastName.Text = tReader["LastName"].ToString();
                        this.txtFirstName.Text = tReader["FirstName"].ToString();
                        this.txtStrNum.Text = tReader["StrNum"].ToString();
                        this.txtStreet.Text = tReader["Street"].ToString();
                        this.txtSuite.Text = tReader["Suite"].ToString();
                        this.txtCity.Text = tReader["City"].ToString();
                        this.txtState.Text = tReader["State"].ToString();
                        this.txtZip.Text = tReader["Zip"].ToString();
                        this.txtEmail.Text = tReader["email"].ToString();
                        this.txtPhone1.Text = tReader["Phone1"].ToString();
                        this.txtPhone2.Text = tReader["Phone2"].ToString();
                        this.txtComments.Text = tReader["Comments"].ToString();
                        this.txtMonitoredBy.Text = tReader["MonitoredBy"].ToString();
                        // Each company number gets a display name from getACInList, e.g. number 42
                        // with company name "North" becomes "North - (42)", and a number with no
                        // company becomes "N/A None - (-1)".
                        this.txtMonitoredByName.Text = this.getACInList(tReader["MonitoredBy"].ToString());
                        this.txtSoldBy.Text = tReader["SoldBy"].ToString();
                        this.txtSoldByName.Text = this.getACInList(tReader["SoldBy"].ToString());
                        this.txtServicedBy.Text = tReader["ServicedBy"].ToString();
                        this.txtServicedByName.Text = this.getACInList(tReader["ServicedBy"].ToString());
                        this.txtInstalledBy.Text = tReader["InstalledBy"].ToString();
                        this.txtInstalledByName.Text = this.getACInList(tReader["InstalledBy"].ToString());
                    }
                    tReader.Close();
                    // At most one responsible party is shown; if several rows match, only the
                    // first is read.
                    tReader = data.myDataReader(@"SELECT * FROM ALARM_RELATED_NAMES WHERE PersonType = 'Responsible Party' AND AlarmNo = '" + tAlarmNo.Replace("'", "''") + "'");
                    if (tReader.Read())
                    {
                        // The Person_ID label carries the row key across the postback so
                        // btnSubmit_Click updates this exact row.
                        lblRPPersonID.Text = tReader["Person_ID"].ToString();
                        this.txtRPLastName.Text = tReader["LastName"].ToString();
                        this.txtRPFirstName.Text = tReader["FirstName"].ToString();
                        this.txtRPStrNum.Text = tReader["StrNum"].ToString();
                        this.txtRPStreet.Text = tReader["Street"].ToString();
                        this.txtRPSuite.Text = tReader["Suite"].ToString();
                        this.txtRPCity.Text = tReader["City"].ToString();
                        this.txtRPState.Text = tReader["State"].ToString();
                        this.txtRPZip.Text = tReader["Zip"].ToString();
                        this.txtRPEmail.Text = tReader["email"].ToString();
                        this.txtRPPhone1.Text = tReader["Phone1"].ToString();
                        this.txtRPPhone2.Text = tReader["Phone2"].ToString();
                        this.txtRPPhone3.Text = tReader["Phone3"].ToString();
                        this.txtRPPhone4.Text = tReader["Phone4"].ToString();
                    }
                    tReader.Close();
                    // Everyone except the responsible party, in Person_id order, fills the two
                    // contact slots: the first row goes to C1, the second to C2.
                    tReader = data.myDataReader(@"SELECT * FROM ALARM_RELATED_NAMES WHERE PersonType <> 'Responsible Party' AND AlarmNo = '" + tAlarmNo.Replace("'", "''") + "' ORDER By Person_id");
                    if (tReader.HasRows)
                    {
                        int recordCount = 0;
                        while (tReader.Read())
                        {
                            if (recordCount.Equals(0))
                            {
                                lblC1PersonID.Text = tReader["Person_ID"].ToString();
                                this.txtC1LastName.Text = tReader["LastName"].ToString();
                                this.txtC1FirstName.Text = tReader["FirstName"].ToString();
                                this.txtC1StrNum.Text = tReader["StrNum"].ToString();
                                this.txtC1Street.Text = tReader["Street"].ToString();
                                this.txtC1Suite.Text = tReader["Suite"].ToString();
                                this.txtC1City.Text = tReader["City"].ToString();
                                this.txtC1State.Text = tReader["State"].ToString();
                                this.txtC1Zip.Text = tReader["Zip"].ToString();
                                this.txtC1Email.Text = tReader["email"].ToString();
                                this.txtC1Phone1.Text = tReader["Phone1"].ToString();
                                this.txtC1Phone2.Text = tReader["Phone2"].ToString();
                                this.txtC1Phone3.Text = tReader["Phone3"].ToString();
                                this.txtC1Phone4.Text = tReader["Phone4"].ToString();
                            }
                            else
                            {
                                lblC2PersonID.Text = tReader["Person_ID"].ToString();
                                this.txtC2LastName.Text = tReader["LastName"].ToString();
                                this.txtC2FirstName.Text = tReader["FirstName"].ToString();
                                this.txtC2StrNum.Text = tReader["StrNum"].ToString();
                                this.txtC2Street.Text = tReader["Street"].ToString();
                                this.txtC2Suite.Text = tReader["Suite"].ToString();
                                this.txtC2City.Text = tReader["City"].ToString();
                                this.txtC2State.Text = tReader["State"].ToString();
                                this.txtC2Zip.Text = tReader["Zip"].ToString();
                                this.txtC2Email.Text = tReader["email"].ToString();
                                this.txtC2Phone1.Text = tReader["Phone1"].ToString();
                                this.txtC2Phone2.Text = tReader["Phone2"].ToString();
                                this.txtC2Phone3.Text = tReader["Phone3"].ToString();
                                this.txtC2Phone4.Text = tReader["Phone4"].ToString();
                            }
                            recordCount++;
                            // A third or later row is ignored, so the form edits at most two
                            // contacts.
                            if (recordCount >= 2) { break; }
                        }
                    }
                    tReader.Close();


                }
            }
        }
        catch (Exception ex)
        {
            // Any exception while loading replaces the page with the error text and ends the
            // response.
            Response.Write("An error occurred loading the account screen" + "<br />" + "Err = " + ex.Message);
            Response.End();
        }

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // This local instance hides the field set in Page_Load; both are built from the same
        // session connection string.
        myDataAccess data = new myDataAccess(Session["connectionString"].ToString());

        // The account number comes from the label Page_Load filled, whose text survives the
        // postback; clearForm empties it.
        String tAlarmNo = lblAlarmNo.Text;
        try
        {
            String tPrimaryKey = "";
            object[] oldmainarray = null;
            object[] oldnamearray = null;
            // The single element will hold the whole ALARM_LICENSES row as an object array, taken
            // before any change is written.
            object[] newmainarray = new object[1];
            // Each slot holds one ALARM_RELATED_NAMES row, giving room for 100 rows; a 101st row
            // throws inside the try, and the empty catch keeps the rows read so far.
            object[] newnamearray = new object[100];


            OleDbDataReader tReader;



            // The snapshot must be read before the writes below; a failure here is swallowed so
            // the edit still goes ahead with partly or wholly empty snapshot arrays.
            try
            {

                tPrimaryKey = tAlarmNo;
                tReader = data.myDataReader(
"SELECT * FROM ALARM_LICENSES WHERE AlarmNo = '" + tPrimaryKey.Replace("'", "''") + "'");
                if (tReader.Read())
                {
                    oldmainarray = new Object[tReader.FieldCount];
                    tReader.GetValues(oldmainarray);
                    newmainarray[0] = oldmainarray;
                }
                tReader.Close();
                // Only names with LicType 'AR' are captured, in Person_ID order, the same query
                // used for the after-image at the end.
                tReader = data.myDataReader(
"SELECT * FROM ALARM_RELATED_NAMES WHERE LicType = 'AR' AND AlarmNo = '" + tPrimaryKey.Replace("'", "''") + "' ORDER By Person_ID");

                int nmcnt = 0;
                while (tReader.Read())
                {
                    oldnamearray = new Object[tReader.FieldCount];
                    tReader.GetValues(oldnamearray);
                    newnamearray[nmcnt] = oldnamearray;
                    nmcnt++;
                }
                tReader.Close();
            }
            catch
            {
            }




            // Closing takes priority: when the box is ticked, none of the edited fields are saved.
            if (!tAlarmNo.Equals("") && ckCloseAccount.Checked)
            {
                //lets close this account!!!
                data.UpdateRecord(@"UPDATE ALARM_LICENSES Set CurrentStatus = 'Closed' WHERE AlarmNo = '" + tAlarmNo.Replace("'", "''") + "'");
                // Logs the closure as an action against the account, naming the alarm company
                // number from the session.
                data.addActionRecord("<Default>", tAlarmNo, "AR", "Closed by AC", "0", "0",
                                   "0", "0", false, "", "", 0, 0, 0, "", "", 0,
                                    "", "Account closed online by: " + Session["ACNumber"].ToString(), "", "", 0, 0, 0);

                // A note dated today records the closure as well.
                data.addNotesRecord("<Default>", "<ALL>", "AutoOnline", System.DateTime.Today.ToShortDateString(), "Closed Account",
                    System.DateTime.Today.ToShortDateString(), "The Account: " + tAlarmNo + " was closed online by Alarm Company: " +
                    Session["ACNumber"].ToString(), false);

                // Reads Session["AlarmNo"] before the next line empties it; an empty AlarmNo plus
                // this message is what Page_Load shows on its next first request.
                Session["MessageWhenDone"] = "Account " + Session["AlarmNo"].ToString() + " has now been closed";
                Session["AlarmNo"] = "";
                this.clearForm();
                lblMessageWhenDone.Text = "Account Status change Completed";
                // Returning here skips the audit comparison and the redirect to the preview page
                // that the update path performs.
                return;
            }



            // An empty account number, as left by clearForm, skips every write below.
            if (!tAlarmNo.Equals(""))
            {
                // The main record is rewritten in full from the form, with today's date passed
                // twice and the company number from the session; empty strings and zeros fill the
                // positional arguments the form does not supply.
                String tPhone1 = this.txtPhone1.Text;
                String tPhone2 = this.txtPhone2.Text;
                //update the main account record
                data.updateLicenseRecordFull("<Default>", tAlarmNo, this.txtLastName.Text, this.txtFirstName.Text, "",
                     this.txtStrNum.Text, "", this.txtStreet.Text, "", "", this.txtSuite.Text, this.txtCity.Text,
                     this.txtState.Text, this.txtZip.Text, tPhone1, tPhone2, "Web-Updated",
                     this.txtLocationType.Text, this.txtMonitoredBy.Text, this.txtSoldBy.Text, this.txtServicedBy.Text, this.txtInstalledBy.Text,
                     this.txtEmail.Text, System.DateTime.Today.ToShortDateString(), "", System.DateTime.Today.ToShortDateString(),
                     "", this.txtComments.Text,
                     "", "", "", "", "", "", "", "", "", 0, 0, 0, 0, 0, 0, "",
                     "HmeWrkPh3Ph4", "", "", "", "", "", "", "", "", 0, Session["ACNumber"].ToString());
                // The responsible party is updated on every save, keyed by the Person_ID kept from
                // Page_Load.
                string tPerson_ID = lblRPPersonID.Text;

                data.updateRelatedName(tPerson_ID, this.txtRPLastName.Text, this.txtRPFirstName.Text, "",
                this.txtRPStrNum.Text, "", this.txtRPStreet.Text, "", "", this.txtRPSuite.Text, this.txtRPCity.Text,
                this.txtRPState.Text, this.txtRPZip.Text, this.txtRPPhone1.Text, this.txtRPPhone2.Text, this.txtRPPhone3.Text, this.txtRPPhone4.Text,
                this.txtRPEmail.Text);

                // A contact slot is saved only when its last name is filled in; clearing the last
                // name leaves the stored row unchanged rather than deleting it.
                if (!this.txtC1LastName.Text.Equals(""))
                {
                    string tC1Phone1 = this.txtC1Phone1.Text;
                    string tC1Phone2 = this.txtC1Phone2.Text;
                    string tC1Phone3 = this.txtC1Phone3.Text;
                    string tC1Phone4 = this.txtC1Phone4.Text;

                    // A Person_ID in the label means Page_Load loaded this contact, so its row is
                    // updated; an empty label means the slot was blank on load and a new 'Contact'
                    // row of type 'AR' is added.
                    if (!lblC1PersonID.Text.Equals(""))
                    {
                        //so this is an update on an existing record
                        string tPerson_ID_1 = lblC1PersonID.Text;
                        data.updateRelatedName(tPerson_ID_1, this.txtC1LastName.Text, this.txtC1FirstName.Text, "",
                     this.txtC1StrNum.Text, "", this.txtC1Street.Text, "", "", this.txtC1Suite.Text, this.txtC1City.Text,
                     this.txtC1State.Text, this.txtC1Zip.Text, tC1Phone1, tC1Phone2, tC1Phone3, tC1Phone4,
                     this.txtC1Email.Text);
                    }
                    else
                    {
                        //so this is a new contact record
                        data.addRelatedNameRecord("<Default>", tAlarmNo, "Contact", "AR", this.txtC1LastName.Text, this.txtC1FirstName.Text, "",
                        this.txtC1StrNum.Text, "", this.txtC1Street.Text, "", "", this.txtC1Suite.Text, this.txtC1City.Text, this.txtC1State.Text, this.txtC1Zip.Text,
                        tC1Phone1, tC1Phone2, tC1Phone3, tC1Phone4, 0, "HmeWrkPh3Ph4",
                         this.txtC1Email.Text, "", "", "", "", "", "", "", "", "",
                        0, "", "", "", "", "");
                    }
                }
                // Same rule as the first contact slot, keyed on lblC2PersonID.
                if (!this.txtC2LastName.Text.Equals(""))
                {
                    String tC2Phone1 = this.txtC2Phone1.Text;
                    String tC2Phone2 = this.txtC2Phone2.Text;
                    String tC2Phone3 = this.txtC2Phone3.Text;
                    String tC2Phone4 = this.txtC2Phone4.Text;
                    if (!lblC2PersonID.Text.Equals(""))
                    {
                        //so this is an update on an existing record
                        string tPerson_ID_2 = lblC2PersonID.Text;
                        data.updateRelatedName(tPerson_ID_2, this.txtC2LastName.Text, this.txtC2FirstName.Text, "",
                     this.txtC2StrNum.Text, "", this.txtC2Street.Text, "", "", this.txtC2Suite.Text, this.txtC2City.Text,
                     this.txtC2State.Text, this.txtC2Zip.Text, tC2Phone1, tC2Phone2, tC2Phone3, tC2Phone4,
                     this.txtC2Email.Text);
                    }
                    else
                    {
                        //so this is a new contact record
                        data.addRelatedNameRecord("<Default>", tAlarmNo, "Contact", "AR", this.txtC2LastName.Text, this.txtC2FirstName.Text, "",
                     this.txtC2StrNum.Text, "", this.txtC2Street.Text, "", "", this.txtC2Suite.Text, this.txtC2City.Text, this.txtC2State.Text, this.txtC2Zip.Text,
                     tC2Phone1, tC2Phone2, tC2Phone3, tC2Phone4, 0, "HmeWrkPh3Ph4",
                     this.txtC2Email.Text, "", "", "", "", "", "", "", "", "",
                     0, "", "", "", "", "");
                    }
                }




                // One action record logs the update against the account.
                data.addActionRecord("<Default>", tAlarmNo, "AR", "Updated by AC", "0", "0",
                    "0", "0", false, "", "", 0, 0, 0, "", "", 0,
                     "", "Account updated online by AC: " + Session["ACNumber"].ToString(), "", "", 0, 0, 0);

            }
            // Reads the rows again after the writes and gives them, with the earlier snapshot, to
            // compareData, once for the main table and once for the names table; a failure here is
            // swallowed so the save still completes.
            try
            {

                // tPrimaryKey was set to the account number at the start of the snapshot block, so
                // both reads target the same account as the snapshot.
                OleDbDataReader tNewMainReader = data.myDataReader(
    "SELECT * FROM ALARM_LICENSES WHERE AlarmNo = '" + tPrimaryKey.Replace("'", "''") + "'");
                OleDbDataReader tNewNameReader = data.myDataReader(
    "SELECT * FROM ALARM_RELATED_NAMES WHERE LicType = 'AR' AND AlarmNo = '" + tPrimaryKey.Replace("'", "''") + "' ORDER By Person_ID");


                myAuditTrail tMyAudittrail = new myAuditTrail(data);
                tMyAudittrail.compareData(0, "<Default>", tPrimaryKey, "AR", "Main Table",
                    "AC: " + Session["ACNumber"].ToString(), newmainarray, tNewMainReader);
                tMyAudittrail.compareData(0, "<Default>", tPrimaryKey, "AR", "Names Table",
               "AC: " + Session["ACNumber"].ToString(), newnamearray, tNewNameReader);

                tMyAudittrail = null;
            }
            catch
            {
            }

            // Same message handoff as the close path.
            Session["MessageWhenDone"] = "Account " + Session["AlarmNo"].ToString() + " has now been updated";
            Session["AlarmNo"] = "";
            this.clearForm();
            lblMessageWhenDone.Text = "Account Update Completed";
            TabContainer1.TabIndex = 0;
            // AlarmNo is restored after clearForm so the session still names the account when the
            // preview page loads.
            Session["AlarmNo"] = tAlarmNo;
            Response.Redirect("ACUserRegFormPreview.aspx");
        }
        catch (Exception ex)
        {
            Response.Write("An error occurred updating the account" + "<br />" + "Error = " + ex.Message);
            Response.End();
        }

    }
    /// <summary>
    /// Returns "CompanyName - (number)" for a company found in ALARM_COMPANIES, otherwise the
    /// fallback "N/A None - (-1)"; an empty lookup result counts as not found.
    /// </summary>
    protected String getACInList(String tACNumber)
    {
        String retValue = "N/A None - (-1)";

        String tCompanyName = data.getOneField(
            "SELECT CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = '" + tACNumber.Replace("'", "''") + "'", false);
        if (!tCompanyName.Equals(""))
        {
            retValue = tCompanyName + " - (" + tACNumber + ")";
        }
        return retValue;
    }
    /// <summary>
    /// Looks up NeedFirstName for the location type in LU2_LICENSE_FEE; any value other than "0"
    /// shows the first-name box beside a 300-pixel last-name box, while "0" clears and hides the
    /// first name and widens the last name to 500 pixels.
    /// </summary>
    protected void FixFirstName(String LocationType)
    {
        //use the location type to determin whether or not we need a first (private)
        //name

       String tNeedFirstName = data.getOneField(@"SELECT NeedFirstName FROM LU2_LICENSE_FEE WHERE LicenseType = '"
           + LocationType.Replace("'", "''") + "'",true);
       // An empty lookup result is not "0", so it also shows the first-name box.
       if (!tNeedFirstName.Equals("0")) 
       {
           //so we need the first name
           this.txtFirstName.Visible = true;
           this.txtLastName.Width = Unit.Pixel(300);
       }
       else
       {
           //sp this is a business so clear out thf irst name
           this.txtFirstName.Text ="";
           this.txtFirstName.Visible = false;
           this.txtLastName.Width = Unit.Pixel(500);
       }

    }
    /// <summary>
    /// Empties the account label, the main contact fields and all three person blocks including
    /// their Person_ID labels; location type, comments, status and the company-number fields keep
    /// their values.
    /// </summary>
    protected void clearForm()
    {
        lblAlarmNo.Text = "";
        this.txtLastName.Text = "";
        this.txtFirstName.Text = "";
        this.txtStrNum.Text = "";
        this.txtStreet.Text = "";
        this.txtSuite.Text = "";
        this.txtCity.Text = "";
        this.txtState.Text = "";
        this.txtZip.Text = "";
        this.txtEmail.Text = "";
        this.txtPhone1.Text = "";
        this.txtPhone2.Text = "";

        lblRPPersonID.Text = "";
        this.txtRPLastName.Text = "";
        this.txtRPFirstName.Text = "";
        this.txtRPStrNum.Text = "";
        this.txtRPStreet.Text = "";
        this.txtRPSuite.Text = "";
        this.txtRPCity.Text = "";
        this.txtRPState.Text = "";
        this.txtRPZip.Text = "";
        this.txtRPEmail.Text = "";
        this.txtRPPhone1.Text = "";
        this.txtRPPhone2.Text = "";
        this.txtRPPhone3.Text = "";
        this.txtRPPhone4.Text = "";

        lblC1PersonID.Text = "";
        this.txtC1LastName.Text = "";
        this.txtC1FirstName.Text = "";
        this.txtC1StrNum.Text = "";
        this.txtC1Street.Text = "";
        this.txtC1Suite.Text = "";
        this.txtC1City.Text = "";
        this.txtC1State.Text = "";
        this.txtC1Zip.Text = "";
        this.txtC1Email.Text = "";
        this.txtC1Phone1.Text = "";
        this.txtC1Phone2.Text = "";
        this.txtC1Phone3.Text = "";
        this.txtC1Phone4.Text = "";

        lblC2PersonID.Text = "";
        this.txtC2LastName.Text = "";
        this.txtC2FirstName.Text = "";
        this.txtC2StrNum.Text = "";
        this.txtC2Street.Text = "";
        this.txtC2Suite.Text = "";
        this.txtC2City.Text = "";
        this.txtC2State.Text = "";
        this.txtC2Zip.Text = "";
        this.txtC2Email.Text = "";
        this.txtC2Phone1.Text = "";
        this.txtC2Phone2.Text = "";
        this.txtC2Phone3.Text = "";
        this.txtC2Phone4.Text = "";

    }
  
}
