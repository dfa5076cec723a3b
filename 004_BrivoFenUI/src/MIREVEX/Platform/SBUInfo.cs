using System.Collections.Generic;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>
    /// The platform's JSON answer on business units and their templates (GetSBUURL, read by
    /// QUAROVOExpandMenthod with Json.NET): each unit (returnmsg) with its regions and evaluation
    /// methods, and the lists shared by all (othermsg). Field names are the JSON's.
    /// </summary>
    public class SBUInfo
    {
        public class Rootobject
        {
            public List<Returnmsg> returnmsg = new List<Returnmsg>();
            public Othermsg othermsg = new Othermsg();
        }

        public class Returnmsg
        {
            public string sbuname;
            public string sbuvalue;
            public string sbufileversionno;
            public List<Daqulist> daquList = new List<Daqulist>();
            public List<Pingbiaobflist> pingbiaobfList = new List<Pingbiaobflist>();
        }

        public class Othermsg
        {
            public List<Zhaobiaotypelist> zhaobiaotypeList = new List<Zhaobiaotypelist>();
            public List<Zbqinxinglist> zbqinxingList = new List<Zbqinxinglist>();
        }

        public class Daqulist
        {
            public string daquname;
            public string daquvalue;
            public string daqufileversionno;
        }

        public class Pingbiaobflist
        {
            public string pbbfname;
            public string pbbfvalue;
        }

        public class Zhaobiaotypelist
        {
            public string zblxname;
            public string zblxvalue;
        }

        public class Zbqinxinglist
        {
            public string zbzzname;
            public string zbzzvalue;
        }
    }

    /// <summary>The contract platform's OAuth token answer (GetOCTokenUrl); errMsg when refused.</summary>
    public class OCToken
    {
        public string access_token;
        public string token_type;
        public string errMsg;
    }
}
