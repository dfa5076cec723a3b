/*
 * Validates and reads bid-list XML files for one area by overriding three QDCommon methods.
 * QDImportCheck loads the file and runs a fixed sequence of checks. It returns the first failing
 * message, or an empty string when all pass. The checks are, in order: version match, test and
 * demo flags, package ID uniqueness, an authorization key match against an embedded resource,
 * signature and seal combinations, seal-type counts, CA login counts, and whether each formula can
 * be evaluated. CheckQDXML wraps the base class check and, on error, prefixes the project name
 * read from the same XML. GetQDItems copies configured attribute values from the XML into a
 * dictionary keyed by output name, and adds two derived totals for templates Z09 and Z10.
 */
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Common.Helper;
using Alvorio.ZTB.QingBiao.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Web;
using System.Runtime.InteropServices;

namespace Alvorio.ZTB.QingBiao.DQImplementation._243
{
    [AreaIdent("243", "吉林", "DQLiaoNing", "1", "", "")]
    class LiaoNing243Imp : QDCommon
    {
        // 声明被调用函数。

        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 针对每个地区的特殊定制的方法，各地区根据自己的特殊需求在该方法中进行判断
        /// 需要返回判断结果
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // errMsg is never reassigned, so an empty return means every check below passed; each
            // failure returns its own message at once instead.
            string errMsg = "";
            // filetype is the version the running context expects; it is compared with the file's
            // own ParamCaption Version further down.
            string filetype = this.context.QDVersion;
            string userversion = "";
            XmlDocument xdoc = new XmlDocument();
            // Clearing the resolver keeps Load from fetching external DTDs or entities that the
            // file references.
            xdoc.XmlResolver = null;
            xdoc.Load(XMLPath);
            XmlNode nodeinfo = null;
            // The Version attribute decides the layout: 36001, 32001 and 32002 files keep project
            // data on Tb_Package, all others on Tb_Project. A missing ParamCaption node or Version
            // attribute throws NullReferenceException out of the method.
            userversion = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value;
            if (userversion.Equals("36001") || userversion.Equals("32001") || userversion.Equals("32002"))
            {
                nodeinfo = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package");
            }
            else
            {
                nodeinfo = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Project");
            }

            string projectname = "";
            try
            {
                // The catch also covers a null nodeinfo, so a file with neither node, or without
                // ProjectName, gets the localized project-name caption instead of an exception.
                projectname = nodeinfo.Attributes["ProjectName"].Value;
            }
            catch
            {
                return ResouceHelper.GetCaption("UserBuilderXMLProjectName");
            }
            // When the versions differ, the message depends on the expected version. If the
            // context expects a package-layout version, both versions are named; otherwise the
            // text only says they differ. Example: context 36001 with file 32001 gives a message
            // containing "36001应转换为32001".
            if (!filetype.Equals(userversion))
            {
                if (filetype.Equals("36001") || filetype.Equals("32001") || filetype.Equals("32002"))
                {
                    return "项目名称:" + projectname + "项目，" + filetype + "应转换为" + userversion + "，当前版本：" + filetype + ";";
                }
                else
                {
                    return "项目名称:" + projectname + "项目，文件版本与当前版本不一致";
                }
            }
            else
            {
                //排除试用情况下
                XmlNodeList listpackage = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Project");
                // This is the same three-version test as above, read again from the document;
                // package-layout files switch the list to Tb_Package nodes.
                if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("36001") || xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32001") || xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32002"))
                {
                    listpackage = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Package");
                }

