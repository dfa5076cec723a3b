using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using BrivoFen.Bizlogic.AccessDAL;

namespace BrivoFen.Bizlogic.Logic
{
    public partial class BSTool
    {
        /// <summary>True when both contents have the same SHA-1 digest.</summary>
        public static bool CheckIsSameByHash(byte[] newBytes, byte[] oldBytes)
        {
            using (SHA1 sha = SHA1.Create())
                return sha.ComputeHash(newBytes).SequenceEqual(sha.ComputeHash(oldBytes ?? new byte[0]));
        }

        /// <summary>
        /// The project's values by the names the template's form pages give their system fields
        /// (项目名称, 标段编号, 招标人…), from the project's bid section; null while it has none.
        /// </summary>
        public static Dictionary<string, string> GetInitFormData()
        {
            DataView dv = new DB_BiaoDuanInfo().Select("");
            if (dv.Count == 0)
                return null;
            string[,] fields = { { "项目名称", "ProjectName" }, { "项目编号", "ProjectNo" }, { "标段名称", "BiaoDuanName" }, { "标段编号", "BiaoDuanNo" },
                { "招标人", "JianSheDanWei" }, { "招标代理", "DaiLiName" }, { "资金来源", "ZhiJinSource" }, { "经办人联系电话", "ZBDLContact" },
                { "招标范围内容", "ZBDetail" }, { "项目地点", "JianSheDiDian" }, { "招标方式", "ZhaoBiaoFangShi" }, { "工程总投资", "TouZiGuSuan" },
                { "开工日期", "KaiGongDate" }, { "竣工日期", "JunGongDate" }, { "建设单位单位地址", "JianSheAddress" } };
            Dictionary<string, string> data = new Dictionary<string, string>();
            for (int i = 0; i < fields.GetLength(0); i++)
                data.Add(fields[i, 0], Convert.ToString(dv[0][fields[i, 1]]));
            return data;
        }
    }
}
