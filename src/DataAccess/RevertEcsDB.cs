/*
 * Reverts the ECS settlement of one token and separately checks a password against a complexity
 * rule. RevertEcs sends one ad-hoc T-SQL batch. The batch first captures the token's current
 * CounterStage values. Inside one transaction it then clears the settlement dates and batch in
 * several tables, and only when every update succeeds does it write an audit row, mark the batch's
 * credit details and select a single Flag value. ValidatePassword does not touch the database and
 * works only on its argument.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace bravoDor.DataAccess
{
    public class RevertEcsDB
    {
        private string connectionString;
        private SqlConnection connection;

        public RevertEcsDB()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Only tokenno, newbillstatus, username, remarks and machine are bound into the batch; the
        /// old amount, status, batch and date written to the audit row are read from CounterStage
        /// inside the batch itself.
        /// </summary>
        public string RevertEcs(string tokenno, string oldecsbatch, string newbillstatus, string username, string remarks
            , string BillAmount, string oldBillstatus, string oldSetdate, string machine)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                string sqlcmd = "";
                // The four SETs run before BEGIN Transaction so the old passed date (as yyyymmdd,
                // style 112), amount, status and batch are read before the updates set them to
                // null. @@ERROR is reset by every statement, so each update is followed at once by
                // a SELECT that keeps its value.
                sqlcmd=@" DECLARE  @flag varchar(1), @ecsbatch varchar(11), @cs_upd_error int, @ecsmas_upd_error int, @ecsdata_upd_error int
	,@p1_upd_error int,@p2_Upd_error int,@p3_upd_error  int,@p4_Upd_error int
	declare @old_setdate varchar(8),@billamount bigint,@old_billstatus varchar(2) 
 begin 
 set @old_setdate=(select convert(varchar(8),passeddate,112) from CounterStage where TokenNo=@tokenno)
	 set @billamount=(select BillAmount from CounterStage where TokenNo=@tokenno)
	 set @old_billstatus=(select BillStatus from CounterStage where TokenNo=@tokenno)
	 set @ecsbatch=(select ecsbatch from CounterStage where TokenNo=@tokenno) 
 BEGIN Transaction 
 update CounterStage set 
 passeddate = null 
 ,ecsbatch=null 
 ,BillStatus = @New_billstatus where TokenNo = @tokenno
	SELECT @cs_upd_error = @@ERROR 
 update Ecsmas set setdate = null 
 , ecsbatch = null where Tokenno = @tokenno
	select @ecsmas_upd_error = @@ERROR 
 update Ecsdata set pass_date = null where tokenno = @tokenno
	select @ecsdata_upd_error = @@ERROR 
 update p1 set date=null where TokenNo = @tokenno
	select @p1_upd_error = @@ERROR 
 update P2 set date=null where TokenNo = @tokenno
	select @p2_Upd_error = @@ERROR 
 update P3 set date=null where TokenNo = @tokenno
	select @p3_upd_error = @@ERROR 
 update P4 set date=null where TokenNo = @tokenno
	select @p4_Upd_error = @@ERROR 
 IF  @cs_upd_error <> 0 OR @ecsmas_upd_error <> 0  OR @ecsdata_upd_error <> 0 
	OR @p1_upd_error <>0 OR @p2_Upd_error <> 0 OR @p3_upd_error <> 0 OR @p4_Upd_error <> 0 
	begin set @flag='N' end else 
begin 
 set @flag='Y'
	end
	 if(@flag='Y') 
 begin insert into Audit_Reverteddetails 
 ( TokenNo ,BillAmount ,Old_EcsBatch ,Old_Billstatus ,Old_SettlementDate
,New_Billstatus ,[User] ,Remarks ,machine_ip) values 
 ( @tokenno ,@billamount ,@ecsbatch ,@old_billstatus ,@old_setdate 
,@New_billstatus ,@user ,@remarks,@machine_ip 
 ) 
 update  ECSCreditDetails set ECSChanges = 'C' where ECSBatch = @ecsbatch 
 select @flag as Flag
 end 
 IF  @cs_upd_error <> 0 OR @ecsmas_upd_error <> 0  OR @ecsdata_upd_error <> 0 
	OR @p1_upd_error <>0 OR @p2_Upd_error <> 0 OR @p3_upd_error <> 0 OR @p4_Upd_error <>0 
 ROLLBACK TRANSACTION 
 ELSE 
 COMMIT TRANSACTION 
 end ";
                // SqlDataAdapter opens the connection itself for Fill and closes it again
                // afterwards, so no explicit Open is needed.
                SqlDataAdapter sda = new SqlDataAdapter(sqlcmd, connection);
                sda.SelectCommand.Parameters.AddWithValue("@tokenno", tokenno);
                sda.SelectCommand.Parameters.AddWithValue("@New_billstatus", newbillstatus);
               // CommandTimeout is in seconds; int.MaxValue lets the batch run for as long as the
               // server takes.
               sda.SelectCommand.CommandTimeout = int.MaxValue;
                sda.SelectCommand.Parameters.AddWithValue("@user", username);
                sda.SelectCommand.Parameters.AddWithValue("@remarks", remarks);
                sda.SelectCommand.Parameters.AddWithValue("@machine_ip",machine);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                // On success the batch selects Flag 'Y'. If any update failed, that SELECT is
                // skipped, the table has no rows and Rows[0] throws, which the catch rethrows as
                // an Exception with the original inside.
                return dt.Rows[0]["Flag"].ToString();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }


        }

         /// <summary>
         /// Rules are checked in a fixed order and only the first failing one is reported: lower
         /// case, upper case, at least 8 characters, a digit. For example "abcdefg1" has no upper
         /// case letter, so that message is returned although it is long enough and has a digit.
         /// Null, empty or whitespace-only input throws instead of returning false.
         /// </summary>
         public bool ValidatePassword(string password, out string ErrorMessage)
        {
            string input = password;
            ErrorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(input))
            {
                throw new Exception("Password should not be empty");
            }
            var hasNumber = new Regex(@"[0-9]+");
            var hasUpperChar = new Regex(@"[A-Z]+");
            // A dot does not match a newline, so the 8 characters must come in one run without a
            // line break.
            var hasMinimum8Chars = new Regex(@".{8,}");
            var hasLowerChar = new Regex(@"[a-z]+");

            if (!hasLowerChar.IsMatch(input))
            {
                ErrorMessage = "Password should contain At least one lower case letter";
                return false;
            }
            else if (!hasUpperChar.IsMatch(input))
            {
                ErrorMessage = "Password should contain At least one upper case letter";
                return false;
            }
            else if (!hasMinimum8Chars.IsMatch(input))
            {
                ErrorMessage = "Password should not be less than 8 characters";
                return false;
            }
            else if (!hasNumber.IsMatch(input))
            {
                ErrorMessage = "Password should contain At least one numeric value";
                return false;
            }

            return true;
        }

    }
}
