/*
 * Acts as a business layer over one CommonDB object. Most public methods pass their arguments
 * unchanged to a CommonDB method of the same or a similar name and return its SqlDataReader,
 * DataTable, DataSet or scalar result as is. The real logic is in the code-allocation passes:
 * FixReceiptSubAccount, FixSubAccount, P2DemandNoAllocation, R2DemandNoAllocation and their AM
 * twins. Each pass loads rows for a date string and treasury code, derives a code per row through
 * lookup helpers and the prefix test in CheckdpWithMhcode, and writes it back through CommonDB
 * update calls. Rows that get no code are added as text blocks to the public strMessage field,
 * which the caller reads after the pass.
 */
using System;
using System.Web;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Security;

namespace bravoDor.BusinessRules
{
    /// <summary>
    /// An instance holds only the data-access object and the message buffer. Each instance
    /// therefore keeps its own growing strMessage, and running several passes on one instance mixes
    /// their reports into a single text.
    /// </summary>
    public class CommonBZ
    {
        /// <summary>
        /// Report of rows left without a code by the Fix and Sort passes. The blocks are joined
        /// with verbatim strings, so each separator is the two characters backslash and n, not a
        /// real newline. Nothing in this class resets the field, so a caller that reuses an
        /// instance must clear it itself between runs.
        /// </summary>
        public string strMessage = "";
        /// <summary>
        /// All database work in the class goes through this single CommonDB object. It is created
        /// by the field initializer when CommonBZ is constructed, and no method replaces it.
        /// </summary>
        CommonDB commonDB = new  CommonDB();

        #region Constructor
        public CommonBZ()
        {

        }
        #endregion

        #region <Token and Bill Details>
        /// <summary>
        /// Returns the CommonDB reader unchanged. Like every SqlDataReader-returning member here,
        /// this class neither reads nor closes the reader, so the caller owns it and must close it.
        /// </summary>
        public SqlDataReader GetFullTokenNo(string TOCode)
        {
            return commonDB.GetFullTokenNo(TOCode);
        }

        /// <summary>
        /// The code string is passed as given, with no trimming, upper-casing or length check in
        /// this layer. The same holds for GetMHCODE below.
        /// </summary>
        public SqlDataReader Getsrsa(string SRSA)
        {
            return commonDB.Getsrsa(SRSA);
        }
        public SqlDataReader GetMHCODE(string Mhcode)
        {
            return commonDB.GetMHCODE(Mhcode);
        }
        /// <summary>
        /// Unlike the reader methods above, this returns a DataTable, so there is no open reader
        /// for the caller to close.
        /// </summary>
        public DataTable GetPreviousTokenDetails(long tokenNo)
        {
            return commonDB.GetPreviousTokenDetails(tokenNo);
        }
        public DataTable ftpinform()
        {
            return commonDB.ftpinform();
        }
        /// <summary>
        /// The treasury code is the only filter sent. Any status or date filtering is left to
        /// CommonDB.BillStausview.
        /// </summary>
        public DataTable BillStausview(string TOCode)
        {
            return commonDB.BillStausview(TOCode);
        }
        public SqlDataReader GetFullDepositNo()
        {
            return commonDB.GetFullDepositNo();
        }

        /// <summary>
        /// The boolean comes straight from CommonDB. userTypeId is only passed through; this layer
        /// does not check it against the token.
        /// </summary>
        public bool CheckLastLevelAuditBillPass(long tokenNo, int userTypeId)
        {
            return commonDB.CheckLastLevelAuditBillPass(tokenNo, userTypeId);
        }

        /// <summary>
        /// All four filters, including the date, reach CommonDB as strings. No parsing or format
        /// check happens here, so the date must already be in the format
        /// CommonDB.GetDetailsFinal_Settlement expects.
        /// </summary>
        public DataSet GetDetailsFinal_Settlement(string TapalNo, string TapalDate, string Status, string TOCode)
        {
            return commonDB.GetDetailsFinal_Settlement(TapalNo, TapalDate, Status, TOCode);
        }

        /// <summary>
        /// Returns nothing. The only sign of failure is an exception thrown by CommonDB, which
        /// passes through unwrapped.
        /// </summary>
        public void MovePassedBillObjections(long tokenNo)
        {
            commonDB.MovePassedBillObjections(tokenNo);
        }

        /// <summary>
        /// To Check the Input Status
        /// </summary>
        /// <returns>bool </returns>
        public bool CheckInputStatus(long tokenNo)
        {
            return commonDB.CheckInputStatus(tokenNo);
        }

        /// <summary>
        /// Returns the ECS status string exactly as CommonDB produces it. This layer gives no
        /// meaning to particular values.
        /// </summary>
        public string GetEcsStatus(long tokenNo)
        {
            return commonDB.GetEcsStatus(tokenNo);
        }

        /// <summary>
        /// To Check whether the Order is Given to the Bill
        /// </summary>
        /// <returns>bool </returns>
        public bool CheckPassOrder(long tokenNo)
        {
            // The CommonDB method called here is CheckPassOrderStatus, whose name differs from
            // this wrapper's.
            return commonDB.CheckPassOrderStatus(tokenNo);
        }

        /// <summary>
        /// To Check whether the Treasury is Given to the Bill
        /// </summary>
        /// <returns>bool </returns>
        public bool CheckInputByStatus(long tokenNo)
        {
            return commonDB.CheckInputByStatus(tokenNo);
        }

        /// <summary>
        /// To Get the Bill Details
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetBillDetailsByTokenNo(long tokenNo)
        {
            // Keyed by the long token number. The caller must close the returned reader.
            return commonDB.GetBillDetailsByTokenNo(tokenNo);

        }
        public DataTable GetDetailsForRevert(long tokenNo, string revertType, string ecsBatch)
        {
            // The revert type and the ECS batch go through as strings. Which combination CommonDB
            // accepts is decided there, not here.
            return commonDB.GetDetailsForRevert(tokenNo, revertType, ecsBatch);

        }

        public DataTable Bill_Reverted_Details(string FromDate, string ToDate)
        {
            // The date range is sent as two strings with no order or format check. A reversed
            // range is passed through as given.
            return commonDB.Bill_Reverted_Details ( FromDate,  ToDate);
        }
        /// <summary>
        /// The token number is a string here, while most token methods in this class take a long.
        /// It is forwarded without conversion, and the returned string is whatever CommonDB
        /// reports.
        /// </summary>
        public string RevertEcsbyTokenNo(string tokenNo,string ecsBatch,string BillStatus, string User, string Remarks)
        {
            return commonDB.RevertEcsbyTokenNo(tokenNo,ecsBatch,BillStatus,User,Remarks);
        }
        /// <summary>
        /// Arguments are passed in the same order as declared. Old_Billstatus and New_Billstatus
        /// are both plain strings, so swapping them at the call site raises no error at this layer.
        /// </summary>
        public string RevertAuditInsert(string TokenNo, string BillAmount, string Old_EcsBatch, string Old_Billstatus,
                                        string Old_SettlementDate, string New_Billstatus, string User, string Remarks, string machine_ip)
        {
            return commonDB.RevertAuditInsert(TokenNo,BillAmount,Old_EcsBatch,Old_Billstatus,Old_SettlementDate,
                            New_Billstatus,User,Remarks,machine_ip);
        }
        /// cps upload
         public SqlDataReader GetBillmonthandYear(string tokenNo)
        {
            // Takes the token number as a string rather than a long and returns an open reader the
            // caller must close.
            return commonDB.GetBillmonthandYear(tokenNo);

        }
        /// <summary>
        /// Calls CommonDB.GetBillDetailsBychallnno, whose spelling differs from this method's name.
        /// The challan number is passed as a long.
        /// </summary>
        public SqlDataReader GetBillDetailsByChallanno(long challanno)
        {

        
            return commonDB.GetBillDetailsBychallnno(challanno);

        }
        /// <summary>
        /// Both this method and Gettotvouchers take a code and a date string and return readers.
        /// They differ only in the CommonDB call they make.
        /// </summary>
        public SqlDataReader Gettotchallans(string mhcode, string dt)
        {
            return commonDB.Gettotchallans(mhcode, dt);

        }
        public SqlDataReader Gettotvouchers(string mhcode, string dt)
        {
            return commonDB.Gettotvouchers(mhcode, dt);

        }

        /// <summary>
        /// To Get Breakups
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetR2Breakups(long challanno)
        {
            // The three Breakups methods each map to the matching CommonDB RecordstoVerify call
            // for R2, R3 or R4. Each is keyed by the challan number and returns a filled
            // DataTable.
            return commonDB.GetR2RecordstoVerify(challanno);

        }

        public DataTable GetR3Breakups(long challanno)
        {
            return commonDB.GetR3RecordstoVerify(challanno);

        }

        public DataTable GetR4Breakups(long challanno)
        {
            return commonDB.GetR4RecordstoVerify(challanno);

        }


        /// <summary>
        /// To Get the NSD Bill Details
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetNSDBillDetailsByTokenNo(long tokenNo)
        {
            // Same token key as GetBillDetailsByTokenNo, but it reads through
            // CommonDB.GetNSDBillDetailsByTokenNo.
            return commonDB.GetNSDBillDetailsByTokenNo(tokenNo);

        }

        /// <summary>
        /// To Get the P1 Details
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetP1DetailsByTokenNo(long tokenNo)
        {
            return commonDB.GetP1DetailsByTokenNo(tokenNo);

        }

