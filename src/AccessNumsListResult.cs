using System;
using System.Collections.Generic;

namespace IPPHONE4WINDOWS
{
    /// <summary>
    /// Holds access numbers; the list starts empty rather than null, so callers can enumerate it
    /// without a check.
    /// </summary>
    public class AccessNumsListResult : SolmelinAPIResult
    {
        public List<ANItem> items = new List<ANItem>();

        public class ANItem
        {
            public String Number; // number
            public String Country; // country, like 'RUSSIAN FEDERATION'
            public String City; // city, like 'ALEKSIN'
            public String Service; // service, like 'OCNO'
            public Boolean IsDefault; // is_default, 1,0
            public String Ext; // extended digits
            public String FullNumber; // number + ext
            public String Formated;
        }
    }
}
