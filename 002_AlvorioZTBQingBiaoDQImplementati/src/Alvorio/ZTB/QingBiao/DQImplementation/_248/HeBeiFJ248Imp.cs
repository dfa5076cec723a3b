/*
 * For one area, rejects an imported file that is not zlib-compressed. It then streams the file
 * returned by GetEconTBFile and accepts it only when the first element named by qZdWvqGMnV(5250)
 * has a version attribute equal to context.QDVersion.
 */
using System.Xml;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._248
{
	[AreaIdent("248", "", "", "", "", "")]
	internal class HeBeiFJ248Imp : QDCommon
	{
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			if (AlvoRioQD.GetProjectInfor().AreaName == ZS.Decode.qZdWvqGMnV(9610) && !ComFunction.IsZlibFile(XMLPath))
			{
				return ZS.Decode.qZdWvqGMnV(9632);
			}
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
				// Reading stops at the first matching element; a version mismatch and any read
				// error both return message 5096.
				if (result != context.QDVersion)
				{
					return ZS.Decode.qZdWvqGMnV(5096);
				}
			}
			catch
			{
				return ZS.Decode.qZdWvqGMnV(5096);
			}
			return "";
		}
	}
}
