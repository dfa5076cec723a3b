-- The tender program's system database (DBHelper(0)): Data/System.db is made from this script
-- on the first start. Frame_Config is the configuration (Frame_Config.InitParam); the other
-- tables are the recent files, the project file versions this program knows, and the bid
-- section templates with their download log (frmScreen.CheckMB). Templates and their file
-- versions come with the templates; none is shipped here, and neither is a trial date.
CREATE TABLE Frame_Config (ConfigName TEXT PRIMARY KEY, ConfigValue TEXT);
CREATE TABLE Frame_OpenHistory (Row_ID INTEGER PRIMARY KEY AUTOINCREMENT, FilePath TEXT);
CREATE TABLE VM_F_FILEVERSION (GUID TEXT PRIMARY KEY, FileVersionName TEXT);
CREATE TABLE ZTBBiaoDuanJian (ID TEXT, IType TEXT, ITitle TEXT, filepath TEXT, uploadfilepath TEXT,
  szOrder1 TEXT, szOrder1123 TEXT, IsUsed INTEGER);
CREATE TABLE ZTBBiaoDuanJianLog (ID TEXT, IType TEXT, ITitle TEXT, uploadfilepath TEXT, filepath TEXT,
  filecontext TEXT, filesize TEXT, ditype TEXT, upid TEXT, filex TEXT, txt TEXT, zid TEXT, extend2 TEXT,
  szOrder1 TEXT, IsUsed INTEGER, mubanfl TEXT, AppVersion TEXT, szOrder13id1 TEXT);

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
  ('TimeServerUrl', 'http://127.0.0.1:8090/'),
  ('DanLiYunLoginUrl', 'http://127.0.0.1:8090/'),
  ('CAType', '0'),
  ('Bid_KeyType', ''),
  ('NeedDog', '1'),
  ('DogNum', '0001'),
  ('CheckYXQ', '0'),
  ('OpenNeedCA', '0');
