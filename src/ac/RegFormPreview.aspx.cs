/*
 * Builds the alarm registration form PDF for the record number left in session and points the
 * c1rpt viewer at it. The record number is used once: it is cleared after the build, so every
 * visit needs a fresh AlarmNo in session.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class RegForm_RegFormPreview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //CAPTURE SESSION VARIABLES
        //--------------------------------------//
        if (Session["AlarmNo"] == null || Session["AlarmNo"].Equals(""))
        {
            // Redirect ends the request, so a missing or empty AlarmNo never reaches the report
            // code below.
            Response.Redirect("../Default.aspx");
        }
        string mAlarmNo = Session["AlarmNo"].ToString();    //RECORD NUMBER
        string mLicType = "AR";                             //ALARM LICENSE
        myReports myPreview = new myReports();              //REPORTING OBJECT
        string mXML = Server.MapPath("../RegForm/RegFormTemplates.xml");   //PATH TO THE XML TEMPLATES
        //NAME OF THE DEFAULT REGISTRATION FORM
        string mDefault = System.Configuration.ConfigurationManager.AppSettings["DefaultARRegFormName"].ToString();    
        string mWeb = Server.MapPath("../web.config");
        string mFileName = myPreview.getFileName(mAlarmNo);
        string mPath = myPreview.getPDFPath(mWeb, mFileName);
        //-------------------------------------//
        string mResult = myPreview.RegistrationForm(mAlarmNo, mLicType, mPath, Session["connectionString"].ToString(), mXML, mDefault);
        Session["AlarmNo"] = "";

        // A non-empty result means the form was produced; only then does the viewer get a content
        // URL, which reuses mFileName under ../PDFs/.
        if (!mResult.Equals(""))
        {
            string pdfUrl = "../PDFs/" + mFileName + ".pdf";
            c1rpt.ContentUrl = pdfUrl;
        }
    }
}
