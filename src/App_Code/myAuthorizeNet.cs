using System;
using System.Collections.Specialized;
using System.Configuration;

/// <summary>
/// Charges a card through the AuthorizeNet gateway (address in appSettings AuthorizeNetSite),
/// with the invoices and the company's number; the answer is read as for PointAndPay.
/// </summary>
public class myAuthorizeNet : myPointAndPay
{
    public bool SendRequest(string tCardNumber, string tExpDate, string tAmount, string tLastName, string tFirstName,
        string tAddress, string tCity, string tState, string tZip, string tInvoices, string tCustomerID, string tCVV)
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
        tFields["Invoices"] = tInvoices;
        tFields["CustomerID"] = tCustomerID;
        tFields["CVV"] = tCVV;
        return post(ConfigurationManager.AppSettings["AuthorizeNetSite"], tFields);
    }
}
