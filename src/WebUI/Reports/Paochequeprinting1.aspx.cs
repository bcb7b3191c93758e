/*
 * Builds the text of pending cheques for the office held in the session and shows it on the page
 * when Generate is clicked. writePageHead makes two passes: first the rows from LineChequePrinting
 * (whichtable 1), then the rows from LineChequeDOPrinting (whichtable 2). For each pass it picks
 * the PAO or STO layout from Session["goffice"], which Page_Load fills. The layout methods loop
 * over the shared reader dr1, split the amount in words through FormatRuppees, append fixed-column
 * text to _chText and mark each cheque printed. Fields such as line1 to line8, token and
 * whichtable are scratch state shared by these methods and only hold meaning while one row is
 * handled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MSCaptcha;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Text;
using System.IO;
using bravoDor.Common;

namespace bravoDor.WebUI.Reports
{
 public class Paochequeprinting1 : System.Web.UI.Page
 {
  /// <summary>
  /// Token of the row being handled, read from column 1 in the first pass.
  /// </summary>
  long token;
  String docode;
  String amountinwords;
  String line1, line2, line3, line4, line5, line6, line7, line8,amt, line0;
  /// <summary>
  /// Set to 1 while first-pass rows are handled and 2 for the second pass; the layout methods use
  /// it to pick columns, file names and update calls.
  /// </summary>
  int whichtable;
  /// <summary>
  /// Length of the amount in words, which chooses the one-, two- or three-line split.
  /// </summary>
  int line;
  int i = 0, j;
  /// <summary>
  /// Indexes of the spaces where the amount in words was broken after its first and second lines.
  /// </summary>
  int line2pos, line3pos;
  char space= ' ';
  char spaceChar=' ';
  int[] myArray1=new int[20];
  EarthBZ earth = new EarthBZ();
  ChequeBZ cheque = new ChequeBZ();
  String dtline;
  /// <summary>
  /// dr1 is the reader the layout methods loop over; writePageHead assigns it before each layout
  /// call.
  /// </summary>
  SqlDataReader dr1, dr2;
  StreamWriter writer;
  /// <summary>
  /// Each flag is 1 when its pass found rows; btnGenerate_Click reports that there are no cheques
  /// only when both are 0.
  /// </summary>
  protected int chkflg1, chkflg2;
  /// <summary>
  /// While true, openWriter creates a new file; printcheque clears it after the first row, so later
  /// rows go to the same writer.
  /// </summary>
  protected bool flgfilecreation;
  /// <summary>
  /// Collects the formatted text of both passes; writePageHead replaces it on each click.
  /// </summary>
  protected StringBuilder _chText;
  string TOCode;

  protected System.Web.UI.HtmlControls.HtmlForm chequeprinting1;
  protected bravoDor.WebUI.UserControls.ChequeMenus ChequeMenus1;
  protected System.Web.UI.WebControls.Label frmtitle;
  protected System.Web.UI.WebControls.Button btnGenerate;
  protected System.Web.UI.WebControls.Panel pnlPrintPass;
  protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
  protected System.Web.UI.WebControls.TextBox txtChequetext;
  protected System.Web.UI.WebControls.Label lblChequetext;
  protected System.Web.UI.WebControls.Label lblMessage;
  protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
  protected bravoDor.WebUI.UserControls.Footer Footer1;


  #region Web Form Designer generated code

  protected override void OnInit( EventArgs e )
  {
   //
   // CODEGEN: This call is required by the ASP.NET Web Form Designer.
   //
   InitializeComponent();
   base.OnInit( e );
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
  }

  #endregion


  /// <summary>
  /// Runs on every request, postbacks included, so Session["goffice"] is refreshed before the
  /// Generate handler reads it; a missing TOCode session value raises an exception that is shown in
  /// ErrorLabel1.
  /// </summary>
  protected void Page_Load( object sender, EventArgs e )
  {
   try
   {
    TOCode = Session["TOCode"].ToString();
    ErrorLabel1.Visible = false;
    GetPAOSTO();
   }
   catch( Exception ex )
   {
    ErrorLabel1.Visible = true;
    ErrorLabel1.ErrorText = ex.Message;
   }
  }

  private void GetPAOSTO()
  {
   SqlDataReader dr;
   // Column 0 of the first row is the office type that writePageHead compares with PAO; with no
   // row, Session["goffice"] keeps its earlier value.
   dr = earth.GetPAOSTO( Session["TOCode"].ToString() );
   if( dr.Read() )
   {
    string goffice = dr.IsDBNull( 0 ) ? "" : dr.GetString( 0 );
    Session["goffice"] = goffice;
   }
   dr.Close();
  }

  protected void btnGenerate_Click( object sender, EventArgs e )
  {
   try
   {
    writePageHead();
    pnlPrintPass.Visible = true;
    // writePageHead sets both flags; if it throws, the catch below shows the error instead.
    if( chkflg1 == 0 && chkflg2 == 0 )
    {
     txtChequetext.Text = "";
     lblChequetext.Text = "";
     lblMessage.Text = "There are no Cheques to print...";
     ErrorAlert( "There are no Cheques to print..." );
    }
    else
    {
     // HtmlEncode keeps the text literal and the pre tag keeps its spaces and line breaks, so the
     // fixed columns line up on the page; two spaces are added at the end.
     lblChequetext.Text = "<pre>" + HttpUtility.HtmlEncode( _chText.ToString() + "".PadRight( 2, ' ' ) ) + "</pre>";
     lblMessage.Text = "Cheques are Generated Successfully";
     ErrorAlert( "Cheques are Generated Successfully" );
    }
   }
   catch( Exception ex )
   {
    ErrorLabel1.Visible = true;
    ErrorLabel1.ErrorText = ex.Message;
   }
  }

  /// <summary>
  /// Opens a file only while flgfilecreation is true: first-pass output goes to Chequeindprint.txt
  /// and second-pass output to Chequeddoprint.txt, and any existing file is deleted first. An
  /// exception closes the current writer and is shown on the page.
  /// </summary>
  private void openWriter()
  {
   try
   {
    if( whichtable == 1 && flgfilecreation == true )
    {
     if( File.Exists( @"c:\temp1\Chequeindprint.txt" ) == true )
     {
      File.Delete( @"c:\temp1\Chequeindprint.txt" );
     }

     writer = new StreamWriter( @"C:\temp1\Chequeindprint.txt", false );
    }

    if( whichtable != 1 && flgfilecreation == true )
    {
     if( File.Exists( @"c:\temp1\Chequeddoprint.txt" ) == true )
     {
      File.Delete( @"c:\temp1\Chequeddoprint.txt" );
     }
     writer = new StreamWriter( @"C:\temp1\Chequeddoprint.txt", false );
    }
   }
   catch( Exception ex )
   {
    closeWriter();
    ErrorLabel1.Visible = true;
    ErrorLabel1.ErrorText = ex.Message;
   }
  }

  private void closeWriter()
  {
   writer.Close();
  }

  /// <summary>
  /// Returns (R) when a revalidation record exists for the cheque, after recording it through
  /// ChequeRevalidationUpd; otherwise returns an empty string. Callers append the result to the
  /// reference printed on the cheque.
  /// </summary>
  private string ChequeRevalidation( long TokenNo, string ChequeNo, string DOCode,string TOCode )
  {
   string retvalue = "";
   SqlDataReader dr;
   dr = cheque.GetChequeRevalidation( TokenNo, ChequeNo, DOCode,TOCode );
   bool found = dr.Read();
   // The reader is closed before the update call is made.
   dr.Close();
   if( found )
   {
    cheque.ChequeRevalidationUpd( TokenNo, ChequeNo, DOCode,TOCode );
    retvalue = "(R)";
    return retvalue;
   }
   else
   return retvalue;
  }

  // Page Heading Part

  void writePageHead()
  {
   try
   {
    // whichtable must be 1 before the first layout call, so the token comes from column 1 and
    // ChequeUpd marks the rows.
    whichtable = 1;
    _chText = new StringBuilder();

    string officecode = Session["TOCode"].ToString();
    // This first query only tests whether any row exists; Read consumes the first row, so the same
    // query is run again before printing.
    dr1 = cheque.LineChequePrinting( officecode );
    if( dr1.Read() )
    {
     flgfilecreation = true;

     dr1 = cheque.LineChequePrinting( officecode );
     // The comparison ignores case; any other office type uses the STO layout.
     if( Session["goffice"].ToString().ToUpper() == "PAO" )
     {
      ChequePrinting4PAO();
     }
     else
     {
      ChequePrinting4STO();
     }
     chkflg1 = 1;
    }
    else
    {
     chkflg1 = 0;
    }
    // Second pass: counter-stage updates for the DO tokens, then the DO cheque rows.
    whichtable = 2;
    dr2 = cheque.GetChequeDoTokenNo( Session["TOCode"].ToString() );
    // Each token returned gets CounterStagePrnUpd with stage 8 and the session's user id.
    while( dr2.Read() )
    {
     token = Convert.ToInt64( dr2.GetValue( 0 ) );
     cheque.CounterStagePrnUpd( token, 8, Session["userid"].ToString(), officecode );
    }
    dr1 = cheque.LineChequeDOPrinting( Session["TOCode"].ToString() );
    if( dr1.Read() )
    {
     flgfilecreation = true;
     dr1 = cheque.LineChequeDOPrinting( Session["TOCode"].ToString() );
     if( Session["goffice"].ToString().ToUpper() == "PAO" )
     {
      ChequePrinting4PAO();
     }
     else
     {
      ChequePrinting4STO();
     }
     chkflg2 = 1;
    }
    else
    {
     chkflg2 = 0;
    }
   }
   catch( Exception ex )
   {
    // Only the message is kept, and btnGenerate_Click shows it.
    throw new ApplicationException( ex.Message );
   }
   finally
   {
    // Both readers are disposed whether or not a step failed.
    if( dr1 != null ) dr1.Dispose();
    if( dr2 != null ) dr2.Dispose();
   }

  }

  //Row Or Column Space Position

  private int spaceposition( string inwords, int lastind )
  {
   // Returns the index of the last space at or before lastind, which becomes the break point when
   // wrapping words. For example, with spaces at indexes 44 and 47 and lastind 49, it returns 47.
   // j is a field, so if the range has no space it keeps the value it already had.
   for( int ind = 0; ind <= lastind; ind++ )
   {
    if( inwords.Substring( ind, 1 ) == " " )
    j = ind;
   }
   return j;
  }

  //To convert amount in words
  public string Getinwords( long amt )
  {

   // The length of the text returned here decides how many lines the amount takes on the cheque.
   Amount2Words amou = new Amount2Words();
   return amou.amt2Word( amt );

  }

  //Print Cheque PAO
  public void printcheque()
  {
   String gOfficeLoc;

   try
   {
    // Compared with case kept; any other value takes the second layout below.
    if( Session["goffice"].ToString() == "PAO" )
    {
     while( dr1.Read() )
     {
      line1 = "";
      line2 = "";
      line3 = "";
      // Creates the output file on the first row only, because flgfilecreation is cleared right
      // after.
      openWriter();
      flgfilecreation = false;
      docode = dr1.GetValue( 0 ).ToString();
      if( whichtable == 1 )
      {
       token = Convert.ToInt64( dr1.GetValue( 1 ) );
       // Column 1 must be at least 15 characters long, because characters 8 to 14 of it are
       // printed as the token.
       line1 =  dr1.GetString( 0 ) + "/" + dr1.GetValue( 1 ).ToString().Substring( 8, 7 ) + ChequeRevalidation( token, dr1.GetString( 6 ), dr1.GetString( 0 ), Session["TOCode"].ToString() ) + "         " + dr1.GetString( 3 );
      }
      else
      {
       line1 = dr1.GetString( 0 )+"/NOT:" + dr1.GetValue( 1 ).ToString() + ChequeRevalidation( 0, dr1.GetString( 7 ), dr1.GetString( 0 ), Session["TOCode"].ToString() )+"         " + dr1.GetString( 3 );
      }

      amountinwords = Getinwords( Convert.ToInt64( dr1.GetValue( 4 ) ) );  
      line = amountinwords.Length;
      // The same split as FormatRuppees, but into line2, line3 and line4.
      if( line <= 50 )
      {
       line2 = amountinwords;
      }
      else if( line > 50 && line <= 100 )
      {
       if( amountinwords.Substring( 49, 1 ) != " " )
       {
        line2pos = spaceposition( amountinwords, 49 );
        line2 = amountinwords.Substring( 0, line2pos );
        int lastpart = line - line2pos;
        line3 = amountinwords.Substring( line2pos + 1, lastpart - 1 );
       }
       else
       {
        line2 = amountinwords.Substring( 0, 49 );
        line3 = amountinwords.Substring( 50, amountinwords.Length - 50 );
       }
      }
      else
      {
       if( amountinwords.Substring( 49, 1 ) != " " )
       {
        line2pos = spaceposition( amountinwords, 49 );
        line2 = amountinwords.Substring( 0, line2pos );
       }
       else
       {
        line2 = amountinwords.Substring( 0, 49 );
        line2pos = 49;
       }

       if( amountinwords.Substring( 99, 1 ) != " " )
       {
        line3pos = spaceposition( amountinwords, 99 );
        line3 = amountinwords.Substring( line2pos + 1, line3pos - line2pos - 1 );
       }
       else
       {
        line3 = amountinwords.Substring( line2pos + 1, 99 - line2pos - 1 );
        line3pos = 99;
       }
       line4 = amountinwords.Substring( line3pos + 1, amountinwords.Length - line3pos - 1 );
      }

      // Padding to 37 plus the line's length indents the line by exactly 37 spaces.
      writer.WriteLine( line1.PadLeft( 37 + line1.Length, space ) );

      if( whichtable == 1 )
      {
       writer.WriteLine();
       writer.WriteLine( dr1.GetString( 2 ) );
       writer.WriteLine();
       writer.WriteLine();
       writer.WriteLine();
       // Marks the first-pass cheque by token once its lines are written; second-pass rows are
       // marked by DO code and office instead.
       cheque.ChequeUpd( token );
      }
      else
      {
       writer.WriteLine();
       writer.WriteLine( "    " + dr1.GetValue( 2 ).ToString() );
       writer.WriteLine();
       writer.WriteLine( dr1.IsDBNull( 5 ) ? "" : dr1.GetValue( 5 ).ToString() );
       writer.WriteLine();
       cheque.ChequeDOUpd( docode, Session["TOCode"].ToString() );
       writer.Write( "\t" + dr1.GetString( 6 ).ToString() );
      }
      writer.WriteLine();
      writer.Write( AppGlobal.GetCtrl() );
      writer.Write( 'E' );

      // Only goes after whichever line ends the amount in words, and the GetCtrl and 'F' pair is
      // written only when the words run onto a second line.
      if( line3 == "" )
      {
       writer.WriteLine( line2 + "only" );
      }
      else
      {
       writer.WriteLine( line2 );
       line3 = line3 + "only";
      }
      amt = dr1.GetValue( 4 ).ToString();
      if( line3 == "" )
      {
       writer.WriteLine();
       // The amount starts after 52 spaces; in the two-line case the padding is reduced by line3's
       // length so it starts in the same column, for example a 30-character line3 followed by 22
       // spaces.
       writer.WriteLine( amt.PadLeft( 52 + amt.Length, space ) + "/-" );
      }
      else
      {
       writer.WriteLine();
       writer.WriteLine( line3 + amt.PadLeft( 52 + amt.Length - line3.Length, space ) + "/-" + AppGlobal.GetCtrl() + 'F' );
      }

      for( i = 0; i < 13; i++ )
      {
       writer.WriteLine();
      }
     }
     // Called once after the loop, with the token last read.
     cheque.CounterStagePrnUpd( token, 8, Session["userid"].ToString(), TOCode );
    }
    else
    {
     bool flag = true;
     while( dr1.Read() )
     {
      line0 = "";
      line1 = "";
      line2 = "";
      line3 = "";
      openWriter();
      // The office location comes from the session; a value longer than 6 characters loses its
      // first 6.
      gOfficeLoc = Session["gOfficeloc"].ToString().Trim();
      if( gOfficeLoc.Length > 6 )
      {
       gOfficeLoc = gOfficeLoc.Substring( 6 );
      }
      flgfilecreation = false;
      docode = dr1.GetValue( 0 ).ToString();
      if( whichtable == 1 )
      {
       token = Convert.ToInt64( dr1.GetValue( 1 ) );
       line0 = "   " + dr1.GetValue( 1 ).ToString().Substring( 8, 7 ) + ChequeRevalidation( token, dr1.GetString( 6 ), dr1.GetString( 0 ), Session["TOCode"].ToString() ) + "\n";
       line1 = "   " + gOfficeLoc + "\t\t       " + dr1.GetString( 3 );
      }
      else
      {
       line0 = "   " + dr1.GetString( 0 ) + "-(" + dr1.GetValue( 1 ) + "T)" + ChequeRevalidation( 0, dr1.GetString( 7 ), dr1.GetString( 0 ), Session["TOCode"].ToString() ) + "\n";
       line1 = "   " + gOfficeLoc +"\t\t       " + dr1.GetString( 3 );
      }

      amountinwords = Getinwords( Convert.ToInt64( dr1.GetValue( 4 ) ) );
      line = amountinwords.Length;
      if( line <= 50 )
      {
       line2 = amountinwords;
      }
      else if( line > 50 && line <= 100 )
      {
       if( amountinwords.Substring( 49, 1 ) != " " )
       {
        line2pos = spaceposition( amountinwords, 49 );
        line2 = amountinwords.Substring( 0, line2pos );
        int lastpart = line - line2pos;
        line3 = amountinwords.Substring( line2pos + 1, lastpart - 1 );
       }
       else
       {
        line2 = amountinwords.Substring( 0, 49 );
        line3 = amountinwords.Substring( 50, amountinwords.Length - 50 );
       }
      }
      else
      {
       if( amountinwords.Substring( 49, 1 ) != " " )
       {
        line2pos = spaceposition( amountinwords, 49 );
        line2 = amountinwords.Substring( 0, line2pos );
       }
       else
       {
        line2 = amountinwords.Substring( 0, 49 );
        line2pos = 49;
       }

       if( amountinwords.Substring( 99, 1 ) != " " )
       {
        line3pos = spaceposition( amountinwords, 99 );
        line3 = amountinwords.Substring( line2pos + 1, line3pos - line2pos - 1 );
       }
       else
       {
        line3 = amountinwords.Substring( line2pos + 1, 99 - line2pos - 1 );
        line3pos = 99;
       }
       line4 = amountinwords.Substring( line3pos + 1, amountinwords.Length - line3pos - 1 );
      }
      if( whichtable == 1 )
      {
       // flag gives the first cheque two leading blank lines and each later cheque one.
       if( flag == true )
       {
        writer.WriteLine();
        writer.WriteLine();
        flag = false;
       }
       else
       {
        writer.WriteLine();
       }
      }
      if( whichtable != 1 )
      {
       if( flag == true )
       {
        writer.WriteLine();
        writer.WriteLine();
        flag = false;
       }
       else
       {
        writer.WriteLine();
       }
      }
      writer.WriteLine();
      writer.WriteLine( line0 );
      writer.WriteLine();
      writer.WriteLine( line1.PadLeft( 32 + line1.Length, space ) );
      if( whichtable == 1 )
      {
       writer.WriteLine();
       line5 = "\t " + dr1.GetValue( 2 ).ToString();
       writer.WriteLine( line5 );
       writer.WriteLine();
       writer.WriteLine();
       cheque.ChequeUpd( token );
      }
      else
      {
       writer.WriteLine();
       line5 = "\t " + dr1.GetValue( 2 ).ToString();
       writer.WriteLine( line5 );
       writer.WriteLine();
       writer.WriteLine( dr1.GetValue( 7 ).ToString() );
       writer.WriteLine();
       cheque.ChequeDOUpd( docode, Session["TOCode"].ToString() );
      }
      writer.Write( AppGlobal.GetCtrl() );
      writer.Write( 'E' );
      if( line3 == "" )
      {
       if( whichtable == 1 )
       {
        writer.WriteLine();
       }
       writer.WriteLine( "\t" + line2 + "only" );
       writer.WriteLine();
      }
      else
      {
       if( whichtable == 1 )
       {
        writer.WriteLine();
       }
       writer.WriteLine( "\t" + line2 );
       line3 = line3 + "only";
      }
      amt = dr1.GetValue( 4 ).ToString();
      if( line3 == "" )
      {
       writer.WriteLine( "  " + amt.PadLeft( 56 + amt.Length, space ) + "/-" );
      }
      else
      {
       writer.WriteLine();
       // Three spaces, line3, three spaces, then padding of 53 minus line3's length; with a
       // 20-character line3, 33 spaces come before the amount.
       writer.WriteLine( "   " + line3 + "   " + amt.PadLeft( 53 + amt.Length - line3.Length, space ) + "/-" + AppGlobal.GetCtrl() + 'F' );
      }
      for( i = 0; i < 13; i++ )
      {
      }
      writer.WriteLine();
      writer.WriteLine();
      writer.WriteLine();
      writer.WriteLine();
      writer.WriteLine();
      writer.WriteLine();
      string strefvalu = " ";
      writer.WriteLine( strefvalu );
      cheque.CounterStagePrnUpd( token, 8, Session["userid"].ToString(), TOCode );
     }
    }
   }
   catch( Exception ex )
   {
    throw new ApplicationException( ex.Message );
   }
   finally
   {
    if( dr1 != null ) dr1.Dispose();
   }
  }

  //Cheque Printing 4 PAO User
  private void ChequePrinting4PAO()
  {
   // PAO layout: for each row of dr1 it builds the reference line, the payee name and the amount
   // in words and figures as fixed-column text in _chText, then marks the cheque printed and
   // updates its counter stage. Errors are shown in ErrorLabel1 instead of being thrown, so
   // writePageHead still sets the flag for this pass.
   try
   {
    string bill_ref_no = "";
    int more_length = 0;
    
    while( dr1.Read() )
    {
     line1 = "";
     line2 = "";
     line3 = "";
     line4 = "";
     line5 = "";
     line6 = "";
     line7 = "";
     dtline = "";

     // Co token is line 1
     if( whichtable == 1 )
     {
      token = Convert.ToInt64( dr1.GetValue( 1 ) );
      line1 = " " + dr1.GetValue( 1 ).ToString().Substring( 8, 7 ) + ChequeRevalidation( token, dr1.GetString( 6 ), dr1.GetString( 0 ), Session["TOCode"].ToString() );
     }
     else
     {
      bill_ref_no = dr1.GetString( 0 ) + "-(" + dr1.GetValue( 1 ) + ")";
      docode = dr1.GetValue( 0 ).ToString();
      line1 = " " + bill_ref_no + ChequeRevalidation( 0, dr1.GetString( 7 ), dr1.GetString( 0 ), Session["TOCode"].ToString() );
     }

     dtline = dr1.GetString( 3 );

     string check_length1 = dr1.GetString( 2 ).ToString();
     // Names up to 70 characters fit on one line; longer ones continue on the next, so a
     // 90-character name prints 70 characters here and the other 20 below.
     if( check_length1.Length < 71 )
     {
      // {0,62} pads an empty string to 62 spaces, which places the name at column 62; {1,-70}
      // left-aligns it in 70 columns.
      line3 = string.Format( "\r\n\r\n{0,62}{1,-70}", "", dr1.GetValue( 2 ).ToString() );
     }
     else
     {
      more_length = check_length1.Length - 70;
      line3 = string.Format( "\r\n\r\n{0,62}{1,-70}", "", check_length1.Substring( 0, 70 ) );
      line4 = check_length1.Substring( 70, more_length );
     }
     // Fills line5 and line6 from the amount in column 4; line6 stays empty when the words fit on
     // one line.
     FormatRuppees();
     // The reference goes at column 91 and the column 3 value straight after it, each in a
     // 15-character field.
     _chText.Append( string.Format( "\r\n{0,91}{1,-15}{2,-15}", "", line1, dtline ) );
     _chText.Append( line3 );
     if( line4.Length > 0 )
     {
      _chText.Append( string.Format( "\r\n{0,62}{1,-25}", "", line4 ) );
     }
     else
     {
      // Without a continuation line, a blank line keeps the lines that follow at the same height.
      line4 = "\r\n";
      _chText.Append( line4 );
     }

     if( line6 == "" ) // Rupee length Line2 null
     {
      line5 = line5 + " Only";
      _chText.Append( string.Format( "\r\n\r\n{0,63}{1,-50}", "", line5 ) );
     }
     else
     {
      _chText.Append( string.Format( "\r\n\r\n{0,63}{1,-50}", "", line5 ) );
      line6 = line6 + " Only";
     }
     amt = dr1.GetValue( 4 ).ToString();


     if( line6.TrimEnd() == "" )
     {
      // With one line of words the figures start at column 111; otherwise the second word line
      // takes 52 columns from column 60, so the figures start at column 112.
      _chText.Append( string.Format( "\r\n{0,111}{1,-16}", "", amt + "/-" ) );
     }
     else
     {
      _chText.Append( string.Format( "\r\n{0,60}{1,-52}{2,-16}", "", line6, amt + "/-" + AppGlobal.GetCtrl() + 'F' ) );
     }

    for( i = 0; i < 13; i++ )
    {
    }
     // Blank lines that separate this cheque from the next in the text.
     _chText.Append( "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\n" );
     if( whichtable == 1 )
     {
      cheque.ChequeUpd( token );
     }
     else
     {
      cheque.ChequeDOUpd( docode, Session["TOCode"].ToString() );
     }

     cheque.CounterStagePrnUpd( token, 8, Session["userid"].ToString(), TOCode );

    }
   }
   catch( Exception ex )
   {
    ErrorLabel1.Visible = true;
    ErrorLabel1.ErrorText = ex.Message;
   }
  }

  //Cheque Printing 4 STO
  private void ChequePrinting4STO()
  {
   // STO layout: the same per-row steps as the PAO layout, with the fields in other columns, plus
   // the treasury name from GetTreasuryName and a footer line (line7) that carries the session's
   // office location. It disposes dr1 when done.
   try
   {
    string gOfficeLoc = "";
    string gTreasuryName = "";
    string bill_ref_no = "";
    string check_treasury = "";
    int more_length = 0;

    gOfficeLoc += Session["gOfficeloc"].ToString();

    SqlDataReader dr;
    // Only column 0 of the first row is used; with no row, the treasury name stays empty.
    dr = cheque.GetTreasuryName( Session["TOCode"].ToString() );
    if( dr.Read() )
    {
     gTreasuryName = dr.GetString( 0 ).ToString();
    }

    while( dr1.Read() )
    {
     line1 = "";
     line2 = "";
     line3 = "";
     line4 = "";
     line5 = "";
     line6 = "";
     line7 = "";
     dtline = "";

     docode = dr1.GetValue( 0 ).ToString();
     if( whichtable == 1 )
     {
      //printing for single
      token = Convert.ToInt64( dr1.GetValue( 1 ) );
      // Co token is line 1
      line1 = dr1.GetValue( 1 ).ToString().Substring( 8, 7 ) + ChequeRevalidation( token, dr1.GetString( 6 ), dr1.GetString( 0 ), Session["TOCode"].ToString() );
      line2 = gTreasuryName;
      dtline = dr1.GetString( 3 );
     }
     else
     {
      //printing for double
      bill_ref_no = dr1.GetString( 0 ) + "-(" + dr1.GetValue( 1 ) + ")";

      line1 = bill_ref_no + ChequeRevalidation( 0, dr1.GetString( 7 ), dr1.GetString( 0 ), Session["TOCode"].ToString() );
      line2 = gTreasuryName;
      dtline = dr1.GetString( 3 );
      // Second-pass rows print column 6 on the continuation line, unless a name longer than 70
      // characters takes that line below.
      line4 = dr1.GetValue( 6 ).ToString();
     }

     // To find wethere the Name is more than 70 character line
     check_treasury = dr1.IsDBNull( 2 ) ? "" : dr1.GetString( 2 ).ToString();
     if( check_treasury.Length < 71 )
     {
      line3 = string.Format( "\r\n{0,4}{1,-70}", "", dr1.GetValue( 2 ).ToString() );
     }
     else
     {
      more_length = check_treasury.Length - 70;
      line3 = string.Format( "\r\n{0,4}{1,-70}", "", check_treasury.Substring( 0, 70 ) );
      line4 = check_treasury.Substring( 70, more_length );
     }

     // Footer after eight line breaks: the treasury name in 18 columns, then the office location
     // twice.
     line7 = string.Format( "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n{0,2}{1,-18}{2,10}{3,-15}{4,17}{5,-15}", "", gTreasuryName, " ", gOfficeLoc, " ", gOfficeLoc );
     FormatRuppees();
     _chText.Append( string.Format( "\r\n{0,1}{1,-25}", "", line1 ) );
     // The treasury name goes at column 35, then the column 3 value after a 10-space gap.
     _chText.Append( string.Format( "\r\n\r\n\r\n{0,35}{1,-15}{2,10}{3,-10}", "", line2, "", dtline ) );
     _chText.Append( "\r\n" );

     _chText.Append( line3 );

     if( line4.Length > 0 )
     {
      _chText.Append( string.Format( "\r\n\r\n{0,2}{1,-65}", "", line4 ) );
     }
     else
     {
      line4 = "\r\n\r\n";
      _chText.Append( line4 );
     }

     // Rupee length Line2 null
     if( line6 == "" )
     {
      line5 = line5 + " Only";
      _chText.Append( string.Format( "\r\n\r\n{0,5}{1,-40}", "", line5 ) );
     }
     else
     {
      _chText.Append( string.Format( "\r\n\r\n{0,5}{1,-40}", "", line5 ) );
      line6 = line6 + " Only";
     }
     amt = dr1.GetValue( 4 ).ToString();

     if( line6 == "" )
     {
      // The figures start at column 56 either way, because the two-line case is 2 plus 54 columns.
      _chText.Append( string.Format( "\r\n\r\n{0,56}{1,-16}", "", amt + "/-" ) );
     }
     else
     {
      _chText.Append( string.Format( "\r\n\r\n{0,2}{1,-54}{2,-16}", "", line6, amt + "/-" ) );
     }

     if( whichtable == 1 )
     {
      cheque.ChequeUpd( token );
     }
     else
     {
      cheque.ChequeDOUpd( docode, Session["TOCode"].ToString() );
     }

     _chText.Append( line7 );
     _chText.Append( "\r\n" );
     _chText.Append( "\r\n" );

     cheque.CounterStagePrnUpd( token, 8, Session["userid"].ToString(), TOCode );
    }
   }
   catch( Exception ex )
   {
    ErrorLabel1.Visible = true;
    ErrorLabel1.ErrorText = ex.Message;
   }
   finally
   {
    if( dr1 != null )
     dr1.Dispose();
   }
  }

  //PAO & STO Fomat rupees Line two & threw 
  private void FormatRuppees()
  {
   // Splits the amount in words from column 4 of dr1 into line5, line6 and line8 at spaces near
   // indexes 49 and 99. For a 70-character text whose last space at or before index 49 is at 45,
   // line5 is characters 0 to 44, lastpart is 25 and line6 is the 24 characters from index 46.
   // Callers must clear line6 first, because the one-line case leaves it untouched.
   amountinwords = Getinwords( Convert.ToInt64( dr1.GetValue( 4 ) ) );
   line = amountinwords.Length;

   if( line <= 50 )
   {
    line5 = amountinwords;
    return;
   }
   else if( line > 50 && line <= 100 )
   {
    // If index 49 is itself a space, the break is made there without a search.
    if( amountinwords.Substring( 49, 1 ) != " " )
    {
     line2pos = spaceposition( amountinwords, 49 );
     line5 = amountinwords.Substring( 0, line2pos );
     int lastpart = line - line2pos;
     line6 = amountinwords.Substring( line2pos + 1, lastpart - 1 );
     return;
    }
    else
    {
     line5 = amountinwords.Substring( 0, 49 );
     line6 = amountinwords.Substring( 50, amountinwords.Length - 50 );
     return;
    }
   }
   else
   {
    if( amountinwords.Substring( 49, 1 ) != " " )
    {
     line2pos = spaceposition( amountinwords, 49 );
     line5 = amountinwords.Substring( 0, line2pos );
    }
    else
    {
     line5 = amountinwords.Substring( 0, 49 );
     line2pos = 49;
    }
    // Text over 100 characters breaks again at the last space at or before index 99, and the rest
    // goes to line8.
    if( amountinwords.Substring( 99, 1 ) != " " )
    {
     line3pos = spaceposition( amountinwords, 99 );
     line6 = amountinwords.Substring( line2pos + 1, line3pos - line2pos - 1 );
    }
    else
    {
     line6 = amountinwords.Substring( line2pos + 1, 99 - line2pos - 1 );
     line3pos = 99;
    }
    line8 = amountinwords.Substring( line3pos + 1, amountinwords.Length - line3pos - 1 );
   }
  }

  /// <summary>
  /// Shows the message in a browser alert. Single quotes become double quotes so the message cannot
  /// close the JavaScript string. Because the key is always change, a second call in the same
  /// request is not registered again.
  /// </summary>
  void ErrorAlert( string errMessage )
  {
   errMessage = errMessage.Replace( "'", "\"" );
   StringBuilder builder = new StringBuilder();

   builder.Append( "<script language='JavaScript'>\n" );
   builder.Append( "alert('" );
   builder.Append( errMessage );
   builder.Append( "');" );
   builder.Append( "\n </script>" );

   ClientScript.RegisterStartupScript( this.GetType(), "change", builder.ToString() );
  }

 }
}
