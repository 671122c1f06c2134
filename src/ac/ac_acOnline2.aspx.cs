/*
 * Takes card details for invoices already chosen for an account, charges them through the gateway
 * named by the WhichOnlinePayment setting, and on success posts the payment in the database before
 * redirecting to the receipt page. Session carries the state between pages: ACNumber,
 * InvoicesPaid, AmountPaid and connectionString are read, and TransactionID is written for later
 * use. Page_Load fills the summary labels and expiry lists on the first request only.
 * btnSubmit_Click validates the form, calls a gateway, then pays each invoice's balance, credits
 * any surplus to escrow and adds or extends the next day's note. runLink2Gov posts a form-encoded
 * request and uses getRow to pick fields out of the reply.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;
using System.Text;
using System.Globalization;
using AjaxControlToolkit;

public partial class ac_acOnline2 : System.Web.UI.Page
{
    /// <summary>
    /// Set from session at the start of each submit; runLink2Gov sends it as UserPart2 and the
    /// posting code stamps it on every record. A new page instance serves each request, so it is
    /// not carried between postbacks.
    /// </summary>
    private string mACNumber = "";
    /// <summary>
    /// Reset to empty on each submit, filled by whichever gateway branch succeeds, then written as
    /// the transaction reference on every payment record.
    /// </summary>
    private string mTransactionID = "";

    #region Class Props

    /// <summary>
    /// stopped getting VS designer to recognize Master.<Property>
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException if the configured profile is not a
            // DefaultProfile.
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
    protected System.Web.UI.WebControls.Label lblAccount;
    protected System.Web.UI.WebControls.Label lblNameAddress;
    protected System.Web.UI.WebControls.Label lblOwed;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label lblInvoicesPaid;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label lblTotalPaid;
    protected System.Web.UI.WebControls.Label lblAllowed;
    /// <summary>
    /// The card number is sent to the gateways exactly as typed, without trimming.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox c1txtCCNumber;
    protected AjaxControlToolkit.MaskedEditExtender CCMask;
    protected System.Web.UI.WebControls.Label lblCVV;
    protected System.Web.UI.WebControls.TextBox txtCVV;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
    protected System.Web.UI.WebControls.HyperLink lblCVV2;
    /// <summary>
    /// Only SelectedIndex is used for the month (index + 1), not the item text, so the list order
    /// must stay January to December.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cbMonth;
    /// <summary>
    /// Holds four-digit year text; the gateways slice or send this text directly.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList cbYear;
    protected System.Web.UI.WebControls.TextBox txtCCLastName;
    protected System.Web.UI.WebControls.TextBox txtCCFirstName;
    protected System.Web.UI.WebControls.TextBox txtCCAddress;
    protected System.Web.UI.WebControls.TextBox txtCCCity;
    protected System.Web.UI.WebControls.TextBox txtCCState;
    protected System.Web.UI.WebControls.TextBox c1txtZip;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected AjaxControlToolkit.RoundedCornersExtender Panel2_RoundedCornersExtender;
    protected System.Web.UI.UpdatePanel updateAll;
    protected System.Web.UI.UpdateProgress UpdateProgress1;
    #endregion

    #region Class Event Handlers
    /// <summary>
    /// Body OnLoad event hook-up method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(Object sender, EventArgs e)
    {

        // Response.Redirect with the default endResponse ends the request at once, so nothing
        // below runs without an account number.
        if (Session["ACNumber"] == null || Session["ACNumber"].ToString().Equals(""))
        {
            Response.Redirect("Default.aspx");
        }

        // Cleared on every request, including postbacks, so an error from an earlier submit
        // disappears unless the click handler sets it again.
        lblError.Text = "";

        // Without a chosen invoice list there is nothing to pay, so the user goes back to the
        // invoice selection page.
        if (Session["InvoicesPaid"] == null || Session["InvoicesPaid"].ToString().Equals(""))
        {
            Response.Redirect("acDefaultMain2.aspx");
        }

        //code to prevent browser caching and refreshing of data here
        if (!Page.IsPostBack)
        {

            // Only the last Expires assignment (-1) is in force when the response is sent;
            // together with a past ExpiresAbsolute and the no-cache headers, the page is marked as
            // already expired, so a back or refresh re-requests it.
            Response.Expires = 60;

            Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "private");
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            try
            {
                // A missing setting makes ToString throw on null, which lands in the catch and
                // hides the CVV the same way as any value other than "true" in any letter case.
                if (ConfigurationManager.AppSettings["Use_CVV_Code"].ToString().ToUpper().Equals("TRUE"))
                {
                    lblCVV.Visible = true;
                    txtCVV.Visible = true;
                }
                else
                {
                    lblCVV.Visible = false;
                    // Clearing the hidden box means the gateways receive an empty CVV string.
                    txtCVV.Text = "";
                    txtCVV.Visible = false;
                }
            }
            catch
            {
                lblCVV.Visible = false;
                txtCVV.Text = "";
                txtCVV.Visible = false;
            }

            myDataAccess data = new myDataAccess(Session["connectionString"].ToString());

            //retrieve business name and address from db
            string mName = data.getOneField("SELECT CompanyName FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", false);
            // The count 4 matches the four selected columns, read below as mAddress[0] to
            // mAddress[3]; street number and street name are joined in SQL.
            string[] mAddress = data.getXXFields("SELECT StrNum + ' ' + FullStreet As tAddress, City, State, Zip FROM ALARM_COMPANIES WHERE AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", 4);

            //load data from db to controls
            lblAccount.Text = Session["ACNumber"].ToString();
            // The label renders HTML, so the parts are joined with <br>, giving name, street, then
            // "City, ST Zip" on three lines.
            lblNameAddress.Text = mName + "<br>" + mAddress[0] + "<br>" + mAddress[1] + ", " + mAddress[2] + " " + mAddress[3];

            //test outstanding balance
            string OwedAmount = data.getOneField("SELECT SUM(Charge - ((payment - refund) + adjudication)) As tOwed FROM ALARM_ACTIONS WHERE LicType = 'AC' AND Charge > 0 AND AlarmNo = '" + Session["ACNumber"].ToString().Replace("'", "''") + "'", true);
            if (OwedAmount.Equals(""))
            {
                OwedAmount = "0";
            }

            //format the amount for display
            lblOwed.Text = Convert.ToDouble(OwedAmount).ToString("C");

            // Both values are shown as text without formatting.
            string mInvoices = Session["InvoicesPaid"].ToString();
            string mAmount = Session["AmountPaid"].ToString();

            //load data from last screen to controls
            lblInvoicesPaid.Text = mInvoices;
            // This label's text, kept in view state, is the amount passed to the myPointAndPay and
            // myAuthorizeNet requests.
            lblTotalPaid.Text = mAmount;

            // Free text listing accepted cards; it is shown, not used to check the card number.
            lblAllowed.Text = ConfigurationManager.AppSettings["CreditCardNamesToShow"].ToString(); //ex: Visa/Mastercard

            //Load Credit Card expirition bins

            // ***********************************Month of expiration goes here***********
            cbMonth.Items.Add("01 - January");
            cbMonth.Items.Add("02 - February");
            cbMonth.Items.Add("03 - March");
            cbMonth.Items.Add("04 - April");
            cbMonth.Items.Add("05 - May");
            cbMonth.Items.Add("06 - June");
            cbMonth.Items.Add("07 - July");
            cbMonth.Items.Add("08 - August");
            cbMonth.Items.Add("09 - September");
            cbMonth.Items.Add("10 - October");
            cbMonth.Items.Add("11 - November");
            cbMonth.Items.Add("12 - December");

            // The first month is preselected, so a month is always sent even if the user never
            // changes it.
            cbMonth.SelectedIndex = 0;

            // ***********************************Year of expiration goes here***********
            int i;

            // Lists last year through nineteen years ahead, 21 entries, so a card that expired
            // last year can still be picked.
            for (i = DateTime.Today.Year - 1; i < DateTime.Today.Year + 20; i++)
            {
                cbYear.Items.Add(i.ToString());
            }

            // Index 1 is the current year, one past the extra previous-year entry.
            cbYear.SelectedIndex = 1;

        }
    }

    #region Control Postback/"onchange" controls hookups

    /// <summary>
    /// onclick event handler for the submit payment buttons
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Page_Load has already run these guards on this postback; they are repeated so the
        // handler stands on its own.
        if (Session["ACNumber"] == null || Session["ACNumber"].ToString().Equals(""))
        {
            Response.Redirect("Default.aspx");
        }

        if (Session["InvoicesPaid"] == null || Session["InvoicesPaid"].ToString().Equals(""))
        {
            Response.Redirect("acDefaultMain2.aspx");
        }

        //check for empty values of required fields
        if (c1txtCCNumber.Text.Equals(""))
        {
            // Fields are checked in screen order and only the first empty one is reported; a value
            // of spaces passes here but is trimmed before the gateway calls.
            lblError.Text = "Credit Card # required";
            return;
        }

        if (txtCCLastName.Text.Equals(""))
        {
            lblError.Text = "Last Name required";
            return;
        }

        if (txtCCFirstName.Text.Equals(""))
        {
            lblError.Text = "First Name required";
            return;
        }

        if (txtCCAddress.Text.Equals(""))
        {
            lblError.Text = "Address required";
            return;
        }

        if (txtCCCity.Text.Equals(""))
        {
            lblError.Text = "City required";
            return;
        }

        if (txtCCState.Text.Equals(""))
        {
            lblError.Text = "State required";
            return;
        }

        if (c1txtZip.Text.Equals(""))
        {
            lblError.Text = "Zip Code required";
            return;
        }

        // Every database call below opens myDataAccess with this session value.
        if (Session["connectionString"] == null || Session["connectionString"].ToString().Equals(""))
        {
            Response.Redirect("Default.aspx");
        }

        // Disabled for this response so a second submit cannot start while the charge is running;
        // each failure path re-enables it, and success leaves for the receipt page.
        btnSubmit.Enabled = false;
        lblError.Text = "";

        mACNumber = Session["ACNumber"].ToString();
        mTransactionID = "";
        bool isSuccess = false;

        try
        {
            // Used when the setting is absent.
            string whichOnlinePayment = "Link2Gov";

            if (System.Configuration.ConfigurationManager.AppSettings["WhichOnlinePayment"] != null)
            {
                whichOnlinePayment = System.Configuration.ConfigurationManager.AppSettings["WhichOnlinePayment"].ToString();
            }

            // Upper-casing makes the setting case-insensitive; an unknown value falls to the
            // default case.
            switch (whichOnlinePayment.ToUpper())
            {
                case "POINTANDPAY":
                    myPointAndPay pointAndPay = new myPointAndPay();
                    string tYear = cbYear.Text;
                    // Keeps the last two digits of the four-digit year text.
                    tYear = tYear.Substring(2, 2);
                    // SelectedIndex 2 (March) gives "03"; with year digits "31" ExpDate is "0331"
                    // (MMYY).
                    string tMonth = (cbMonth.SelectedIndex + 1).ToString("00");
                    string ExpDate = tMonth + tYear;
                    // Name and address parts are upper-cased and trimmed; the card number and
                    // amount go as-is.
                    isSuccess = pointAndPay.SendRequest(c1txtCCNumber.Text, ExpDate,
                        lblTotalPaid.Text, txtCCLastName.Text.ToUpper().Trim(), txtCCFirstName.Text.ToUpper().Trim(),
                        txtCCAddress.Text.ToUpper().Trim(), txtCCCity.Text.ToUpper().Trim(),
                            txtCCState.Text.ToUpper().Trim(), c1txtZip.Text.ToUpper().Trim(), txtCVV.Text.Trim());

                    if (!isSuccess)
                    {
                        lblError.Text = pointAndPay.Error;
                    }
                    else
                    {
                        // The code is kept both in session and in mTransactionID for the payment
                        // records.
                        Session["TransactionID"] = pointAndPay.TransactionCode;
                        mTransactionID = pointAndPay.TransactionCode;
                    }
                    pointAndPay = null;
                    break;
                case "AUTHORIZENET":
                    myAuthorizeNet authorizeNet = new myAuthorizeNet();
                    // This gateway also receives the invoice list and account number.
                    string mInvoices = Session["InvoicesPaid"].ToString();
                    string tYear2 = cbYear.Text;
                    tYear2 = tYear2.Substring(2, 2);
                    string tMonth2 = (cbMonth.SelectedIndex + 1).ToString("00");
                    string ExpDate2 = tMonth2 + tYear2;
                    isSuccess = authorizeNet.SendRequest(c1txtCCNumber.Text, ExpDate2,
                        lblTotalPaid.Text, txtCCLastName.Text.ToUpper().Trim(), txtCCFirstName.Text.ToUpper().Trim(),
                        txtCCAddress.Text.ToUpper().Trim(), txtCCCity.Text.ToUpper().Trim(),
                            txtCCState.Text.ToUpper().Trim(), c1txtZip.Text.ToUpper().Trim(), mInvoices, mACNumber, txtCVV.Text.Trim());
                    if (!isSuccess)
                    {
                        lblError.Text = authorizeNet.Error;
                    }
                    else
                    {
                        Session["TransactionID"] = authorizeNet.TransactionCode;
                        mTransactionID = authorizeNet.TransactionCode;
                    }
                    authorizeNet = null;
                    break;
                case "LINK2GOV":
                    // runLink2Gov sets mTransactionID, lblError and the button state itself.
                    isSuccess = runLink2Gov();
                    break;
                default:
                    // Returns before any posting, so no payment is recorded.
                    lblError.Text = "Online payments not authorized at this time";
                    isSuccess = false;
                    return;
            }

            // Posting happens only after the gateway reports success.
            if (isSuccess)
            {
                myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
                string MySentBy = mACNumber;

                //post the payments
                string mInvoices = Session["InvoicesPaid"].ToString();
                // Parsed with the current culture, the same way the invoice balances below are.
                string mAmount = Session["AmountPaid"].ToString();

                //convert amount to dollar value for comparison
                double totalOverPaid = Convert.ToDouble(mAmount);

                //split the array of invoices
                string[] tInvoices = mInvoices.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // Each invoice number goes through long.Parse before use in SQL; a non-integer
                // throws into the outer catch. Each invoice with a positive balance is paid its
                // full balance, and that balance is subtracted from the running total. Paying 150
                // against balances of 100 and 30 leaves 20 for escrow, while invoices owing zero
                // or less are skipped without reducing it. If the amount is below the sum owed,
                // totalOverPaid ends below zero and no escrow entry is made.
                foreach (string mInvoice in tInvoices)
                {
                    //retrieve invoice no.
                    string invNo = long.Parse(mInvoice, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                    //retrieve original invoice amount for update and reference
                    double invOwed = Convert.ToDouble(data.getOneField("SELECT Charge - ((payment - refund) + adjudication) As tOwed FROM ALARM_ACTIONS WHERE InvoiceNo = " + invNo, true));

                    //post payment in record, if no outstanding then skip
                    if (invOwed > 0)
                    {
                        //reduce total amt with its own balance to get overage remaining 
                        totalOverPaid -= invOwed;

                        //add payment rec.
                        data.addPaymentRecord("<Default>", mACNumber, "AC", mInvoice, invOwed, DateTime.Today.ToShortDateString(), mTransactionID, "Payment", "Online", "Online payment", "<N/A>", Session["connectionString"].ToString(), MySentBy);

                        //update invoice record
                        data.UpdateRecord("UPDATE ALARM_ACTIONS Set payment = payment + " + invOwed.ToString() + ", IsOutstanding = 0, updated = " + data.searchDate(DateTime.Today.ToShortDateString()) + ", updatedby = '" + MySentBy.Replace("'", "''") + "' WHERE InvoiceNo = " + invNo);

                    }
                }

                //check if overpaid and add to escrow
                if (totalOverPaid > 0)
                {
                    //retrieve current escrow
                    double currEscrow = Convert.ToDouble(data.getOneField("SELECT Escrow FROM ALARM_COMPANIES WHERE AlarmNo = '" + mACNumber.Replace("'", "''") + "'", true));

                    //calculate new escrow amount
                    double newEscrow = currEscrow + totalOverPaid;

                    //build message
                    string dispText = "Online overpayment of " + totalOverPaid.ToString("C") + " paid on Invoice(s) " + mInvoices;
                    // With escrow 10.00 and an overpayment of 20.00 this reads "Current Escrow
                    // $10.00, New Escrow $30.00", using the current culture's currency format.
                    string dispTextTransaction = "Current Escrow " + currEscrow.ToString("C") + ", New Escrow " + newEscrow.ToString("C");
                    // The database is updated by adding totalOverPaid in SQL, so newEscrow appears
                    // only in this text, which goes into the action record's description.
                    string TransactionAmount = dispText + "\r\n" + dispTextTransaction;

                    //add payment rec.
                    data.addPaymentRecord("<Default>", mACNumber, "AC", "0", totalOverPaid, DateTime.Today.ToShortDateString(), mTransactionID, "Escrow Credit", "Online Overpayment", "Online Overpayment", "<N/A>", Session["connectionString"].ToString(), MySentBy);

                    //apply escrow credit to ALARM_COMPANIES escrow amount
                    data.UpdateRecord("UPDATE ALARM_COMPANIES Set Escrow = Escrow + " + totalOverPaid.ToString() + " WHERE AlarmNo = '" + mACNumber.Replace("'", "''") + "'");

                    //add transaction record
                    data.addActionRecord("<Default>", mACNumber, "AC", "N/A (Escrow Credit)", "0", totalOverPaid.ToString(), "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", TransactionAmount, "", mInvoices, 0, 0, 0);

                }

                //add note to agency for processing
                DateTime nextDay = DateTime.Today;
                // Online payments are collected into one agency note per reminder date, set to
                // tomorrow.
                string nextDayString = nextDay.AddDays(1).ToShortDateString();

                // An empty AutoCount1 means no note exists yet for that date.
                string[] noteVals = data.getXXFields("SELECT AutoCount1,Notes FROM ALARM_NOTES WHERE Agency = '<Default>' AND LetterType = 'Online Payment' AND ReminderDate = " + data.searchDate(nextDayString), 2);
                string autoCount1 = noteVals[0].Trim();
                string strNotes = noteVals[1].Trim();

                // Each payment adds a block such as "Account: A1", "Invoices: 5,7" and the
                // formatted amount on separate lines.
                string noteAdded = "Account: " + mACNumber + "\r\nInvoices: " + mInvoices + "\r\nAmount: " + data.currency(mAmount);

                if (autoCount1.Equals(""))
                {
                    //add new note
                    data.addNotesRecord("<Default>", "<ALL>", "Online", nextDayString, "Online Payment", DateTime.Today.ToShortDateString(), noteAdded, false);
                }
                else
                {
                    //update note
                    data.updateNotesRecord(autoCount1, strNotes, noteAdded, nextDayString, "<ALL>");
                }

                //transfer to receipt screen
                Response.Redirect("acOnline3.aspx", false);
                // Redirect with false does not abort the thread, so return ends the handler
                // without the ThreadAbortException path.
                return;
            }
            else
            {
                // lblError was already set by the gateway branch; re-enabling lets the user
                // correct details and retry.
                btnSubmit.Enabled = true;
                return;
            }


        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.End in runLink2Gov's catch raises ThreadAbortException; rethrowing it keeps
            // it from being logged a second time as a payment error.
            throw;
        }
        catch (System.Exception a)
        {

            // Logging is wrapped so that a failure here, such as missing session values, is
            // ignored and the user still gets the error output.
            try
            {
                if (!Session["ACNumber"].Equals(""))
                {
                    string MyAlarmNumber = Session["ACNumber"].ToString();
                    string mInvoices = Session["InvoicesPaid"].ToString();
                    myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
                    data.addActionRecord("<Default>", MyAlarmNumber, "AC", "Online Payment Error", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Online payment error occurred in main error trap attempting to pay invoice(s) " + mInvoices + "\r\nError: " + a.Message, "", "", 0, 0, 0);
                }
            }
            catch
            {
            }

            // The no-results page shows Session["Error"] in its message label.
            Session["Error"] = a.Message;
            btnSubmit.Enabled = true;
            // Writes plain text and ends the response, so the normal page is not rendered after an
            // error.
            Response.Write("An error occurred paying online\r\n" + a.Message);
            Response.End();

        }
    }


    /// <summary>
    /// Returns the index of the first line that contains mFind anywhere, not only at the start; for
    /// lines "RC=0" and "TransactionID=77", searching "TransactionID=" gives 1.
    /// </summary>
    protected int getRow(string[] r, string mFind)
    {
        for (int i = 0; i < r.Length; i++)
        {
            if (r[i].IndexOf(mFind) > -1)
            {
                return i;
            }
        }
        // No matching line, including an empty array, gives -1, which callers test for.
        return -1;

    }


    /// <summary>
    /// Returns true only when the reply has a line exactly "RC=0". Each failure reply sets
    /// lblError, writes an error action record and re-enables the button before returning false. An
    /// exception instead writes an error and ends the response.
    /// </summary>
    protected bool runLink2Gov()
    {
        try
        {
            //build string for Link2Gov HTTP post
            myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
            // A missing setting makes ToString throw on null, which goes to the catch below.
            string url = System.Configuration.ConfigurationManager.AppSettings["Link2GovSite"].ToString();
            string merchantCode = System.Configuration.ConfigurationManager.AppSettings["MerchantCode"].ToString();
            string merchantPassword = System.Configuration.ConfigurationManager.AppSettings["MerchantPassword"].ToString();
            string merchantSettlementCode = System.Configuration.ConfigurationManager.AppSettings["MerchantSettlementCode"].ToString();

            // Each value is URL-encoded so an & or = inside a value cannot split or merge form
            // fields.
            string l2gPost = "L2GMerchantCode=" + HttpUtility.UrlEncode(merchantCode);
            l2gPost = l2gPost + "&Password=" + HttpUtility.UrlEncode(merchantPassword);
            l2gPost = l2gPost + "&SettleMerchantCode=" + HttpUtility.UrlEncode(merchantSettlementCode);

            string tTransactionAmount = Session["AmountPaid"].ToString();
            // The full amount is charged as the merchant amount, with no convenience fee.
            string tMerchantAmount = tTransactionAmount;
            string tConvenienceFee = "0";
            string tAccountNumber = c1txtCCNumber.Text;
            int tExpMonth = cbMonth.SelectedIndex + 1;
            string tExpirationMonth = tExpMonth.ToString("00");
            // Unlike the other gateways, the full four-digit year is sent here.
            string tExpirationYear = cbYear.Text;
            string tBillingAddress = txtCCAddress.Text;
            string tBillingZip = c1txtZip.Text;
            // The invoice list and, below, the account number travel as user fields.
            string tUserPart1 = Session["InvoicesPaid"].ToString();

            l2gPost = l2gPost + "&TransactionAmount=" + HttpUtility.UrlEncode(tTransactionAmount);
            l2gPost = l2gPost + "&MerchantAmount=" + HttpUtility.UrlEncode(tMerchantAmount);
            l2gPost = l2gPost + "&ConvenienceFee=" + HttpUtility.UrlEncode(tConvenienceFee);
            l2gPost = l2gPost + "&AccountNumber=" + HttpUtility.UrlEncode(tAccountNumber);
            l2gPost = l2gPost + "&ExpirationMonth=" + HttpUtility.UrlEncode(tExpirationMonth);
            l2gPost = l2gPost + "&ExpirationYear=" + HttpUtility.UrlEncode(tExpirationYear);
            l2gPost = l2gPost + "&BillingAddress=" + HttpUtility.UrlEncode(tBillingAddress);
            l2gPost = l2gPost + "&BillingZip=" + HttpUtility.UrlEncode(tBillingZip);
            l2gPost = l2gPost + "&UserPart1=" + HttpUtility.UrlEncode(tUserPart1);
            l2gPost = l2gPost + "&UserPart2=" + HttpUtility.UrlEncode(mACNumber);
            // Here a missing Use_CVV_Code setting throws into the catch, whereas Page_Load treats
            // it as false.
            if (ConfigurationManager.AppSettings["Use_CVV_Code"].ToString().ToUpper().Equals("TRUE"))
            {
                l2gPost = l2gPost + "&CVV2=" + HttpUtility.UrlEncode(txtCVV.Text.Trim());
            }

            // After URL encoding the body is all ASCII, so this encoding loses no characters.
            ASCIIEncoding encoding = new ASCIIEncoding();

            //Build the post string
            byte[] postBytes = encoding.GetBytes(l2gPost);

            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(url);
            webrequest.Method = "POST";
            webrequest.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must be set before the request stream is opened and must equal the
            // bytes written.
            webrequest.ContentLength = postBytes.Length;

            Stream newStream = webrequest.GetRequestStream();
            newStream.Write(postBytes, 0, postBytes.Length);
            // Closing the stream finishes the body before GetResponse sends the request.
            newStream.Close();

            // An HTTP error status makes GetResponse throw WebException, handled by the catch
            // below.
            HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse();
            Stream streamResponse = webresponse.GetResponseStream();

            //read back result into string for analysis
            StreamReader streamRead = new StreamReader(streamResponse);
            string resultText = streamRead.ReadToEnd();
            streamRead.Close();
            webresponse.Close();

            //test the result
            if (resultText.Equals(""))
            {
                //record error
                data.addActionRecord("<Default>", mACNumber, "AC", "Online Payment Error", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Online payment error occurred attempting to pay invoice(s) " + tUserPart1 + "\r\nError: No response from server.", "", "", 0, 0, 0);
                lblError.Text = "No response from server. Unable to continue";
                btnSubmit.Enabled = true;
                return false;
            }

            //replace encoded values with readable values
            string outStr = resultText.Replace("%3d", "=");
            // Only these lowercase escapes are decoded, by case-sensitive Replace;
            // "RC%3d0%26RCString%3dOK" becomes "RC=0" and "RCString=OK" on separate lines, while
            // an uppercase %3D stays as is.
            string outStr2 = outStr.Replace("%26", "\n"); //replace ampersands with newline to break down each setting below
            string outStr3 = outStr2.Replace("%2c", ",");
            string outStr4 = outStr3.Replace("+", " ");

            //break down the result into multiple lines
            string[] results = outStr4.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            //test the result code. RC=0 if successful else the result is an error                
            int rRC = getRow(results, "RC=");
            // A reply with no RC field cannot be judged, so it is logged and rejected.
            if (rRC.Equals(-1))
            {
                //record error                
                data.addActionRecord("<Default>", mACNumber, "AC", "Online Payment Error", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Online payment error occurred attempting to pay invoice(s) " + tUserPart1 + "\r\nError: Invalid response from server.\r\nResponse: " + outStr4, "", "", 0, 0, 0);
                btnSubmit.Enabled = true;
                lblError.Text = "Invalid response from server. Unable to continue at this time";
                return false;
            }

            //retrieve result. If there is an error return the error
            string tResult = results[rRC];
            // The match is exact, so "RC=00" or trailing spaces count as a failure.
            if (!tResult.Equals("RC=0"))
            {
                string resultError = "";

                //get the error
                int rError = getRow(results, "RCString=");
                if (rError > -1)
                {
                    resultError = results[rError];
                    // Strips the field name, leaving only the gateway's message for display and
                    // the log.
                    resultError = resultError.Replace("RCString=", "");
                    lblError.Text = "Error = " + resultError;
                }
                else
                {
                    lblError.Text = "Error = Undefined error. Unable to continue"; //no error returned
                    resultError = "Undefined error returned from Link2Gov server";
                }

                //record error
                data.addActionRecord("<Default>", mACNumber, "AC", "Online Payment Error", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Online payment error occurred attempting to pay invoice(s) " + tUserPart1 + "\r\nError: " + resultError + ".\r\nResponse: " + outStr4, "", "", 0, 0, 0);
                btnSubmit.Enabled = true;
                return false;
            }

            //retrieve transaction ID. If there is one, return it. If not return blank.
            mTransactionID = "Unk TransID"; //transaction id not returned so store placeholder
            int rTransID = getRow(results, "TransactionID=");
            if (rTransID > -1)
            {
                string tTransID = results[rTransID];
                mTransactionID = tTransID.Replace("TransactionID=", "");
            }
            // Also kept in mTransactionID for the payment records in btnSubmit_Click.
            Session["TransactionID"] = mTransactionID;

            return true;
        }
        catch (System.Exception a)
        {

            // Same guarded logging as in btnSubmit_Click; a failure while logging is ignored.
            try
            {
                if (!Session["ACNumber"].Equals(""))
                {
                    string MyAlarmNumber = Session["ACNumber"].ToString();
                    string mInvoices = Session["InvoicesPaid"].ToString();
                    myDataAccess data = new myDataAccess(Session["connectionString"].ToString());
                    data.addActionRecord("<Default>", MyAlarmNumber, "AC", "Online Payment Error", "0", "0", "0", "0", false, "", "", 0, 0, 0, "", "", 0, "", "Online payment error occurred attempting to pay through Link2Gov on invoice(s) " + mInvoices + "\r\nError: " + a.Message, "", "", 0, 0, 0);
                }
            }
            catch
            {
            }

            Session["Error"] = a.Message;
            btnSubmit.Enabled = true;
            Response.Write("An error occurred paying online through Link2Gov\r\n" + a.Message);
            // Response.End throws ThreadAbortException, which btnSubmit_Click rethrows, so no
            // payment is posted.
            Response.End();

        }
        return false;
    }


    /// <summary>
    /// onclick event handler for the submit payment buttons. DEPRECIATED
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void xx_btnSubmit_Click(object sender, EventArgs e)
    {
    }


    #endregion

    #region Control Hookup AutoPostBack methods
    //methods not required for this form
    #endregion


    #endregion

}
