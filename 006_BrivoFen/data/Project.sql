-- A tender project's database (DBHelper()): made by FileOpi.CreateTemplateDB when a project is
-- created, kept as data.db in the project's working folder (WorkSpace/<name>/) and packed with the
-- project's files into the project file (.zbp, a zip: SaveThread). Vm_P_Project names the template
-- version the project was made with (Program.GetProjectFilVersion); ZBGL_BiaoDuanInfo is the bid
-- section (one row), dg0_ZBGL_BiaoDuanInfoEx its extra values by name; the dg0_ZBGL_Template*
-- tables are the template's chapters for the left navigation; ZBGL_DyList the clarification
-- rounds; ZBGL_TBFileNodes what bidders must submit.
CREATE TABLE Vm_P_Project (Pro_FileVersion TEXT, Pro_FileVersionName TEXT);
CREATE TABLE ZBGL_BiaoDuanInfo (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, BdGuid TEXT,
  ProjectName TEXT, ProjectNo TEXT, BiaoDuanName TEXT, BiaoDuanNo TEXT, JianSheDanWei TEXT, DaiLiName TEXT,
  UseZBTempCode TEXT, FileVersionGuid TEXT, FileVersionName TEXT, CreateDate DATETIME, ToolVersion TEXT,
  ZhiJinSource TEXT, ZBDLContact TEXT, ZBDetail TEXT, JianSheAddress TEXT, BDSecondType TEXT,
  ZhaoBiaoFangShi TEXT, TouZiGuSuan TEXT, KaiGongDate TEXT, JunGongDate TEXT, JianSheDiDian TEXT,
  ZBNoticeGuid TEXT, LastGenDate TEXT, LastGenSavePath TEXT, BDLastGenDate DATETIME, BDLastGenSavePath TEXT);
-- The section under the name the customer variant's SQL (004) gives it; its last-save record is written through it
-- (the date as the culture's text: LastGenDate is TEXT, which the section's model reads either way).
CREATE VIEW BiaoDuanInfo AS SELECT * FROM ZBGL_BiaoDuanInfo;
CREATE TRIGGER BiaoDuanInfo_Update INSTEAD OF UPDATE ON BiaoDuanInfo BEGIN
  UPDATE ZBGL_BiaoDuanInfo SET LastGenDate = NEW.LastGenDate, LastGenSavePath = NEW.LastGenSavePath WHERE Row_ID = OLD.Row_ID; END;
CREATE TABLE ZBGL_BaseInfo (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, BdLXName TEXT);
CREATE TABLE dg0_ZBGL_BiaoDuanInfoEx (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, ExName TEXT, ExValue TEXT,
  ExType TEXT, ExRemark TEXT);
-- The same values under the names the customer variant's SQL (004) gives them.
CREATE VIEW BiaoDuanInfoEx AS SELECT Row_ID, ExName AS KeyName, ExValue AS KeyValue, ExType AS ExternVal,
  ExRemark AS Remark FROM dg0_ZBGL_BiaoDuanInfoEx;
CREATE TRIGGER BiaoDuanInfoEx_Insert INSTEAD OF INSERT ON BiaoDuanInfoEx BEGIN
  INSERT INTO dg0_ZBGL_BiaoDuanInfoEx (ExName, ExValue, ExType, ExRemark) VALUES (NEW.KeyName, NEW.KeyValue, NEW.ExternVal, NEW.Remark); END;
CREATE TRIGGER BiaoDuanInfoEx_Update INSTEAD OF UPDATE ON BiaoDuanInfoEx BEGIN
  UPDATE dg0_ZBGL_BiaoDuanInfoEx SET ExName = NEW.KeyName, ExValue = NEW.KeyValue, ExType = NEW.ExternVal, ExRemark = NEW.Remark
  WHERE Row_ID = OLD.Row_ID; END;
CREATE TRIGGER BiaoDuanInfoEx_Delete INSTEAD OF DELETE ON BiaoDuanInfoEx BEGIN
  DELETE FROM dg0_ZBGL_BiaoDuanInfoEx WHERE Row_ID = OLD.Row_ID; END;
