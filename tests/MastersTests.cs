/*
 * Exercises the master-data forms through Site. Most tests open a form from the administrator's
 * master list with Open, post fields and buttons, and check the message labels, alerts or grid
 * text that come back. Grid rows are acted on with Link and Click, which find the __doPostBack
 * target of a link in the row showing some text and fire it. The signature test builds a multipart
 * post itself with Upload. It reuses the Site's cookie container through reflection so the request
 * stays in the same session, and writes the reply into site.Html so the usual helpers can read it.
 * Steps within a test depend on one another; for example, an edit needs its row clicked first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // Masters of banks, bill types and sections, units, DDOs, DP codes, budget, office control and years
    // (administrator u6 and u32006 of office 3201, master user u25 for DO 32010, input user u5; db/seed/32-masters.sql).
    public class MastersTests
    {
        // The administrator's master-forms list opens the page.
        static Site Open(string user, string form)
        {
            // Each Open starts from Site.As, so every test that calls it works in a new session
            // for that user.
            Site site = Site.As(user);
            site.Get("AdminDefault.aspx");
            // The form is picked in cboMasters and opened with btnMasterFormGo. The next assertion
            // requires the page to be under /Masters/ with that name.
            Post(site, "btnMasterFormGo", "cboMasters", form);
            Site.AssertAt(site, "/Masters/" + form);
            Site.AssertPageRendered(site);
            return site;
        }

        // The postback target of a grid link in the row that shows the text.
        static string Link(Site site, string text, string link)
        {
            // The page is decoded first so entity-encoded quotes and text compare as plain
            // characters. Each <tr> is matched lazily across lines up to its first </tr>, and the
            // first row in page order containing the text wins. Within that row, the first
            // __doPostBack target ending in link is returned.
            foreach (Match tr in Regex.Matches(WebUtility.HtmlDecode(site.Html), "<tr.*?</tr>", RegexOptions.Singleline))
                if (tr.Value.Contains(text))
                    foreach (Match t in Regex.Matches(tr.Value, "__doPostBack\\('([^']*)'"))
                        if (t.Groups[1].Value.EndsWith(link))
                            return t.Groups[1].Value;
            // Throwing instead of returning null makes a missing row fail with the text, the link
            // and the page URL.
            throw new Exception("no " + link + " in the row of " + text + " on " + site.Url);
        }

        static void Click(Site site, string text, string link)
        {
            // Fires the found target with an empty event argument.
            site.PostEvent(Link(site, text, link), "");
        }

        static void AssertAlert(Site site, string message)
        {
            // Matches the literal alert('...') call in the markup, so the message must match
            // character for character.
            Assert.Contains("alert('" + message + "')", site.Html);
        }

        // Two banks saved, one renamed, found by its code and deleted.
        [Fact]
        public void BankMaster_SavesEditsSearchesAndDeletesBanks()
        {
            Site site = Open("u6", "Bank.aspx");
            Post(site, "btnSave", "txtRBICODE", "320030000", "txtBAN_NAME", "Canara Test Bank", "txtSER_CH", "Y");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtRBICODE", "320040000", "txtBAN_NAME", "Vijaya Test Bank", "txtSER_CH", "N");
            // Clicking the row's first link loads that bank into the form. The next save updates
            // it without posting an RBI code.
            Click(site, "Vijaya Test Bank", "$ctl00");
            Post(site, "btnSave", "txtBAN_NAME", "Bank of Baroda Test", "txtSER_CH", "N");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtRBICODE", "320050000", "txtBAN_NAME", "Karur Test Bank", "txtSER_CH", "N");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // Search works by prefix: 32004 finds the renamed bank 320040000 but not 320030000.
            Post(site, "btnSearch", "txtRBICODE", "32004");
            Assert.Contains("Bank of Baroda Test", site.Html);
            Assert.DoesNotContain("Canara Test Bank", site.Html);
            Post(site, "btnSearch", "txtRBICODE", "999");
            Assert.Equal("Data not found", site.TextOf("lblMessage"));
            // Button1 deletes the bank whose code is typed in txtRBICODE.
            Post(site, "Button1", "txtRBICODE", "320040000");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage1"));
            Assert.DoesNotContain("Bank of Baroda Test", site.Html);
        }

        // The bank account form lists banks and their branches and checks the DO code typed.
        [Fact]
        public void BankAccountInformation_ListsBranchesOfTheBankAndChecksTheDOCode()
        {
            Site site = Open("u6", "AdminMenu.aspx");
            Assert.Contains("State Bank of India", site.Html);
            Assert.Contains("SBI Egmore", site.Html);
            // Posting a control's own name as __EVENTTARGET with its new value acts like a
            // dropdown that was changed and posted back. The branch list is then expected to show
            // only that bank's branches.
            Post(site, null, "__EVENTTARGET", "Bank1$cboBank", "Bank1$cboBank", "320020000");
            Assert.Contains("Indian Bank Parrys", site.Html);
            Assert.DoesNotContain("SBI Egmore", site.Html);
            // The same pattern for the DO code box: an unknown code gives a message naming it, and
            // a known one is selected in the list.
            Post(site, null, "__EVENTTARGET", "txtDOCode", "txtDOCode", "99999");
            Assert.Equal("99999 is not valid.", site.TextOf("lblMessage"));
            Post(site, null, "__EVENTTARGET", "txtDOCode", "txtDOCode", "32010");
            Assert.Matches("<option selected=\"selected\" value=\"32010\">", site.Html);
        }

        // Branches saved, one's city changed, searched by code.
        [Fact]
        public void BranchMaster_SavesEditsAndSearchesBranches()
        {
            Site site = Open("u6", "Branch.aspx");
            Post(site, "btnSave", "txtRBI_CODE", "320020002", "txtBR_NAME", "Indian Bank Adyar", "txtBR_CITY", "Chennai");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtRBI_CODE", "320020003", "txtBR_NAME", "Indian Bank Madurai", "txtBR_CITY", "Madurai");
            Click(site, "Indian Bank Adyar", "$ctl00");
            // The row clicked above is updated with only its city changed.
            Post(site, "btnSave", "txtBR_NAME", "Indian Bank Adyar", "txtBR_CITY", "Madras");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtRBI_CODE", "320020004", "txtBR_NAME", "Indian Bank Salem", "txtBR_CITY", "Salem");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // The prefix 3200200 finds both the renamed branch and the Madurai one, while 9 finds
            // nothing.
            Post(site, "btnSearch", "txtRBI_CODE", "3200200");
            Assert.Contains("Madras", site.Html);
            Assert.Contains("Indian Bank Madurai", site.Html);
            Post(site, "btnSearch", "txtRBI_CODE", "9");
            Assert.Equal("Data not found", site.TextOf("lblMessage"));
        }

        // Bill statuses saved and one renamed; a code that is not a number gives the conversion error.
        [Fact]
        public void BillStatusMaster_SavesAndUpdatesStatuses()
        {
            Site site = Open("u6", "BankMas.aspx");
            Post(site, "btnSave", "txtBillStatus", "232", "txtBillStatusDesc", "Returned to DDO");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtBillStatus", "233", "txtBillStatusDesc", "Held 32");
            Click(site, "Held 32", "$ctl00");
            Post(site, "btnSave", "txtBillStatusDesc", "Held 32 for query");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Assert.Contains("Returned to DDO", site.Html);
            Assert.Contains("Held 32 for query", site.Html);
            Post(site, "btnCancel");
            // The code x is not a number, so the save fails with the standard .NET parse message,
            // shown in errmsg rather than lblMessage.
            Post(site, "btnSave", "txtBillStatus", "x", "txtBillStatusDesc", "Wrong");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }

        // A bill type saved with its form URLs and then described anew.
        [Fact]
        public void BillTypeMaster_SavesAndUpdatesBillTypes()
        {
            Site site = Open("u6", "BillTypeMas.aspx");
            Post(site, "btnSave", "txtBillType", "320010", "txtBillDesc", "Masters Test Bills", "txtFormNo", "32", "txtBudget", "N",
                "txtFormCategory", "2", "txtFormUrl", "../audit/Adjustment.aspx", "txtInputUrl", "../Input/OtherBillInput.aspx");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Click(site, "Masters Test Bills", "$ctl00");
            // The update repeats the bill type and leaves out txtInputUrl.
            Post(site, "btnSave", "txtBillType", "320010", "txtBillDesc", "Masters Test Bills 2", "txtFormNo", "32", "txtBudget", "N",
                "txtFormCategory", "2", "txtFormUrl", "../audit/Adjustment.aspx");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Assert.Contains("Masters Test Bills 2", site.Html);
            Post(site, "btnCancel");
            // A form category that is not a number fails the same way as the code above.
            Post(site, "btnSave", "txtBillType", "320011", "txtFormCategory", "two");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }

        // Sections and units get their codes from the database, refuse a repeated description,
        // are renamed, searched and deleted.
        [Theory]
        [InlineData("BillAuditSectionMas.aspx", "txtBascode", "Saving failed..., Check Your Input (BAS Desc)", "Enter Search Keyword...")]
        [InlineData("UnitMaster.aspx", "txtUnitcode", "Saving failed...", "Search By Unit code and Description...")]
        public void SectionAndUnitMasters_SaveRenameSearchAndDelete(string form, string code, string duplicate, string noKeyword)
        {
            // form and code name the page and its code box. The two messages differ between the
            // pages, so they come in as parameters.
            Site site = Open("u6", form);
            // No code is typed. The page assigns one, which the update below reads back with
            // ValueOf.
            Post(site, "btnSave", "txtDescription", "Masters 32 A");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtDescription", "Masters 32 B");
            // Saving the same description a second time is refused with the page's own duplicate
            // message.
            Post(site, "btnSave", "txtDescription", "Masters 32 B");
            Assert.Equal(duplicate, site.TextOf("lblMessage"));
            Click(site, "Masters 32 B", "$ctl00");
            // Once the row is clicked its code sits in the code box, and it is posted back
            // unchanged with the new description.
            Post(site, "btnSave", code, ValueOf(site, code), "txtDescription", "Masters 32 Bee");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            // A search with both boxes empty gives the page's prompt for a keyword.
            Post(site, "btnSearch", code, "", "txtDescription", "");
            Assert.Equal(noKeyword, site.TextOf("lblMessage"));
            // Searching by part of a description, Bee, finds the renamed row and not the A row.
            Post(site, "btnSearch", code, "", "txtDescription", "Bee");
            Assert.Contains("Masters 32 Bee", site.Html);
            Assert.DoesNotContain("Masters 32 A", site.Html);
            // lnkDelete in that row deletes it. The alert confirms this, and the grid no longer
            // shows it.
            Click(site, "Masters 32 Bee", "lnkDelete");
            AssertAlert(site, "Deleted Successfully...");
            Assert.DoesNotContain("Masters 32 Bee", site.Html);
        }

        // Sections mapped to units; a repeated or unchosen pair is refused; a mapping is changed and deleted.
        [Fact]
        public void TNTC70A_MapsSectionsToUnits()
        {
            Site site = Open("u6", "TNTC70AMaster.aspx");
            // The dropdowns post code values, and the pair 2 and 2 saves a new mapping.
            Post(site, "btnSave", "ddlBasCode", "2", "ddlUnitCode", "2");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "ddlBasCode", "2", "ddlUnitCode", "1");
            // Saving the pair 2 and 1 a second time is refused, and -1 in both lists gives the
            // same message.
            Post(site, "btnSave", "ddlBasCode", "2", "ddlUnitCode", "1");
            Assert.Equal("Saving failed...", site.TextOf("lblMessage"));
            Post(site, "btnSave", "ddlBasCode", "-1", "ddlUnitCode", "-1");
            Assert.Equal("Saving failed...", site.TextOf("lblMessage"));
            // The </td> suffix ties the text to the end of a cell. The first row whose cell ends
            // in Unit II is clicked, not one where it is only the start of a longer name.
            Click(site, "Unit II</td>", "$ctl00");
            Post(site, "btnSave", "ddlBasCode", "1", "ddlUnitCode", "2");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            // After that row is changed to 1 and 2, the pair 2 and 2 is accepted again.
            Post(site, "btnSave", "ddlBasCode", "2", "ddlUnitCode", "2");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // Searching by the pair 2 and 1 lists the Contingent Section row and not the Pay
            // Section row.
            Post(site, "btnSearch", "ddlBasCode", "2", "ddlUnitCode", "1");
            Assert.Contains("Contingent Section / ", site.Html);
            Assert.DoesNotContain("Pay Section / ", site.Html);
            Click(site, "Contingent Section / ", "lnkDelete");
            AssertAlert(site, "Deleted Successfully...");
        }

        // Drawing officers saved with their section, edited, searched by prefix and deleted; the code's own checks.
        [Fact]
        public void DdoMaster_SavesEditsSearchesAndDeletesOfficers()
        {
            Site site = Open("u6", "DdoMas.aspx");
            // Fields shared by every DDO post; Join adds each step's code, description and cheque
            // name to them.
            string[] form = { "cboDoType", "Gazetted", "cboMultiple", "N", "drpSection", "32001", "txtCity", "Chennai", "txtPin", "600001" };
            Post(site, "btnSave", Join(form, "txtDOCODE", "32001", "txtDODESC", "Collector Office", "txtCHEQUE1", "District Collector"));
            // The message carries the DO code directly before the text, with no space between
            // them.
            Assert.Equal("32001Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", Join(form, "txtDOCODE", "32002", "txtDODESC", "", "txtCHEQUE1", "Tahsildar"));
            Assert.Equal("DDO Description Cannot be blank", site.TextOf("lblMessage"));
            // A blank cheque name is refused with an alert, while a blank description is reported
            // in lblMessage.
            Post(site, "btnSave", Join(form, "txtDOCODE", "32002", "txtDODESC", "Tahsildar", "txtCHEQUE1", ""));
            AssertAlert(site, "Cheque1 Description cannot be blank");
            Post(site, "btnSave", Join(form, "txtDOCODE", "32002", "txtDODESC", "Tahsildar", "txtCHEQUE1", "Tahsildar Egmore"));
            Click(site, "Collector Office", "$ctl00");
            Assert.Contains("value=\"District Collector\"", site.Html);
            // No txtDOCODE is added here, and the update is expected to apply to officer 32001,
            // the row clicked above.
            Post(site, "btnSave", Join(form, "txtDODESC", "Collector Chennai", "txtCHEQUE1", "District Collector"));
            Assert.Equal("32001Updated successfully.", site.TextOf("lblMessage1"));
            // Search is by prefix: 3200 finds the new officer but not the treasury officer.
            Post(site, "btnSearch", "txtDOCODE", "3200");
            Assert.Contains("Collector Chennai", site.Html);
            Assert.DoesNotContain("Treasury Officer, Chennai", site.Html);
            Post(site, "btnDelete", "txtDOCODE", "32002");
            Assert.Equal("32002 Deleted successfully.", site.TextOf("lblMessage1"));
        }

        // The input user's list of drawing officers, edited in the grid row.
        [Fact]
        public void DOMaster_UpdatesAnOfficerInTheGrid()
        {
            Site site = Site.As("u5");
            Site.AssertAt(site, "/Input/InputMain.aspx");
            // The master page is reached by a relative path from the input home page.
            site.Get("../Masters/DOMaster.aspx");
            Site.AssertPageRendered(site);
            // Clicking the row's first link is expected to put it in edit mode, after which its
            // code shows as an input with value="32010".
            Click(site, "32010", "$ctl00");
            // The edit row's first link target ends in ctl00. Removing ctl00 leaves the row's
            // naming prefix, to which the field and link names are added.
            string row = Link(site, "value=\"32010\"", "$ctl00").Replace("ctl00", "");
            string[] values = { "32010", "Superintending Engineer PWD", "PWD Complex", "Chepauk", "Chennai", "G", "Madras" };
            Dictionary<string, string> f = new Dictionary<string, string>();
            // The seven values go to the row's controls ctl02 to ctl08 in order: values[0], 32010,
            // is posted as the prefix plus ctl02, and values[6] as the prefix plus ctl08. A single
            // digit after ctl0 holds only while there are at most eight values.
            for (int i = 0; i < values.Length; i++)
                f[row + "ctl0" + (i + 2)] = values[i];
            // Setting __EVENTTARGET to the row's ctl00 fires that link with the edited fields,
            // without posting any button.
            f["__EVENTTARGET"] = row + "ctl00";
            site.PostBack(f, null, false);
            Assert.Equal("DOCode :32010 updated successfully.", site.TextOf("lblMessage"));
            Assert.Contains("Superintending Engineer PWD", site.Html);
            Assert.Contains("Madras", site.Html);
        }

        // Posts the signature page's form as multipart with an image file, in the site's own session.
        static void Upload(Site site, string fileName, string type, byte[] image)
        {
            // Starts from the hidden fields of the last response so the page's form state goes
            // with the post, then sets the DO code and the save button.
            Dictionary<string, string> form = Site.Hidden(site.Html);
            form["txtDOCode"] = "32010";
            form["btnSave"] = "Save";
            // The boundary must not occur in any field value or in the file bytes.
            string b = "----masters32";
            MemoryStream body = new MemoryStream();
            foreach (KeyValuePair<string, string> f in form)
                Write(body, "--" + b + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            // With no image the file part is left out entirely, which the test uses for the case
            // where no file is chosen.
            if (image != null)
            {
                Write(body, "--" + b + "\r\nContent-Disposition: form-data; name=\"SignImage\"; filename=\"" + fileName + "\"\r\nContent-Type: " + type + "\r\n\r\n");
                body.Write(image, 0, image.Length);
                Write(body, "\r\n");
            }
            // The closing boundary ends with two extra dashes.
            Write(body, "--" + b + "--\r\n");
            HttpWebRequest req = Request(site, site.Url);
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=" + b;
            // The whole body is written before GetResponse. The reply replaces site.Html so TextOf
            // and ValueOf read the new page.
            using (Stream s = req.GetRequestStream())
                body.WriteTo(s);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
                site.Html = r.ReadToEnd();
        }

        static void Write(Stream s, string text)
        {
            // Text parts are encoded as UTF-8, while image bytes are written raw by the caller.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            s.Write(bytes, 0, bytes.Length);
        }

        static HttpWebRequest Request(Site site, Uri uri)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            // The request shares the Site's private cookies field, read by reflection, so it runs
            // in the same session. If that field is renamed, GetField returns null and this line
            // throws.
            req.CookieContainer = (CookieContainer)typeof(Site).GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site);
            return req;
        }

        // A DO's signature uploaded, replaced, shown again by the viewer and deleted.
        [Fact]
        public void DOSignature_KeepsTheUploadedImageAndShowsItAgain()
        {
            Site site = Open("u6", "DOSignature.aspx");
            // The DO code is set through its own postback before any upload, and Upload repeats it
            // in the form.
            Post(site, null, "__EVENTTARGET", "txtDOCode", "txtDOCode", "32010");
            Upload(site, "sign.png", "image/png", Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAgAAAAECAAAAACWpiEsAAAAEklEQVR4nGP4z8AAQej0fzgNAMJhCvak3EXTAAAAAElFTkSuQmCC"));
            Assert.Equal("Data Saved", site.TextOf("lblMessage"));
            byte[] gif = Convert.FromBase64String("R0lGODdhAgABAIAAAAAAAAAAACwAAAAAAgABAIAAAAAAAAACAgQKADs=");
            // A second upload for the same DO replaces the first and reports an update. This GIF
            // is kept to compare with the viewer's output below.
            Upload(site, "sign.gif", "image/gif", gif);
            Assert.Equal("Data Updated", site.TextOf("lblMessage"));
            // a file that is no image is not kept
            Upload(site, "sign.txt", "text/plain", Encoding.ASCII.GetBytes("second signature"));
            Assert.Equal("Select Image File name", site.TextOf("lblMessage1"));
            // Passing nulls sends the form with no file part.
            Upload(site, null, null, null);
            Assert.Equal("Select Image File name", site.TextOf("lblMessage1"));
            // The viewer is fetched with the same cookies, and its content type is compared
            // without any parameters after the semicolon.
            using (WebResponse resp = Request(site, new Uri(Site.Base, "/Masters/DOSignatureView.aspx?doc=32010")).GetResponse())
            {
                Assert.Equal("image/gif", resp.ContentType.Split(';')[0]);
                byte[] shown = new byte[gif.Length];
                // Only gif.Length bytes are read, and they must equal the GIF sent, so neither the
                // text upload nor the empty one changed the stored image.
                new BinaryReader(resp.GetResponseStream()).Read(shown, 0, shown.Length);
                Assert.Equal(gif, shown);
            }
            Post(site, "btnDel", "txtDOCode", "32010");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage"));
        }

        // The master user of DO 32010 maps heads of account to his office; a short DP code is refused.
        [Fact]
        public void DPCodeMas_MasterUserMapsHeadsOfAccountToHisOffice()
        {
            Site site = Site.As("u25");
            // The TO code and DO code lists are each changed by posting their own name as
            // __EVENTTARGET, then cmdLogin is pressed with that DO's password.
            Post(site, null, "__EVENTTARGET", "ddlTOCode", "ddlTOCode", "0101");
            Post(site, null, "__EVENTTARGET", "ddlDOCode", "ddlDOCode", "32010");
            site.PostBack(Fields("ddlDOCode", "32010", "txtPassword", "Ddo@32010"), "cmdLogin", true);
            Site.AssertAt(site, "/Admin/MasterHome.aspx");
            site.Get("../Masters/DPCodeMas.aspx");
            Site.AssertPageRendered(site);
            // Two heads are saved, one with bill nature P and one with C.
            Post(site, "btnSave", "txtdpcode", "205400095AA0101", "cboBillNature", "P");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnSave", "txtdpcode", "220201101AA0203", "cboBillNature", "C");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Assert.Contains("220201101AA0203", site.Html);
            // This code has 14 characters, one short of the 15 required, so an alert refuses it.
            Post(site, "btnSave", "txtdpcode", "220201101AA020", "cboBillNature", "C");
            AssertAlert(site, "Please Enter 15 digit Dpcode");
        }

        // A DP code shared by two bill natures, its description changed and one nature deleted.
        [Fact]
        public void CommonDPCodeDetails_SavesUpdatesAndDeletes()
        {
            Site site = Open("u6", "CommonDPCodeDetails.aspx");
            // The same DP code is saved under nature P and again under nature C, giving two rows.
            Post(site, "btnSave", "txtDPCode", "320010101AA0001", "txtDPDescription", "Common Pay Head", "drpBillTypeNature", "P");
            AssertAlert(site, "Saved Successfully...");
            Post(site, "btnSave", "txtDPCode", "320010101AA0001", "txtDPDescription", "Common Contingent Head", "drpBillTypeNature", "C");
            Click(site, "Common Pay Head", "$ctl00");
            // The update posts no nature and changes the description of the row clicked.
            Post(site, "btnSave", "txtDPCode", "320010101AA0001", "txtDPDescription", "Common Pay Head Changed");
            // The prefix 32001 lists both rows.
            Post(site, "btnSearch", "txtDPCode", "32001");
            Assert.Contains("Common Pay Head Changed", site.Html);
            Assert.Contains("Common Contingent Head", site.Html);
            Click(site, "Common Contingent Head", "lnkDelete");
            AssertAlert(site, "Deleted Successfully...");
            Assert.DoesNotContain("Common Contingent Head", site.Html);
        }

        // A DO's sanction split into quarters with a release; the split must add up.
        [Fact]
        public void DoAllotment_SavesSanctionQuartersAndReleases()
        {
            Site site = Open("u6", "DoAllotmentMas.aspx");
            // Posting txtDocode as the event target loads the DO before any save.
            Post(site, null, "__EVENTTARGET", "txtDocode", "txtDocode", "32010");
            // A sanction of 100000 split into four quarters of 25000, with no reserve and a first
            // release of 25000.
            string[] form = { "txtDocode", "32010", "txtAmt_sanc", "100000", "txtQuarter1", "25000", "txtQuarter2", "25000", "txtQuarter3", "25000",
                "txtQuarter4", "25000", "txtreser", "0", "txtAddl_allot", "0", "txtamt_rele1", "25000", "txtamt_rele2", "0", "txtamt_rele3", "0",
                "txtamt_rele4", "0", "txtRevised", "0", "txtFma", "0", "txtGoNumber", "GO 32", "txtGoValidDate", "31/03/2025", "txtAuthorisedby", "Secretary" };
            Post(site, "btnSave", Join(form, "txtDpcode", "205400095AA0101", "cboBillType", "P"));
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // With txtQuarter4 at 20000 the quarters add up to 95000 against 100000, so the save
            // is refused. The next post, which adds a reserve of 5000, is accepted.
            Post(site, "btnSave", Join(form, "txtDpcode", "220201101AA0203", "cboBillType", "C", "txtQuarter4", "20000"));
            Assert.Equal("Amount Sanctioned is not equal to the sum of the quarter amounts", site.TextOf("lblMessage"));
            Post(site, "btnSave", Join(form, "txtDpcode", "220201101AA0203", "cboBillType", "C", "txtQuarter4", "20000", "txtreser", "5000"));
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // Posting txtDpcode as the event target with both codes loads the saved allotment,
            // whose reserve is then read back.
            Post(site, null, "__EVENTTARGET", "txtDpcode", "txtDocode", "32010", "txtDpcode", "220201101AA0203");
            Assert.Equal("5000", ValueOf(site, "txtreser"));
            Post(site, "btnSearch", "txtDocode", "32010");
            Assert.Contains(">220201101AA0203<", site.Html);
            Assert.Contains(">205400095AA0101<", site.Html);
            // The GO valid date, typed day first, is expected in the grid month first.
            Assert.Contains("03/31/2025", site.Html);
        }

        // Minor, sub and detailed heads saved and edited; a sub-head needs an 11-character MH code.
        [Fact]
        public void BudgetHeads_SaveAndEditMinorSubAndDetailedHeads()
        {
            Site site = Open("u6", "BudMini.aspx");
            Post(site, "btnSave", "txtMH_SM_MI", "320100101", "txtDescr1", "Minor Head One");
            Post(site, "btnSave", "txtMH_SM_MI", "320100102", "txtDescr1", "Minor Head Two");
            Click(site, "Minor Head Two", "$ctl00");
            // Clicking the row loads it, and the update adds a second description line. Both minor
            // heads stay listed.
            Post(site, "btnSave", "txtMH_SM_MI", "320100102", "txtDescr1", "Minor Head Two", "txtDescr2", "Second line");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Assert.Contains("Minor Head One", site.Html);
            Assert.Contains("Second line", site.Html);
            // Each budget page is opened by relative URL in the same session.
            site.Get("BudDet.aspx");
            Post(site, "btnSave", "txtDH_SDH", "3201", "txtDesc1", "Detailed Head 32");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            // Button1 is posted before the row is looked for, and the grid then shows the new
            // detailed head.
            Post(site, "Button1");
            Assert.Contains("Detailed Head 32", site.Html);
            Click(site, "Detailed Head 32", "$ctl00");
            // Only the description is posted for this update.
            Post(site, "btnSave", "txtDesc1", "Detailed Head 32 Edited");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage"));
            Post(site, "btnSave", "txtDH_SDH", "3202", "txtDesc1", "Detailed Head 33");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            site.Get("BudSub.aspx");
            // A seven-digit MH code is refused by an alert, while the accepted codes below have 11
            // digits.
            Post(site, "btnSave", "txtMHCODE", "3201001", "txtADHD", "01", "txtDESC", "Sub head");
            AssertAlert(site, "Please Enter 11 digit Mhcode");
            Post(site, "btnSave", "txtMHCODE", "32010010101", "txtADHD", "01", "txtDESC", "Sub head one");
            Post(site, "btnSave", "txtMHCODE", "32010010102", "txtADHD", "02", "txtDESC", "Sub head two");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            // The prefix 3201 shows the new sub-heads and none of the 205400095AA heads.
            Post(site, "btnSearch", "txtMHCODE", "3201");
            Assert.Contains("Sub head one", site.Html);
            Assert.DoesNotContain("205400095AA", site.Html);
        }

        // The office's control settings changed and shown again; an amount that is not a number is refused.
        [Fact]
        public void ControlMas_UpdatesTheOfficeSettings()
        {
            Site site = Open("u32006", "ControlMas.aspx");
            // The form opens with the office's current settings in its inputs.
            Assert.Contains("value=\"PAO - Masters Test\"", site.Html);
            string[] form = { "txtOffice", "PAO - Masters Test", "cboOfficeType", "PAO", "txtSTOCode", "3201", "txtOfficer1", "Chief PAO",
                "txtOfficer2", "Asst. PAO", "cboBankType", "Banking", "txtTokenYear", "2026", "txtFin_year", "2024-2025", "txtTokenNo", "32000",
                "radhills", "Y", "txtSPF_Amt", "25", "txtSPF_Refund", "10", "txtFA", "6000", "txtCycle_Advance", "500", "txtHBAIns", "180",
                "txtKhadiIns", "10", "txtRetirementAge", "60", "txtAuditLevel", "3", "txtAcct", "" };
            // Every setting is posted, with txtAcct left empty.
            Post(site, "btnSave", form);
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            // Reloading by GET shows the saved values in the inputs.
            site.Get("ControlMas.aspx");
            Assert.Contains("value=\"Chief PAO\"", site.Html);
            Assert.Contains("value=\"6000\"", site.Html);
            Assert.Contains("value=\"32000\"", site.Html);
            // With abc as the SPF amount the save fails, and the standard parse message appears in
            // errmsg.
            Post(site, "btnSave", Join(form, "txtSPF_Amt", "abc"));
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }

        // The office's challan year and last challan and token numbers, saved once and then updated.
        [Fact]
        public void ChallanSetting_SavesAndUpdatesTheLastNumbers()
        {
            Site site = Open("u32006", "ChallanSetting.aspx");
            // The first save creates the office's setting and the second one updates it.
            Post(site, "btnSave", "txtChallanYear", "2026", "txtChallanNo", "32000", "txtTokenNo", "32100");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            site.Get("ChallanSetting.aspx");
            Assert.Contains("value=\"32100\"", site.Html);
            Post(site, "btnSave", "txtChallanYear", "2026", "txtChallanNo", "32005", "txtTokenNo", "32200");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            Post(site, "btnClear");
            // After btnClear, saving 1 and 1 is refused.
            Post(site, "btnSave", "txtChallanYear", "2026", "txtChallanNo", "1", "txtTokenNo", "1");
            Assert.Equal("Saving failed...", site.TextOf("lblMessage"));
        }

        // Financial years added to the list; a repeated or empty year gives the code's messages.
        [Fact]
        public void ManageFinYear_AddsYearsToTheList()
        {
            Site site = Open("u6", "ManageFin_Year.aspx");
            Post(site, "btnSave", "txtYear", "3201");
            // Success and error messages go to separate labels, lblSuccess and lblError.
            Assert.Equal("Financial Year Details Updated Successfully........", site.TextOf("lblSuccess"));
            Post(site, "btnSave", "txtYear", "3202");
            // Both years appear as grid cells.
            Assert.Contains("<td>3201</td>", site.Html);
            Assert.Contains("<td>3202</td>", site.Html);
            // Adding 3202 again gives the update error, and an empty year gives its prompt.
            Post(site, "btnSave", "txtYear", "3202");
            Assert.Equal("Error: In Updation of  Financial Year Details", site.TextOf("lblError"));
            Post(site, "btnSave", "txtYear", "");
            Assert.Equal("Enter Financial Year", site.TextOf("lblError"));
        }

        // The administrator: a search by the DP code alone, with no DO code, lists the DOs mapped to that head.
        [Fact]
        public void DPCodeMas_SearchesByTheDPCodeAlone()
        {
            Site site = Open("u32006", "DPCodeMas.aspx");
            // Before the search the grid lists DO 32011.
            Assert.Contains(">32011<", site.Html);
            // The DO code box is posted empty so the search runs on the DP code alone.
            Post(site, "btnSearch", "txtdocode", "", "txtdpcode", "220201101AA0105");
            Assert.NotEqual("Details not found", site.TextOf("lblMessage"));
            // The result lists DO 32012 and no longer 32011.
            Assert.Contains(">32012<", site.Html);
            Assert.DoesNotContain(">32011<", site.Html);
        }

        // Deleting the only section on the last grid page shows the page before it.
        [Fact]
        public void BillAuditSectionMas_DeletesTheOnlyRowOfTheLastPage()
        {
            Site site = Open("u32006", "BillAuditSectionMas.aspx");
            // Section 3201 K is not on the first grid page.
            Assert.DoesNotContain("Section 3201 K", site.Html);
            // The pager link whose decoded text is > or 2 is found and its target fired. If none
            // matches, the group is empty and an empty target is posted.
            site.PostEvent(Regex.Match(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*)',''\\)\">(>|2)</a>").Groups[1].Value, "");
            Assert.Contains("Section 3201 K", site.Html);
            Click(site, "Section 3201 K", "lnkDelete");
            AssertAlert(site, "Deleted Successfully...");
            // With the only row of the last page deleted, the grid shows the page before it, where
            // Section 3201 J is.
            Assert.Contains("Section 3201 J", site.Html);
            Assert.DoesNotContain("Section 3201 K", site.Html);
        }
    }
}
