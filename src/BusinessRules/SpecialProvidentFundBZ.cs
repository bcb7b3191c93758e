/*
 * Declares an empty class with only a parameterless constructor and no behaviour.
 */
using System.Data.SqlClient;

namespace bravoDor.BusinessRules
{
    public class SpecialProvidentFundBZ
    {   
      

        public SpecialProvidentFundBZ()
        { }

    }
}
