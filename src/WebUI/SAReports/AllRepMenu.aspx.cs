/*
 * Generates fixed-text report files for one sub-account over a date range and saves each one as a
 * .txt file in the site's AGReports folder. Page_Load normalises the sub-account number held in
 * clsReportUtil into the sano field and caches office details from the control master in session
 * state. When the submit button posts back, btnSubmit_Click runs one private generator method for
 * each checked box, plus some that are chosen by sano alone. Each generator fills a
 * business-object report from the stored date range, Session["TOCode"] and, in most cases,
 * clsReportUtil.ReportSANO, then replaces its target file with the object's ReportText. Every
 * generator catches its own exceptions and reports them through ShowAlert, so one failing report
 * does not stop the ones after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

using bravoDor.Common;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
using System.IO;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.WebUI.SAReports
{
    /// <summary>
    /// A new page instance is created for each request, so the report objects, sfileName and sano
    /// hold values only for the current request. The page lifecycle runs Page_Load before
    /// btnSubmit_Click, so sano is already filled when the handler compares it.
    /// </summary>
    public class AllRepMenu : System.Web.UI.Page
    {
        /// <summary>
        /// Used only in Page_Load, to read the control master row for the logged-in office code.
        /// </summary>
        protected LoginBZ main = new LoginBZ();
        protected clsAcctBZ objAcct;
        protected clsAleafrptBZ objAleaf;
        protected clsBLeafBZ objbleaf;
        protected clsBlistBZ objblist;
        /// <summary>
        /// Shared by BlistNonGaz, Blist27D and Blist27D1, and each of them assigns a new instance
        /// before use, so no state carries over from one report to the next.
        /// </summary>
        protected clsBListNGBZ objBlist;
        protected clsClistBZ objlistrpt;
        protected clsDLeafBZ objdleaf;
        protected clsDlistBZ objDlist;
        protected clsCRrptBZ objCRrep;
        protected clsMHAbstBZ objMhAbst;
        /// <summary>
        /// Same type as objMhAbst but kept in its own field. ConsAbstract calls GenerateConsAbst on
        /// it, while MHAbstract calls GenerateMHAbst on objMhAbst.
        /// </summary>
        protected clsMHAbstBZ objConsAbst;
        /// <summary>
        /// Second half of the CRReport output, appended after a page break.
        /// </summary>
        protected clsABSCRrptBZ objCRrep1;
        protected clsRcreditBZ objRcredit;
        protected clsReconcAcctBZ objRAcct;
        protected clsLOP23rptBZ obj23Leaf;
        protected clsBlistpenBZ objBpen;
        protected clsBlist27bBZ objblistb;
        protected clsBlist27cBZ objBlist27c;
        protected clsBList27eBZ objbliste;

        protected clsReceiptsAbstractBZ objrptabstract;
        protected clsReceipt2AbstractBZ objrpt2abstract;
        protected clsReceiptDeductionBZ objrptdet;
        protected clsLoanlBZ objLoanl;
        protected clsAlistBZ objAlist;
        /// <summary>
        /// Scratch full path that each generator rebuilds just before writing. No method reads a
        /// value left here by another method.
        /// </summary>
        string sfileName;
        /// <summary>
        /// Upper-cased file-name form of the sub-account. It is used both in output file names and
        /// in the routing comparisons in btnSubmit_Click.
        /// </summary>
        string sano;

        protected HtmlForm frmAcct;
        protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        /// <summary>
        /// Every checkbox below is read once, by its Checked state, in btnSubmit_Click to decide
        /// whether a report runs.
        /// </summary>
        protected Label lblsano;
        protected CheckBox ChkAlistG;
        protected CheckBox ChkAleafP;
        protected CheckBox ChkLoan;
        protected CheckBox ChkAlistNG;
        protected CheckBox ChkAleafNP;
        protected CheckBox ChkAcct;
        protected CheckBox ChkBlistG;
        protected CheckBox ChkBleafP;
        protected CheckBox Chkrecon;
        protected CheckBox ChkBlistNG;
        protected CheckBox ChkBleafNP;
        protected CheckBox ChkplanNPlan;
        protected CheckBox Chkclist;
        protected CheckBox ChkCleaf;
        protected CheckBox Chkcredit;
        protected CheckBox ChkDlist;
        protected CheckBox ChkDLeaf;
        protected CheckBox Chkrecpt1;
        protected CheckBox ChkMHAbst;
        protected CheckBox ChkDLeafNP;
        protected CheckBox Chkrecpt2;
        protected CheckBox ChkConAbs;
        protected CheckBox ChkCR;
        protected CheckBox Chkreceiptsch;
        protected CheckBox Chk27D;
        protected Button btnSubmit;
        protected Label lblmessage;

        /// <summary>
        /// There is no IsPostBack check, so this runs on every request, including the submit
        /// postback. The session values are therefore refreshed just before the click handler reads
        /// them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Upper-cased and cut to its file-name part once here, for the sub-account comparisons
                // in btnSubmit_Click and for the file names, which stay inside AGReports. The generators
                // still receive clsReportUtil.ReportSANO exactly as stored.
                sano = Path.GetFileName(clsReportUtil.ReportSANO.ToUpper());
                // A missing versiondetails key makes ToString throw here. The catch below then
                // skips the control master lookup, so Office and PaoSto stay unset and Acct, Plan
                // and Reconcilation later fail when they read them.
                Session["version"] = ConfigurationManager.AppSettings["versiondetails"].ToString();

                // Session["TOCode"] must already be set by an earlier page, or ToString throws.
                // Only row 0 of the table is read, and an empty table throws before lblsano is
                // filled.
                DataTable dtcntrlmas = main.GetControlMas(Session["TOCode"].ToString());
                // Stored as raw cell objects; Acct, Plan and Reconcilation call ToString on them
                // when passing them to their generators.
                Session["Office"] = dtcntrlmas.Rows[0]["Office"];
                Session["PaoSto"] = dtcntrlmas.Rows[0]["PaoSto"];
                lblsano.Text = sano;
            }
            catch (Exception ex)
            {
                // The message goes straight into the response output ahead of the page markup, and
                // the page still renders afterwards.
                Response.Write(ex.Message);
            }
            
        }

        #region " A C C T "
        /// <summary>
        /// Writes acct&lt;sano&gt;.txt. It is the only generator that also passes the version
        /// string cached in Page_Load.
        /// </summary>
        private void Acct()
        {
            try
            {
                objAcct = new clsAcctBZ();
                objAcct.Title = "DISBURSEMENTS";
                objAcct.SubTitle = "";
                // Office, PaoSto and version come from session values set in Page_Load. If any of
                // them is null, ToString throws and the catch shows an alert without touching the
                // existing file.
                objAcct.GenerateAcctReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,
                    Session["version"].ToString(), Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());
                // Built from the normalised sano rather than ReportSANO; for example, sano "15B"
                // gives AGReports\acct15B.txt under the mapped folder.
                sfileName = Server.MapPath("../AGReports/") + "acct" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    // Delete and write happen only after the Generate call has returned, so a
                    // generator that throws leaves any earlier file of the same name in place. A
                    // successful run replaces the old file completely.
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    // File.CreateText writes UTF-8 text.
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAcct.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " A L E A F  P l a n "
        /// <summary>
        /// Writes alfp&lt;sano&gt;.txt. The "P" flag separates this call from ALeafNPlan, which
        /// runs the same generator with "NP".
        /// </summary>
        private void ALeafPlan()
        {
            try
            {
                objAleaf = new clsAleafrptBZ();
                objAleaf.Title = "F L Y L E A F - A - Plan";
                objAleaf.SubTitle = "District : P.A.O. (SECT)";
                objAleaf.GenerateALeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());                
                sfileName = Server.MapPath("../AGReports/") + "alfp" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " A L E A F  N P l a n "
        /// <summary>
        /// Writes alfn&lt;sano&gt;.txt. The subtitle shows ReportSANO exactly as stored, not the
        /// upper-cased sano.
        /// </summary>
        private void ALeafNPlan()
        {
            try
            {
                objAleaf = new clsAleafrptBZ();
                objAleaf.Title = "F L Y L E A F - A - Non Plan";
                objAleaf.SubTitle = "A Leaf for Sub account No :" + clsReportUtil.ReportSANO;
                objAleaf.GenerateALeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "alfn" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " B L E A F  P l a n "
        /// <summary>
        /// Writes blfp&lt;sano&gt;.txt, with the office name for TOCode as subtitle and the
        /// sub-account in ReportHead; "P" selects the plan variant.
        /// </summary>
        private void BLeafPlan()
        {
            try
            {
                objbleaf = new clsBLeafBZ();
                objbleaf.Title = "F L Y L E A F - B - Plan";
                objbleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objbleaf.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                objbleaf.GenerateBLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "blfp" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objbleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " B L E A F  N P l a n "
        /// <summary>
        /// Same as BLeafPlan except for the "NP" flag, the subtitle prefix and the output file
        /// blfn&lt;sano&gt;.txt.
        /// </summary>
        private void BLeafNPlan()
        {
            try
            {
                objbleaf = new clsBLeafBZ();
                objbleaf.Title = "F L Y L E A F - B - Non Plan";
                objbleaf.SubTitle = "P.A.O/District :" + clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objbleaf.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                objbleaf.GenerateBLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "blfn" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objbleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " A L I S T "
        /// <summary>
        /// Writes altng&lt;sano&gt;.txt. AlistGaz runs the same GenerateAListReport call with "G"
        /// in place of "N".
        /// </summary>
        private void AlistNonGaz()
        {
            try
            {
                objAlist = new clsAlistBZ();
                objAlist.Title = "A. List for Non Gazetted Officers";
                objAlist.SubTitle = "List of Payments";
                objAlist.GenerateAListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "N", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "altng" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Writes altg&lt;sano&gt;.txt using the "G" flag.
        /// </summary>
        private void AlistGaz()
        {
            try
            {
                objAlist = new clsAlistBZ();
                objAlist.Title = "A. List for Gazetted Officers";
                objAlist.SubTitle = "List of Payments";
                objAlist.GenerateAListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "G", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "altg" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " B L I S T "
        /// <summary>
        /// Writes bltg&lt;sano&gt;.txt using clsBlistBZ, which takes no category flag.
        /// </summary>
        private void BlistGaz()
        {
            try
            {
                objblist = new clsBlistBZ();
                objblist.Title = "B.List for Self Drawing Officers";
                objblist.SubTitle = "List of Payments";
                objblist.GenerateBListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "bltg" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objblist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Writes bltng&lt;sano&gt;.txt. No SubTitle is set on the new object.
        /// </summary>
        private void BlistNonGaz()
        {
            try
            {
                objBlist = new clsBListNGBZ();
                objBlist.Title = "B. List for Non Gazetted Officers";
                objBlist.GenerateBListNGReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "bltng" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objBlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Makes the same generator call and writes the same file, bltng&lt;sano&gt;.txt, as
        /// BlistNonGaz; only the title differs. When both run, this one runs later in
        /// btnSubmit_Click, so its text is what stays in the file.
        /// </summary>
        private void Blist27D()
        {
            try
            {            
                objBlist = new clsBListNGBZ();
                objBlist.Title = "B. List for Other than Cheque Payments";
                objBlist.GenerateBListNGReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "bltng" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objBlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Uses no sub-account, and its file name bchq27d.txt has no sano in it. A run for any
        /// sub-account therefore replaces the file left by a run for another.
        /// </summary>
        private void Blist27D1()
        {
            try
            {
                objBlist = new clsBListNGBZ();
                objBlist.Title = "B. List for  Cheque Payments";
                objBlist.GenerateReport27D1(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "bchq27d.txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objBlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " C L E A F "
        /// <summary>
        /// Writes clf&lt;sano&gt;.txt. cList runs the same GenerateClistReport call with a
        /// different title and no subtitle or head.
        /// </summary>
        private void CLeaf()
        {
            try
            {
                objlistrpt = new clsClistBZ();
                objlistrpt.Title = "C  -  F L Y  L E A F";
                objlistrpt.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objlistrpt.ReportHead = "Sub. Acc. No:" + clsReportUtil.ReportSANO;
                objlistrpt.GenerateClistReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "clf" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objlistrpt.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Writes clt&lt;sano&gt;.txt; only Title is set before generation.
        /// </summary>
        private void cList()
        {
            try
            {
                objlistrpt = new clsClistBZ();
                objlistrpt.Title = "C -  L I S T";
                objlistrpt.GenerateClistReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,
                    Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "clt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objlistrpt.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // As in every generator here, the failure becomes a browser alert and
                // btnSubmit_Click goes on to the next report.
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " D L E A F "
        /// <summary>
        /// Writes dlfp&lt;sano&gt;.txt with the "P" flag. DLeafNPlan differs only in "NP" and its
        /// file name.
        /// </summary>
        private void DLeafPlan()
        {
            try
            {
                objdleaf = new clsDLeafBZ();
                objdleaf.Title = "F L Y L E A F - D ";
                objdleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
              
                objdleaf.GenerateDLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "P", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "dlfp" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objdleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        /// <summary>
        /// Writes dlfn&lt;sano&gt;.txt with the "NP" flag and the same title as DLeafPlan.
        /// </summary>
        private void DLeafNPlan()
        {
            try
            {
                objdleaf = new clsDLeafBZ();
                objdleaf.Title = "F L Y L E A F - D ";
                objdleaf.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objdleaf.GenerateDLeafReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, "NP", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "dlfn" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objdleaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " D L I S T "
        /// <summary>
        /// Writes dlt&lt;sano&gt;.txt.
        /// </summary>
        private void DList()
        {
            try
            {
                objDlist = new clsDlistBZ();
                objDlist.Title = "D. List for  Non Self Drawing Officer";
                objDlist.SubTitle = "List of Payments";
                objDlist.GenerateDListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "dlt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objDlist.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " C R E D I T    R  E P O R T    A B S T R A C T "
        /// <summary>
        /// Joins two generated reports into a single file, cr&lt;sano&gt;.txt.
        /// </summary>
        private void CRReport()
        {
            try
            {
                string strReport = "";
                objCRrep = new clsCRrptBZ();
                objCRrep.Title = "C A S H  R E C O V E R Y - A B S T R A C T";
                objCRrep.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objCRrep.GenerateCRReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                strReport = objCRrep.ReportText;
                // The page break keeps the subhead abstract on a new page after the first
                // abstract.
                strReport = strReport + clsReportUtil.PageBreak();
                objCRrep1 = new clsABSCRrptBZ();
                objCRrep1.Title = "C A S H  R E C O V E R Y  S U B H E A D - A B S T R A C T";
                objCRrep1.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                // If this second generator throws, the catch is reached before any file work, so
                // no partial file is written.
                objCRrep1.GenerateABSCRReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                strReport = strReport + objCRrep1.ReportText;

                sfileName = Server.MapPath("../AGReports/") + "cr" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(strReport);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion
        #region " M H ABSTRACT REPORT "
        /// <summary>
        /// Writes mabst&lt;sano&gt;.txt using GenerateMHAbst.
        /// </summary>
        private void MHAbstract()
        {
            try
            {
                objMhAbst = new clsMHAbstBZ();
                objMhAbst.Title = "MAJOR HEAD ABSTRACT REPORT FOR SUB ACCOUNT No.: ";
                objMhAbst.SubTitle = "";
                objMhAbst.GenerateMHAbst(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "mabst" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objMhAbst.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " R E C E I P T    A B S T R A C T : 1 "
        /// <summary>
        /// Writes rpt1&lt;sano&gt;.txt with a two-line subtitle built here from the office name,
        /// the sub-account and the date range.
        /// </summary>
        private void Rpt1()
        {
            try
            {
                // R E C E I P T
                string strF = "";
                objrptabstract = new clsReceiptsAbstractBZ();
                objrptabstract.Title = "R E C E I P T - I - A B S T R A C T";
                // Each line starts with CRLF, then three spaces (an empty string right-aligned in
                // width 3), then the office name left-aligned and padded to 50 characters. Longer
                // names are not cut.
                strF = string.Format("{0}{1,3}{2,-50}", "\r\n", "", clsReportUtil.GetOfficeName(Session["TOCode"].ToString()));
                // The sub-account text is padded to 25 on the left and the date range is
                // right-aligned in 45. Each date must have at least 10 characters, or Substring
                // throws, the catch shows an alert and no file is written. The first two-character
                // fields are swapped: a stored "AB/CD/EFGH" prints as "CD/AB/EFGH".
                strF = strF + string.Format("{0}{1,3}{2,-25}{3,45}", "\r\n", "", "Sub. Acc. No: " +  clsReportUtil.ReportSANO , 
                    "From : " +  clsReportUtil.ReportFromDate.Substring(3,2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(0,2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(6,4) +  "  To : " +  
                    clsReportUtil.ReportToDate.Substring(3,2) + "/" +
                    clsReportUtil.ReportToDate.Substring(0,2) + "/" +
                    clsReportUtil.ReportToDate.Substring(6,4) 
                    );

                objrptabstract.SubTitle = strF;
                // The head shows ReportSANO as stored, not the upper-cased sano.
                objrptabstract.ReportHead = "Sub. Acc. No: " + clsReportUtil.ReportSANO;

                objrptabstract.GenerateReceiptsAbstractReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, 
                    clsReportUtil.ReportToDate, Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "rpt1" + sano + ".txt";
                
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objrptabstract.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " R E C E I P T    A B S T R A C T : 2 "
        /// <summary>
        /// Builds the same two-line subtitle as Rpt1, with the same date-length requirement, before
        /// creating the report object. Writes rpt2&lt;sano&gt;.txt.
        /// </summary>
        private void Rpt2()
        {
            try
            {
                string strF = "";
                strF = string.Format("{0}{1,3}{2,-50}", "\r\n", "",  clsReportUtil.GetOfficeName(
                    Session["TOCode"].ToString()));
                strF = strF + string.Format("{0}{1,3}{2,-25}{3,45}", "\r\n", "", "Sub. Acc. No: " +  clsReportUtil.ReportSANO , 
                    "From : " +  clsReportUtil.ReportFromDate.Substring(3,2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(0,2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(6,4) +  "  To : " +  
                    clsReportUtil.ReportToDate.Substring(3,2) + "/" +
                    clsReportUtil.ReportToDate.Substring(0,2) + "/" +
                    clsReportUtil.ReportToDate.Substring(6,4));

                objrpt2abstract = new clsReceipt2AbstractBZ();
                objrpt2abstract.Title = "R E C E I P T  II - A B S T R A C T";
                objrpt2abstract.SubTitle = strF;
                objrpt2abstract.ReportHead = "Sub. Acc. No: " + clsReportUtil.ReportSANO;
                objrpt2abstract.GenerateReceipts2AbstractReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, 
                    clsReportUtil.ReportToDate, Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "rpt2" + sano + ".txt";
               
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objrpt2abstract.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " R E C E I P T - D E T A I L "
        /// <summary>
        /// Writes rptdet&lt;sano&gt;.txt. The head holds only the date range, with the same field
        /// swap and the same 10-character requirement as Rpt1.
        /// </summary>
        private void RcptSchedule()
        {
            try
            {
                objrptdet = new clsReceiptDeductionBZ();
                objrptdet.Title = "Credit List For ";
                objrptdet.SubTitle = clsReportUtil.GetOfficeName(Session["TOCode"].ToString());
                objrptdet.ReportHead = "From :" + clsReportUtil.ReportFromDate.Substring(3, 2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(0, 2) + "/" +
                    clsReportUtil.ReportFromDate.Substring(6, 4) + "  To : " +
                    clsReportUtil.ReportToDate.Substring(3, 2) + "/" +
                    clsReportUtil.ReportToDate.Substring(0, 2) + "/" +
                    clsReportUtil.ReportToDate.Substring(6, 4);
                objrptdet.GenerateReceiptDeductionReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate,
                    clsReportUtil.ReportToDate, Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "rptdet" + sano + ".txt";
                
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objrptdet.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " Plan and N-Plan Disburser"
        /// <summary>
        /// Uses the same class as Acct but its abstract method, which takes no version argument.
        /// Writes plan&lt;sano&gt;.txt.
        /// </summary>
        private void Plan()
        {

            try
            {
                objAcct = new clsAcctBZ();
                objAcct.Title = "DISBURSEMENTS - ABSTRACT";
                objAcct.SubTitle = "";
                objAcct.GenerateAbstractAcctReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,
                    Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "plan" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objAcct.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion
        #region " C O N S O L I D A T E D   A B S T R A C T "
        /// <summary>
        /// Writes cabst&lt;sano&gt;.txt using GenerateConsAbst.
        /// </summary>
        private void ConsAbstract()
        {
            try
            {
                objConsAbst = new clsMHAbstBZ();
                objConsAbst.Title = "Consolidated Abstract Report for Sub. Account Number : ";
                objConsAbst.SubTitle = "";
                objConsAbst.GenerateConsAbst(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate
                    , Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "cabst" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objConsAbst.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " I . S TAG - R E C E I P T - C R E D I T   L I S T "
        /// <summary>
        /// Writes rcdt&lt;sano&gt;.txt.
        /// </summary>
        private void Creditlist()
        {
            try
            {
                objRcredit = new clsRcreditBZ();
                objRcredit.Title = "Receipt - Credit List";
                objRcredit.SubTitle = "";
                objRcredit.GenerateRCreditReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "rcdt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objRcredit.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " Memorandum Reconciling The Total Of The List Of Payments "
        /// <summary>
        /// Writes recon&lt;sano&gt;.txt and needs the Office and PaoSto session values from
        /// Page_Load.
        /// </summary>
        private void Reconcilation()
        {
            try
            {
                objRAcct = new clsReconcAcctBZ();
                objRAcct.Title = "MEMORANDUM RECONCILING THE TOTAL OF THE LIST OF PAYMENTS";
                objRAcct.SubTitle = "WITH THE TOTAL PAYMENTS ENTERED";
                objRAcct.GenerateReconcAcctReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,
                    Session["Office"].ToString(), Session["PaoSto"].ToString(), Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "recon" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objRAcct.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
        #endregion

        #region " Alist23 - L O P "
        /// <summary>
        /// Reached only when sano is "23" and ChkAlistNG is checked, so the file is always
        /// lop23.txt. The generator receives no sub-account and the subtitle is fixed.
        /// </summary>
        private void Alist23LOP()
        {
            try
            {

                obj23Leaf = new clsLOP23rptBZ();
                obj23Leaf.Title = "List of Payments  ";

                obj23Leaf.SubTitle = "2071 PENSION AND OTHER RETIREMENT BENEFITS";


                obj23Leaf.GenerateLOP23Report(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());

                sfileName = Server.MapPath("../AGReports/") + "lop" + sano + ".txt";

                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);

                    sw.Write(obj23Leaf.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " B L I S T - P E N S I O N "
        /// <summary>
        /// Runs with the "N" flag and writes bpen&lt;sano&gt;.txt. btnSubmit_Click calls it for
        /// certain sub-accounts whatever the checkboxes show.
        /// </summary>
        private void BlistPen()
        {
            try
            {
                objBpen = new clsBlistpenBZ();
                objBpen.Title = "B. List for Pension Payments";
                objBpen.SubTitle = "           List of Payments";
                objBpen.GenerateBpenReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate,"N", Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "bpen" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objBpen.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        #region " B L I S T - 2 7 C "
        /// <summary>
        /// Three generate calls run in this order on one object with no headings set, and
        /// ReportText is read only after the third. Reached only when sano is "27C", so the file is
        /// blt27C.txt.
        /// </summary>
        private void Blist27C()
        {
            try
            {
                objBlist27c = new clsBlist27cBZ();
                objBlist27c.GenerateBlist27CReportforCheque(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objBlist27c.GenerateBlist27CReportforNatureO(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objBlist27c.GenerateBlist27CReportforSAAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "blt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objBlist27c.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " B L I S T - 2 7 E "
        /// <summary>
        /// Two generate calls, then ReportText is written. Reached only when sano is "27E", giving
        /// blt27E.txt.
        /// </summary>
        private void Blist27E()
        {
            try
            {
                objbliste = new clsBList27eBZ();
                objbliste.Title = "B.List for Pension Payments";
                objbliste.SubTitle = "List of Payments";
                objbliste.GenerateBlist27eReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objbliste.GenerateBlist27eAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "blt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objbliste.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion
        #region " B L I S T - 2 7 B "
        /// <summary>
        /// Report followed by abstract. Reached only when sano is "27B", giving blt27B.txt, so it
        /// never shares a file with Blist27C or Blist27E in one run.
        /// </summary>
        private void Blist27B()
        {
            try
            {
                objblistb = new clsBlist27bBZ();
                objblistb.Title = "B.List for Pension Payments(Other States)";
                objblistb.SubTitle = "LIST OF PAYMENTS";
                objblistb.GenerateBList27bReport(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                objblistb.GenerateBlist27bAbstract(clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "blt" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {

                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objblistb.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }
        #endregion

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so anything it wires is in place before the
        /// Init event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Runs the selected generators one after another in a fixed order. Because every generator
        /// catches its own errors, this outer catch only sees failures in the checks themselves.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The page renders only after this handler returns and the label is cleared at the
                // end, so this text reaches the browser only if an exception skips that reset.
                lblmessage.Text = "Reports are Genarated....Please wait";
                // sano is upper-cased in Page_Load, so a stored "27c" still matches "27C" here.
                // These four sub-accounts skip the general A and B lists and use their own reports
                // below.
                if (ChkAlistG.Checked && sano != "23" && sano != "27C" && sano != "27B" && sano != "27E")
                {
                    AlistGaz();
                }
                // For sub-account "23" the non-gazetted A list box produces the LOP report
                // instead. For the other three special sub-accounts, neither branch runs.
                if (ChkAlistNG.Checked && sano == "23")
                    Alist23LOP();
                else if (ChkAlistNG.Checked && sano != "23" && sano != "27C" && sano != "27B" && sano != "27E")
                {
                    AlistNonGaz();
                }
                if (ChkBlistG.Checked && sano != "23" && sano != "27C" && sano != "27B" && sano != "27E")
                {
                    BlistGaz();
                }
                if (ChkBlistNG.Checked && sano != "23" && sano != "27C" && sano != "27B" && sano != "27E")
                {
                    BlistNonGaz();
                }
                // Both 27D reports run together. Blist27D replaces any bltng file that BlistNonGaz
                // wrote earlier in this same click.
                if (Chk27D.Checked)
                {
                    Blist27D();
                    Blist27D1();
                }
                // These sub-accounts get the pension B list even when no box is checked. For
                // example, sano "27C" runs BlistPen here and Blist27C just below, and skips all
                // four general A and B list reports above.
                if (sano == "15B" || sano == "26C" || sano == "23" || sano == "26C" || sano == "27B" || sano == "27C")
                {
                    BlistPen();
                    
                }
                if (sano == "27B")
                {
                    Blist27B();
                }
                if (sano == "27C")
                {
                    Blist27C();
                }
                if (sano == "27E")
                {
                    Blist27E();
                }

                // From here on each report depends only on its own checkbox, whatever sano holds.
                if (Chkclist.Checked)
                {
                    cList();
                }
                if (ChkDlist.Checked)
                {
                    DList();
                }              

                if (ChkAleafP.Checked)
                {
                    ALeafPlan();
                }
                if (ChkAleafNP.Checked)
                {
                    ALeafNPlan();
                }

                if (ChkAcct.Checked)
                {
                    Acct();
                }

                if (ChkBleafP.Checked)
                {
                    BLeafPlan();                 
                }
                if (ChkBleafNP.Checked)
                {
                    BLeafNPlan();
                }

                if (ChkCleaf.Checked)
                {
                    CLeaf();
                }

                if (ChkDLeaf.Checked)
                {
                    DLeafPlan();                 
                }
                if (ChkDLeafNP.Checked)
                {
                    DLeafNPlan();
                }

                if (ChkMHAbst.Checked)
                {
                    MHAbstract();
                }

                if (Chkrecon.Checked)
                {
                    Reconcilation();
                }

                if (ChkConAbs.Checked)
                {
                    ConsAbstract();
                }

                if (ChkCR.Checked)
                {
                    CRReport();
                }

                if (Chkcredit.Checked)
                {
                    Creditlist();
                }

                if (Chkrecpt1.Checked)
                {
                    Rpt1();
                }

                if (Chkrecpt2.Checked)
                {
                    Rpt2();
                }

                if (Chkreceiptsch.Checked)
                {
                    RcptSchedule();
                }

                if (ChkplanNPlan.Checked)
                {
                    Plan();
                }
                if(ChkLoan.Checked)
                {
                    Loanlist();
                }

                // Clears the progress text before the final alert.
                lblmessage.Text = "";
                // The alert uses the same script key as any earlier error alert in this request,
                // so if a report failed, that error is the one shown and this message is dropped.
                ShowAlert("Reports are Generated and Stored in AGReports folder");
            }
            catch (Exception ex)
            { ShowAlert(ex.Message); }
        }

      
        /// <summary>
        /// Sends errMessage to the browser as a JavaScript alert that runs when the page loads.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            // Single quotes would end the JavaScript string literal the message is placed in, so
            // they become double quotes. For example, can't becomes can"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<script language='JavaScript'>\n");
            str.Append("alert('");
            str.Append(errMessage);
            str.Append("');");
            str.Append("\n </script>");
            // RegisterStartupScript keeps only the first script registered with a given type and
            // key, and every call here uses "change". So only the first alert of a request is
            // shown: if DList and CRReport both fail, only the DList message appears.
            ClientScript.RegisterStartupScript(this.GetType(), "change", str.ToString());
        }

        /// <summary>
        /// Empty handler; the checkbox state is only read in btnSubmit_Click.
        /// </summary>
        private void ChkBlistG_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Empty handler; ChkplanNPlan is only read through Checked in btnSubmit_Click.
        /// </summary>
        protected void ChkplanNPlan_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes Loanlist&lt;sano&gt;.txt. It is the last report btnSubmit_Click runs.
        /// </summary>
        private void Loanlist()
        {
            try
            {
                objLoanl = new clsLoanlBZ();
                objLoanl.Title = "Loan List ";
                objLoanl.SubTitle = "";
                objLoanl.GenerateLoanListReport(clsReportUtil.ReportSANO, clsReportUtil.ReportFromDate, clsReportUtil.ReportToDate, Session["TOCode"].ToString());
                sfileName = Server.MapPath("../AGReports/") + "Loanlist" + sano + ".txt";
                if (sfileName.ToString().Length > 0)
                {
                    if (File.Exists(sfileName))
                    {
                        File.Delete(sfileName);
                    }
                    StreamWriter sw = File.CreateText(sfileName);
                    sw.Write(objLoanl.ReportText);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ShowAlert(ex.Message);
            }
        }
    }

}
