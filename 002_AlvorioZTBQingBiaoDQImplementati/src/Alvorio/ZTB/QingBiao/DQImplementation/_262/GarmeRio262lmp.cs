/*
 * Handles an area whose imported file is an archive. The import check tests the first two bytes
 * and the version stored inside. PDF export unpacks the archive for a reflected method, and
 * CheckQDXML validates the unpacked files against XSD files under the startup folder. Each step
 * deletes and refills a working folder under context.TemplatePath, so earlier extractions never
 * mix in. XsdCheck gathers messages through Doc_Validate into ValidateInfos.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._262
{
	[AreaIdent("262", "DQanshan", "", "4", "", "")]
	internal class GarmeRio262lmp : QDCommon
	{
		public GarmeRio262lmp()
		{
			this.ValidateInfos = new List<string>();
		}

		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			string result = "";
			FileStream fileStream = File.OpenRead(XMLPath);
			byte[] array = new byte[2];
			fileStream.Read(array, 0, 2);
			fileStream.Close();
			// An empty or one-byte file leaves the buffer at zero and fails this test, so the
			// archive is never opened.
			if (array[0] != 80 || array[1] != 75)
			{
				result = ZS.Decode.qZdWvqGMnV(8638);
				return result;
			}
			// Unpacks the archive and compares its version attribute with 8670; any load or lookup
			// failure in CheckQDVersion yields an empty version.
			if (this.CheckQDVersion(XMLPath) != ZS.Decode.qZdWvqGMnV(8670))
			{
				result = ZS.Decode.qZdWvqGMnV(8676);
				return result;
			}
			return result;
		}

		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			MethodInfo method = tp.GetMethod(ZS.Decode.qZdWvqGMnV(8724), new Type[]
			{
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string)
			});
			// The archive is unpacked before the lookup result is tested, and a found method
			// receives this folder in place of XMLPath.
			string text = context.TemplatePath + ZS.Decode.qZdWvqGMnV(8760);
			if (Directory.Exists(text))
			{
				Directory.Delete(text, true);
			}
			new ZipFile().UnZipFile(XMLPath, text, "");
			if (method != null)
			{
				method.Invoke(obj, new object[]
				{
					ZS.Decode.qZdWvqGMnV(5242),
					text,
					SMPDFFile,
					CoverPDFFile,
					OutPDF,
					XMType,
					BiaoDuanType,
					AreaName
				});
				return;
			}
			// The fallback looks the method up by name alone and passes the original archive path
			// with five values.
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

		public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
		{
			string text = "";
			string text2 = context.TemplatePath + ZS.Decode.qZdWvqGMnV(8782);
			if (Directory.Exists(text2))
			{
				Directory.Delete(text2, true);
			}
			new ZipFile().UnZipFile(XmlFilePath, text2, "");
			List<string> list = new List<string>();
			string xsdPath = Application.StartupPath + ZS.Decode.qZdWvqGMnV(4374) + AreaName + ZS.Decode.qZdWvqGMnV(8796);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(text2 + ZS.Decode.qZdWvqGMnV(8832));
			Stream stream = null;
			// A failure validating the main file, such as a missing schema, adds nothing to the
			// result, while failures for listed items below are reported by exception message.
			try
			{
				stream = new MemoryStream(File.ReadAllBytes(xsdPath));
				list = this.XsdCheck(text2 + ZS.Decode.qZdWvqGMnV(8832), stream);
				if (list.Count > 0)
				{
					foreach (string text3 in list)
					{
						text = text + text3 + ZS.Decode.qZdWvqGMnV(4414);
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			string text4 = "";
			List<string> list2 = new List<string>();
			string xsdPath2 = Application.StartupPath + ZS.Decode.qZdWvqGMnV(4374) + AreaName + ZS.Decode.qZdWvqGMnV(8860);
			Stream stream2 = null;
			// Each selected node names a file inside the archive; the schema is reopened per item
			// because a stream read by one XsdCheck call is no longer at its start.
			foreach (XmlNode xmlNode in xmlDocument.SelectNodes(ZS.Decode.qZdWvqGMnV(8896)))
			{
				string value = xmlNode.Attributes[ZS.Decode.qZdWvqGMnV(4270)].Value;
				text4 = xmlNode.Attributes[ZS.Decode.qZdWvqGMnV(9046)].Value;
				try
				{
					stream2 = new MemoryStream(File.ReadAllBytes(xsdPath2));
					string itemPath = text2 + ZS.Decode.qZdWvqGMnV(4374) + text4;
					// Items whose path resolves outside the extraction folder, for example through
					// "..\", are skipped without a message.
					if (GarmeRio262lmp.IsInsideFolder(text2, itemPath))
					{
						list2 = this.XsdCheck(itemPath, stream2);
						if (list2.Count > 0)
						{
							foreach (string text5 in list2)
							{
								text = text + text5 + ZS.Decode.qZdWvqGMnV(4414);
							}
						}
					}
				}
				catch (Exception ex)
				{
					text = text + ex.Message + ZS.Decode.qZdWvqGMnV(4414);
				}
				finally
				{
					if (stream2 != null)
					{
						stream2.Close();
					}
				}
			}
			return text;
		}

		private static bool IsInsideFolder(string folder, string path)
		{
			// Trailing separators are trimmed and exactly one added, so folder "C:\t\x" gives root
			// "C:\t\x\", and "C:\t\xy\a.xml" does not match; case is ignored.
			string root = Path.GetFullPath(folder).TrimEnd(new char[]
			{
				Path.DirectorySeparatorChar,
				Path.AltDirectorySeparatorChar
			}) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void Doc_Validate(object sender, ValidationEventArgs e)
		{
			string text = "";
			if (e.Exception is XmlSchemaValidationException)
			{
				object sourceObject = ((XmlSchemaValidationException)e.Exception).SourceObject;
				XmlNode xmlNode = null;
				// An attribute's ParentNode is null in System.Xml, so the walk starts from its
				// owning element.
				if (sourceObject is XmlAttribute)
				{
					xmlNode = (sourceObject as XmlAttribute).OwnerElement;
				}
				else if (sourceObject is XmlNode)
				{
					xmlNode = (sourceObject as XmlNode);
				}
				// Walks up to the document node, prefixing each name, so the path reads top-down
				// to the failing node; one prefix and trailing backslashes are then removed.
				while (xmlNode != null)
				{
					text = xmlNode.Name + ZS.Decode.qZdWvqGMnV(4374) + text;
					xmlNode = xmlNode.ParentNode;
				}
				if (text.StartsWith(ZS.Decode.qZdWvqGMnV(4584)))
				{
					text = text.Substring(ZS.Decode.qZdWvqGMnV(4584).Length);
				}
				text = text.TrimEnd(new char[]
				{
					'\\'
				});
			}
			string text2 = "";
			if (!string.IsNullOrEmpty(text))
			{
				text2 = text + ZS.Decode.qZdWvqGMnV(4606) + e.Message;
			}
			else
			{
				text2 = e.Message;
			}
			this.ValidateInfos.Add(text2);
		}

		public List<string> XsdCheck(string XmlFilePath, Stream ss)
		{
			// Returns the ValidateInfos list itself, not a copy; the next call clears it, so
			// callers must read the result before validating again, as CheckQDXML does.
			this.ValidateInfos.Clear();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(XmlFilePath);
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			xmlReaderSettings.ProhibitDtd = false;
			using (XmlReader xmlReader = XmlReader.Create(ss, xmlReaderSettings))
			{
				XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
				xmlSchemaSet.Add(null, xmlReader);
				xmlDocument.Schemas = xmlSchemaSet;
				this.ValidateInfos.Clear();
				xmlDocument.Validate(new ValidationEventHandler(this.Doc_Validate));
			}
			XmlReader xmlReader2 = XmlReader.Create(XmlFilePath);
			while (xmlReader2.Read())
			{
				if (xmlReader2.IsStartElement())
				{
					xmlReader2.Read();
				}
			}
			xmlReader2.Close();
			return this.ValidateInfos;
		}

		[DllImport("StringCal.Dll", EntryPoint = "StringSet")]
		public static extern IntPtr StringSet(string content);

		private string CheckQDVersion(string xmlPath)
		{
			string text = context.TemplatePath + ZS.Decode.qZdWvqGMnV(8782);
			if (Directory.Exists(text))
			{
				Directory.Delete(text, true);
			}
			new ZipFile().UnZipFile(xmlPath, text, "");
			string path = text + ZS.Decode.qZdWvqGMnV(8832);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(path);
				return xmlDocument.SelectSingleNode(ZS.Decode.qZdWvqGMnV(9066)).Attributes[ZS.Decode.qZdWvqGMnV(9110)].Value;
			}
			catch
			{
			}
			return "";
		}

		/// <summary>
		/// Shared by every XsdCheck call on this instance and filled only through Doc_Validate.
		/// </summary>
		private List<string> ValidateInfos;
	}
}