CREATE TABLE dg0_ZBGL_TemplatePIndex (PIndexID TEXT, indexid TEXT, docName TEXT, Content TEXT, FileType TEXT,
  TempletType TEXT);
CREATE TABLE dg0_ZBGL_TemplateCIndex (CIndexID TEXT, PIndexID TEXT, MenuName TEXT);
CREATE TABLE ZBGL_DyList (ID INTEGER PRIMARY KEY AUTOINCREMENT, DyGuid TEXT, ClientGuid TEXT, DyNum INTEGER,
  DyName TEXT, CreateDate DATETIME, LastGenDate DATETIME, LastGenSavePath TEXT);
CREATE TABLE ZBGL_TBFileNodes (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, NodeName TEXT,
  NodeCode TEXT, IsNeed TEXT, OrderNo INTEGER, TemplateRowGuid TEXT, IsMustReq TEXT, ClientGuid TEXT,
  UpContent TEXT, IsNeedQianZhang TEXT, FileCatalog TEXT, DisplayType TEXT, NodeGuid TEXT, NodeContent BLOB);
-- The second bid-file structure of the customer variant's templates with a TBFileNodes2 menu (Dyinfo copies it
-- to a new clarification round): as ZBGL_TBFileNodes.
CREATE TABLE ZBGL_TBFileNodes2 (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, NodeName TEXT,
  NodeCode TEXT, IsNeed TEXT, OrderNo INTEGER, TemplateRowGuid TEXT, IsMustReq TEXT, ClientGuid TEXT,
  UpContent TEXT, IsNeedQianZhang TEXT, FileCatalog TEXT, DisplayType TEXT, NodeGuid TEXT, NodeContent BLOB);
-- The items recorded at the bid opening (the customer variant's frmKBInfoSet): ItemStyle 0 a number, 1 a text.
CREATE TABLE KBInfoSet (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT, Item TEXT,
  ItemStyle TEXT, DanWei TEXT, Remark TEXT, FileVersionGuid TEXT, IsTempRow TEXT);
-- The submission catalogue's other parts: the other materials bidders submit (ucTBOtherNode;
-- TBClientGuid the owner, integrity '1' while in use), the materials shared by all owners
-- (ZBGL_TBFileExMatFile), the network materials chosen (ZBGL_ZtbScanFile, NetMaterial_Display;
-- TemplateRowName, TemplateRowBH, TemplateRow their place in the template's zbgl_templaterow) and the
-- standard certificates a part shows (ZBGL_TBStandardMaterial, by TBFileNodeName).
CREATE TABLE ZBGL_TBFileOtherNodes (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT,
  TBClientGuid TEXT, TemplateRowGuid TEXT, NodeName TEXT, Content BLOB, Content_ContentType TEXT, integrity TEXT);
CREATE TABLE ZBGL_TBFileExMatFile (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, TBClientGuid TEXT,
  ExMatFileName TEXT, ExMatFileContent BLOB, ExMatFileContent_ContentType TEXT, integrity TEXT);
CREATE TABLE ZBGL_ZtbScanFile (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT,
  TemplateRowGuid TEXT, ScanFileName TEXT, ScanFileCode TEXT, netType TEXT, IsSelect TEXT, Remark TEXT,
  TemplateRowName TEXT, TemplateRowBH TEXT, TemplateRow TEXT);
CREATE TABLE ZBGL_TBStandardMaterial (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, TBFileNodeName TEXT,
  MaterialName TEXT);
-- The project's attachments: each file (AttachFileName, Content) of an owner (ClientGuid:
-- the tender, a clarification round, a bid section) and of a kind (ClientType, GlobalParams.SF_*):
-- bills, covers, descriptions, bodies, reply documents; attach_Id is the id the bill list uses.
CREATE TABLE ZHGL_AttachInfo_YeWu (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, AttachGuid TEXT,
  attach_Id TEXT, file_Guid TEXT, ClientGuid TEXT, ClientType TEXT, AttachFileName TEXT, Title TEXT,
  AttachLength INTEGER, Content BLOB, ContentType TEXT, OwnerUnitCode TEXT, Attach_ConnectionStringName TEXT,
  UploadDateTime TEXT, AttachOrder INTEGER DEFAULT 1, FILE_DELETED INTEGER DEFAULT 0, ContentSign TEXT,
  ContentHash TEXT, IsQianZhang TEXT, FileType TEXT, AttachType TEXT, AttachName TEXT);
