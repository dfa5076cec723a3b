/*
 * Holds the settings of one node: its name, code, sort key, order number, whether it is required
 * and needed, a template row GUID and a view file, plus display and scan options set later. The
 * constructor fills the first group; the rest stay at their defaults (null, or false for the scan
 * flag) until a setter runs. Each property reads and writes one backing field, and the public
 * fields share that storage, so a write through either is seen by both.
 */
namespace BrivoFen.UI
{
	public class TBFileNode
	{
		public TBFileNode(string _sort, double _xuHao, string _nodeName, string _isMustReq, bool _isNeed, string _templateRowGuid, string _nodeCode, string _viewFile)
		{
			// These empty-string defaults are replaced by the assignments below, so a null
			// argument still leaves its field null.
			bool flag = this.templateRowGuid == null;
			if (flag)
			{
				this.templateRowGuid = "";
			}
			bool flag2 = this.nodeName == null;
			if (flag2)
			{
				this.nodeName = "";
			}
			bool flag3 = this.nodeCode == null;
			if (flag3)
			{
				this.nodeCode = "";
			}
			bool flag4 = this.sort == null;
			if (flag4)
			{
				this.sort = "";
			}
			bool flag5 = this.isMustReq == null;
			if (flag5)
			{
				this.isMustReq = "";
			}
			this.sort = _sort;
			this.xuHao = _xuHao;
			this.nodeName = _nodeName;
			this.isMustReq = _isMustReq;
			// The bool argument is wrapped, so IsNeed is not null right after construction, though
			// its setter can later store null.
			this.isNeed = new bool?(_isNeed);
			this.templateRowGuid = _templateRowGuid;
			this.nodeName = _nodeName;
			this.nodeCode = _nodeCode;
			this.viewFile = _viewFile;
		}

		public bool? IsNeed
		{
			get
			{
				return this.isNeed;
			}
			set
			{
				this.isNeed = value;
			}
		}

		public string IsMustReq
		{
			get
			{
				return this.isMustReq;
			}
			set
			{
				this.isMustReq = value;
			}
		}

		public double XuHao
		{
			get
			{
				return this.xuHao;
			}
			set
			{
				this.xuHao = value;
			}
		}

		public string Sort
		{
			get
			{
				return this.sort;
			}
			set
			{
				this.sort = value;
			}
		}

		public string TemplateRowGuid
		{
			get
			{
				return this.templateRowGuid;
			}
			set
			{
				this.templateRowGuid = value;
			}
		}

		public string NodeName
		{
			get
			{
				return this.nodeName;
			}
			set
			{
				this.nodeName = value;
			}
		}

		public string IsNeedQianZhang
		{
			get
			{
				return this.isNeedQianZhang;
			}
			set
			{
				this.isNeedQianZhang = value;
			}
		}

		public string DisplayType
		{
			get
			{
				return this.displayType;
			}
			set
			{
				this.displayType = value;
			}
		}

		public bool IsNeedScanFile
		{
			get
			{
				return this.isNeedScanFile;
			}
			set
			{
				this.isNeedScanFile = value;
			}
		}

		public string Content_ContentType
		{
			get
			{
				return this.contentContentType;
			}
			set
			{
				this.contentContentType = value;
			}
		}

		public string NodeCode
		{
			get
			{
				return this.nodeCode;
			}
			set
			{
				this.nodeCode = value;
			}
		}

		public string ViewFile
		{
			get
			{
				return this.viewFile;
			}
			set
			{
				this.viewFile = value;
			}
		}

		public string FileCatalog
		{
			get
			{
				return this.fileCatalog;
			}
			set
			{
				this.fileCatalog = value;
			}
		}

		/// <summary>
		/// Public fields behind the constructor's properties; since the setters only assign,
		/// writing a field directly has the same effect as writing its property.
		/// </summary>
		public string templateRowGuid;

		public string nodeName;

		public string nodeCode;

		public string sort;

		public double xuHao;

		public string isMustReq;

		public bool? isNeed;

		public string viewFile;

		private string isNeedQianZhang;

		private string displayType;

		private bool isNeedScanFile;

		private string contentContentType;

		private string fileCatalog;
	}
}