        /// <summary>
        /// To Get the Deposit Details - Fund and AG Group Details
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetIndgroupname(string TOCode )
        {
            // The only key is the treasury code, whatever the summary above suggests about the
            // details returned.
            return commonDB.GetIndgroupname(TOCode);

        }

        /// <summary>
        /// To Get the Input Date by TokenNo
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetInpdateByTokenNo(long tokenNo, string TOCode)
        {
            // Needs both the token number and the treasury code. Both are forwarded as given.
            return commonDB.GetInpdateByTokenNo(tokenNo, TOCode);

        }

        /// <summary>
        /// To Get the SANO from P2
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetSANofromCn(long tokenNo)
        {
            // Returns an open reader keyed by the token number.
            return commonDB.GetSANofromCn(tokenNo);

        }
        #endregion
        #region <Mentioned by - PHASE II>

        /// <summary>
        /// To Get GPF Suffix
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetGpfSuffix()
        {
            // Takes no arguments, so the reader holds whatever set CommonDB.GetGpfSuffix returns
            // for every caller.
            return commonDB.GetGpfSuffix();

        }

        /// <summary>
        /// To Get Gpf Detail By GPFNo and GPFSuffix
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GpfNumDetail(string GPFNO, string gpfSuffix)
        {
            // Both parts of the GPF key are strings and are passed without trimming.
            return commonDB.GpfNumDetail(GPFNO, gpfSuffix);

        }
        /// <summary>
        /// To Get the GetSAN from Suffix
        /// </summary>
        /// <returns>string</returns>
        public String fnGetSANofrmSuffix(long TokenNo)
        {
            // Returns a plain string rather than a reader, so there is nothing for the caller to
            // close.
            return commonDB.fnGetSANofrmSuffix(TokenNo);
        }
        /// <summary>
        /// To Get the GPF Details by TokenNo
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GpfDetailsByTokenNo(long tokenNo)
        {
            // Keyed by the long token number. The caller must close the reader.
            return commonDB.GpfDetailsByTokenNo(tokenNo);

        }

        #endregion

        #region <Bill Verification Screen>

        public SqlDataReader GetBillTypeDesc(string BillType)
        {
            // The bill type code is forwarded unchanged. The reader holds the description rows
            // CommonDB finds.
            return commonDB.GetBillTypeDesc(BillType);
        }

        /// <summary>
        /// To Get the Set of Records for Look-Up
        /// </summary>
        /// <param name="spName">Specify Stored Procesdure Name</param>
        /// <param name="parameterValues">Specify Parameters Array</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetRecords4LookUp(string spName, params Object[] parameterValues)
        {
            // The stored procedure name and the parameter values come from the caller and are
            // passed as is. Calling with no values hands CommonDB an empty array, as params arrays
            // do.
            return commonDB.GetRecords4LookUp(spName, parameterValues);

        }

        /// <summary>
        /// To Get Pensioners Type From Ref_BillTypeSub1
        /// </summary>
        /// <param name="billType">String </param>
        /// <param name="billCategory">Int</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetBillSub1(string billType, int billCategory)
        {
            // GetBillSub1 and GetBillSub2 take the same two arguments and differ only in the
            // CommonDB call.
            return commonDB.GetBillSub1(billType, billCategory);
        }

        /// <summary>
        /// To Get Pensioners Type BY Code From Ref_BillTypeSub1
        /// </summary>
        /// <param name="Code">String </param>
        /// <param name="BillType">String</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetBillSub1ByCode(string Code, string BillType)
        {
            // The arguments here are code first, then bill type, unlike GetBillSub1, whose bill
            // type comes first.
            return commonDB.GetBillSub1ByCode(Code, BillType);
        }


        /// <summary>
        /// To Get BillType - Sub2
        /// </summary>
        /// <param name="billType">String </param>
        /// <param name="billCategory">Int</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetBillSub2(string billType, int billCategory)
        {
            return commonDB.GetBillSub2(billType, billCategory);
        }

        /// <summary>
        /// To Check Whether the Bill for Process or Not
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>string</returns>
        public string CheckBillStatus4Process(long tokenNo, short userTypeId)
        {
            // The returned string is the check outcome from CommonDB. This layer adds no meaning
            // to it, so callers must compare it against CommonDB's values.
            return commonDB.CheckBillStatus4Process(tokenNo, userTypeId);
        }

        public string CheckBillStatus4OnlineProcess(long tokenNo, short userTypeId)
        {
            // Online counterpart of CheckBillStatus4Process, with the same arguments and the same
            // pass-through of the string result.
            return commonDB.CheckBillStatus4OnlineProcess(tokenNo, userTypeId);
        }

        /// <summary>
        /// To Check Whether the Bill can be Edited or Not
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>string</returns>
        public string CheckBillStatus4Edit(long tokenNo, short userTypeID, string userID)
        {
            // The edit check also carries the user id, unlike the process checks above.
            return commonDB.CheckBillStatus4Edit(tokenNo, userTypeID, userID);
        }

        /// <summary>
        /// To Check whether the Audit-2 Bill (With MH Code) can be Edited 
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>string</returns>
        public string CheckBillStatus4Audit2Edit(long tokenNo, short userTypeID, string userID)
        {
            // The Audit-2, Audit-3 and Audit-4 edit checks share one signature. Each calls its own
            // CommonDB method.
            return commonDB.CheckBillStatus4Audit2Edit(tokenNo, userTypeID, userID);
        }

        /// <summary>
        /// To Check whether the Audit-3 Bill (With MH Code) can be Edited 
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>string</returns>
        public string CheckBillStatus4Audit3Edit(long tokenNo, short userTypeID, string userID)
        {
            return commonDB.CheckBillStatus4Audit3Edit(tokenNo, userTypeID, userID);
        }

        /// <summary>
        /// To Check whether the Audit-4 Bill (With MH Code) can be Edited 
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>string</returns>
        public string CheckBillStatus4Audit4Edit(long tokenNo, short userTypeID, string userID)
        {
            return commonDB.CheckBillStatus4Audit4Edit(tokenNo, userTypeID, userID);
        }

        /// <summary>
        /// To Update Pass Bill
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>bool</returns>
        public bool DoBillPass(long tokenNo, short statusCode)
        {
            // The status code is a short. It is forwarded as given and not checked against any
            // known set here.
            return commonDB.DoBillPass(tokenNo, statusCode);
        }

        /// <summary>
        /// To Update Nil  Pass Bill
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>bool</returns>
        public bool DoNillBillPass(long tokenNo, string passeddate)
        {
            // The pass date is a string and is not parsed in this layer.
            return commonDB.DoNillBillPass(tokenNo, passeddate);
        }

        /// <summary>
        /// To Get Form Url
        /// </summary>
        /// <param name="billType">String</param>
        /// <returns>string</returns>
        public string GetFormUrl(string billType)
        {
            // Returns the form URL string from CommonDB for the bill type.
            return commonDB.GetFormUrl(billType);
        }

        /// <summary>
        /// To Get AdjBudget
        /// </summary>
        /// <param name="billsub1">String</param>
        /// <returns>string</returns>
        public string GetAdjbudget(string billsub1)
        {
            // Keyed by the billsub1 string. The result string comes straight from CommonDB.
            return commonDB.GetAdjbudget(billsub1);
        }
        #endregion

        #region <Bill Validation>

        public bool CheckReportRecords(string txtdateTr, string stocode)
        {
            // Takes the same date string and treasury code as the allocation passes below. It
            // returns only whether CommonDB finds records.
            return commonDB.CheckReportRecords(txtdateTr, stocode);
        }

        public DataTable GetlistofObjectionTokens(string transDate)
        {
            // Keyed only by the transaction date string.
            return commonDB.GetlistofObjectionTokens(transDate);
        }

        public DataTable ObjectionList4Print(long TokenNo, int userTypeid)
        {
            // userTypeid is an int here, while the status checks above take a short.
            return commonDB.ObjectionList4Print(TokenNo, userTypeid);
        }

