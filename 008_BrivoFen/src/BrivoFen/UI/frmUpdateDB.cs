/*
 * Brings an unpacked project database up to the table and column layout of the built-in reference
 * database. The user picks a project archive with the select button; the update button checks that
 * the file exists and calls DoCompare. DoCompare unzips the archive to a temp folder and compares
 * its tables and columns with those of DBHelper(1). It then adds what is missing, zips the result
 * and copies it next to the original, reporting progress through GlobalCache.Instance while it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CCWin.SkinClass;
using Alvorio.CtlSkin;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
	public class frmUpdateDB : BaseForm
	{
		public frmUpdateDB()
		{
			this.InitializeComponent();
		}

		private void DoCompare(string strProjectDBPath)
		{
			GlobalCache.Instance.OnInitProcessBar("更新数据文件结构", strProjectDBPath, 100, 10, ProcessEventArgs.SowType.Execute);
			GlobalCache.Instance.OnProcess("正在创建临时目录", 10);
			FileInfo fileInfo = new FileInfo(strProjectDBPath);
			// A name whose last dot is at index 0 or missing, such as ".epzip" or "plan", has no
			// base name and is rejected.
			bool flag = fileInfo.Name.LastIndexOf(".") < 1;
			if (flag)
			{
				MessageBox.Show("请选择正确的项目文件");
			}
			else
			{
				string tempDir = FileOpi.GetSysTempDir();
				string nameWithoutExtend = fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf("."));
				// The archive is unpacked into a folder in the system temp directory named after
				// the file without its extension, so plan.epzip goes to a folder called plan.
				string tmpPath = tempDir + "\\" + nameWithoutExtend;
				FileOpi.CreateDir(tmpPath, false);
				new ZipFile().UnZipFile(strProjectDBPath, tmpPath + "\\", "");
				string mdbPath = tmpPath + "\\" + GlobalCache.Instance.MDBName;
				bool flag2 = !File.Exists(mdbPath);
				if (flag2)
				{
					EpMsgBox.ShowError("解压缩数据文件出错，请确认该项目文件正确");
				}
				else
				{
					GlobalCache.Instance.OnProcess("正在获取参考数据结构", 30);
					// Only base tables of the unpacked database are listed; an empty list means
					// the file could not be read and aborts with an exception rather than a
					// message box.
					DataView tableDV = new DBHelper(mdbPath).Query_Table("select TABLE_NAME from information_schema.tables where TABLE_TYPE='BASE TABLE'").DefaultView;
					bool flag3 = tableDV.Count == 0;
					if (flag3)
					{
						throw new EpToolException("获取数据出错，请确认数据文件可用", EpToolException.ExceptionType.Internal);
					}
					// Only the project's first table is looked up in the reference database
					// DBHelper(1), as a user table. Single quotes are doubled to keep the name inside
					// the SQL literal.
					bool flag4 = !new DBHelper(1).Exists(" select 1 from [sysobjects] where Id = object_id(N'" + tableDV[0]["TABLE_NAME"].ToString().Replace("'", "''") + "') and OBJECTPROPERTY(Id,N'IsUserTable') = 1");
					if (flag4)
					{
						EpMsgBox.ShowError("系统内置参考数据文件(" + tableDV[0]["TABLE_NAME"].ToString() + ")不存在，请至官方网站重新下载");
					}
					else
					{
						GlobalCache.Instance.OnProcess("正在获取传入数据结构", 40);
						// Both table lists are narrowed to TYPE='TABLE'; the project view's filter
						// is then replaced per reference table to test whether that name exists.
						DataView tableView_ref = new DBHelper(1).GetTables().DefaultView;
						tableView_ref.RowFilter = "TYPE='TABLE'";
						DataView tableDV_project = new DBHelper(mdbPath).GetTables().DefaultView;
						tableDV_project.RowFilter = "TYPE='TABLE'";
						// Records whether any table or column was added; it decides below whether
						// a new file is written.
						bool flag5 = false;
						foreach (DataRowView row in tableView_ref)
						{
							tableDV_project.RowFilter = "TABLE_NAME='" + row["TABLE_NAME"]?.ToString() + "'";
							GlobalCache.Instance.OnProcess(row["TABLE_NAME"].ToString(), 70);
							bool flag6 = tableDV_project.Count == 0;
							if (flag6)
							{
								flag5 = true;
								// The table is created with the reference table's first column only.
								// The column loop below adds the others, because they do not exist yet.
								new DBHelper(mdbPath).ExecuteSql("create table " + row["TABLE_NAME"]?.ToString() + " (" + new DBHelper(1).GetColumns(row["TABLE_NAME"].ToString()).Rows[0]["COLUMN_NAME"] + ")");
							}
							DataView columnView_ref = new DBHelper(1).GetColumns(row["TABLE_NAME"].ToString()).DefaultView;
							DataView columnsDV_project = new DBHelper(mdbPath).GetColumns(row["TABLE_NAME"].ToString()).DefaultView;
							string columnItem = "";
							List<string> lstSql = new List<string>();
							foreach (DataRowView row_column in columnView_ref)
							{
								columnsDV_project.RowFilter = "COLUMN_NAME='" + row_column["COLUMN_NAME"]?.ToString() + "'";
								bool flag7 = columnsDV_project.Count == 0;
								if (flag7)
								{
									flag5 = true;
									// The column type is the OleDbType name for the reference
									// DATA_TYPE, adjusted for a few codes: 130 appends the size,
									// so size 50 gives (50); 129 becomes LONGTEXT; 72 becomes
									// LONGTEXT only for the TEMPLATEROWGUID column; 131 appends
									// size and scale, such as (18,4).
									columnItem = Enum.GetName(typeof(OleDbType), row_column["DATA_TYPE"]);
									string text = row_column["DATA_TYPE"].ToString();
									if (text == "130")
									{
										columnItem = columnItem + "(" + row_column["COLUMN_SIZE"].ToString() + ")";
									}
									else if (text == "129")
									{
										columnItem = "LONGTEXT";
									}
									else if (text == "72")
									{
										if (row_column["COLUMN_NAME"].ToString() == "TEMPLATEROWGUID")
										{
											columnItem = "LONGTEXT";
										}
									}
									else if (text == "131")
									{
										columnItem = columnItem + "(" + row_column["COLUMN_SIZE"].ToString() + "," + row_column["NUMERIC_SCALE"].ToString() + ")";
									}
									lstSql.Add(string.Concat(new string[]
									{
										"alter table ",
										row["TABLE_NAME"]?.ToString(),
										" add ",
										row_column["COLUMN_NAME"]?.ToString(),
										" ",
										columnItem,
										" "
									}));
								}
							}
							// Each table's ALTER statements go to ExecuteSqlTran as one array,
							// which is empty when no column was missing.
							new DBHelper(mdbPath).ExecuteSqlTran(lstSql.ToArray());
						}
						GlobalCache.Instance.OnProcess("正在提交更新", 90);
						// With nothing added, no archive is built and the original file is left as
						// it is.
						bool flag10 = !flag5;
						if (flag10)
						{
							EpMsgBox.ShowInformation("当前已经是最新，不需要更新！");
						}
						else
						{
							// The archive is expected at the database path plus ".epzip", which is
							// the file copied below.
							new ZipFile().Zip(new string[]
							{
								mdbPath
							});
							string arc = mdbPath + ".epzip";
							string newProjectFile = Path.Combine(fileInfo.DirectoryName, fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf(".")) + "-已更新." + GlobalParams.SaveProFileExtends);
							// "plan.epzip" becomes "plan-已更新." plus SaveProFileExtends in the same
							// folder. An earlier updated copy is overwritten.
							File.Copy(arc, newProjectFile, true);
							EpMsgBox.ShowInformation("更新成功，更新后的文件保存在：" + newProjectFile);
						}
						GlobalCache.Instance.OnInitProcessBar("", "", 100, 100, ProcessEventArgs.SowType.Execute);
					}
				}
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog op = new OpenFileDialog())
			{
				op.Filter = GlobalParams.SaveProFileFilter;
				op.RestoreDirectory = true;
				op.Multiselect = false;
				bool flag = op.ShowDialog() == DialogResult.OK;
				if (flag)
				{
					this.textBox1.Text = op.FileName;
				}
			}
		}

		private void btnFix_Click(object sender, EventArgs e)
		{
			// DoCompare only runs for a path that exists at click time.
			bool flag = File.Exists(this.textBox1.Text);
			if (flag)
			{
				this.DoCompare(this.textBox1.Text);
			}
			else
			{
				EpMsgBox.ShowError("选择的文件不存在，请重新选择");
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the path box and the two buttons on pnlMain and wires their Click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.btnSelect = new EpButton(this.components);
			this.btnFix = new EpButton(this.components);
			this.pnlMain.SuspendLayout();
			base.SuspendLayout();
			this.pnlMain.Controls.Add(this.btnFix);
			this.pnlMain.Controls.Add(this.btnSelect);
			this.pnlMain.Controls.Add(this.textBox1);
			this.pnlMain.Controls.Add(this.label1);
			this.pnlMain.Size = new Size(558, 85);
			this.label1.Location = new Point(12, 44);
			this.label1.Name = "label1";
			this.label1.Size = new Size(534, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "如果要更新项目的数据结构，需要选择程序目录的【程序数据\\内置文件\\总招标数据文件.epzip】文件再进行更新，\r\n更新后的文件为当前选择文件名称+\"-已更新\"的形式。";
			this.textBox1.Location = new Point(14, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(419, 21);
			this.textBox1.TabIndex = 1;
			this.btnSelect.BackColor = Color.FromArgb(102, 149, 223);
			this.btnSelect.BaseColor = Color.FromArgb(102, 149, 223);
			this.btnSelect.BorderColor = Color.Transparent;
			this.btnSelect.ControlState = ControlState.Normal;
			this.btnSelect.DownBack = null;
			this.btnSelect.DownBaseColor = Color.FromArgb(240, 153, 75);
			this.btnSelect.FadeGlow = false;
			this.btnSelect.FlatStyle = FlatStyle.Flat;
			this.btnSelect.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnSelect.ForeColor = Color.White;
			this.btnSelect.IsDrawBorder = false;
			this.btnSelect.IsDrawGlass = false;
			this.btnSelect.Location = new Point(444, 10);
			this.btnSelect.MouseBack = null;
			this.btnSelect.MouseBaseColor = Color.FromArgb(102, 149, 223);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.NormlBack = null;
			this.btnSelect.Radius = 4;
			this.btnSelect.Size = new Size(48, 23);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "选择";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += this.btnSelect_Click;
			this.btnFix.BackColor = Color.FromArgb(102, 149, 223);
			this.btnFix.BaseColor = Color.FromArgb(102, 149, 223);
			this.btnFix.BorderColor = Color.Transparent;
			this.btnFix.ControlState = ControlState.Normal;
			this.btnFix.DownBack = null;
			this.btnFix.DownBaseColor = Color.FromArgb(240, 153, 75);
			this.btnFix.FadeGlow = false;
			this.btnFix.FlatStyle = FlatStyle.Flat;
			this.btnFix.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnFix.ForeColor = Color.White;
			this.btnFix.IsDrawBorder = false;
			this.btnFix.IsDrawGlass = false;
			this.btnFix.Location = new Point(498, 10);
			this.btnFix.MouseBack = null;
			this.btnFix.MouseBaseColor = Color.FromArgb(102, 149, 223);
			this.btnFix.Name = "btnFix";
			this.btnFix.NormlBack = null;
			this.btnFix.Radius = 4;
			this.btnFix.Size = new Size(48, 23);
			this.btnFix.TabIndex = 3;
			this.btnFix.Text = "更新";
			this.btnFix.UseVisualStyleBackColor = true;
			this.btnFix.Click += this.btnFix_Click;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(566, 118);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Name = "frmUpdateDB";
			this.Shadow = true;
			this.Text = "更新数据文件结构";
			base.TitleText = "更新数据文件结构";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private Label label1;

		private TextBox textBox1;

		private EpButton btnSelect;

		private EpButton btnFix;
	}
}
