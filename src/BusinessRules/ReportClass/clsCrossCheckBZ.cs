/*
 * Builds a plain-text cross reference check for one input date and treasury code and exposes it
 * through ReportText. GenerateCrossCheck loads the cross table and the ECS totals from
 * clsCrossCheckDB and writes two boxed tables for each cross-table row. It then runs separate
 * queries for other state pension, cheque and challan totals, reusing the Temp field for each
 * result and reading only the first row. Any exception is rethrown as ApplicationException with
 * only its message.
 */
using System;
using System.Text;


using System.Data;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsCrossCheckBZ
    {
        #region "Variable" 
        /// <summary>
        /// Per-row figures, recomputed for each cross-table row and kept in fields only while that
        /// row is written.
        /// </summary>
        private long CashI;
        private long DeductI;
        private long GrossI;
        private long CashII;
        private long DeductII;
        private long GrossII;
        private long RBDI;
        private long RBDII;
        private long Voch1;
        private long Chal1;

        private char spaceChar = ' ';
        private StringBuilder strrpttext = new StringBuilder();

        private DataTable dtCrossCheck;
        private DataTable Temp;

        protected clsCrossCheckDB objClist;
        #endregion

        #region "Property Declaration"
        private string m_rptText;
        public clsCrossCheckBZ() //Constructor
        {

        }
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        #endregion

        /// <summary>
        /// InpDate and stocode go to every query, while dt is only printed in the title. Text is
        /// appended to the instance's builder, which is never cleared.
        /// </summary>
        public void GenerateCrossCheck(string InpDate,string dt,string stocode)
        {
            clsCrossCheckDB objdb = new clsCrossCheckDB();
            try
            {
                dtCrossCheck=objdb.GetCrossTable(InpDate,stocode);
                Temp = objdb.GetECSTotal(InpDate, stocode); 
                
                strrpttext.Append("\r\n" );
                if (dtCrossCheck.Rows.Count > 0)
                {
                    // Every row prints its own title and both pairs of tables.
                    foreach(DataRow dtrow in dtCrossCheck.Rows)
                    {
                        strrpttext.Append(string.Format("\r\n{0,10}{1,35}", spaceChar,"C R O S S   R E F E R E N C E   T A B L E"));
                        strrpttext.Append(string.Format("\r\n{0,50}",' '));
                        strrpttext.Append(string.Format("\r\n{0,8}{1,35}", spaceChar,"T R A N S A C T I O N   D A T E  :" + dt.ToString()));
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        strrpttext.Append(string.Format("\r\n{0,50}","   |           |   Cash   | Transfer |  Gross   |"));
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        string s1= "    | Input - I |";
                        // Cash is net of dedrefnd, the Transfer column holds the four deduct
                        // columns, and Gross adds deduct3 and removes dedrefnd. Convert.ToInt64
                        // throws on a null column value, which ends the report through the catch.
                        CashI = Convert.ToInt64(dtrow["cash1"]) + Convert.ToInt64(dtrow["cash2"]) - Convert.ToInt64(dtrow["dedrefnd"]);
                        DeductI = Convert.ToInt64(dtrow["deduct1"]) + Convert.ToInt64(dtrow["deduct2"])+ Convert.ToInt64(dtrow["deduct3"]) + Convert.ToInt64(dtrow["deduct4"]);
                        GrossI =Convert.ToInt64(dtrow["gross1"]) + Convert.ToInt64(dtrow["gross2"]) + Convert.ToInt64(dtrow["deduct3"]) - Convert.ToInt64(dtrow["dedrefnd"]);
                        // Each cell is right-aligned in 10 characters and closed with a bar. The
                        // #### format prints 0 as an empty string, so a zero cell is blank, while
                        // 1500 prints as 1500.
                        s1 += string.Format("{0,10}{1,1}",string.Format("{0:####}", CashI) ,'|');
                        s1 += string.Format("{0,10}{1,1}",string.Format("{0:####}", DeductI) ,'|');
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", GrossI), '|');
                        strrpttext.Append("\r\n");
                        strrpttext.Append(s1);
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        s1= "    | Input- II |";
                        // Same rules for Input II, using the doubled column names and ded1.
                        CashII = Convert.ToInt64(dtrow["cash11"]) + Convert.ToInt64(dtrow["cash22"]) - Convert.ToInt64(dtrow["ded1"]);
                        DeductII = Convert.ToInt64(dtrow["deduct11"]) + Convert.ToInt64(dtrow["deduct22"])+Convert.ToInt64(dtrow["deduct33"]) + Convert.ToInt64(dtrow["deduct44"]);
                        GrossII = Convert.ToInt64(dtrow["gross11"]) + Convert.ToInt64(dtrow["gross22"]) + Convert.ToInt64(dtrow["deduct33"]) - Convert.ToInt64(dtrow["ded1"]);
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", CashII), '|');
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", DeductII), '|');
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", GrossII), '|');
                        strrpttext.Append("\r\n");
                        strrpttext.Append(s1);
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        strrpttext.Append(string.Format("\r\n{0,50}", ' '));
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        strrpttext.Append(string.Format("\r\n{0,50}", "   |           |   R.B.D  |Voch& Chal|  CB & OB |"));
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        // The cash difference lands on one row only. With CashI 500 and CashII
                        // 700, RBDI is 200 and RBDII is 0; equal values give 0 on both, shown
                        // blank.
                        if (CashII > CashI)
                            RBDI = CashII - CashI;
                        else
                            RBDI = 0;

                        if (CashI > CashII)
                            RBDII = CashI - CashII;
                        else
                            RBDII = 0;
                        Voch1 = Convert.ToInt64(dtrow["Voch"]) + Convert.ToInt64(dtrow["Vochi"]);
                        Chal1 = Convert.ToInt64(dtrow["Chal"]) + Convert.ToInt64(dtrow["Chali"]);
                        s1 = "    | Input - I |";
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", RBDI), '|');
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", Voch1), '|');
                        s1 += string.Format("{0,10}{1,1}", ' ', '|');
                        strrpttext.Append("\r\n");
                        strrpttext.Append(s1);
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                        s1 = "    | Input- II |";
                        s1 += string.Format("{0,10}{1,1}",string.Format("{0:####}", RBDII), '|');
                        s1 += string.Format("{0,10}{1,1}", string.Format("{0:####}", Chal1), '|');
                        s1 += string.Format("{0,10}{1,1}", ' ', '|');
                        strrpttext.Append("\r\n");
                        strrpttext.Append(s1);
                        strrpttext.Append("\r\n");
                        strrpttext.Append("    " + "-".PadLeft(50, '-'));
                    }
                }
                // Empty values count as 0; other non-numeric text makes Convert.ToInt64 throw.
                // These totals use plain alignment, so 0 prints as 0 here, unlike the #### cells.
                if (Temp.Rows.Count > 0)
                {
                    Int64 nonecs = Temp.Rows[0]["nonecs"].ToString().Length == 0 ? 0 : Convert.ToInt64(Temp.Rows[0]["nonecs"].ToString());
                    Int64 ecs = Temp.Rows[0]["ecs"].ToString().Length == 0 ? 0 : Convert.ToInt64(Temp.Rows[0]["ecs"].ToString());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append(string.Format("{0,-15}:{1,10}","Non Ecs-Total", nonecs));
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append(string.Format("{0,-15}:{1,10}", "Ecs-Total", ecs));
                }
                // Temp is replaced by each query in turn.
                Temp = objdb.GetOtherStatePension(InpDate, stocode);
                if (Temp.Rows.Count > 0)
                {
                    Int64 pension = Temp.Rows[0]["amt1"].ToString().Length == 0 ? 0 : Convert.ToInt64(Temp.Rows[0]["amt1"].ToString());
                    strrpttext.Append("\r\n\t");
                    // The -15 width is only a minimum, so this longer label pushes the colon
                    // further right than the other lines.
                    strrpttext.Append(string.Format("{0,-15}:{1,10}", "Other State Pension", pension));
                }
                Temp = objdb.GetChequeTotal(InpDate, stocode);
                if (Temp.Rows.Count > 0)
                {
                    Int64 chequetotal = Temp.Rows[0]["chequetot"].ToString().Length == 0 ? 0 : Convert.ToInt64(Temp.Rows[0]["chequetot"].ToString());
                    strrpttext.Append("\r\n\t");
                   strrpttext.Append(string.Format("{0,-15}:{1,10}", "Cheque-total", chequetotal));
                }
                // The closing rule is written only when the challan query returns a row.
                Temp = objdb.GetChallanTotal(InpDate, stocode);
                if (Temp.Rows.Count > 0)
                {
                    Int64 challantotal = Temp.Rows[0]["challantot"].ToString().Length == 0 ? 0 : Convert.ToInt64(Temp.Rows[0]["challantot"].ToString());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append(string.Format("{0,-15}:{1,10}", "Challan-total", challantotal));
                    strrpttext.Append("\r\n");
                    strrpttext.Append("    " + "-".PadLeft(50, '-'));
                } 
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            // Set even when no rows were found, leaving at least the leading newline.
            m_rptText = strrpttext.ToString();

          
        }



    }



}
