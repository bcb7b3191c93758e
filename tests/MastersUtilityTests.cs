/*
 * Drives the web application's master and utility forms end to end through the Site helper and
 * checks what each form stores and shows afterwards. Open signs in as a given user, picks a form
 * from the masters dropdown on AdminDefault and checks that the form rendered. Click finds a grid
 * row by its text and fires that row's postback link. Each test then posts field values through
 * Post, either with a button name or with an __EVENTTARGET to raise a control's change event, and
 * asserts on label text, script alerts or the page HTML. A Site instance carries the page state
 * from one post to the next, and the tests depend on the seeded rows named in the class comment.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // ECS settings and credit, token corrections, checklist, utilities and reference tables
    // (administrator u6, u33006 / u33106 / u33206 and ECS users u33015 / u33115 of offices 3301-3302, master user u25 for DO 33010;
    // db/seed/33-mastersutil.sql).
    public class MastersUtilityTests
    {
        /// <summary>
        /// Returns the site already on the chosen form, so callers can post to it straight away;
        /// the test fails here if the masters navigation does not land on that form.
        /// </summary>
        static Site Open(string user, string form)
        {
            Site site = Site.As(user);
            // The masters dropdown and its Go button are on AdminDefault, so that page must be
            // loaded before posting cboMasters with the form's page name.
            site.Get("AdminDefault.aspx");
            Post(site, "btnMasterFormGo", "cboMasters", form);
            // Checking the URL and the render separately means a later failure points at the form
            // itself rather than at the navigation.
            Site.AssertAt(site, "/Masters/" + form);
            Site.AssertPageRendered(site);
            return site;
        }

        /// <summary>
        /// Scans the HTML-decoded page for each table row, using a non-greedy match with Singleline
        /// so that rows spanning several lines still match. It takes the first row that contains
        /// the text and, within it, the first __doPostBack target that ends with the link suffix.
        /// For example, "$ctl00" picks the row's first generated link and "lnkDelete" picks its
        /// delete link. Decoding is needed because the quotes inside postback hrefs are
        /// HTML-escaped. A row that has the text but no matching link is skipped, and the search
        /// goes on to the later rows.
        /// </summary>
        static void Click(Site site, string text, string link)
        {
            foreach (Match tr in Regex.Matches(WebUtility.HtmlDecode(site.Html), "<tr.*?</tr>", RegexOptions.Singleline))
                if (tr.Value.Contains(text))
                    foreach (Match t in Regex.Matches(tr.Value, "__doPostBack\\('([^']*)'"))
                        if (t.Groups[1].Value.EndsWith(link))
                        {
                            // Fires the control's postback with an empty argument, which is what a
                            // plain link click sends, and then stops, so only one row is ever
                            // acted on.
                            site.PostEvent(t.Groups[1].Value, "");
                            return;
                        }
            // A plain exception is used so that the failure message names the link, the row text
            // and the page URL.
            throw new Exception("no " + link + " in the row of " + text + " on " + site.Url);
        }

        [Fact]
        public void ManageRBI_UpdatesTheOfficesSponsorBankDetails()
        {
            // The seeded sponsor bank name for this office is checked first, so the update that
            // follows is known to change a real value.
            Site site = Open("u33006", "ManageRBI.aspx");
            Assert.Equal("PAO MASTERS B", ValueOf(site, "txtUserName"));
            Post(site, "btnUpdate", "txtUserName", "PAO MB RENAMED", "txtifsccode", "RBIS0MDU033");
            Assert.Equal("RBI Details Updated Successfully........", site.TextOf("lblSuccess"));
            // Reopening through Open goes back through AdminDefault, so the fields are read from
            // storage and not echoed from the posted form.
            site = Open("u33006", "ManageRBI.aspx");
            Assert.Equal("PAO MB RENAMED", ValueOf(site, "txtUserName"));
            Assert.Equal("RBIS0MDU033", ValueOf(site, "txtifsccode"));
        }

        [Fact]
        public void ECSDateAssign_MovesTheDateAndKeepsABatchInUse()
        {
            // The seeded salary ECS date is checked first. Saving with batch 3 moves the date and
            // the batch. Saving again with the old date and batch 2 gets the "except(ecsbatch)"
            // message, and the reopened form shows that the date went back while the batch stayed
            // at 3.
            Site site = Open("u33106", "ECSDateAssign.aspx");
            Assert.Equal("20/12/2026", ValueOf(site, "txtSalEcsDate"));
            Post(site, "btnSave", "txtSalEcsDate", "22/12/2026", "txtbatch", "3");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtSalEcsDate", "20/12/2026", "txtbatch", "2");
            Assert.Equal("Updated successfully........except(ecsbatch)", site.TextOf("lblMessage1"));
            site = Open("u33106", "ECSDateAssign.aspx");
            Assert.Equal("20/12/2026", ValueOf(site, "txtSalEcsDate"));
            Assert.Equal("3", ValueOf(site, "txtbatch"));
        }
            [Fact]
        public void EcsCredit_CreditsABatchOnceAndReportsItDDOWise()
        {
            // This ECS user does not go through the masters dropdown, so the credit page is
            // fetched by its relative path.
            Site site = Site.As("u33015");
            site.Get("../Masters/EcsCredit.aspx");
            Site.AssertPageRendered(site);
            // A null button with __EVENTTARGET CboEcs raises the dropdown's change event for ECS
            // option 3, which fills in the batch number and the net amount.
            Post(site, null, "__EVENTTARGET", "CboEcs", "CboEcs", "3");
            Assert.Equal("33011012261", ValueOf(site, "txtBatchNumber"));
            Assert.Equal("80000", ValueOf(site, "txtECSNet"));
            Post(site, "btnReport");
            // The report must list DO 33001 with its token and 50,000, and a total bill amount of
            // 30,000; together these make up the 80,000 net that the batch showed.
            Assert.Matches("33001\\s+202633010033001\\s+50000", site.Html);
            Assert.Contains("80,000", site.Html);
            Assert.Matches("Total Bill Amount\\s+30,000", site.Html);
            // The credit date is built from the clock so that it is always one day after the run
            // date; the next test shows that a past date is refused.
            string tomorrow = DateTime.Now.AddDays(1).ToString("dd/MM/yyyy");
            // The checkbox is ticked through its own autopostback first. The credit post then
            // sends it again, because a browser does not submit an unticked checkbox and the page
            // would otherwise read it as cleared.
            Post(site, null, "__EVENTTARGET", "ChkEcsNet", "ChkEcsNet", "on", "txtInputDate", tomorrow);
            Post(site, "btnCreditECS", "ChkEcsNet", "on", "txtInputDate", tomorrow);
            Assert.Equal("Input tables updated", site.TextOf("lblMessage"));
            // Two records are credited, one for each amount in the report.
            Assert.Equal("2", site.TextOf("lblNoOfRecords"));
            // Repeating exactly the same two posts shows that a batch can be credited only once.
            Post(site, null, "__EVENTTARGET", "ChkEcsNet", "ChkEcsNet", "on", "txtInputDate", tomorrow);
            Post(site, "btnCreditECS", "ChkEcsNet", "on", "txtInputDate", tomorrow);
            Assert.Contains("alert('ECS Batch Already Credited..')", site.Html);
        }

        [Fact]
        public void EcsCredit_RefusesADateBeforeToday()
        {
            Site site = Site.As("u33015");
            site.Get("../Masters/EcsCredit.aspx");
            // The batch number is set together with the checkbox postback, and the credit post
            // carries a date in the past, which the page reports through errmsg.
            Post(site, null, "__EVENTTARGET", "ChkEcsNet", "ChkEcsNet", "on", "txtBatchNumber", "33011012261");
            Post(site, "btnCreditECS", "ChkEcsNet", "on", "txtInputDate", "01/01/2020", "txtECSNet", "80000");
            Assert.Equal("Pass Date Invalid for ECS Credit", site.TextOf("errmsg"));
        }

        [Fact]
        public void EcsSettingsDate_ValidatesACreditedBatchThenMovesItsDate()
        {
            Site site = Open("u33006", "EcsSettingsDate.aspx");
            // The first validation gives a total amount one more than the stored 17000 and is
            // refused. The exact total passes, and only after that can the settlement date be
            // moved, with a reason given in txtNewSettDate0.
            Post(site, "btnValidate", "txtSalEcsDate", "12/12/2026", "txtbatch", "33010512261", "txtTotalRecord", "1", "txtTotalAmount", "17001");
            Assert.Equal("Data Not Validated..", site.TextOf("lblMessage"));
            Post(site, "btnValidate", "txtSalEcsDate", "12/12/2026", "txtbatch", "33010512261", "txtTotalRecord", "1", "txtTotalAmount", "17000");
            Assert.Equal("Data Validated..", site.TextOf("lblMessage1"));
            Post(site, "btnUpdate", "txtNewSettDate", "16/12/2026", "txtNewSettDate0", "Bank holiday");
            Assert.Equal("Settlement Date Updated..", site.TextOf("lblMessage3"));
            // A fresh form checks that an unknown batch is reported. It then validates the same
            // batch against the new settlement date, which passes only if the move was stored.
            site = Open("u33006", "EcsSettingsDate.aspx");
            Post(site, "btnValidate", "txtbatch", "33019999991");
            Assert.Equal("ECS Batch Not Exists..", site.TextOf("lblMessage"));
            Post(site, "btnValidate", "txtSalEcsDate", "16/12/2026", "txtbatch", "33010512261", "txtTotalRecord", "1", "txtTotalAmount", "17000");
            Assert.Equal("Data Validated..", site.TextOf("lblMessage1"));
        }
            [Fact]
        public void ECSBatchRemove_TakesATokenOutOfItsBatch()
        {
            // This ECS user's batch holds two tokens. Removing one through its row's lnkbatch link
            // must leave the other token listed.
            Site site = Site.As("u33115");
            site.Get("../Masters/ECSBatchRemove.aspx");
            Site.AssertPageRendered(site);
            Assert.Contains("202633020033005", site.Html);
            Click(site, "202633020033004", "lnkbatch");
            Assert.Contains("alert('Remove Sucessfully')", site.Html);
            Assert.DoesNotContain("202633020033004", site.Html);
            Assert.Contains("202633020033005", site.Html);
        }
            [Fact]
        public void BankChallanDetails_ListsABanksChallanDaysAndDeletesOne()
        {
            // The date range for bank SB331 lists two challan days. The same range for IO332 is
            // used later to show that deleting a row for one bank leaves the other bank's rows
            // alone.
            Site site = Open("u33006", "BankChallanDetails.aspx");
            Post(site, "btnView", "txtFromDate", "01/12/2026", "txtToDate", "05/12/2026", "DropDownList1", "SB331");
            Assert.Contains("2026-12-02", site.Html);
            Assert.Contains("2026-12-03", site.Html);
            // The checkbox name is read from the raw HTML, where the $ separators of the name
            // attribute appear as they are. ctl02 is the first data row of a GridView, with ctl01
            // being its header.
            string box = Regex.Match(site.Html, "name=\"(GridView1\\$ctl02\\$CheckBox1)\"").Groups[1].Value;
            // Posting the checkbox as the event target deletes its row at once, with no separate
            // delete button. The filter fields are posted again so that the list reloads with the
            // same range and bank.
            Post(site, null, "__EVENTTARGET", box, box, "on", "txtFromDate", "01/12/2026", "txtToDate", "05/12/2026", "DropDownList1", "SB331");
            Assert.Contains("alert('Records Deleted Successfully...')", site.Html);
            Assert.DoesNotContain("2026-12-02", site.Html);
            Assert.Contains("2026-12-03", site.Html);
            Post(site, "btnView", "txtFromDate", "01/12/2026", "txtToDate", "05/12/2026", "DropDownList1", "IO332");
            Assert.Contains("2026-12-02", site.Html);
            // A range with no challan days brings up the "no records" alert rather than an empty
            // grid.
            Post(site, "btnView", "txtFromDate", "06/12/2026", "txtToDate", "07/12/2026", "DropDownList1", "IO332");
            Assert.Contains("alert('No Records Available.')", site.Html);
        }
            [Fact]
        public void Counter_CorrectsAReceivedToken()
        {
            Site site = Open("u33006", "Counter.aspx");
            // The token year together with the partial token number 33011 loads the received
            // token, and the DO code and bill amount come from the seed.
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "CboTokenYear", "2026", "txtTokenNo", "33011");
            Assert.Equal("33001", ValueOf(site, "txtDOCode"));
            Assert.Equal("40000", ValueOf(site, "txtBillAmount"));
            // Saving corrects the DP code, the amount and the counter. Reloading the same partial
            // number afterwards shows that all three were stored and that the DO code did not
            // change.
            Post(site, "btnSave", "txtDOCode", "33001", "cboBillType", "100000", "txtDPCode", "205400095AA0209", "txtBillAmount", "41500", "txtCounterID", "3", "CboEcs", "0");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "CboTokenYear", "2026", "txtTokenNo", "33011");
            Assert.Equal("205400095AA0209", ValueOf(site, "txtDPCode"));
            Assert.Equal("41500", ValueOf(site, "txtBillAmount"));
            Assert.Equal("3", ValueOf(site, "txtCounterID"));
            Assert.Equal("33001", ValueOf(site, "txtDOCode"));
            // An eight-digit number is refused as more than part of a token, and 99 matches no
            // token; each case gives its own message in lblMessage.
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "CboTokenYear", "2026", "txtTokenNo", "12345678");
            Assert.Equal("Enter only Part of the Token Number", site.TextOf("lblMessage"));
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "CboTokenYear", "2026", "txtTokenNo", "99");
            Assert.Equal("Token Number not found", site.TextOf("lblMessage"));
        }
            [Fact]
        public void TokenDetails_ShowsABillsCounterRecord()
        {
            Site site = Open("u33006", "TokenDetails.aspx");
            // A partial number is expanded into the full token value shown in the field. The lines
            // that follow also check the entry user and which of the two NPA/NPB texts the bill
            // carries.
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "txtTokenNo", "33001");
            Assert.Equal("202633010033001", ValueOf(site, "txtTokenNo"));
            Assert.Equal("52000", ValueOf(site, "txtBillAmount"));
            Assert.Equal("u5", ValueOf(site, "txtInputBy"));
            Assert.Equal("Not Payable After", ValueOf(site, "txtNPA_NPB"));
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "txtTokenNo", "33012");
            Assert.Equal("33002", ValueOf(site, "txtDOCode"));
            Assert.Equal("Not Payable Before", ValueOf(site, "txtNPA_NPB"));
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "txtTokenNo", "99");
            Assert.Equal("Token Number not found", site.TextOf("lblMessage"));
            // The last two inputs check that parse errors raised by the page, first a letter l in
            // place of a digit and then the full token value, show up in errmsg with their
            // exception messages.
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "txtTokenNo", "3300l");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
            Post(site, null, "__EVENTTARGET", "txtTokenNo", "txtTokenNo", "202633010033001");
            Assert.Equal("Value was either too large or too small for an Int64.", site.TextOf("errmsg"));
        }
            [Fact]
        public void CheckList_KeepsTheAuditItemsOfABillType()
        {
            Site site = Open("u6", "CheckList.aspx");
            // Two items are saved for bill type 060000. Only the first has a rules text, so a
            // missing rules text does not stop a save.
            Post(site, "btnSave", "cboBillType", "060000", "txtDescr", "Essentiality certificate attached", "txtRules", "R 33", "txtdisplay", "Y", "txtOrders", "1", "txtStage", "1");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "cboBillType", "060000", "txtDescr", "Sanction order attached", "txtdisplay", "Y", "txtOrders", "2", "txtStage", "1");
            Post(site, "btnSearch", "cboBillType", "060000");
            Assert.Contains("Essentiality certificate attached", site.Html);
            // Selecting the second item through its $ctl00 link loads it into the form. The save
            // after that is an update because the page keeps the selected row between posts, and
            // btnDel deletes that same row.
            Click(site, "Sanction order attached", "$ctl00");
            Assert.Equal("Sanction order attached", ValueOf(site, "txtDescr"));
            Post(site, "btnSave", "txtDescr", "Sanction order in original", "txtdisplay", "N", "txtOrders", "2", "txtStage", "1");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Post(site, "btnDel");
            Assert.Equal("Delete Successfully", site.TextOf("lblMessage1"));
            Post(site, "btnSearch", "cboBillType", "060000");
            Assert.Contains("Essentiality certificate attached", site.Html);
            Assert.DoesNotContain("Sanction order", site.Html);
            // A non-numeric order value stops the save with a format error.
            Post(site, "btnSave", "cboBillType", "060000", "txtDescr", "Wrong", "txtOrders", "two", "txtStage", "1");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }
            [Fact]
        public void BuildingRentMas_RegistersRentedOfficesOfADO()
        {
            Site site = Open("u33006", "BuildingRentMas.aspx");
            // The office code is already filled with 01 before anything is saved for the DO.
            Assert.Equal("01", ValueOf(site, "txtOfficeCode"));
            string[] office = { "txtDOCode", "33002", "txtOfficeName", "Taluk Office Annexe", "txtSqft", "1200", "txtOfficeAdd1", "Main Road", "txtRent", "15000", "txtIt", "1500", "txtPeriodFrom", "01/04/2026", "txtPeriodTo", "31/03/2027" };
            // The array is passed as the name/value list of Post. The same array is posted again
            // later as an update after the row is selected.
            Post(site, "btnSave", office);
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // A square footage of 400.5 is accepted here, while a later save with "big" fails, so
            // the field takes decimal numbers but not text.
            Post(site, "btnSave", "txtDOCode", "33002", "txtOfficeCode", "02", "txtOfficeName", "Record Room", "txtSqft", "400.5", "txtRent", "4000", "txtIt", "400");
            Click(site, "Taluk Office Annexe", "$ctl00");
            Assert.Equal("1500", ValueOf(site, "txtIt"));
            // office[7] holds the value of txtOfficeAdd1, so this resave changes the first address
            // line to 16500, and the search below then finds that text.
            office[7] = "16500";
            Post(site, "btnSave", office);
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSearch", "txtDOCode", "33002");
            Assert.Contains("16500", site.Html);
            Assert.Contains("Record Room", site.Html);
            Post(site, "btnSave", "txtDOCode", "33002", "txtOfficeCode", "03", "txtOfficeName", "Store", "txtSqft", "big", "txtRent", "1", "txtIt", "1");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
            // A DO-level sign-in for DO 33010 is made by choosing the office code and then the DO
            // through their autopostbacks before the login post. The rent page then fills in that
            // DO's code itself, so the save needs no txtDOCode.
            site = Site.As("u25");
            Post(site, null, "__EVENTTARGET", "ddlTOCode", "ddlTOCode", "0101");
            Post(site, null, "__EVENTTARGET", "ddlDOCode", "ddlDOCode", "33010");
            Dictionary<string, string> login = new Dictionary<string, string>();
            login["ddlDOCode"] = "33010";
            login["txtPassword"] = "Ddo@33010";
            site.PostBack(login, "cmdLogin", true);
            site.Get("../Masters/BuildingRentMas.aspx");
            Assert.Equal("33010", ValueOf(site, "txtDOCode"));
            Post(site, "btnSave", "txtOfficeName", "Highways Sub Division 33", "txtSqft", "800", "txtRent", "9000", "txtIt", "900");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Assert.Contains("Highways Sub Division 33", site.Html);
            // The offices of DO 33002 saved earlier do not appear, so the list is limited to the
            // signed-in DO.
            Assert.DoesNotContain("Record Room", site.Html);
        }
            [Fact]
        public void ElectricityMas_KeepsServiceConnectionsOfADO()
        {
            Site site = Open("u33006", "ElectricityMas.aspx");
            // After the second save, txtOfficeCode reads 03, which shows that the form proposes
            // the next free office code for the DO.
            Post(site, "btnSave", "txtDOCode", "33001", "txtOfficeCode", "01", "CboDept", "3301", "txtOfficeName", "Collectorate Block A", "txtMeterNo", "M33001", "txtServiceConnNo", "SC-33-001");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtDOCode", "33001", "txtOfficeCode", "02", "CboDept", "3302", "txtOfficeName", "Collectorate Block B", "txtMeterNo", "M33002", "txtServiceConnNo", "SC-33-002");
            Assert.Equal("03", ValueOf(site, "txtOfficeCode"));
            Click(site, "Collectorate Block A", "$ctl00");
            // Selecting Block A and then saving without an office code updates the selected row's
            // service connection number instead of adding a row.
            Post(site, "btnSave", "txtDOCode", "33001", "CboDept", "3301", "txtOfficeName", "Collectorate Block A", "txtServiceConnNo", "SC-33-101");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Click(site, "Collectorate Block B", "$ctl00");
            // btnDel deletes the row selected just before it, Block B, while the grid's lnkDelete
            // link removes Block A at the end.
            Post(site, "btnDel", "CboDept", "3302");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSearch", "txtDOCode", "33001");
            Assert.Contains("SC-33-101", site.Html);
            // The check includes the angle brackets so that it looks for the exact cell text and
            // is not tripped by a longer name that contains it.
            Assert.DoesNotContain(">Collectorate Block B<", site.Html);
            Click(site, "Collectorate Block A", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            Assert.DoesNotContain(">Collectorate Block A<", site.Html);
        }
            [Fact]
        public void WaterMas_KeepsWaterConnectionsOfADO()
        {
            Site site = Open("u33006", "WaterMas.aspx");
            // On this page the DO field is txtDOCode0. The update after the Click changes the
            // selected row's department, name and address, and the search then finds the new
            // address.
            Post(site, "btnSave", "txtDOCode0", "33002", "txtOfficeCode", "01", "CboDept", "3302", "txtMeterNo", "W33001", "txtOfficeName", "Taluk Office Main");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtDOCode0", "33002", "txtOfficeCode", "02", "CboDept", "3302", "txtMeterNo", "W33002", "txtOfficeName", "Taluk Godown");
            Click(site, "Taluk Office Main", "$ctl00");
            Post(site, "btnSave", "txtDOCode0", "33002", "CboDept", "3303", "txtOfficeName", "Taluk Office New Block", "txtOfficeAdd1", "Station Road");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Click(site, "Taluk Godown", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            Post(site, "btnSearch", "txtDOCode0", "33002");
            Assert.Contains("Station Road", site.Html);
            Assert.DoesNotContain(">Taluk Godown<", site.Html);
        }
            [Fact]
        public void Telephone_KeepsTelephonesOfADO()
        {
            Site site = Open("u33006", "Telephone.aspx");
            // Choosing the drawing officer through its autopostback fills in the next serial
            // number, 001, for a DO that has no telephones.
            Post(site, null, "__EVENTTARGET", "cboDrawingOfficer", "cboDrawingOfficer", "33001");
            Assert.Equal("001", ValueOf(site, "txtmaxslno"));
            Post(site, "btnSave", "txtDOCode", "33001", "txtmaxslno", "001", "txtOfficeName", "Collector Chamber", "txtTelephoneNo", "0443301001", "txtMaxCalls", "500", "txtMaxAmount", "2000", "txtNo_of_telephones", "1", "cboGroup", "I", "cboPhone", "O");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtDOCode", "33001", "txtmaxslno", "002", "txtOfficeName", "Collector Camp Office", "txtTelephoneNo", "0443301002", "txtMaxCalls", "300", "txtMaxAmount", "1500", "txtNo_of_telephones", "2", "cboGroup", "G", "cboPhone", "R");
            Click(site, "Collector Camp Office", "$ctl00");
            Assert.Equal("0443301002", ValueOf(site, "txtTelephoneNo"));
            // This update raises the amount limit to 1800 and changes the phone type. The check on
            // the message only looks for "successfully." so the exact wording is not fixed.
            Post(site, "btnSave", "txtmaxslno", "002", "txtOfficeName", "Collector Camp Office", "txtTelephoneNo", "0443301002", "txtMaxCalls", "300", "txtMaxAmount", "1800", "txtNo_of_telephones", "2", "cboGroup", "G", "cboPhone", "C");
            Assert.Contains("successfully.", site.TextOf("lblMessage1"));
            Assert.Contains("1800", site.Html);
            Click(site, "Collector Chamber", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            Assert.DoesNotContain(">Collector Chamber<", site.Html);
            // A non-numeric maximum call count stops the save with a format error.
            Post(site, "btnSave", "txtDOCode", "33001", "txtmaxslno", "003", "txtOfficeName", "Record Room", "txtTelephoneNo", "0443301003", "txtMaxCalls", "many", "txtMaxAmount", "1", "txtNo_of_telephones", "1", "cboGroup", "I", "cboPhone", "O");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }
            [Fact]
        public void SerialNumber_GeneratesTheNumbersOfARange()
        {
            Site site = Open("u33006", "SerialNumber.aspx");
            Post(site, null, "__EVENTTARGET", "cboDrawingOfficer", "cboDrawingOfficer", "33002");
            // Two ranges are saved for DO 33002. The grid then shows the upper end of each, and
            // deleting is done by posting the same four fields of the TC range.
            Post(site, "btnSave", "txtDoCode", "33002", "txtPrefix", "tb", "txtFromNumber", "33001", "txtToNumber", "33004");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtDoCode", "33002", "txtPrefix", "TC", "txtFromNumber", "33101", "txtToNumber", "33102");
            Assert.Contains("33004", site.Html);
            Assert.Contains("33102", site.Html);
            Post(site, "btnDel", "txtDoCode", "33002", "txtPrefix", "TC", "txtFromNumber", "33101", "txtToNumber", "33102");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage1"));
            Assert.DoesNotContain("33102", site.Html);
        }
            [Fact]
        public void PreAuditMasters_KeepCourseClaimVehicleLoanNatureAndFestivalRates()
        {
            // Each entry holds a page and then its code, description and amount field names. The
            // four pages share one layout and differ only in those names, so the loop runs the
            // same script of save, update, search, bad amount and save on each page with codes Q,
            // R and S.
            string[][] rates = {
                new[] { "EducationCourseType.aspx", "txtCourseType", "txtCourseDesc", "txtAmount" },
                new[] { "FbfClaimMas.aspx", "txtTypeofClaim", "txtCdesc", "txtClaimAmount" },
                new[] { "MotorCarType.aspx", "txtVechicleType", "txtVechicleDesc", "txtLoanAmount" },
                new[] { "TansiLoanType.aspx", "txtLoanType", "txtLoanDesc", "txtLoanAmount" } };
            foreach (string[] r in rates)
            {
                Site page = Open("u6", r[0]);
                Post(page, "btnSave", r[1], "Q", r[2], "Rate 33 A", r[3], "33000");
                Assert.Equal("Saved successfully.", page.TextOf("lblMessage"));
                Post(page, "btnSave", r[1], "R", r[2], "Rate 33 B", r[3], "34000");
                // Rate B is selected before it is resaved at 35500, so that post is an update and
                // must report "Updated successfully".
                Click(page, "Rate 33 B", "$ctl00");
                Post(page, "btnSave", r[1], "R", r[2], "Rate 33 B", r[3], "35500");
                Assert.Equal("Updated successfully.", page.TextOf("lblMessage"));
                Post(page, "btnSearch");
                Assert.Contains("35500", page.Html);
                Assert.Contains("Rate 33 A", page.Html);
                // The amount "lakh" is not numeric and is refused. Saving code S again with 36000
                // then succeeds, so the failed post did not leave the form stuck.
                Post(page, "btnSave", r[1], "S", r[2], "Rate 33 C", r[3], "lakh");
                Assert.Equal("Input string was not in a correct format.", page.TextOf("errmsg"));
                Post(page, "btnSave", r[1], "S", r[2], "Rate 33 C", r[3], "36000");
                Assert.Equal("Saved successfully.", page.TextOf("lblMessage"));
                Assert.Contains("Rate 33 C", page.Html);
            }
            // This page reports saves and deletes through script alerts instead of a label, and it
            // selects a row through lnkEdit. The check for ">50<" confirms the edited percentage
            // in its grid cell.
            Site site = Open("u6", "GPFLoanNature.aspx");
            Post(site, "btnSave", "txtNatureCode", "Q", "txtNatureDesc", "House repair 33", "txtAdmPervent", "75");
            Assert.Contains("alert('Saved Successfully...')", site.Html);
            Click(site, "House repair 33", "lnkEdit");
            Post(site, "btnSave", "txtNatureCode", "Q", "txtNatureDesc", "House repair 33", "txtAdmPervent", "50");
            Assert.Contains(">50<", site.Html);
            Click(site, "House repair 33", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            Assert.DoesNotContain("House repair 33", site.Html);
            site = Open("u6", "Festival.aspx");
            // Festival codes 33 and 34 are saved. After the first is selected its date is moved by
            // one day, and btnDel with code 34 then removes the second.
            Post(site, "btnSave", "txtfestivalcode", "33", "txtfestivalname", "Onam 33", "txtfestivaldate", "28/08/2027");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtfestivalcode", "34", "txtfestivalname", "Ugadi 33", "txtfestivaldate", "07/04/2027");
            Click(site, "Onam 33", "$ctl00");
            Post(site, "btnSave", "txtfestivalcode", "33", "txtfestivalname", "Onam 33", "txtfestivaldate", "29/08/2027");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnDel", "txtfestivalcode", "34");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage1"));
            Assert.Contains("29/08/2027", site.Html);
            Assert.DoesNotContain("Ugadi 33", site.Html);
        }
            [Fact]
        public void SubAccountMasters_KeepSuffixesAndMajorHeadsOfSubAccounts()
        {
            Site site = Open("u6", "Suffix.aspx");
            // Sub-accounts 331 and 332 get suffixes. 332 is renamed after it is selected, 331 is
            // removed through lnkDelete, and a search by number loads the renamed suffix back into
            // the form.
            Post(site, "btnSave", "txtSANO", "331", "txtSUFFIX", "SFX331", "txtDPCODE", "843500101AA0001");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtSANO", "332", "txtSUFFIX", "SFX332", "txtDPCODE", "843500101AA0002");
            Click(site, "SFX332", "$ctl00");
            Post(site, "btnSave", "txtSANO", "332", "txtSUFFIX", "SFX332B", "txtDPCODE", "843500101AA0002");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Click(site, "SFX331", "lnkDelete");
            Assert.DoesNotContain(">SFX331<", site.Html);
            Post(site, "btnSearch", "txtSANO", "332");
            Assert.Equal("SFX332B", ValueOf(site, "txtSUFFIX"));
            site = Open("u6", "SAMHCode.aspx");
            Post(site, "btnSave", "txtSUBACCOUNT", "331", "txtMHCODE", "8443");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtSUBACCOUNT", "333", "txtMHCODE", "8448");
            // ">333<" matches the exact cell text, so the Click does not hit another row whose
            // text merely contains 333.
            Click(site, ">333<", "$ctl00");
            Post(site, "btnSave", "txtSUBACCOUNT", "333", "txtMHCODE", "8449");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            // Searching for 333 shows only its own major head, so 8443, which belongs to
            // sub-account 331, must be missing.
            Post(site, "btnSearch", "txtSUBACCOUNT", "333");
            Assert.Contains("8449", site.Html);
            Assert.DoesNotContain("8443", site.Html);
            Click(site, "8449", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
        }
            [Fact]
        public void ReceiptMajorHead_KeepsMajorHeadsOfReceiptBillTypes()
        {
            Site site = Open("u6", "ReceiptMajorHead.aspx");
            // Each receipt bill type gets a major head and a description. After the Fees row is
            // selected through lnkEdit, its major head fills the form, and the resave adds a
            // second description line.
            Post(site, "btnSave", "txtReceiptBillType", "R", "txtReceiptMajorHead", "0331", "txtDescription1", "Stamps 33");
            Assert.Contains("alert('Saved Successfully...')", site.Html);
            Post(site, "btnSave", "txtReceiptBillType", "C", "txtReceiptMajorHead", "0332", "txtDescription1", "Fees 33");
            Click(site, "Fees 33", "lnkEdit");
            Assert.Equal("0332", ValueOf(site, "txtReceiptMajorHead"));
            Post(site, "btnSave", "txtReceiptBillType", "C", "txtReceiptMajorHead", "0332", "txtDescription1", "Fees 33", "txtDescription2", "Court fees");
            Assert.Contains("Court fees", site.Html);
            Click(site, "Stamps 33", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            Assert.DoesNotContain("Stamps 33", site.Html);
        }
            [Fact]
        public void ReportReferenceTables_MapCodesToReportLines()
        {
            Site site = Open("u6", "Refp2.aspx");
            // Code 031 is saved as P and 032 as C. 032 is then selected and resaved, and a search
            // by code 032 must show only that line.
            Post(site, "btnSave", "txtCODE", "031", "txtNATR", "P", "txtSUBJECT", "Wages 33", "txtSortOrderNo", "5");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtCODE", "032", "txtNATR", "C", "txtSUBJECT", "Rent 33", "txtSortOrderNo", "6");
            Click(site, "Rent 33", "$ctl00");
            Post(site, "btnSave", "txtCODE", "032", "txtNATR", "C", "txtSUBJECT", "Rates 33", "txtSortOrderNo", "7");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSearch", "txtCODE", "032");
            Assert.Contains("Rates 33", site.Html);
            Assert.DoesNotContain("Wages 33", site.Html);
            // Each remaining reference page is only opened, which still checks through Open that
            // it renders for the administrator.
            foreach (string page in new[] { "Refp3.aspx", "frmRefP4.aspx", "frmRefpen.aspx", "Refdepp.aspx", "Refdepr.aspx", "AcctPen.aspx" })
                Open("u6", page);
            site = Open("u6", "Refp3.aspx");
            // The check digit 9 is posted first through the drpnum autopostback. When it is wrong,
            // the page's message gives the right digit, and the regex reads it back and posts it
            // again.
            Post(site, null, "__EVENTTARGET", "drpnum", "drpDPCode", "205400095AA", "drpDPCode1", "010", "drpnum", "9");
            string digit = Regex.Match(site.TextOf("lblMessage1"), "Pl. verify 15digit DP Code, Check digit is :(\\w)").Groups[1].Value;
            Post(site, null, "__EVENTTARGET", "drpnum", "drpDPCode", "205400095AA", "drpDPCode1", "010", "drpnum", digit);
            // The page joins the DP code parts and the check digit into the full DP code field.
            Assert.Equal("205400095AA010" + digit, ValueOf(site, "txtDPCODE"));
            // This page's save button is named btnsave, in lower case.
            Post(site, "btnsave", "txtCODE", "3301", "txtRSANO", "R33", "txtSUBDISP", "S", "txtSUBJECT", "Salaries 33", "txtORDER", "4", "txtDESC", "Pay of officers 33");
            Assert.Equal("Saved Succeessfully", site.TextOf("lblMessage1"));
            Assert.Contains("Pay of officers 33", site.Html);
        }
            [Fact]
        public void VendorMaster_SavesAndUpdatesVendors()
        {
            Site site = Open("u6", "VendorMaster.aspx");
            // Two vendors are saved with numeric codes. The second is selected and moved to
            // another city, and the first must stay in the grid.
            Post(site, "btnSave", "txtcode", "33001", "txtname", "Sri Murugan Stores", "txtcity", "Chennai", "txtpincode", "600001");
            Assert.Equal("Saved successfully...", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtcode", "33002", "txtname", "Lakshmi Traders", "txtcity", "Madurai", "txtpincode", "625001");
            Click(site, "Lakshmi Traders", "$ctl00");
            Post(site, "btnSave", "txtname", "Lakshmi Traders", "txtcity", "Trichy", "txtpincode", "620001");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Assert.Contains("Trichy", site.Html);
            Assert.Contains("Sri Murugan Stores", site.Html);
            // A non-numeric vendor code stops the save with a format error.
            Post(site, "btnSave", "txtcode", "x33", "txtname", "Wrong");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }
            [Fact]
        public void ChangePassword_ChecksTheOldPasswordAndSignsInWithTheNew()
        {
            Site site = Open("u33206", "ChangePassword.aspx");
            // A wrong old password is refused first. A new password with no upper-case letter is
            // refused next, even with the right old password, and only the third post changes it.
            Post(site, "btnSubmit", "txtoldPassword", "Wrong@123", "txtPassword", "Admin@3320", "txtConfirmpassword", "Admin@3320");
            Assert.Equal("Old Password is Not Correct...", site.TextOf("lblMessage"));
            Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "admin3320", "txtConfirmpassword", "admin3320");
            Assert.Contains("upper case letter", site.TextOf("lblMessage"));
            Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Admin@3320", "txtConfirmpassword", "Admin@3320");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            // Logging out and signing in with the new password proves that it was stored. The
            // sign-in must land on the administrator home page.
            site.PostEvent("lbtnLogout", "");
            site.Login("u33206", "Admin@3320", Site.Secondary);
            Site.AssertAt(site, "/Admin/AdminHome.aspx");
        }
        [Fact]
        public void ChangePassword_CtaUserSignsInWithTheNewPasswordForBoth()
        {
            // This user reaches the change-password page through the lnkPassword link instead of
            // the masters dropdown.
            Site site = Site.As("u33031");
            site.PostEvent("lnkPassword", "");
            Site.AssertAt(site, "/Admin/ChangePassword.aspx");
            Post(site, "btnSubmit", "txtoldPassword", "Wrong@123", "txtPassword", "Cta@33031", "txtConfirmpassword", "Cta@33031");
            Assert.Equal("Old Password is Not Correct...", site.TextOf("lblMessage"));
            Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Cta@33031", "txtConfirmpassword", "Cta@33031");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            site.PostEvent("lbtnLogout", "");
            // The new password is given for both password arguments of Login, and the sign-in must
            // land on RevertEcsBatch.aspx.
            site.Login("u33031", "Cta@33031", "Cta@33031");
            Site.AssertAt(site, "/Admin/RevertEcsBatch.aspx");
        }
            [Fact]
        public void Encryption_EncryptsAConnectionStringWithTheSecurityHelper()
        {
            Site site = Open("u6", "Encryption.aspx");
            // The connection string is test data only and is never sent to a database.
            string plain = "Data Source=127.0.0.1,14330;Initial Catalog=bravodor;User ID=sa;Password=x33";
            Post(site, "btnEncrypt", "txtConnection", plain);
            // The result is read out of the txtencrypted textarea, then HTML-decoded and trimmed
            // because the page escapes it and may pad it.
            string encrypted = WebUtility.HtmlDecode(Regex.Match(site.Html, "<textarea[^>]*id=\"txtencrypted\"[^>]*>\\s*([^<]*)</textarea>").Groups[1].Value).Trim();
            Assert.NotEqual("", encrypted);
            Assert.NotEqual(plain, encrypted);
            // Comparing against a second call of EncryptionHelper.Encrypt in the test itself also
            // requires that the same input always gives the same output.
            Assert.Equal(bravoDor.SystemFrameworks.Security.EncryptionHelper.Encrypt(plain), encrypted);
        }

        // Edited, updated, and then a new item of the bill type is saved: it is added, the updated one stays.
        [Fact]
        public void CheckList_SavesANewItemAfterAnUpdate()
        {
            // Bill type 130000 is used here so that this test does not share checklist rows with
            // the one on 060000.
            Site site = Open("u6", "CheckList.aspx");
            Post(site, "btnSave", "cboBillType", "130000", "txtDescr", "Grant sanction attached", "txtdisplay", "Y", "txtOrders", "1", "txtStage", "1");
            Post(site, "btnSearch", "cboBillType", "130000");
            Click(site, "Grant sanction attached", "$ctl00");
            Post(site, "btnSave", "txtDescr", "Grant sanction in original", "txtdisplay", "Y", "txtOrders", "1", "txtStage", "1");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "cboBillType", "130000", "txtDescr", "Utilisation certificate attached", "txtdisplay", "Y", "txtOrders", "2", "txtStage", "1");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSearch", "cboBillType", "130000");
            Assert.Contains("Grant sanction in original", site.Html);
            Assert.Contains("Utilisation certificate attached", site.Html);
        }

        // A salary ECS date that is not a date is refused and the stored date stays.
        [Fact]
        public void ECSDateAssign_KeepsTheDateWhenTheNewOneIsNotADate()
        {
            Site site = Open("u33106", "ECSDateAssign.aspx");
            string date = ValueOf(site, "txtSalEcsDate");
            // The batch is posted back unchanged, so the only change is the 31st of February,
            // which is not a real date.
            Post(site, "btnSave", "txtSalEcsDate", "31/02/2026", "txtbatch", ValueOf(site, "txtbatch"));
            // Only the absence of the success message is checked, so the wording of the refusal is
            // not fixed.
            Assert.NotEqual("Updated successfully.", site.TextOf("lblMessage1"));
            site = Open("u33106", "ECSDateAssign.aspx");
            Assert.Equal(date, ValueOf(site, "txtSalEcsDate"));
        }

        [Fact]
        public void Refdepr_SavesANewLineAfterAnUpdateAndASearch()
        {
            Site site = Open("u6", "Refdepr.aspx");
            Post(site, "btnSave", "txtDPCODE", "843500101AA0331", "txtSUBJECT", "Civil33", "txtDESC", "Civil deposits 33");
            Assert.Equal("Saved Succeessfully", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtDPCODE", "843500101AA0332", "txtSUBJECT", "Rev33", "txtDESC", "Revenue deposits 33");
            Click(site, "Civil33", "$ctl00");
            Post(site, "btnSave", "txtDPCODE", "843500101AA0331", "txtSUBJECT", "Civil33X", "txtDESC", "Civil deposits 33");
            Assert.Equal("Update Successfully", site.TextOf("lblMessage"));
            // The search with an empty DP code and a description filter comes just before the
            // save, which must still add the new line instead of updating the one selected
            // earlier.
            Post(site, "btnSearch", "txtDPCODE", "", "txtDESC", "deposits 33");
            Post(site, "btnSave", "txtDPCODE", "843500101AA0333", "txtSUBJECT", "Court33", "txtDESC", "Court deposits 33");
            Assert.Equal("Saved Succeessfully", site.TextOf("lblMessage"));
            Assert.Contains("Civil33X", site.Html);
            Assert.Contains("Court33", site.Html);
        }

        [Fact]
        public void ReceiptMajorHead_DeletesTheOnlyRowOfTheLastPage()
        {
            Site site = Open("u6", "ReceiptMajorHead.aspx");
            HashSet<string> rows = new HashSet<string>();
            // The distinct delete link targets on the first page show how many rows it holds.
            foreach (Match m in Regex.Matches(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*lnkDelete)'"))
                rows.Add(m.Groups[1].Value);
            // Adding 11 minus that count brings the total to 11 when every existing row is on the
            // first page. For example, with 4 rows, 7 more are added with codes 0401 to 0407, and
            // the last one is left alone on the next page.
            int last = 11 - rows.Count;
            for (int i = 1; i <= last; i++)
                Post(site, "btnSave", "txtReceiptBillType", "Z", "txtReceiptMajorHead", "04" + i.ToString("00"), "txtDescription1", "Misc33-" + i + "-");
            // After decoding, the regex finds the pager link whose text is a single ">" and fires
            // it to reach the next page.
            site.PostEvent(Regex.Match(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*)',''\\)\">></a>").Groups[1].Value, "");
            Assert.Contains("Misc33-" + last + "-", site.Html);
            Click(site, "Misc33-" + last + "-", "lnkDelete");
            Assert.Contains("alert('Deleted Successfully...')", site.Html);
            // The errmsg text is passed as the failure message so that any server error shows up
            // in the test output.
            Assert.True(string.IsNullOrEmpty(site.TextOf("errmsg")), site.TextOf("errmsg"));
            // After the only row of the last page is deleted, the grid shows an earlier page,
            // where the first added row appears.
            Assert.Contains("Misc33-1-", site.Html);
            Assert.DoesNotContain("Misc33-" + last + "-", site.Html);
        }

        [Fact]
        public void FrmRefP4_EditsALineWithAShortDPCode()
        {
            Site site = Open("u6", "frmRefP4.aspx");
            // The DP code 8435 is only four characters. Selecting the row afterwards must still
            // render the page and load that short code back into the form.
            Post(site, "btnsave", "txtCODE", "3341", "txtDPCODE", "8435", "txtSubject", "Misc33", "txtDesc", "Short code 33", "txtOrder", "1");
            Assert.Equal("Saved Succeessfully", site.TextOf("lblMessage1"));
            Click(site, "Short code 33", "$ctl00");
            Site.AssertPageRendered(site);
            Assert.Equal("8435", ValueOf(site, "txtDPCODE"));
            // Resaving the selected line with a new subject is an update, and the grid then shows
            // the new subject.
            Post(site, "btnsave", "txtCODE", "3341", "txtDPCODE", "8435", "txtSubject", "Misc33B", "txtDesc", "Short code 33", "txtOrder", "1");
            Assert.Equal("Update Successfully", site.TextOf("lblMessage1"));
            Assert.Contains("Misc33B", site.Html);
        }
    }
}
