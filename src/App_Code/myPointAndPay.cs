/*
 * Sends a card charge to a payment gateway as a form post and reads its reply. SendRequest gathers
 * the card fields; post adds the merchant sign-in from appSettings, uploads everything and parses
 * the reply as a query string. The outcome is the bool result together with the public
 * TransactionCode or Error field. Subclasses reuse cardFields and post with their own address and
 * extra fields.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web;

/// <summary>
/// Charges a card through the PointAndPay gateway (address in appSettings PointAndPaySite).
/// The gateway answers Result=APPROVED with a TransactionCode, or Result=DECLINED with a Reason.
/// </summary>
public class myPointAndPay
{
    /// <summary>
    /// Neither field is reset at the start of a call. Read TransactionCode only after a true result
    /// and Error only after a false one.
    /// </summary>
    public string Error = "";
    public string TransactionCode = "";

    public bool SendRequest(string tCardNumber, string tExpDate, string tAmount, string tLastName, string tFirstName,
        string tAddress, string tCity, string tState, string tZip, string tCVV)
    {
        return post(ConfigurationManager.AppSettings["PointAndPaySite"],
            cardFields(tCardNumber, tExpDate, tAmount, tLastName, tFirstName, tAddress, tCity, tState, tZip, tCVV));
    }

    protected NameValueCollection cardFields(string tCardNumber, string tExpDate, string tAmount, string tLastName, string tFirstName,
        string tAddress, string tCity, string tState, string tZip, string tCVV)
    {
        NameValueCollection tFields = new NameValueCollection();
        tFields["CardNumber"] = tCardNumber;
        tFields["ExpDate"] = tExpDate;
        tFields["Amount"] = tAmount;
        tFields["LastName"] = tLastName;
        tFields["FirstName"] = tFirstName;
        tFields["Address"] = tAddress;
        tFields["City"] = tCity;
        tFields["State"] = tState;
        tFields["Zip"] = tZip;
        tFields["CVV"] = tCVV;
        return tFields;
    }

    // posts the charge with the merchant's sign-in; false with Error set unless approved
    protected bool post(string tUrl, NameValueCollection tFields)
    {
        try
        {
            // The sign-in is added here rather than in cardFields, so every gateway address posted
            // through this method receives it.
            tFields["Merchant"] = ConfigurationManager.AppSettings["MerchantCode"];
            tFields["MerchantPassword"] = ConfigurationManager.AppSettings["MerchantPassword"];
            using (WebClient tClient = new WebClient())
            {
                // UploadValues posts the fields form-encoded and returns the raw reply. The reply
                // is decoded as ASCII and split into name and value pairs.
                NameValueCollection tAnswer = HttpUtility.ParseQueryString(Encoding.ASCII.GetString(tClient.UploadValues(tUrl, tFields)));
                // Written this way round, a reply without Result compares against null and counts
                // as not approved.
                if ("APPROVED".Equals(tAnswer["Result"]))
                {
                    TransactionCode = tAnswer["TransactionCode"];
                    return true;
                }
                Error = "Error = " + (tAnswer["Reason"] ?? "Undefined error. Unable to continue");
            }
        }
        catch (Exception ex)
        {
            // Any failure, whether from the network, the address or the reply, ends as false with
            // the message kept in Error.
            Error = "Unable to reach the payment gateway: " + ex.Message;
        }
        return false;
    }
}
