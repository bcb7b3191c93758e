/*
 * Builds the head-wise payment receipt report as one fixed-width text block. A caller sets Title
 * and SubTitle, calls Generate23CRReportRecord with a date range, then reads ReportText. Rows from
 * clsSPFrptDB are walked in order, and the first two characters of pgrp mark each group. Each time
 * lcno changes, FindP4tot queries three deduction sets for that LC number, and their sum is
 * printed as one line and added to the group total, then to the grand total. The running totals
 * and the text buffer are fields that are never reset, so a second run on one instance appends to
 * the first.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Business Class to find Head-Wise Payment Receipts.(FORMAT-23CR)
    /// </summary>
    public class cls23CRrptBZ
    {
        #region GLOBAL MEMBER VARIABLES
        /// <summary>
        /// to hold the Title
        /// </summary>
        private string m_title;
        /// <summary>
        /// to hold the Sub Title
        /// </summary>
        private string m_subtitle;
        /// <summary>
        /// to hold the Report  Heading
        /// </summary>
        private string m_reporthead;
        /// <summary>
        /// to hold the Report Text
        /// </summary>
        private string m_rptText;
        /// <summary>
        /// to hold the lineCount
        /// </summary>
        private long lineCount;
        /// <summary>
        /// to hold the grTotal
        /// </summary>
        private long Grtot;
        /// <summary>
        /// to hold the pageNo
        /// </summary>
        private long pageNo;
        /// <summary>
        /// to hold the rptcolhead
        /// </summary>
        private string m_rptcolhead;
        /// <summary>
        /// Width of every rule line: PadLeft on a one-dash string pads it to 100 dashes.
        /// </summary>
        private int lineLength = 100;
        /// <summary>
        /// to hold the rptpagehead
        /// </summary>
        private string m_rptpagehead;
        /// <summary>
        /// to hold the strrpttext
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// to hold the grouphead
        /// </summary>
        private string m_grouphead;
        /// <summary>
        /// to hold the subhead1
        /// </summary>
        private string subhead1;
        /// <summary>
        /// to hold the DataTable dtrptCR
        /// </summary>
        private DataTable dtrptCR;
        /// <summary>
        /// to hold the DataTable dtrptded
        /// </summary>
        private DataTable dtrptded;
        /// <summary>
        /// to hold the DataTable dtrptded1
        /// </summary>
        private DataTable dtrptded1;
        /// <summary>
        /// to hold the DataTable dtrptded2
        /// </summary>
        private DataTable dtrptded2;
        /// <summary>
        /// to hold the DataTable dtrptded3
        /// </summary>
        private DataTable dtrptded3;
        /// <summary>
        /// to hold the MheadTotal
        /// </summary>
        private long MheadTotal;
        /// <summary>
        /// to hold the TokTot
        /// </summary>
        private long TokTot;

        /// <summary>
        /// Fan, CR and OR hold the three amounts FindP4tot finds for the current LC number;
        /// GenerateReport adds them into TokTot.
        /// </summary>
        private long Fan;
        private long CR;
        private long OR;
        /// <summary>
        /// Counts only the LC lines actually printed, those with a positive TokTot, and is reported
        /// as the total number of vouchers.
        /// </summary>
        private long VrCount;
        /// <summary>
        /// Group code shown in column headings. It is set from clsReportUtil.GetGroupDPcode when
        /// the group changes, and FindP4tot also overwrites it with the dpcode of each C and O
        /// deduction row it reads.
        /// </summary>
        private string dpc;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public cls23CRrptBZ()
        {
        }

        #region GLOBAL PROPERTIES

         /// <summary>
        /// to Get/Set the Report Title
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        /// <summary>
        /// to Get/Set the SubTitle
        /// </summary>
        public string SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }
        /// <summary>
        /// to Get/Set the Report Heading
        /// </summary>
        public string ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }
        /// <summary>
        /// To Get/Set the Report Text
        /// </summary>
        public string ReportText
        {
            // Filled only at the end of GenerateReport, so it stays null until a run completes and
            // is not set if that run throws.
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        #endregion
        /// <summary>
        /// To Build Report Column Heading
        /// </summary>
        private void ReportColumnHeading()
        {
            // Appends to any earlier heading text, which gives a rule, the column titles and a
            // closing rule.
            m_rptcolhead = m_rptcolhead + "-".PadLeft(this.lineLength,'-');
            m_rptcolhead = m_rptcolhead + string.Format("\r\n\t{0,-10}{1,-20}{2,-17}{3,-15}{4,-20}{5,-20}", "Date", "     Vr.No", "LC. NO", "     Description", "          C.R", "      Remarks");
            m_rptcolhead = m_rptcolhead + "\r\n\t";
            m_rptcolhead = m_rptcolhead + "-".PadLeft(this.lineLength,'-');
        }
        /// <summary>
        /// Starts a new tab-indented line, so each call adds one 100-dash rule.
        /// </summary>
        private string Getline()
        {
            return  "\r\n\t" + "-".PadLeft(this.lineLength,'-');
        }
        /// <summary>
        /// To Generate 23-CR Report Records
        /// </summary>
        /// <param name="sfromdate">Parameter From Date</param>
        /// <param name="stodate">Parameter To Date</param>
        public void Generate23CRReportRecord(string sfromdate,string stodate)
        {
            // The column heading must exist before GenerateReport runs, because Colhead and
            // NewPage1 copy m_rptcolhead into the text for each group.
            clsSPFrptDB objSPFrptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                this.strrpttext.Append("\r\n");
                this.dtrptCR = objSPFrptDB.Get23CRReportRecords  (sfromdate, stodate);
                this.GenerateReport();

            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped.
                throw (new ApplicationException(ex.Message));
            }

        }
        private void GenerateReport()
        {            

            bool bfirst=true;
            string olctno = "";
            string tdate="";
            string sVrno="";
            string oPgrp = "";
            try
            {
                // With no rows nothing is printed, and ReportText ends up as the single line break
                // appended before the query.
                if(this.dtrptCR.Rows.Count>0)
                {                   
                    foreach(DataRow dtrowrpt in this.dtrptCR.Rows)
                    {
                        if (this.lineCount > 60)
                        {
                            this.strrpttext.Append(clsReportUtil.PageBreak());
                        }

                        // On the first row, the page heading and that row's group heading are
                        // written. Group 99 gets the fixed Miscellaneous heading instead of a
                        // looked-up name. Substring(0, 2) throws if pgrp has fewer than two
                        // characters.
                        if (bfirst==true || this.lineCount>60)
                        {
                            dtrowrpt["DPCode"].ToString().Trim();
                            bfirst = false;
                            olctno = dtrowrpt["lcno"].ToString().Trim();
                            oPgrp = dtrowrpt["pgrp"].ToString().Trim();
                            tdate = dtrowrpt["TrDate"].ToString().Trim();
                            sVrno =System.Convert.ToString (dtrowrpt["Voucherno"].ToString().Trim());
                            this.pageNo++;
                            this.PageHeading();
                            this.dpc = clsReportUtil.GetGroupDPcode(oPgrp.Substring(0,2));
                            
                            if (oPgrp.Substring(0,2) != "99")
                            {
                                this.Colhead(this.dpc, oPgrp.Substring(0, 2));                                
                            }
                            else
                            {
                                this.NewPage1();
                            }
                        }                       


                        // A change of lcno closes the previous LC number. Its amounts are fetched
                        // and printed with the date and voucher number kept from the previous row,
                        // because those are updated only at the end of the loop. Rows must arrive
                        // grouped by lcno, or one LC number prints more than once. Example: for
                        // lcno A, A, B, A's line is printed while handling the third row.
                        if(olctno !=dtrowrpt["lcno"].ToString())
                        {
                            this.FindP4tot(olctno);
                            this.TokTot =this.CR +this.Fan + this.OR;
                            if(this.TokTot >0)
                            {
                                this.VrCount++;
                                this.disptot(olctno,tdate ,sVrno,this.dpc);
                            }
                            this.TokTot =0;
                        }

                        // The LC total is flushed before the group total, so the last LC of a
                        // group is counted in that group and not the next.
                        if(oPgrp.ToString().Substring(0,2) !=dtrowrpt["Pgrp"].ToString().Substring(0,2))
                        {
                            this.DispPgrTot();
                            this.strrpttext.Append(this.Getline());

                            if (dtrowrpt["Pgrp"].ToString().Substring(0, 2) != "99")
                            {
                                this.dpc = clsReportUtil.GetGroupDPcode(dtrowrpt["Pgrp"].ToString().Substring(0, 2));
                                this.Colhead(this.dpc, dtrowrpt["Pgrp"].ToString().Substring(0, 2));                                
                            }
                            else
                            {
                                this.NewPage1();
                            }
                        }

                        olctno = dtrowrpt["lcno"].ToString().Trim();
                        oPgrp = dtrowrpt["pgrp"].ToString().Trim();
                        tdate = dtrowrpt["TrDate"].ToString().Trim();
                        sVrno =System.Convert.ToString ( dtrowrpt["Voucherno"].ToString().Trim());
                        dtrowrpt["DPCode"].ToString().Trim();
                    } // End Of foreach(DataRow dtrowrpt in this.dtrptCR.Rows)

                    // The loop closes an LC or group only when a later row differs. So the last LC
                    // number, the last group, the grand total and the voucher count are written
                    // here.
                    this.FindP4tot(olctno);
                    this.TokTot =this.CR +this.Fan + this.OR;                    
                        if (this.TokTot > 0)
                        {
                            this.VrCount++;
                            this.disptot(olctno, tdate, sVrno, this.dpc);
                        }                    
                    
                    this.DispPgrTot();
                    this.strrpttext.Append(this.Getline());
                    this.dispGrtot();
                    this.strrpttext.Append(string.Format("\r\n\t{0,-25}{1,25}", "Total No. of Vouchers :", this.VrCount));

                } // End Of if(this.dtrptCR.Rows.Count>0)

            } // End Of Try Block
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
            this.m_rptText = this.strrpttext.ToString ();


        }

        /// <summary>
        /// To display Total Receipts
        /// </summary>
        /// <param name="Tnum"></param>
        /// <param name="Dt"></param>
        /// <param name="vr"></param>
        /// <param name="dpcode"></param>
        private void disptot(string Tnum, string Dt, string vr, string dpcode)
        {
            // Substring(8, 7) prints characters nine to fifteen of the LC number and throws if it
            // has fewer than fifteen. The amount uses #,###, so 1234567 shows as 1,234,567.
            this.strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-20}{2,-20}{3,5}{4,-6}{5,15}", Dt, vr, Tnum.ToString().Substring(8, 7), "","", string.Format("{0:#,###}", this.TokTot)));
            this.MheadTotal = this.MheadTotal + this.TokTot;
        }

        /// <summary>
        /// to Display Group Total
        /// </summary>
        private void DispPgrTot()
        {
            this.strrpttext.Append(this.Getline());
            // #,### prints nothing for zero, so a group with no printed lines shows a blank total.
            // The group total is then moved into Grtot and cleared for the next group.
            this.strrpttext.Append(string.Format("\r\n\t{0,-61}{1,15}", "Total", string.Format("{0:#,###}", this.MheadTotal)));
            this.Grtot = this.Grtot + this.MheadTotal;
            this.MheadTotal =0;
        }
        
        /// <summary>
        /// To Display Grand Total
        /// </summary>
        private void dispGrtot()
       {            	
           this.strrpttext.Append(this.Getline());        
            this.strrpttext.Append(string.Format("\r\n\t{0,-61}{1,15}","Gr.Total",string.Format("{0:#,###}",this.Grtot)));
            this.strrpttext.Append(this.Getline());

       }
        /// <summary>
        /// To Generate Page Heading
        /// </summary>
        private void PageHeading()
        {            
            // The page number is right-aligned in 85 characters, followed by the title and
            // subtitle lines.
            this.m_rptpagehead = this.m_rptpagehead + string.Format("\r\n\t{0,85}", "Page No :" + this.pageNo.ToString());
            this.m_rptpagehead = this.m_rptpagehead + string.Format("\r\n\t{0,-70}", this.m_title);
            this.m_rptpagehead = this.m_rptpagehead + string.Format("\r\n\t{0,-70}", this.m_subtitle);
            
            this.m_rptpagehead = this.m_rptpagehead + "\r\n\t";
             this.strrpttext.Append(this.m_rptpagehead);        
        }
        /// <summary>
        /// Is used to genrate page
        /// </summary>
        private void NewPage1()
        {            
            // Heading for group 99, which uses fixed text instead of a clsReportUtil lookup.
            this.strrpttext.Append( string.Format("\r\n\t{0,-5}:{1,-20}", "9999" ,"Miscellaneous" ));         
            this.strrpttext.Append("\r\n\t");
           this.strrpttext.Append(this.m_rptcolhead);
        }
        /// <summary>
        /// it is used to find Fan CR OR
        /// </summary>
        /// <param name="tno"></param>
        private void FindP4tot(string tno)
        {
            // Reset first, so an LC number with no matching deduction rows contributes zero.
            this.Fan = 0;
            this.CR = 0;
            this.OR = 0;

            clsSPFrptDB objSPFrptDB = new clsSPFrptDB();
            // The same query runs three times with kinds F, C and O, filling one table each.
            this.dtrptded1 =objSPFrptDB.GetAll23P4Deduct  (tno,"F");

            this.dtrptded2 =objSPFrptDB.GetAll23P4Deduct  (tno,"C");

            this.dtrptded3 =objSPFrptDB.GetAll23P4Deduct  (tno,"O");          

            if(this.dtrptded1.Rows.Count>0)
            {
                foreach(DataRow dtrowded in this.dtrptded1.Rows)
                {
                    // Only rows whose dpcode has 492 at characters twelve to fourteen count. Each
                    // match replaces the value instead of adding to it: two matches of 100 and 250
                    // leave 250. A blank amt gives 0. A dpcode shorter than fourteen characters,
                    // or an amt that is not a whole number, throws.
                    if(dtrowded["dpcode"].ToString().Substring (11,3) =="492")
                        this.Fan = dtrowded["amt"].ToString().Trim() =="" ? 0 : System.Convert.ToInt32 (dtrowded["amt"].ToString()) ;
                }
            }
         
            if(this.dtrptded2.Rows.Count >0)
            {
                foreach(DataRow dtrowded in this.dtrptded2.Rows)
                {
                    // C rows match 772 at the same positions, and every row, matched or not, also
                    // overwrites dpc.
                    if(dtrowded["dpcode"].ToString().Substring (11,3) =="772")
                        this.CR = dtrowded["amt"].ToString().Trim() =="" ? 0: System.Convert.ToInt32 (dtrowded["amt"].ToString());
                    this.dpc = dtrowded["dpcode"].ToString();

                }
            }
           
            if(this.dtrptded3.Rows.Count >0)
            {
                foreach(DataRow dtrowded in this.dtrptded3.Rows)
                {
                    // O rows use the same 772 match and the same dpc overwrite as the C rows.
                    if(dtrowded["dpcode"].ToString().Substring (11,3) =="772")
                        this.OR = dtrowded["amt"].ToString().Trim() =="" ? 0 :System.Convert.ToInt32 (dtrowded["amt"].ToString());
                    this.dpc = dtrowded["dpcode"].ToString();
                }
            }
           
           
        }

        private void Colhead(string dpcode,string pgcode)
        {
            this.strrpttext.Append("\r\n");
            // A blank line, then the group code left-aligned in 20 characters, a colon and the
            // group name, followed by the column heading.
            this.strrpttext.Append(string.Format("\r\n\t{0,1}{1,-20}:{2,-60}","" ,dpcode, clsReportUtil.GetGroupName(pgcode.Substring(0,2))));            

            this.strrpttext.Append("\r\n\t");
            this.strrpttext.Append(this.m_rptcolhead);
        }
        

    }

}
