using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Win32;
using System.Net.Mail;
using C1.Web.UI;
using C1.Web.UI.Controls;

public partial class ac_acNoResults : System.Web.UI.Page
{
    #region Class Props

    /// <summary>
    /// stopped getting VS designer to recognize Master.<Property>
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The new keyword hides the inherited Profile; the cast throws InvalidCastException if
            // the configured profile is of another type.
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
    protected System.Web.UI.WebControls.Label lblMessage;
    #endregion

    #region Class Event Handlers
    /// <summary>
    /// Body OnLoad event hook-up method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(Object sender, EventArgs e)
    {

        // Without a stored error the label keeps its markup text; the check also keeps ToString
        // off a null entry.
        if (Session["Error"] != null)
        {
            lblMessage.Text = Session["Error"].ToString();
        };

    }

    #endregion

}
