/*
 * Gives every report builder one static place for per-user report parameters, code-to-description
 * lookups, printer control characters and a number format. The parameter properties read and write
 * ASP.NET session entries. They work only while HttpContext.Current has a session, and a value
 * never set comes back as null. Each description lookup creates a fresh clsReportUtilDB and
 * forwards a code to it, and most go through GetDescriptions, which names a stored procedure and a
 * parameter size. Nothing is cached, so every call reaches the data layer again.
 */
using System.Globalization;

namespace bravoDor.BusinessRules.ReportClass
{
	/// <summary>
	/// Static helpers shared by all report builders: report parameters kept in the user's session,
	/// description lookups, printer control characters and number formatting.
	/// </summary>
	public class clsReportUtil
	{
		/// <summary>
		/// These values are kept in the user's session, so each user's report dates, sub-account
		/// and treasury code stay his own across his requests.
		/// </summary>
		static string m_rptfromdate { get { return (string)System.Web.HttpContext.Current.Session["clsReportUtil.m_rptfromdate"]; } set { System.Web.HttpContext.Current.Session["clsReportUtil.m_rptfromdate"] = value; } }
		/// <summary>
		/// Each session key carries the class name as a prefix, which keeps these entries apart
		/// from other keys in the same session.
		/// </summary>
		static string m_rpttodate { get { return (string)System.Web.HttpContext.Current.Session["clsReportUtil.m_rpttodate"]; } set { System.Web.HttpContext.Current.Session["clsReportUtil.m_rpttodate"] = value; } }
		static string m_sano { get { return (string)System.Web.HttpContext.Current.Session["clsReportUtil.m_sano"]; } set { System.Web.HttpContext.Current.Session["clsReportUtil.m_sano"] = value; } }
		//This is treasury code
		public static string m_TOCode { get { return (string)System.Web.HttpContext.Current.Session["clsReportUtil.m_TOCode"]; } set { System.Web.HttpContext.Current.Session["clsReportUtil.m_TOCode"] = value; } }

		/// <summary>
		/// Every member is static, so an instance adds nothing; callers use the type name, as
		/// clsSAMainPageBZ does.
		/// </summary>
		public clsReportUtil()
		{
			
		}

		public static string ReportFromDate
		{
			get
			{
				return m_rptfromdate;
			}
			set
			{
				m_rptfromdate = value;
			}
		}
		/// <summary>
		/// Reads and writes the same session entry as the public m_TOCode, so a change through
		/// either is seen by both; the TOCode property at the end of the class uses a different key
		/// and is a separate value.
		/// </summary>
		public static string REPORTTOCode
		{
			get
			{
				return m_TOCode;
			}
			set
			{
				m_TOCode = value;
			}
		}

		public static string ReportToDate
		{
			get
			{
				return m_rpttodate;
			}
			set
			{
				m_rpttodate = value;
			}
		}

		public static string ReportSANO
		{
			get
			{
				return m_sano;
			}
			set
			{
				m_sano = value;
			}
		}

		public static string GetRefPenDescription(string sDPCode)
		{
			return GetDescriptions("@DPCode",15,sDPCode,"GetRefPenDescription");
		}

		/// <summary>
		/// Unlike the GetDescriptions lookups, this method, GetOfficeName and PAODTOFlag call the
		/// data layer with no try block, so their exceptions reach the caller unchanged.
		/// </summary>
		public static string GetDODescription(string sDOCode,string TOCode)
		{
			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
			ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
			return ObjReportUtilDB.GetDODescription(sDOCode,TOCode);
		}

		public static string GetmBudSubheading(string sDPCode)
		{
			return GetDescriptions("@DPCode",11,sDPCode,"GetBudsubheading");
		}

		public static string GetReceiptDescription(string sDPCode)
		{
            return GetDescriptions("@DPCode", 15, sDPCode, "GetReceiptDescription");
		}

		public static string GetREFP3Description(string sDPCode)
		{
			return GetDescriptions("@DPCode",15,sDPCode,"GetREFP3Description");	
		}

		public static string GetBudMINIDescription(string sDPCode)
		{
			return GetDescriptions("@DPCode",9,sDPCode,"GetBudMINIDescription");
		}


		public static string getRecDpcodeDescription(string sDpcode_15)
		{
			return GetDescriptions("@dpcode",15,sDpcode_15,"GetRecDpcodeDescription");
		}

		public static string GetMHCodeDescription(string sDPCode)
		{
			return GetDescriptions("@DPCode",4,sDPCode,"GetMHCodeDescription");
		}


		public static string GetRefP2Description(string sDPCode)
		{
			return GetDescriptions("@DPCode",3,sDPCode,"GetRefP2Description");
		}

		
		public static string GetCreditListDescription(string sDPCode)
		{
			return GetDescriptions("@DPCode",15,sDPCode,"GetCreditListDescription");
		}
		public static string GetCreditlongListDescription(string sDPCode)
		{
			return GetDescriptions("@DPCode",15,sDPCode,"GetCreditLongListDescription");
		}

