/*
 * Changes the stored password of the account held in session, after checking the current one.
 * Page_Load fills and locks the account box on every request, and btnSubmit_Click checks the new
 * password's length and its repeat before comparing and updating the database.
 */
using System;
using System.Web;
using C1.Web.UI;
using C1.Web.UI.Controls;
using Microsoft.Win32;
using System.Net.Mail;
using AjaxControlToolkit;

public partial class ac_acReset : System.Web.UI.Page
{
    #region Class Props

    /// <summary>
    /// stopped getting VS designer to recognize Master.<Property>
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// stopped getting VS designer to recognize Master.<Method>
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    #endregion

    #region Class Control Declares

    //declare .aspx page controls
    protected System.Web.UI.WebControls.Label lblFailed;
    protected System.Web.UI.WebControls.TextBox txtAccount;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.TextBox txtNewPassword;
    protected AjaxControlToolkit.PasswordStrength txtNewPassword_PasswordStrength;
    protected System.Web.UI.WebControls.TextBox txtNewPassword2;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Label lblNote;
    #endregion

    #region Class Event Handlers
    /// <summary>
    /// Body OnLoad event hook-up method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(Object sender, EventArgs e)
    {
        if (Session["ACNumber"] == null)
        {
            // With no account number in session, the redirect ends the request.
            Response.Redirect("Default.aspx");
        }

        // Set on every request, including postbacks, so the account changed is always the one in
        // session.
        txtAccount.Text = Session["ACNumber"].ToString();
        txtAccount.Enabled = false;

    }

    #endregion

    //Event OnClick for reset password
    protected void btnSubmit_Click(object sender, System.EventArgs e)
    {

        lblNote.Text = "";

        // Only the current password is trimmed; the new password is stored exactly as typed.
        txtPassword.Text = txtPassword.Text.Trim();

        // Length is checked before the match, so a short password gets this message even if the
        // two entries differ.
        if (txtNewPassword.Text.Length < 8)
        {
            lblNote.Text = "Password requires minimum 8 characters.";
            return;
        }

        string passwdEntered = txtNewPassword.Text;//get and store entered password

        string passwdVerification = txtNewPassword2.Text; // get and store the verification entry

        if (!passwdEntered.Equals(passwdVerification))//test if they're same and if not do the following
        {

            lblNote.Text = "New password must match verification";
            lblNote.ForeColor = System.Drawing.Color.Red;
            return;
        }

        try
        {
            lblNote.Text = "";

            myDataAccess data = new myDataAccess(Session["connectionString"].ToString());

            string pw = data.getOneField("SELECT [Password] FROM ALARM_COMPANIES WHERE AlarmNo = '" + txtAccount.Text.Replace("'", "''") + "'", false);

            // The comparison is exact and case-sensitive, and an empty stored password never
            // matches, so such accounts cannot change it here.
            if (pw.Equals("") || !pw.Equals(txtPassword.Text))
            {
                lblNote.Text = "Unable to verify current password";
                lblNote.ForeColor = System.Drawing.Color.Red;
                return;
            }

            // Single quotes are doubled so that passwords containing them still produce a valid
            // SQL string.
            data.UpdateRecord("UPDATE ALARM_COMPANIES Set [Password] = '" + txtNewPassword.Text.Replace("'", "''") + "' WHERE AlarmNo = '" + txtAccount.Text.Replace("'", "''") + "'");

            lblNote.Text = "Password Changed";
            lblNote.ForeColor = System.Drawing.Color.Green;

        }

        catch (System.Exception a)
        {
            // Ends the response after writing plain text, so the form is not rendered after an
            // error.
            Response.Write("An error occurred changing password\r\n" + a.Message);
            Response.End();
        }


    }


}
