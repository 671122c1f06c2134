using System;
using System.Web;
using C1.Web.UI;
using C1.Web.UI.Controls;
using Microsoft.Win32;
using System.Net.Mail;
using AjaxControlToolkit;

public partial class contactUs : System.Web.UI.Page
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
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.TextBox txtPhoneNo;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.TextBox txtComments;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Label lblComment;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected AjaxControlToolkit.RoundedCornersExtender Panel1_RoundedCornersExtender;
    #endregion

    #region Class Event Handlers
    /// <summary>
    /// Body OnLoad event hook-up method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(Object sender, EventArgs e)
    {

    }
    
    /// <summary>
    /// Button Submit Event Handler. Collects data from form and sends eMail.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(Object sender, EventArgs e)
    {
        //Form validation on client for required and eMail valid
        if (!IsValid)
        {
            // Server-side result of the validators, so a post that skipped the client script still
            // sends no mail.
            return;
        }

        //Collect form data into variables for building message
        string mName = txtName.Text;
        string mAddress = txtAddress.Text;
        string mEMail = txtEmail.Text;
        string mPhone = txtPhoneNo.Text;
        string mComments = txtComments.Text;
        string bodyTxt, emailTo, SMTPServer;

        //Build eMail message for user
        bodyTxt = "Name: " + mName + "\r\nAddress: " + mAddress + "\r\nPhone: " + mPhone +
                        "\r\neMail: " + mEMail + "\r\n\r\nComments: " + mComments;

        //Send eMail here
        try
        {
            //get eMail target from web.config
            emailTo = System.Configuration.ConfigurationManager.AppSettings["ContactUsEmail"].ToString();
            // A missing app setting yields null, so ToString throws and the catch below shows its
            // message.
            SMTPServer = System.Configuration.ConfigurationManager.AppSettings["SMTPServer"].ToString();

            // Disposing the message and client releases their resources even when Send throws.
            using (MailMessage m = new MailMessage())
            {
                // The visitor's typed address becomes the sender; an empty or malformed value
                // throws here, before anything is sent.
                m.From = new MailAddress(mEMail);
                m.To.Add(new MailAddress(emailTo));
                m.Subject = "Web Contact Request";
                m.Body = bodyTxt;

                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Host = SMTPServer;

                    // Send blocks until the server accepts the message or throws; the fields are
                    // cleared only when it returns.
                    smtp.Send(m);
                }
            }

            //clear fields and send message to user
            txtEmail.Text = "";
            txtComments.Text = "";
            txtName.Text = "";
            txtAddress.Text = "";
            txtPhoneNo.Text = "";
            lblComment.Text = "Your eMail has been sent";

        }
        catch (System.Exception a)
        {
            // Any failure, from configuration, address parsing or SMTP, lands here; the typed
            // input stays in the form for another try.
            lblComment.Text = a.Message; //notify user
        }

    }

    #endregion

}
