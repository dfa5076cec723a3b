using System;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Hands bill work to an outside bill tool whose folder is given (context.QDHandAreaPath or a
    /// region's template folder). The XSD check runs on the folder's schemas; the tool's PDF
    /// writer and clearing engine are not part of this build, so those two calls answer with an error.
    /// </summary>
    public class ZtbQingBiaoProxy
    {
        /// <summary>Checks the XML against the folder's schema for customNode; Message lists the faults.</summary>
        public QingBiaoInfo CheckQDXSD(string handAreaPath, string xmlPath, string customNode)
        {
            QingBiaoInfo info = new QingBiaoInfo();
            try
            {
                info.Message = string.Join("\r\n", AlvorioQD.HandArea.Validate(handAreaPath, xmlPath, customNode));
            }
            catch (Exception ex)
            {
                info.ErrorInfo = ex.Message;
            }
            return info;
        }

        public QingBiaoInfo ConvertQDPDF(string handAreaPath, string xmlPath, string smPDFFile, string coverPDFFile, string outPDF,
            string xmType, string biaoDuanType, string xsdCheckArea, string caller, string extra, int timeout)
        {
            return new QingBiaoInfo { ErrorInfo = "清单工具的PDF转换不可用：" + handAreaPath };
        }

        public QingBiaoInfo DoQingBiao(string handAreaPath, string zbQDXml, string tbQDXml, string tempPath, string extra)
        {
            return new QingBiaoInfo { ErrorInfo = "清单工具的清标不可用：" + handAreaPath };
        }
    }
}