-- The final files: LastGen*/BDLastGen* when and where the tender's, a round's and the
-- ceiling-price filing's final file was last saved; of the attachments, AttachOrder (the body
-- and the bill's PDF come first; files keep order 1 unless set), FILE_DELETED, the seal kind
-- (ContentSign) and whether sealed (IsQianZhang), ContentHash (the name of a shown copy) and the
-- source's kind (FileType, "1" made by the program); AttachType and AttachName: the kind and the
-- file name again, under the names the final-file page reads them by. app_T_QDGF: the bill's
-- items (Guid) with their quantities (dblQuantity, numbered XH) of an owner (C2_469446_12253), checked
-- before the final file.
CREATE TABLE app_T_QDGF (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, Guid TEXT, C2_469446_12253 TEXT, XH TEXT,
  dblQuantity NUMERIC);
-- The goods list of a goods tender (frmHWQingDan2j_Add), and the suppliers a clarification names.
CREATE TABLE ZHGL_5_HWQD2jQD (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, HWQD2jQD_ID INTEGER,
  HWQD2jQD_BookMarkName TEXT, HWQD2jQD_CID TEXT, HWQD2jQD_ParentCID TEXT, HWQD2jQD_DanWei TEXT,
  HWQD2jQD_Count TEXT, HWQD2jQD_GuiGe TEXT, HWQD2jQD_ChanDi TEXT, HWQD2jQD_YSzj TEXT, HWQD2jQD_NO TEXT,
  HWQD2jQD_Sid TEXT, HWQD2jQD_BeiZhu TEXT, SYS_GUID TEXT);
CREATE TABLE db_zhgl_supplier (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, gys_clientguid TEXT, zhgl_clientguid TEXT);
-- The evaluation method of each owner (ClientGuid: the tender, a clarification round):
-- its parameters (one row), scoring points and disqualification clauses, as frmFrame_CanShuSZ and
-- frmAddPFD keep them and the method file (export/import) carries them. PWS, PWSType, PassPoint and
-- LowerValue are the detailed review's economic settings the page reads; isOriginalFB, IsYuWeiFile
-- and BiaoHao the clause list's flags. PingBiao_PFWS_PWS (the parts' judges) and
-- BrivoFen_PingBiao_Document (the evaluation documents that use a scoring point) are read by the
-- pages; nothing in the repo writes them.
CREATE TABLE PingBiao_Parameter (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT,
  BiaoDuanGuid TEXT, OperateDate DATETIME, PingBiaoBF TEXT, YuShenIsNeed TEXT, YearFlag TEXT,
  TotalScore_Eco TEXT, TotalScore_Tech TEXT, TotalScore_Zonghe TEXT, TotalScore_GongQi TEXT,
  TotalScore_Quality NUMERIC, TotalScore_Other NUMERIC, Tech_PingFenMethod TEXT, Tech_IsAnBiao TEXT,
  Tech_TotalPage INTEGER, Tech_OverPageKouNum NUMERIC, Tech_PassPoint NUMERIC, Tech_LastPassPoint NUMERIC,
  Tech_AllowModifyCatalog TEXT, Tech_OverNum INTEGER, Tech_RemoveMin INTEGER, Tech_RemoveMax INTEGER,
  Tech_RemoveMaxMinGetAvg TEXT, OtherTotal0 TEXT, OtherTotal1 TEXT, OtherTotal2 TEXT, OtherTotal3 TEXT,
  OtherTotal4 TEXT, OtherTotal5 TEXT, OtherTotal6 TEXT, OtherTotal7 TEXT, XiangMuType TEXT, PingBiaoType TEXT,
  BZJMoney NUMERIC, KaiBiaoDate DATETIME, ShiGongHZ TEXT, TouBiaoYouXiao INTEGER, IsWeiTuo INTEGER,
  Econ_QingDan_OverNum INTEGER, Econ_QingDan_RemoveMax INTEGER, Econ_QingDan_RemoveMin INTEGER,
  XianJia NUMERIC, IsZhengFuTouZi INTEGER, IsAllZhengFuTouzi INTEGER, IsUseYCPingBiao INTEGER,
  Econ_CuoShi_OverNum INTEGER, Econ_CuoShi_RemoveMax INTEGER, Econ_CuoShi_RemoveMin INTEGER, ZhPWS INTEGER,
  TechPWS INTEGER, EconomicPWS INTEGER, QTPWS TEXT, ChuBuPWS TEXT, Econ_PingFenMethod TEXT,
  ZongHePFMethod TEXT, QT_PingFenMethod TEXT, Eco_PassPoint TEXT, Eco_LastPassPoint TEXT, Zh_PassPoint TEXT,
  Zh_LastPassPoint TEXT, QT_PassPoint TEXT, QT_LastPassPoint TEXT, TechIsNeed TEXT, Rate NUMERIC,
  NoDlxmJzzRlv NUMERIC, IsNeed INTEGER, PageKF NUMERIC, IsNeedML INTEGER, ZhongHeIsNeed TEXT,
  Eco_Heavyweights NUMERIC, Tech_Heavyweights NUMERIC, ZhongHe_Heavyweights NUMERIC, QiTa_Heavyweights NUMERIC,
  PingBiaoOrder TEXT, IsNeedSecondEnvelope TEXT, PBJCalcType TEXT, TBRCalcJZZType TEXT, Zgj NUMERIC,
  Zlje NUMERIC, PWS TEXT, PWSType TEXT, PassPoint TEXT, LowerValue TEXT);
