/*
 * Accepts every imported file without checks. For PDF export, it passes the first extra file to a
 * reflected method when extra files are given.
 */
using System;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._258
{
	[AreaIdent("258", "DQRiZhao", "", "1", "", "")]
	internal class ShanDongSheng258Imp : QDCommon
	{
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			return "";
		}

		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			// With no extra files the base export runs unchanged.
			if (ExtFile == null)
			{
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
				return;
			}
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
				typeof(string),
				typeof(string)
			});
			if (method != null)
			{
				// ExtFile must hold at least one entry; only ExtFile[0] is passed, followed by an
				// empty string as the tenth argument.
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
					ExtFile[0],
					""
				});
				return;
			}
			// If the ten-string overload is absent, the method is looked up by name alone and
			// called with only the first five values.
			method = tp.GetMethod(ZS.Decode.qZdWvqGMnV(5214));
			method.Invoke(obj, new object[]
			{
				ZS.Decode.qZdWvqGMnV(5242),
				XMLPath,
				SMPDFFile,
				CoverPDFFile,
				OutPDF
			});
		}
	}
}
