/*
 * Generates a condensed history PDF of the logged-in company's own account under license type AC
 * and shows it in the c1rpt viewer, with the file name derived from the company number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ac_acHistory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ACNumber"] == null || Session["ACNumber"].Equals(""))
        {
            Response.Redirect("Default.aspx");
            return;
        }
        myDataAccess myData = new myDataAccess(Session["connectionString"].ToString());
        string mACNumber = Session["ACNumber"].ToString();
        string licType = "AC";
        myHistory myHistory = new myHistory(myData);

        // obtain the path to save the PDF file in
        string mWEBPath = Server.MapPath("../web.config");
        myReports myPrinter = new myReports();
        string mFileName = myPrinter.getFileName(mACNumber);
        string mVPath = myPrinter.getPDFPath(mWEBPath, mFileName);

        string mResult = myHistory.doHistory("<Default>", myHistory.HistoryOrder.AlarmNo, myHistory.HistoryType.person_detail_condensed, mACNumber, licType, null, 0, "", "", true, true, true, false, false, false, false, true, true, true, true, true, true, false, false, 0, mVPath, false, false);
        // doHistory returns an empty string when no report was produced. Only otherwise is the
        // viewer pointed at ../PDFs/ plus mFileName, the same name passed to getPDFPath.
        if (!mResult.Equals(""))
        {
            string pdfUrl = "../PDFs/" + mFileName + ".pdf";
            c1rpt.ContentUrl = pdfUrl;
        }

    }
}
