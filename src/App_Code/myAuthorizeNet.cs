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
        NameValueCollection tFields = cardFields(tCardNumber, tExpDate, tAmount, tLastName, tFirstName, tAddress, tCity, tState, tZip, tCVV);
        tFields["Invoices"] = tInvoices;
        tFields["CustomerID"] = tCustomerID;
        return post(ConfigurationManager.AppSettings["AuthorizeNetSite"], tFields);
    }
}
