/*
 * Checks an imported XML file against a string that the native StringSet call produces from one of
 * its attributes. Part 0 of that dash-separated string must equal another attribute as a decimal.
 * Part 2 must match a format chosen from a third attribute's code.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._257
{
	[AreaIdent("257", "", "", "3", "", "")]
	internal class GuangXi257Imp : QDCommon
	{
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(XMLPath);
			string value = xmlDocument.SelectSingleNode(ZS.Decode.qZdWvqGMnV(9130)).Attributes[ZS.Decode.qZdWvqGMnV(7766)].Value;
			XmlNode xmlNode = xmlDocument.SelectSingleNode(ZS.Decode.qZdWvqGMnV(9176));
			string value2 = xmlNode.Attributes[ZS.Decode.qZdWvqGMnV(4686)].Value;
			string value3 = xmlNode.Attributes[ZS.Decode.qZdWvqGMnV(8522)].Value;
			string format = "";
			// Maps the code in value3 to an expected format; two codes share one format, and an
			// unlisted code leaves format empty.
			if (value3 == ZS.Decode.qZdWvqGMnV(9212))
			{
				format = ZS.Decode.qZdWvqGMnV(9324);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9220))
			{
				format = ZS.Decode.qZdWvqGMnV(4704);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9232))
			{
				format = ZS.Decode.qZdWvqGMnV(9364);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9240))
			{
				format = ZS.Decode.qZdWvqGMnV(9406);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9248))
			{
				format = ZS.Decode.qZdWvqGMnV(9452);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9258))
			{
				format = ZS.Decode.qZdWvqGMnV(4704);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9280))
			{
				format = ZS.Decode.qZdWvqGMnV(9496);
			}
			else if (value3 == ZS.Decode.qZdWvqGMnV(9312))
			{
				format = ZS.Decode.qZdWvqGMnV(9532);
			}
			// The decimal comparison treats "12.5" and "12.50" as equal. The native string needs
			// at least three dash-separated parts, and missing nodes or attributes throw to the
			// caller because nothing here catches.
			string text = Marshal.PtrToStringAnsi(StringSet(value2));
			if (Convert.ToDecimal(value) != Convert.ToDecimal(text.Split(new char[]
			{
				'-'
			})[0]) || format != text.Split(new char[]
			{
				'-'
			})[2].ToString())
			{
				return ZS.Decode.qZdWvqGMnV(9570);
			}
			return "";
		}

		[DllImport("StringCal.Dll", EntryPoint = "StringSet")]
		public static extern IntPtr StringSet(string content);
	}
}
