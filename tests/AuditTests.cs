/*
 * xUnit tests that drive the audit web pages through the Site helper, as a user would in a
 * browser. Each test logs in as an auditor, enters a token, reaches the bill's form and posts its
 * fields, then checks the rendered page text. Token logs in and opens a token, Change raises an
 * AutoPostBack event, and Open chains the two: a Token call, then a sub-category Change. One Site
 * instance carries the session through a test, so the order of its calls matters. A save is
 * usually followed by Continue to see the bill reload with an Update button. Expected names,
 * amounts and messages depend on the seeded tokens.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The auditor picks a token keyed at the counter and input desk (db/seed/50-audit.sql), is routed to its
    // sub-category's audit form, saves it, passes the check list and sees the bill again in update mode.
    public class AuditTests
    {
        /// <summary>
        /// Logs in with Site.As, then posts the token box and clicks ibtnTokenGo. The returned Site
        /// holds that user's session, so every later post in the test acts on this token's bill.
        /// Tests at other levels (u3, u4) call this directly, and Open uses it for u2.
        /// </summary>
        static Site Token(string user, string token)
        {
            Site site = Site.As(user);
            // the header's Bill Process: a fresh token page (the session may still hold the token of the user's last bill)
            site.PostEvent("lbtnBillProcess", "");
            // Only the token box is sent as a field. The flag true differs from the false used by
            // Change and the bare button posts, so keep it when copying this call.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            return site;
        }

        // An AutoPostBack control's change (a drop-down or text box raises it through setTimeout, which PostEvent does not read).
        static void Change(Site site, string id, params string[] fields)
        {
            // Fields pairs the alternating name/value arguments into a form. Callers repeat the
            // control's own id among them when its value must be posted too: Change(site,
            // "txtGPFNo", "txtGPFNo", "50001", ...) targets txtGPFNo and sends 50001 in it.
            Dictionary<string, string> form = Fields(fields);
            // ASP.NET WebForms routes a raised event by the control's rendered name, not its id,
            // so the name is looked up from the page.
            form["__EVENTTARGET"] = site.NameOf(id);
            // No button is named, so the server sees only the event target's change.
            site.PostBack(form, null, false);
        }

        // The token's form: Bill Sub Category-1 chosen in the bill header on the auditor's home.
        static Site Open(string token, string subCategory)
        {
            // Always logs in as u2, so every test built on Open works at that user's audit level.
            Site site = Token("u2", token);
            // Choosing the sub-category is what redirects to the form. For example, 150100 lands
            // on /audit/Adjustment.aspx, as the first test checks.
            Change(site, "cboBillSubCategory1", "cboBillSubCategory1", subCategory);
            return site;
        }

        [Fact]
        public void PickToken_ShowsTheBillAndRoutesToTheSubCategoryForm()
        {
            // Before a sub-category is chosen, the token stays on the auditor's home and shows the
            // bill header.
            Site site = Token("u2", "50001");
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "Book Adjustment Bills");
            // The same change Open makes, checked here step by step: first the redirect path, then
            // that the page rendered.
            Change(site, "cboBillSubCategory1", "cboBillSubCategory1", "150100");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.AssertPageRendered(site);
        }

        [Fact]
        public void PickToken_RefusesAnUnknownTokenAndATokenOfAnotherLevel()
        {
            // Two distinct refusals. 50999 is unknown to u2, while 50017 exists but belongs to
            // another level, so each gets its own message.
            Site site = Token("u2", "50999");
            Site.AssertShows(site, "Incorrect Token Number");
            // A fresh login as u3 replaces the session, so the second check does not depend on the
            // first.
            site = Token("u3", "50017");
            Site.AssertShows(site, "Token Number is not valid in this level");
        }

        [Fact]
        public void Adjustment_IsSavedAndShownAgainForUpdate()
        {
            Site site = Open("50002", "150100");
            // The previous token is posted in its 15-digit form with its date, and the amount is
            // 0.
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtPrev_TokenNo", "202601010050001",
                "txtPrev_Tokendt", "01/12/2026", "txtAmount", "0");
            Site.AssertShows(site, "Saved successfully.");
            // After the saved message, Continue reloads the form. Update mode shows as the button
            // value "Update" with the saved DP code filled in.
            Site.Continue(site);
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.AssertShows(site, "value=\"205400095AA0101\"", "value=\"Update\"");
            // A second save in update mode with an unknown DP code is refused, so the DP code
            // check also applies to updates.
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "999999999AA0209", "txtAmount", "0");
            Site.AssertShows(site, "DPCode Not valid");
        }

        [Fact]
        public void ComputerAdvance_IsSavedWithTheSubscriberOfTheGpfNumber()
        {
            Site site = Open("50003", "070100");
            // The lookup needs both the GPF number and its suffix in one post. It fills the
            // subscriber name that the next line checks.
            Change(site, "txtGPFNo", "txtGPFNo", "50001", "cboGpfSuffix", "AGS");
            Site.AssertShows(site, "value=\"R. Kumar\"");
            // The GPF fields are posted again alongside the sanction, basic pay (25000) and 40
            // instalments.
            Site.Post(site, "btnSave", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtName", "R. Kumar", "drpDesignation", "Assistant",
                "txtSanctionOrder", "SO/50003", "txtSanctionDate", "01/12/2026", "txtBasic", "25000", "txtnoinstall", "40");
            Site.AssertShows(site, "Bill Saved");
            Site.Continue(site);
            // The reloaded form shows the sanction order and basic pay that were saved.
            Site.AssertShows(site, "value=\"SO/50003\"", "value=\"25000\"", "value=\"Update\"");
        }

        [Fact]
        public void Commutation_IsSavedAndShownAgain()
        {
            Site site = Open("50004", "120100");
            // Original pension is 12000, the commuted portion 4000, and there are no deductions.
            Site.Post(site, "btnSave", "txtPpoNo", "PPO50004", "txtName", "K. Ravi", "txtOriginalPension", "12000", "txtCommutedPortion", "4000",
                "txtDeductions", "0");
            // This form confirms a save with the look-up hint rather than a saved message, so that
            // hint is what is checked.
            Site.AssertShows(site, "Click on Look up to see any previous payments");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"PPO50004\"", "value=\"4000\"", "value=\"Update\"");
        }

        [Fact]
        public void Dcrg_TakesTheAuthorisationOfTheTapalAndTalliesWithTheBill()
        {
            Site site = Open("50005", "120200");
            // The tapal date is sent with the tapal number. The lookup then fills the PPO and the
            // amount 305000 from the tapal's authorisation.
            Change(site, "txtTapalNo", "txtTapalDate", "20/11/2026", "txtTapalNo", "T50005");
            Site.AssertShows(site, "value=\"PPO50005\"", "value=\"305000\"");
            // This form's save button id is lower-case btnsave. With deductions at 0, the amounts
            // do not tally with the bill.
            Site.Post(site, "btnsave", "txtTapalDate", "20/11/2026", "txtTapalNo", "T50005", "txtDeductions", "0");
            Site.AssertShows(site, "Consolidate Amount should match with Bill Amount");
            // Deductions of 5000 make the amounts tally, but an empty sanction date still blocks
            // the save. The page stays on Dcrg.aspx with text in errmsg and no saved message.
            Site.Post(site, "btnsave", "txtTapalDate", "20/11/2026", "txtTapalNo", "T50005", "txtDeductions", "5000", "txtSanctionDate", "");
            Site.AssertAt(site, "/audit/Dcrg.aspx");
            Assert.False(string.IsNullOrEmpty(site.TextOf("errmsg")));
            Assert.DoesNotContain("Data Saved", site.Html);
            // Only with both the 5000 deductions and a sanction date does the save go through.
            Site.Post(site, "btnsave", "txtTapalDate", "20/11/2026", "txtTapalNo", "T50005", "txtDeductions", "5000", "txtSanctionDate", "15/11/2026");
            Site.AssertShows(site, "Data Saved");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"T50005\"", "value=\"5000\"", "value=\"Update\"");
        }

        [Fact]
        public void DepositRefund_ShowsTheDepositAndItsEarlierRefunds()
        {
            Site site = Open("50006", "160100");
            // The short deposit number brings up the depositor's name and the deposit amount of
            // 10000.
            Change(site, "txtDepositNo", "txtDepositNo", "50006");
            Site.AssertShows(site, "value=\"V. Murugan\"", "value=\"10000\"");
            // The deposit number is posted here in its full 15-digit form. The refund amount of
            // 2500 is part of that 10000 deposit.
            Site.Post(site, "btnSave", "txtDepositNo", "202601010050006", "cboCreditVer", "Yes", "txtRefundOrderNo", "RO/50006",
                "txtPaymentDate", "05/12/2026", "txtRefAuth", "COL", "txtDateofRefund", "05/12/2026", "txtToWhom", "V. Murugan",
                "txtDrawingOfficer", "10001", "textDpCode", "843500101AA0001", "txtRefundAmt", "2500");
            Site.AssertShows(site, "Data Saved");
            Site.Continue(site);
            // RO/50090 is matched as plain text, not as an input value, since it is an earlier
            // refund listed beside this one.
            Site.AssertShows(site, "value=\"RO/50006\"", "RO/50090", "value=\"Update\"");
        }

        [Fact]
        public void TourAdvanceSettlement_TalliesTheSettledAdvancesWithTheBillAndKeepsTheAnnexure()
        {
            Site site = Open("50007", "140100");
            // The advance token, the GPF number and suffix, and the gross amount are each raised
            // in turn, and each later change repeats the values posted before it.
            Change(site, "txtdTokenNo", "txtdTokenNo", "202601010050070");
            Change(site, "cboGpfSuffix", "txtdTokenNo", "202601010050070", "txtGpfNo", "50001", "cboGpfSuffix", "AGS");
            // The advance of 5000 is filled only once the GPF number and suffix have been sent.
            Site.AssertShows(site, "value=\"5000\"");
            Change(site, "txtGrossAmount", "txtdTokenNo", "202601010050070", "txtGpfNo", "50001", "cboGpfSuffix", "AGS", "txtGrossAmount", "6500",
                "txtAdvamount", "5000");
            // The net is worked out as gross minus advance: 6500 − 5000 = 1500.
            Site.AssertShows(site, "value=\"1500\"");
            // cmdAdd adds the settled advance to the bill's grid with net 1500 and no challan. The
            // bill itself is saved separately below.
            Site.Post(site, "cmdAdd", "txtdTokenNo", "202601010050070", "txtGpfNo", "50001", "cboGpfSuffix", "AGS", "txtGrossAmount", "6500",
                "txtAdvamount", "5000", "txtAmount", "1500", "txtdtcompletion", "10/10/2026", "txtdtsubmission", "20/10/2026", "drpchallan", "No",
                "txtchAmount", "0");
            Site.Post(site, "btnSave", "txtSanctionOrder", "TA/50007", "txtSanctionDate", "01/11/2026", "txtchAmount", "0");
            Site.AssertShows(site, "Bill Saved Successfully");
            Site.Continue(site);
            // The reloaded bill lists the settled advance token, and its button reads "Update
            // All".
            Site.AssertShows(site, "value=\"TA/50007\"", "202601010050070", "value=\"Update All\"");
            // The annexure is addressed by the bill token, GPF number and suffix joined with
            // dashes.
            site.Get("/audit/DetailTAAnnexure.aspx?KeyField=202601010050007-50001-AGS");
            // The grand total tallies its parts: rail 1200 + allowance 2 days × 500 = 1000 +
            // incidental 100 + road and terminal 0 = 2300.
            Site.Post(site, "btnAdd", "txtBasic", "56100", "drpPayScale", "Level 10", "txtDStation", "Chennai", "txtDDate", "10/01/2026", "txtHour", "08",
                "txtAStation", "Madurai", "txtADate", "10/02/2026", "txtAHour", "16", "txtPurpose", "Inspection", "txtKindofJourney", "Rail",
                "txtNoofKms", "460", "txtRailClass", "II AC", "txtRailnooffares", "1", "txtRailAmount", "1200", "txtRoadFare", "0",
                "txtRoadordrate", "0", "txtRoadothrate", "0", "txtAllownoofdays", "2", "txtAllownrate", "500", "txtAllownamount", "1000",
                "txtincidentalcharge", "100", "txtterminalcharge", "0", "txtgrandtotal", "2300", "txtRemarks", "-");
            // The added journey row shows its arrival station and total.
            Site.AssertShows(site, "Madurai", "2300");
        }

        // Token 50071 is a tour advance of two persons (4500 for GPF 50001, 2500 for GPF 50002): each settles against his own share.
        [Fact]
        public void TourAdvanceSettlement_TakesTheAdvanceOfThePersonSettled()
        {
            // 50072 is the settling bill, and both persons settle against advance token 50071.
            Site site = Open("50072", "140100");
            // Each entry holds the GPF number, gross, expected advance and expected net: 3000 −
            // 2500 = 500 and 6000 − 4500 = 1500. GPF 50002 is added first, so it becomes grid row
            // 0.
            foreach (string[] p in new[] { new[] { "50002", "3000", "2500", "500" }, new[] { "50001", "6000", "4500", "1500" } })
            {
                // The advance token is raised again on each pass, and the GPF change comes before
                // the gross amount so the advance is known before the net is worked out.
                Change(site, "txtdTokenNo", "txtdTokenNo", "202601010050071");
                Change(site, "cboGpfSuffix", "txtdTokenNo", "202601010050071", "txtGpfNo", p[0], "cboGpfSuffix", "AGS");
                Change(site, "txtGrossAmount", "txtdTokenNo", "202601010050071", "txtGpfNo", p[0], "cboGpfSuffix", "AGS", "txtGrossAmount", p[1]);
                // The advance shown is that person's own share, not the token's whole amount.
                Site.AssertShows(site, "value=\"" + p[2] + "\"", "value=\"" + p[3] + "\"");
                Site.Post(site, "cmdAdd", "txtdTokenNo", "202601010050071", "txtGpfNo", p[0], "cboGpfSuffix", "AGS", "txtGrossAmount", p[1],
                    "txtAmount", p[3], "txtdtcompletion", "10/11/2026", "txtdtsubmission", "20/11/2026", "drpchallan", "No", "txtchAmount", "0");
            }
            // The grid's row indices follow the order of adding, so row 0 is GPF 50002 and row 1
            // is GPF 50001.
            Site.AssertShows(site, "AdvAmount_0\">2500<", "NetAmount_0\">500<", "AdvAmount_1\">4500<", "NetAmount_1\">1500<");
        }

        // The advance token typed as its number in this office and year; a number never issued leaves the advance at 0, open to type.
        [Fact]
        public void TourAdvanceSettlement_TakesTheShortAdvanceTokenNumber()
        {
            Site site = Open("50072", "140100");
            // The short number 50071 comes back expanded to the full token in the box.
            Change(site, "txtdTokenNo", "txtdTokenNo", "50071");
            Site.AssertShows(site, "value=\"202601010050071\"");
            Change(site, "cboGpfSuffix", "txtdTokenNo", "202601010050071", "txtGpfNo", "50002", "cboGpfSuffix", "AGS");
            // GPF 50002 gets its own share of 2500, the same figure as in the test above.
            Site.AssertShows(site, "value=\"2500\"");
            Change(site, "txtdTokenNo", "txtdTokenNo", "50999");
            Change(site, "cboGpfSuffix", "txtdTokenNo", "202601010050999", "txtGpfNo", "50003", "cboGpfSuffix", "AIS");
            // The regex requires the txtAdvamount input to render value="0" before its name
            // attribute.
            Assert.Matches("value=\"0\"[^>]*name=\"txtAdvamount\" id", site.Html);
            // With no advance found, the page must still render rather than fail.
            Site.AssertPageRendered(site);
        }

        [Fact]
        public void EarnedLeave_IsSavedForTheSubscriber()
        {
            Site site = Open("50008", "120300");
            Change(site, "txtGPFNo", "txtGPFNo", "50003", "cboGpfSuffix", "AIS");
            // 240 EL days for 60000, with no ELPA days or amount.
            Site.Post(site, "btnSave", "txtGPFNo", "50003", "cboGpfSuffix", "AIS", "txtName", "P. Raman", "txtSanctionOrderNo", "SO/50008",
                "txtSanctionDate", "01/12/2026", "txtElDays", "240", "txtElAmount", "60000", "txtELPADays", "0", "txtELPAAmount", "0");
            Site.AssertShows(site, "Data Saved");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"P. Raman\"", "value=\"240\"", "value=\"Update\"");
        }

        [Fact]
        public void EducationAdvance_TakesTheCoursesAdmissibleAmount()
        {
            Site site = Open("50009", "070300");
            // The admissible amount shows as 20000 as soon as the form opens, before any GPF
            // number is entered.
            Assert.Equal("20000", site.TextOf("lblAmountText"));
            Change(site, "txtGPFNo", "txtGPFNo", "50002", "cboGpfSuffix", "AGS");
            // Course type E1 and 10 instalments are posted with the sanction.
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "SO/50009", "txtSanctionDate", "02/12/2026",
                "cboCourseType", "E1", "txtnoinstall", "10");
            Site.AssertShows(site, "Data Saved");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"SO/50009\"", "value=\"Update\"");
        }

        [Fact]
        public void Fbf_ChecksTheClaimAmountAndTheDates()
        {
            Site site = Open("50010", "120400");
            Change(site, "txtGPFNo", "txtGPFNo", "50002", "cboGpfSuffix", "AGS");
            // The fields shared by all three claims; Join appends the claim type and death date
            // that vary.
            string[] claim = { "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "SO/50010", "txtSanctionDate", "01/12/2026" };
            // Claim type 2 is refused with the claim amount it requires.
            Site.Post(site, "btnSave", Join(claim, "cboTypeofClaim", "2", "txtDeath", "10/11/2026"));
            Site.AssertShows(site, "Claim Amount Should Be Equal to 145000");
            // The death date of 10/12/2026 falls after the 01/12/2026 sanction date, so the claim
            // is refused.
            Site.Post(site, "btnSave", Join(claim, "cboTypeofClaim", "1", "txtDeath", "10/12/2026"));
            Site.AssertShows(site, "Death date should be before Sanction date");
            // Type 1 with a death date before the sanction saves on the same session, so the two
            // earlier refusals leave nothing behind that blocks it.
            Site.Post(site, "btnSave", Join(claim, "cboTypeofClaim", "1", "txtDeath", "10/11/2026"));
            Site.AssertShows(site, "Bill saved successfully.");
        }

        // The control of the grid row that shows the text (other modules' rows may stand before it).
        static string InRow(Site site, string text, string pattern)
        {
            // The page is HTML-decoded first, so text and pattern match decoded characters such as
            // quotes. Singleline lets .*? span line breaks, and being lazy it stops each match at
            // the first </tr>. The first row containing the text gives capture group 1, which is
            // empty when the row lacks the pattern.
            foreach (Match tr in Regex.Matches(WebUtility.HtmlDecode(site.Html), "<tr.*?</tr>", RegexOptions.Singleline))
                if (tr.Value.Contains(text))
                    return Regex.Match(tr.Value, pattern).Groups[1].Value;
            // Null means no row contains the text.
            return null;
        }

        [Fact]
        public void FestivalAdvance_AllowsTheAdvanceOfTheNumberOfPersons()
        {
            Site site = Open("50011", "070400");
            string[] bill = { "txtSanctionOrder", "SO/50011", "txtSanctionDate", "03/12/2026", "cboFestival", "1", "txtAuthority", "Collector",
                "txtDepartment", "Revenue" };
            // On this form the save control is lblSave. Saying one person is refused against the
            // bill amount, while two persons are accepted below.
            Site.Post(site, "lblSave", Join(bill, "txtNumberofPersons", "1"));
            Site.AssertShows(site, "Bill Amount is Incorrect for the Number of Persons entered");
            Site.Post(site, "lblSave", Join(bill, "txtNumberofPersons", "2"));
            Site.AssertShows(site, "Data Saved");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"Collector\"", "value=\"Update\"");
        }

        [Fact]
        public void GrantsInAid_TalliesGrossAndDeductionsWithTheBill()
        {
            Site site = Open("50013", "130100");
            string[] bill = { "txtSanctionOrder", "GO/50013", "txtSanctionDate", "01/12/2026", "txtGross", "100000" };
            // A gross of 100000 with deductions of 0 is refused; the same gross with 5000
            // deductions is accepted below.
            Site.Post(site, "btnSave", Join(bill, "txtDeductions", "0"));
            Site.AssertShows(site, "Incorrect Gross and Deduction Values");
            Site.Post(site, "btnSave", Join(bill, "txtDeductions", "5000"));
            Site.AssertShows(site, "Data saved");
            Site.Continue(site);
            Site.AssertShows(site, "value=\"GO/50013\"", "value=\"Update\"");
            // A second token with a fresh u2 login, on the 130200 form, where the balance posted
            // is 100000 − 40000 drawn = 60000.
            site = Open("50014", "130200");
            Site.Post(site, "btnsave", "txtSO", "GO/50014", "txtDate", "01/12/2026", "txtAmt", "100000", "txtDrawAmt", "40000", "txtbalance", "60000");
            Site.AssertShows(site, "Data saved");
        }

        [Fact]
        public void GpfAdvance_ChecksTheConsolidatedAmountAndIsSaved()
        {
            Site site = Open("50012", "050100");
            // The lookup fills the subscriber's name and a retirement date of 31/12/2026.
            Change(site, "txtGPFNo", "txtGPFNo", "50002", "cboGpfSuffix", "AGS");
            Site.AssertShows(site, "value=\"S. Lakshmi\"", "value=\"31/12/2026\"");
            // the amounts typed post back one by one (balance, admissible and consolidated amounts are worked out)
            Change(site, "txtAGamt", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "cboPFloanNature", "t", "txtAGamt", "100000", "txtSubs", "20000",
                "txtnoinstall", "10");
            // The full bill, including the 60000 admissible amount. Only the consolidated amount
            // varies between the two saves.
            string[] bill = { "cboBillSubCategory1", "050100", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtName", "S. Lakshmi", "txtDOB", "02/12/1966",
                "txtDOR", "31/12/2026", "txtCommencmentDt", "01/06/1990", "cboPFloanNature", "t", "txtPay", "56100", "cboPFcategory", "t",
                "cboPFloanPurpose", "1", "txtSanctionOrder", "SO/50012", "txtSanctionDate", "01/12/2026", "txtRefund", "0", "txtIDA", "0", "txtWdl", "0",
                "txtAdmissibleAmt", "60000" };
            // A consolidated amount of 20000 does not match bill plus pending loan; 30000 does,
            // below.
            Site.Post(site, "btnSave", Join(bill, "txtconamt", "20000"));
            Site.AssertShows(site, "Consolidate Amount Should match with (Bill Amount + Loan Pending Amount)");
            Site.Post(site, "btnSave", Join(bill, "txtconamt", "30000"));
            Site.AssertShows(site, "Data Saved successfully");
            Site.Continue(site);
            // sanctioned a month before retirement: objected to
            Site.AssertShows(site, "Advance sanctioned within four months of retirement");
            // Confirming the objection lets the bill reload in update mode.
            site.PostBack(null, "btnConfirm", false);
            // The reloaded form shows the saved sanction order, the amount 120000 and the Update
            // button.
            Site.AssertShows(site, "value=\"SO/50012\"", "value=\"120000\"", "value=\"Update\"");
        }

        [Fact]
        public void AuditedBill_IsPassedOnToTheNextAuditor()
        {
            // This token opens the Adjustment form straight away, with no sub-category change,
            // unlike Open.
            Site site = Token("u2", "50022");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtAmount", "0");
            Site.Continue(site);
            // Bill Passing after the save transfers the bill. The message names the full token.
            site.PostEvent("lbtnBillPassing", "");
            Site.AssertShows(site, "Token No:202601010050022 - Bill Transfered Successfully...");
            // At the next level u3 opens the same token and sees u2's saved DP code in update
            // mode.
            site = Token("u3", "50022");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.AssertShows(site, "value=\"205400095AA0101\"", "value=\"Update\"");
        }

        [Fact]
        public void FinalAuditor_PassesAFullyAdjustedBillAsANilBill()
        {
            Site site = Token("u4", "50023");
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtAmount", "0");
            Site.Continue(site);
            // For the final auditor, passing reopens the form with a Pass button instead of
            // transferring.
            site.PostEvent("lbtnBillPassing", "");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.AssertShows(site, "value=\"Pass\"");
            // Pass posts only the DP code and returns to the auditor's home.
            Site.Post(site, "btnSave", "txtCreditDPCode", "205400095AA0101");
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            // The passed bill has left this level, so reopening the token is refused.
            site = Token("u4", "50023");
            Site.AssertShows(site, "Token Number is not valid in this level");
        }

        [Fact]
        public void FinalAuditor_ReturnsTheBillWithTheObjectionMemo()
        {
            Site site = Token("u4", "50020");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtAmount", "0");
            // The bill already has an entry at this level, so the save reports an update.
            Site.AssertShows(site, "Updated successfully.");
            // Continue leads to the check list of objected items, and Confirm then renders the
            // objection memo.
            site.PostBack(null, "btnContinue", false);
            Site.AssertShows(site, "Following items are selected for Bill Objection");
            site.PostBack(null, "btnConfirm", false);
            Site.AssertShows(site, "FORM NUMBER 69", "Earlier token and adjustment amount verified - not in order");
        }

        [Fact]
        public void CounterEntry_IsCorrectedByTheAuditor()
        {
            Site site = Site.As("u3");
            site.PostEvent("lnkEditTokenNo", "");
            Site.AssertAt(site, "/audit/AuditCounter.aspx");
            // The counter entry shows the bill amount of 7000 that is stored.
            Change(site, "txtTokenNo", "txtTokenNo", "50015");
            Site.AssertShows(site, "value=\"7000\"");
            // Changing the amount to 7500 saves with a warning that the bill must be processed
            // again from Auditor-1.
            Site.Post(site, "btnSave", "txtDOCode", "10001", "txtDPCode", "205400095AA0209", "txtBillAmount", "7500");
            Site.AssertShows(site, "If you changed DOCODE/DPCODE/BILLAMOUNT Process Bill from Auditor-1");
            // Reading the token again shows that the 7500 was stored.
            Change(site, "txtTokenNo", "txtTokenNo", "50015");
            Site.AssertShows(site, "value=\"7500\"");
        }

        [Fact]
        public void BillStatus_IsResetToAnEarlierStageAndShownInTheEnquiry()
        {
            Site site = Site.As("u3");
            site.PostEvent("lnkResetBillStatus", "");
            Site.AssertAt(site, "/audit/AuditResetBillStatus.aspx");
            Change(site, "txtTokenNo", "txtTokenNo", "50016");
            // Before the reset, the bill shows 8000 and is with Auditor-2.
            Site.AssertShows(site, "value=\"8000\"", "With Auditor-2");
            // After status 1 is set, the enquiry below reports "Bill Received".
            Site.Post(site, "btnSave", "drpSetBillStatus", "1");
            Site.AssertShows(site, "Bill Status Updated successfully.");
            site.PostEvent("lnlbillstatus", "");
            Site.AssertAt(site, "/audit/AudtBillStatus.aspx");
            // radbillStatusby selects the query: 1 goes with btnSubmitbyToken and the token box, 0
            // with btnSubmitbyDate and the date box.
            Site.Post(site, "btnSubmitbyToken", "radbillStatusby", "1", "txtQueryTokenNo", "50016");
            Site.AssertShows(site, "value=\"202601010050016\"", "value=\"Bill Received\"");
            // The date query lists another token with activity on 02/12/2026.
            Site.Post(site, "btnSubmitbyDate", "radbillStatusby", "0", "txtTransactionDate", "02/12/2026");
            Site.AssertShows(site, "202601010050019");
        }

        [Fact]
        public void MhCodeChange_IsApprovedOrRejectedByTheFinalAuditor()
        {
            Site site = Site.As("u4");
            site.PostEvent("LinkMHChange", "");
            Site.AssertAt(site, "/audit/ApproveMHCodeChange.aspx");
            Site.AssertShows(site, "202601010050018", "202601010050021");
            // The row's token link is raised by its name, taken from the __doPostBack call
            // rendered in that row.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", InRow(site, "202601010050018", "__doPostBack\\('([^']*lnkToken)") } }, null, false);
            // The token's detail shows the new code it asks for.
            Site.AssertShows(site, "220201101AA0105");
            site.PostBack(null, "btnApprove", false);
            Site.AssertShows(site, "202601010050018Approved successfully.");
            string reject = InRow(site, "202601010050021", "name=\"([^\"]*chkReject)\"");
            // The reject box is raised as the event target and also posted as "on", as a browser
            // sends a ticked checkbox.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", reject }, { reject, "on" } }, null, false);
            Site.AssertShows(site, "202601010050021 Rejected successfully.");
        }

        // Both token pages ask for the year when its placeholder is chosen; a token found after an unknown one is saved.
        [Fact]
        public void TokenPages_AskForTheTokenYearAndSaveATokenFoundAfterAnUnknownOne()
        {
            Site site = Site.As("u3");
            site.PostEvent("lnkResetBillStatus", "");
            // An empty CboTokenYear stands for the placeholder choice.
            Change(site, "txtTokenNo", "txtTokenNo", "46201", "CboTokenYear", "");
            Site.AssertShows(site, "Select the Token Year");
            // The counter edit page is checked the same way as the reset page.
            site.PostEvent("lnkEditTokenNo", "");
            Change(site, "txtTokenNo", "txtTokenNo", "46201", "CboTokenYear", "");
            Site.AssertShows(site, "Select the Token Year");
            Change(site, "txtTokenNo", "txtTokenNo", "46299", "CboTokenYear", "2026");
            Site.AssertShows(site, "Token Number not found");
            // Found on the same page after the not-found lookup, the token leaves the save button
            // enabled.
            Change(site, "txtTokenNo", "txtTokenNo", "46201");
            // A disabled attribute on the btnSave input would mean the failed lookup still blocks
            // saving.
            Assert.DoesNotMatch("<input[^>]*btnSave\"[^>]*disabled", site.Html);
            Site.Post(site, "btnSave", "txtDOCode", "10001", "txtDPCode", "205400095AA0209", "txtBillAmount", "6500");
            Site.AssertShows(site, "If you changed DOCODE/DPCODE/BILLAMOUNT Process Bill from Auditor-1");
        }

        // A tick below the first row of the pending list approves its token; Clear after another station renders.
        [Fact]
        public void MhCodeChange_ApprovesATickedRowBelowTheFirstAndClearsBackToTheOfficesStation()
        {
            Site site = Site.As("u4");
            site.PostEvent("LinkMHChange", "");
            // InRow finds the token's own checkbox name, wherever its row stands in the list.
            string approve = InRow(site, "202601010046203", "name=\"([^\"]*chkApproved)\"");
            // Ticking the box is both the raised event and its posted value.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", approve }, { approve, "on" } }, null, false);
            Site.AssertShows(site, "202601010046203 Approved successfully.");
            // Another station is chosen, and Clear must then render the office's own list again
            // with token 46202.
            Change(site, "DrpStocode", "DrpStocode", "0102");
            site.PostBack(null, "btnClear", false);
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "202601010046202");
        }

        [Fact]
        public void EcsBill_ListsItsEmployeesWithTheDecryptedNet()
        {
            Site site = Token("u2", "50019");
            // The ECS bill's page links to the employee details page.
            Site.AssertShows(site, "ECS Non Salary", "EmployeeDetailsDisplay.aspx");
            site.Get("/audit/EmployeeDetailsDisplay.aspx");
            Site.AssertPageRendered(site);
            // Each employee is listed with the net figures shown.
            Site.AssertShows(site, "A. Devi", "18500", "22300");
        }

        [Fact]
        public void ChangePassword_ChecksTheOldPasswordAndSetsTheNewOne()
        {
            Site site = Site.As("u50002");
            site.Get("/audit/ChangePassword.aspx");
            // A wrong old password is refused even when the new and confirm fields match.
            Site.Post(site, "btnSubmit", "txtoldPassword", "Wrong@123", "txtPassword", "Pass@456", "txtConfirmpassword", "Pass@456");
            Site.AssertShows(site, "Old Password is Not Correct...");
            // Site.Password is the password this user logged in with, so the change goes through.
            Site.Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Pass@456", "txtConfirmpassword", "Pass@456");
            Site.AssertShows(site, "Password is Changed Successfully...");
            site.PostEvent("lbtnLogout", "");
            // Logging in with the new password and landing on the home page proves that the change
            // was stored.
            site.Login("u50002", "Pass@456", Site.Secondary);
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
        }

        // The GPF number's lookup fills the subscriber and picks the loan nature of the GPF number.
        [Fact]
        public void GpfAdvance_TakesTheLoanNatureOfTheGpfNumber()
        {
            Site site = Open("50084", "050100");
            // The same number serves as both token and GPF number here.
            Change(site, "txtGPFNo", "txtGPFNo", "50084", "cboGpfSuffix", "AGS");
            // Loan nature option "t" must come back selected by the lookup.
            Site.AssertShows(site, "value=\"T. Mohan\"", "selected=\"selected\" value=\"t\"");
        }

        // A commutation is drawn at most twice: a PPO with two commutations already recorded is refused a third.
        [Fact]
        public void Commutation_IsRefusedForAPpoDrawnTwice()
        {
            Site site = Open("46302", "120100");
            Site.Post(site, "btnSave", "txtPpoNo", "PPO46302", "txtName", "V. Sekar", "txtOriginalPension", "12000", "txtCommutedPortion", "2000",
                "txtDeductions", "0");
            // The refusal is checked as the alert script text in the page.
            Site.AssertShows(site, "alert('Computation already drawn two times')");
            Assert.DoesNotContain("Data Saved", site.Html);
        }

        // A GPF advance reopened for update keeps the pending loan it clears, so the consolidated amount still tallies.
        [Fact]
        public void GpfAdvance_KeepsItsPendingLoanOnUpdate()
        {
            // The token opens GpfAispf.aspx directly, already in update mode.
            Site site = Token("u2", "46303");
            Site.AssertAt(site, "/audit/GpfAispf.aspx");
            // A bare save with no fields posted must still tally with the pending loan kept on the
            // bill.
            site.PostBack(null, "btnSave", false);
            Site.AssertShows(site, "alert('Bill Updated.')");
        }

        // Where the Auditor4 passes the bills (audit level 12), its Show Checklist in passing mode shows the check list and
        // does not put the bill to passing.
        [Fact]
        public void Dcrg_ShowsTheChecklistToThePassingAuditor4()
        {
            Site site = Site.As("u46313");
            // This user posts the full 15-digit token straight away, without the Bill Process
            // step.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "202646300046301" } }, "ibtnTokenGo", true);
            Site.AssertAt(site, "/audit/Dcrg.aspx");
            // The bill is saved and continued before passing is entered.
            site.PostBack(null, "btnsave", false);
            site.PostBack(null, "btnContinue", false);
            site.PostEvent("lbtnBillPassing", "");
            Site.AssertShows(site, "BILL_PASSING", "value=\"Show Checklist\"");
            // In passing mode, the same btnsave shows the check list again instead of asking for a
            // pass order.
            site.PostBack(null, "btnsave", false);
            Site.AssertShows(site, "AG authorisation of the gratuity verified", "value=\"Show Checklist\"");
            Assert.DoesNotContain("Pass Order should be entered", site.Html);
        }

        // GPF 50001/AGS has drawn its immediate relief (token 46420): a second claim of it is refused, not saved.
        [Fact]
        public void Fbf_RefusesAClaimAlreadyDrawn()
        {
            Site site = Open("46421", "120400");
            // Claim type 1 for GPF 50001/AGS, posted on a new token.
            Site.Post(site, "btnSave", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtSanctionOrder", "FBF/46421", "txtSanctionDate", "02/12/2026",
                "txtDeath", "01/11/2026", "cboTypeofClaim", "1");
            // The refusal names the earlier claim's sanction order.
            Site.AssertShows(site, "alert('FBF Claim Has Been Already Drawn')", "FBF/46420");
            // The message label must not carry the saved text.
            Assert.NotEqual("Bill saved successfully.", site.TextOf("lblMessage1"));
        }
    }
}
