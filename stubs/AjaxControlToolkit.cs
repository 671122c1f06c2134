// Stand-in for AjaxControlToolkit (not served by any registry): the controls the pages use, plain.
// The extenders render nothing; the tab container renders each of its panels under its header.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ExtenderStandIn : Control
    {
        public string TargetControlID { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class MaskedEditExtender : ExtenderStandIn
    {
    }

    public class FilteredTextBoxExtender : ExtenderStandIn
    {
    }

    public class RoundedCornersExtender : ExtenderStandIn
    {
    }

    public class PasswordStrength : ExtenderStandIn
    {
    }

    public class TabContainer : Panel
    {
    }

    public class TabPanel : Panel
    {
        public string HeaderText { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<h3>" + HeaderText + "</h3>");
            base.RenderContents(writer);
        }
    }
}
