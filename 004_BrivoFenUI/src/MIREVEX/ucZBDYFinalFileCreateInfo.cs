/*
 * Checks that the current client record is ready and then builds, stores, optionally verifies,
 * saves and, in CheckFB mode, uploads its final output file. btnFinalCreate_Click drives it all:
 * score, validity-period and file-node checks (CheckTBYXQ, CheckTBFileNodes with GetFileCatalog,
 * AddTBFileNodes, AddTechFile, ZDUpdateContent), then assembly in a temp folder, the final file, a
 * backup copy and the replacement attachment row. After that come CheckBS (which unpacks the file
 * with SeparateZBFile), DownloadFile and the last-generated record update. SetInfoAndLayout must
 * run before ZDUploadFile, because ZDUploadFile and GetKeys read the saved path from
 * llLastGenSavePath. Shared state is ClientGuid/clientGuid, cFileType/cfileType from the base
 * control and the GlobalCache singleton.
 */
using Base64Encoding.FilesEncoding;
using CCWin.SkinClass;
using CCWin.SkinControl;
using Alvorio.CtlSkin;
using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using static BrivoFen.Bizlogic.ProcessEventArgs;
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;
using NPOI.HSSF.UserModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BrivoFen.UI.MIREVEX
{
	/// <summary>
	/// Overrides the base control of the same name for load, generation, layout, saving, file
	/// naming and verification.
	/// </summary>
	public class ucZBDYFinalFileCreateInfo : BrivoFen.UI.ucZBDYFinalFileCreateInfo
	{
		protected LinkLabel linklab;

		/// <summary>
		/// Created only by SetepBtnCheck when CheckFB() is true; otherwise it stays null.
		/// </summary>
		protected EpButton epBtn;

		public ucZBDYFinalFileCreateInfo()
		{
			// Placeholder caption; SetInfoAndLayout replaces it with the real name once the record
			// is loaded.
			lblDW.Text = "招标人信息：";
		}

		protected override void ucFinalFileCreateInfo_Load(object sender, EventArgs e)
		{
			// The status button is added to panelInfoCreate before the base load handler runs.
			SetepBtnCheck();
			base.ucFinalFileCreateInfo_Load(sender, e);
		}

		protected override void btnFinalCreate_Click(object sender, EventArgs e)
		{
			// Blocks a second click while generation runs; the finally block re-enables the button
			// on every exit, including early returns and exceptions.
			btnFinalCreate.Enabled = false;
			try
			{
				// The CA dialog is shown only when no certificate serial is available, and
				// generation stops unless it returns OK.
				if (string.IsNullOrEmpty(ZBContext.Instance.CAContext.GetCertSN()) && new CAMode().ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Sums D1Max over leaf rows only, so parent rows do not double-count their
				// children; e.g. leaves 40, 35 and 25 give 100. A D1Max that fails to parse adds
				// nothing.
				DataView dataView = new DBHelper().Query_Table(" select XH, D1Max  from  PingBiao_PFD where ClientGuid='" + ClientGuid + "' and  PingFenMethod<>'1' and  PFDType=2").DefaultView;
				ComFunction.AddXHIsLeaf(dataView);
				double num = 0.0;
				// The isleaf column filtered here is the one AddXHIsLeaf added to the view.
				dataView.RowFilter = "isleaf=1";
				foreach (DataRowView item in dataView)
				{
					double result = 0.0;
					if (double.TryParse(item["D1Max"].ToString(), out result))
					{
						num += result;
					}
				}
				DataView dataView2 = new DBHelper().Query("select * from PingBiao_Parameter where ClientGuid='" + ClientGuid + "'").Tables[0].DefaultView;
				// The total is checked only when a parameter row exists and its PingBiaoBF is not
				// one of the listed methods; the check is a string comparison, so 100.0 prints as
				// "100" and passes, while 99.5 fails.
				if (dataView2.Count > 0 && dataView2[0]["PingBiaoBF"].ToString() != "ZDTBJF_SZ" && dataView2[0]["PingBiaoBF"].ToString() != "ZGTBJF_SZ" && dataView2[0]["PingBiaoBF"].ToString() != "SZZGYSHGZ[ZS]" && dataView2[0]["PingBiaoBF"].ToString() != "SZZGYSYXSLZ[ZS]" && dataView2[0]["PingBiaoBF"].ToString() != "SXFZDTBJF_SZ" && dataView2[0]["PingBiaoBF"].ToString() != "SXFZGTBJF_SZ" && num.ToString() != "100")
				{
					// In CheckFB mode a wrong total blocks only when Tech_PingFenMethod is "1";
					// outside that mode it always blocks.
					if (new QUAROVOExpandMenthod().CheckFB())
					{
						if (dataView2[0]["Tech_PingFenMethod"].ToString().Equals("1"))
						{
							EpMsgBox.ShowInformation("技术标总分不是100分");
							return;
						}
					}
					else
					{
						EpMsgBox.ShowInformation("技术标总分不是100分");
						return;
					}
				}
				if (!CheckTBYXQ())
				{
					return;
				}
				if (!CheckTBFileNodes())
				{
					return;
				}
				// When IsOnlyQDFB() is true, the conversion, signature, explanation-file and
				// evaluation-method checks below are all skipped.
				if (!GlobalCache.Instance.IsOnlyQDFB())
				{
					bool flag = true;
					// A config value of "1" turns off the conversion and signature checks, but the
					// explanation-file and evaluation-method checks still run.
					if (Frame_Config.GetConfigValue("PDF打开方式") == "1")
					{
						flag = false;
					}
					// Ordered newest first, so after each RowFilter, row 0 is the latest
					// attachment of that type; its IsQianZhang must be "1".
					DataView dataView3 = new DBHelper().Query_Table("SELECT RowGuid,IsQianZhang,ClientType FROM ZHGL_AttachInfo_YeWu WHERE  ClientGuid='" + ClientGuid + "' Order By Row_ID desc").DefaultView;
					if (flag)
					{
						if (cFileType == FileType.ZBDocument)
						{
							dataView3.RowFilter = " ClientType='" + GlobalParams.SF_招标正文 + "' ";
							if (dataView3.Count == 0)
							{
								EpMsgBox.ShowInformation("正文还没有生成，请先点击转换！");
								// Sends the user back to the conversion step, passing whether the
								// template's FanBenType is "0".
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
							if (Convert.ToString(dataView3[0]["IsQianZhang"]) != "1")
							{
								if (GlobalCache.Instance.CurTemplate.IsZGYS)
								{
									EpMsgBox.ShowInformation("资审文件正文尚未签章，请先签章后继续！");
								}
								else
								{
									EpMsgBox.ShowInformation("招标正文尚未签章，请先签章后继续！");
								}
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
						}
						else if (cFileType == FileType.DYDocument)
						{
							dataView3.RowFilter = " ClientType='" + GlobalParams.SF_答疑正文 + "' ";
							if (dataView3.Count == 0)
							{
								EpMsgBox.ShowInformation("正文还没有生成，请先点击转换！");
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
							if (Convert.ToString(dataView3[0]["IsQianZhang"]) != "1")
							{
								EpMsgBox.ShowInformation("答疑正文尚未签章，请先签章后继续！");
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
						}
						DataView dataView4 = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_MenuManage"].DefaultView;
						// If the template menu has a list-upload module of ZB type, the list PDF
						// must also exist and be signed; dataView3 is reused with a new filter.
						dataView4.RowFilter = " ( ModuleUrl like '%UploadQingDan.aspx%' or ModuleUrl like '%UploadMutliFileQD.aspx%' ) and ModuleType like '%ZB%'";
						if (dataView4.Count > 0)
						{
							dataView3.RowFilter = " ClientType='" + GlobalParams.SF_清单文件PDF + "' ";
							if (dataView3.Count == 0)
							{
								EpMsgBox.ShowInformation("清单文件还没有生成，请先点击转换！");
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
							if (Convert.ToString(dataView3[0]["IsQianZhang"]) != "1")
							{
								EpMsgBox.ShowInformation("清单文件尚未签章，请先签章后继续！");
								RedirectUCFinalFileConvertInfo(GlobalCache.Instance.CurTemplate.FanBenType == "0");
								return;
							}
						}
					}
					if (cFileType == FileType.DYDocument)
					{
						dataView3.RowFilter = "ClientType='" + GlobalParams.SF_答疑说明文件 + "' ";
						// In CheckFB mode a missing explanation file blocks outright and the
						// question below is never reached; otherwise the user may choose to
						// continue.
						if (dataView3.Count == 0 && new QUAROVOExpandMenthod().CheckFB())
						{
							EpMsgBox.ShowInformation("请导入澄清及修改说明文件，不导入【澄清及修改说明文件】不允许生成答疑文件");
							return;
						}
						if (dataView3.Count == 0 && !EpMsgBox.ShowQuestionYesNo("答疑说明文件还未导入，是否继续"))
						{
							return;
						}
					}
					// Thrown as EpToolException, so the catch below passes it on unchanged.
					if (new DB_PingBiao_Parameter().GetModel(clientGuid) == null)
					{
						throw new EpToolException("尚未设置评标办法，请先设置评标办法！");
					}
				}
				// Progress runs through 30, 60, 80, 90, 91 (only when verifying) and 100 across
				// the steps below.
				GlobalCache.Instance.OnInitProcessBar("正文生成", "正文数据初始化中", 100);
				CaCerInfo certInfo = new ZtbCaExternalProxy().GetCertInfo(GlobalCache.Instance.CAType, GlobalCache.Instance.Bid_KeyType, "GetCertSN", new Dictionary<string, string>
				{
					{
						"IsNeedRegistCert",
						"true"
					}
				});
				// Any certificate error text stops generation after it is shown.
				if (!string.IsNullOrEmpty(certInfo.ErrorInfo))
				{
					MsgBox.ShowError(certInfo.ErrorInfo);
					return;
				}
				if (!SCFile.Instance.ChargeKBTime(ClientGuid))
				{
					throw new EpToolException("您的证书有效期在开标时间前就到期了,请延长有效期！");
				}
				// Each run gets its own GUID folder under WorkDir\Temp, so the assembled files and
				// the zip do not collide with earlier runs.
				string text = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
				text = Path.Combine(text, Guid.NewGuid().ToString());
				Directory.CreateDirectory(text);
				GlobalCache.Instance.OnProcess("拼接文件", 30);
				SCFile.Instance.CreateZBorDYPBZBxml("", text, "", ClientGuid, "", GlobalCache.Instance.CurTemplate.TemplateGuid, cFileType, "");
				// Lets the window repaint the progress bar between long blocking steps.
				Application.DoEvents();
				GlobalCache.Instance.OnProcess("导出文件", 60);
				SCFile.Instance.DownloadAllFile(cFileType, text, ClientGuid);
				if (cFileType == FileType.ZBDocument)
				{
					SCFile.Instance.DownloadFile(text, ClientGuid, GlobalParams.SF_招标Word正文);
				}
				else if (cFileType == FileType.DYDocument)
				{
					SCFile.Instance.DownloadFile(text, ClientGuid, GlobalParams.SF_答疑Word正文);
				}
				Application.DoEvents();
				string text2 = Guid.NewGuid() + ".zip";
				string text3 = Path.Combine(text, text2);
				GlobalCache.Instance.OnProcess("压缩文件", 80);
				// The archive path text3 lies inside the folder being zipped.
				new ZipFile().Zip(text3, text, 6, new string[1]
				{
					text
				});
				Application.DoEvents();
				ZHGL_AttachInfo_YeWu zHGL_AttachInfo_YeWu = new ZHGL_AttachInfo_YeWu();
				zHGL_AttachInfo_YeWu.ClientGuid = ClientGuid;
				zHGL_AttachInfo_YeWu.AttachFileName = GetFileName(cFileType);
				zHGL_AttachInfo_YeWu.AttachLength = (int)new FileInfo(text3).Length;
				zHGL_AttachInfo_YeWu.RowGuid = Guid.NewGuid().ToString();
				// The attachment GUID reuses the row GUID.
				zHGL_AttachInfo_YeWu.AttachGuid = zHGL_AttachInfo_YeWu.RowGuid;
				zHGL_AttachInfo_YeWu.UploadDateTime = DateTime.Now.ToString();
				// Every type other than ZBDocument is stored under the supplementary-file client
				// type.
				zHGL_AttachInfo_YeWu.ClientType = ((cFileType == FileType.ZBDocument) ? GlobalParams.SF_招标文件 : GlobalParams.SF_补充招标文件);
				string text4 = Application.StartupPath + "\\标书备份\\" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo;
				if (!Directory.Exists(text4))
				{
					Directory.CreateDirectory(text4);
				}
				// The backup is named after the enum value plus the extension from GetFileName,
				// e.g. "DYDocument" plus that extension. Any old copy is deleted first because
				// File.Copy without overwrite throws when the target exists.
				string text5 = text4 + "\\" + cFileType.ToString() + Path.GetExtension(zHGL_AttachInfo_YeWu.AttachFileName);
				if (File.Exists(text5))
				{
					File.Delete(text5);
				}
				GlobalCache.Instance.OnProcess("生成最终文件", 90);
				GlobalCache.Instance.Log.Info(cFileType.ToString() + "," + text + "," + text2 + "," + zHGL_AttachInfo_YeWu.AttachFileName);
				// CreateFinalFile returns the path of the finished file built from the zip in the
				// temp folder.
				string text6 = SCFile.Instance.CreateFinalFile(cFileType, text, text2, zHGL_AttachInfo_YeWu.AttachFileName);
				File.Copy(text6, text5);
				if (!File.Exists(text6) || new FileInfo(text6).Length == 0)
				{
					GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
					throw new EpToolException("文件签名失败，请重试！");
				}
				DB_ZHGL_AttachInfo_YeWu dB_ZHGL_AttachInfo_YeWu = new DB_ZHGL_AttachInfo_YeWu();
				// Deleting all earlier rows of this client and type before adding keeps a single
				// stored file per type.
				dB_ZHGL_AttachInfo_YeWu.Delete(" and ClientGuid='" + ClientGuid + "' and ClientType='" + zHGL_AttachInfo_YeWu.ClientType + "' ");
				dB_ZHGL_AttachInfo_YeWu.Add(zHGL_AttachInfo_YeWu);
				// A failed verification stops before the temp folder is removed and before the
				// save dialog, although the attachment row is already stored.
				if (ckbCheckBS.Checked)
				{
					GlobalCache.Instance.OnProcess("验证标书", 91);
					string text7 = CheckBS(text6);
					if (!string.IsNullOrEmpty(text7))
					{
						MsgBox.ShowError("标书校验失败：" + text7);
						return;
					}
				}
				// The temp folder is removed only on this successful path.
				if (Directory.Exists(text))
				{
					Directory.Delete(text, recursive: true);
				}
				GlobalCache.Instance.OnProcess("完成", 100);
				GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				// text5 was just written, so DownloadFile takes its local-copy branch; it returns
				// "" if the user cancels, and then no record is updated and nothing is uploaded.
				string fileName = DownloadFile(ClientGuid, cFileType, text5);
				if (fileName != "")
				{
					if (cfileType == FileType.ZBDocument)
					{
						// The ZB type records its last generation time and path on the single
						// BiaoDuanInfo row; the DY type records them on the ZBGL_DyList row of
						// clientGuid.
						BiaoDuanInfo model = new DB_BiaoDuanInfo().GetSingleModel();
						model.LastGenDate = DateTime.Now;
						model.LastGenSavePath = fileName;
						Update_Access(model);
						if (GlobalCache.Instance.CurTemplate.IsZGYS)
						{
							EpMsgBox.ShowInformation("生成资审文件成功！");
						}
						else
						{
							EpMsgBox.ShowInformation("生成招标文件成功！");
						}
					}
					else if (cfileType == FileType.DYDocument)
					{
						ZBGL_DyList model2 = new DB_ZBGL_DyList().GetModel(clientGuid);
						model2.LastGenDate = DateTime.Now;
						model2.LastGenSavePath = fileName;
						new DB_ZBGL_DyList().Update(model2);
						EpMsgBox.ShowInformation("生成答疑文件成功！");
					}
					// Refreshes llLastGenSavePath first, because ZDUploadFile checks that path and
					// uploads it.
					SetInfoAndLayout();
					ZDUploadFile();
				}
			}
			catch (EpToolException ex)
			{
				throw ex;
			}
			catch (Exception ex2)
			{
				// Any other exception is logged, the progress bar is closed, and the error leaves
				// as an EpToolException carrying the original message.
				GlobalCache.Instance.Log.Error("生成招标文件失败", ex2);
				GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				GlobalCache.Instance.Log.Error("生成招标正文失败：", ex2);
				throw new EpToolException("生成招标文件失败：" + Environment.NewLine + ex2.Message);
			}
			finally
			{
				btnFinalCreate.Enabled = true;
			}
		}

		/// <summary>
		/// Fills the header labels from the single BiaoDuanInfo row, hides the project number and
		/// stacks four labels 28 pixels apart starting at y=58.
		/// </summary>
		public override void SetInfoAndLayout()
		{
			Convert.ToString(GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].Rows[0]["ProjectType"]);
			BiaoDuanInfo singleModel = new DB_BiaoDuanInfo().GetSingleModel();
			lbMoBan.Text = "模板名称：" + GlobalCache.Instance.CurTemplate.TemplateName;
			lbPrjName.Text = "项目名称：" + singleModel.ProjectName;
			lbPrjNo.Text = "批次编号：" + singleModel.ProjectNo;
			lbBDName.Text = "标段名称：" + singleModel.BiaoDuanName;
			lbBDNo.Text = "标段编号：" + singleModel.BiaoDuanNo;
			lblZBDL.Text = "招标代理：" + singleModel.DaiLiName;
			lblDW.Text = "招标人：" + singleModel.JianSheDanWei;
			lbPrjNo.Visible = false;
			lbMoBan.Location = new Point(26, 58);
			lbBDName.Location = new Point(26, 86);
			lbBDNo.Location = new Point(26, 114);
			lblDW.Location = new Point(26, 142);
			// The last-generated time and path come from BiaoDuanInfo for ZBDocument and from the
			// ZBGL_DyList row of clientGuid otherwise. The time label changes only when a date is
			// stored, so it keeps its earlier text when none is.
			if (cfileType == FileType.ZBDocument)
			{
				DateTime? lastGenDate = singleModel.LastGenDate;
				if (lastGenDate.HasValue)
				{
					DateTime? lastGenDate2 = singleModel.LastGenDate;
					if (lastGenDate2.ToString() != "")
					{
						Label obj = lblLastGenDate;
						string str = "最后一次生成时间：";
						lastGenDate2 = singleModel.LastGenDate;
						obj.Text = str + lastGenDate2;
					}
				}
				llLastGenSavePath.Text = singleModel.LastGenSavePath;
			}
			else
			{
				ZBGL_DyList model = new DB_ZBGL_DyList().GetModel(clientGuid);
				DateTime? lastGenDate3 = model.LastGenDate;
				if (lastGenDate3.HasValue)
				{
					DateTime? lastGenDate4 = model.LastGenDate;
					if (lastGenDate4.ToString() != "")
					{
						Label obj2 = lblLastGenDate;
						string str2 = "最后一次生成时间：";
						lastGenDate4 = model.LastGenDate;
						obj2.Text = str2 + lastGenDate4;
					}
				}
				llLastGenSavePath.Text = model.LastGenSavePath;
			}
		}

		/// <summary>
		/// Lets the user save the generated file and returns the chosen path, or "" on cancel or
		/// when nothing exists. An existing file at dpath is copied; otherwise the newest stored
		/// attachment bytes of the matching type are written.
		/// </summary>
		protected override string DownloadFile(string ClientGuid, FileType ClienType, string dpath)
		{
			if (File.Exists(dpath))
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Reset();
				saveFileDialog.CheckPathExists = true;
				BiaoDuanInfo singleModel = new DB_BiaoDuanInfo().GetSingleModel();
				// Suggested name: cleaned project name plus section name, a type word and dpath's
				// extension; IsZGYS swaps the type word.
				string text = ComFunction.ReplaceFileName(singleModel.ProjectName + singleModel.BiaoDuanName) + "招标文件" + Path.GetExtension(dpath);
				if (GlobalCache.Instance.CurTemplate.IsZGYS)
				{
					text = ComFunction.ReplaceFileName(singleModel.ProjectName + singleModel.BiaoDuanName) + "资审文件" + Path.GetExtension(dpath);
				}
				if (cfileType == FileType.DYDocument)
				{
					// Takes the DyNum of the row whose DyGuid equals ClientGuid, defaulting to
					// "0"; with rows numbered 1, 2 and 3 and a match on the second, the name ends
					// "（第[2]次）" plus the extension.
					DataTable dataTable = new DB_ZBGL_DyList().GetList(" 1=1 order by  DyNum asc").Tables[0];
					string text2 = "0";
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						if (dataTable.Rows[i]["DyGuid"].ToString().Equals(ClientGuid))
						{
							text2 = dataTable.Rows[i]["Dynum"].ToString();
						}
					}
					text = ComFunction.ReplaceFileName(singleModel.ProjectName + singleModel.BiaoDuanName) + $"标前澄清文件（第[{text2}]次）" + Path.GetExtension(dpath);
				}
				saveFileDialog.FileName = text;
				string text3 = Path.GetExtension(dpath).Substring(1, Path.GetExtension(dpath).Length - 1);
				if (GlobalCache.Instance.CurTemplate.IsZGYS)
				{
					text3 = text3.Replace("ZF", "ZS");
				}
				text3 = text3.ToUpper();
				// The dialog lists only files with the same extension as dpath.
				saveFileDialog.Filter = "支持文件类型(*" + Path.GetExtension(dpath) + ")|*" + Path.GetExtension(dpath);
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					File.Copy(dpath, saveFileDialog.FileName, overwrite: true);
					return saveFileDialog.FileName;
				}
			}
			else
			{
				DB_ZHGL_AttachInfo_YeWu dB_ZHGL_AttachInfo_YeWu = new DB_ZHGL_AttachInfo_YeWu();
				DataView dataView = new DataView();
				// Newest upload first, so row 0 holds the latest stored content.
				dataView = dB_ZHGL_AttachInfo_YeWu.Select(" and ClientGuid='" + ClientGuid + "' and ClientType='" + ((ClienType == FileType.ZBDocument) ? GlobalParams.SF_招标文件 : GlobalParams.SF_补充招标文件) + "' order by UploadDateTime desc  ");
				if (dataView.Count > 0)
				{
					SaveFileDialog saveFileDialog2 = new SaveFileDialog();
					byte[] buffer = dataView[0]["Content"] as byte[];
					saveFileDialog2.Reset();
					saveFileDialog2.CheckPathExists = true;
					BiaoDuanInfo singleModel2 = new DB_BiaoDuanInfo().GetSingleModel();
					string text4 = ComFunction.ReplaceFileName(singleModel2.ProjectName + singleModel2.BiaoDuanName) + "招标文件" + Path.GetExtension(dpath);
					if (cfileType == FileType.DYDocument)
					{
						DataTable dataTable2 = new DB_ZBGL_DyList().GetList(" 1=1 order by  DyNum asc").Tables[0];
						string text5 = "0";
						for (int j = 0; j < dataTable2.Rows.Count; j++)
						{
							if (dataTable2.Rows[j]["DyGuid"].ToString().Equals(ClientGuid))
							{
								text5 = dataTable2.Rows[j]["Dynum"].ToString();
							}
						}
						text4 = ComFunction.ReplaceFileName(singleModel2.ProjectName + singleModel2.BiaoDuanName) + $"标前澄清文件（第[{text5}]次）" + Path.GetExtension(dpath);
					}
					saveFileDialog2.FileName = text4;
					// The filter extension is taken from the last dot of the suggested name,
					// switched from ZF to ZS for IsZGYS and uppercased.
					string text6 = text4.Substring(text4.LastIndexOf('.'), text4.Length - text4.LastIndexOf('.'));
					if (GlobalCache.Instance.CurTemplate.IsZGYS)
					{
						text6 = text6.Replace("ZF", "ZS");
					}
					text6 = text6.ToUpper();
					saveFileDialog2.Filter = "支持文件类型(*" + text6 + ")|*" + text6;
					if (saveFileDialog2.ShowDialog() == DialogResult.OK)
					{
						File.WriteAllBytes(saveFileDialog2.FileName, buffer);
						return saveFileDialog2.FileName;
					}
				}
				else
				{
					EpMsgBox.ShowWarning("还没生成文件，请先点击转换！");
				}
			}
			return "";
		}

		/// <summary>
		/// Builds "&lt;cleaned BiaoDuanNo&gt;.&lt;PREFIX&gt;ZF" and swaps the suffix by case. With
		/// prefix "x": ZB gives ".XZF" and DY ".XCF". IsOnlyQDFB gives ".XQF", and IsZGYS gives
		/// ".XZS" or ".XCS". With both IsOnlyQDFB and IsZGYS the QF suffix no longer contains ZF or
		/// CF, so ".XQF" stays.
		/// </summary>
		protected override string GetFileName(FileType cFileType)
		{
			string text = ComFunction.ReplaceFileName(GlobalCache.Instance.CurBiaoDuan.BiaoDuanNo);
			string text2 = "." + Frame_Config.GetConfigValueFromDB("SoftWareAreaPrefix").ToUpper() + "ZF";
			if (cFileType == FileType.DYDocument)
			{
				text2 = text2.ToUpper().Replace("ZF", "CF");
			}
			if (GlobalCache.Instance.IsOnlyQDFB())
			{
				text2 = text2.ToUpper().Replace("ZF", "QF").Replace("CF", "QF");
			}
			if (GlobalCache.Instance.CurTemplate.IsZGYS)
			{
				if (cFileType == FileType.DYDocument)
				{
					text2 = text2.Replace("CF", "CS");
				}
				else
				{
					text2 = text2.Replace("ZF", "ZS");
				}
			}
			return text + text2;
		}

		/// <summary>
		/// Returns "" when the final file passes and an error message otherwise; exceptions are
		/// caught and their message returned. It unpacks the file and requires pbzb/PBZB.xml. It
		/// then writes Econ.xml without BiaoShu nodes and Tech.xml without JingJiBiao nodes, and
		/// checks that every tendered file listed in Tech.xml exists. For template ZBJZHQD it also
		/// runs the list checks.
		/// </summary>
		public override string CheckBS(string path)
		{
			// A fixed scratch database path, deleted before use and again in the finally block,
			// with delete errors ignored.
			string text = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp") + "\\123.mdb";
			try
			{
				try
				{
					if (File.Exists(text))
					{
						File.Delete(text);
					}
				}
				catch
				{
				}
				string text2 = Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp");
				string str = text2;
				char c = '\\';
				Guid guid = Guid.NewGuid();
				text2 = str + c.ToString() + guid.ToString();
				if (!Directory.Exists(text2))
				{
					Directory.CreateDirectory(text2);
				}
				string arg = "";
				GlobalCache.Instance.OnProcess("解开标书", 92);
				// SeparateZBFile leaves the decoded archive contents under this GUID folder; the
				// file system is case-insensitive, so pbzb and PBZB name the same folder.
				SeparateZBFile(path, text2);
				arg = text2 + "/pbzb/PBZB.xml";
				if (!File.Exists(arg))
				{
					return "招标文件格式出错，不存在PBZB";
				}
				string text3 = text2 + "\\Econ.xml";
				string filename = text2 + "\\Tech.xml";
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(arg);
				// ChildNodes is live, so removing a node shifts the rest down; the i-- re-reads
				// the same index, and without it the sibling after each removed node would be
				// skipped.
				XmlNodeList childNodes = xmlDocument.SelectSingleNode("XiangMuInfo").ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					XmlNode xmlNode = childNodes[i];
					if (xmlNode.Name == "BiaoShu")
					{
						xmlNode.ParentNode.RemoveChild(xmlNode);
						i--;
					}
				}
				xmlDocument.Save(text3);
				XmlDocument xmlDocument2 = new XmlDocument();
				xmlDocument2.Load(arg);
				XmlNodeList childNodes2 = xmlDocument2.SelectSingleNode("XiangMuInfo").ChildNodes;
				for (int j = 0; j < childNodes2.Count; j++)
				{
					XmlNode xmlNode2 = childNodes2[j];
					if (xmlNode2.Name == "JingJiBiao")
					{
						xmlNode2.ParentNode.RemoveChild(xmlNode2);
						j--;
					}
				}
				xmlDocument2.Save(filename);
				GlobalCache.Instance.OnProcess("检查文件", 93);
				XmlDocument xmlDocument3 = new XmlDocument();
				xmlDocument3.Load(filename);
				// Reports the first listed TenderName with no matching file under PBZB.
				foreach (XmlNode item in xmlDocument3.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile"))
				{
					if (!File.Exists(text2 + "\\PBZB\\" + item.Attributes["TenderName"].Value))
					{
						return item.Attributes["TenderName"].Value + "文件不存在";
					}
				}
				GlobalCache.Instance.OnProcess("检查清单", 95);
				if (GlobalCache.Instance.CurTemplate.TemplateCode == "ZBJZHQD")
				{
					try
					{
						ImportCommon.CopyDB(text);
					}
					catch
					{
					}
					DataView dataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_ZtbFileVersion"].DefaultView;
					if (dataView[0]["ProjectType"].ToString() == "1" && dataView[0]["BiaoDuanType"].ToString() == "1")
					{
						string text5 = GlobalCache.Instance.CurTemplate.TemplateCode;
						string text6 = Convert.ToString(dataView[0]["DllFileName"]);
						string text7 = Path.Combine(FileOpi.GetTemplateDir(), text5);
						text7 = Path.Combine(text7, GlobalCache.Instance.CurTemplate.TemplateGuid);
						// A DllFileName with at least three ★-separated parts uses the third as
						// the file name, e.g. "a★b★c.dll" gives "c.dll"; otherwise the whole value
						// is used.
						if (text6.Split('★').Length >= 3)
						{
							text6 = text6.Split('★')[2];
						}
						text7 = Path.Combine(text7, text6);
						// A missing list DLL ends the check as passed, and CheckBSExtern is not
						// reached.
						if (!File.Exists(text7))
						{
							return "";
						}
						DbConnection dbConnection = null;
						try
						{
							// Loads the template DLL by reflection, opens the copied database
							// through ACE OLEDB, then calls DelInfo and ImportEco with the literal
							// "BiaoDuanGuid" and Econ.xml. A failure is wrapped as "清单验证出错", and
							// the outer catch returns that message.
							Type type = Assembly.LoadFile(text7).GetType("QingDanImport.ZBImport");
							object obj = Activator.CreateInstance(type);
							Database database = DatabaseFactory.CreateDatabase("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + text + ";Persist Security Info=True", "System.Data.OleDb");
							dbConnection = database.CreateConnection();
							dbConnection.Open();
							type.GetMethod("DelInfo", new Type[3]
							{
								typeof(string),
								typeof(Database),
								typeof(DbConnection)
							}).Invoke(obj, new object[3]
							{
								"BiaoDuanGuid",
								database,
								dbConnection
							});
							type.GetMethod("ImportEco", new Type[6]
							{
								typeof(string),
								typeof(string),
								typeof(Database),
								typeof(DbConnection),
								typeof(string),
								typeof(string)
							}).Invoke(obj, new object[6]
							{
								"BiaoDuanGuid",
								text3,
								database,
								dbConnection,
								dataView[0]["ProjectType"].ToString(),
								dataView[0]["BiaoDuanType"].ToString()
							});
						}
						catch (Exception innerException)
						{
							throw new Exception("清单验证出错", innerException);
						}
						finally
						{
							// The connection is closed whether or not the import succeeded.
							dbConnection?.Close();
						}
					}
					string text8 = CheckBSExtern(text);
					if (!string.IsNullOrEmpty(text8))
					{
						return text8;
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Error("清单验证出错", ex);
				return ex.Message;
			}
			finally
			{
				try
				{
					if (File.Exists(text))
					{
						File.Delete(text);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Issues two separate updates on the row's Row_ID; single quotes in the path are doubled
		/// so the SQL literal stays intact. The date uses the default string form of LastGenDate,
		/// and a null date is written as ''.
		/// </summary>
		public void Update_Access(BiaoDuanInfo model)
		{
			string text = "update BiaoDuanInfo set LastGenSavePath='" + (model.LastGenSavePath ?? "").Replace("'", "''") + "' where Row_ID=" + model.Row_ID;
			string text2 = "update BiaoDuanInfo set LastGenDate='" + model.LastGenDate + "' where Row_ID=" + model.Row_ID;
			new DBHelper().ExecuteSql(text);
			new DBHelper().ExecuteSql(text2);
		}

		/// <summary>
		/// Applies only when FanBenType is "1". The editable values come from one of two SCFile
		/// classes, chosen by CheckFB(). If the "投标有效期" entry is blank or whitespace, the user's
		/// Yes/No answer decides; any exception shows a message and returns false.
		/// </summary>
		public bool CheckTBYXQ()
		{
			try
			{
				if (GlobalCache.Instance.CurTemplate.FanBenType == "1")
				{
					Hashtable hashtable = new Hashtable();
					hashtable = ((!new QUAROVOExpandMenthod().CheckFB()) ? new SCFile().GetVIPDataAfterEdit(ClientGuid) : new BrivoFen.Bizlogic.Logic.SZ.SCFile().ZDGetVIPDataAfterEdit(ClientGuid));
					foreach (object key in hashtable.Keys)
					{
						if (Convert.ToString(key) == "投标有效期" && string.IsNullOrEmpty(Convert.ToString(hashtable[key]).Trim()))
						{
							if (MsgBox.ShowQuestionYesNo("检测到【投标人须知】中：投标有效期未填写，是否继续生成文件？"))
							{
								return true;
							}
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Info("校验投标有效期失败：" + ex);
				MsgBox.ShowInformation("校验投标有效期失败!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Streams the XML and concatenates the text of every ZBFileContent, DYFileContent or
		/// BDFileContent element into Tempbzb.zip, dropping spaces (byte 32). It base64-decodes
		/// that text into pbzb.zip, then unzips it. Convert.ToByte throws for characters above 255,
		/// which the base64 alphabet does not contain.
		/// </summary>
		public void SeparateZBFile(string zbPath, string tmpPath)
		{
			string text = tmpPath + "/Tempbzb.zip";
			FileStream fileStream = File.Open(text, FileMode.Create);
			XmlReader xmlReader = XmlReader.Create(zbPath);
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && (xmlReader.Name == "ZBFileContent" || xmlReader.Name == "DYFileContent" || xmlReader.Name == "BDFileContent"))
				{
					// Moves from the element start onto its text content so ReadValueChunk can
					// read it in 1000-character pieces; a return of 0 means the text is exhausted.
					xmlReader.Read();
					char[] array = new char[1000];
					while (true)
					{
						int num = xmlReader.ReadValueChunk(array, 0, 1000);
						if (num == 0)
						{
							break;
						}
						for (int i = 0; i < num; i++)
						{
							byte b = Convert.ToByte(array[i]);
							if (b != 32)
							{
								fileStream.WriteByte(b);
							}
						}
					}
				}
			}
			fileStream.Close();
			xmlReader.Close();
			new FilesBase64Decoder(text, tmpPath + "/pbzb.zip").Decode();
			new ZipFile().UnZip(new string[1]
			{
				tmpPath + "/pbzb.zip"
			});
		}

		/// <summary>
		/// Runs only in CheckFB mode, when the saved file exists and a biaoduanguid value is
		/// stored. When GetFileStatus allows it, each GetKeys entry is uploaded, with progress at
		/// 40 and then 80 for the two entries. The upload dialog then opens unless the template is
		/// a CRLZBWJ or CRLZBZS001 one or IsZGYS. Errors are logged and reported, not thrown.
		/// </summary>
		public void ZDUploadFile()
		{
			try
			{
				if (!new QUAROVOExpandMenthod().CheckFB() || !File.Exists(llLastGenSavePath.Text))
				{
					return;
				}
				BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
				string exValue = biaoDuanInfoEx.GetExValue("biaoduanguid");
				if (string.IsNullOrEmpty(exValue))
				{
					return;
				}
				if (GetFileStatus())
				{
					int num = 20;
					GlobalCache.Instance.OnInitProcessBar("文件开始上传", "数据初始化中", 100);
					foreach (KeyValuePair<string, string> key in GetKeys())
					{
						GlobalCache.Instance.OnProcess("文件上传中", num * 2);
						new QUAROVOExpandMenthod().ZDFileUpload(key.Value, clientGuid, key.Key, ZBContext.Instance.CAContext.GetCertSN(), exValue);
						num += 20;
					}
					GlobalCache.Instance.OnProcess("完成", 100);
					GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				}
				if (GlobalCache.Instance.CurTemplate.TemplateCode.Contains("CRLZBWJ") || GlobalCache.Instance.CurTemplate.TemplateCode.Equals("CRLZBZS001") || GlobalCache.Instance.CurTemplate.IsZGYS)
				{
					return;
				}
				new frmZDZBFileUpload
				{
					cFileType = cFileType,
					clientGuid = ClientGuid
				}.ShowDialog();
			}
			catch (Exception e)
			{
				GlobalCache.Instance.Log.Error("文件上传失败！", e);
				GlobalCache.Instance.OnInitProcessBar("", "", 100, 100);
				MsgBox.ShowError("文件上传失败！");
			}
		}

		/// <summary>
		/// Downloads the body file into a fresh temp folder and pairs two codes with paths: the
		/// first with the saved final file, the second with the downloaded body. DY codes override
		/// the IsZGYS codes. For any other type the body path stays "".
		/// </summary>
		public Dictionary<string, string> GetKeys()
		{
			string text = Path.Combine(Path.Combine(GlobalCache.Instance.CurBiaoDuan.WorkDir, "Temp"), Guid.NewGuid().ToString());
			Directory.CreateDirectory(text);
			string dirPath = Path.Combine(text, "AlvorioZB");
			string text2 = "";
			if (cFileType == FileType.ZBDocument)
			{
				text2 = SCFile.Instance.DownloadFile(dirPath, ClientGuid, GlobalParams.SF_招标正文);
			}
			else if (cFileType == FileType.DYDocument)
			{
				text2 = SCFile.Instance.DownloadFile(dirPath, ClientGuid, GlobalParams.SF_答疑正文);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			string text3 = "YLX004";
			string text4 = "YLX003";
			if (GlobalCache.Instance.CurTemplate.IsZGYS)
			{
				text3 = "YLX002";
				text4 = "YLX001";
			}
			if (cfileType == FileType.DYDocument)
			{
				text3 = "J080";
				text4 = "ZD081";
			}
			dictionary.Add(text3, llLastGenSavePath.Text);
			dictionary.Add(text4, text2);
			return dictionary;
		}

		/// <summary>
		/// DY files skip the check and return true. Otherwise each code from GetKeys(cfileType, 0)
		/// is queried; results are keyed by status, so duplicates collapse. It returns true if any
		/// status is "0", "1", "4" or "5", and false otherwise or on a missing biaoduanguid or an
		/// error.
		/// </summary>
		public bool GetFileStatus()
		{
			try
			{
				int num = 0;
				if (cfileType == FileType.DYDocument)
				{
					return true;
				}
				QUAROVOExpandMenthod quaroVoExpandMenthod = new QUAROVOExpandMenthod();
				Dictionary<string, string> keys = quaroVoExpandMenthod.GetKeys(cfileType, num);
				BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
				string exValue = biaoDuanInfoEx.GetExValue("biaoduanguid");
				if (string.IsNullOrEmpty(exValue))
				{
					MsgBox.ShowInformation("请确认您是否已同步了项目信息！");
					return false;
				}
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				foreach (KeyValuePair<string, string> item in keys)
				{
					string zDFileStatus = quaroVoExpandMenthod.GetZDFileStatus(item.Key, exValue);
					string status = quaroVoExpandMenthod.GetStatus(zDFileStatus);
					dictionary[zDFileStatus] = status;
				}
				foreach (KeyValuePair<string, string> item2 in dictionary)
				{
					if (item2.Key.Equals("0") || item2.Key.Equals("1") || item2.Key.Equals("4") || item2.Key.Equals("5"))
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				GlobalCache.Instance.Log.Info("文件审核状态查询失败：" + ex);
				MsgBox.ShowInformation("文件审核状态查询失败！");
				return false;
			}
			return false;
		}

		/// <summary>
		/// Adds the approval-status button to panelInfoCreate only in CheckFB mode.
		/// </summary>
		public void SetepBtnCheck()
		{
			if (new QUAROVOExpandMenthod().CheckFB())
			{
				epBtn = new EpButton();
				epBtn.Anchor = AnchorStyles.Top;
				epBtn.BackColor = Color.White;
				epBtn.BaseColor = Color.White;
				epBtn.BorderColor = Color.Transparent;
				epBtn.ControlState = ControlState.Normal;
				epBtn.Cursor = Cursors.Hand;
				epBtn.DownBack = null;
				epBtn.DownBaseColor = Color.White;
				epBtn.FadeGlow = false;
				epBtn.FlatStyle = FlatStyle.Flat;
				epBtn.Font = new Font("微软雅黑 Light", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
				epBtn.ForeColor = Color.Blue;
				epBtn.IsDrawBorder = false;
				epBtn.IsDrawGlass = false;
				epBtn.Location = new Point(638, 367);
				epBtn.MouseBack = null;
				epBtn.MouseBaseColor = Color.White;
				epBtn.Name = "epButton1";
				epBtn.NormlBack = null;
				epBtn.Radius = 4;
				epBtn.Size = new Size(117, 23);
				epBtn.TabIndex = 11;
				epBtn.Text = "查询文件审批状态";
				epBtn.UseVisualStyleBackColor = false;
				epBtn.Click += epBtn_Click;
				panelInfoCreate.Controls.Add(epBtn);
			}
		}

		public void epBtn_Click(object sender, EventArgs e)
		{
			// Only clientGuid is set here, unlike the dialog opened from ZDUploadFile, which also
			// sets cFileType.
			new frmZDZBFileUpload
			{
				clientGuid = ClientGuid
			}.ShowDialog();
		}

		/// <summary>
		/// Returns true at once unless in CheckFB mode, not IsZGYS, and with a positive section
		/// count. It requires at least one node row for the client. It ensures a 标段明细 node when
		/// 商务标回标 exists, and one 标段n技术标回标文件 node per section when 技术标回标 exists and there are
		/// several sections. Any exception shows the same missing-setup message and returns false.
		/// </summary>
		public bool CheckTBFileNodes()
		{
			try
			{
				if (!new QUAROVOExpandMenthod().CheckFB() || GlobalCache.Instance.CurTemplate.IsZGYS)
				{
					return true;
				}
				int bDCounts = new QUAROVOExpandMenthod().GetBDCounts();
				if (bDCounts <= 0)
				{
					return true;
				}
				DataView dataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
				DataView dataView2 = new DBHelper().Query("select * from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' group by ClientGuid,RowGuid").Tables[0].DefaultView;
				if (dataView2.Count < 1)
				{
					MsgBox.ShowInformation("检测到您还未设置投标组成，请先设置后再生成文件！");
					return false;
				}
				dataView2.RowFilter = "NodeName='商务标回标'";
				if (dataView2.Count > 0)
				{
					dataView2.RowFilter = "NodeName='标段明细'";
					if (dataView2.Count == 0)
					{
						// New details node with the next free catalog under 商务标回标, DisplayType
						// "361" and the default NodeCode.
						string fileCatalog = GetFileCatalog("商务标回标", dataView);
						AddTBFileNodes("标段明细", fileCatalog, "361", "");
					}
					else
					{
						string fileCatalog2 = GetFileCatalog("商务标回标", dataView);
						// An existing details node gets a catalog only when its own is empty and a
						// new one could be derived.
						if (string.IsNullOrEmpty(dataView2[0]["FileCatalog"].ToString()) && !string.IsNullOrEmpty(fileCatalog2))
						{
							new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set FileCatalog='" + fileCatalog2 + "'  where  ClientGuid='" + ClientGuid + "'   and RowGuid='" + dataView2[0]["RowGuid"].ToString() + "' ");
						}
					}
				}
				dataView2.RowFilter = "NodeName='技术标回标'";
				if (dataView2.Count > 0 && bDCounts > 1)
				{
					string text = GetFileCatalog("技术标回标", dataView);
					// Throws if the template has no generic tech node, and the catch turns that
					// into the missing-setup message.
					dataView.RowFilter = "NodeName='技术标回标文件'";
					string nodeCode = dataView[0]["NodeCode"].ToString();
					for (int i = 0; i < bDCounts; i++)
					{
						string text2 = "标段" + (i + 1) + "技术标回标文件";
						dataView2.RowFilter = "NodeName='" + text2 + "'";
						if (dataView2.Count != 0)
						{
							continue;
						}
						// Section 1 reuses a single existing generic node by renaming it;
						// otherwise it is added with the next free catalog.
						if (i == 0)
						{
							dataView2.RowFilter = "NodeName='技术标回标文件'";
							if (dataView2.Count == 1)
							{
								new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set NodeName='" + text2 + "' where  ClientGuid='" + ClientGuid + "'and RowGuid='" + dataView2[0]["RowGuid"] + "' ");
								continue;
							}
							AddTBFileNodes(text2, text, "25", nodeCode);
						}
						else
						{
							// Section i steps i places past the base catalog. "3.4" with i=1 gives
							// 0.4*10+1=5, so "3.5"; "3.05" with i=2 gives 5+2=7, so "3.07". Other
							// lengths leave the catalog "".
							string text3 = text.Split('.')[0];
							decimal d = decimal.Parse(text) - decimal.Parse(text3);
							d = Math.Round(d, 2);
							string fileCatalog3 = "";
							if (text.Length == 3)
							{
								d = d * 10m + (decimal)i;
								int num = Convert.ToInt32(d);
								fileCatalog3 = text3 + "." + num;
							}
							else if (text.Length == 4)
							{
								d = d * 100m + (decimal)i;
								int num2 = Convert.ToInt32(d);
								if (num2 < 10)
								{
									fileCatalog3 = text3 + ".0" + num2;
								}
								else
								{
									fileCatalog3 = text3 + "." + num2;
								}
							}
							AddTBFileNodes(text2, fileCatalog3, "25", nodeCode);
						}
					}
				}
			}
			catch (Exception)
			{
				MsgBox.ShowInformation("检测到您还未设置投标组成，请先设置后再生成文件！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the catalog after the highest one under the template prefix of nodeName, or ""
		/// when no prefix exists. Client rows are searched first, then template rows, and the
		/// caller's view RowFilter is changed on the way. With prefix "3" and highest "3.4" it
		/// returns "3.5"; highest "3.09" gives 0.09*100+1=10, so "3.10". A highest value equal to
		/// the bare prefix is returned unchanged. Exceptions return whatever had been built so far.
		/// </summary>
		public string GetFileCatalog(string nodeName, DataView TBFileNode)
		{
			string text = "";
			try
			{
				TBFileNode.RowFilter = "NodeName='" + nodeName + "'";
				if (TBFileNode.Count < 1)
				{
					return "";
				}
				string text2 = TBFileNode[0]["FileCatalog"].ToString();
				if (string.IsNullOrEmpty(text2))
				{
					return "";
				}
				DataView dataView = new DBHelper().Query("select FileCatalog from ZBGL_TBFileNodes where ClientGuid='" + ClientGuid + "' and FileCatalog like'" + text2 + "%'").Tables[0].DefaultView;
				if (dataView.Count == 0)
				{
					TBFileNode.RowFilter = "";
					dataView = TBFileNode;
					dataView.RowFilter = "FileCatalog like'" + text2 + "%'";
				}
				foreach (DataRowView item in dataView)
				{
					string text3 = item["FileCatalog"].ToString();
					if (string.IsNullOrEmpty(text))
					{
						text = text3;
					}
					if (decimal.Parse(text3) > decimal.Parse(text))
					{
						text = text3;
					}
				}
				decimal d = decimal.Parse(text) - decimal.Parse(text2);
				d = Math.Round(d, 2);
				if (text.Length == 3)
				{
					d = d * 10m + 1m;
					int num = Convert.ToInt32(d);
					text = text2 + "." + num;
				}
				else if (text.Length == 4)
				{
					d = d * 100m + 1m;
					int num2 = Convert.ToInt32(d);
					if (num2 < 10)
					{
						text = text2 + ".0" + num2;
					}
					else
					{
						text = text2 + "." + num2;
					}
				}
			}
			catch (Exception)
			{
			}
			return text;
		}

		/// <summary>
		/// The row must be inserted before the update, which targets it by its new RowGuid to set
		/// the signature flag, catalog and display type. An empty NodeCode falls back to "12", and
		/// the node name is also recorded as an extra section value of "1".
		/// </summary>
		public void AddTBFileNodes(string nodeName, string fileCatalog, string displayType, string NodeCode)
		{
			DB_ZBGL_TBFileNodes dB_ZBGL_TBFileNodes = new DB_ZBGL_TBFileNodes();
			ZBGL_TBFileNodes zBGL_TBFileNodes = new ZBGL_TBFileNodes();
			zBGL_TBFileNodes.ClientGuid = ClientGuid;
			zBGL_TBFileNodes.RowGuid = Guid.NewGuid().ToString();
			zBGL_TBFileNodes.NodeName = nodeName;
			zBGL_TBFileNodes.IsNeed = "1";
			zBGL_TBFileNodes.IsMustReq = "1";
			zBGL_TBFileNodes.NodeCode = (string.IsNullOrEmpty(NodeCode) ? "12" : NodeCode);
			dB_ZBGL_TBFileNodes.Add(zBGL_TBFileNodes);
			BiaoDuanInfoEx biaoDuanInfoEx = new BiaoDuanInfoEx();
			biaoDuanInfoEx.AddExInfo(nodeName, "1");
			new DBHelper().ExecuteSql(" update ZBGL_TBFileNodes set IsNeedQianZhang='1',FileCatalog='" + fileCatalog + "', DisplayType='" + displayType + "' where  ClientGuid='" + ClientGuid + "'   and RowGuid='" + zBGL_TBFileNodes.RowGuid + "' ");
			AddTechFile(zBGL_TBFileNodes.RowGuid, zBGL_TBFileNodes.NodeName);
		}

		/// <summary>
		/// Only nodes whose name contains 技术标回标文件 receive the template's tech-file content; errors
		/// are ignored.
		/// </summary>
		public void AddTechFile(string rowGuid, string NodeName)
		{
			try
			{
				if (!NodeName.Contains("技术标回标文件"))
				{
					return;
				}
				string text = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid + "\\" + rowGuid;
				DataView dataView = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBTemplate_TBFileNode"].DefaultView;
				// DefaultView is the same object CheckTBFileNodes filters; this filter matches the
				// one it set before its loop.
				dataView.RowFilter = "NodeName='技术标回标文件'";
				if (dataView.Count >= 1)
				{
					byte[] buffer = dataView[0]["Content"] as byte[];
					if (buffer != null && buffer.Length != 0)
					{
						ZDUpdateContent(buffer, " and ClientGuid='" + ClientGuid + "' and  RowGuid='" + rowGuid + "' ", rowGuid);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public void ZDUpdateContent(byte[] Content, string Condition, string rowGuid)
		{
			string text = GlobalCache.Instance.CurBiaoDuan.WorkDir + "\\saveData" + "\\ZBGL_TBFileNodes\\" + ClientGuid;
			string path = text + "\\" + rowGuid;
			DirectoryOpi.Exists(text, true);
			FileOpi.Delete(path);
			byte[] contents = Content;
			File.WriteAllBytes(path, contents);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("update ZBGL_TBFileNodes set ");
			if (GlobalCache.Instance.MDBName.Equals("db.accdb"))
			{
				stringBuilder.Append(" UpContent=@OLEDBUpContent ");
				stringBuilder.Append(" where 1=1 " + Condition);
				OleDbParameter[] parameters = new OleDbParameter[1]
				{
					new OleDbParameter("@OLEDBUpContent", OleDbType.Binary)
				};
				parameters[0].Value = Content;
				new DBHelper().ExecuteSql(stringBuilder.ToString(), parameters);
			}
			else
			{
				stringBuilder.Append(" UpContent=@p0 ");
				stringBuilder.Append(" where 1=1 " + Condition);
				new DBHelper().ExecuteSql(stringBuilder.ToString(), Content);
			}
		}
	}
}
