/*
 * Displays a PDF attachment in a FileShowCtl so it can be signed or have its signature removed,
 * then writes the resulting file back to the attachment store. Constructors find the content
 * either by attachment row guid or by client guid and client type, copy it into a Temp folder
 * under the current WorkDir, and record the key they used. The FilePath constructors skip the
 * database and point at an existing file instead. The Shown handler picks the signature type,
 * applies the view mode and opens the file in the control. AfterSign and AfterDelSign read the
 * control's output file and update the stored content through the recorded key, and FormClosing
 * closes the open file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.UI
{
  /// <summary>
  /// 查看签章内容页面。
  /// </summary>
  public partial class frmSignature : BaseForm
  {
    /// <summary>
    /// Keys of the record being shown. The attachment-guid constructors set _RowGuid and the client
    /// constructors set the client pair. The save handlers use _RowGuid whenever it is non-empty
    /// and fall back to the client pair otherwise.
    /// </summary>
    string _ClientGuid = "", _ClienType = "", _RowGuid = "";
    /// <summary>
    /// View mode handed to the control in the Shown handler; 6 matches the designer default and is
    /// replaced by the value passed to the loading constructors.
    /// </summary>
    int _PDFViewType = 6;
    /// <summary>
    /// Local PDF path opened in Shown; the database constructors build it under WorkDir//Temp, and
    /// the FilePath constructors take it as given.
    /// </summary>
    string strFilePath = "";

    public frmSignature(string AttachGuid, int PDFViewType)
    {
      InitializeComponent();

      this.Icon = BrivoFen.Resource.file.file文件签章;

      _RowGuid = AttachGuid;

      // The Temp folder must exist before File.WriteAllBytes below, which does not create missing
      // directories.
      FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

      // Example: WorkDir "D:\Work" and AttachGuid "a1" give "D:\Work//Temp//a1.pdf".
      strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + AttachGuid + ".pdf";

      byte[] bytes = new DB_ZHGL_AttachInfo_YeWu().GetContentByRowGuid(_RowGuid);

      // Fresh content overwrites the temp copy. With null or empty content, the branch below falls
      // back to an existing temp copy and throws only when that file does not exist.
      if (bytes != null && bytes.Length > 0)
      {
        File.WriteAllBytes(strFilePath, bytes);
      }
      else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
      {
        throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
      }

      _PDFViewType = PDFViewType;
    }
    private void frmSignature_Shown(object sender, EventArgs e)
    {

      DB_ZHGL_AttachInfo_YeWu insAttInfo = new DB_ZHGL_AttachInfo_YeWu();
      // Matches this attachment only when it carries a non-empty ContentSign; the guid is
      // quote-escaped because it is spliced into the filter text.
      var data = insAttInfo.Select("RowGuid ='" + EscapeSql(_RowGuid) + "' and  isnull(ContentSign,'') <>''");
      var signid = "";
      if (data.Count > 0)
      {
        signid = data[0]["ContentSign"].ToString();
      }
      // A per-attachment signature type takes precedence over the global SignatureType setting.
      if (!string.IsNullOrEmpty(signid))
      {
        pdfMain.signatureType = data[0]["ContentSign"].ToString();
      }
      else
      {
        //没找到该附件的配置情况下，取全局配置
        pdfMain.signatureType = Frame_Config.GetConfigValue("SignatureType");
      }
      pdfMain.PDFViewMode = _PDFViewType;

      pdfMain.ShowFile(strFilePath, false);
    }
    public frmSignature(string ClientGuid, string ClienType, int PDFViewType)
    {
      InitializeComponent();

      this.Icon = BrivoFen.Resource.file.file文件签章;

      _ClientGuid = ClientGuid;
      _ClienType = ClienType;

      FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

      DB_ZHGL_AttachInfo_YeWu AttInfo = new DB_ZHGL_AttachInfo_YeWu();
      // The row lookup supplies ContentHash for the temp file name, and dataAtt[0] needs at least
      // one matching row; with none, the indexer throws before any file is written.
      DataView dataAtt = AttInfo.Select("ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(ClienType) + "'");

      byte[] bytes = AttInfo.GetContentByClientGuidClientType(ClientGuid, ClienType);

      // The file is named by content hash rather than by guid, so records with the same
      // ContentHash share one temp file.
      strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + dataAtt[0]["ContentHash"] + ".pdf";


      if (bytes != null && bytes.Length > 0)
      {
        File.WriteAllBytes(strFilePath, bytes);
      }
      else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
      {
        throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
      }

      _PDFViewType = PDFViewType;
    }

    /// <summary>
    /// 是否进行二维码解密
    /// </summary>
    /// <param name="ClientGuid"></param>
    /// <param name="ClienType"></param>
    /// <param name="IsNeedErWeiTiaoMa"></param>
    /// <param name="PDFViewType"></param>
    public frmSignature(string ClientGuid, string ClienType, int PDFViewType, bool IsNeedErWeiTiaoMa)
    {
      if (IsNeedErWeiTiaoMa)//需要二维码解密
      {
        InitializeComponent();

        this.Icon = BrivoFen.Resource.file.file文件签章;

        _ClientGuid = ClientGuid;
        _ClienType = ClienType;

        // Same load sequence as the client constructor above: create the Temp folder, look up
        // ContentHash, then copy the content or fall back to an existing file.
        FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

        DB_ZHGL_AttachInfo_YeWu AttInfo = new DB_ZHGL_AttachInfo_YeWu();
        DataView dataAtt = AttInfo.Select("ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(ClienType) + "'");

        byte[] bytes = AttInfo.GetContentByClientGuidClientType(ClientGuid, ClienType);

        strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + dataAtt[0]["ContentHash"] + ".pdf";


        if (bytes != null && bytes.Length > 0)
        {
          File.WriteAllBytes(strFilePath, bytes);
        }
        else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
        {
          throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
        }

        string tmpstr = "龙华" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid + "投标人业务助手" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid.Substring(0, 20);

        //加密结果
        string strcode = FileOpi.GetMD5_Str(System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(tmpstr)));

      }
    }

    public frmSignature(string AttachGuid, int PDFViewType, bool IsNeedErWeiTiaoMa)
    {
      if (IsNeedErWeiTiaoMa)//需要二维码解密
      {
        InitializeComponent();

        this.Icon = BrivoFen.Resource.file.file文件签章;

        _RowGuid = AttachGuid;

        // Same load sequence as the first attachment-guid constructor, keyed by AttachGuid.
        FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

        strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + AttachGuid + ".pdf";

        byte[] bytes = new DB_ZHGL_AttachInfo_YeWu().GetContentByRowGuid(_RowGuid);

        if (bytes != null && bytes.Length > 0)
        {
          File.WriteAllBytes(strFilePath, bytes);
        }
        else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
        {
          throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
        }

        string tmpstr = "龙华" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid + "投标人业务助手" + GlobalCache.Instance.CurBiaoDuan.BiaoDuanGuid.Substring(0, 20);

        //加密结果
        string strcode = FileOpi.GetMD5_Str(System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(tmpstr)));

      }
    }

    /// <summary>
    /// 是否进行二维码解密
    /// </summary>
    /// <param name="AttachGuid"></param>
    /// <param name="PDFViewType"></param>
    /// <param name="IsNeedErWeiTiaoMa"></param>
    /// <param name="strCode"></param>
    public frmSignature(string AttachGuid, int PDFViewType, bool IsNeedErWeiTiaoMa ,string strCode)
    {
      if (IsNeedErWeiTiaoMa)//需要二维码解密
      {
        InitializeComponent();

        this.Icon = BrivoFen.Resource.file.file文件签章;

        _RowGuid = AttachGuid;

        FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

        strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + AttachGuid + ".pdf";

        byte[] bytes = new DB_ZHGL_AttachInfo_YeWu().GetContentByRowGuid(_RowGuid);

        if (bytes != null && bytes.Length > 0)
        {
          File.WriteAllBytes(strFilePath, bytes);
        }
        else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
        {
          throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
        }

        //加密结果
        string strcode1 = FileOpi.GetMD5_Str(System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(strCode)));
      }
    }

    /// <summary>
    /// 是否进行二维码解密
    /// </summary>
    /// <param name="ClientGuid"></param>
    /// <param name="ClienType"></param>
    /// <param name="IsNeedErWeiTiaoMa"></param>
    /// <param name="PDFViewType"></param>
    /// <param name="strCode"></param>
    public frmSignature(string ClientGuid, string ClienType, int PDFViewType, bool IsNeedErWeiTiaoMa,string strCode)
    {
      if (IsNeedErWeiTiaoMa)//需要二维码解密
      {
        InitializeComponent();

        this.Icon = BrivoFen.Resource.file.file文件签章;

        _ClientGuid = ClientGuid;
        _ClienType = ClienType;

        // Same load sequence as the client constructor without the flag.
        FileOpi.CreateDir(GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp", false);

        DB_ZHGL_AttachInfo_YeWu AttInfo = new DB_ZHGL_AttachInfo_YeWu();
        DataView dataAtt = AttInfo.Select("ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(ClienType) + "'");

        byte[] bytes = AttInfo.GetContentByClientGuidClientType(ClientGuid, ClienType);

        strFilePath = GlobalCache.Instance.CurBiaoDuan.WorkDir + "//Temp//" + dataAtt[0]["ContentHash"] + ".pdf";


        if (bytes != null && bytes.Length > 0)
        {
          File.WriteAllBytes(strFilePath, bytes);
        }
        else if (!File.Exists(strFilePath) || bytes != null && bytes.Length != 0)
        {
          throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
        }

        //加密结果
        string strcode1 = FileOpi.GetMD5_Str(System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(strCode)));
      }
    }

    /// <summary>
    /// Chains to the two-argument overload with CopyNew false.
    /// </summary>
    public frmSignature(string FilePath) : this(FilePath, false)
    {
    }

    /// <summary>
    /// Opens an existing file as is; no database read happens here, so both stored keys keep their
    /// empty initial values.
    /// </summary>
    public frmSignature(string FilePath, bool CopyNew)
    {
      InitializeComponent();

      this.Icon = BrivoFen.Resource.file.file文件签章;

      strFilePath = FilePath;
    }

    /// <summary>
    /// Raised by the control after signing. It reads the file the control names in strNewFileName
    /// and stores those bytes as the attachment content, tagged with the global SignatureType
    /// setting.
    /// </summary>
    private void pdfMain_AfterSign(object sender, EventArgs e)
    {
      byte[] btes = File.ReadAllBytes(pdfMain.strNewFileName);

      if (btes != null && btes.Length > 0)
      {
        // A non-empty _RowGuid means the form was built from an attachment guid; otherwise the
        // client guid and type identify the record.
        if (!string.IsNullOrEmpty(_RowGuid))
        {
          new DB_ZHGL_AttachInfo_YeWu().UpdateContentByAttachGuid(_RowGuid, btes, true, Frame_Config.GetConfigValue("SignatureType"));
        }
        else
        {

          new DB_ZHGL_AttachInfo_YeWu().UpdateContentByAttachGuid(_ClientGuid, _ClienType, btes, true, Frame_Config.GetConfigValue("SignatureType"));
        }
      }
      else
      {
        // An empty output file raises an error instead of overwriting the stored attachment.
        throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
      }

    }
    /// <summary>
    /// Counterpart of the sign handler for signature removal: the stored content is replaced with
    /// the control's output file and the signature type is passed as an empty string.
    /// </summary>
    private void pdfMain_AfterDelSign(object sender, EventArgs e)
    {
      byte[] btes = File.ReadAllBytes(pdfMain.strNewFileName);

      if (btes != null && btes.Length > 0)
      {
        if (!string.IsNullOrEmpty(_RowGuid))
        {
          new DB_ZHGL_AttachInfo_YeWu().UpdateContentByAttachGuid(_RowGuid, btes, true, "");
        }
        else
        {
          new DB_ZHGL_AttachInfo_YeWu().UpdateContentByAttachGuid(_ClientGuid, _ClienType, btes, false, "");
        }
      }
      else
      {
        throw new EpToolException("文件内容为空。", EpToolException.ExceptionType.framework);
      }
    }
    /// <summary>
    /// The open file is closed first; the control is then disposed only when its open type differs
    /// from the H5 PDF type.
    /// </summary>
    private void frmSignature_FormClosing(object sender, FormClosingEventArgs e)
    {
      pdfMain.CloseFile();
      if (pdfMain.pdfOpenType != ZBContext.Instance.H5_PDFType)
      {
        pdfMain.Dispose();
      }

    }
    /// <summary>
    /// 关闭打开的PDF文件。
    /// </summary>
    public void CloseOpenPDFFile()
    {
      // Lets callers release the displayed file without going through FormClosing.
      pdfMain.CloseFile();
    }

    /// <summary>
    /// 转义查询条件中的单引号。
    /// </summary>
    private static string EscapeSql(string value)
    {
      // Doubles each single quote, so a'b becomes a''b inside a quoted filter value; null stays
      // null.
      return value == null ? null : value.Replace("'", "''");
    }

  }
}
