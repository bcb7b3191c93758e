// A small stand-in for the AjaxControlToolkit library: only the controls the application declares.
// The extenders add no script and render nothing; Accordion and AccordionPane render only their children;
// ComboBox is the drop-down list it extends; ToolkitScriptManager is the ScriptManager.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CalendarExtender : WebControl
    {
        private string targetControlID = string.Empty;
        private string format = "d";

        public string TargetControlID
        {
            get { return targetControlID; }
            set { targetControlID = value; }
        }

        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class FilteredTextBoxExtender : WebControl
    {
        private string targetControlID = string.Empty;

        public string TargetControlID
        {
            get { return targetControlID; }
            set { targetControlID = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    [ParseChildren(false), PersistChildren(true)]
    public class Accordion : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            RenderChildren(writer);
        }
    }

    [ParseChildren(false), PersistChildren(true)]
    public class AccordionPane : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            RenderChildren(writer);
        }
    }

    public class ComboBox : DropDownList
    {
    }

    public class ToolkitScriptManager : ScriptManager
    {
    }
}