		public static string GetOfficeName(string TOCode)
		{
			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
			ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
			return ObjReportUtilDB.GetOfficeName(TOCode);
		}
		/// <summary>
		/// Method to get SubTreasury name
		/// </summary>
		/// <param name="sTOCode">Treaury Code</param>
		/// <returns>Treasury Name</returns>
		public static string GetSubTreasuryName(string sTOCode)
		{
			return GetDescriptions("@TOCode",4,sTOCode,"GetSubTreasuryName");
		}

		/// <summary>
		/// This method, GetGroupDPcode and GetPayBreakupdescription rethrow any data-layer
		/// exception as an ApplicationException that carries only its message, as GetDescriptions
		/// does.
		/// </summary>
		public static string GetGroupName(string Ccode)
		{
			string strreturn="";
			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;

			try
			{
				ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
				strreturn =ObjReportUtilDB.GetGroupname(Ccode);
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			return strreturn;
		}

			public static string GetGroupDPcode(string Ccode)
			{
				string strreturn="";
				bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
				try
				{
					ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
					strreturn =ObjReportUtilDB.GetGroupDpcode(Ccode);
				}
				catch(System.Exception e)
				{
					throw new System.ApplicationException(e.Message);
				}
				return strreturn;
			}

        public static bool PAODTOFlag(string TOcode)
		{

			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
			ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
			// True only when the trimmed answer is exactly "DTO", case-sensitive; any other text
			// gives false.
			if(ObjReportUtilDB.PAODTOFlag(TOcode).Trim()=="DTO")
			{
				return true;
			}
			else
				return false;
		}


		public static string GetPayBreakupdescription(string sDPCode, string sNature)
		{
			string strreturn="";
			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
			try
			{
				ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
				strreturn =ObjReportUtilDB.GetPayBreakupdescription(sDPCode, sNature);
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			return strreturn;

		}
		/// <summary>
		/// Method to retrieve the description by passing the 
		/// key value as the parameters
		/// </summary>
		/// <param name="sParamName">Name of the parameter</param>
		/// <param name="sParamValue">Passing Value</param>
		/// <param name="sProcedureName">Sp which has to run</param>
		/// <returns>description in string</returns>
		private static string GetDescriptions(string sParamName,int sParamsize,string sParamValue,string sProcedureName)
		{
			// This default is never what callers get unless the data layer returns it: either that
			// call's result is returned or an ApplicationException is thrown.
			string strreturn="";
			bravoDor.DataAccess.ReportClass.clsReportUtilDB ObjReportUtilDB =null;
			try
			{
				ObjReportUtilDB =new bravoDor.DataAccess.ReportClass.clsReportUtilDB();
				strreturn =ObjReportUtilDB.GetDescriptionByCode(sParamName,sParamsize,sParamValue,sProcedureName);
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			return strreturn;
		}
        /// <summary>
        /// CHeck New page
        /// </summary>
        /// <returns></returns>
        public static char PageBreak() 
        {
            // Each of these returns the character with the given code; all are control characters
            // below 32, appended straight into report text, as clsSAMainPageBZ does with Bigon and
            // Bigoff around its heading words.
            char pagenew =System.Convert.ToChar(12);
            return pagenew;
        }
        public static char Condensed()
        {
            char Dodcondense = System.Convert.ToChar(15);
            return Dodcondense;
        }
        public static char CondensedOff()
        {
            char DodcondenseOff = System.Convert.ToChar(18);
            return DodcondenseOff;
        }
        public static char Bigon()
        {
            char Dodcondense = System.Convert.ToChar(14);
            return Dodcondense;
        }
        public static char Bigoff()
        {
            char DodcondenseOff = System.Convert.ToChar(20);
            return DodcondenseOff;
        }


        public static NumberFormatInfo GetNumberFormat()
        {
            // A CultureInfo built this way is writable, so NumberDecimalDigits can be set, and
            // each call makes its own instance, so the change stays with this caller. Passing
            // false ignores the machine user's overrides. With "N" formatting, 1234.6 prints with
            // no fractional part, rounded to 1235 apart from group separators.
            NumberFormatInfo nfi = new CultureInfo("ta-IN", false).NumberFormat;
            nfi.NumberDecimalDigits = 0;
            return nfi;

        }

        /// <summary>
        /// Description for TOCode
        /// </summary>
        public static string TOCode { get { return (string)System.Web.HttpContext.Current.Session["clsReportUtil.TOCode"]; } set { System.Web.HttpContext.Current.Session["clsReportUtil.TOCode"] = value; } }
	}
}
