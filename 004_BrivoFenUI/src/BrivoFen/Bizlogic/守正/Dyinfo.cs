/*
 * Creates the next Q&A round (答疑) and clones the setup data of the previous round into it. The
 * source key is the latest round's DyGuid, or the current section's BiaoDuanGuid when no round
 * exists yet. The new DyGuid becomes the ClientGuid of every cloned row. Evaluation parameters,
 * scoring points and disqualification clauses are cloned per section, followed by the bid-file
 * structure, other materials, scan requirements, bid-opening items, the goods list and
 * attachments. Progress goes to GlobalCache events, and any failure deletes the half-built round
 * through DeleteDy before rethrowing.
 */
using System;
using System.Linq;
using System.Text;

using BrivoFen.Bizlogic.Logic;
using System.Data;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Resource;
using BrivoFen.Bizlogic.Model;
using ZtbBizlogic;
using BrivoFen.Bizlogic.ServiceReference;
using System.IO;
using AlvorioWinLib.Common.Zip;
using BrivoFen.UI.MIREVEX;
using BrivoFen.Bizlogic.Exchange;

namespace BrivoFen.Bizlogic.守正
{
    public class Dyinfo : Logic.Dyinfo
    {
        /// <summary>
        /// 新增答疑
        /// </summary>
        /// <returns></returns>
        public override ZBGL_DyList NewDy()
        {
            // This GUID is both the new round's DyGuid and the ClientGuid that all cloned rows
            // below are re-keyed to.
            string strNewGuid = Guid.NewGuid().ToString();
            int iDyNum = 0;
            string strLastClientGuid = "";
            string strMsg = "招标文件";
            // Sorting by DyNum descending makes row 0 the latest round; for example, if the latest
            // DyNum is 2, the new round gets 3 and copies from round 2's DyGuid.
            DataTable dtLastDy = new DB_ZBGL_DyList().GetList(" 1=1 order by  DyNum desc").Tables[0];
            if (dtLastDy.Rows.Count > 0)
            {
                iDyNum = Convert.ToInt32(dtLastDy.Rows[0]["DyNum"]);
                strLastClientGuid = dtLastDy.Rows[0]["DyGuid"].ToString();
                // strMsg names the source document in the error texts below, built from the
                // previous round number.
                strMsg = "第" + ComFunction.GetChsNum(iDyNum) + "次答疑";
            }
            else
            {
                // With no earlier round, the first round copies from the section itself and is
                // numbered 1.
                strLastClientGuid = GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid;
            }
            try
            {
                ZBGL_DyList dyInfo = new ZBGL_DyList();
                dyInfo.DyGuid = strNewGuid;
                dyInfo.Dynum = iDyNum + 1;
                dyInfo.CreateDate = System.DateTime.Now;
                // The round row is inserted before any check runs, so every later throw depends on
                // the catch block's DeleteDy to remove it.
                new DB_ZBGL_DyList().Add(dyInfo);
                //1 检查文件是否有生成
                bool isContinue = false;
                // The first round requires a generated tender document under the section; later
                // rounds require the supplementary tender document attached to the previous round.
                if (iDyNum == 0)
                {
                    isContinue = new DB_ZHGL_AttachInfo_YeWu().Exists(" And ClientGuid='" + strLastClientGuid + "' And ClientType='" + GlobalParams.SF_招标文件 + "' ");
                }
                else
                {
                    isContinue = new DB_ZHGL_AttachInfo_YeWu().Exists(" And ClientGuid='" + strLastClientGuid + "' And ClientType='" + GlobalParams.SF_补充招标文件 + "' ");
                }
                if (!isContinue)
                {
                    throw new EpToolException(string.Format("{0}并没生成，无法进行下一步操作！", strMsg), EpToolException.ExceptionType.NoPass);
                }
                if (!GlobalCache.Instance.IsOnlyQDFB())
                {
                    //2 评标办法
                    DataView dvBiaoDuan = new DB_BiaoDuanInfo().Select("");
                    //是否需要标段查
                    bool isNeedBD = true;
                    for (int i = 0; i < dvBiaoDuan.Count; i++)
                    {
                        string strLastBiaoDuanGuid = strLastClientGuid;
                        string strCurBiaDuanGuid = strNewGuid;
                        // Per-section parameters are keyed as source GUID plus "_" plus a 1-based
                        // index, e.g. "abc_2" for the second section; if that key is missing, the
                        // unkeyed GUID is tried and per-section keying is switched off.
                        PingBiao_Parameter prameter1 = new DB_PingBiao_Parameter().GetModel(strLastClientGuid + "_" + (i + 1));
                        if (prameter1 == null)
                        {
                            prameter1 = new DB_PingBiao_Parameter().GetModel(strLastClientGuid);
                            isNeedBD = false;
                        }
                        if (prameter1 == null)
                            throw new EpToolException(string.Format("{0}标段【" + dvBiaoDuan[i]["BiaoDuanName"].ToString() + "】并没设置评标办法，无法进行下一步操作！", strMsg), EpToolException.ExceptionType.NoPass);
                        // 进度条
                        GlobalCache.Instance.OnInitProcessBar("新建答疑", "评标办法复制中", 100, 0, ProcessEventArgs.SowType.NonVisual);

                        if (isNeedBD)
                        {
                            strLastBiaoDuanGuid = strLastBiaoDuanGuid + "_" + (i + 1);
                            strCurBiaDuanGuid = strCurBiaDuanGuid + "_" + (i + 1);
                        }
                        // The loaded model is re-keyed to the new GUID and inserted as a fresh
                        // row; RowGuid equals ClientGuid here.
                        prameter1.ClientGuid = strCurBiaDuanGuid;
                        prameter1.RowGuid = strCurBiaDuanGuid;
                        new DB_PingBiao_Parameter().Add(prameter1);
                        GlobalCache.Instance.OnProcess("评分点复制中", 10);
                        // 评标点
                        new DB_PingBiao_PFD().Copy(strLastBiaoDuanGuid, strCurBiaDuanGuid);

                        GlobalCache.Instance.OnProcess("废标条款复制中", 25);
                        // 废标条款
                        new DB_PingBiao_ZB_FBTK().Copy(strLastBiaoDuanGuid, strCurBiaDuanGuid);
                        // The unkeyed rule set is shared by all sections, so it is copied once.
                        if (!isNeedBD)
                            break;
                    }
                }
                GlobalCache.Instance.OnProcess("投标文件组成复制中", 45);
                // The template's menu table decides the bid-file structure storage: if a
                // TBFileNodes2 page exists, that table is cloned; otherwise the local Copy below
                // clones ZBGL_TBFileNodes.
                DataView dvMenu = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["ZBGL_MenuManage"].DefaultView;
                dvMenu.RowFilter = "  ModuleUrl='../ZtbFile/TBFileNodes2.aspx'";
                if (dvMenu.Count > 0)
                {
                    // 投标文件组成2
                    new DB_ZBGL_TBFileNodes2().Copy(strLastClientGuid, strNewGuid);
                }
                else
                {
                    Copy(strLastClientGuid, strNewGuid);
                }
                GlobalCache.Instance.OnProcess("投标文件其他材料复制中", 65);
                // 投标文件其他材料
                new DB_ZBGL_TBFileOtherNodes().Copy(strLastClientGuid, strNewGuid);

                GlobalCache.Instance.OnProcess("投标所需扫描件复制中", 75);
                // 投标所需扫描件
                new DB_ZBGL_ZtbScanFile().Copy(strLastClientGuid, strNewGuid);

                GlobalCache.Instance.OnProcess("关联附件复制中", 85);
                if (!GlobalCache.Instance.IsOnlyQDFB())
                {
                    DataView dvBiaoDuan = new DB_BiaoDuanInfo().Select("");
                    //是否需要标段查
                    bool isNeedBD = true;
                    for (int i = 0; i < dvBiaoDuan.Count; i++)
                    {
                        string strLastBiaoDuanGuid = strLastClientGuid;
                        string strCurBiaDuanGuid = strNewGuid;
                        // The parameter lookup is repeated only to decide between keyed and
                        // unkeyed copying for the bid-opening items; a missing parameter is not an
                        // error here.
                        PingBiao_Parameter prameter1 = new DB_PingBiao_Parameter().GetModel(strLastClientGuid + "_" + (i + 1));
                        if (prameter1 == null)
                        {
                            isNeedBD = false;
                        }
                        if (isNeedBD)
                        {
                            strLastBiaoDuanGuid = strLastBiaoDuanGuid + "_" + (i + 1);
                            strCurBiaDuanGuid = strCurBiaDuanGuid + "_" + (i + 1);
                        }
                        new DB_KBInfoSet().Copy(strLastBiaoDuanGuid, strCurBiaDuanGuid);
                        if (!isNeedBD)
                            break;
                    }
                }
                else
                {
                    // Without sections, the bid-opening items are copied once under the plain
                    // GUIDs.
                    new DB_KBInfoSet().Copy(strLastClientGuid, strNewGuid);

                }
                // The goods list is copied under the plain GUIDs in both modes.
                new DB_HWQingDan().Copy(strLastClientGuid, strNewGuid);
                GlobalCache.Instance.OnProcess("开标一览表复制中", 90);

                // Progress reports 100 before the attachment copy; that copy skips the
                // supplementary tender document and the Q&A body types, so the new round does not
                // inherit those files.
                GlobalCache.Instance.OnProcess("", 100);

                // 关联附件
                new DB_ZHGL_AttachInfo_YeWu().Copy(strLastClientGuid, strNewGuid, " And ClientType <> '" + GlobalParams.SF_补充招标文件 + "' And ClientType <> '" + GlobalParams.SF_答疑Word正文
                    + "'And ClientType <> '" + GlobalParams.SF_答疑Word正文 + "'  And ClientType <> '" + GlobalParams.SF_答疑正文 + "'");

                return dyInfo;
            }
            catch (Exception exp)
            {
                // Removes the round inserted above so that a failed creation leaves no numbered
                // round behind.
                DeleteDy(strNewGuid);
                throw exp;
            }
        }

