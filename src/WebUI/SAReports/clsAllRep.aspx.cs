/*
 * Generates four reports in one request: disbursements, plan A leaf, non-plan A leaf and plan B
 * leaf. Each report's text is written to its own .txt file under ../AGReports, named from the sub
 * account number. Page_Load first puts the version, Office and PaoSto values into session, because
 * Acct reads them. The report methods then run in a fixed order, and they share the sfileName and
 * sano fields and the ReportPage1 control.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;

namespace bravoDor.WebUI.SAReports
{
	public class AllRep : System.Web.UI.Page
	{
		protected bravoDor.BusinessRules.LoginBZ main = new bravoDor.BusinessRules.LoginBZ();
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		protected bravoDor.BusinessRules.ReportClass.clsAcctBZ objAcct;
		protected bravoDor.BusinessRules.ReportClass.clsAleafrptBZ objAleaf;
		protected bravoDor.BusinessRules.ReportClass.clsBLeafBZ objbleaf;
		/// <summary>
		/// Reused by every report method for the file it is about to write.
		/// </summary>
		private string sfileName;
		private string sano;
		protected System.Web.UI.HtmlControls.HtmlForm frmAcct;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				// Captured once, so all four file names carry the same sub account number.
				sano = bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;
				Session["version"] = ConfigurationManager.AppSettings["versiondetails"].ToString();
				// Rows[0] is read directly, so an empty control table throws here, and none of the
				// reports is built.
				DataTable dt = main.GetControlMas(Session["TOCode"].ToString());
				Session["Office"] = dt.Rows[0]["Office"];
				Session["PaoSto"] = dt.Rows[0]["PaoSto"];
				// The try covers all four calls, so an exception in one skips every later report.
				Acct();
				ALeafPlan();
				ALeafNPlan();
				BLeafPlan();
			}
			catch (Exception ex)
			{
				Response.Write(ex.Message);
			}
		}

		private void Acct()
		{
			objAcct = new bravoDor.BusinessRules.ReportClass.clsAcctBZ();
			objAcct.Title = "DISBURSEMENTS";
			objAcct.SubTitle = "";

			objAcct.GenerateAcctReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
				bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, Session["version"].ToString(),
				Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());
			// ALeafPlan later overwrites this heading, so the page ends up with the A leaf
			// heading.
			ReportPage1.ReportHeading = "Disbursements - Details and Abstract (Sub Account wise)";

			// For example, sano "1234" gives acct1234.txt in the AGReports folder.
			sfileName = Server.MapPath("../AGReports/") + "acct" + sano + ".txt";
			if (sfileName.ToString().Length > 0)
			{
				if (File.Exists(sfileName))
				{
					// Any earlier file for this sub account is deleted first, so each run leaves
					// only the new text.
					File.Delete(sfileName);
				}
				StreamWriter objWriter = File.CreateText(sfileName);
				objWriter.Write(objAcct.ReportText);
				objWriter.Close();
			}
		}

		private void ALeafPlan()
		{
			objAleaf = new bravoDor.BusinessRules.ReportClass.clsAleafrptBZ();
			objAleaf.Title = "F L Y L E A F - A - Plan";
			objAleaf.SubTitle = "District : P.A.O. (SECT)";
			// This is the heading the page keeps, because no later method sets ReportHeading.
			ReportPage1.ReportHeading = "A Leaf for Sub account No :" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;

			objAleaf.GenerateALeafReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
				bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());

			// Saved as Aleaf<sub account>.txt.
			sfileName = Server.MapPath("../AGReports/") + "Aleaf" + sano + ".txt";
			if (sfileName.ToString().Length > 0)
			{
				if (File.Exists(sfileName))
				{
					File.Delete(sfileName);
				}
				StreamWriter objWriter = File.CreateText(sfileName);
				objWriter.Write(objAleaf.ReportText);
				objWriter.Close();
			}
		}

		private void ALeafNPlan()
		{
			objAleaf = new bravoDor.BusinessRules.ReportClass.clsAleafrptBZ();
			objAleaf.Title = "F L Y L E A F - A - Non Plan";
			objAleaf.SubTitle = "A Leaf for Sub account No :" + bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO;

			objAleaf.GenerateALeafReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
				bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
			// This is the only method that sets ReportData, so the page displays the non-plan A
			// leaf.
			ReportPage1.ReportData = objAleaf.ReportText;

			// Written to alfn<sub account>.txt, the name the A leaf non-plan page and AllRepMenu
			// use, so the plan A leaf file is kept.
			sfileName = Server.MapPath("../AGReports/") + "alfn" + sano + ".txt";
			if (sfileName.ToString().Length > 0)
			{
				if (File.Exists(sfileName))
				{
					File.Delete(sfileName);
				}
				StreamWriter objWriter = File.CreateText(sfileName);
				objWriter.Write(objAleaf.ReportText);
				objWriter.Close();
			}
		}

		private void BLeafPlan()
		{
			objbleaf = new bravoDor.BusinessRules.ReportClass.clsBLeafBZ();
			objbleaf.Title = "F L Y L E A F - B - Plan";
			// The subtitle is the office name looked up from the session TOCode.
			objbleaf.SubTitle = bravoDor.BusinessRules.ReportClass.clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
			objbleaf.GenerateBLeafReport(bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportSANO, bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportFromDate,
				bravoDor.BusinessRules.ReportClass.clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());

			// Saved as Bleaf<sub account>.txt, the last of the four files.
			sfileName = Server.MapPath("../AGReports/") + "Bleaf" + sano + ".txt";
			if (sfileName.ToString().Length > 0)
			{
				if (File.Exists(sfileName))
				{
					File.Delete(sfileName);
				}
				StreamWriter objWriter = File.CreateText(sfileName);
				objWriter.Write(objbleaf.ReportText);
				objWriter.Close();
			}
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
