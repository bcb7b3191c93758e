/*
 * Page with no server side logic: Page_Load is empty and OnInit runs only the empty
 * InitializeComponent before the base Init.
 */
using System;

namespace bravoDor.WebUI.Scripts
{
    public class PrintDoc : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
