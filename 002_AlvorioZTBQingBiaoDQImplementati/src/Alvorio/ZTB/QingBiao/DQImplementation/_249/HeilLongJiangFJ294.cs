/*
 * Substitutes one area name before the base PDF export, and checks that an imported file's version
 * attribute matches context.QDVersion.
 */
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._249
{
	[AreaIdent("249", "", "", "1", "", "")]
	internal class HeilLongJiangFJ294 : QDCommon
	{
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			// Only this one area name is replaced, and ExtFile is passed through unchanged.
			if (AreaName == ZS.Decode.qZdWvqGMnV(7718))
			{
				AreaName = ZS.Decode.qZdWvqGMnV(7738);
			}
			base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile);
		}

		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			// Reading stops at the first matching element, so the rest of the file is not parsed;
			// a version mismatch or any read failure returns message 7426.
			XMLPath = ComFunction.GetEconTBFile(XMLPath);
			string result = "";
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				XmlReader xmlReader = XmlReader.Create(XMLPath);
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == ZS.Decode.qZdWvqGMnV(5250))
					{
						result = xmlReader.GetAttribute(ZS.Decode.qZdWvqGMnV(5274));
						break;
					}
				}
				xmlReader.Close();
				if (result != context.QDVersion)
				{
					return ZS.Decode.qZdWvqGMnV(7426);
				}
			}
			catch
			{
				return ZS.Decode.qZdWvqGMnV(7426);
			}
			return "";
		}
	}
}
