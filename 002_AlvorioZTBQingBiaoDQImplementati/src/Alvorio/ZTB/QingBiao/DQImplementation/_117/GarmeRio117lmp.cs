/*
 * Checks, validates and converts list packages for area 117, which arrive as zip archives with a
 * qingdanVersion.xml manifest. Each public method first deletes a fixed work folder under
 * context.TemplatePath and extracts the package into it. QDImportCheck, ConvertXML2PDF and
 * GetQDVersion share the access folder, so each call overwrites what an earlier one extracted.
 * GetTBQDVersion and CheckQDXML use their own zip and tenxml folders. CheckQDXML validates the
 * manifest and every file it lists against XSD files beside the executable, through XsdCheck.
 * XsdCheck collects its messages in the shared ValidateInfos list through Doc_Validate.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace Alvorio.ZTB.QingBiao.DQImplementation._117
{
	[AreaIdent("117", "DQanshan", "", "4", "", "")]
	internal class GarmeRio117lmp : Alvorio.ZTB.QingBiao.Common.QDCommon
	{
		/// <summary>
		/// Filled by Doc_Validate and returned as-is by XsdCheck, which clears it on entry. Each
		/// caller must copy the messages out before the next XsdCheck call empties the same list.
		/// </summary>
		private List<string> ValidateInfos;

		[System.Runtime.InteropServices.DllImport("StringCal.Dll")]
		public static extern IntPtr StringSet(string content);

		/// <summary>
		/// Returns "" when the list is accepted and a message otherwise. The version read from
		/// XMLPath decides whether the package in ZBQDPath is checked at all.
		/// </summary>
		public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
		{
			string text = "";
			// GetTBQDVersion extracts XMLPath into the zip folder. The second part of the split
			// selects an early exit below, and the first part is compared with the ZBQDPath
			// manifest.
			string[] array = this.GetTBQDVersion(XMLPath).Split('★');
			string text3 = array[1];
			bool flag2 = text3 != null;
			if (flag2)
			{
				// A second part of "6", "5" or "4" returns "" at once, with no comparison against
				// ZBQDPath.
				bool flag3 = !(text3 == "6");
				if (!flag3)
				{
					text = "";
					return text;
				}
				bool flag4 = !(text3 == "5");
				if (!flag4)
				{
					text = "";
					return text;
				}
				bool flag5 = !(text3 == "4");
				if (!flag5)
				{
					text = "";
					return text;
				}
			}
			// The folder is deleted first so that files left by an earlier extraction into access
			// cannot be mistaken for this package's manifest.
			string text2 = context.TemplatePath + "\\access\\";
			bool flag = Directory.Exists(text2);
			if (flag)
			{
				Directory.Delete(text2, true);
			}
			ZipFile zipFile = new ZipFile();
			zipFile.UnZipFile(ZBQDPath, text2, "");
			ZBQDPath = text2 + "\\qingdanVersion.xml";
			bool flag6 = File.Exists(ZBQDPath);
			if (flag6)
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(ZBQDPath);
				// The root "value" attribute of the ZBQDPath manifest must equal the first part
				// read from XMLPath exactly, as an ordinal string comparison.
				bool flag7 = xmlDocument.SelectSingleNode("root").Attributes["value"].Value.ToString() != array[0];
				if (flag7)
				{
					text = "青单与现清单版本不匹配。";
					return text;
				}
			}
			else
			{
				// Without a manifest the package counts as malformed. The message falls through to
				// the return below.
				text = "此清单结构不正确，请取出消息模板包重新导出相应类型的清单";
			}
			return text;
		}

		/// <summary>
		/// Unpacks the package and hands the folder path, not the zip path, to the converter object
		/// supplied by the caller.
		/// </summary>
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			// This eight-string startConvert signature is tried first. If it is missing, the
			// branch below falls back to Apply.
			System.Reflection.MethodInfo method = tp.GetMethod("startConvert", new Type[]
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
			string text = context.TemplatePath + "\\access\\";
			bool flag = Directory.Exists(text);
			if (flag)
			{
				Directory.Delete(text, true);
			}
			ZipFile zipFile = new ZipFile();
			zipFile.UnZipFile(XMLPath, text, "");
			// From here on XMLPath names the extraction folder, so either converter receives the
			// unpacked files.
			XMLPath = text;
			bool flag2 = method != null;
			if (flag2)
			{
				method.Invoke(obj, new object[]
				{
					"DEMO",
					XMLPath,
					SMPDFFile,
					CoverPDFFile,
					OutPDF,
					XMType,
					BiaoDuanType,
					AreaName
				});
			}
			else
			{
				// This lookup goes by name only, and the invoke passes five arguments.
				method = tp.GetMethod("Apply");
				method.Invoke(obj, new object[]
				{
					"DEMO",
					XMLPath,
					SMPDFFile,
					CoverPDFFile,
					OutPDF
				});
			}
		}

		/// <summary>
		/// Validates an unpacked package and returns all problems joined with "&lt;br/&gt;". An
		/// empty result means no problem was reported. Which XSD files apply depends on the first
		/// version part returned by GetTBQDVersion.
		/// </summary>
		public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
		{
			string text = "";
			string text2 = context.TemplatePath + "\\tenxml\\";
			bool flag = Directory.Exists(text2);
			if (flag)
			{
				Directory.Delete(text2, true);
			}
			ZipFile zipFile = new ZipFile();
			zipFile.UnZipFile(XmlFilePath, text2, "");
			// GetTBQDVersion extracts the same zip a second time into its own zip folder, so the
			// tenxml extraction above is untouched.
			string[] array = this.GetTBQDVersion(XmlFilePath).Split('★');
			string qdVersion = array[0];
			// For version "4", si3Schema.xsd checks the manifest, CommonTable.xsd checks each
			// listed file and MarkContext.xsd checks each listed dbfile.
			if (qdVersion == "4")
			{
				Stream stream = new MemoryStream(File.ReadAllBytes(Application.StartupPath + "\\" + AreaName + "\\si3Schema.xsd"));
				List<string> list = this.XsdCheck(text2 + "\\qingdanVersion.xml", stream);
				bool flag2 = list.Count > 0;
				if (flag2)
				{
					using (List<string>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string arg = enumerator.Current;
							text = text + arg + "<br/>";
						}
					}
				}
				string text3 = "";
				List<string> list2 = new List<string>();
				string fileName = Application.StartupPath + "\\" + AreaName + "\\CommonTable.xsd";
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(text2 + "\\qingdanVersion.xml");
				Stream stream2 = null;
				foreach (XmlNode node in xmlDocument.SelectNodes("root/files/file"))
				{
					XmlElement xmlElement = (XmlElement)node;
					text3 = xmlElement.Attributes["filename"].Value;
					try
					{
						// A new MemoryStream is built for every file because XsdCheck reads the
						// schema stream to its end, which leaves a reused stream empty for the
						// next file.
						stream2 = new MemoryStream(File.ReadAllBytes(fileName));
						// GetListFilePath throws for names that leave the unpacked folder. The
						// catch below then adds a message for that file.
						list2 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text3), stream2);
						bool flag3 = list2.Count > 0;
						if (flag3)
						{
							using (List<string>.Enumerator enumerator2 = list2.GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									string arg2 = enumerator2.Current;
									text = text + arg2 + "<br/>";
								}
							}
						}
					}
					catch (Exception ex)
					{
						// In this branch a failure on one file, including a path rejected by
						// GetListFilePath, becomes a message. The loop then moves on to the next
						// file.
						text = text + text3 + "，原因：" + ex.Message + "<br/>";
					}
					finally
					{
						bool flag4 = stream2 != null;
						if (flag4)
						{
							stream2.Close();
						}
					}
				}
				string text4 = "";
				List<string> list3 = new List<string>();
				string fileName2 = Application.StartupPath + "\\" + AreaName + "\\MarkContext.xsd";
				// The dbfiles entries of the manifest already loaded above are checked the same
				// way, against MarkContext.xsd.
				XmlNodeList xmlNodeList = xmlDocument.SelectNodes("root/dbfiles/dbfile");
				Stream stream3 = null;
				foreach (XmlNode node in xmlNodeList)
				{
					XmlElement xmlElement2 = (XmlElement)node;
					text4 = xmlElement2.Attributes["filename"].Value;
					try
					{
						stream3 = new MemoryStream(File.ReadAllBytes(fileName2));
						list3 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text4), stream3);
						bool flag5 = list3.Count > 0;
						if (flag5)
						{
							using (List<string>.Enumerator enumerator3 = list3.GetEnumerator())
							{
								while (enumerator3.MoveNext())
								{
									string arg3 = enumerator3.Current;
									text = text + arg3 + "<br/>";
								}
							}
						}
					}
					catch (Exception ex)
					{
						text = text + text4 + "，原因：" + ex.Message + "<br/>";
					}
					finally
					{
						bool flag6 = stream3 != null;
						if (flag6)
						{
							stream3.Close();
						}
					}
				}
			}
			else if (qdVersion == "")
			{
				// When the version part is empty, every schema is read from the path built from
				// the startup folder and AreaName alone. Exceptions for listed files and dbfiles
				// are caught and produce no message.
				Stream stream6 = new MemoryStream(File.ReadAllBytes(Application.StartupPath + "\\" + AreaName + ""));
				List<string> list6 = this.XsdCheck(text2 + "\\qingdanVersion.xml", stream6);
				foreach (string message in list6)
				{
					text = text + message + "<br/>";
				}
				string text6 = "";
				List<string> list7 = new List<string>();
				string fileName4 = Application.StartupPath + "\\" + AreaName + "";
				XmlDocument xmlDocument3 = new XmlDocument();
				xmlDocument3.XmlResolver = null;
				xmlDocument3.Load(text2 + "\\qingdanVersion.xml");
				Stream stream7 = null;
				foreach (XmlNode node in xmlDocument3.SelectNodes("root/files/file"))
				{
					text6 = node.Attributes["filename"].Value;
					try
					{
						stream7 = new MemoryStream(File.ReadAllBytes(fileName4));
						list7 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text6), stream7);
						foreach (string message in list7)
						{
							text = text + message + "<br/>";
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						if (stream7 != null)
						{
							stream7.Close();
						}
					}
				}
				string text7 = "";
				List<string> list8 = new List<string>();
				string fileName5 = Application.StartupPath + "\\" + AreaName + "";
				Stream stream8 = null;
				foreach (XmlNode node in xmlDocument3.SelectNodes("root/dbfiles/dbfile"))
				{
					text7 = node.Attributes["filename"].Value;
					try
					{
						stream8 = new MemoryStream(File.ReadAllBytes(fileName5));
						list8 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text7), stream8);
						foreach (string message in list8)
						{
							text = text + message + "<br/>";
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						if (stream8 != null)
						{
							stream8.Close();
						}
					}
				}
			}
			else
			{
				// Any other version checks the manifest against si2Schema.xsd and the listed files
				// against MarkContext.xsd. Only file failures are reported; dbfile failures are
				// caught without a message.
				Stream stream4 = new MemoryStream(File.ReadAllBytes(Application.StartupPath + "\\" + AreaName + "\\si2Schema.xsd"));
				List<string> list4 = this.XsdCheck(text2 + "\\qingdanVersion.xml", stream4);
				bool flag7 = list4.Count > 0;
				if (flag7)
				{
					using (List<string>.Enumerator enumerator4 = list4.GetEnumerator())
					{
						while (enumerator4.MoveNext())
						{
							string arg4 = enumerator4.Current;
							text = text + arg4 + "<br/>";
						}
					}
				}
				string text5 = "";
				List<string> list5 = new List<string>();
				string fileName3 = Application.StartupPath + "\\" + AreaName + "\\MarkContext.xsd";
				XmlDocument xmlDocument2 = new XmlDocument();
				xmlDocument2.XmlResolver = null;
				xmlDocument2.Load(text2 + "\\qingdanVersion.xml");
				Stream stream5 = null;
				foreach (XmlNode node in xmlDocument2.SelectNodes("root/files/file"))
				{
					XmlElement xmlElement3 = (XmlElement)node;
					text5 = xmlElement3.Attributes["filename"].Value;
					try
					{
						stream5 = new MemoryStream(File.ReadAllBytes(fileName3));
						list5 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text5), stream5);
						bool flag8 = list5.Count > 0;
						if (flag8)
						{
							using (List<string>.Enumerator enumerator5 = list5.GetEnumerator())
							{
								while (enumerator5.MoveNext())
								{
									string arg5 = enumerator5.Current;
									text = text + arg5 + "<br/>";
								}
							}
						}
					}
					catch (Exception ex)
					{
						text = text + text5 + "，原因：" + ex.Message + "<br/>";
					}
					finally
					{
						bool flag9 = stream5 != null;
						if (flag9)
						{
							stream5.Close();
						}
					}
				}
				string text8 = "";
				List<string> list9 = new List<string>();
				// The dbfiles in this branch use the schema path built from AreaName alone, as in
				// the empty-version branch.
				string fileName6 = Application.StartupPath + "\\" + AreaName + "";
				Stream stream9 = null;
				foreach (XmlNode node in xmlDocument2.SelectNodes("root/dbfiles/dbfile"))
				{
					text8 = node.Attributes["filename"].Value;
					try
					{
						stream9 = new MemoryStream(File.ReadAllBytes(fileName6));
						list9 = this.XsdCheck(GarmeRio117lmp.GetListFilePath(text2, text8), stream9);
						foreach (string message in list9)
						{
							text = text + message + "<br/>";
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						if (stream9 != null)
						{
							stream9.Close();
						}
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Joins the folder and a manifest file name, then requires the resolved path to lie inside
		/// the resolved folder, compared case-insensitively. For example, baseDir "C:\t\tenxml\"
		/// with "a\b.xml" passes, but "..\b.xml" resolves to "C:\t\b.xml" and throws.
		/// </summary>
		private static string GetListFilePath(string baseDir, string fileName)
		{
			string path = baseDir + "\\" + fileName;
			// Trimming, then adding one separator, gives the root exactly one trailing separator.
			// A sibling such as "C:\t\tenxml2\f.xml" then does not match the prefix
			// "C:\t\tenxml\".
			string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidDataException("清单文件路径不在清单包内：" + fileName);
			}
			return path;
		}

		/// <summary>
		/// Extracts tbpath into the zip folder and builds the version string from the manifest
		/// root. The "value" attribute comes first and "qdVersion" second; callers split the result
		/// on '★'.
		/// </summary>
		private string GetTBQDVersion(string tbpath)
		{
			string text = context.TemplatePath + "\\zip\\";
			bool flag = Directory.Exists(text);
			if (flag)
			{
				Directory.Delete(text, true);
			}
			ZipFile zipFile = new ZipFile();
			zipFile.UnZipFile(tbpath, text, "");
            string s = text + "\\qingdanVersion.xml";
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(s);
            XmlNode xmlNode = xmlDocument.SelectSingleNode("root");
			// Both attributes must exist. A missing one throws a NullReferenceException to the
			// caller.
			string text2 = xmlNode.Attributes["qdVersion"].Value.ToString();
            return xmlNode.Attributes["value"].Value.ToString() + "" + text2;
        }

		/// <summary>
		/// Uses the base class result when it is non-empty. Otherwise it unpacks QDPath and returns
		/// the manifest root's "value" attribute. The out parameter is set only by the base call.
		/// </summary>
		public override string GetQDVersion(string QDPath, out string FinalQDPath, TBContext.Econ econ = TBContext.Econ.ZB)
		{
			string text = base.GetQDVersion(QDPath, out FinalQDPath, TBContext.Econ.ZB);
			bool flag = string.IsNullOrEmpty(text);
			if (flag)
			{
				string text2 = context.TemplatePath + "\\\\access\\";
				bool flag2 = Directory.Exists(text2);
				if (flag2)
				{
					Directory.Delete(text2, true);
				}
				ZipFile zipFile = new ZipFile();
				zipFile.UnZipFile(QDPath, text2, "");
				QDPath = text2 + "\\qingdanVersion.xml";
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(QDPath);
				text = xmlDocument.SelectSingleNode("root").Attributes["value"].Value.ToString();
			}
			return text;
		}

		/// <summary>
		/// Validates the XML file at XmlFilePath against the single schema read from ss. It returns
		/// the shared ValidateInfos list, which holds one entry for each error or warning reported.
		/// </summary>
		public List<string> XsdCheck(string XmlFilePath, Stream ss)
		{
			this.ValidateInfos.Clear();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(XmlFilePath);
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			// This setting applies only to the reader for the schema stream. The XML file itself
			// is loaded through XmlDocument with its resolver turned off.
			xmlReaderSettings.ProhibitDtd = false;
			ValidationEventHandler eventHandler = new ValidationEventHandler(this.Doc_Validate);
			using (XmlReader xsdFile = XmlReader.Create(ss, xmlReaderSettings))
			{
				XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
				xmlSchemaSet.Add(null, xsdFile);
				xmlDocument.Schemas = xmlSchemaSet;
				this.ValidateInfos.Clear();
				// Validate reports each problem to Doc_Validate instead of throwing, so one call
				// can collect several messages.
				xmlDocument.Validate(eventHandler);
			}
			// After validation the file is read again from start to end. A file that cannot be
			// parsed throws here, out of XsdCheck.
			XmlReader xmlReader = XmlReader.Create(XmlFilePath);
			while (xmlReader.Read())
			{
				bool flag = xmlReader.IsStartElement();
				if (flag)
				{
					xmlReader.Read();
				}
			}
			xmlReader.Close();
			return this.ValidateInfos;
		}

		/// <summary>
		/// Turns one validation event into a message prefixed with the failing node's path. For an
		/// attribute on element item under root/files, the walk yields "#document\root\files\item",
		/// because the XmlDocument's own name "#document" ends the chain. The message becomes that
		/// path, then "，原因：", then the reason.
		/// </summary>
		private void Doc_Validate(object sender, ValidationEventArgs e)
		{
			string text = "";
			bool flag = e.Exception is XmlSchemaValidationException;
			if (flag)
			{
				object sourceObject = ((XmlSchemaValidationException)e.Exception).SourceObject;
				XmlNode xmlNode = null;
				bool flag2 = sourceObject is XmlAttribute;
				if (flag2)
				{
					// For an attribute error the path starts at its owner element, so the
					// attribute name itself never appears in the path.
					xmlNode = (sourceObject as XmlAttribute).OwnerElement;
				}
				else
				{
					bool flag3 = sourceObject is XmlNode;
					if (flag3)
					{
						xmlNode = (sourceObject as XmlNode);
					}
				}
				while (xmlNode != null)
				{
					text = xmlNode.Name + "\\" + text;
					xmlNode = xmlNode.ParentNode;
				}
				bool flag4 = text.StartsWith("\\");
				if (flag4)
				{
					text = text.Substring("\\".Length);
				}
				// Each loop step appends a backslash after the node name, so one trailing
				// separator is always left to remove.
				text = text.TrimEnd('\\');
			}
			string text2 = "";
			bool flag5 = !string.IsNullOrEmpty(text);
			if (flag5)
			{
				text2 = string.Concat(new string[]
				{
					text,
					"，原因：",
					e.Message
				});
			}
			else
			{
				text2 = e.Message;
			}
			// Events without a resolvable node still add their bare message, so every event
			// produces exactly one entry.
			this.ValidateInfos.Add(text2);
		}
		/// <summary>
		/// ValidateInfos is created here, before any XsdCheck call, because XsdCheck and
		/// Doc_Validate use it without a null check.
		/// </summary>
		public GarmeRio117lmp()
		{
			AlvorioXSDCheck.Lawe.Static();
			this.ValidateInfos = new List<string>();
		}
	}
}
