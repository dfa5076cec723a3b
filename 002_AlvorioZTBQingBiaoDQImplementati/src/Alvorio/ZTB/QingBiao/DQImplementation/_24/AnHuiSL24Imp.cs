/*
 * Adjusts the shared import check and PDF export for one area code. QDImportCheck returns an empty
 * string to accept a file or a message to reject it. It decides from whether the file is
 * zlib-compressed and from context.QDVersion. For three area names, ConvertXML2PDF calls a
 * nine-string method found on tp by reflection; otherwise it hands off to the base export,
 * renaming one area first.
 */
using System;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._24
{
	[AreaIdent("24", "", "", "3", "", "")]
	internal class AnHuiSL24Imp : QDCommon
	{
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			string result = "";
			string qdversion = "";
			// For the two excluded project area names no version is inferred, so qdversion stays
			// empty, the mismatch test below cannot fire and an empty string is returned.
			if (AlvoRioQD.GetProjectInfor().AreaName != ZS.Decode.qZdWvqGMnV(5530) && AlvoRioQD.GetProjectInfor().AreaName != ZS.Decode.qZdWvqGMnV(8436))
			{
				if (ComFunction.IsZlibFile(XMLPath))
				{
					qdversion = ZS.Decode.qZdWvqGMnV(8462);
					// A compressed file is rejected when CheckHashQD gets no XML from it in mode
					// 2.
					if (string.IsNullOrEmpty(new CheckHashQD().GetXmlFromFile(XMLPath, 2)))
					{
						result = ZS.Decode.qZdWvqGMnV(5096);
					}
				}
				else
				{
					qdversion = ZS.Decode.qZdWvqGMnV(8472);
				}
			}
			// Checked last so it replaces any earlier message: a project expecting the compressed
			// version but given an uncompressed file gets message 8482.
			if (context.QDVersion == ZS.Decode.qZdWvqGMnV(8462) && qdversion == ZS.Decode.qZdWvqGMnV(8472))
			{
				result = ZS.Decode.qZdWvqGMnV(8482);
			}
			return result;
		}

		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			if (AreaName == ZS.Decode.qZdWvqGMnV(5292) || AreaName == ZS.Decode.qZdWvqGMnV(5316) || AreaName == ZS.Decode.qZdWvqGMnV(7846))
			{
				MethodInfo method = tp.GetMethod(ZS.Decode.qZdWvqGMnV(5214), new Type[]
				{
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string)
				});
				if (method != null)
				{
					method.Invoke(obj, new object[]
					{
						ZS.Decode.qZdWvqGMnV(5242),
						XMLPath,
						SMPDFFile,
						CoverPDFFile,
						OutPDF,
						XMType,
						BiaoDuanType,
						AreaName,
						ZS.Decode.qZdWvqGMnV(5770)
					});
					return;
				}
				// Without the nine-string overload the base export runs; ExtFile is passed as null
				// here and on every base call in this method.
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
				return;
			}
			else
			{
				if (AreaName == ZS.Decode.qZdWvqGMnV(5942))
				{
					base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, ZS.Decode.qZdWvqGMnV(5922), null);
					return;
				}
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
				return;
			}
		}
	}
}