                // Any single node with ForTest equal to "True", or Bulider equal to "演示模拟",
                // rejects the whole file. The comparisons are exact and case-sensitive, and a node
                // lacking either attribute throws.
                for (int i = 0; i < listpackage.Count; i++)
                {
                    if (listpackage[i].Attributes["ForTest"].Value == "True")
                    {
                        return ResouceHelper.GetCaption("UserBuilderXMLForTest");
                    }
                    if (listpackage[i].Attributes["Bulider"].Value == "演示模拟")
                    {
                        return ResouceHelper.GetCaption("UserBuilderXMLDemo");
                    }
                }
                //文件包名不能相同
                string packagenamelist = "";
                XmlNodeList listpackageall = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Project");
                if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("36001") || xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32001") || xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32002"))
                {
                    listpackageall = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Package");
                }
                // packagenamelist grows as "*id1**id2*…" with lower-cased PackageIDs; the
                // asterisks delimit entries so "b1" does not match inside "ab1". Example: IDs "B1"
                // then "b1" make the second lookup find "*b1*" and return the duplicate message
                // naming "b1".
                foreach (XmlElement xe in listpackageall)
                {
                    // A node is rejected only when PackageID and PackageGuid are both blank after
                    // trimming; either one set is enough. Missing attributes count as blank
                    // because GetAttribute returns an empty string for them.
                    if (string.IsNullOrEmpty(xe.GetAttribute("PackageID").Trim()) && string.IsNullOrEmpty(xe.GetAttribute("PackageGuid").Trim()))
                    {
                        return ResouceHelper.GetCaption("UserBuilderXMLNull");
                    }
                    else if (packagenamelist.Contains("*" + xe.GetAttribute("PackageID").ToLower() + "*"))
                    {
                        return "在您导入的文件中,标段：" + xe.GetAttribute("PackageID") + "重复。";
                    }
                    packagenamelist += "*" + xe.GetAttribute("PackageID").ToLower() + "*";
                }

                // The key from the file's project node is passed through the native StringSet
                // export, and the returned pointer is read back as an ANSI string before
                // comparison.
                string publicKey = nodeinfo.Attributes["PublicKey"].Value;
                publicKey = Marshal.PtrToStringAnsi(StringSet(publicKey));

                XmlDocument doc1 = new XmlDocument();
                // Loads the embedded authorization resource and selects the authorization element
                // under the child named after the current project's AreaName; the value attributes
                // of its children are the accepted key parts. If that path is absent,
                // nodeAuthorization is null and the loop below throws.
                doc1.LoadXml(Alvorio.ZTB.QingBiao.Properties.Resources.开放接口授权码);
                XmlNode nodeAuthorization = doc1.SelectSingleNode("/root/" + AlvoRioQD.GetProjectInfor().AreaName + "/authorization");
                string publicKeyLocal = "";
                bool isContain = false;
                foreach (XmlNode node in nodeAuthorization.ChildNodes)
                {
                    publicKeyLocal += node.Attributes["value"].Value + ",";
                }
                // The values are joined with commas, trailing commas are trimmed, and the result
                // is split again. Example: children with values "K1" and "K2" give "K1,K2", and
                // each part is tested.
                publicKeyLocal = publicKeyLocal.EndsWith(",") ? publicKeyLocal.TrimEnd(',') : publicKeyLocal;
                foreach (string keypart in publicKeyLocal.Split(','))
                {
                    // This is a substring test: the file key passes if it contains any one
                    // configured part anywhere, not only when equal to it.
                    if (publicKey.Contains(keypart))
                    {
                        isContain = true;
                    }
                }
                if (!isContain)
                {
                    // The converted key is logged before the file is rejected, so the mismatch can
                    // be inspected later.
                    Golobal.Log.Error("开发授权码:" + publicKey);
                    return ResouceHelper.GetCaption("UserBuilderXMLVersion2");
                }

                // From here the node list is Tb_Project when any exist, otherwise Tb_Package; this
                // depends on node presence, not on the version test used earlier.
                XmlNodeList listNodeList = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Project");
                if (listNodeList.Count == 0)
                {
                    listNodeList = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Package");
                }
                for (int i = 0; i < listNodeList.Count; i++)
                {
                    // Signature rules run only for 36001 and for the Tb_Project-layout versions;
                    // 32001 and 32002 skip the loop body. 36001 looks packages up under Tb_Package
                    // by PackageID, the others under Tb_ProjectPackage by ProjectPackageID.
                    if (!xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32001") && !xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32002"))
                    {
                        if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("36001"))
                        {
                            string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                            // Two combinations reject the package: 核验码 together with 盖章单位CA签名, or
                            // 盖章单位CA签名 together with an 升级的电子签章 seal of Type 1 or 2. 核验码 alone, or
                            // neither signature, passes.
                            XmlNode nodetemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_Signature[@Name='核验码']");
                            XmlNode nodetemp1 = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_Signature[@Name='盖章单位CA签名']");
                            if (nodetemp != null && nodetemp1 != null)
                            {
                                return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                            }
                            else if (nodetemp1 != null)
                            {
                                // Type 1 and Type 2 seals give the same message, and they only
                                // matter when the CA signature is present.
                                if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_Seal[@Type='1' and @Name='升级的电子签章']") != null) //招标文件
                                {
                                    return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                                }
                                else if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_Seal[@Type='2' and @Name='升级的电子签章']") != null)
                                {
                                    return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                                }
                            }
                        }
                        else
                        {
                            string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                            // The rule set is the same as in the 36001 branch, with nodes
                            // addressed as Tb_ProjectPackage by ProjectPackageID.
                            XmlNode nodetemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_Signature[@Name='核验码']");
                            XmlNode nodetemp1 = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_Signature[@Name='盖章单位CA签名']");
                            if (nodetemp != null && nodetemp1 != null)
                            {
                                return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                            }
                            else if (nodetemp1 != null)
                            {
                                if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_Seal[@Type='1' and @Name='升级的电子签章']") != null) //招标文件
                                {
                                    return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                                }
                                else if (xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_Seal[@Type='2' and @Name='升级的电子签章']") != null)
                                {
                                    return "电子签章信息中泄密检查结果反馈文件名和核验码不能同时存在。";
                                }
                            }
                        }
                    }
                }

                // The list is re-selected the same way. The branch taken decides whether seal data
                // is read under Tb_Package (no Tb_Project present) or under Tb_ProjectPackage.
                listNodeList = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Project");
                if (listNodeList.Count == 0)
                {
                    listNodeList = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Package");
                    for (int i = 0; i < listNodeList.Count; i++)
                    {
                        //追加盖章方式的判断
                        string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                        // Every package must carry Tb_Seal_Add; a missing one stops the check with
                        // the load-XML instruction.
                        XmlNode nodetemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_Seal_Add");
                        if (nodetemp == null)
                        {
                            return "XML中未包含签章追加信息，请确保在投标方法-开标一览表页面-点击加载XML已成功。";
                        }
                        else
                        {
                            int SignedCount = 0;
                            int SealedCount = 0;
                            int NoPasswordCount = 0;
                            int SignatureCount = 0;
                            int WykCount = 0;
                            int SealCount = 0;
                            for (int j = 0; j < nodetemp.ChildNodes.Count; j++)
                            {
                                // Each child's Type is parsed as decimal. A non-numeric value
                                // throws FormatException and a missing Type attribute throws
                                // NullReferenceException, neither caught here. Values other than
                                // 1, 2, 3, 5, 7 and 8 increment no counter.
                                decimal type = System.Convert.ToDecimal(nodetemp.ChildNodes.Item(j).Attributes.GetNamedItem("Type").Value);
                                if (type == 1)
                                {
                                    SignedCount = SignedCount + 1;
                                }
                                if (type == 2)
                                {
                                    SealedCount = SealedCount + 1;
                                }
                                if (type == 3)
                                {
                                    NoPasswordCount = NoPasswordCount + 1;
                                }
                                if (type == 5)
                                {
                                    SignatureCount = SignatureCount + 1;
                                }
                                if (type == 7)
                                {
                                    WykCount = WykCount + 1;
                                }
                                if (type == 8)
                                {
                                    SealCount = SealCount + 1;
                                }

                            }
                            // Each of the six types must appear exactly once, checked in the order
                            // 1, 2, 3, 5, 7, 8, and only the first failure is reported. Example:
                            // Types 1,2,3,5,7,8,8 give SealCount 2 and the 电子印章 message; a list
                            // lacking Type 3 gives the 无密码模块 message.
                            if (SignedCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为数字钥匙-点击保存，然后重试。";
                            }

                            if (SealedCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为盖章软件-点击保存，然后重试。";
                            }

                            if (NoPasswordCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为无密码模块-点击保存，然后重试。";
                            }

                            if (SignatureCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为电子签章-点击保存，然后重试。";
                            }

                            if (WykCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为网游客户端-点击保存，然后重试。";
                            }

                            if (SealCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为电子印章-点击保存，然后重试。";
                            }
                        }
                    }
                }
                else
                {
                    //保证盖章方式下拉列表数据都插入
                    for (int i = 0; i < listNodeList.Count; i++)
                    {
                        //追加盖章方式的判断
                        string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                        // The Tb_Seal_Add count rules match the package branch, looked up under
                        // Tb_ProjectPackage using each Tb_Project node's PackageID.
                        XmlNode nodetemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_Seal_Add");
                        if (nodetemp == null)
                        {
                            return "XML中未包含签章追加信息，请确保在投标方法-开标一览表页面-点击加载XML已成功。";
                        }
                        else
                        {
                            int SignedCount = 0;
                            int SealedCount = 0;
                            int NoPasswordCount = 0;
                            int SignatureCount = 0;
                            int WykCount = 0;
                            int SealCount = 0;
                            for (int j = 0; j < nodetemp.ChildNodes.Count; j++)
                            {
                                decimal type = System.Convert.ToDecimal(nodetemp.ChildNodes.Item(j).Attributes.GetNamedItem("Type").Value);
                                if (type == 1)
                                {
                                    SignedCount = SignedCount + 1;
                                }
                                if (type == 2)
                                {
                                    SealedCount = SealedCount + 1;
                                }
                                if (type == 3)
                                {
                                    NoPasswordCount = NoPasswordCount + 1;
                                }
                                if (type == 5)
                                {
                                    SignatureCount = SignatureCount + 1;
                                }
                                if (type == 7)
                                {
                                    WykCount = WykCount + 1;
                                }
                                if (type == 8)
                                {
                                    SealCount = SealCount + 1;
                                }
                            }
                            if (SignedCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为数字钥匙-点击保存，然后重试。";
                            }

                            if (SealedCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为盖章软件-点击保存，然后重试。";
                            }

                            if (NoPasswordCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为无密码模块-点击保存，然后重试。";
                            }

                            if (SignatureCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为电子签章-点击保存，然后重试。";
                            }

                            if (WykCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为网游客户端-点击保存，然后重试。";
                            }

                            if (SealCount != 1)
                            {
                                return "XML中包含不同的类型信息，请在投标方法-开标一览表页面-点击签章追加信息-选择类型为电子印章-点击保存，然后重试。";
                            }
                        }
                    }
                }

                //判断核心数据是否为必填项
                if (xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Project").Count == 0)
                {
                    // With no Tb_Project in the file, CA login data is read under Tb_Package,
                    // trying Tb_PackageCaLogin first and falling back to Tb_ProjectCaLogin.
                    for (int i = 0; i < listNodeList.Count; i++)
                    {
                        string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                        XmlNode nodePackageCaLoginSGTemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_PackageCaLogin");
                        if (nodePackageCaLoginSGTemp == null)
                        {
                            nodePackageCaLoginSGTemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + temppackageid + "']/Tb_ProjectCaLogin");
                        }
                        if (nodePackageCaLoginSGTemp == null)
                        {
                            return "XML中未包含CA账号绑定信息，请在投标方法-开标一览表页面-点击CA账号绑定-系统获取CA账号信息-点击保存，然后重试。";
                        }
                        // Counts logins whose LoginCaType parses to 1; zero or one passes, two or
                        // more fail. Example: LoginCaType values 1, 2, 1 give a count of 2 and the
                        // rejection. A login node with no children therefore passes.
                        int CA_IDCount = 0;
                        for (int j = 0; j < nodePackageCaLoginSGTemp.ChildNodes.Count; j++)
                        {
                            if (System.Convert.ToDecimal(nodePackageCaLoginSGTemp.ChildNodes.Item(j).Attributes.GetNamedItem("LoginCaType").Value) == 1)
                            {
                                CA_IDCount++;
                            }
                        }
                        if (CA_IDCount != 1 && CA_IDCount != 0)
                        {
                            return "XML中未包含CA账号绑定信息或存在多个CAID，请在投标方法-开标一览表页面-点击CA账号绑定-系统获取CA账号信息-点击保存，然后重试。";
                        }
                    }
                }
                else
                {
                    // The CA rule is the same here, read under Tb_ProjectPackage by
                    // ProjectPackageID with the same fallback order.
                    for (int i = 0; i < listNodeList.Count; i++)
                    {
                        string temppackageid = listNodeList.Item(i).Attributes.GetNamedItem("PackageID").Value;
                        XmlNode nodeProjectCaLoginSGTemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_PackageCaLogin");
                        if (nodeProjectCaLoginSGTemp == null)
                        {
                            nodeProjectCaLoginSGTemp = xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_ProjectPackage[@ProjectPackageID='" + temppackageid + "']/Tb_ProjectCaLogin");
                        }
                        if (nodeProjectCaLoginSGTemp == null)
                        {
                            return "XML中未包含CA账号绑定信息，请在投标方法-开标一览表页面-点击CA账号绑定-系统获取CA账号信息-点击保存，然后重试。";
                        }
                        int CA_IDCount = 0;
                        for (int j = 0; j < nodeProjectCaLoginSGTemp.ChildNodes.Count; j++)
                        {
                            if (System.Convert.ToDecimal(nodeProjectCaLoginSGTemp.ChildNodes.Item(j).Attributes.GetNamedItem("LoginCaType").Value) == 1)
                            {
                                CA_IDCount++;
                            }
                        }
                        if (CA_IDCount != 1 && CA_IDCount != 0)
                        {
                            return "XML中未包含CA账号绑定信息或存在多个CAID，请在投标方法-开标一览表页面-点击CA账号绑定-系统获取CA账号信息-点击保存，然后重试。";
                        }
                    }

                }
                //因为公式里面本身带有除号，所以提前先把除号换掉再进行导入校验
                string[] TEB = new string[]{"TE","TB","TL","TF","ZTB","ZTF","ZTL","XTL","XTF","XTF","XTB","ZTE","ZTB","ZTF","ZTL"};
                // The XPath compares each 表式项标准's datatype child with '3' numerically and keeps
                // items above 3. Each kept item's PackageGuid is then matched against 表格式标准 ItemID
                // to find the PackageIDs whose 表格公式 entries are evaluated.
                XmlNodeList formuleNodeList = xdoc.SelectNodes("//表式项标准 [datatype > '3']");//获取所有表格项
                for (int j = 0; j < formuleNodeList.Count; j++)
                {
                    // fatherId is reused: it first holds the item's PackageGuid, then each
                    // matching 表格式标准's PackageID.
                    string fatherId = formuleNodeList.Item(j).Attributes.GetNamedItem("PackageGuid").Value;
                    XmlNodeList fatherId1 = xdoc.SelectNodes("//表格式标准 [@ItemID ='" + fatherId + "']");//获取所有表格项
                    for (int m = 0; m < fatherId1.Count; m++)
                    {
                        fatherId = fatherId1.Item(m).Attributes.GetNamedItem("PackageID").Value;
                        XmlNodeList list = xdoc.SelectNodes("/Alvorio_WebSettingRoot/Tb_Package[@PackageID='" + fatherId + "']/表格公式");//获取所有表格公式
                        for (int i = 0; i < list.Count; i++)
                        {
                            foreach (XmlNode xNode in list[i].ChildNodes)
                            {
                                // Normalizes the caption before parsing. It is upper-cased so
                                // lower-case tokens match the list, 或 is removed, full-width 0 to
                                // 2 become ASCII digits, ÷ becomes /, and doubled parentheses are
                                // shrunk.
                                string value = xNode.Attributes["ItemCaption"].Value.ToUpper();
                                value = value.Replace("或", "");
                                value = value.Replace("０", "0");//如果公式内有全角的0，则替换为半角的0
                                value = value.Replace("１", "1");//如果公式内有全角的1，则替换为半角的1
                                value = value.Replace("２", "2");//如果公式内有全角的2，则替换为半角的2
                                value = value.Replace("÷", "/");
                                value = value.Replace("((", "(");
                                value = value.Replace("))", ")");
                                if (value != "")//每个公式中可能含有多个公式内容，这里保证每个内容能校验到
                                {
                                    // Splitting on operators and brackets yields operand tokens,
                                    // and sorting longest first makes "ZTB" get replaced before
                                    // "TB". Example: "ZTB+TB/2" gives tokens ZTB, TB, 2, then
                                    // "0+TB/2", then "0+0/2". In the other order, "TB" would first
                                    // turn "ZTB" into "Z0".
                                    string[] arr1 = value.Split('+', '-', '*', '/', '(', ')').OrderByDescending(s => s.Length).ToArray();//取出公式中只包含公式字符的公式
                                    for (int k = 0; k < arr1.Length; k++)
                                    {
                                        // Only tokens in the TEB list become 0; numbers and any
                                        // other names are passed to GetValue as written.
                                        if (Array.IndexOf(TEB, arr1[k]) != -1)//判断是否是非500分投标报价
                                        {
                                            value = value.Replace(arr1[k], "0");
                                        }

                                    }
                                    BiaoJiaCalc b = new BiaoJiaCalc();//实例化公式判断类
                                    try
                                    {
                                        // The result only has to convert to decimal and round to
                                        // two places. Any exception from GetValue, the conversion
                                        // or the rounding is logged and stops the import with the
                                        // formula error message.
                                        var fff = Math.Round(Convert.ToDecimal(b.GetValue(value)), 2, MidpointRounding.AwayFromZero);//保证能够计算出结果
                                    }
                                    catch
                                    {
                                        Golobal.Log.Error("商务部分资格审查公式计算错误");
                                        return "商务部分资格审查公式计算错误,请联系客服:400-000-0000。;";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return errMsg;
        }
        /// <summary>
        /// 检查清单标题是否匹配
        /// 省定制的配置方法。
        /// </summary>
        /// <param name="AreaName"></param>
        /// <param name="XmlFilePath"></param>
        /// <param name="clsDiQu"></param>
        /// <param name="clsProjectType"></param>
        /// <param name="clsBiaoDuanType"></param>
        /// <param name="strUseZBTempCode"></param>
        /// <returns></returns>
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // The base class table check runs first; a null or empty result counts as success and
            // returns "".
            string result = base.CheckQDXML(AreaName, XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, strUseZBTempCode);
            if (!string.IsNullOrEmpty(result))
            {
                Golobal.Log.Error("资格审查中表格校验错误:" + result);
                if (result.Length > 300)
                {
                    // Long messages are cut to 300 characters plus "...]". Example: a
                    // 350-character result becomes 304 characters.
                    result = result.Substring(0, 300) + "...]";
                }
                XmlDocument Xdoc = new XmlDocument();
                Xdoc.XmlResolver = null;
                // The XML is reloaded only to fetch the project name for the message, using the
                // same version-based choice between Tb_Package and Tb_Project as the import check.
                Xdoc.Load(XmlFilePath);
                XmlNode NodeInfo = null;
                if (Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("36001") || Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32001") || Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32002"))
                {
                    NodeInfo = Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Package");
                }
                else
                {
                    NodeInfo = Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/Tb_Project");
                }

                string projectname = "";
                try
                {
                    projectname = NodeInfo.Attributes["ProjectName"].Value;
                }
                catch
                {
                    // Without a project name, the base error text is dropped and the localized
                    // caption is returned instead.
                    return ResouceHelper.GetCaption("UserBuilderXMLProjectName");
                }
                // For package-layout versions the message embeds the file's Version value and then
                // the base error; other versions get a shorter prefix with the same error.
                if (Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("36001") || Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32001") || Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value.Equals("32002"))
                {
                    return "项目名称:" + projectname + "项目，" + Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value + "应转换为" + Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value + "，当前版本：" + Xdoc.SelectSingleNode("/Alvorio_WebSettingRoot/ParamCaption").Attributes["Version"].Value + ";清单校验错误：" + result;
                }
                return "项目名称:" + projectname + ",在您导入的文件中,清单校验错误：" + result;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Fills outMap with attribute values read from XML elements, as configured by the hash
        /// table entries for the current template code; templates Z09 and Z10 also get two derived
        /// totals.
        /// </summary>
        public override void GetQDItems(string filePath, out Dictionary<string, string> outMap)
        {

            outMap = new Dictionary<string, string>();
            Dictionary<string, string> tempMap = new Dictionary<string, string>();
            Dictionary<string, string[]> hashTable = new Dictionary<string, string[]>();
            string textValue = "";
            // Each entry's array holds an element path at index 0 and an attribute-and-output-key
            // pair joined by '-' at index 1, as the code below reads them.
            Dictionary<string, string[]> DtHashTable = GetQDHashTable("");
            Dictionary<string, string[]> Dict = new Dictionary<string, string[]>();

            decimal jn = 0;
            var enumerator = DtHashTable.GetEnumerator();//获取字典集合枚举器
            while (enumerator.MoveNext())
            {
                // Keeps entries whose key starts with "QD" and ends, after its last '-', with the
                // current UseZBTempCode, storing them without that suffix. Example: with code Z09,
                // "QD01-Z09" is kept as "QD01" and "QD01-Z10" is skipped.
                if (enumerator.Current.Key.StartsWith("QD") && enumerator.Current.Key.Substring(enumerator.Current.Key.LastIndexOf('-') + 1) == AlvoRioQD.GetProjectInfor().UseZBTempCode)
                {
                    Dict.Add(enumerator.Current.Key.Substring(0, enumerator.Current.Key.LastIndexOf('-')), enumerator.Current.Value);
                }
            }

            Dictionary<string, string> hashTableMap = new Dictionary<string, string>();
            var Denumerator = Dict.GetEnumerator();//获取字典集合枚举器
            while (Denumerator.MoveNext())
            {
                if (Denumerator.Current.Key.StartsWith("QD"))
                {
                    // Maps the index-1 pair to the element name, which is the last '/' segment of
                    // index 0. Example: "Root/Tb_Project" gives "Tb_Project". Two entries with the
                    // same index-1 value make Add throw ArgumentException.
                    if (Denumerator.Current.Value[0].Contains("/"))
                    {
                        hashTableMap.Add(Denumerator.Current.Value[1], Denumerator.Current.Value[0].Split('/')[Denumerator.Current.Value[0].Split('/').Length - 1]);
                    }
                    else
                    {
                        hashTableMap.Add(Denumerator.Current.Value[1], Denumerator.Current.Value[0]);

                    }
                }
            }


            if (hashTableMap.Count != 0)
            {
                // Streams the file with XmlReader instead of loading a DOM; each element start is
                // tested against every mapped element name.
                XmlReader reader = XmlReader.Create(filePath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        foreach(var v in hashTableMap)
                        {
                            if (reader.Name == v.Value)
                            {
                                // The attribute name is the part of the key before its last '-'.
                                // The indexer yields null when the element lacks that attribute,
                                // and the null is stored. A second element with the same name
                                // makes tempMap.Add throw ArgumentException.
                                textValue = reader[v.Key.Substring(0,v.Key.LastIndexOf('-'))];
                                tempMap.Add(v.Key, textValue);
                            }
                        }
                        //开放江西南昌合计和驻场设施费,因为驻场设施费江西表格和工程量清单中都有，所以需要单独取驻场设施费---2份的合计
                        if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "Z09" || AlvoRioQD.GetProjectInfor().UseZBTempCode == "Z10")
                        {
                            // For Z09 and Z10, the TotalPrice of every Tb_Work_Measure named 驻场设施费
                            // is summed into jn; decimal.Parse throws on a missing or non-numeric
                            // price. Example: prices 100 and 50.5 sum to 150.5.
                            if (reader.Name == "Tb_Work_Measure" && reader.HasAttributes && reader.GetAttribute("MeasureName")== "驻场设施费") {

                                jn += decimal.Parse(reader.GetAttribute("TotalPrice"));
                            }    
                        }
                    }

                }
                reader.Close();
            }


            foreach (var kv in tempMap)
            {
                // outMap keys are the part after the last '-'. Example: "TotalPrice-HeJi" becomes
                // "HeJi".
                outMap.Add(kv.Key.Substring(kv.Key.LastIndexOf('-') + 1), kv.Value);
            }
            //开放江西南昌合计和驻场设施费  原驻场设施费是取不到的，并且原驻场设施费=合计-（项目基价+措施费） 减去项目基价和措施费再+---2份的合计 ，单独做
            if (AlvoRioQD.GetProjectInfor().UseZBTempCode == "Z09" || AlvoRioQD.GetProjectInfor().UseZBTempCode == "Z10")
            {
                // Subtracts the XiangMuJiJia and CuoShiFei values from HeJi, each parsed from
                // tempMap. A missing key throws KeyNotFoundException, and a null or non-numeric
                // value throws from decimal.Parse. Example: 1000 − 600 − 150 gives "250".
                string jj = (decimal.Parse(tempMap["HeJi"])-decimal.Parse(tempMap["XiangMuJiJia"])- decimal.Parse(tempMap["CuoShiFei"])).ToString();
                outMap.Add("BuBaoHanYuanXianGuanFei", jj);
                // A zero sum is written as an empty string rather than "0".
                outMap.Add("ZhuChangSheShiFei", jn == decimal.Zero ? "" :jn.ToString());
              
            }
        }

    }
}
