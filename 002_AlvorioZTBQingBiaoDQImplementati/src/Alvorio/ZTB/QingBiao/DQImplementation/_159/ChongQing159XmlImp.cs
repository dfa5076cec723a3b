/*
 * Validates an area-159 bid XML file against the decrypted tender file. QDImportCheck first
 * requires the first File element's Checksum attribute to read "ChongQing". CheckKzjandTB then
 * collects the col0 and col1 attribute pairs of every CL.PatternAndPrice and CL.PriceComponent
 * element from both files. CompareDataTableNew compares them group by group and writes any
 * mismatch text into the shared info field. QDImportCheck returns that field, and an empty string
 * means the file passed.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using DelSole.DotZLibCompressor;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.XCE;
using System.Data;
using static Alvorio.ZTB.QingBiao.Common.TBContext;

namespace Alvorio.ZTB.QingBiao.DQImplementation._159
{
    /// <summary>
    /// 重庆市159 XML的后置机验证
    /// </summary>
    [AreaIdent("159", "", "", "", "", "")]
    class ChongQing159XmlImp : QDCommon
    {
        /// <summary>
        /// Shared result buffer: QDImportCheck clears it, and each CompareDataTableNew call
        /// overwrites it.
        /// </summary>
        public string info = "";
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            // Clearing here stops a message left by an earlier call from being returned.
            info = "";
           
                XMLPath = ComFunction.GetEconTBFile((EconType)Convert.ToInt32(context.QDType), XMLPath, Econ.TB);
                XmlDocument xmldoc = new XmlDocument();
                XmlReader reader = XmlReader.Create(XMLPath);
                string ChecksumStr = string.Empty;
                // Reading stops at the first File element; later File elements are never examined.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "File")
                    {
                        // Only the first File element is read. If it has no Checksum attribute,
                        // the missing value is treated as empty and rejected below.
                        ChecksumStr = reader.GetAttribute("Checksum") ?? string.Empty;
                        if (ChecksumStr != string.Empty) { break; }
                        else return "投标文件格式与不正确，请致电（400-818-511）咨询";
                    }
                }
                // If no File element exists, ChecksumStr stays empty, and the region-mismatch
                // message is returned here.
                if (ChecksumStr != "ChongQing") { return "您所上传的投标文件格式与实际地区不符，请核实"; }

                // Its outcome reaches the caller only through info.
                CheckKzjandTB(context.ZBDecryptQDPath, XMLPath);
            
            return info;
        }


        /// <summary>
        /// Rows are kept in document order, one table per element name and file, because the
        /// comparison below matches rows by position.
        /// </summary>
        private bool CheckKzjandTB(string kzjpath, string filePath)
        {
            XmlReader readerkzj = XmlReader.Create(kzjpath);
            XmlReader readertb = XmlReader.Create(filePath);

            DataTable dtkzflzb = new DataTable();
            dtkzflzb.Columns.Add("col0");
            dtkzflzb.Columns.Add("col1");

            DataTable dtkzfltb = new DataTable();
            dtkzfltb.Columns.Add("col0");
            dtkzfltb.Columns.Add("col1");



            DataTable dtkzflzhb = new DataTable();
            dtkzflzhb.Columns.Add("col0");
            dtkzflzhb.Columns.Add("col1");

            DataTable dtkzfltbh = new DataTable();
            dtkzfltbh.Columns.Add("col0");
            dtkzfltbh.Columns.Add("col1");

            DataView dvkzflzb = dtkzflzb.DefaultView;
            DataView dvkzfltb = dtkzfltb.DefaultView;
            while (readerkzj.Read())
            {
                if (readerkzj.NodeType == XmlNodeType.Element && readerkzj.Name == "CL.PatternAndPrice")
                {
                    DataRow dr = dvkzflzb.Table.NewRow();
                    // Each matched element must have both attributes; a missing one gives null,
                    // and ToString then throws.
                    dr["col0"] = readerkzj.GetAttribute("col0").ToString();
                    dr["col1"] = readerkzj.GetAttribute("col1").ToString();
                    dvkzflzb.Table.Rows.Add(dr);
                }

                if (readerkzj.NodeType == XmlNodeType.Element && readerkzj.Name == "CL.PriceComponent")
                {
                    DataRow dr = dvkzfltb.Table.NewRow();
                    dr["col0"] = readerkzj.GetAttribute("col0").ToString();
                    dr["col1"] = readerkzj.GetAttribute("col1").ToString();
                    dvkzfltb.Table.Rows.Add(dr);
                }
            }
            dvkzflzb.Table.AcceptChanges();
            // ToTable copies the unfiltered default view, so the copy has every row in insertion
            // order.
            DataTable dtgcxmkzflzb = dvkzflzb.ToTable();
            dvkzfltb.Table.AcceptChanges();
            DataTable dtgcxmkzfltb = dvkzfltb.ToTable();


            DataView dvkzflzhb = dtkzflzhb.DefaultView;
            DataView dvkzfltbh = dtkzfltbh.DefaultView;

            while (readertb.Read())
            {
                if (readertb.NodeType == XmlNodeType.Element && readertb.Name == "CL.PatternAndPrice")
                {
                    DataRow dr = dvkzflzhb.Table.NewRow();
                    dr["col0"] = readertb.GetAttribute("col0").ToString();
                    dr["col1"] = readertb.GetAttribute("col1").ToString();
                    dvkzflzhb.Table.Rows.Add(dr);
                }

                if (readertb.NodeType == XmlNodeType.Element && readertb.Name == "CL.PriceComponent")
                {
                    DataRow dr = dvkzfltbh.Table.NewRow();
                    dr["col0"] = readertb.GetAttribute("col0").ToString();
                    dr["col1"] = readertb.GetAttribute("col1").ToString();
                    dvkzfltbh.Table.Rows.Add(dr);
                }
            }
            dvkzflzhb.Table.AcceptChanges();
            DataTable dttbkzflzhb = dvkzflzhb.ToTable();
            dvkzfltbh.Table.AcceptChanges();
            DataTable dttbkzfltbh = dvkzfltbh.ToTable();
            // CompareDataTableNew resets info, so the price-component check runs only after the
            // pattern check passes; a pattern failure's message is not overwritten.
            if (!CompareDataTableNew(dtgcxmkzflzb, dttbkzflzhb,"CL.PatternAndPrice")) return false;

            if (!CompareDataTableNew(dtgcxmkzfltb, dttbkzfltbh,"CL.PriceComponent")) return false;
    
       
            return true;
        }

        /// <summary>
        /// dtA comes from the tender file and dtB from the bid file. Rows are compared only by
        /// position, with no key lookup.
        /// </summary>
        private bool CompareDataTableNew(DataTable dtA, DataTable dtB, string duiBiXiang)
        {
            info = "";
          
            if (dtA.Rows.Count == dtB.Rows.Count) 
            {

                // Example: if row 2 is ("3","x") in dtA and ("3","y") in dtB, the col1 branch adds
                // one fragment for each side. The loop keeps going, so every mismatching row is
                // reported.
                for (int i = 0; i < dtA.Rows.Count; i++)
                {
                    if (!Convert.ToString(dtA.Rows[i][0]).Equals(Convert.ToString(dtB.Rows[i][0])))
                    {
                        info += "第【" + Convert.ToString(dtA.Rows[i][0]) + "】条" + Convert.ToString(dtA.Rows[i][1]) + "数据不相同；";
                        info += "第【" + Convert.ToString(dtB.Rows[i][0]) + "】条" + Convert.ToString(dtB.Rows[i][1]) + "数据不相同；";
                    }
                    else if (!Convert.ToString(dtA.Rows[i][1]).Equals(Convert.ToString(dtB.Rows[i][1])))
                    {
                        info += "第【" + Convert.ToString(dtA.Rows[i][0]) + "】条" + Convert.ToString(dtA.Rows[i][1]) + "数据不相同；";
                        info += "第【" + Convert.ToString(dtB.Rows[i][0]) + "】条" + Convert.ToString(dtB.Rows[i][1]) + "数据不相同；";
                    }
                }
                // Any collected fragment means failure, and the fragments are wrapped in the
                // explanatory message.
                if (!string.IsNullOrEmpty(info))
                {
                    info = "您的投标文件中的" + duiBiXiang + "数据与中电金信投标文件制作系统生成的数据不一致：" + info + "请检查。";
                    return false;
                }
                 return true;
                
            
        }
        // Reached only when the counts differ. Example: 5 tender rows against 4 bid rows gives a
        // message quoting both counts, and no rows are compared.
        info = "您的投标文件中的" + duiBiXiang + "数据条数与中电金信投标文件制作系统生成的不一致，中电金信系统生成的" + duiBiXiang + "条数为" + dtA.Rows.Count.ToString() + "条，您的投标文件中" + duiBiXiang + "条数为" + dtB.Rows.Count.ToString() + "条；";
            return false;
        }


    }
}
