/*
 * Maps the Language setting to a culture, switches the current thread to that culture and reads
 * strings from file-based .resources files in ResourceFilePath. Both settings are static, so every
 * caller in the process shares them, and both must be set before ConvertString is called.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading; 

namespace bravoDor.Common
{
   public class Globlization
   {

       /// <summary>
       /// Compared in upper case against ENGLISH and TAMIL, so the setting's case does not matter.
       /// </summary>
       private static string lang;
       private static  string filePath;
       public static string Language
       {
           set
           {
               lang = value;
           }
           get
           {
               return (lang);
           }
       }
    public static  string ResourceFilePath
        {
            set
            {
                filePath = value;
            }
            get
            {
                return (filePath);
            }
        }

        public static string ConvertString(string ChgStr)
        {
            String tempLang;

            // Picks the culture suffix of the resource base name for the two known languages.
            if (lang.ToUpper() == "ENGLISH")
            {
                tempLang = "en-US";
            }
            else if (lang.ToUpper() == "TAMIL")
            {
                tempLang = "ta-IN";
            }
            else
            {
                tempLang = "";
            }

            if (ChgStr == null)
            {
                throw new ArgumentNullException("Convert String not found");
            }
            // The culture must be set before the lookup because GetString without a culture
            // argument uses the thread's CurrentUICulture.
            SetCulture();
            ResourceManager rm = ResourceManager.CreateFileBasedResourceManager("resources." + tempLang, filePath, null); 
            return rm.GetString(ChgStr);
        }

        /// <summary>
        /// Any language other than the two known ones leaves the thread's cultures as they were.
        /// </summary>
        private static void SetCulture()
        {
            String tempLang;
            CultureInfo ci1 = new CultureInfo("en-US");
            CultureInfo ci2 = new CultureInfo("ta-IN");
            tempLang = lang;
            if (tempLang.ToUpper() == "ENGLISH")
            {
                Thread.CurrentThread.CurrentUICulture = ci1;
                Thread.CurrentThread.CurrentCulture = ci1;

            }
            else if (lang.ToUpper() == "TAMIL")
            {
                Thread.CurrentThread.CurrentUICulture = ci2;
                Thread.CurrentThread.CurrentCulture = ci2;
            }
        }

   }
}
