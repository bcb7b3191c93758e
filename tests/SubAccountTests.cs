/*
 * Checks the sub-account reports the Report user reaches after choosing a period and sub-account.
 * Period signs in, posts the choice on SAReportHome and asserts the SA menu; Report then opens one
 * report page and returns its txtReportText, which each test searches for amounts and voucher
 * numbers from the seed data. Dates are day/month/year and default to May 2024. Some tests also
 * read the report files written under AGReports, either over HTTP or from the source tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace bravoDor.Tests
{
    public class SubAccountTests
    {
        // The Report user picks the period and sub-account on SAReportHome (reached from the home menu) and lands on the SA menu.
        static Site Period(string sano, string from = "01/05/2024", string to = "31/05/2024", string user = "u14")
        {
            // The submit must land on ReportMenulist or the helper fails before any report is
            // read; the third PostBack argument is false here and true for the buttons in the save
            // test.
            Site site = Site.As(user);
            site.Get("/Reports/SAReportHome.aspx");
            site.PostBack(new Dictionary<string, string> { { "txtFromDate", from }, { "txtToDate", to }, { "txtSUBAccno", sano } }, "btnSubmit", false);
            Site.AssertAt(site, "/SAReports/ReportMenulist.aspx");
            return site;
        }

        /// <summary>
        /// Report pages are named without a folder, so they are fetched beside the SA menu page
        /// that Period left the site on; from and to pass straight to Period with the same May 2024
        /// defaults.
        /// </summary>
        static string Report(string page, string sano, string from = "01/05/2024", string to = "31/05/2024")
        {
            Site site = Period(sano, from, to);
            site.Get(page + ".aspx");
            Site.AssertPageRendered(site);
            return site.TextOf("txtReportText");
        }

        [Fact]
        public void ReportMenulist_LinksTheSubAccountReports()
        {
            Site site = Period("12");
            Assert.Contains("clsacct.aspx", site.Html);
            Assert.Contains("AllRepMenu.aspx", site.Html);
        }

        [Fact]
        public void TreasuryAccount_TotalsThePeriodsBillsOfTheSubAccount()
        {
            // Sub-account 12 for May 2024 must show 40000.00 and 12000.00 but not 25000.00, an
            // amount the sub-account 15 reports show, so bills of other sub-accounts stay out.
            string text = Report("clsacct", "12");
            Assert.Contains("SUB ACCOUNT NO - 12", text);
            Assert.Contains("40000.00", text);
            Assert.Contains("12000.00", text);
            Assert.DoesNotContain("25000.00", text);
        }
    

        [Fact]
        public void TreasuryAccount_KeepsEachUsersOwnPeriodAndSubAccount()
        {
            // Two users pick different periods and sub-accounts; the first user's report, opened
            // afterwards, must still show May 2024 and sub-account 12, so a later user's Period
            // does not overwrite the earlier choice.
            Site site = Period("12");
            Period("15", "01/10/2024", "31/10/2024", "u63014");
            site.Get("clsacct.aspx");
            Assert.Contains("May--2024", site.TextOf("txtReportText"));
            Assert.Contains("SUB ACCOUNT NO - 12", site.TextOf("txtReportText"));
        }

        [Fact]
        public void PlanNonPlanAbstract_SplitsTheHeadsByPlan()
        {
            string text = Report("plannpl", "12");
            Assert.Contains("SUB ACCOUNT NO:12", text);
            Assert.Contains("16000.00", text);
            Assert.Contains("47200.00", text);
        }

        [Fact]
        public void PlanNonPlanAbstract_PutsAPart2PlanAdjustmentInPlan()
        {
            // For sub-account 36 the head 220201101JA must show 12000.00 in the first and last
            // amount columns with 0.00 between; the treasury account must show the same pattern
            // for 2000.00.
            string text = Report("plannpl", "36");
            Assert.Matches("220201101JA\\s+12000\\.00\\s+0\\.00\\s+12000\\.00", text);
            text = Report("clsacct", "36");
            Assert.Matches("\\s2000\\.00\\s+0\\.00\\s+2000\\.00", text);
        }

        [Fact]
        public void AllRepMenu_WritesTheTickedReportsIntoAGReports()
        {
            Site site = Period("12");
            site.Get("AllRepMenu.aspx");
            Assert.Equal("12", site.TextOf("lblsano"));
            // The three ticked boxes each produce a file named for sub-account 12, acct12, plan12
            // and cr12, which are then read from the source tree's src/WebUI/AGReports folder.
            site.PostBack(new Dictionary<string, string> { { "ChkAcct", "on" }, { "ChkplanNPlan", "on" }, { "ChkCR", "on" } }, "btnSubmit", false);
            Assert.Contains("Reports are Generated and Stored in AGReports folder", site.Html);
            // Climbs one parent at a time from the test assembly's folder until the folder holding
            // db/seed is reached, the same root SeedValue looks for in the site tests.
            string dir = Path.GetDirectoryName(typeof(Site).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "db/seed")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Assert.Contains("47200.00", File.ReadAllText(Path.Combine(dir, "src/WebUI/AGReports/acct12.txt")));
            Assert.Contains("63200.00", File.ReadAllText(Path.Combine(dir, "src/WebUI/AGReports/plan12.txt")));
            Assert.Contains("S U B H E A D - A B S T R A C T", File.ReadAllText(Path.Combine(dir, "src/WebUI/AGReports/cr12.txt")));
        }

        [Fact]
        public void AllRep_KeepsThePlanAndNonPlanALeafFilesApart()
        {
            Site site = Period("12");
            site.Get("clsAllRep.aspx");
            Site.AssertPageRendered(site);
            // The files written by clsAllRep are fetched over HTTP; Aleaf12 must be the plan fly
            // leaf and alfn12 the non-plan one, so the two are not written to one file.
            site.Get("/AGReports/Aleaf12.txt");
            Assert.Contains("F L Y L E A F - A - Plan", site.Html);
            site.Get("/AGReports/alfn12.txt");
            Assert.Contains("F L Y L E A F - A - Non Plan", site.Html);
        }

        [Fact]
        public void ReconAcct_ReconcilesTheListWithThePaymentsEntered()
        {
            string text = Report("ReconAcct", "12");
            Assert.Contains("MEMORANDUM RECONCILING", text);
            Assert.Contains("(GPF-8009)                            3000.00", text);
            Assert.Contains("Net   :70200.00", text);
        }

        [Fact]
        public void FlyLeafA_ListsEachVoucherOfThePlanOrNonPlanHeads()
        {
            string text = Report("clsALeafnonplan", "12");
            Assert.Contains("F L Y L E A F - A - Non Plan", text);
            Assert.Contains("0063001", text);
            Assert.Contains("40000", text);
            Assert.DoesNotContain("0063002", text);
        }

        [Fact]
        public void FlyLeafB_ListsTheContingentVouchersOfThePlanHeads()
        {
            string text = Report("BLeaf", "12");
            Assert.Contains("F L Y L E A F - B - Plan", text);
            Assert.Contains("7000", text);
        }

        [Fact]
        public void FlyLeafBNonPlan_TotalsTheContingentVouchersAndTheirDeductions()
        {
            string text = Report("BLeafNonPlan", "34");
            Assert.Contains("F L Y L E A F - B - Non Plan", text);
            // The \n before Total keeps Grand Total from matching, and the line end after 10000
            // rules out a longer number, so the group total is exactly 10000 while the grand total
            // is 12500.
            Assert.Matches("\nTotal +10000\r?\n", text);
            Assert.Matches("Grand Total +12500", text);
        }

        [Fact]
        public void FlyLeafB_CountsTheNextHeadOfTheSameBillInItsOwnGroup()
        {
            string text = Report("BLeafNonPlan", "39");
            // For sub-account 39 the group total must be 1000 against a grand total of 5000, so
            // the next head of the same bill starts its own group instead of adding to the first.
            Assert.Matches("\nTotal +1000\r?\n", text);
            Assert.Matches("Grand Total +5000", text);
        }

        [Fact]
        public void CList_NumbersAndListsTheVouchersWithTheirNet()
        {
            string text = Report("Clist", "12");
            Assert.Contains("C -  L I S T", text);
            Assert.Contains("Head Master, Govt School", text);
            Assert.Contains("3600", text);
        }

        [Fact]
        public void FlyLeafD_BreaksUpTheNonSelfDrawingVouchers()
        {
            string text = Report("DLeafNonplan", "15");
            Assert.Contains("0063003", text);
            Assert.Contains("25000", text);
        }

        [Fact]
        public void FlyLeafD_PrintsTheMajorHeadTotalBeforeTheNextHeadsHeading()
        {
            // (?s) lets .* cross lines: the 2054 major-head total has to appear somewhere before a
            // line beginning with 2202:.
            Assert.Matches(@"(?s)MH Total\(2054\).*\n2202:", Report("DLeafNonplan", "38"));
        }

        [Fact]
        public void FlyLeafB_PrintsTheMajorHeadTotalBeforeTheNextHeadsHeading()
        {
            string text = Report("BLeafNonPlan", "38");
            Assert.Contains("MH Total :2054", text);
            // The 2054 total may not come after the Primary Schools text, so it must print before
            // that next heading.
            Assert.DoesNotMatch(@"(?s)Primary Schools.*MH Total :2054", text);
        }

        [Fact]
        public void FlyLeaf23_TakesTheFestivalAdvanceOffTheGross()
        {
            // Voucher 0063012 must read gross 18000, five zero columns, then 17800 and 200, so the
            // 200 advance is taken off the gross: 18000 - 200 = 17800.
            Assert.Matches(@"0063012\s+18000(\s+0){5}\s+17800\s+200", Report("FLeaf23Report", "23"));
        }

        [Fact]
        public void AList_ListsTheGazettedOrNonGazettedVouchersWithDeductions()
        {
            string text = Report("clsAlistnew", "12");
            Assert.Contains("0063001", text);
            Assert.Contains("GPF", text);
            Assert.Contains("3000", text);
            Assert.DoesNotContain("0063002", text);
        }

        [Fact]
        public void DList_ListsTheNonSelfDrawingVouchers()
        {
            string text = Report("DListnew", "15");
            Assert.Contains("0063003", text);
            Assert.Contains("25000", text);
            Assert.Contains("PAO - Chennai", text);
        }

        [Fact]
        public void DList_TotalsTheHeadOnceWhenItsVouchersAreChargedToAnotherHead()
        {
            // December 2024 period; the whitespace after 8000 keeps a longer figure such as 80000
            // from matching.
            Assert.Matches(@"MH Total +8000\s", Report("DListnew", "15", "01/12/2024", "31/12/2024"));
        }

        [Fact]
        public void DList_HeadsThePageBeforeTheVouchersKeyedWithoutAPayBreakup()
        {
            // [\s\S]* spans lines, so the heading with Sub. Account No.:15 must come before both
            // February 2025 vouchers, and they must appear in that order.
            Assert.Matches(@"Sub\. Account No\.:15[\s\S]*202501010063290[\s\S]*202501010063291", Report("DListnew", "15", "01/02/2025", "28/02/2025"));
        }

        [Fact]
        public void BListG_ListsTheSelfDrawingOfficersVouchers()
        {
            string text = Report("BListG", "15");
            Assert.Contains("202401010063006", text);
            Assert.Contains("9000", text);
            Assert.DoesNotContain("202401010063003", text);
        }

        [Fact]
        public void BListNG_ListsTheVouchersOtherThanPay()
        {
            string text = Report("BListNG", "12");
            Assert.Contains("0063004", text);
            Assert.Contains("7000", text);
            Assert.DoesNotContain("0063001", text);
        }

        [Fact]
        public void CRReport_TotalsTheCashRecoveriesOfTheSubAccount()
        {
            string text = Report("CRReport", "12");
            Assert.Contains("ABSTRACT", text);
            Assert.Contains("Grand Total                            800.00", text);
            Assert.Contains("S U B H E A D - A B S T R A C T", text);
        }

        [Fact]
        public void ReceiptAbstracts_TotalTheChallansReceiptHeads()
        {
            string text = Report("ReceiptAbstract", "12");
            Assert.Contains("1500", text);
            Assert.Contains("600", text);
            text = Report("Receipt2Abstract", "12");
            Assert.Contains("0070", text);
            Assert.Contains("1500", text);
        }

        [Fact]
        public void Rcredit_ListsTheChallansCreditedToEachHead()
        {
            string text = Report("Rcredit", "12");
            Assert.Contains("Stamp Vendor Ravi", text);
            Assert.Contains("1500", text);
        }

        [Fact]
        public void ReceiptDeduction_ScheduleListsTheChallanDeductions()
        {
            string text = Report("ReceiptDeduction", "12");
            Assert.Contains("Credit List For  Stamps - Sale of Stamps", text);
            Assert.Contains("50", text);
        }

        [Fact]
        public void StampAccount_ListsTheStampDiscounts()
        {
            string text = Report("StampAccount", "12");
            Assert.Contains("0063001", text);
            Assert.Contains("50", text);
        }

        [Fact]
        public void ReportPage_AsksToSaveBeforeOpeningThenSavesAndOpensTheFile()
        {
            Site site = Period("15");
            site.Get("DLeafplan.aspx");
            // Opening DLeafplan before any save must show Please Save the Report; BListG is then
            // saved and opened, and the open lands on the saved file bltg15.txt, which holds the
            // BListG voucher 202401010063006.
            site.PostBack(null, "Imagebutton1", true);
            Assert.Equal("Please Save the Report", site.TextOf("lblMessage"));
            site.Get("BListG.aspx");
            site.PostBack(null, "imgSave", true);
            Assert.Contains("Report is saved into", site.TextOf("lblMessage"));
            site.PostBack(null, "Imagebutton1", true);
            Site.AssertAt(site, "/AGReports/bltg15.txt");
            Assert.Contains("202401010063006", site.Html);
        }

        [Fact]
        public void LoanList_ListsTheLoanDeductionsWithAnAbstract()
        {
            string text = Report("Loanl", "12");
            Assert.Contains("GPF", text);
            Assert.Contains("3000", text);
            Assert.Contains("400", text);
        }

        [Fact]
        public void MhAbst_SummarisesEachListByMajorHead()
        {
            string text = Report("MhAbst", "12");
            Assert.Contains("MAJOR HEAD ABSTRACT", text);
            Assert.Contains("48000", text);
            Assert.Contains("4000", text);
        }

        [Fact]
        public void MhAbst_CountsTheWorksVoucherOnceWithItsIncomeTax()
        {
            string text = Report("MhAbst", "15", "01/12/2024", "31/12/2024");
            // The second line after the BLIST-Works label must read - - 300 19700, putting the
            // works voucher in once with its 300 income tax; the grand total must be exactly
            // 28000.
            Assert.Matches(@"BLIST-Works[^\n]*\n[^\n]*\n +- +- +300 +19700 ", text);
            Assert.Matches(@"Grand Total +28000 ", text);
        }

        [Fact]
        public void MhAbst_TakesTheMiscDeductionOfANonGazettedBListVoucher()
        {
            string text = Report("MhAbst", "12", "01/02/2025", "28/02/2025");
            // The second line after BLISTNG 2202 6000 must read 400 - 400 5600: the 400 misc
            // deduction comes off 6000, leaving 5600.
            Assert.Matches(@"BLISTNG +2202 +6000[^\n]*\n[^\n]*\n +400 +- +400 +5600 ", text);
        }

        [Fact]
        public void ConsAbst_ConsolidatesTheSubAccountsLists()
        {
            string text = Report("ConsAbst", "12");
            Assert.Contains("Consolidated Abstract", text);
            Assert.Contains("22600", text);
        }

        [Fact]
        public void BListPen_ListsThePensionVouchersWithTheirPPO()
        {
            string text = Report("BListPen", "15");
            Assert.Contains("PPO63007", text);
            Assert.Contains("15000", text);
        }

        [Fact]
        public void PwdBlistNG_ListsTheWorksVouchers()
        {
            string text = Report("PwdBlistNG", "15");
            Assert.Contains("0063008", text);
            Assert.Contains("WK63020", text);
            Assert.Contains("48500.00", text);
        }

        [Fact]
        public void BListNG_SendsSubAccount27EToItsPensionList()
        {
            // Lowercase 27e is entered, yet BListNG must still redirect to BList27E and show
            // pension voucher PPO63009.
            Site site = Period("27e");
            site.Get("BListNG.aspx");
            Site.AssertAt(site, "/SAReports/BList27E.aspx");
            Assert.Contains("PPO63009", site.TextOf("txtReportText"));
        }

        [Fact]
        public void BList27E_AbstractTotalCountsTheVouchersNotTheHeads()
        {
            // The 2 after 10000 is the count column, which must equal the number of November 2024
            // vouchers, not the number of heads.
            Assert.Matches(@"\nTotal +10000 +2\s", Report("BList27E", "27E", "01/11/2024", "30/11/2024"));
        }

        [Fact]
        public void BListNG27D1_ListsThe27DChequesByDivision()
        {
            string text = Report("BListNG27D1", "27D");
            Assert.Contains("Executive Engineer, PWD Division", text);
            Assert.Contains("630010", text);
            Assert.Contains("42000", text);
            // The major-head total line for 505400337AA must show 42000.00 followed by a dash
            // column.
            Assert.Matches(@"MH\. Total :505400337AA +42000\.00\s+-", text);
        }

        [Fact]
        public void BList27b_ListsOtherStatesPensionsWithAnAbstract()
        {
            Site site = Period("27B");
            site.Get("BListNG.aspx");
            Site.AssertAt(site, "/SAReports/BList27b.aspx");
            string text = site.TextOf("txtReportText");
            Assert.Contains("PPO63011", text);
            Assert.Contains("8000", text);
        }

        [Fact]
        public void BList27b_PrintsUnderEachVoucherOnlyItsOwnDeductions()
        {
            // SPF 200 must sit two lines under PPO63272 in the October 2024 list.
            Site site = Period("27B", "01/10/2024", "31/10/2024");
            site.Get("BListNG.aspx");
            Site.AssertAt(site, "/SAReports/BList27b.aspx");
            Assert.Matches(@"PPO63272[^\n]*\n[^\n]*\n +SPF +200\s", site.TextOf("txtReportText"));
        }

        [Fact]
        public void LOP23_ListsThePensionVouchersByCategoryWithCommutation()
        {
            string text = Report("LOP23Report", "23");
            Assert.Contains("Service Pension", text);
            Assert.Contains("COMMUTATION", text);
            Assert.Contains("16900", text);
            Assert.Contains("163000", text);
        }

        [Fact]
        public void LOP23_PrintsTheCommutationOfTheLastGroup()
        {
            string text = Report("LOP23Report", "23", "01/08/2024", "31/08/2024");
            Assert.Contains("0063041", text);
            // For August 2024 the list must include voucher 0063041 and close with a Gr.Total of
            // exactly 57000; the trailing whitespace rules out longer numbers.
            Assert.Matches("Gr\\.Total\\s+57000\\s", text);
        }

        [Fact]
        public void ReceiptDeduction_AnEmptyPeriodGivesAnEmptySchedule()
        {
            // Sub-account 27 in May 2024 must still yield a schedule that ends with a Grand Total
            // line.
            string text = Report("ReceiptDeduction", "27");
            Assert.Contains("Grand Total", text);
        }

        [Fact]
        public void Consolid23_TakesTheFestivalAdvanceOffTheGross()
        {
            string text = Report("Consolid23Reports", "23");
            Assert.Contains("Description", text);
            // The whitespace after 153800 keeps the total exact.
            Assert.Matches("Total\\s+153800\\s", text);
        }

        [Fact]
        public void BList27C_ListsTheChequesAdjustmentsAndSubAccountAbstract()
        {
            // 27C, like 27E and 27B, goes through BListNG and is redirected to its own list page.
            Site site = Period("27C");
            site.Get("BListNG.aspx");
            Site.AssertAt(site, "/SAReports/BList27C.aspx");
            string text = site.TextOf("txtReportText");
            Assert.Contains("CV63016", text);
            Assert.Contains("1200", text);
            Assert.Contains("7200", text);
        }
    }
}
