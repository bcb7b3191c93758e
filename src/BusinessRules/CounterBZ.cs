/*
 * Gives the counter screens a business layer over CounterDB, where most methods pass their
 * arguments to one CounterDB call and return its reader, table, data set or flag unchanged. Some
 * methods build a fresh CounterDB per call and others use the shared counter field; any
 * SqlDataReader returned stays open until the caller closes it. The real logic sits in GetDPCode,
 * which validates a code's check digit unless the session bill type is 160000, and in the two
 * budget checks. Those checks map the bill month through GetQuarter, read one budget row and leave
 * their results in the public totalallot and m_budgetflg fields, which callers read after the call
 * on the same instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.BusinessRules
{
    public class CounterBZ
    {
        /// <summary>
        /// Allotment figure chosen by the last CheckBudgetAmount or CheckBudgetAmount1 call. It
        /// keeps its value between calls and only has meaning after one of them has read a budget
        /// row.
        /// </summary>
        public double totalallot;
        /// <summary>
        /// Starts as "0", and the budget checks set it to "1" when the need exceeds the figure they
        /// compare against. Nothing in this class sets it back to "0", so once it is "1" it stays
        /// "1" for this instance.
        /// </summary>
        public string m_budgetflg = "0";
        /// <summary>
        /// Shared data-layer instance used by the methods that don't create their own CounterDB.
        /// </summary>
        bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();
        ///<summary>
        ///to get nature detail based on selectd ttype from drop down dl_billttype
        ///</summary>
        public SqlDataReader getnature(string billtype)
        {

            // A fresh CounterDB local shadows the field here and in most lookup methods down to
            // GetChqDetails. The caller must close the returned reader.
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.getnature(billtype);

        }
        public SqlDataReader GetBillType()
        {

            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetBillType();

        }
        public SqlDataReader GetOnlineBillType()
        {

            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetOnlineBillType();

        }

        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetAllDOCodes(TOCode);
        }
        /// <summary>
        /// The dates travel as strings and are not parsed or checked here, so their format must
        /// match what CounterDB expects.
        /// </summary>
        public SqlDataReader GetEcrollData(string FromDate,string TODate, string BankCode, string TOCode)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetEcrollData(FromDate,TODate,BankCode,TOCode);
        }
        public SqlDataReader GetAllDOCodesforCounter(string TOCode)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetAllDOCodesforCounter(TOCode);
        }

        public SqlDataReader GetDPCodeDesc()
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetDPCodeDesc();
        }
        public SqlDataReader DrillDownPosRegister()
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.DrillDownPosRegister();
        }

        public SqlDataReader GetElectricity(string DOCode, string TOCode)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetElectricity(DOCode,TOCode);
        }
        public SqlDataReader getbankname()
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.getbankname();
        }
        public SqlDataReader GetDOCode()
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetDOCode();
        }

        /// <summary>
        /// The two balance lookups take year and month in opposite orders and as different types:
        /// strings (year, month) here, ints (month, year) in the next method.
        /// </summary>
        public SqlDataReader GetMonthforBalance(string dpcode, string year, string month)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB(); ;
            return counter.GetMonthforBalance(dpcode, year, month);
        }
        public SqlDataReader GetMonthforBalance4PerticularDo(string dpcode, string Docode, int month, int year)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB(); ;
            return counter.GetMonthforBalance4PerticularDo(dpcode, Docode, month, year);
        }
        /// <summary>
        /// To get Treasury DO Codes
        /// </summary>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public SqlDataReader GetOfficeCodes(string TOCode)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetOfficeCodes(TOCode );
        }
        /// <summary>
        /// provienal cheque details
        /// </summary>
        /// <param name="chqno"></param>
        /// <returns></returns>
        public SqlDataReader GetChqDetails(string chqno)
        {
            bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();

            return counter.GetChqDetails(chqno);
        }
        /// <summary>
        /// update the passed amount details
        /// </summary>
        public void UpdateRecordsinPTable(long TokenNo, string chequeno, string docode, string dpcode, double amount, string CheqDate, string nature, string paymenttype)
        {
            // Parameters are forwarded in the order received. Amount is a double and CheqDate a
            // string, and neither is checked here.
            try
            {
                bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();
                counter.UpdateRecordsinPTable(TokenNo, chequeno, docode, dpcode, amount, CheqDate, nature,paymenttype) ;
            }
            catch (Exception Ex)
            {
                // Only the message is kept. Callers get an ApplicationException with no inner
                // exception, as in the other methods below that wrap failures this way.
                throw new ApplicationException(Ex.Message);
            }
        }
        /// <summary>
        /// insert the passed amount updation details to Audit trail
        /// </summary>
        public void InsertRecordinAATable(string type, string TableName, string PK, string FieldName, string OldValue, string NewValue, string UpdateDate, string UserName)
        {
            try
            {
                bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();
                counter.InsertRecordinAATable(type, TableName, PK, FieldName, OldValue, NewValue, UpdateDate, UserName);
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// delete the passed amount details
        /// </summary>
        /// <param name="TokenNo"></param>
        public void DeleteRecordinPTable(long TokenNo)
        {
            try
            {
                bravoDor.DataAccess.CounterDB counter = new bravoDor.DataAccess.CounterDB();
                counter.DeleteRecordinPTable(TokenNo);
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Uses a throwaway CounterDB. The DataSet is disconnected, so unlike the readers it needs
        /// no closing.
        /// </summary>
        public DataSet GetRecordsFromPTable(long tokenno)
        {
            return new bravoDor.DataAccess.CounterDB().GetRecordsFromPTable(tokenno);
        }

        /// <summary>
        /// to get the refund and deposit dpcode description
        /// </summary>
        /// <param name="DPCode"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public SqlDataReader getrefdeppdetl(string DPCode, string Desc)
        {
            return new bravoDor.DataAccess.CounterDB().getrefdeppdetl(DPCode, Desc);
        }

        public SqlDataReader CheckDPinBudsub(string DPCode)
        {
            return new bravoDor.DataAccess.CounterDB().CheckDPinBudsub(DPCode);
        }
        /// <summary>
        /// Returns the string from the data layer for a code, or null when the check digit fails.
        /// The refund bill type skips the check entirely.
        /// </summary>
        public string GetDPCode(string DPCode)
        {
            string Billtypecode;
            // The bill type comes from the web session, so this needs a current HTTP context with
            // session state. A missing session value becomes an empty string and takes the
            // check-digit path.
            if (System.Web.HttpContext.Current.Session["gBillTypeCode"] == null)
                Billtypecode = "";
            else
                Billtypecode = System.Web.HttpContext.Current.Session["gBillTypeCode"].ToString();

            // Bill type 160000 goes to GetDPCodeRefund with no check-digit validation and no
            // length requirement on the code.
            if (Billtypecode == "160000")
            {
                return new bravoDor.DataAccess.CounterDB().GetDPCodeRefund(DPCode);
            }
            else
            {
                bravoDor.SystemFrameworks.CheckDigit objCheckDigit = new bravoDor.SystemFrameworks.CheckDigit();
                // The first four characters must parse as an integer. A code shorter than four
                // characters, or one with a non-numeric head, throws here instead of returning
                // null.
                String strMajorHead = DPCode.Substring(0, 4);
                Boolean blnValid;
                // Mode "R" applies when the head is below 2000, or above 6000 with the fifteenth
                // character between 'A' and 'J'; every other head uses "P". Because && stops
                // early, index 14 is read only for heads above 6000, so those codes need at least
                // 15 characters. Head 1500 gives "R". Head 6200 with 'C' at index 14 gives "R".
                // Head 6200 with 'K' gives "P". Heads 2000 and 6000 both give "P".
                if ((Convert.ToInt32(strMajorHead) > 6000 && (Convert.ToChar(DPCode.Substring(14, 1)) >= 'A' && (Convert.ToChar(DPCode.Substring(14, 1)) <= 'J'))) || (Convert.ToInt32(strMajorHead) < 2000))
                {
                    blnValid = objCheckDigit.DoCheckDigit(DPCode, "R");
                }
                else
                {
                    blnValid = objCheckDigit.DoCheckDigit(DPCode, "P");
                }
                // A failed check returns null instead of throwing, so callers must test for null
                // before using the result.
                if (blnValid == false)
                {
                    return null;
                }
                else
                {
                    return new bravoDor.DataAccess.CounterDB().GetDPCode(DPCode);
                }
            }
        }

        /// <summary>
        /// Returns true when the bill fits the budget, or fits once the additional allotment is
        /// added, and false otherwise. It also sets totalallot and may set m_budgetflg. Below,
        /// "need" means billAmount + allotedsum + addamt.
        /// </summary>
        public bool CheckBudgetAmount(string DOCode, string DPCode, DateTime billdate, double billAmount, string TOCode)
        {
            SqlDataReader dr = null;
            try
            {
                int billmonth;
                billmonth = billdate.Month;
                int quarter;
                // A DateTime month is always between 1 and 12, so the quarter here is 1 to 4 and
                // never GetQuarter's fallback of 0.
                quarter = GetQuarter(billmonth);
                double paymentsum, addamt;
                paymentsum = 0;
                addamt = 0;
                // Reads through the shared counter field, not a fresh CounterDB.
                dr = counter.GetBudgetAmount(DOCode, DPCode, billdate, TOCode);
                // Only the first row of the budget reader is read; the reader is closed in the
                // finally block below.
                if (dr.Read())
                {
                    // Columns 8 to 11 hold one amount per quarter, and only the bill's own quarter
                    // is taken. A November bill falls in quarter 3 and uses column 10.
                    if (quarter == 1) { addamt = Convert.ToDouble(dr.GetValue(8)); }
                    else if (quarter == 2) { addamt = Convert.ToDouble(dr.GetValue(9)); }
                    else if (quarter == 3) { addamt = Convert.ToDouble(dr.GetValue(10)); }
                    else if (quarter == 4) { addamt = Convert.ToDouble(dr.GetValue(11)); }
                    // paymentsum is cumulative: it adds columns 2 to 5 up to and including the
                    // bill's quarter. Quarter 2 sums columns 2 and 3, and quarter 4 sums columns 2
                    // to 5 and also adds column 12.
                    if (quarter == 1) { paymentsum = Convert.ToDouble(dr.GetValue(2)); } //1st quarter
                    if (quarter == 2) { paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); } //2ND
                    if (quarter == 3) { paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); paymentsum += Convert.ToDouble(dr.GetValue(4)); } //3rd
                    if (quarter == 4)
                    {
                        paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); paymentsum += Convert.ToDouble(dr.GetValue(4)); paymentsum += Convert.ToDouble(dr.GetValue(5));
                        paymentsum += Convert.ToDouble(dr.GetValue(12));
                    }
                    long allotedsum;
                    // The long sum from the data layer is widened to double when it is added to
                    // billAmount below.
                    allotedsum = counter.GetBillSum(DPCode, DOCode, TOCode);
                    // This chain only decides m_budgetflg. When column 7 or column 6 is nonzero,
                    // it compares that allotment against the need; when both are zero, it compares
                    // paymentsum instead. For example, column 7 = 0 and column 6 = 1000 with a
                    // need of 1100 sets the flag.
                    if (Convert.ToDouble(dr.GetValue(7)) != 0 && Convert.ToDouble(dr.GetValue(6)) != 0)
                    { totalallot = Convert.ToDouble(dr.GetValue(7)); if (totalallot < (billAmount + allotedsum + addamt)) { m_budgetflg = "1"; } }
                    else if (Convert.ToDouble(dr.GetValue(7)) == 0 && Convert.ToDouble(dr.GetValue(6)) != 0)
                    { totalallot = Convert.ToDouble(dr.GetValue(6)); if (totalallot < (billAmount + allotedsum + addamt)) { m_budgetflg = "1"; } }
                    else if (Convert.ToDouble(dr.GetValue(7)) != 0 && Convert.ToDouble(dr.GetValue(6)) == 0)
                    { totalallot = Convert.ToDouble(dr.GetValue(7)); if (totalallot < (billAmount + allotedsum + addamt)) { m_budgetflg = "1"; } }
                    else { if (paymentsum < (billAmount + allotedsum + addamt)) { m_budgetflg = "1"; } }

                    // totalallot is then settled apart from the chain above: column 7 if nonzero,
                    // else column 6 if nonzero, else column 1. The three tests exclude each other,
                    // so exactly one of them applies.
                    if (Convert.ToDouble(dr.GetValue(7)) == 0 && Convert.ToDouble(dr.GetValue(6)) == 0) { totalallot = Convert.ToDouble(dr.GetValue(1)); }
                    if (Convert.ToDouble(dr.GetValue(7)) != 0)
                    {
                        totalallot = Convert.ToDouble(dr.GetValue(7));
                    }
                    if (Convert.ToDouble(dr.GetValue(7)) == 0 && Convert.ToDouble(dr.GetValue(6)) != 0)
                    {
                        totalallot = Convert.ToDouble(dr.GetValue(6));
                    }
                    // Example: totalallot 1000, billAmount 300, allotedsum 500 and addamt 100 give
                    // a need of 900, which fits, so the method falls through to return true. With
                    // billAmount 500 the need is 1100, and the additional allotment is consulted.
                    if (totalallot < (billAmount + allotedsum + addamt))
                    {
                        int additional;
                        // An additional allotment of 0 leaves the shortfall standing, so the bill
                        // is rejected.
                        additional = counter.GetAdditionalAllot(DOCode, DPCode, billdate, TOCode);
                        if (additional == 0)
                        {
                            return false;
                        }
                        // Continuing the example, a need of 1100 against 1000 plus an additional
                        // 200 (1200) returns true. An additional 50 gives 1050 and returns false.
                        if ((totalallot + (additional)) < (billAmount + allotedsum + addamt))
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    // A missing budget row is raised as an error, not returned as false, and the
                    // catch below wraps this exception as well.
                    throw new Exception("No budget allotment done for DOCode :" + DOCode + " DPCode :" + DPCode);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-row case, is rethrown as a plain Exception
                // with the same message and the original as its inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs before the method returns or throws, so the reader is closed on every path
                // that opened one.
                if (dr != null) dr.Close();
            }

        }
        //checking budget for a particular token on update
        public bool CheckBudgetAmount1(string DOCode, string DPCode, DateTime billdate, double billAmount, long tokenno, string TOCode)
        {
            SqlDataReader dr = null;
            try
            {
                int billmonth;
                billmonth = billdate.Month;
                int quarter;
                quarter = GetQuarter(billmonth);
                double paymentsum, addamt;
                paymentsum = 0;
                addamt = 0;
                dr = counter.GetBudgetAmount(DOCode, DPCode, billdate, TOCode);
                // Uses the same row layout, quarter mapping and addamt and paymentsum sums as
                // CheckBudgetAmount.
                if (dr.Read())
                {
                    if (quarter == 1) { addamt = Convert.ToDouble(dr.GetValue(8)); }
                    else if (quarter == 2) { addamt = Convert.ToDouble(dr.GetValue(9)); }
                    else if (quarter == 3) { addamt = Convert.ToDouble(dr.GetValue(10)); }
                    else if (quarter == 4) { addamt = Convert.ToDouble(dr.GetValue(11)); }
                    if (quarter == 1) { paymentsum = Convert.ToDouble(dr.GetValue(2)); } //1st quarter
                    if (quarter == 2) { paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); } //2ND
                    if (quarter == 3) { paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); paymentsum += Convert.ToDouble(dr.GetValue(4)); } //3rd
                    if (quarter == 4)
                    {
                        paymentsum = Convert.ToDouble(dr.GetValue(2)); paymentsum += Convert.ToDouble(dr.GetValue(3)); paymentsum += Convert.ToDouble(dr.GetValue(4)); paymentsum += Convert.ToDouble(dr.GetValue(5));
                        paymentsum += Convert.ToDouble(dr.GetValue(12));
                    }
                    // Here totalallot is chosen before any comparison: column 7 if nonzero, else
                    // column 6 if nonzero, else column 1.
                    if (Convert.ToDouble(dr.GetValue(7)) == 0 && Convert.ToDouble(dr.GetValue(6)) == 0) { totalallot = Convert.ToDouble(dr.GetValue(1)); }
                    if (Convert.ToDouble(dr.GetValue(7)) != 0) 
                    { totalallot = Convert.ToDouble(dr.GetValue(7)); }
                    if (Convert.ToDouble(dr.GetValue(7)) == 0 && Convert.ToDouble(dr.GetValue(6)) != 0)
                    { totalallot = Convert.ToDouble(dr.GetValue(6)); }
                    long allotedsum;
                    // allotedsum comes from GetBillSum1 keyed by the token number instead of
                    // GetBillSum with TOCode. TOCode only reaches the budget-row query.
                    allotedsum = counter.GetBillSum1(DPCode, DOCode, tokenno);
                    // Unlike in CheckBudgetAmount, paymentsum is compared whatever columns 6 and 7
                    // hold. The flag can therefore be set even when the bill fits totalallot and
                    // the method returns true.
                    if (paymentsum < (billAmount + allotedsum + addamt))
                    { m_budgetflg = "1"; }
                    // No additional allotment is looked up here. A shortfall against totalallot
                    // sets the flag and returns false at once, and finally still closes the
                    // reader.
                    if (totalallot < (billAmount + allotedsum + addamt))
                    {
                        m_budgetflg = "1";
                        return false;
                    }
                }
                else
                {
                    throw new Exception("No budget allotment done for DOCode :" + DOCode + " DPCode :" + DPCode);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }

        /// <summary>
        /// Passes the three codes through to the data layer. The budget checks in this class don't
        /// call it.
        /// </summary>
        public bool DOBudgetCheck(string DOCode, string DPCode, string TOCode)
        {
            return counter.DOBudgetCheck(DOCode, DPCode,TOCode);
        }
        public void UpdateDOBudgetCheck(string Budgetflag, string DOCode, string DPCode, string Username)
        {
            counter.UpdateDOBudgetCheck(Budgetflag, DOCode, DPCode, Username);
        }
        public void UpdateSerialNoFlag(string DOCode, string serialNo)
        {
            counter.UpdateSerialNoFlag(DOCode, serialNo);
        }
        /// <summary>
        /// Returns the long that the data layer produces. BillAmount is a whole-number long here,
        /// whereas CounterStageOnlineIns takes a double.
        /// </summary>
        public long CounterStageIns(string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, string CounterUserId, string serialNo, string ecs, string linkcd, int unit,string TOCode)
        {
            return counter.CounterStageIns(DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, serialNo, ecs, linkcd, unit, TOCode);
        }
        public void EcsMasUpdateTokenno(string newLinkCode, long mTokenNo)
        {
            counter.EcsMasUpdateTokenno(newLinkCode, mTokenNo);
        }
        /// <summary>
        /// Both rollback methods take only the link code, the same key that EcsMasUpdateTokenno
        /// ties to a token number.
        /// </summary>
        public void RollBackBulkInsertion(string LinkCode)
        {
            counter.RollBackBulkInsertion(LinkCode);

        }
        public void RollBackEcsData(string LinkCode)
        {
            counter.RollBackEcsData(LinkCode);
        }
        public void UpdateBillStatus(long mTokenNo, int billstatus)
        {
            counter.UpdateBillStatus(mTokenNo, billstatus);
        }

        //if counter transaction is done again no token generation only update   
        public void CounterStageInsToken(string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, string CounterUserId, string serialNo, string ecs, long tokenno)
        {
            // Unlike CounterStageIns, this takes an existing tokenno and returns nothing, and it
            // has no linkcd, unit or TOCode parameter.
            counter.CounterStageInsToken(DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, serialNo, ecs, tokenno);
        }

        public long CounterStageOnlineIns(string DPCode, string DOCode, string BillType, double BillAmount, int CounterID, string CounterUserId, string serialNo, string ecs)
        {
            return counter.CounterStageOnlineIns(DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, serialNo, ecs);
        }
        public bool CheckDel(int Billtype)
        {
            return counter.CheckDel(Billtype);
        }
        /// <summary>
        /// To assign quarter based on the month
        /// </summary>
        /// <param name="billmonth"></param>
        /// <returns></returns>
        private int GetQuarter(int billmonth)
        {
            // Starts at 0, so a month outside 1 to 12 falls to default and returns 0. In that case
            // no quarter branch in the budget checks matches, and addamt and paymentsum stay 0.
            int quarter = 0;
            switch (billmonth)
            {
                // The year runs April to March: January to March form quarter 4, and April to June
                // form quarter 1.
                case 1:
                    {
                        quarter = 4;
                        break;
                    }
                case 2:
                    {
                        quarter = 4;
                        break;
                    }
                case 3:
                    {
                        quarter = 4;
                        break;
                    }
                case 4:
                    {
                        quarter = 1;
                        break;
                    }
                case 5:
                    {
                        quarter = 1;
                        break;
                    }
                case 6:
                    {
                        quarter = 1;
                        break;
                    }
                case 7:
                    {
                        quarter = 2;
                        break;
                    }
                case 8:
                    {
                        quarter = 2;
                        break;
                    }
                case 9:
                    {
                        quarter = 2;
                        break;
                    }
                case 10:
                    {
                        quarter = 3;
                        break;
                    }
                case 11:
                    {
                        quarter = 3;
                        break;
                    }
                case 12:
                    {
                        quarter = 3;
                        break;
                    }
                default:
                    break;
            }
            return quarter;
        }

        public string CheckBillBudgeted(string billType)
        {
            return counter.CheckBillBudgeted(billType);
        }
        public bool doRefp2Check(string nature, string DHCode)
        {
            return counter.doRefp2Check(nature, DHCode);
        }
        public DataTable GetBillStatusByDate(string txtDate, string TOCode)
        {
            return counter.GetBillStatusByDate(txtDate, TOCode);
        }
        public DataTable Getstoname(string TOCOde)
        {
            return counter.Getstoname(TOCOde);
        }
        public DataTable GetOnlineBills(string txtUsertypeid)
        {
            return counter.GetOnlineBills(txtUsertypeid);
        }
        /// <summary>
        /// These three lookups take the token number as a string, whereas UpdateBillReturnStatus
        /// takes it as a long.
        /// </summary>
        public SqlDataReader BillStatusGet(string tokenNo)
        {
            return counter.BillStatusGet(tokenNo);
        }
        public SqlDataReader ChequenoGet(string tokenNo)
        {
            return counter.ChequenoGet(tokenNo);
        }
        public SqlDataReader BillReturnGet(string tokenNo)
        {
            return counter.BillReturnGet(tokenNo);
        }
        public void UpdateBillReturnStatus(long Tokenno, string ReturnBy, string ReturntoWhom)
        {
            counter.UpdateBillReturnStatus(Tokenno, ReturnBy, ReturntoWhom);
        }

        public SqlDataReader GetECSBill(int linkcode)
        {
            return counter.GetECSBill(linkcode);
        }
        public SqlDataReader GetDOCode_DPCode(string BillType, string DOCode, string TOCode)
        {
            return counter.GetDOCode_DPCode(BillType, DOCode, TOCode);
        }
        public SqlDataReader GetEcsMasRec(string linkcode)
        {
            return counter.GetEcsmasrec(linkcode);
        }
        /// <summary>
        /// Forwards the whole document string and returns the int from the data layer. ECSDataIns1
        /// also passes a link code.
        /// </summary>
        public int ECSDataIns(string xmldoc)
        {
            return counter.ECSDataIns(xmldoc);
        }
        public int ECSDataIns1(string xmldoc, string linkcode)
        {
            return counter.ECSDataIns1(xmldoc, linkcode);
        }
        public int BudgetDataIns(string xmldoc)
        {
            return counter.BudgetDataIns(xmldoc);
        }
        /// <summary>
        /// Takes month, year, bill number and DO code in that order and returns an int.
        /// CheckECSinECSMAS below takes the DO code first and returns an Int64.
        /// </summary>
        public int CheckRecordinECSMas(int mth, int yr, string billno, string docode)
        {
            return counter.CheckRecordinECSMas(mth, yr, billno, docode);
        }
        public DataSet GetBranchCodes4FileUpload(string TOCode)
        {
            return counter.GetBranchCodes4FileUpload(TOCode);
        }
        public DataSet GetBankCodes4FileUpload(string TOCode)
        {
            return counter.GetBankCodes4FileUpload(TOCode);
        }
        public SqlDataReader GetSubDPCode(string BillType, string DPCode, string DOCode, string TOCode)
        {
            return counter.GetSubDPCode(BillType, DPCode, DOCode, TOCode);
        }
        public DataTable FillDPCode(string DOCode)
        {
            return counter.FillDPCode(DOCode);
        }
        public DataTable FillSerialNo(string DOCode)
        {
            return counter.FillSerialNo(DOCode);
        }
        public DataTable GetDOCodeFromDDOMas(string TOCode, string DOCode)
        {
            return counter.GetDOCodeFromDDOMas(TOCode, DOCode);
        }
        public DataTable GetUNITFromTNTC70A(string DOCode, string TOCode)
        {
            return counter.GetUNITFromTNTC70A(DOCode, TOCode);
        }
        public DataTable DdoGet(string DOCode, string TOCode) { return counter.DdoGet(DOCode, TOCode); }
        public bool CheckSerialNumber(string DOCode, string SerialNo)
        { return counter.CheckSerialNumber(DOCode, SerialNo); }


        /// <summary>
        /// In these challan methods, challan numbers and dates are strings and are passed through
        /// unparsed.
        /// </summary>
        public DataTable GetChallanDetailsforBank(string sChallanNo) { return counter.GetChallanDetailsforBank(sChallanNo); }
        public DataTable GetChallanDetailsforBankRealization(string sChallanNo) { return counter.GetChallanDetailsforBankRealization(sChallanNo); }
        public DataTable GetBankScrollReport(string sTransdate, string TOCode) { return counter.GetBankScrollReport(sTransdate, TOCode); }
        public DataTable GetChequeScrollReport(string sTransdate, string TOCode) { return counter.GetChequeScrollReport(sTransdate, TOCode); }
        public void UpdateChallanDate(string sChallanNo, string sDate, string sPaymentmode)
        {
            counter.UpdateChallanDate(sChallanNo, sDate, sPaymentmode);
        }
        public void ChallanAcceptAtCreation(string sChallanNo, string sDate, string sPaymentmode)
        {
            counter.ChallanAcceptAtCreation(sChallanNo, sDate, sPaymentmode);
        }
        public void UpdateChallanRealizationDate(string sChallanNo, string sDate, string sPaymentmode)
        {
            counter.UpdateChallanRealizationDate(sChallanNo, sDate, sPaymentmode);
        }

        /// <summary>
        /// Returns the same reader that CheckBudgetAmount reads, through the shared field. The
        /// caller must close it, as the budget checks do in their finally blocks.
        /// </summary>
        public SqlDataReader GetBudgetDetails(string DoCode, string DpCode, DateTime BillDate, string TOCode)
        {
            return counter.GetBudgetAmount(DoCode, DpCode, BillDate, TOCode);
        }
        /// <summary>
        /// Returns directly the same sum that CheckBudgetAmount uses as allotedsum.
        /// </summary>
        public Int64 GetBillSum(string DpCode, string DoCode, string TOCode)
        {
            return counter.GetBillSum(DpCode, DoCode, TOCode);
        }
        public DataSet PassedBillDetailsGet(string DoCode, string DpCode)
        {
            return counter.PassedBillDetailsGet(DoCode, DpCode);
        }
        public SqlDataReader BudgetBillDetailsGet(string DoCode, string DpCode, string TOCode)
        {
            return counter.budgetBillDetailsGet(DoCode, DpCode, TOCode);
        }
        /// <summary>
        /// Calls CounterDB.GetDPCode directly, skipping both the session bill-type branch and the
        /// check-digit validation that GetDPCode applies.
        /// </summary>
        public string GetDPCodecheck(string DPCode)
        {
            return new bravoDor.DataAccess.CounterDB().GetDPCode(DPCode);
        }
        /// <summary>
        /// Argument order is DO code, bill number, month, year, the reverse of CheckRecordinECSMas.
        /// </summary>
        public Int64 CheckECSinECSMAS(string docode, string billnum, int mon, int year)
        {
           return counter.CheckEcsdatainEcsmas(docode , billnum , mon ,year);
        }
        public SqlDataReader GetBillcode(string Bcode)
        {
            return counter.GetBillcode(Bcode);
        }
        public SqlDataReader GetDPCodeforInputChequeEntry(string DPCode, string Nature)
        {
            return counter.GetDPCodeforInputChequeEntry(DPCode, Nature);
        }
        public SqlDataReader GetDPCodeforRefund_Receipt(string DPCode, string DepositType)
        {
            return counter.GetDPCodeforRefund_Receipt(DPCode, DepositType);
        }
        public SqlDataReader GetNatureRefP2(string Code, string Nature)
        {
            return counter.GetNatureRefP2(Code, Nature);
        }
        public SqlDataReader GetDPCodeRefP3(string DPCODE)
        {
            return counter.GetDPCodeRefP3(DPCODE);
        }
        public SqlDataReader GetDPCodeRefP4(string DPCODE)
        {
            return counter.GetDPCodeRefP4(DPCODE);
        }
        public SqlDataReader GetMHCodebudsub(string MHCODE)
        {
            return counter.GetMHCodebudsub(MHCODE);
        }
        //For Automated Token no
        public Int64 GetNextAMTokenno(string TOCode)
        {
            return counter.GetNextAMTokenno(TOCode);
        }
        //Online bill in dashboard
        public SqlDataReader GetOnlineTokenNo()
        {
            return counter.GetOnlineTokenNo();
        }
        public DataTable GetOnlineTokenDetails(Int64 TokenNo)
        {
            return counter.GetOnlineTokenDetails(TokenNo);
        }

        #region Get Employee Details
        /// <summary>
        /// To get Details from EmployeeDetails
        /// </summary>        
        /// <param name="TokenNo"></param>
        /// <returns></returns>
        public DataSet GetEmployeeDetails(Int64 TokenNo)
        {
            return counter.GetEmployeeDetails(TokenNo);
        }
        #endregion Get Employee Details

        //Online bill in Counter Transaction
        public SqlDataReader GetDOCode_DPCodeOL(string DOCode, string BillType, string TOCode)
        {
            return counter.GetDOCode_DPCodeOL(DOCode, BillType, TOCode);
        }
        public SqlDataReader GetSubDPCodeOL(string BillType, string DOCode, string DPCode, string TOCode)
        {
            return counter.GetSubDPCodeOL(BillType, DOCode, DPCode, TOCode);
        }
        /// <summary>
        /// Returns the data-layer flag unchanged, and rethrows failures as an ApplicationException
        /// that carries only the message.
        /// </summary>
        public bool UpdateStatusInCounter(Int64 TokenNo)
        {
            try
            {
               return counter.UpdateStatusInCounter(TokenNo);
            }
            catch (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
    }
}