        /// <summary>
        /// Runs the receipt sub-account pass. It loads the R1 rows for the date and treasury code
        /// and, by nature, derives a sub-account for each row. Results are written through the
        /// CommonDB update calls, and a report block is added for each row that gets none. After
        /// each R1 row it runs SortR3Refund over the whole R3 refund set, so with N R1 rows that
        /// pass runs N times, and with no R1 rows it does not run. The first exception ends the
        /// loop and is rethrown as an ApplicationException.
        /// </summary>
        public void FixReceiptSubAccount(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            string spdc4 = "";
            // BFX marks a row that took the F, X or C path. For such a row, the FX update or the
            // second report block below applies.
            bool BFX = false;
            try
            {
                // Each row must have Nature, ChallanNo, DPCode and GPay columns, which are read by
                // name. A missing column throws and ends the pass.
                DataTable dtRecords = commonDB.GetR1Records(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {

                        // Nature is upper-cased, so lower-case values match too. A nature other
                        // than F, X, C, U or R leaves strdpcode empty, because it was cleared at
                        // the end of the previous row, and the row is reported.
                        switch (dtr["Nature"].ToString().ToUpper())
                        {
                            case "F":
                            case "X":
                            case "C":

                                // The candidate from GetdpCodeForFX may be an RN code, a code from
                                // the 15-digit lookup, or the row's own DPCode. That candidate is
                                // then mapped to a sub-account.
                                spdc4 = GetdpCodeForFX(dtr["ChallanNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strdpcode = SubAccountNumber(spdc4);
                                BFX = true;
                                break;
                            case "U":
                            case "R":
                                // For U and R rows, the candidate is the DP code that GetR2Records
                                // returns for the challan, not the row's own DPCode.
                                strdpcode = GetdpCodeForUR(dtr["ChallanNo"].ToString());
                                strdpcode = SubAccountNumber(strdpcode);
                                break;
                        }

                        // An empty result is reported rather than written. It can come from no
                        // prefix match, from an error swallowed inside SubAccountNumber, or from
                        // an unknown nature.
                        if (strdpcode.Length <= 0)
                        {
                            // Block layout: an opening separator, then lines for challan, DP code,
                            // nature and gross pay, each ended by a literal backslash-n, then a
                            // dashed line.
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No  : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            string sbdc = "";
                            // Only U rows get the SRSA update, and only when DPCode does not start
                            // with 7610, 7615 or 8658. For example, a U row whose DPCode starts
                            // 0049 is updated, and one starting 7615 is not. A DPCode shorter than
                            // four characters throws here.
                            if (dtr["Nature"].ToString().ToUpper() == "U")
                            {
                                sbdc = dtr["DPCode"].ToString().Substring(0, 4);
                                switch (sbdc)
                                {
                                    case "7610":
                                    case "7615":
                                    case "8658":
                                        break;
                                    default:
                                        // ChallanNo is converted through its string form. A
                                        // non-numeric or empty value throws FormatException and
                                        // ends the whole pass.
                                        commonDB.UpdateR1SRSANo(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                                        break;
                                }
                            }
                            // Every resolved row gets this update. For U rows it comes after the
                            // SRSA update.
                            commonDB.UpdateReceiptSubAccountNo(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                        }

                        // Resolved F, X and C rows also get the FX update. Clearing BFX here stops
                        // the second report block below from running for them.
                        if (BFX && strdpcode != "")
                        {
                            commonDB.UpdateSubAccountNoForFX(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                            BFX = false;
                        }
                        // strdpcode is cleared before the next test, so that test depends on BFX
                        // alone. It holds only for an F, X or C row whose sub-account came back
                        // empty, and such a row gets a second report block on top of the one
                        // written above.
                        strdpcode = "";

                        if (BFX && strdpcode == "")
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No  : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                            BFX = false;
                        }
                        // This call sits inside the foreach, so it runs once per R1 row, each time
                        // over the full set from GetR3RecordsForRefund.
                        SortR3Refund(txtdateTr, stocode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text is kept. The original exception is not attached as an
                // inner exception, so its type and stack trace do not reach the caller.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Maps each R3 refund row's DPCode straight through SubAccountNumber and stores the result
        /// with UpdateR3ForRefund. Unresolved rows are reported with challan and DP code only,
        /// without nature or gross pay. Because the R1 pass calls this once per R1 row, an
        /// unresolved R3 row is added to strMessage once for each such call.
        /// </summary>
        private void SortR3Refund(string txtdateTr, string stocode)
        {
            string strdpcode = "";

            try
            {
                DataTable dtRecords = commonDB.GetR3RecordsForRefund(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        strdpcode = SubAccountNumber(dtr["DPCode"].ToString());
                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No    : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @"   DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            // After a successful update the variable is cleared, so each row
                            // starts empty.
                            commonDB.UpdateR3ForRefund(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                            strdpcode = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// AM twin of SortR3Refund. It follows the same flow through GetR3RecordsForRefundAM,
        /// SubAccountNumberAM and UpdateR3ForRefundAM, and it is called only from
        /// FixReceiptSubAccountAM.
        /// </summary>
        private void SortR3RefundAM(string txtdateTr, string stocode)
        {
            string strdpcode = "";

            try
            {
                DataTable dtRecords = commonDB.GetR3RecordsForRefundAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        strdpcode = SubAccountNumberAM(dtr["DPCode"].ToString());
                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No    : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @"   DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            commonDB.UpdateR3ForRefundAM(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                            strdpcode = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Returns whatever GetR2Records gives for the challan number string. A failure is
        /// rethrown, so it ends the calling pass instead of showing up as an empty, reported code.
        /// </summary>
        private String GetdpCodeForUR(string sChallanNo)
        {
            string strdpcode = "";

            try
            {
                strdpcode = commonDB.GetR2Records(sChallanNo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            return strdpcode;
        }
        /// <summary>
        /// AM twin of GetdpCodeForUR. It reads through GetR2RecordsAM and also rethrows on failure.
        /// </summary>
        private String GetdpCodeForURAM(string sChallanNo)
        {
            string strdpcode = "";

            try
            {
                strdpcode = commonDB.GetR2RecordsAM(sChallanNo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            return strdpcode;
        }
        /// <summary>
        /// Chooses the code to map for an F, X or C receipt in three steps. If DPCode starts with
        /// one of the listed prefixes and the challan's RN record is non-empty, the RN record wins.
        /// Otherwise, for nature C only, a Get15digitDpcode result longer than four characters is
        /// used. Otherwise the row's DPCode is returned unchanged. Example: DPCode starting 8001,
        /// nature F, empty RN result gives the DPCode itself.
        /// </summary>
        private string GetdpCodeForFX(string sChallanNo, string strdpcode, string sNature)
        {
            string sbdc = "";
            string dpcode = "";

            try
            {
                // A DPCode shorter than four characters throws here. The catch rethrows it, so the
                // whole R1 pass stops.
                sbdc = strdpcode.Substring(0, 4);
                switch (sbdc)
                {
                    case "7610":
                    case "7615":
                    case "8001":
                    case "8009":
                    case "8658":
                    case "8672":
                    case "0235":
                    case "0216":
                    case "0049":
                    case "0075":
                    case "8443":
                    case "8782":    // Agriculture & Village Development 
                    case "8342":    // Dairy & Animal Science Education
                    case "8031":    // Food & Consumer Affairs
                        sbdc = commonDB.GetRNRecords(sChallanNo);
                        break;
                    default:
                        // Prefixes outside the list skip the RN lookup entirely and go straight to
                        // the nature test.
                        sbdc = "";
                        break;
                }

                if (sbdc.Length > 0)
                {
                    return sbdc;
                }
                // Only nature C reaches the 15-digit lookup. F and X rows go straight to the
                // fallback.
                if (sNature.ToString().ToUpper() == "C")
                {
                    dpcode = commonDB.Get15digitDpcode(sChallanNo);
                    // A result of four characters or fewer, including an empty one, counts as no
                    // code.
                    if (dpcode.Length > 4)
                    {
                        return dpcode;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            // Fallback: the row's own DPCode, which SubAccountNumber then tries to match.
            return strdpcode;

        }

        /// <summary>
        /// AM twin of GetdpCodeForFX with the same decision order and prefix list. RN records are
        /// read through GetRNRecordsAM, while the nature-C step calls the same Get15digitDpcode as
        /// the non-AM path.
        /// </summary>
        private string GetdpCodeForFXAM(string sChallanNo, string strdpcode, string sNature)
        {
            string sbdc = "";
            string dpcode = "";

            try
            {
                sbdc = strdpcode.Substring(0, 4);
                switch (sbdc)
                {
                    case "7610":
                    case "7615":
                    case "8001":
                    case "8009":
                    case "8658":
                    case "8672":
                    case "0235":
                    case "0216":
                    case "0049":
                    case "0075":
                    case "8443":
                    case "8782":    // Agriculture & Village Development 
                    case "8342":    // Dairy & Animal Science Education
                    case "8031":    // Food & Consumer Affairs
                        sbdc = commonDB.GetRNRecordsAM(sChallanNo);
                        break;
                    default:
                        sbdc = "";
                        break;
                }

                if (sbdc.Length > 0)
                {
                    return sbdc;
                }
                if (sNature.ToString().ToUpper() == "C")
                {
                    dpcode = commonDB.Get15digitDpcode(sChallanNo);
                    if (dpcode.Length > 4)
                    {
                        return dpcode;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            return strdpcode;

        }

        /// <summary>
        /// Payment-side counterpart of the receipt pass. It loads P1 rows, derives a sub-account
        /// per row by nature, writes it with UpdateSubAccountNo and reports rows that get none. O,
        /// S and Q rows also get a second code, written by UpdateSubAccountNoForOSQ. After the
        /// loop, and even when there are no P1 rows, SortP4CROR runs once.
        /// </summary>
        public void FixSubAccount(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            string strsrsano = "";
            string spdc4 = "";
            bool BSOQ = false;

            try
            {
                // Rows must have Nature, TokenNo, DPCode and GPay columns. TokenNo is the key for
                // every update in this pass.
                DataTable dtRecords = commonDB.GetP1Records(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        switch (dtr["Nature"].ToString().ToUpper())
                        {
                            // P, W, G and U rows map their own DPCode directly.
                            case "P":
                            case "W":
                            case "G":
                            case "U":
                                strdpcode = SubAccountNumber(dtr["DPCode"].ToString());
                                break;
                            // O, S and Q rows need two lookups. The main sub-account comes from
                            // SubAccountNumberForSOQ, and a second one, kept in strsrsano, comes
                            // from the P2 lookup in SubAccountNumberForSOQII. Each is mapped
                            // through SubAccountNumber on its own, so one can resolve while the
                            // other does not.
                            case "O":
                            case "S":
                            case "Q":
                                spdc4 = SubAccountNumberForSOQ(dtr["TokenNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strdpcode = SubAccountNumber(spdc4);
                                spdc4 = SubAccountNumberForSOQII(dtr["TokenNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strsrsano = SubAccountNumber(spdc4);
                                BSOQ = true;
                                break;
                            // C rows map the code GetP4Records returns for the token, not the
                            // row's DPCode.
                            case "C":
                                spdc4 = commonDB.GetP4Records(dtr["TokenNo"].ToString());
                                strdpcode = SubAccountNumber(spdc4);
                                break;
                        }

                        // An unknown nature leaves strdpcode empty from the previous row's reset,
                        // so the row is reported.
                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            commonDB.UpdateSubAccountNo(Convert.ToInt64(dtr["TokenNo"].ToString()), strdpcode);
                            strdpcode = "";
                        }

                        // The second code is written only when it resolved. Clearing BSOQ here
                        // skips the report below.
                        if (BSOQ && strsrsano != "")
                        {
                            commonDB.UpdateSubAccountNoForOSQ(Convert.ToInt64(dtr["TokenNo"].ToString()), strsrsano);
                            strsrsano = "";
                            BSOQ = false;
                        }

                        // Unlike the receipt pass, strsrsano is not cleared before this test. The
                        // block therefore runs exactly when an O, S or Q row's second code came
                        // back empty, even if its main code was written above.
                        if (BSOQ && strsrsano == "")
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strsrsano = "";
                            BSOQ = false;
                        }

                    }

                }
                // for P4 OBJ
                SortP4CROR(txtdateTr, stocode);
            }
            catch (Exception ex)
            {
                // Any failure, including one inside SortP4CROR, surfaces as an
                // ApplicationException carrying only the original message.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// For each P2 row, takes the first 11 characters of DPCode and gets a code for them from
        /// GetADHDCode. The result is written with UpdateP2AdhdCode together with the full DPCode.
        /// Nothing is added to strMessage.
        /// </summary>
        public void P2DemandNoAllocation(string txtdateTr, string stocode)
        {
            string sDemandNo = "";
            try
            {
                DataTable dtRecords = commonDB.GetP2RecordsForDemand(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        // Example: a 15-character DPCode is cut to its first 11 characters for the
                        // lookup, while the full 15-character value goes to the update. A DPCode
                        // shorter than 11 characters throws and ends the loop, and updates already
                        // made for earlier rows are not undone here.
                        sDemandNo = GetADHDCode(dtr["DPCode"].ToString().Substring(0, 11));
                        commonDB.UpdateP2AdhdCode(Convert.ToInt64(dtr["TokenNo"].ToString()), dtr["DPCode"].ToString(), sDemandNo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Receipt-side twin of P2DemandNoAllocation. It reads R2 rows, uses the same 11-character
        /// rule and updates by ChallanNo through UpdateR2AdhdCode.
        /// </summary>
        public void R2DemandNoAllocation(string txtdateTr, string stocode)
        {
            string sDemandNo = "";
            try
            {
                DataTable dtRecords = commonDB.GetR2RecordsForDemand(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        sDemandNo = GetADHDCode(dtr["DPCode"].ToString().Substring(0, 11));
                        commonDB.UpdateR2AdhdCode(Convert.ToInt64(dtr["ChallanNo"].ToString()), dtr["DPCode"].ToString(), sDemandNo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// On failure it adds the 11-character code to the message. The caller's catch wraps it
        /// again, so the final message still contains that code.
        /// </summary>
        private string GetADHDCode(string dpcode)
        {
            try
            {
                return commonDB.GetADHDCode(dpcode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "Error from GetADHDCode - " + dpcode);
            }
        }

        /// <summary>
        /// Uses the same failure wording as GetADHDCode, so failures on the AM and non-AM paths
        /// produce identical text apart from the code.
        /// </summary>
        private string GetADHDCodeAM(string dpcode)
        {
            try
            {
                return commonDB.GetADHDCodeAM(dpcode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "Error from GetADHDCode - " + dpcode);
            }
        }

        /// <summary>
        /// Maps the DPCode of each row from GetP4RecordsForCROR through SubAccountNumber.
        /// UpdateP4CRORRecords receives both the sub-account and the original DPCode. Unresolved
        /// rows are reported with token number and DP code only.
        /// </summary>
        private void SortP4CROR(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            try
            {
                DataTable dtRecords = commonDB.GetP4RecordsForCROR(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        strdpcode = SubAccountNumber(dtr["DPCode"].ToString());
                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            commonDB.UpdateP4CRORRecords(Convert.ToInt64(dtr["TokenNo"].ToString()), strdpcode, dtr["DPCode"].ToString());
                            strdpcode = "";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The result depends only on the token number. It is the P2 lookup, the same one
        /// SubAccountNumberForSOQ falls back to. Unlike that method, it rethrows failures, which
        /// ends the pass.
        /// </summary>
        private string SubAccountNumberForSOQII(string sTokenNo, string strdpcode, string sNature)
        {
            try
            {
                return commonDB.GetP2Records(sTokenNo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Chooses the candidate code for an O, S or Q payment. Nature S always tries GetCNRecords,
        /// while O and Q try it only when DPCode starts with one of six prefixes. An empty CN
        /// result, or no CN lookup at all, falls back to GetP2Records. Any exception gives an empty
        /// string instead of stopping the pass, so the row ends up reported.
        /// </summary>
        private string SubAccountNumberForSOQ(string sTokenNo, string strdpcode, string sNature)
        {
            string sbdc = "";
            string spdc4 = "";

            try
            {
                // This runs before the nature test, so a DPCode under four characters throws even
                // for S rows, and the method returns an empty string.
                sbdc = strdpcode.Substring(0, 4);
                if (sNature.ToUpper() == "S")
                {
                    spdc4 = commonDB.GetCNRecords(sTokenNo);
                }
                else
                {
                    switch (sbdc)
                    {
                        case "7610":
                        case "7615":
                        case "8001":
                        case "8009":
                        case "8658":
                        case "8672":
                            spdc4 = commonDB.GetCNRecords(sTokenNo);
                            break;
                        default:
                            spdc4 = "";
                            break;
                    }
                }
                // A non-empty CN record wins, and the P2 fallback is not consulted.
                if (spdc4.Length > 0)
                {
                    return spdc4;
                }

                spdc4 = commonDB.GetP2Records(sTokenNo);

                return spdc4;
            }
            catch (Exception ex)
            {
                // The failure ends as an empty code, which the caller reports.
                spdc4 = ex.Message;
                return "";
            }
        }


        /// <summary>
        /// Maps a DP code to a sub-account. SubAccountSort returns candidate rows, and the first
        /// one, in CommonDB's order, whose mhcode is a prefix of the trimmed DP code wins. No rows,
        /// no match or any exception gives an empty string. Example: for DP code 12345678901 with
        /// candidates 1234567 then 123456, the first is skipped because length seven is not
        /// handled, and the second matches on six characters.
        /// </summary>
        public string SubAccountNumber(string strdpcode)
        {
            string strActualDPCode = "";
            DataTable dtSubAccountList;
            try
            {
                dtSubAccountList = commonDB.SubAccountSort(strdpcode);
                if (dtSubAccountList.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtSubAccountList.Rows)
                    {
                        if (CheckdpWithMhcode(strdpcode.Trim(), dtr["mhcode"].ToString().Trim()))
                        {
                            // The value is read by position, so the sub-account must be the first
                            // column of SubAccountSort's result. mhcode, by contrast, is read by
                            // name.
                            strActualDPCode = dtr[0].ToString();
                            return strActualDPCode;
                        }

                    }
                }
                return strActualDPCode;
            }
            catch (Exception ex)
            {
                // Any error, including one rethrown by CheckdpWithMhcode, ends the search with an
                // empty result, even when a later candidate row would have matched.
                strActualDPCode = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Tests whether mhcode is a prefix of the DP code, but only for mhcode lengths 4, 6, 9, 11
        /// and 14. Any other length returns false. Example: DP code 1234567890123 with mhcode
        /// 123456789 compares the first nine characters and returns true. A DP code shorter than
        /// mhcode makes Substring throw, and the exception is rethrown as an ApplicationException.
        /// </summary>
        private bool CheckdpWithMhcode(string sdpcode, string smhcode)
        {
            int iLength;
            try
            {
                iLength = smhcode.Length;
                switch (iLength)
                {
                    case 11:
                        if (sdpcode.Substring(0, 11) == smhcode)
                        {
                            return true;
                        }
                        break;
                    case 9:
                        if (sdpcode.Substring(0, 9) == smhcode)
                        {
                            return true;
                        }
                        break;
                    case 6:
                        if (sdpcode.Substring(0, 6) == smhcode)
                        {
                            return true;
                        }
                        break;
                    case 4:
                        if (sdpcode.Substring(0, 4) == smhcode)
                        {
                            return true;
                        }
                        break;
                    // Lengths 5 and 10 are listed but only break, so they return false just like
                    // unlisted lengths.
                    case 5:
                    case 10:
                        break;
                    case 14:
                        if (sdpcode.Substring(0, 14) == smhcode)
                        {
                            return true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }
            return false;
        }


        #endregion

        #region <BILLDETAILSENTRY>

        public SqlDataReader CheckBillStatus4InputProcess(long tokenNo, short userTypeID)
        {
            // Returns an open reader with the input-process check result. The caller reads and
            // closes it.
            return commonDB.CheckBillStatus4InputProcess(tokenNo, userTypeID);

        }

        public SqlDataReader CheckBillStatus4InputEdit(long tokenNo, short userTypeID, string userId)
        {
            // Same check as above for editing, with the user id added.
            return commonDB.CheckBillStatus4InputEdit(tokenNo, userTypeID, userId);

        }

        /// <summary>
        /// To Check Whether the Input-Verify or Not
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader CheckBillStatus4InputVerify(long tokenNo, short userTypeID, string userId, string status)
        {
            // The status string is forwarded unchanged alongside the token, user type and user id.
            return commonDB.CheckBillStatus4InputVerify(tokenNo, userTypeID, userId, status);
        }

        /// <summary>
        /// To get P2 Details to copy to P1
        /// </summary>
        /// <param name="nature"></param>
        /// <returns></returns>
        public SqlDataReader GetRefP2ByNature(string nature)
        {
            // The nature code selects the reference P2 rows. No validation of it happens here.
            return commonDB.GetRefP2ByNature(nature);
        }

        public SqlDataReader GetRefP2ByNatureForMHChange(string billytpe)
        {
            // Takes a bill type, not a nature, whatever the similar name suggests.
            return commonDB.GetRefP2ByNatureForMHChange(billytpe);
        }

        public bool MHCodeChangeHistoryIns(string xmlText4P1, long TokenNo, string DOCode, string DPCode, string BillType, long BillAmount, string ChangedBy, string ApprovedBy)
        {
            // Forwards the XML text with the bill's identifying fields. BillAmount is a long here,
            // while RevertAuditInsert takes amounts as strings.
            return commonDB.MHCodeChangeHistoryIns(xmlText4P1, TokenNo, DOCode, DPCode, BillType, BillAmount, ChangedBy, ApprovedBy);
        }

        public bool UpdateTableAfterMHChange(long TokenNo, string userid)
        {
            // This method and RollBackMHChangeDetails are separate calls, and this class does not
            // run them in any order. The caller decides whether to roll back after a failed
            // update.
            return commonDB.UpdateTableAfterMHChange(TokenNo, userid);
        }

        public bool RollBackMHChangeDetails(long TokenNo)
        {
            return commonDB.RollBackMHChangeDetails(TokenNo);
        }

        public bool Check4DigitDPCode(string MHCode, string nature)
        {
            // Returns the boolean from CommonDB for the MH code and nature pair.
            return commonDB.Check4DigitDPCode(MHCode, nature);
        }
        #endregion

        #region<FILES UPLOAD>
        /// <summary>
        /// Get the Reference table RefP3 Records
        /// </summary>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetAllRefP3()
        {
            // Parameterless. It returns the whole reference set as an open reader.
            return commonDB.GetAllRefP3();
        }
        public SqlDataReader getfileinfo(string TOCode, string FTPConnection)
        {
            // The FTP connection value is a plain string passed through with the treasury code.
            return commonDB.getfileinfo(TOCode, FTPConnection);
        }

        public SqlDataReader GetRefP3AllRSANo()
        {
            return commonDB.GetRefP3AllRSANo();
        }

        /// <summary>
        /// To Get P2 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P2Get(long tokenNo)
        {
            // P2, P3 and P4 Get and their AM versions come in pairs keyed by token number. Each AM
            // method calls the CommonDB method with AM in its name.
            return commonDB.P2Get(tokenNo);

        }

        /// <summary>
        /// To Get AM P2 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P2AMGet(long tokenNo)
        {
            return commonDB.P2AMGet(tokenNo);

        }

        /// <summary>
        /// To Get P3 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P3Get(long tokenNo)
        {
            return commonDB.P3Get(tokenNo);

        }

        /// <summary>
        /// To Get AM P3 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P3AMGet(long tokenNo)
        {
            return commonDB.P3AMGet(tokenNo);

        }

        /// <summary>
        /// To Get P4 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P4Get(long tokenNo)
        {
            return commonDB.P4Get(tokenNo);

        }

        /// <summary>
        /// To Get AM P4 Details by TokenNo
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader P4AMGet(long tokenNo)
        {
            return commonDB.P4AMGet(tokenNo);

        }

        // For P3 Partial o/s checking
        public bool DoRefPenCheck(string dpcode)
        {
            // Takes a DP code and returns CommonDB's boolean unchanged.
            return commonDB.DoRefPenCheck(dpcode);
        }

        public string GetDPCode4SANo(string SANo)
        {
            // Returns the DP code string CommonDB finds for the SA number.
            return commonDB.GetDPCode4SANo(SANo);
        }

        /// <summary>
        /// To Get AM R2 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R2AMGet(long ChallanNo)
        {
            // The R2, R3 and R4 breakup getters also come in AM and non-AM pairs, all keyed by
            // challan number.
            return commonDB.R2AMGet(ChallanNo);
        }

        /// <summary>
        /// To Get R2 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R2Get(long ChallanNo)
        {
            return commonDB.R2Get(ChallanNo);
        }

        /// <summary>
        /// To Get AM R3 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R3AMGet(long ChallanNo)
        {
            return commonDB.R3AMGet(ChallanNo);
        }
        /// <summary>
        /// To Get Stamp Values
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet CheckStampDeduction()
        {
            // Parameterless. It returns a DataSet, which may hold several tables.
            return commonDB.CheckStampDeduction();
        }
        /// <summary>
        /// To Get R3 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R3Get(long ChallanNo)
        {
            return commonDB.R3Get(ChallanNo);
        }

        /// <summary>
        /// To Get AM R4 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R4AMGet(long ChallanNo)
        {
            return commonDB.R4AMGet(ChallanNo);
        }

        /// <summary>
        /// To Get R4 Breakup Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader R4Get(long ChallanNo)
        {
            return commonDB.R4Get(ChallanNo);
        }

        public SqlDataReader GetChallanFirstPart(string TOCode)
        {
            // Keyed only by the treasury code.
            return commonDB.GetChallanFirstPart(TOCode);
        }

        public SqlDataReader GetChallanDetails(long challanNo)
        {
            // Keyed by the long challan number.
            return commonDB.GetChallanDetails(challanNo);
        }

        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            return commonDB.GetAllDOCodes(TOCode);
        }


        /// <summary>
        /// To Get AM Challan Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader AMChallanGet(long ChallanNo)
        {
            // The AM version of ChallanGet, with the same key.
            return commonDB.AMChallanGet(ChallanNo);
        }

        /// <summary>
        /// To Get Challan Details
        /// </summary>
        /// <param name="ChallanNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader ChallanGet(long ChallanNo)
        {
            return commonDB.ChallanGet(ChallanNo);
        }

        public long GetNextAMChallanNo(string TOCode)
        {
            // The AM and non-AM next challan numbers come from separate CommonDB calls. Both are
            // returned as long.
            return commonDB.GetNextAMChallanNo(TOCode);
        }

        public long GetNextChallanNo(string TOCode)
        {
            return commonDB.GetNextChallanNo(TOCode);
        }
        /// <summary>
        /// To Get The Dpcode for given mhcode
        /// </summary>
        /// <param name="MHCode">string </param>
        /// <returns>string</returns>
        public String GetRefdppDPCode(string MHCode)
        {
            // Returns the DP code string for the given MH code.
            return commonDB.GetRefdppDPCode(MHCode);

        }
        /// <summary>
        /// To Get the Records for View
        /// </summary>
        /// <param name="viewtype">int </param>
        /// <returns>DataTable</returns>
        public DataTable GetRecordsForView(int viewtype, string txtdateTr, string TOCode)
        {
            // viewtype selects the list: 1 and 2 both read P1, with flag 0 or 1; 3 to 5 read P2 to
            // P4; 6 reads CN; 7 to 10 read R1 to R4; 11 reads RN. Any other value returns this
            // empty, column-less table rather than failing.
            DataTable dtRecords = new DataTable();
            try
            {
                switch (viewtype)
                {
                    case 1:
                        // The second argument is passed as a string, "0" for view 1 and "1" for
                        // view 2.
                        dtRecords = commonDB.GetP1RecordViewlist(txtdateTr, "0", TOCode);
                        break;
                    case 2:
                        dtRecords = commonDB.GetP1RecordViewlist(txtdateTr, "1", TOCode);
                        break;
                    case 3:
                        dtRecords = commonDB.GetP2RecordViewlist(txtdateTr,TOCode);
                        break;
                    case 4:
                        dtRecords = commonDB.GetP3RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 5:
                        dtRecords = commonDB.GetP4RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 6:
                        dtRecords = commonDB.GetCNRecordViewlist(txtdateTr, TOCode);
                        break;
                    case 7:
                        dtRecords = commonDB.GetR1RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 8:
                        dtRecords = commonDB.GetR2RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 9:
                        dtRecords = commonDB.GetR3RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 10:
                        dtRecords = commonDB.GetR4RecordViewlist(txtdateTr, TOCode);
                        break;
                    case 11:
                        dtRecords = commonDB.GetRNRecordViewlist(txtdateTr, TOCode);
                        break;
                }

                return dtRecords;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        public DataTable GetBankChallanStatus(string txtdateTr)
        {
            try
            {
                // Same result as a plain pass-through, except that failures come back as an
                // ApplicationException with only the message.
                return commonDB.GetBankChallanStatus(txtdateTr);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// To check files have been updated 
        /// </summary>
        /// <param name="tocode"></param>
        /// <param name="dtbatch"></param>
        /// <returns>DataTable</returns>   
        public DataTable CheckfileExists(string tocode, string dtbatch, string FTPConnection)
        {
            try
            {
                // Returns the DataTable from CommonDB and rewraps failures the same way.
                return commonDB.CheckfileExists(tocode, dtbatch, FTPConnection);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// To Save the available file updated date 
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="TOCode"></param>
        /// <param name="filename"></param>
        public bool Savefiledata(string UserID, string TOCode, string filename)
        {
            // Returns CommonDB's boolean. Unlike Savefilecontrol, failures pass through unwrapped.
            return commonDB.Savefiledata(UserID, TOCode, filename);
        }
        /// <summary>
        /// To Save the all file updated date 
        /// </summary>
        /// <param name="tocode"></param>
        /// <param name="dtbatch"></param>
        public void Savefilecontrol(string tocode, string dtbatch, string FTPConnection)
        {
            try
            {
                // Calls CommonDB.Savefilename, whose name differs from this method's. It returns
                // nothing, and failures are rewrapped.
                commonDB.Savefilename(tocode, dtbatch, FTPConnection);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public bool UpdateBatchinCounter(long tokenNo, string userid)
        {
            // Calls CommonDB.UpdateBatchinCounterstage.
            return commonDB.UpdateBatchinCounterstage(tokenNo, userid);
        }

        public bool CheckBatchinEcsCheque(string batchno)
        {
            // The batch number is a string here, while GetBatchNo returns it as a long.
            return commonDB.CheckBatchinEcsCheque(batchno);
        }

        public long GetBatchNo(long tokenNo)
        {
            // Calls CommonDB.GetBatchno, whose casing differs from this method's.
            return commonDB.GetBatchno(tokenNo);
        }

        public DataTable GetDuplicateNameACNo(int Month, int Year, string Type, string TOCode, string EcsBatch)
        {
            // Month and year are ints. Type, treasury code and ECS batch are strings passed
            // through.
            return commonDB.GetDuplicateNameACNo(Month, Year, Type, TOCode, EcsBatch);
        }
        #endregion

        #region <ECS>

        /// <summary>
        /// To Generate ECS RBI Remittance
        /// </summary>
        /// <param name="batch">string </param>
        /// <param name="dt">string</param>
        /// <param name="accttype">string</param>
        /// <returns>DataTable</returns>
        public DataTable GenerateRBIReport(string batch, string dt, string accttype,string TOCode)
        {
            // This method and GetEcsDataforRBI take identical arguments and differ only in the
            // CommonDB call.
            return commonDB.GenerateRBIReport(batch, dt, accttype, TOCode);
        }

        public DataTable GetEcsDataforRBI(string batch, string dt, string accttype,string TOCode)
        {
            return commonDB.GetEcsDataforRBI(batch, dt, accttype, TOCode);

        }


        public DataTable GetSetDateforEcsBatch(string batch,string TOCode)
        {
            // Keyed by batch and treasury code only.
            return commonDB.GetSetDateforEcsBatch(batch, TOCode);

        }


        public DataTable GenerateEcsUploadfiles1(string batch, string dt,string TOCode)
        {
            // The two upload-file methods share a signature. Each returns its own DataTable from
            // CommonDB.
            return commonDB.GenerateEcsUploadfiles1(batch, dt, TOCode);
        }



        public DataTable GenerateEcsUploadfiles2(string batch, string dt,string TOCode)
        {
            return commonDB.GenerateEcsUploadfiles2(batch, dt, TOCode);
        }

        public SqlDataReader GenerateRBIHeader(string TOCode)
        {
            // Calls CommonDB.GetRBIHeader and returns an open reader.
            return commonDB.GetRBIHeader(TOCode);
        }

        public SqlDataReader getpath()
        {
            // Parameterless. It returns the reader from CommonDB.getpath.
            return commonDB.getpath();
        }



        /// <summary>
        /// To Generate ECS Check  Register
        /// </summary>
        /// <param name="ecsbatch">string </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GenerateECSCheckRegister(string ecsbatch, string userid, string TOCode)
        {
            // Calls CommonDB.GetECSCheckRegister. The caller closes the reader.
            return commonDB.GetECSCheckRegister(ecsbatch, userid, TOCode);
        }

        /// <summary>
        /// To get ECSCheck Register Data
        /// </summary>
        /// <param name="ecsbatch">string </param>
        /// <returns>DataTable</returns>
        public DataTable GetECSDataCheckRegister(string ecsbatch, string userid,string TOCode)
        {
            // DataTable form of the check register, with the same three arguments.
            return commonDB.GetECSDataCheckRegister(ecsbatch, userid, TOCode);
        }

        /// <summary>
        /// To Generate ECS Payment Register
        /// </summary>
        /// <param name="ecsbatch">string </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GeneratePaymentRegister(string ecsbatch,string TOCode)
        {
            // Calls CommonDB.GetECSPaymentRegister.
            return commonDB.GetECSPaymentRegister(ecsbatch,TOCode);
        }


        /// <summary>
        /// To Get ECS details for given token number
        /// </summary>
        /// <param name="tokenno">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetEcsDetailfortokenno(long tokenno)
        {
            // Calls CommonDB.GetEcsDetailforTokenno, whose casing differs from this method's.
            return commonDB.GetEcsDetailforTokenno(tokenno);
        }

        public SqlDataReader GetBillDetailsForECSBatch(long tokenno)
        {
            // Keyed by the long token number.
            return commonDB.GetBillDetailsForECSBatch(tokenno);
        }


        /// <summary>
        /// To Get data from any table for given dates
        /// </summary>
        /// <param name="Fdate">string </param>
        /// <param name="Tdate">string </param>
        /// <param name="table">string </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetDatafromtable(string Fdate, string Tdate, string table)
        {
            // The table name and both dates come from the caller and are forwarded as given.
            return commonDB.GetDatafromtable(Fdate, Tdate, table);
        }

        #endregion

        #region <CPS UPLOAD>

        public int PaymentdataIns(string xmldoc, string filename)
        {
            // Returns CommonDB's int result for the XML text and file name.
            return commonDB.PaymentdataIns(xmldoc, filename);
        }

        public int CheckAvailabilityCSNO(string SCDate, string concat)
        {
            // The date and the combined key are both strings.
            return commonDB.CheckAvailabilityCSNO(SCDate, concat);
        }

        /// <summary>
        /// USed to get the challan details for a period of time
        /// </summary>
        /// <param name="fromdate">string</param>
        /// <param name="todate">string</param>
        /// <returns></returns>
        public SqlDataReader GenerateReportForXML(string fromdate, string todate)
        {
            // Date range strings are passed without a format check.
            return commonDB.GenerateReportForXML(fromdate, todate);
        }

        /// <summary>
        ///  To save the downloaded XML file name
        /// </summary>
        /// <param name="FileName">string</param>
        /// <param name="Count">int</param>
        /// <param name="StartChallanNo">string</param>
        /// <param name="EndChallanNo">string</param>
        /// <param name="SCDate">string</param>
        /// <returns></returns>
        public int SaveUploadedXMLData(string FileName, int Count, string StartChallanNo, string EndChallanNo, string SCDate)
        {
            // Count is an int. The challan numbers and the date stay strings.
            return commonDB.SaveUploadedXMLData(FileName, Count, StartChallanNo, EndChallanNo, SCDate);
        }

        /// <summary>
        /// To Get challan No based on the TO Code
        /// </summary>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public long GetChallanNoFromXML(string TOCode)
        {
            // Returns a long challan number for the treasury code.
            return commonDB.GetChallanNoFromXML(TOCode);
        }

        /// <summary>
        /// To get R2 and R1 Data from XML
        /// </summary>
        /// <param name="XMLData"></param>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public int CreateTableFromXML(string XMLData, string TOCode,string BankCode)
        {
            // Takes the XML text together with the treasury and bank codes.
            return commonDB.CreateTableFromXML(XMLData, TOCode,BankCode);
        }

        /// <summary>
        /// To Delete the Utilised XML File
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public int DELETEScrollFile(string FileName)
        {
            // Keyed only by the file name.
            return commonDB.DELETEScrollFile(FileName);
        }

        /// <summary>
        /// To Insert R2Details
        /// </summary>
        /// <param name="ChallanNo"></param>
        /// <param name="DPCode"></param>
        /// <returns></returns>
        public int SaveR2FromXML(string ChallanNo, string DPCode, string Date, double Amt)
        {
            // The amount is a double here, unlike the long amounts used by the MH change and CPS
            // methods.
            return commonDB.SaveR2FromXML(ChallanNo, DPCode, Date, Amt);
        }

        /// <summary>
        /// To Insert RNDetails
        /// </summary>
        /// <param name="ChallanNo"></param>
        /// <param name="RmtName"></param>
        /// <returns></returns>
        public int SaveRnFromXML(string ChallanNo, string RmtName,string Date)
        {
            // Every argument is a string.
            return commonDB.SaveRnFromXML(ChallanNo, RmtName, Date);
        }

        /// <summary>
        /// To penetrate the data from XML
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public int ReceiptdataIns(string xmldoc, string filename)
        {
            // Same arguments as PaymentdataIns, but routed to CommonDB.ReceiptdataIns.
            return commonDB.ReceiptdataIns(xmldoc, filename);
        }

        /// <summary>
        ///  Last Uploaded
        /// </summary>
        /// <returns></returns>
        public DataTable GetLastuploaded(string mnth,string yr)
        {
            try
            {
                // Failures come back as an ApplicationException carrying only the message.
                return commonDB.GetLastuploaded(mnth,yr);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// To Download the XML using LINQ
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public int PaymentdataInsnew(string xmldoc, string filename)
        {
            // Calls CommonDB.PaymentdataInsNew, with a capital N.
            return commonDB.PaymentdataInsNew(xmldoc, filename);
        }

        /// <summary>
        /// To Download the XML using LINQ
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public int ReceiptdataInsnew(string xmldoc, string filename)
        {
            // Calls CommonDB.ReceiptdataInsnew, with lower-case casing, unlike the payment method
            // above.
            return commonDB.ReceiptdataInsnew(xmldoc, filename);
        }
        #endregion

        #region <ECS BANK WISE>
        public SqlDataReader BankwiseECSReport(string ecsbatch,string dt,string TOCode)
        {
            // The bank-wise and DO-wise reports share batch, date and treasury code. The NSD
            // report also takes a DO code.
            return commonDB.BankwiseECSReport(ecsbatch,dt, TOCode);
        }

        public SqlDataReader DOwiseECSReport(string ecsbatch,string dt,string TOCode)
        {
            return commonDB.DOwiseECSReport(ecsbatch,dt, TOCode);
        }

        public SqlDataReader DOwiseNSDECSReport(string ecsbatch,string dt,string docode, string TOcode)
        {
            return commonDB.DOwiseNSDECSReport(ecsbatch,dt, docode, TOcode);
        }

        #endregion

        #region <General Miscellaneous Functions>

        public SqlDataReader GetAllYear()
        {
            // Parameterless. It returns the reader of years from CommonDB.
            return commonDB.GetAllYear();
        }

        public SqlDataReader GetAllTokenYear()
        {
            return commonDB.GetAllTokenYear();
        }

        public SqlDataReader STOCodeGet()
        {
            // Parameterless. The caller closes the reader.
            return commonDB.STOCodeGet();
        }

        /// <summary>
        ///To get the Pre Audit Type 
        /// </summary>
        public DataTable GetPreAuditType(string table)
        {
            // The table name is a caller-supplied string, forwarded as given.
            return commonDB.GetPreAuditType(table);
        }

        //To get SPC/Docode and volume for P2,P3,P4,Cn,Cr
        public DataTable VolumePagesGet(string BillType, string DPCode)
        {
            // Both the bill type and the DP code are passed unchanged.
            return commonDB.VolumePagesGet(BillType, DPCode);
        }
        #endregion

        #region <Beneficiary>

        /// <summary>
        /// To Get the Personal Details
        /// </summary>
        /// <param name="GpfNo"></param>
        /// <param name="GpfSuffix"></param>
        /// <returns></returns>
        public SqlDataReader GetPersonalDetail(string GpfNo, string GpfSuffix)
        {
            // The beneficiary lookups are keyed by GPF number and suffix, except the telephone
            // lookup, which is keyed by number and treasury code.
            return commonDB.GetPersonalDetail(GpfNo, GpfSuffix);

        }

        /// <summary>
        /// To Get the SPF Details
        /// </summary>
        /// <param name="GpfNo"></param>
        /// <param name="GpfSuffix"></param>
        /// <returns></returns>
        public DataTable GetSPFDetail(string GpfNo, string GpfSuffix)
        {
            return commonDB.GetSPFDetail(GpfNo, GpfSuffix);

        }

        /// <summary>
        /// To Get Telephone Details
        /// </summary>
        /// <param name="TelephoneNo"></param>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public DataTable GetTelephoneDetail(string TelephoneNo, string TOCode)
        {
            return commonDB.GetTelephoneDetail(TelephoneNo, TOCode);

        }

        /// <summary>
        /// To Get the GPF Details
        /// </summary>
        /// <param name="gpfno"></param>
        /// <param name="gpfsuffix"></param>
        /// <returns></returns>
        public DataTable GetGPFDetail(string gpfno, string gpfsuffix)
        {
            return commonDB.GetGPFDetail(gpfno, gpfsuffix);

        }

        /// <summary>
        /// To Get the FBF and Health Insurance Details
        /// </summary>
        /// <param name="GpfNo"></param>
        /// <param name="GpfSuffix"></param>
        /// <returns></returns>
        public DataTable GetFBFDetail(string GpfNo, string GpfSuffix)
        {
            return commonDB.GetFBFDetail(GpfNo, GpfSuffix);

        }
        #endregion

        #region<Final Settment>
        /// <summary>
        /// To Check Input or Audit Status on the Bill for Database - Token Status Only for Premod and Premod Additional
        /// </summary>
        /// <param name="tokenNo">long </param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader CheckBillStatus4AMInputEdit(long tokenNo)
        {
            // Keyed only by the token number, unlike the other status checks, which also take a
            // user type.
            return commonDB.CheckBillStatus4AMInputEdit(tokenNo);

        }

        /// <summary>
        /// AM twin of FixReceiptSubAccount, with the same row branching, update order and report
        /// blocks. Every read and write goes through the AM CommonDB calls, and sub-accounts come
        /// from SubAccountNumberAM. SortR3RefundAM runs once per R1 row. Reports go into the same
        /// strMessage as the non-AM passes.
        /// </summary>
        public void FixReceiptSubAccountAM(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            string spdc4 = "";
            bool BFX = false;
            try
            {
                DataTable dtRecords = commonDB.GetR1RecordsAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {

                        switch (dtr["Nature"].ToString().ToUpper())
                        {
                            case "F":
                            case "X":
                            case "C":

                                // The AM version of GetdpCodeForFX chooses the candidate, which is
                                // then mapped by SubAccountNumberAM.
                                spdc4 = GetdpCodeForFXAM(dtr["ChallanNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strdpcode = SubAccountNumberAM(spdc4);
                                BFX = true;
                                break;
                            case "U":
                            case "R":
                                strdpcode = GetdpCodeForURAM(dtr["ChallanNo"].ToString());
                                strdpcode = SubAccountNumberAM(strdpcode);
                                break;
                        }

                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No  : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            string sbdc = "";
                            // Same U-only rule and the same three excluded prefixes as the non-AM
                            // pass.
                            if (dtr["Nature"].ToString().ToUpper() == "U")
                            {
                                sbdc = dtr["DPCode"].ToString().Substring(0, 4);
                                switch (sbdc)
                                {
                                    case "7610":
                                    case "7615":
                                    case "8658":
                                        break;
                                    default:
                                        commonDB.UpdateR1SRSANoAM(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                                        break;
                                }
                            }
                            commonDB.UpdateReceiptSubAccountNoAM(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                        }

                        if (BFX && strdpcode != "")
                        {
                            commonDB.UpdateSubAccountNoForFXAM(Convert.ToInt64(dtr["ChallanNo"].ToString()), strdpcode);
                            BFX = false;
                        }
                        // As in the non-AM pass, clearing here makes the next test depend on BFX
                        // alone, so an unresolved F, X or C row is reported twice.
                        strdpcode = "";

                        if (BFX && strdpcode == "")
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Challan No  : " + dtr["ChallanNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                            BFX = false;
                        }
                        SortR3RefundAM(txtdateTr, stocode);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        //P2DemandNoAllocation
        public void P2DemandNoAllocationAM(string txtdateTr, string stocode)
        {
            // AM twin of P2DemandNoAllocation, with the same 11-character rule, reading and
            // writing through the AM calls.
            string sDemandNo = "";
            try
            {
                DataTable dtRecords = commonDB.GetP2RecordsForDemandAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        sDemandNo = GetADHDCodeAM(dtr["DPCode"].ToString().Substring(0, 11));
                        commonDB.UpdateP2AdhdCodeAM(Convert.ToInt64(dtr["TokenNo"].ToString()), dtr["DPCode"].ToString(), sDemandNo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        //R2DemandNoAllocation

        public void R2DemandNoAllocationAM(string txtdateTr, string stocode)
        {
            // AM twin of R2DemandNoAllocation. It updates by ChallanNo through UpdateR2AdhdCodeAM.
            string sDemandNo = "";
            try
            {
                DataTable dtRecords = commonDB.GetR2RecordsForDemandAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {

                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        sDemandNo = GetADHDCodeAM(dtr["DPCode"].ToString().Substring(0, 11));
                        commonDB.UpdateR2AdhdCodeAM(Convert.ToInt64(dtr["ChallanNo"].ToString()), dtr["DPCode"].ToString(), sDemandNo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// AM twin of FixSubAccount. It follows the same nature branching and the two-code handling
        /// for O, S and Q rows through the AM calls, and it ends with SortP4CRORAM.
        /// </summary>
        public void FixSubAccountAM(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            string strsrsano = "";
            string spdc4 = "";
            bool BSOQ = false;

            try
            {
                DataTable dtRecords = commonDB.GetP1RecordsAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        switch (dtr["Nature"].ToString().ToUpper())
                        {
                            case "P":
                            case "W":
                            case "G":
                            case "U":
                                strdpcode = SubAccountNumberAM(dtr["DPCode"].ToString());
                                break;
                            case "O":
                            case "S":
                            case "Q":
                                spdc4 = SubAccountNumberForSOQAM(dtr["TokenNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strdpcode = SubAccountNumberAM(spdc4);
                                spdc4 = SubAccountNumberForSOQIIAM(dtr["TokenNo"].ToString(), dtr["DPCode"].ToString(), dtr["Nature"].ToString());
                                strsrsano = SubAccountNumberAM(spdc4);
                                BSOQ = true;
                                break;
                            case "C":
                                // C rows take their candidate from GetP4RecordsAM for the token.
                                spdc4 = commonDB.GetP4RecordsAM(dtr["TokenNo"].ToString());
                                strdpcode = SubAccountNumberAM(spdc4);
                                break;
                        }

                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            commonDB.UpdateSubAccountNoAM(Convert.ToInt64(dtr["TokenNo"].ToString()), strdpcode);
                            strdpcode = "";
                        }

                        if (BSOQ && strsrsano != "")
                        {
                            commonDB.UpdateSubAccountNoForOSQAM(Convert.ToInt64(dtr["TokenNo"].ToString()), strsrsano);
                            strsrsano = "";
                            BSOQ = false;
                        }

                        // Runs only when an O, S or Q row's second code came back empty.
                        if (BSOQ && strsrsano == "")
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage = strMessage + @" Nature      : " + dtr["Nature"].ToString() + @"\n";
                            strMessage = strMessage + @" Gross Pay   : " + dtr["GPay"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strsrsano = "";
                            BSOQ = false;
                        }

                    }

                }
                // for P4 OBJ
                SortP4CRORAM(txtdateTr, stocode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// AM twin of SortP4CROR, using GetP4RecordsForCRORAM and UpdateP4CRORRecordsAM.
        /// </summary>
        private void SortP4CRORAM(string txtdateTr, string stocode)
        {
            string strdpcode = "";
            try
            {
                DataTable dtRecords = commonDB.GetP4RecordsForCRORAM(txtdateTr, stocode);
                if (dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtRecords.Rows)
                    {
                        strdpcode = SubAccountNumberAM(dtr["DPCode"].ToString());
                        if (strdpcode.Length <= 0)
                        {
                            strMessage += @" \n";
                            strMessage = strMessage + @" Token No    : " + dtr["TokenNo"].ToString() + @"\n";
                            strMessage = strMessage + @" DPCode      : " + dtr["DPCode"].ToString() + @"\n";
                            strMessage += @" ------------------------------------------- \n";
                            strdpcode = "";
                        }
                        else
                        {
                            commonDB.UpdateP4CRORRecordsAM(Convert.ToInt64(dtr["TokenNo"].ToString()), strdpcode, dtr["DPCode"].ToString());
                            strdpcode = "";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same first-prefix-match rule as SubAccountNumber, over the candidates from
        /// SubAccountSortAM. It shares CheckdpWithMhcode, so the same mhcode lengths apply, and
        /// errors likewise give an empty string.
        /// </summary>
        public string SubAccountNumberAM(string strdpcode)
        {
            string strActualDPCode = "";
            DataTable dtSubAccountList;
            try
            {
                dtSubAccountList = commonDB.SubAccountSortAM(strdpcode);
                if (dtSubAccountList.Rows.Count > 0)
                {
                    foreach (DataRow dtr in dtSubAccountList.Rows)
                    {
                        if (CheckdpWithMhcode(strdpcode.Trim(), dtr["mhcode"].ToString().Trim()))
                        {
                            strActualDPCode = dtr[0].ToString();
                            return strActualDPCode;
                        }

                    }
                }
                return strActualDPCode;
            }
            catch (Exception ex)
            {
                strActualDPCode = ex.Message;
                return "";
            }
        }

        private string SubAccountNumberForSOQIIAM(string sTokenNo, string strdpcode, string sNature)
        {
            try
            {
                // AM twin of SubAccountNumberForSOQII. Only the token number affects the result.
                return commonDB.GetP2RecordsAM(sTokenNo);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// AM twin of SubAccountNumberForSOQ, with the same S rule, the same six prefixes and the
        /// same P2 fallback, read through the AM calls.
        /// </summary>
        private string SubAccountNumberForSOQAM(string sTokenNo, string strdpcode, string sNature)
        {
            string sbdc = "";
            string spdc4 = "";

            try
            {
                sbdc = strdpcode.Substring(0, 4);
                if (sNature.ToUpper() == "S")
                {
                    spdc4 = commonDB.GetCNRecordsAM(sTokenNo);
                }
                else
                {
                    switch (sbdc)
                    {
                        case "7610":
                        case "7615":
                        case "8001":
                        case "8009":
                        case "8658":
                        case "8672":
                            spdc4 = commonDB.GetCNRecordsAM(sTokenNo);
                            break;
                        default:
                            spdc4 = "";
                            break;
                    }
                }
                if (spdc4.Length > 0)
                {
                    return spdc4;
                }

                spdc4 = commonDB.GetP2RecordsAM(sTokenNo);

                return spdc4;
            }
            catch (Exception ex)
            {
                spdc4 = ex.Message;
                return "";
            }
        }

        #endregion

        #region MHCodeChange - PHASE-2
        public SqlDataReader GetTokenForMHChange(string TOCode)
        {
            // Keyed by the treasury code. It returns the tokens as an open reader.
            return commonDB.GetTokenForMHChange(TOCode);
        }

        public DataSet BindGridForMHChange(long TokenNo)
        {
            // Returns a DataSet for the token, which may hold several tables.
            return commonDB.BindGridForMHChange(TokenNo);
        }

        public SqlDataReader GetP2ForMHChange(long TokenNo)
        {
            return commonDB.GetP2ForMHChange(TokenNo);
        }

        public SqlDataReader GetP2ForMHChangeForPension(long TokenNo)
        {
            // Pension variant of GetP2ForMHChange, with the same token key.
            return commonDB.GetP2ForMHChangeForPension(TokenNo);
        }

        public SqlDataReader GetP3ForMHChange(long TokenNo)
        {
            return commonDB.GetP3ForMHChange(TokenNo);
        }

        public SqlDataReader GetP4ForMHChange(long TokenNo)
        {
            return commonDB.GetP4ForMHChange(TokenNo);
        }

        public SqlDataReader GetPayBreakUpFromP2(long TokenNo)
        {
            // The pension form of this call is GetPayBreakUpFromP2forPen.
            return commonDB.GetPayBreakUpFromP2(TokenNo);
        }
        public SqlDataReader GetPayBreakUpFromP2forPen(long TokenNo)
        {
            return commonDB.GetPayBreakUpFromP2forPen(TokenNo);
        }
        public SqlDataReader GetDeductionFromP3(long TokenNo)
        {
            // Deductions come from P3 and cash recoveries from P4, both keyed by token.
            return commonDB.GetDeductionFromP3(TokenNo);
        }

        public SqlDataReader GetCashRecoveryFromP4(long TokenNo)
        {
            return commonDB.GetCashRecoveryFromP4(TokenNo);
        }


        public DataSet GetBillStatusFromTokenNo(long TokenNo)
        {
            // Returns the bill status as a DataSet rather than a reader.
            return commonDB.GetBillStatusFromTokenNo(TokenNo);

        }
        #endregion

        #region added on 17/7/2017  - BILL HISTORY
        public DataSet GetBillStatusAbstrct(string FromDate, string TODate, string TOCode)
        {
            // The date range and treasury code are passed as strings.
            return commonDB.GetBillStatusAbstrct(FromDate, TODate, TOCode);
        }

        public DataSet ECSCreditHistoryDetails(string FromDate, string ToDate, string TOCode)
        {
            return commonDB.ECSCreditHistoryDetails(FromDate, ToDate, TOCode);
        }

        public DataSet BankChallanDetails(string FromDate, string ToDate, string BankNAme, string TOCode)
        {
            // The bank name is a string filter, passed along with the date range and treasury
            // code.
            return commonDB.BankChallanDetails(FromDate, ToDate, BankNAme, TOCode);
        }

        public DataSet GetBankNameFromR1(string TOCode)
        {
            return commonDB.GetBankNameFromR1(TOCode);
        }

        #endregion


        #region <Billobjection>
        public SqlDataReader Billobjection(long TokenNo)
        {
            // Keyed by the long token number. The caller closes the reader.
            return commonDB.Billobjection(TokenNo);
        }

        #endregion

        #region <CPS upload>

        /// <summary>
        /// To Check Cps For DP Code
        /// </summary>
        public SqlDataReader Cps_Ecsdata(long TokenNo, string Pftype)
        {
            // The PF type is a string passed with the token number.
            return commonDB.Cps_Ecsdata(TokenNo, Pftype);
        }
        public SqlDataReader Cps_P3(long TokenNo, string DPCode_P3)
        {
            return commonDB.Cps_P3(TokenNo, DPCode_P3);
        }

        /// <summary>
        /// To Inserting cps
        /// </summary>
        public String  cpsdatains(long Tokenno, string cpsno, string suffix, int Cmonth, int Cyear, int BillMonth, int BillYear, long Amount)
        {
            // Calls CommonDB.Cpsdatains, whose casing differs from this method's. The amount is a
            // long.
            return commonDB.Cpsdatains(Tokenno, cpsno, suffix, Cmonth, Cyear, BillMonth, BillYear, Amount);
        }

        /// <summary>
        /// To Update Cps
        /// </summary>
        public String Cpsdataupdate(long Cid, long Tokenno, string cpsno, string suffix, int Cmonth, int Cyear, long Amount)
        {
            // Identified by Cid, with the token number also passed. The bill month and year that
            // the insert takes are not part of the update.
            return commonDB.Cpsdataupdate(Cid, Tokenno, cpsno, suffix, Cmonth, Cyear, Amount);
        }

        /// <summary>
        /// To Delete Cps
        /// </summary>
        public Boolean Cpsdatadel(long Cid)
        {
            // Deletes by Cid alone and returns CommonDB's boolean.
            return commonDB.Cpsdatadel(Cid);
        }

        /// <summary>
        /// To Get the CPS details for tokenno
        /// </summary>
        public SqlDataReader Cpsdata(long TokenNo)
        {
            return commonDB.Cpsdata(TokenNo);
        }
        public SqlDataReader cpsdatadpcodecheck(long TokenNo)
        {
            // Token-keyed reader for the DP code check.
            return commonDB.cpsdatadpcodecheck(TokenNo);
        }
        public DataSet Getcpsdata(long TokenNo)
        {
            return commonDB.Getcpsdata(TokenNo);
        }
        public SqlDataReader cpsamountcheck(long TokenNo)
        {
            // Token-keyed reader for the amount check. The caller reads and closes it.
            return commonDB.cpsamountcheck(TokenNo);
        }
        #endregion
    }
}
