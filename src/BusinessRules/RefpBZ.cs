/*
 * Each method passes its arguments unchanged to the one RefDB instance held in objRef and returns
 * that result, with no checks or changes here.
 */
using System.Web;
using System.Data.SqlClient;
 
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
public   class RefpBZ
    {
       private RefDB objRef =new RefDB();
        /// <summary>
        /// ID, Mode and SortOrderNo are forwarded as given, and nothing here branches on Mode, so
        /// what each Mode value does lies in RefDB.
        /// </summary>
        public bool Refp2(int ID,string Mode,string CODE,string NATR,string SUBJECT,int SortOrderNo)
        {
            return objRef.Refp2 ( ID, Mode, CODE, NATR, SUBJECT, SortOrderNo);
        }
        public SqlDataReader Getrefp2()
        {            
           return objRef.Getrefp2();
        }
        public SqlDataReader Getrefp2bycode(string Code,string NATR )
        {
            return objRef.Getrefp2bycode ( Code,NATR );
        }
        public bool Getrefp2delete(string Code,string NATR)
        {
            return objRef.Getrefp2delete(Code,NATR);
        }
      
       /// <summary>
        /// /Fill Ref_Nature From Ref_nature Table
       /// </summary>
        /// <returns></returns>
        public SqlDataReader Get_Nature()
        {
            return objRef.Get_Nature();
        }
}
}