        #region 投标文件组成
        /// <summary>
        /// Clones bid-file structure rows from one ClientGuid to another, gives each clone a new
        /// RowGuid, and copies the stored files for that ClientGuid.
        /// </summary>
        public void Copy(string strLastClientGuid, string strNewGuid)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" Insert Into ZBGL_TBFileNodes(NodeName,NodeCode,IsNeed,OrderNo,TemplateRowGuid,IsMustReq,ClientGuid,UpContent,IsNeedQianZhang,FileCatalog,DisplayType) ");
            // RowGuid is not in the column list, so the cloned rows do not carry the source
            // RowGuids; the loop below assigns each one a new GUID.
            sbSql.Append(" select NodeName,NodeCode,IsNeed,OrderNo,TemplateRowGuid,IsMustReq,'" + strNewGuid + "',UpContent,IsNeedQianZhang,FileCatalog,DisplayType");
            sbSql.Append(" FROM ZBGL_TBFileNodes Where ClientGuid='" + strLastClientGuid + "'");
            new DBHelper().ExecuteSql(sbSql.ToString());

            DBHelper dbHelper = new DBHelper();
            // This selects by the new ClientGuid, so it assumes the GUID was unused before the
            // insert; otherwise older rows would be given new RowGuids too.
            DataTable dt = dbHelper.Query_Table("Select RowGuid,Row_ID From ZBGL_TBFileNodes Where ClientGuid='" + strNewGuid + "'");
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strRowGuid = null, strSql = null;
                    Guid tester = Guid.NewGuid();
                    strRowGuid = tester.ToString();
                    strSql = "Update ZBGL_TBFileNodes Set RowGuid='" + strRowGuid + "' Where Row_ID=" + System.Convert.ToInt32(row["Row_ID"]);
                    try
                    {
                        dbHelper.ExecuteSql(strSql);
                    }
                    catch (System.Exception ex)
                    {
                        // Only the message is carried into the new exception, and rows updated
                        // before the failure keep their new GUIDs.
                        throw new System.Exception(ex.Message);
                    }
                }
            }
            // Node files are stored under WorkDir\saveData\ZBGL_TBFileNodes\<ClientGuid>, so each
            // round has its own folder.
            string strLastFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData\ZBGL_TBFileNodes\" + strLastClientGuid;
            string strCurFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + @"\saveData\ZBGL_TBFileNodes\" + strNewGuid;
            DirectoryOpi.Exists(strCurFilePath, true);
            if (Directory.Exists(strLastFilePath))
            {
                foreach (var item2 in Directory.GetFiles(strLastFilePath))
                {
                    // Files are copied with their names unchanged and overwrite an existing
                    // target.
                    File.Copy(item2, Path.Combine(strCurFilePath, Path.GetFileName(item2)), true);
                }
            }
            // When CheckFB is true, technical-bid return files are matched by NodeName between the
            // old and new rows and copied from the old RowGuid's file name to the new one.
            if (new QUAROVOExpandMenthod().CheckFB())
            {
                //复制技术标回标文件
                DataView view1 = new DBHelper().ExecuteDataView("Select RowGuid,Row_ID,NodeName From ZBGL_TBFileNodes Where ClientGuid='" + strLastClientGuid + "'");
                DataView view2 = new DBHelper().ExecuteDataView("Select RowGuid,Row_ID,NodeName From ZBGL_TBFileNodes Where ClientGuid='" + strNewGuid + "'");
                foreach (DataRowView row in view2)
                {
                    // The filter keeps the old rows with the same NodeName, and the first match
                    // supplies the source RowGuid.
                    view1.RowFilter = "NodeName='" + row["NodeName"]?.ToString() + "'";
                    if (row["NodeName"].ToString().Contains("技术标回标文件") && view1.Count>0)
                    {
                        string strLastFileRowguid = strLastFilePath + "\\" + view1[0]["RowGuid"]?.ToString();
                        if (File.Exists(strLastFileRowguid))
                        {
                            string strRowGuid = strCurFilePath + "\\" + row["RowGuid"].ToString() ;
                            // This File.Copy has no overwrite flag, so it throws if a file with
                            // the new RowGuid's name already exists.
                            File.Copy(strLastFileRowguid, strRowGuid);
                        }
                    }
                }

            }
        }
        #endregion
    }
}