CREATE TABLE PingBiao_PFD (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT,
  BiaoDuanGuid TEXT, TreeNodeID INTEGER, PFDGuid TEXT, Tech_ShowNo TEXT, XH TEXT, PFDName TEXT, PFDRemark TEXT,
  PFDDangCi TEXT, D1Min NUMERIC, D1Max NUMERIC, ZF NUMERIC, Tech_IsParents TEXT, Tech_QuanZhong NUMERIC,
  BaoJiaKouFenFormula TEXT, BaoJiaBaseFormula TEXT, Tech_PingFenMethod TEXT, IsAllowNegative TEXT,
  PFDType INTEGER, UserType TEXT, MixType TEXT, BidId INTEGER, HuiZongType TEXT, IsSheZhi TEXT,
  ZiGeBiaoZhun TEXT, YouXiaoZM TEXT, ZhPWS INTEGER, Psbz TEXT, Parent_Psys TEXT, IsZJF INTEGER,
  AutoCalc INTEGER, PingFenMethod TEXT, IsMustPass INTEGER, MustMark TEXT, PWS INTEGER, EconomicPWS TEXT,
  BidFormula TEXT, BidFormulaParams TEXT, FormulaKouFen TEXT, FormulaKouFenParams TEXT,
  ZongHeUnitPriceFormula TEXT, ZongHeUnitPrice_Params TEXT, ZhiGeFormula TEXT, ZhiGeFormulaParam TEXT,
  ZGSCType TEXT, PFDMapUrl TEXT, PFDMapType TEXT, PFDMapDesp TEXT);
CREATE TABLE PingBiao_ZB_FBTK (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, RowGuid TEXT, ClientGuid TEXT,
  BiaoDuanGuid TEXT, OrderNum INTEGER, FeiBiaoReason TEXT, isOriginalFB TEXT, IsYuWeiFile TEXT, BiaoHao TEXT);
CREATE TABLE PingBiao_PFWS_PWS (ClientGuid TEXT, PFSC_PZ TEXT, PWS_1 TEXT, PWS_PF_PWS_ZH TEXT, PWS_PF_PWS_QT TEXT);
CREATE TABLE BrivoFen_PingBiao_Document (LXGuid INTEGER, ClientGuid TEXT, PFD INTEGER, PingFenDan TEXT);
