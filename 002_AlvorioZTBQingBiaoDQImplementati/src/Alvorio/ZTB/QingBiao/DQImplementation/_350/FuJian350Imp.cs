/*
 * Collects lock and machine details from a bid file by linking records through shared update-time
 * values. One streaming pass gathers B3 elements whose BDGZ is A into RJXX, B6 elements into
 * JMSBXX and B7 elements into YJXX. Afterwards, each B6 or B7 record is kept if any of its WJGHSJ
 * or QDGHSJ tokens also appears among some B3 record's tokens, as decided by SplitString and
 * CompareLst. The kept values are de-duplicated, joined with semicolons and returned in a
 * dictionary under three keys.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._350
{
    [AreaIdent(ProviceCode = "350", AreaCode = "", CityCode = "", CountyCode = "1", KJLX = "", XE = "")]
    class FuJian350Imp : QDCommon
    {
        /// <summary>
        /// Returns three entries: lock serial numbers under the "" key, lock users under
        /// tenderJmsSyrxmStr, and WKDZ/CPUXLH/YPXLH triples under tenderPasswordAndPoint. Each
        /// value is an empty string when nothing matched.
        /// </summary>
        public override Dictionary<string, string> GetSpecialKeyValue(string filePath)
        {
            List<RJXX> lstRJXX = new List<RJXX>();
            List<JMSBXX> lstJMSBXX = new List<JMSBXX>();
            List<YJXX> lstYJXX = new List<YJXX>();
            
            Dictionary<string, string> diclist = new Dictionary<string, string>();
            XmlReader xmlr = XmlReader.Create(filePath);

            while (xmlr.Read())
            {
                // An element name can satisfy only one of the three checks. Elements without
                // attributes are skipped, and a missing attribute on a kept element is stored as
                // null.
                if (xmlr.NodeType == XmlNodeType.Element)
                {
                    if (xmlr.Name == "B7" && xmlr.HasAttributes)
                    {
                        YJXX oneBidder = new YJXX();
                        oneBidder.WJGHSJ = xmlr.GetAttribute("WJGHSJ");
                        oneBidder.QDGHSJ = xmlr.GetAttribute("QDGHSJ");
                        oneBidder.WKDZ = xmlr.GetAttribute("WKDZ");
                        oneBidder.CPUXLH = xmlr.GetAttribute("CPUXLH");
                        oneBidder.YPXLH = xmlr.GetAttribute("YPXLH");
                        lstYJXX.Add(oneBidder);
                    }
                    // Only B3 rows with BDGZ equal to A take part in matching, and other B3 rows
                    // are ignored.
                    if (xmlr.Name == "B3" && xmlr.HasAttributes && xmlr.GetAttribute("BDGZ")=="A")
                    {
                        RJXX oneRJXX = new RJXX();
                        oneRJXX.WJGHSJ = xmlr.GetAttribute("WJGHSJ");
                        oneRJXX.QDGHSJ = xmlr.GetAttribute("QDGHSJ");
                        lstRJXX.Add(oneRJXX);
                    }
                    if (xmlr.Name == "B6" && xmlr.HasAttributes )
                    {
                        JMSBXX oneJMSBXX = new JMSBXX();
                        oneJMSBXX.WJGHSJ = xmlr.GetAttribute("WJGHSJ");
                        oneJMSBXX.QDGHSJ = xmlr.GetAttribute("QDGHSJ");
                        oneJMSBXX.JMSXLH = xmlr.GetAttribute("JMSXLH");
                        oneJMSBXX.JMSSYR = xmlr.GetAttribute("JMSSYR");
                        
                        lstJMSBXX.Add(oneJMSBXX);
                    }
                    
                }
            }
            xmlr.Close();
            List<string> lstJMS=new List<string>();
            List<string> lstJMSSYR = new List<string>();
            // Every lock record is tried against every B3 record. continue only skips the QDGHSJ
            // test for that pair, so a lock matching several B3 rows is added several times and
            // de-duplicated later. Example: B3 WJGHSJ "t1,t2" and B6 WJGHSJ "t2" share t2, so that
            // B6's JMSXLH and JMSSYR are added.
            foreach (var jmsbxx in lstJMSBXX)
            {
                foreach (var rjxx in lstRJXX)
                {
                    if (CompareLst(SplitString(rjxx.WJGHSJ), SplitString(jmsbxx.WJGHSJ)))
                    {
                        lstJMS.Add(jmsbxx.JMSXLH);
                        lstJMSSYR.Add(jmsbxx.JMSSYR);
                        continue;
                    }
                    if (CompareLst(SplitString(rjxx.QDGHSJ), SplitString(jmsbxx.QDGHSJ)))
                    {
                        lstJMS.Add(jmsbxx.JMSXLH);
                        lstJMSSYR.Add(jmsbxx.JMSSYR);
                        continue;
                    }
                }
            }

            // Distinct keeps the first occurrence, so serials stay in B6 document order.
            lstJMS = lstJMS.Distinct().ToList();
            string tenderJMSxxx = "";
            foreach (string jms in lstJMS)
            {
                // Each value is followed by a semicolon and the trailing one is trimmed
                // afterwards, so serials A and B give "A;B".
                tenderJMSxxx = tenderJMSxxx + jms + ";";
            }
            diclist.Add("", tenderJMSxxx.TrimEnd(';'));

            lstJMSSYR = lstJMSSYR.Distinct().ToList();
            string tenderJmsSyrxmStr = "";
            foreach (string jms in lstJMSSYR)
            {
                // Unlike the serial list, null or empty user names are dropped before joining.
                if (!string.IsNullOrEmpty(jms))
                {
                    tenderJmsSyrxmStr = tenderJmsSyrxmStr + jms + ";";
                }
            }
            diclist.Add("tenderJmsSyrxmStr", tenderJmsSyrxmStr.TrimEnd(';'));


            int count = 1;
            List<string> lstPlace = new List<string>();
            // Same matching as for locks, but here each matched B7 row contributes one hardware
            // triple.
            foreach (var yjxx in lstYJXX)
            {
                foreach (var rjxx in lstRJXX)
                {
                    if (CompareLst(SplitString(rjxx.WJGHSJ), SplitString(yjxx.WJGHSJ)))
                    {
                        // A null part concatenates as empty text, so a missing CPUXLH gives
                        // "mac//disk".
                        lstPlace.Add(yjxx.WKDZ + "/" + yjxx.CPUXLH + "/" + yjxx.YPXLH);
                        continue;
                    }
                    if (CompareLst(SplitString(rjxx.QDGHSJ), SplitString(yjxx.QDGHSJ)))
                    {
                        lstPlace.Add(yjxx.WKDZ + "/" + yjxx.CPUXLH + "/" + yjxx.YPXLH);
                        continue;
                    }
                }

                count=count+1;
            }
            // De-duplication compares the whole joined triple, so two B7 rows that differ in any
            // part both stay.
            lstPlace = lstPlace.Distinct().ToList();
            string tenderPasswordPotr = "";
            foreach (var place in lstPlace)
            {
                tenderPasswordPotr = tenderPasswordPotr + place + ";";
            }
            // The three Add calls use distinct keys, so none of them collide.
            diclist.Add("tenderPasswordAndPoint", tenderPasswordPotr.TrimEnd(';'));
            
            
            return diclist;
        }
        /// <summary>
        /// Returns true when the two token lists share at least one value, using default string
        /// equality. When both lists hold a single null or empty entry, the result is false, so two
        /// rows that both lack the attribute are not linked.
        /// </summary>
        private bool CompareLst(List<string> lstA,List<string> lstB)
        {
            if (lstA.Count == 1 && string.IsNullOrEmpty(lstA[0]) && lstB.Count == 1 && string.IsNullOrEmpty(lstB[0]))
            {
                return false;
            }
            if (lstA.Intersect(lstB).ToList().Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Splits a comma-separated value into its non-empty parts. A value without a comma,
        /// including null or empty, becomes a one-element list holding it unchanged. Examples:
        /// "a,,b" gives [a, b], "a" gives [a], and null gives [null].
        /// </summary>
        private List<string> SplitString(string orgString)
        {
            List<string> retA = new List<string>();
            if (orgString != null && orgString.Contains(','))
            {
                retA = orgString.Split(',').Where(s => !string.IsNullOrEmpty(s)).ToList();
            }
            else
            {
                retA.Add(orgString);
            }
            return retA;
        }
    }
    /// <summary>
    /// Lock record from a B6 element. Its two update-time values are used for matching, and its
    /// serial and user are copied into the result.
    /// </summary>
    public class JMSBXX
    {
        private string _WJGHSJ;
        /// <summary>
        /// 文件更新时间
        /// </summary>
        public string WJGHSJ
        {
            get { return _WJGHSJ; }
            set { _WJGHSJ = value; }
        }

        private string _QDGHSJ;
        /// <summary>
        /// 清单更新时间
        /// </summary>
        public string QDGHSJ
        {
            get { return _QDGHSJ; }
            set { _QDGHSJ = value; }
        }

        private string _JMSXLH;
        /// <summary>
        /// 加密锁序列号
        /// </summary>
        public string JMSXLH
        {
            get { return _JMSXLH; }
            set { _JMSXLH = value; }
        }

        private string _JMSSYR;
        /// <summary>
        /// 加密锁使用人
        /// </summary>
        public string JMSSYR
        {
            get { return _JMSSYR; }
            set { _JMSSYR = value; }
        }
    }
    /// <summary>
    /// Record from a B3 element whose BDGZ is A. Its update-time values are the side that every B6
    /// and B7 record is matched against.
    /// </summary>
    public class RJXX
    {
        private string _WJGHSJ;
        /// <summary>
        /// 文件更新时间
        /// </summary>
        public string WJGHSJ
        {
            get { return _WJGHSJ; }
            set { _WJGHSJ = value; }
        }

        private string _QDGHSJ;
        /// <summary>
        /// 清单更新时间
        /// </summary>
        public string QDGHSJ
        {
            get { return _QDGHSJ; }
            set { _QDGHSJ = value; }
        }
    }
    /// <summary>
    /// Record from a B7 element. It holds update-time values for matching plus the three hardware
    /// values joined into tenderPasswordAndPoint.
    /// </summary>
    public class YJXX
    {
        private string _WJGHSJ;
        /// <summary>
        /// 文件更新时间
        /// </summary>
        public string WJGHSJ
        {
            get { return _WJGHSJ; }
            set { _WJGHSJ = value; }
        }

        private string _QDGHSJ;
        /// <summary>
        /// 清单更新时间
        /// </summary>
        public string QDGHSJ
        {
            get { return _QDGHSJ; }
            set { _QDGHSJ = value; }
        }

        private string _WKDZ;
        /// <summary>
        /// 网卡地址
        /// </summary>
        public string WKDZ
        {
            get { return _WKDZ; }
            set { _WKDZ = value; }
        }

        private string _CPUXLH;
        /// <summary>
        /// CPU序列号
        /// </summary>
        public string CPUXLH
        {
            get { return _CPUXLH; }
            set { _CPUXLH = value; }
        }

        private string _YPXLH;
        /// <summary>
        /// 硬盘序列号
        /// </summary>
        public string YPXLH
        {
            get { return _YPXLH; }
            set { _YPXLH = value; }
        }
    }
}
