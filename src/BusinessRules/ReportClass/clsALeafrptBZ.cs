/*
 * Builds a fixed-width text report, 132 columns wide, of pay vouchers for one sub-account over a
 * date range, broken down by budget head. GenerateALeafReport fetches the rows, builds the page
 * and column headings, and hands off to GenerateReport. GenerateReport walks the rows in their
 * returned order and relies on them arriving grouped by DPCode and lcno. It sums each voucher's
 * amounts into a per-voucher array and closes the voucher when lcno changes. Closed vouchers roll
 * into a total per 11-character DPCode prefix, a total per 4-character prefix and a grand total,
 * and each is printed when its group ends. Title, SubTitle and ReportHead must be set before
 * generating, because the page heading reads them then.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
  /// <summary>
  /// Holds all report state in fields, and the methods share it, so each call leaves counters and
  /// arrays in the state the next one reads.
  /// </summary>
  public class clsAleafrptBZ
  {
    private string m_title;
    private string m_subtitle;
    private string m_rptpagehead;
    private string m_reporthead;
    private string m_grouphead;
    private string Mhcode;

    private string m_rptText;
    private string m_rptcolhead;

    /// <summary>
    /// Created once per instance, and nothing here clears it, so each instance gathers the text of
    /// one report.
    /// </summary>
    private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
    private DataTable dtbleaf;
    private DataTable dtrptded;
    private DataTable dtTemp;
    /// <summary>
    /// Width of every horizontal rule; it should match the widths of the column formats.
    /// </summary>
    private int lineLength = 132;

    /// <summary>
    /// Lines printed on the current page. Once it passes 60, the next row, subtotal or total starts
    /// a new page.
    /// </summary>
    long lineCount = 0;
    char spaceChar = ' ';
    /// <summary>
    /// Amounts for the voucher being built, one slot per column. Slots 0–14, 18 and 19 hold pay
    /// heads, 15 is FA(-), 16 is CR and 17 holds the gross once the voucher is printed.
    /// </summary>
    long[] HTotal = new long[30];
    long[] GTotal = new long[30];
    /// <summary>
    /// Running sums of HTotal per 4-character DPCode prefix and per 11-character prefix. Each is
    /// cleared after its subtotal is printed.
    /// </summary>
    long[] MhTotal = new long[30];
    long[] M11Total = new long[30];
    /// <summary>
    /// Running sum of the printed gross across all vouchers, used in the grand total row.
    /// </summary>
    long Grt = 0;
    long Gross = 0;
    /// <summary>
    /// VrCount counts printed vouchers for the whole report. cnt counts them within the current
    /// 4-character group and is reset by DispMhTot.
    /// </summary>
    int VrCount = 0;
    long pageNo = 0;
    long cnt = 0;
    string sno1;
    string fromdate1;
    string todate1;
    /// <summary>
    /// Fan and CR come from the deduction rows that FindP4tot loads. Fan1 and CR1 come from the
    /// voucher's own rows in Findpaytot. disptot adds each pair and then zeroes all four.
    /// </summary>
    long Fan = 0;
    long CR = 0;
    long Fan1 = 0;
    long CR1 = 0;
    long Gded = 0;

    public clsAleafrptBZ()
    {
    }

    public string Title
    {
      get { return m_title; }
      set { m_title = value; }
    }

    public string SubTitle
    {
      get { return m_subtitle; }
      set { m_subtitle = value; }

    }
    public string ReportHead
    {
      get { return m_reporthead; }
      set { m_reporthead = value; }

    }
    public string ReportText
    {
      get { return m_rptText; }
      set { m_rptText = value; }
    }

    /// <summary>
    /// The dates must be at least 10 characters with the two-digit parts at positions 0 and 3,
    /// because PageHeading slices them.
    /// </summary>
    public void GenerateALeafReport(string sacno, string fromdate, string todate, string rptType, string TOCode)
    {
      try
      {
        sno1 = sacno;
        fromdate1 = fromdate;
        todate1 = todate;
        clsSPFrptDB objRptDB = new clsSPFrptDB();
        // The heading methods must run after the dates are stored, since PageHeading reads
        // fromdate1 and todate1.
        dtbleaf = objRptDB.GetAleafReportRecords(sacno, fromdate, todate, rptType, TOCode);
        PageHeading();
        ReportColumnHeading();
        GenerateReport(sacno, rptType);
      }

      catch (Exception oe)
      {
        // Only the message is kept; the original exception type and stack are not carried into the
        // ApplicationException.
        throw new ApplicationException(oe.Message);
      }
    }

    /// <summary>
    /// Appends to m_rptcolhead rather than assigning it, so it must run only once per instance or
    /// the heading repeats.
    /// </summary>
    private void ReportColumnHeading()
    {
      m_rptcolhead += "\r\n";
      m_rptcolhead += "-".PadLeft(lineLength, '-');
      // Three heading lines. Each amount column's position matches the HTotal slot printed under
      // it by disptot, for example Pay over slot 0, FA(+) over slot 10 and S.A over slot 19.
      m_rptcolhead += string.Format("\r\n{0,-10}{1,-12}{2,-13}{3,-13}{4,-13}{5,-13}{6,-13}{7,-13}{8,-13}{9,-10}{10,-5}", "  Date", "Token No", "         Pay", "           Da", "          HRA", "           CCA",
       "           OA", "          LTC", "        Gross", "      FA(-) ", "Sub-tr");
      m_rptcolhead += string.Format("\r\n{0,10}{1,-12}{2,-13}{3,-13}{4,-13}{5,-13}{6,-13}{7,-13}", "", "   Vr.No", "         IR", "           MC", "          FTA", "           MA", "          FA(+)", "          CR");
      m_rptcolhead += string.Format("\r\n{0,-10}{1,-12}{2,-13}{3,-13}{4,-13}{5,-13}{6,-13}{7,-13}", "", "", "       Honorarium", "       I.R 2", "     Stipend", "     D.A Arrears", "    D.Pay", "     S.A");
      m_rptcolhead += "\r\n";
      m_rptcolhead += "-".PadLeft(lineLength, '-');

    }
    /// <summary>
    /// Each call adds one to pageNo and rebuilds the header string, so it must be called once per
    /// printed page.
    /// </summary>
    private void PageHeading()
    {
      pageNo++;
      m_rptpagehead = "";
      m_rptpagehead += string.Format("\r\n{0,85}", "Page No :" + pageNo.ToString());
      m_rptpagehead += string.Format("\r\n{0,-70}", m_title);
      m_rptpagehead += string.Format("\r\n{0,-70}", m_subtitle);
      m_rptpagehead += string.Format("\r\n{0,-70}", m_reporthead);
      string strdate;
      // Swaps the first two fields of each date. An input shaped "AA/BB/YYYY" prints as
      // "BB/AA/YYYY".
      strdate = "Date : " + fromdate1.ToString().Substring(3, 2) + "/" + fromdate1.ToString().Substring(0, 2) + "/" + fromdate1.ToString().Substring(6, 4) + "  To: " + todate1.ToString().Substring(3, 2) + "/" + todate1.ToString().Substring(0, 2) + "/" + todate1.ToString().Substring(6, 4);
      m_rptpagehead += string.Format("\r\n{0,-70}", strdate);
    }

    /// <summary>
    /// Clears the grand, 4-character and per-voucher arrays before the loop. M11Total, Grt, VrCount
    /// and cnt are not reset here.
    /// </summary>
    private void GenerateReport(string sano, string rptype)
    {
      for (long i = 0; i <= 29; i++)
      {
        GTotal[i] = 0;
      }
      for (long i = 0; i <= 29; i++)
      {
        MhTotal[i] = 0;
      }
      ClearArr();
      bool first = true;
      string lcno = "", sdpcode = "", vrno = "", strtocode = "";
      bool first1 = false;
      string trdate = "";

      try
      {
        strrpttext.Append("\r\n");
        lineCount = 0;
        // With no rows, only the closing rule and page break are appended below.
        if (dtbleaf.Rows.Count > 0)
        {
          foreach (DataRow dtrow in dtbleaf.Rows)
          {
            // Page overflow check done before the row is handled. pageheader sets lineCount to 6,
            // NewPage adds 4 and the column heading adds 5, giving 15.
            if (lineCount > 60)
            {
              strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
              strrpttext.Append(clsReportUtil.PageBreak());
              pageheader();
              NewPage(sdpcode);
              strrpttext.Append(m_rptcolhead);
              lineCount = lineCount + 5;
            }

            // The first row seeds every previous-row tracker, so the change checks below do not
            // fire on it.
            if (first)
            {
              sdpcode = dtrow["DPCode"].ToString().Trim();
              first = false;
              strrpttext.Append(m_rptpagehead);
              strrpttext.Append(string.Format("\r\n{0,-11}:{1,3}", " Sub.Acc-no", sano));
              // Page header plus sub-account line count as 5. NewPage brings it to 9 and the
              // column heading to 14.
              lineCount = 5;
              NewPage(sdpcode);
              strrpttext.Append(m_rptcolhead);
              lineCount = lineCount + 5;
              lcno = dtrow["lcno"].ToString().Trim();
              vrno = dtrow["Vrno"].ToString().Trim();
              Mhcode = dtrow["DPCode"].ToString().Trim();
              trdate = dtrow["TrDate"].ToString().Trim();
              strtocode = dtrow["Tocode"].ToString().Trim();
            }

            // The lc number changed, so the previous voucher is finished. Its deductions are
            // reloaded and it is printed before this row's amounts are added.
            if (lcno != dtrow["lcno"].ToString().Trim())
            {
              FindP4tot(lcno);
              disptot(lcno, trdate, vrno, strtocode);
            }
            // A new 11-character DPCode prefix closes the sub-head subtotal. first1 records that
            // the MH total or the new head block still has to be printed.
            if (sdpcode.ToString().Substring(0, 11) != dtrow["DPCode"].ToString().Substring(0, 11))
            {
              Disp11digitTot(sdpcode);
              first1 = true;
            }

            // A 4-character change implies an 11-character change, so first1 is always set here.
            // The MH total prints before the page break, and first1 is cleared so the block below
            // is skipped.
            if (Mhcode.Substring(0, 4) != dtrow["dpcode"].ToString().Substring(0, 4))
            {
              if (first1)
              {
                DispMhTot();
                first1 = false;
              }
              strrpttext.Append(clsReportUtil.PageBreak());
              pageheader();
              NewPage(dtrow["DPCode"].ToString());
              strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
              lineCount = lineCount + 1;
            }
            // Reached only when the 11-character prefix changed inside the same 4-character group.
            // It prints the new head block without a page break.
            if (first1)
            {
              NewPage(dtrow["DPCode"].ToString());
              strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
              lineCount = lineCount + 1;
              first1 = false;
            }

            // lcno still holds the previous row's value at this point, so this reloads Fan and CR
            // for that voucher. Each call overwrites them, so disptot sees the values from the
            // call just before it.
            FindP4tot(lcno);
            Findpaytot(dtrow);
            // Trackers are updated after this row is summed, so the next row compares against it.
            sdpcode = dtrow["DPCode"].ToString().Trim();
            Mhcode = dtrow["DPCode"].ToString().Trim();
            vrno = dtrow["Vrno"].ToString().Trim();
            lcno = dtrow["lcno"].ToString().Trim();
            trdate = dtrow["TrDate"].ToString().Trim();
            strtocode = dtrow["Tocode"].ToString().Trim();

          }
          // After the loop the last voucher and its open groups are still unprinted. They are
          // closed innermost first: voucher, 11-character group, 4-character group, then the grand
          // total.
          FindP4tot(lcno);
          disptot(lcno, trdate, vrno, strtocode);
          Disp11digitTot(sdpcode);
          DispMhTot();
          dispGrtot(rptype);
          strrpttext.Append(string.Format("\r\n\n{0,-25}{1,-5}", "Total Number of Vouchers :", VrCount));
          lineCount = lineCount + 1;
        }
      }
      catch (Exception oe)
      {
        throw new ApplicationException(oe.Message);
      }
      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      strrpttext.Append(clsReportUtil.PageBreak());
      m_rptText = strrpttext.ToString();
    }
    /// <summary>
    /// Adds one data row's amount to the HTotal slot chosen by characters 11–13 of its DPCode.
    /// DPCode must be at least 14 characters long.
    /// </summary>
    private void Findpaytot(DataRow dtrow1)
    {
      int i = 0;
      string hcode = "";
      hcode = dtrow1["dpcode"].ToString().Substring(11, 3);
      
      // Code 031 rows with nature O on sub-account 27A contribute nothing.
      if (hcode == "031" && dtrow1["nature"].ToString() == "O" && dtrow1["sano"].ToString() == "27A")
      {
        return;
      }
      // Only the listed codes reach the switch. Code 043 counts only with nature P, and both 040
      // and 043 share slot 8.
      if (hcode == "011" || hcode == "014" || hcode == "031" || hcode == "017" || hcode == "013" ||
       hcode == "491" || hcode == "015" || hcode == "019" || hcode == "016" || hcode == "018" || hcode == "012" || hcode == "01A" || hcode == "033" || hcode == "040" || (hcode == "043" && dtrow1["nature"].ToString() == "P") || hcode == "032" || hcode == "120" || hcode == "140")
      {
        switch (dtrow1["dpcode"].ToString().Substring(11, 3))
        {
          case "011":
            i = 0;
            break;
          case "031":
            i = 1;
            break;
          case "016":
            i = 2;
            break;
          case "018":
            i = 3;
            break;
          case "014":
            i = 4;
            break;
          case "017":
            i = 5;
            break;
          case "015":
            i = 6;
            break;
          case "013":
            i = 7;
            break;
          case "040":
          case "043":
            i = 8;
            break;
          case "012":
            i = 9;
            break;
          case "491":
            i = 10;
            break;

          case "019":
            i = 11;
            break;

          case "01A":
            i = 12;
            break;
          case "120":
            i = 13;
            break;
          case "032":
            i = 14;
            break;
          // Slots 15–17 are reserved for FA(-), CR and gross, so 033 and 140 skip to 18 and 19.
          case "033":
            i = 18;
            break;
          case "140":
            i = 19;
            break;

        }

        // A blank amount counts as 0, and any other text must parse as a 32-bit integer.
        HTotal[i] = HTotal[i] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
      }
      // Assigned rather than added, so if a voucher has several such rows, the last one wins.
      if (hcode == "492" && dtrow1["nature"].ToString() == "C")
      {
        Fan1 = (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
      }
      // CR amounts are stored negated. An amt of 250 becomes -250.
      if (hcode == "772" && dtrow1["nature"].ToString() == "C")
      {
        CR1 = (dtrow1["amt"].ToString().Trim() == "" ? 0 : -1 * Convert.ToInt32(dtrow1["amt"].ToString()));
      }
    }
    /// <summary>
    /// Prints the finished voucher, then rolls HTotal into all three accumulators and clears the
    /// per-voucher state for the next voucher.
    /// </summary>
    private void disptot(string Tnum, string Dt, string vr,string Tc)
    {
      string vrno = "";
      Gross = 0;
      long Ded = 0;
      // FA(-) and CR columns combine the deduction table values with the voucher's own rows.
      HTotal[15] = Fan + Fan1;
      HTotal[16] = CR + CR1;
      Ded = HTotal[15] + HTotal[16];
      // Gross is slots 0–14 plus 18 and 19, leaving out the deduction slots 15 and 16.
      for (int i = 0; i <= 14; i++)
      {
        Gross = Gross + HTotal[i];
      }

      Gross = Gross + HTotal[18];
      Gross = Gross + HTotal[19];

      // The grand gross grows even when the voucher is not printed.
      Gded = Gded + Fan + CR;
      Grt = Grt + Gross;
      // A voucher with no positive gross or deductions prints nothing and is not counted, but its
      // amounts still roll into the accumulators below.
      if (Gross > 0 || Ded > 0)
      {
        // The token shown is cut from position 8. A 15-character number gives 7 characters, a
        // 17-character number gives 9, and any other length gives 6, which needs at least 14
        // characters.
        if (Tnum.ToString().Length == 15)
        {
          vrno = Tnum.ToString().Substring(8, 7);
        }
        else if (Tnum.ToString().Length == 17)
        {
          vrno = Tnum.ToString().Substring(8, 9);
        }
        else
        {
          vrno = Tnum.ToString().Substring(8, 6);
        }
        strrpttext.Append(string.Format("\r\n{0,-13}{1,-12}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,10}{10,5}", Dt, vrno, string.Format("{0:#,###}", HTotal[0].ToString()), string.Format("{0:#,###}", HTotal[1].ToString()), string.Format("{0:#,###}", HTotal[2].ToString()), string.Format("{0:#,###}", HTotal[3].ToString()), string.Format("{0:#,###}", HTotal[4].ToString()), string.Format("{0:#,###}", HTotal[5].ToString()), string.Format("{0:#,###}", Gross.ToString()), string.Format("{0:#,###}", HTotal[15].ToString()), clsReportUtil.GetSubTreasuryName(Tc.ToString())));
        strrpttext.Append(string.Format("\r\n{0,-13}{1,-12}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", vr, string.Format("{0:#,###}", HTotal[6].ToString()), string.Format("{0:#,###}", HTotal[7].ToString()), string.Format("{0:#,###}", HTotal[8].ToString()), string.Format("{0:#,###}", HTotal[9].ToString()), string.Format("{0:#,###}", HTotal[10].ToString()), string.Format("{0:#,###}", HTotal[16].ToString())));
        strrpttext.Append(string.Format("\r\n{0,-13}{1,-12}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", HTotal[11].ToString()), string.Format("{0:#,###}", HTotal[12].ToString()), string.Format("{0:#,###}", HTotal[13].ToString()), string.Format("{0:#,###}", HTotal[14].ToString()), string.Format("{0:#,###}", HTotal[18].ToString()), string.Format("{0:#,###}", HTotal[19].ToString())));
        // The gross is stored in slot 17 only for printed vouchers, so subtotals of slot 17
        // include only those.
        HTotal[17] = Gross;
        lineCount = lineCount + 3;
        VrCount = VrCount + 1;
        cnt = cnt + 1;
      }

      MhTotalCount(HTotal);
      M11TotalCount(HTotal);
      GrTotal(HTotal);
      Fan = 0;
      CR = 0;
      Fan1 = 0;
      CR1 = 0;
      ClearArr();
    }

    private void ClearArr()
    {
      for (long i = 0; i <= 29; i++)
      {
        HTotal[i] = 0;
      }
    }
    /// <summary>
    /// Only slots 0–19 are carried into the group and grand arrays.
    /// </summary>
    private void MhTotalCount(long[] HTotal1)
    {
      for (int i = 0; i <= 19; i++)
      {
        MhTotal[i] = MhTotal[i] + HTotal1[i];
      }
    }
    private void M11TotalCount(long[] HTotal1)
    {
      for (int i = 0; i <= 19; i++)
      {
        M11Total[i] = M11Total[i] + HTotal1[i];
      }
    }
    private void GrTotal(long[] HTotal1)
    {
      for (int i = 0; i <= 19; i++)
      {
        GTotal[i] = GTotal[i] + HTotal[i];
      }
    }
    /// <summary>
    /// "NP" labels the grand total Non Plan; any other value labels it Plan.
    /// </summary>
    private void dispGrtot(string Rpt)
    { string ptype;
      if (Rpt == "NP")
      {
        ptype = "Non Plan";
      }
      else
      {
        ptype = "Plan";
      }

      // After a page break, lineCount becomes 6 plus 7, giving 13.
      if (lineCount > 60)
      {
        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
        strrpttext.Append(clsReportUtil.PageBreak());
        pageheader();

        strrpttext.Append(m_rptcolhead);
        lineCount = lineCount + 7;
      }



      // The grand gross column prints Grt plus the accumulated CR slot 16.
      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,10}{10,5}",ptype, "Gr.Total", string.Format("{0:#,###}", GTotal[0].ToString()), string.Format("{0:#,###}", GTotal[1].ToString()), string.Format("{0:#,###}", GTotal[2].ToString()), string.Format("{0:#,###}", GTotal[3].ToString()), string.Format("{0:#,###}", GTotal[4].ToString()), string.Format("{0:#,###}", GTotal[5].ToString()), string.Format("{0:#,###}", (Grt + GTotal[16]).ToString()), string.Format("{0:#,###}", GTotal[15].ToString()), "DT"));

      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", GTotal[6].ToString()), string.Format("{0:#,###}", GTotal[7].ToString()), string.Format("{0:#,###}", GTotal[8].ToString()), string.Format("{0:#,###}", GTotal[9].ToString()), string.Format("{0:#,###}", GTotal[10].ToString()), string.Format("{0:#,###}", GTotal[16].ToString())));
      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", GTotal[11].ToString()), string.Format("{0:#,###}", GTotal[12].ToString()), string.Format("{0:#,###}", GTotal[13].ToString()), string.Format("{0:#,###}", GTotal[14].ToString()), string.Format("{0:#,###}", GTotal[18].ToString()), string.Format("{0:#,###}", GTotal[19].ToString())));
      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      lineCount = lineCount + 5;
    }
    /// <summary>
    /// Prints the total for one 4-character DPCode group and the voucher count since the last such
    /// total, then clears that group's sums and count.
    /// </summary>
    private void DispMhTot()
    {
      if (lineCount > 60)
      {
        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
        strrpttext.Append(clsReportUtil.PageBreak());
        pageheader();
      }

      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      // The gross column here is slot 17 plus the CR slot 16.
      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,10}{10,5}", "MH.Total", "", string.Format("{0:#,###}", MhTotal[0].ToString()), string.Format("{0:#,###}", MhTotal[1].ToString()), string.Format("{0:#,###}", MhTotal[2].ToString()), string.Format("{0:#,###}", MhTotal[3].ToString()), string.Format("{0:#,###}", MhTotal[4].ToString()), string.Format("{0:#,###}", MhTotal[5].ToString()), string.Format("{0:#,###}", (MhTotal[17] + MhTotal[16]).ToString()), string.Format("{0:#,###}", MhTotal[15].ToString()), "DT"));

      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", MhTotal[6].ToString()), string.Format("{0:#,###}", MhTotal[7].ToString()), string.Format("{0:#,###}", (MhTotal[8]).ToString()), string.Format("{0:#,###}", (MhTotal[9]).ToString()), string.Format("{0:#,###}", MhTotal[10].ToString()), string.Format("{0:#,###}", MhTotal[16].ToString())));
      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", MhTotal[11].ToString()), string.Format("{0:#,###}", MhTotal[12].ToString()), string.Format("{0:#,###}", MhTotal[13].ToString()), string.Format("{0:#,###}", MhTotal[14].ToString()), string.Format("{0:#,###}", MhTotal[18].ToString()), string.Format("{0:#,###}", MhTotal[19].ToString())));
      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      cnt = 0;
      lineCount = lineCount + 7;
      ClearMhTotArr();
    }

    private void ClearMhTotArr()
    {
      for (long i = 0; i <= 29; i++)
      {
        MhTotal[i] = 0;
      }
    }
    private void ClearM11TotArr()
    {
      for (long i = 0; i <= 29; i++)
      {
        M11Total[i] = 0;
      }
    }

    /// <summary>
    /// Prints the head block for a DPCode, which must be at least 11 characters. Each description
    /// is looked up by padding a prefix with zeros to 9 characters, for example the first 4
    /// characters plus "00000".
    /// </summary>
    private void NewPage(string dpcode)
    {
      string Mhead = "";
      // Only the 9-character description is cut to 40 characters. The others print at full length.
      Mhead = clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 9));
      if (Mhead.Length > 40)
      {
        Mhead = Mhead.Substring(0, 40);
      }
      strrpttext.Append(string.Format("\r\n\n{0,-5}:{1,2}{2,-40}", dpcode.Substring(0, 4), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 4) + "00000")));
      strrpttext.Append(string.Format("\t\t\t{0,10}:{1,2}{2,-40}", dpcode.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 6) + "000")));
      strrpttext.Append(string.Format("\r\n\n{0,-5}:{1,2}{2,-40}", dpcode.Substring(6, 3), spaceChar, Mhead));
      strrpttext.Append(string.Format("\t\t\t{0,10}:{1,2}{2,-40}", dpcode.Substring(9, 2).ToUpper(), spaceChar, clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11))));
      strrpttext.Append("\r\n");
      lineCount = lineCount + 4;

    }
    /// <summary>
    /// Queries the deduction rows for one lc number and keeps the 492 amount as Fan and the negated
    /// 772 amount as CR. Both start at 0, and if several rows match, the last one wins.
    /// </summary>
    private void FindP4tot(string tno)
    {
      clsSPFrptDB objRptDB = new clsSPFrptDB();
      dtrptded = objRptDB.Get23P4Deduct(tno);
      Fan = 0;
      CR = 0;
      if (dtrptded.Rows.Count > 0)
      {
        foreach (DataRow dtrow in dtrptded.Rows)
        {
          if (dtrow["dpcode"].ToString().Substring(11, 3) == "492")
          {
            Fan = (dtrow["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow["amt"].ToString()));
          }

          if (dtrow["dpcode"].ToString().Substring(11, 3) == "772")
          {
            CR = (dtrow["amt"].ToString().Trim() == "" ? 0 : -1 * Convert.ToInt32(dtrow["amt"].ToString()));
          }
        }
      }
    }

    /// <summary>
    /// Prints the subtotal for one 11-character DPCode prefix, using slot 17 as its gross, and then
    /// clears M11Total.
    /// </summary>
    private void Disp11digitTot(string dpcode)
    {
      if (lineCount > 60)
      {
        strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
        strrpttext.Append(clsReportUtil.PageBreak());
        pageheader();
        strrpttext.Append(m_rptcolhead);
        lineCount = lineCount + 7;
      }

      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      strrpttext.Append(string.Format("\r\n{0,-12}{1,-12}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}{8,13}{9,10}{10,5}", dpcode.Substring(0, 11), "Total", string.Format("{0:#,###}", M11Total[0].ToString()), string.Format("{0:#,###}", M11Total[1].ToString()), string.Format("{0:#,###}", M11Total[2].ToString()), string.Format("{0:#,###}", M11Total[3].ToString()), string.Format("{0:#,###}", M11Total[4].ToString()), string.Format("{0:#,###}", M11Total[5].ToString()), string.Format("{0:#,###}", M11Total[17].ToString()), string.Format("{0:#,###}", M11Total[15].ToString()), ""));

      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", M11Total[6].ToString()), string.Format("{0:#,###}", M11Total[7].ToString()), string.Format("{0:#,###}", M11Total[8].ToString()), string.Format("{0:#,###}", M11Total[9].ToString()), string.Format("{0:#,###}", M11Total[10].ToString()), string.Format("{0:#,###}", M11Total[16].ToString())));
      strrpttext.Append(string.Format("\r\n{0,-10}{1,-15}{2,13}{3,13}{4,13}{5,13}{6,13}{7,13}", "", "", string.Format("{0:#,###}", M11Total[11].ToString()), string.Format("{0:#,###}", M11Total[12].ToString()), string.Format("{0:#,###}", M11Total[13].ToString()), string.Format("{0:#,###}", M11Total[14].ToString()), string.Format("{0:#,###}", M11Total[18].ToString()), string.Format("{0:#,###}", M11Total[19].ToString())));
      strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
      lineCount = lineCount + 5;
      ClearM11TotArr();
    }
    /// <summary>
    /// Starts a new page: it advances the page number, prints the header and sub-account line, and
    /// restarts lineCount at 6.
    /// </summary>
    private void pageheader()
    {
      PageHeading();
      strrpttext.Append(m_rptpagehead);
      strrpttext.Append(string.Format("\r\n{0,-11}:{1,3}", " Sub.Acc-no", sno1));
      strrpttext.Append("\r\n");
      lineCount = 6;
    }
  }
}
