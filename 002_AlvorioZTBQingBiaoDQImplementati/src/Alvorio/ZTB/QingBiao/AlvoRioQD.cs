/*
 * Picks a bill-of-quantities handler that fits an area, project type and tender-section type, then
 * exposes it through static wrappers. Init calls GetInstance with a string map and stores the
 * handler in the static qdBase. GetInstance rebuilds the static infor and context from the map and
 * runs several Common helpers. It then scans this assembly for QDBase-derived types whose
 * AreaIdentAttribute values fit the collected settings. Every wrapper forwards to qdBase, so Init
 * must run before any of them, and each new Init replaces the shared qdBase, infor and context.
 */
using AlvorioXSDCheck;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao
{
    /// <summary>
    ///  清单各个省调用的公用方法类
    /// </summary>
    public class AlvoRioQD
    {
        /// <summary>
        /// Handler used by every static wrapper below; it stays null until Init assigns it, and
        /// calling a wrapper before then throws NullReferenceException.
        /// </summary>
        public static ZTB.QingBiao.Common.QDBase qdBase;

        /// <summary>
        /// Project settings shared by the class; GetInstance replaces this object on each call, so
        /// a reference taken earlier keeps the previous call's values.
        /// </summary>
        public static Common.ProjectInfor infor = new Common.ProjectInfor();

        /// <summary>
        /// Shared settings such as paths, filters and area codes; GetInstance also replaces this
        /// with a fresh instance on each call.
        /// </summary>
        public static Common.TBContext context = new Common.TBContext();

        /// <summary>
        /// 初始化QD对象
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public static int Init(Dictionary<string, string> map)
        {
            // Returns 1 when a handler was stored and 0 when GetInstance yielded null.
            qdBase = AlvoRioQD.GetInstance(map);
            if (qdBase == null)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 根据地区、项目类型获取 qd 对象
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public static Common.QDBase GetInstance(Dictionary<string, string> map)
        {
            // Every key is optional and a missing key leaves an empty string. Some map keys differ
            // from the local names: "TBQDPath" feeds QDXMLPath, "TBQDFilter" feeds QDFliter,
            // "XSDCheckArea" feeds XSDCode and "ZBEconType"/"ZBEconFilter" feed the Econ values.
            string Area = "";
            if (map.ContainsKey("Area"))
            {
                Area = map["Area"];
            }
            string SoftDQInfo = "";
            if (map.ContainsKey("SoftDQInfo"))
            {
                SoftDQInfo = map["SoftDQInfo"];
            }
            string AreaName = "";
            if (map.ContainsKey("AreaName"))
            {
                AreaName = map["AreaName"];
            }
            string XMType = "";
            if (map.ContainsKey("XMType"))
            {
                XMType = map["XMType"];
            }
            string BiaoDuanType = "";
            if (map.ContainsKey("BiaoDuanType"))
            {
                BiaoDuanType = map["BiaoDuanType"];
            }

            string UseZBTempCode = "";
            if (map.ContainsKey("UseZBTempCode"))
            {
                UseZBTempCode = map["UseZBTempCode"];
            }
            string XSDCode = "";
            if (map.ContainsKey("XSDCheckArea"))
            {
                XSDCode = map["XSDCheckArea"];
            }
            string TemplatePath = "";
            if (map.ContainsKey("TemplatePath"))
            {
                TemplatePath = map["TemplatePath"];
            }
            string ZBQDPath = "";
            if (map.ContainsKey("ZBQDPath"))
            {
                ZBQDPath = map["ZBQDPath"];
            }
            string QDXMLPath = "";
            if (map.ContainsKey("TBQDPath"))
            {
                QDXMLPath = map["TBQDPath"];
            }
            string QDFliter = "";
            if (map.ContainsKey("TBQDFilter"))
            {
                QDFliter = map["TBQDFilter"];
            }
            string EconType = "";
            if (map.ContainsKey("ZBEconType"))
            {
                EconType = map["ZBEconType"];
            }
            string EconFilter = "";
            if (map.ContainsKey("ZBEconFilter"))
            {
                EconFilter = map["ZBEconFilter"];
            }
            string UseZBFileGuid = "";
            if (map.ContainsKey("UseZBFileGuid"))
            {
                UseZBFileGuid = map["UseZBFileGuid"];
            }
            string actxtype = "";
            if (map.ContainsKey("ActXMType"))
            {
                actxtype = map["ActXMType"];
            }
            string MultiTBQD = "";
            if (map.ContainsKey("MultiTBQD"))
            {
                MultiTBQD = map["MultiTBQD"];
            }
            string BiaoDuanTypeReset = "";
            if (map.ContainsKey("BiaoDuanTypeReset"))
            {
                BiaoDuanTypeReset = map["BiaoDuanTypeReset"];
            }
            string ActXMTypeFilter = "";
            if (map.ContainsKey("ActXMTypeFilter"))
            {
                ActXMTypeFilter = map["ActXMTypeFilter"];
            }

            // Fresh objects are created before filling, so no value from an earlier call survives.
            // They are filled before the Common helper calls below, so any helper that reads the
            // static state sees this call's values.
            AlvoRioQD.infor = new Common.ProjectInfor();
            AlvoRioQD.context = new Common.TBContext();

            context.Area = Area;
            context.SoftDQInfo = SoftDQInfo;
            infor.AreaName = AreaName;
            infor.UseZBFileGuid = UseZBFileGuid;
            // XMType is replaced only when ActXMType is given and GetActXMType returns non-empty
            // text. For example, with XMType "A" and an empty helper result, infor.XMType stays
            // "A".
            if (string.IsNullOrEmpty(actxtype))
            {
                infor.XMType = XMType;
            }
            else
            {
                string tempstrxmtype = Common.ComFunction.GetActXMType(TemplatePath, actxtype, ActXMTypeFilter);
                infor.XMType = string.IsNullOrEmpty(tempstrxmtype) ? XMType : tempstrxmtype;
            }
            infor.BiaoDuanType = BiaoDuanType;
            infor.UseZBTempCode = UseZBTempCode;
            context.XSDCheckArea = XSDCode;
            context.TemplatePath = TemplatePath;
            context.TBQDPath = QDXMLPath;
            context.TBQDFilter = QDFliter;

            context.ZBEconType = EconType;

            context.ZBEconFilter = EconFilter;
            // Copied from infor after the ActXMType step, so context and infor hold the same
            // resolved project type.
            context.XMType = infor.XMType;
            context.MultiTBQD = MultiTBQD;
            context.BiaoDuanTypeReset = BiaoDuanTypeReset;
            // When GetQDInfo gives empty text, the generic QDCommonImp is returned at once. The
            // zhaobiao-file steps, the XSD reset, QBInfo and the attribute scan are then skipped,
            // so IsHaveNode and QBInfo keep the fresh objects' defaults.
            if (string.IsNullOrEmpty(Common.ResourceHelper.GetQDInfo(context.SoftDQInfo)))
            {
                return new Common.QDCommonImp();
            }
            if (!string.IsNullOrEmpty(ZBQDPath))
            {
                string zbqdpath;
                // The out value is the final path; when it comes back empty, GetEconTBFile on the
                // original ZBQDPath supplies the file passed to GetQDIsHaveNode.
                new Common.QDCommonImp().GetQDVersion(ZBQDPath, out zbqdpath, Common.TBContext.Econ.ZB);
                infor.IsHaveNode = Common.ComFunction.GetQDIsHaveNode(string.IsNullOrEmpty(zbqdpath) ? Common.ComFunction.GetEconTBFile(ZBQDPath, Common.TBContext.Econ.ZB) : zbqdpath);
                Common.ComFunction.GetDWGCInfo(ZBQDPath);
                Common.ComFunction.GetXsdCode();
            }
            // Runs only when a TBQDPath was supplied, after the zhaobiao steps above.
            if (!string.IsNullOrEmpty(QDXMLPath))
            {
                Common.ComFunction.ResetXSDCodeByQDFilter(QDXMLPath);
            }
            // Assigned only after the preceding helpers have run, on every path that reaches the
            // attribute scan.
            context.QBInfo = Common.ComFunction.GetQBInfoContent();

            Common.QDBase result = null;
            // Only types in this assembly are examined. Once result is set, later matching types
            // cannot replace it, but the loop still visits the remaining types. GetTypes returns
            // types in no fixed order, so when two types match, which one wins is not fixed
            // either.
            foreach (Type tp in Assembly.GetExecutingAssembly().GetTypes())
            {
                //匹配类型
                if (IsBaseOfType(tp, typeof(Common.QDBase)))
                {
                    // A type may carry several AreaIdentAttribute instances, and it is selected if
                    // any single one fits.
                    object[] objAttrs = tp.GetCustomAttributes(typeof(Common.AreaIdentAttribute), true);
                    if (objAttrs != null && objAttrs.Length > 0)
                    {
                        foreach (Common.AreaIdentAttribute objAttr in objAttrs)
                        {
                            // All six fields must fit, and an empty attribute field accepts any
                            // value. For example, an attribute with only AreaName "jincheng"
                            // matches any request whose AreaName is "jincheng", whatever its other
                            // values. A request with an empty AreaName does not match it.
                            if (AttributeFit(context.SoftDQInfo, objAttr.SoftDQInfo) &&
                                AttributeFit(infor.AreaName, objAttr.AreaName) &&
                                AttributeFit(context.XSDCheckArea, objAttr.XSDCode) &&
                                AttributeFit(infor.XMType, objAttr.ProjectType) &&
                                AttributeFit(infor.BiaoDuanType, objAttr.BiaoDuanType) &&
                                AttributeFit(infor.UseZBTempCode, objAttr.UseZBTempCode))
                            {
                                if (result != null)
                                {
                                    break;
                                }

                                // Activator.CreateInstance(Type) needs a public parameterless
                                // constructor and throws MissingMethodException when the type
                                // lacks one.
                                result = Activator.CreateInstance(tp) as Common.QDBase;
                                break;
                            }
                        }
                    }
                }
            }

            // Falls back to the generic implementation when no attributed type fits, so the shown
            // paths end with a non-null handler.
            if (result == null)
            {
                result = new Common.QDCommonImp();
            }
            return result;
        }

        /// <summary>
        /// 按地区，项目类型，标段类型检查清单xml
        /// </summary>
        /// <param name="AreaName">地区编码</param>
        /// <param name="XmlFilePath">清单xml路径,可为空</param>
        /// <param name="clsDiQu">地区编码</param>
        /// <param name="clsProjectType">项目类型</param>
        /// <param name="clsBiaoDuanType">标段类型</param>
        /// <returns></returns>
        public static string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // Like every wrapper below, this forwards its arguments unchanged to whichever handler
            // Init chose, so the result depends on that handler's overrides.
            return qdBase.CheckQDXML(AreaName, XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, strUseZBTempCode);
        }
        public static string CheckQDXML(string AreaName, string XmlFilePath)
        {
            return qdBase.CheckQDXML(AreaName, XmlFilePath);
        }

        /// <summary>
        /// 以清单xml的值，转化为pdf
        /// </summary>
        /// <param name="obj">清单实体</param>
        /// <param name="tp">类型</param>
        /// <param name="XMLPath">清单xml（模板xml）</param>
        /// <param name="SMPDFFile">签字盖章pdf</param>
        /// <param name="CoverPDFFile">封面pdf</param>
        /// <param name="OutPDF">生成的PDF文件名</param>
        /// <param name="XMType">项目类型eg（agriculture(农建）</param>
        /// <param name="BiaoDuanType">标段类型eg（Construction(建设）</param>
        /// <param name="AreaName">地区类型eg(jincheng(晋城））</param>
        /// <param name="ExtFile">额外文件路径</param>
        public static void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // The overload that carries project type, section type and area passes them explicitly
            // instead of relying on the values GetInstance stored.
            qdBase.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile);
        }

        /// <summary>
        /// 以清单xml的值，转化为签章pdf
        /// </summary>
        /// <param name="obj">清单实体</param>
        /// <param name="tp">类型</param>
        /// <param name="XMLPath">清单xml（模板xml）</param>
        /// <param name="SMPDFFile">签字盖章pdf</param>
        /// <param name="CoverPDFFile">封面pdf</param>
        /// <param name="OutPDF">生成的PDF文件名</param>
        public static void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null)
        {
            // This overload passes no project, section or area values, leaving those to the
            // handler.
            qdBase.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, ExtFile);
        }

        /// <summary>
        /// 进行清单的合法性检查
        /// </summary>
        public static void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
            // Passes the caller's open connection and Database through, so the handler works with
            // objects the caller owns.
            qdBase.CallQDCheck(PDFWriterDllPath, QBDllPath, conn, db, ZBQDXML, TBQDXML, BDQDXML, DQInfo);
        }

        /// <summary>
        /// 生成地区信息表
        /// </summary>
        public static string GenDQTable(string dllPath, string qdPath, string XMType = "")
        {
            // XMType defaults to an empty string when the caller omits it.
            return qdBase.GenDQTable(dllPath, qdPath, XMType);
        }

        /// <summary>
        /// 获取清单工程量汇总表表头列数组
        /// 采用根据不同的地区、不同的标段类型获取对应的清单工程量汇总表表头列数组
        /// </summary>
        /// <param name="XMType"></param>
        /// <param name="BiaoDuanType"></param>
        /// <param name="ZBQDPath">运行路径（直接获取会由于路径在明御不能正确截取）</param>
        /// <returns></returns>
        public static Dictionary<string, string[]> GetQDHashTable(string XMType, string BiaoDuanType, string ZBQDPath = "")
        {
            // This overload passes explicit project and section types. The overload below leaves
            // their choice to the handler.
            return qdBase.GetQDHashTable(XMType, BiaoDuanType, ZBQDPath);
        }

        /// <summary>
        /// 获取清单工程量汇总表表头列数组
        /// 采用默认的项目类型标段类型获取对应的列数组
        /// </summary>
        /// <param name="ZBQDPath">运行路径（直接获取会由于路径在明御不能正确截取）</param>
        /// <returns></returns>
        public static Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "")
        {
            return qdBase.GetQDHashTable(ZBQDPath);
        }

        /// <summary>
        /// 获取清单的版本号
        /// </summary>
        /// <param name="ZBQDPath">招标的清单路径</param>
        /// <param name="FinalQDPath">获取后的最终路径  为空则表示直接读取成功</param>
        /// <returns>返回结果为空则代表没有版本号</returns>
        public static string GetQDVersion(string ZBQDPath, out string FinalQDPath)
        {
            // Always asks for the zhaobiao economic file by passing Econ.ZB. This is the same call
            // GetInstance makes on a new QDCommonImp.
            return qdBase.GetQDVersion(ZBQDPath, out FinalQDPath, Common.TBContext.Econ.ZB);
        }

        /// <summary>
        /// 根据招标清单的过滤条件获取到过滤后的路径
        /// </summary>
        /// <param name="EconTBFileFilter">招标清单过滤字符串</param>
        /// <param name="XMType">项目类型</param>
        /// <param name="ZBQDPath"></param>
        /// <returns></returns>
        public static string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "")
        {
            // This overload passes an explicit project type. The overload below lets the handler
            // choose it.
            return qdBase.GetEconTBFileFilter(EconTBFileFilter, XMType, ZBQDPath);
        }

        /// <summary>
        /// 根据招标清单的过滤条件获取到过滤后的路径(调用默认的XMType获取方法）
        /// </summary>
        /// <param name="EconTBFileFilter">招标清单过滤字符串</param>
        /// <param name="ZBQDPath"></param>
        /// <returns></returns>
        public static string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "")
        {
            return qdBase.GetEconTBFileFilter(EconTBFileFilter, ZBQDPath);
        }

        /// <summary>
        /// 清单的简单检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public static bool QDExtCheck(string XMLPath, string ZBQDPath = "")
        {
            // Returns the handler's boolean verdict unchanged.
            return qdBase.QDExtCheck(XMLPath, ZBQDPath);
        }

        /// <summary>
        /// 进行清单的导入检查
        /// </summary>
        /// <param name="XMLPath"></param>
        /// <returns></returns>
        public static string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // Returns the handler's text result unchanged.
            return qdBase.QDImportCheck(XMLPath, ZBQDPath);
        }

        /// <summary>
        /// 取得正常清单招标经济文件路径
        /// 因为清单是压缩包解开可能不止一个文件
        /// 但在招标的时候不需要解压也能进行合法性检查
        /// </summary>
        /// <param name="econPath">原始路径，招标时存到附件附件中的文件路径</param>
        /// <returns></returns>
        public static string GetOrgEconTBFile(string econPath)
        {
            // Works from the stored attachment path, while GetOrgEconXml below works from the
            // unpacked path.
            return qdBase.GetOrgEconTBFile(econPath);
        }

        /// <summary>
        /// 取得正常清单招标经济文件路径
        /// 因为清单是压缩包解开可能不止一个文件
        /// 但在招标的时候不需要解压也能进行合法性检查
        /// </summary>
        /// <param name="econPath">解压后解决路径</param>
        /// <returns></returns>
        public static string GetOrgEconXml(string econPath)
        {
            // Forwards the unpacked path unchanged to the handler.
            return qdBase.GetOrgEconXml(econPath);
        }

        /// <summary>
        /// An attribute value that is null or empty acts as a wildcard. Otherwise string.Equals
        /// compares ordinally and is case-sensitive, so "JinCheng" against "jincheng" fails. A null
        /// param with a non-empty attr throws NullReferenceException.
        /// </summary>
        private static bool AttributeFit(string param, string attr)
        {
            if (string.IsNullOrEmpty(attr))
            {
                return true;
            }
            if (param.Equals(attr))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否继承类
        /// </summary>
        /// <param name="tp">要比较的类</param>
        /// <param name="baseType">父类</param>
        /// <returns></returns>
        private static bool IsBaseOfType(Type tp, Type baseType)
        {
            // Null arrives when the walk reaches a type without a base type, such as an interface.
            if (tp == null)
            {
                return false;
            }
            if (tp == baseType)
            {
                return true;
            }
            // Lets an interface serve as the base: the interface is looked up by its full name on
            // tp.
            if (tp.GetInterface(baseType.ToString()) != null)
            {
                return true;
            }
            // Stops the walk at object so the recursion ends.
            if (tp == typeof(object))
            {
                return false;
            }
            // Climbs one level up the inheritance chain and repeats the checks until it finds a
            // match or reaches object.
            return IsBaseOfType(tp.BaseType, baseType);
        }

        /// <summary>
        /// Returns the object GetInstance last created, so callers see the settings of the most
        /// recent Init.
        /// </summary>
        public static Common.ProjectInfor GetProjectInfor()
        {
            return infor;
        }

    }
}
