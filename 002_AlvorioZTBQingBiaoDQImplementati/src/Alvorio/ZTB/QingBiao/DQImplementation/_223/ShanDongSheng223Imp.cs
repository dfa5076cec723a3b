/*
 * Checks an area 223 bid list by loading the resolved file into an XmlDocument. The Data1
 * attribute of the DataVali element under Tables must match the context's QDVersion exactly. It
 * returns an empty string on success or a resource message otherwise.
 */
using System;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Properties;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._223
{
    [AreaIdent("223", "", "", "1", "", "")]
    internal class ShanDongSheng223Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string cs = this.context.QDVersion;
            string path = ComFunction.GetEconTBFile(XMLPath);
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);

            //版本号验证
            string nodeVer = "";
            try
            {
                // A missing node or attribute throws NullReferenceException, which is reported as
                // a file error.
                nodeVer = xmldoc.SelectSingleNode("Tables//DataVali").Attributes["Data1"].Value;

            }
            catch
            {
                return Resources.FileError;
            }
            // The ordinal, case-sensitive match is against QDVersion.
            if (!cs.Equals(nodeVer)) return Resources.QDInstrumentVersionDifferent;
            return "";
        }
        public ShanDongSheng223Imp()
        {

        }
    }
}
