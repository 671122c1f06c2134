// Stand-in for the ComponentOne web controls (not served by any registry): the window that shows a
// report (ContentUrl in an iframe, child controls inside), the date input and the numeric input.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace C1.Web.UI.Controls
{
    public class C1Window : Panel
    {
        public string ContentUrl { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!String.IsNullOrEmpty(ContentUrl))
            {
                writer.Write("<iframe src=\"" + ResolveUrl(ContentUrl) + "\" width=\"100%\" height=\"600\"></iframe>");
            }
            base.RenderContents(writer);
        }
    }

    public class C1DateInput : TextBox
    {
    }

    public class C1NumericInput : TextBox
    {
        public double Value
        {
            get { double v; return Double.TryParse(Text, out v) ? v : 0; }
            set { Text = value.ToString(); }
        }
    }
}
