-- The tender program's system database (DBHelper(0)): Data/System.db is made from this script
-- on the first start. Frame_Config is the configuration (Frame_Config.InitParam); the other
-- tables are the recent files, the project file versions this program knows, and the bid
-- section templates with their download log (frmScreen.CheckMB). No trial date is shipped.
-- The templates a new project can be made from (frmNewZB) are listed in dicttemply, with their
-- definition in Alvorio_PingShenDef (the version in use, Alvorio_EditWord_Data) and their versions
-- in CFG_TemplateBaseInfo; the template's files (Template/<code>/<version>.jzb and .xml) come from
-- the template server (frmGetTempBeforeCreate). One template is shipped: GCZB, whose text is
-- 006_BrivoFen/data/Template/GCZB/.
CREATE TABLE Frame_Config (ConfigName TEXT PRIMARY KEY, ConfigValue TEXT);
CREATE TABLE Frame_OpenHistory (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, FilePath TEXT);
CREATE TABLE VM_F_FILEVERSION (GUID TEXT PRIMARY KEY, FileVersionName TEXT);
CREATE TABLE ZTBBiaoDuanJian (ID TEXT, IType TEXT, ITitle TEXT, filepath TEXT, uploadfilepath TEXT,
  szOrder1 TEXT, szOrder1123 TEXT, IsUsed INTEGER);
CREATE TABLE ZTBBiaoDuanJianLog (ID TEXT, IType TEXT, ITitle TEXT, uploadfilepath TEXT, filepath TEXT,
  filecontext TEXT, filesize TEXT, ditype TEXT, upid TEXT, filex TEXT, txt TEXT, zid TEXT, extend2 TEXT,
  szOrder1 TEXT, IsUsed INTEGER, mubanfl TEXT, AppVersion TEXT, szOrder13id1 TEXT);

CREATE TABLE dicttemply (templyid TEXT PRIMARY KEY, templyname TEXT, areaname TEXT, areacode TEXT,
  usezbtemppath TEXT, usezbtempcode TEXT, baidding TEXT, TemplyType TEXT, noticeprintpath TEXT,
  jpstempcode TEXT, jpsnoticeprintpath TEXT, FileVersionGuid TEXT, UseZbTempCode_Url TEXT,
  isEnable INTEGER, tempPropts INTEGER, showOrder INTEGER);
CREATE TABLE Alvorio_PingShenDef (RowGuid TEXT PRIMARY KEY, Alvorio_EditWord_Data TEXT, RsuMemo TEXT,
  OldFileCode TEXT, InValid TEXT, EndDataImport INTEGER, BaseTemplateGuid TEXT);
CREATE TABLE CFG_TemplateBaseInfo (TemplateVersionGUID TEXT PRIMARY KEY, TemplateCode TEXT, TemplateName TEXT,
  TemplateVersion TEXT);

INSERT INTO dicttemply VALUES ('TPL-GCZB', '房屋建筑和市政工程施工招标文件', '示范地区', '370000', 'gczb', 'GCZB', '',
  '1', '', '1', '', '3f6c2a10-7b4e-4d9a-a1c5-2e8b9d0f4c61', '', 1, 0, 1);
INSERT INTO Alvorio_PingShenDef VALUES ('TPL-GCZB', '3f6c2a10-7b4e-4d9a-a1c5-2e8b9d0f4c61', '1', '', '0', 0, 'TPL-GCZB');
INSERT INTO CFG_TemplateBaseInfo VALUES ('3f6c2a10-7b4e-4d9a-a1c5-2e8b9d0f4c61', 'GCZB', '房屋建筑和市政工程施工招标文件', '1.0');
-- The customer variant's new-project form (004 frmNewZB) lists its templates from ZBGL_ZtbFile (open
-- ones, IsOpen '1'; SUBType: the business unit the platform files it under) with the version in use
-- from ZBGL_ZtbFileVersion (IsUse '1').
CREATE TABLE ZBGL_ZtbFile (RowGuid TEXT PRIMARY KEY, ZtbFileType TEXT, SqlValue TEXT, Remark TEXT, AreaName TEXT,
  UseZBTempCode TEXT, UseZBTempName TEXT, IsOpen TEXT, UpdateBDUrl TEXT, ProjectType TEXT, SUBType TEXT);
CREATE TABLE ZBGL_ZtbFileVersion (FileVersionGuid TEXT PRIMARY KEY, FileGuid TEXT, Version TEXT, IsUse TEXT);
INSERT INTO ZBGL_ZtbFile VALUES ('TPL-GCZB', '1', '', '', '示范地区', 'GCZB', '房屋建筑和市政工程施工招标文件', '1', '', '', '');
INSERT INTO ZBGL_ZtbFileVersion VALUES ('3f6c2a10-7b4e-4d9a-a1c5-2e8b9d0f4c61', 'TPL-GCZB', '1.0', '1');
-- The bid-section kind in use, whose templates frmScreen.CheckMB lists from the template server.
INSERT INTO ZTBBiaoDuanJian (ID, IType, ITitle, IsUsed) VALUES ('GC', 'GC', '房屋建筑和市政工程', 1);

INSERT INTO Frame_Config (ConfigName, ConfigValue) VALUES
  ('SoftName', 'BrivoFen招标文件编制工具'),
  ('CurSoftVersion', 'V1.0'),
  ('CurToolVersion', '1.0'),
  ('System', 'BrivoFen招标文件编制工具'),
  ('Version', 'V1.0'),
  ('AppIniRoute', 'BrivoFen'),
  ('AppRegRouteName', 'BrivoFen'),
  ('AutoBackupTime', '5'),
  ('ServiceUrl', 'http://127.0.0.1:8090/UpdateZBTemplate.asmx'),
  ('UpdateTempUrl', 'http://127.0.0.1:8090/service/updatezbtemplate.asmx'),
  ('DBVersionNo', '1.0'),
  ('TimeServerUrl', 'http://127.0.0.1:8090/'),
  ('DanLiYunLoginUrl', 'http://127.0.0.1:8090/'),
  ('CAType', '0'),
  ('Bid_KeyType', ''),
  ('NeedDog', '1'),
  ('DogNum', '0001'),
  ('CheckYXQ', '0'),
  ('OpenNeedCA', '0'),
  ('Company', 'BrivoFen'),
  ('WSSJ', '1'),
  ('CAServerUrl', 'http://127.0.0.1:21345/');
-- Company: the maker's name in the final files' names; WSSJ and CAServerUrl (the local service
-- of the CA key, 009): the final-file and ceiling-price pages show their seal columns. (Left
-- empty, the pages hide those columns at every cell paint, which under Mono paints again
-- without end.)
-- The customer variant's final files are named <section no>.<SoftWareAreaPrefix>ZF (a clarification's CF).
INSERT INTO Frame_Config (ConfigName, ConfigValue) VALUES ('SoftWareAreaPrefix', 'BF');
-- The area whose bill schema the bill page checks with (清单电子章存放地市: XSD/<area>/<清单版本>/ of AlvorioXSDCheck).
INSERT INTO Frame_Config (ConfigName, ConfigValue) VALUES ('清单电子章存放地市', '370200');
