/*
 * Holds the values of one material row. The constructor fills every stored value except IsActive,
 * and each property reads or replaces its backing field directly, with no validation, conversion
 * or change notification.
 */
using Alvorio.ZTB.Core;

namespace BrivoFen.UI
{
    public class NetMaterial
    {
        private string templateRowGuid;
        private string scanFileName;
        private string scanFileCode;
        private string netType;
        /// <summary>
        /// Nullable although the constructor takes a plain bool, so a new instance always starts
        /// with true or false here.
        /// </summary>
        private bool? isSelect;
        private int xuHao;
        private string remark;
        private string headClass;
        /// <summary>
        /// A public field rather than a property; the constructor never sets it, so every instance
        /// starts as true until a caller clears it.
        /// </summary>
        public bool IsActive = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public NetMaterial(int _xuahao, string _templateRowGuid, string _scanFileName, string _scanFileCode, string _netType, bool _isSelect, string _remark,string _headClass)
        {
            // Each argument is stored exactly as passed. Null or empty strings are kept, so code
            // reading these properties must handle them itself.
            xuHao = _xuahao;
            templateRowGuid = _templateRowGuid;
            scanFileName = _scanFileName;
            scanFileCode = _scanFileCode;
            netType = _netType;
            isSelect = _isSelect;
            remark = _remark;
            headClass=_headClass;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int XuHao
        {
            get
            {
                return xuHao;
            }
            set
            {
                xuHao = value;
            }
        }
        /// <summary>
        /// 模板编码
        /// </summary>
        public string TemplateRowGuid
        {
            get
            {
                return templateRowGuid;
            }
            set
            {
                templateRowGuid = value;
            }
        }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string ScanFileName
        {
            get
            {
                return scanFileName;
            }
            set
            {
                scanFileName = value;
            }
        }
        /// <summary>
        /// 材料编码
        /// </summary>
        public string ScanFileCode
        {
            get
            {
                return scanFileCode;
            }
            set
            {
                scanFileCode = value;
            }
        }
        /// <summary>
        /// 材料类型
        /// </summary>
        public string NetType
        {
            get
            {
                return netType;
            }
            set
            {
                netType = value;
            }
        }
        /// <summary>
        /// 是否上传
        /// </summary>
        public bool? IsSelect
        {
            get
            {
                return isSelect;
            }
            // Accepts null, which gives a third state besides true and false that the constructor
            // cannot produce.
            set
            {
                isSelect = value;
            }
        }
        /// <summary>
        /// 附属类型
        /// </summary>
        public string HeadClass
        {
            get
            {
                return headClass;
            }
            // Like the other setters, this overwrites the constructor's value without any check,
            // so the value can change at any time after construction.
            set
            {
                headClass = value;
            }
        }
    }
}
