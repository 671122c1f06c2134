/*
 * Edits the contact details of the alarm company account held in session. On the first load,
 * Page_Load reads the company row, the responsible party and up to two other related names for
 * that account into the form. It keeps each person's Person_ID in a label, and that label later
 * decides whether a record is updated or inserted. btnSubmit_Click writes the company phones and
 * email, updates the responsible party, and updates or adds each filled contact slot. It then
 * clears the form. The cleared account label makes any further submit a no-op until the page is
 * loaded fresh.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class ac_acEditACAccount : System.Web.UI.Page
{
    /// <summary>
    /// Assigned on every Page_Load. btnSubmit_Click creates its own instance instead of using this
    /// field.
    /// </summary>
    myDataAccess data;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirects to sign-in when this session never passed through Default.aspx, which is the
        // page that stores the connection string.
        if (Session["connectionString"] == null || Session["connectionString"].ToString().Equals(""))
        {
            Response.Redirect("Default.aspx");
        }

        data = new myDataAccess(Session["connectionString"].ToString());

        // Fields are filled only on the first request; on postbacks the posted values are kept. An
        // empty ACNumber, which Default.aspx sets on load and on a failed sign-in, leaves the form
        // blank, so submit returns at its guard.
        if (!IsPostBack && !Session["ACNumber"].ToString().Equals(""))
        {
            String mAlarmNo = Session["ACNumber"].ToString();

            // The account number is the value already cleaned at sign-in and is concatenated
            // straight into the literal.
            OleDbDataReader thisReader = data.myDataReader("SELECT * FROM ALARM_COMPANIES WHERE AlarmNo = '" + mAlarmNo + "'");
            // Only the first matching company row is shown. lblACNo is set only here, which is
            // what enables submit.
            if (thisReader.Read() )
            {
                lblACNo.Text = mAlarmNo;
                txtCompanyName.Text = thisReader["CompanyName"].ToString();
                txtStrNum.Text = thisReader["StrNum"].ToString();
                txtStreet.Text = thisReader["Street"].ToString();
                txtSuite.Text = thisReader["Suite"].ToString();
                txtCity.Text = thisReader["City"].ToString();
                txtState.Text = thisReader["State"].ToString();
                txtZip.Text = thisReader["Zip"].ToString();
                txtEmail.Text = thisReader["email"].ToString();
                txtPhone1.Text = thisReader["Phone1"].ToString();
                txtPhone2.Text = thisReader["Phone2"].ToString();
            }
            thisReader.Close();
            
            // Only the first responsible-party row is loaded. Its Person_ID becomes the key passed
            // to updateRelatedName on submit.
            thisReader = data.myDataReader("SELECT * FROM ALARM_RELATED_NAMES WHERE PersonType = 'Responsible Party' AND LicType = 'AC' AND AlarmNo = '" + mAlarmNo + "'");
            if (thisReader.Read() )
            {
                lblRPPersonID.Text = thisReader["Person_ID"].ToString();
                txtRPLastName.Text = thisReader["LastName"].ToString();
                txtRPFirstName.Text = thisReader["FirstName"].ToString();
                txtRPStrNum.Text = thisReader["StrNum"].ToString();
                txtRPStreet.Text = thisReader["Street"].ToString();
                txtRPSuite.Text = thisReader["Suite"].ToString();
                txtRPCity.Text = thisReader["City"].ToString();
                txtRPState.Text = thisReader["State"].ToString();
                txtRPZip.Text = thisReader["Zip"].ToString();
                txtRPEmail.Text = thisReader["email"].ToString();
                txtRPPhone1.Text = thisReader["Phone1"].ToString();
                txtRPPhone2.Text = thisReader["Phone2"].ToString();
                txtRPPhone3.Text = thisReader["Phone3"].ToString();
                txtRPPhone4.Text = thisReader["Phone4"].ToString();
            }
            thisReader.Close();

            // Ordering by Person_id fills slot C1 with the lowest ID and C2 with the next. For
            // example, IDs 7, 12 and 30 put 7 in C1 and 12 in C2, and 30 is not shown.
            thisReader = data.myDataReader("SELECT * FROM ALARM_RELATED_NAMES WHERE PersonType <> 'Responsible Party' AND LicType = 'AC' AND AlarmNo = '" + mAlarmNo + "' ORDER By Person_id");
            if (thisReader.HasRows)
            {
                int rnCnt = 0;
                while (thisReader.Read())
                {
                    if (rnCnt.Equals(0))
                    {
                        lblC1PersonID.Text = thisReader["Person_ID"].ToString();
                        txtC1LastName.Text = thisReader["LastName"].ToString();
                        txtC1FirstName.Text = thisReader["FirstName"].ToString();
                        txtC1StrNum.Text = thisReader["StrNum"].ToString();
                        txtC1Street.Text = thisReader["Street"].ToString();
                        txtC1Suite.Text = thisReader["Suite"].ToString();
                        txtC1City.Text = thisReader["City"].ToString();
                        txtC1State.Text = thisReader["State"].ToString();
                        txtC1Zip.Text = thisReader["Zip"].ToString();
                        txtC1Email.Text = thisReader["email"].ToString();
                        txtC1Phone1.Text = thisReader["Phone1"].ToString();
                        txtC1Phone2.Text = thisReader["Phone2"].ToString();
                        txtC1Phone3.Text = thisReader["Phone3"].ToString();
                        txtC1Phone4.Text = thisReader["Phone4"].ToString();
                    }
                    else
                    {
                        lblC2PersonID.Text = thisReader["Person_ID"].ToString();
                        txtC2LastName.Text = thisReader["LastName"].ToString();
                        txtC2FirstName.Text = thisReader["FirstName"].ToString();
                        txtC2StrNum.Text = thisReader["StrNum"].ToString();
                        txtC2Street.Text = thisReader["Street"].ToString();
                        txtC2Suite.Text = thisReader["Suite"].ToString();
                        txtC2City.Text = thisReader["City"].ToString();
                        txtC2State.Text = thisReader["State"].ToString();
                        txtC2Zip.Text = thisReader["Zip"].ToString();
                        txtC2Email.Text = thisReader["email"].ToString();
                        txtC2Phone1.Text = thisReader["Phone1"].ToString();
                        txtC2Phone2.Text = thisReader["Phone2"].ToString();
                        txtC2Phone3.Text = thisReader["Phone3"].ToString();
                        txtC2Phone4.Text = thisReader["Phone4"].ToString();
                    }
                    rnCnt++;
                    // Reading stops after two rows because the form has only two contact slots.
                    if (rnCnt >= 2)
                        break;
                }
            }
            thisReader.Close();

        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // lblACNo is empty when no company row was found or after clearForm, so nothing is written
        // in those cases.
        if (lblACNo.Text.Equals(""))
            return;

        try
        {
            myDataAccess alData = new myDataAccess(Session["connectionString"].ToString());
            String phone1, phone2;
            phone1 = txtPhone1.Text;
            phone2 = txtPhone2.Text;

            String rpPhone1, rpPhone2, rpPhone3, rpPhone4;
            rpPhone1 = txtRPPhone1.Text;
            rpPhone2 = txtRPPhone2.Text;
            rpPhone3 = txtRPPhone3.Text;
            rpPhone4 = txtRPPhone4.Text;

            String c1Phone1, c1Phone2, c1Phone3, c1Phone4;
            c1Phone1 = txtC1Phone1.Text;
            c1Phone2 = txtC1Phone2.Text;
            c1Phone3 = txtC1Phone3.Text;
            c1Phone4 = txtC1Phone4.Text;

            String c2Phone1, c2Phone2, c2Phone3, c2Phone4;
            c2Phone1 = txtC2Phone1.Text;
            c2Phone2 = txtC2Phone2.Text;
            c2Phone3 = txtC2Phone3.Text;
            c2Phone4 = txtC2Phone4.Text;



            // Only Phone1, Phone2 and email are written to the company row. The name and address
            // fields are display only. Quotes are doubled so that the values stay valid SQL
            // literals.
            alData.UpdateRecord("UPDATE ALARM_COMPANIES Set Phone1 = '" + phone1.Replace("'", "''") + "', Phone2 = '" + phone2.Replace("'", "''") +
                                "', email = '" + txtEmail.Text.Replace("'", "''") + "' WHERE AlarmNo = '" + lblACNo.Text.Replace("'", "''") + "'");

            // Called even when no responsible-party row was loaded, in which case the Person_ID
            // passed is empty. The empty-string arguments fill positional parameters this form
            // does not edit.
            alData.updateRelatedName(lblRPPersonID.Text, txtRPLastName.Text, txtRPFirstName.Text, "",
                                    txtRPStrNum.Text, "", txtRPStreet.Text, "", "", txtRPSuite.Text, txtRPCity.Text,
                                    txtRPState.Text, txtRPZip.Text, rpPhone1, rpPhone2, rpPhone3, rpPhone4, 
                                    txtRPEmail.Text);

            // A contact slot is saved only when its last name is filled. Blanking the last name
            // skips the slot entirely and leaves any existing record untouched.
            if (!txtC1LastName.Text.Equals(""))
            {
                // A loaded Person_ID means update that row. An empty one means insert a new
                // record.
                if (!lblC1PersonID.Text.Equals(""))
                {
                    alData.updateRelatedName(lblC1PersonID.Text, txtC1LastName.Text, txtC1FirstName.Text, "",
                                    txtC1StrNum.Text, "", txtC1Street.Text, "", "", txtC1Suite.Text, txtC1City.Text,
                                    txtC1State.Text, txtC1Zip.Text, c1Phone1, c1Phone2, c1Phone3, c1Phone4,
                                    txtC1Email.Text);
                }
                else
                {
                    // The new record uses PersonType "Contact" and LicType "AC". These match the
                    // non-responsible-party query above, so the record appears in a contact slot
                    // on the next load. The remaining literal, zero and empty arguments are
                    // positional and mirror the C2 call below, so keep both calls in step.
                    alData.addRelatedNameRecord("<Default>", lblACNo.Text, "Contact", "AC", txtC1LastName.Text,
                                    txtC1FirstName.Text, "", txtC1StrNum.Text, "", txtC1Street.Text, "", "", txtC1Suite.Text,
                                    txtC1City.Text, txtC1State.Text, txtC1Zip.Text, c1Phone1, c1Phone2, c1Phone3, c1Phone4,
                                    0, "HmeWrkPh3Ph4", txtC1Email.Text, "",
                                    "", "", "", "", "", 
                                    "", "", "", 0, "",
                                    "", "", "", "");


                }


            }

            // The second slot follows the same rule as the first: it is skipped when the last name
            // is blank, updated when an ID was loaded, and inserted otherwise.
            if (!txtC2LastName.Text.Equals(""))
            {
                if (!lblC2PersonID.Text.Equals(""))
                {
                    alData.updateRelatedName(lblC2PersonID.Text, txtC2LastName.Text, txtC2FirstName.Text, "",
                                    txtC2StrNum.Text, "", txtC2Street.Text, "", "", txtC2Suite.Text, txtC2City.Text,
                                    txtC2State.Text, txtC2Zip.Text, c2Phone1, c2Phone2, c2Phone3, c2Phone4,
                                    txtC2Email.Text);
                }
                else
                {
                    alData.addRelatedNameRecord("<Default>", lblACNo.Text, "Contact", "AC", txtC2LastName.Text,
                                    txtC2FirstName.Text, "", txtC2StrNum.Text, "", txtC2Street.Text, "", "", txtC2Suite.Text,
                                    txtC2City.Text, txtC2State.Text, txtC2Zip.Text, c2Phone1, c2Phone2, c2Phone3, c2Phone4,
                                    0, "HmeWrkPh3Ph4", txtC2Email.Text, "",
                                    "", "", "", "", "", 
                                    "", "", "", 0, "",
                                    "", "", "", "");


                }

            }
            // Clearing also empties the Person_ID labels and lblACNo. Because Page_Load does not
            // refill fields on a postback, the page must be opened again before the next edit.
            clearForm();
            
            lblDone.Text = "Update completed";

        }
        catch (Exception ex)
        {
            // Any failure in the writes above reports the exception message and ends the response.
            // Writes that ran before the failure are not undone here.
            Response.Write("An error occurred updating the alarm company account information<br />Error = " + ex.Message);
            Response.End();
        }

    }

    /// <summary>
    /// Resets all four field groups, including the hidden ID labels. The blank lblACNo makes
    /// btnSubmit_Click return immediately.
    /// </summary>
    protected void clearForm()
    {
        lblACNo.Text = "";
        txtCompanyName.Text = "";
        txtStrNum.Text = "";
        txtStreet.Text = "";
        txtSuite.Text = "";
        txtCity.Text = "";
        txtState.Text = "";
        txtZip.Text = "";
        txtEmail.Text = "";
        txtPhone1.Text = "";
        txtPhone2.Text = "";

        lblRPPersonID.Text = "";
        txtRPLastName.Text = "";
        txtRPFirstName.Text = "";
        txtRPStrNum.Text = "";
        txtRPStreet.Text = "";
        txtRPSuite.Text = "";
        txtRPCity.Text = "";
        txtRPState.Text = "";
        txtRPZip.Text = "";
        txtRPEmail.Text = "";
        txtRPPhone1.Text = "";
        txtRPPhone2.Text = "";
        txtRPPhone3.Text = "";
        txtRPPhone4.Text = "";

        lblC1PersonID.Text = "";
        txtC1LastName.Text = "";
        txtC1FirstName.Text = "";
        txtC1StrNum.Text = "";
        txtC1Street.Text = "";
        txtC1Suite.Text = "";
        txtC1City.Text = "";
        txtC1State.Text = "";
        txtC1Zip.Text = "";
        txtC1Email.Text = "";
        txtC1Phone1.Text = "";
        txtC1Phone2.Text = "";
        txtC1Phone3.Text = "";
        txtC1Phone4.Text = "";

        lblC2PersonID.Text = "";
        txtC2LastName.Text = "";
        txtC2FirstName.Text = "";
        txtC2StrNum.Text = "";
        txtC2Street.Text = "";
        txtC2Suite.Text = "";
        txtC2City.Text = "";
        txtC2State.Text = "";
        txtC2Zip.Text = "";
        txtC2Email.Text = "";
        txtC2Phone1.Text = "";
        txtC2Phone2.Text = "";
        txtC2Phone3.Text = "";
        txtC2Phone4.Text = "";

    }

}
