-- The bid project's database: Project.db inside the project file (ProjectFileInfo.CreateProject runs this).
-- The project: from the tender file it was made from.
create table ProjectInfo (ID integer primary key, XiangMuBM text, XiangMuMC text, BiaoDuanBM text, BiaoDuanMC text, ZhaoBiaoDL text, JianSheDW text, UseZBTempCode text, UseZBTempName text, XMType text, ZBFileVersion text, TouBiaoDW text, WaterPath text default '', CreateTime text);
-- The project's files: the tender's documents (FileCatalog 'ZB', their FileType), its bill (FileType 99),
-- a bill tender file (FileType 12) and the bidder's file of each node (RealName, FileCatalog; FileLx its kind).
create table TBFiles (ID integer primary key autoincrement, RealName text, FileName text, FileCatalog text, FileType text default '', FileLx text default '', ZBDYTimes integer default 0, BinFile blob);
-- The nodes of the bid file that the tender asks for; DisplayType 3 is the bill's node.
create table TBFileForm (ID integer primary key autoincrement, Filename text, fileCatalog text, DisplayType integer default 0);
-- The custom materials that the tender asks for: code (CLBM) and name (CLMC).
create table NetZiLiao (ID integer primary key autoincrement, CLBM text, CLMC text);
-- The bidder's credit library as synced: one row per material of a code, IsSelect 1 when picked.
create table QyXinYongList (ID text primary key, CLBM text, ZLMC text, ZLBH text, YXQ text, IsSelect integer default 0);
-- The attachment slots (area 362): one per lot and node; FileName and FilePath once a file is uploaded.
create table Attachment (ID text primary key, FileCatalog text, OpenNodeName text, NodeName text, zdbdfw text, FileName text default '', FilePath text default '', FileSize text, UpTime text);
-- The kinds of file a node takes (FileLx) and their extensions.
create table FileLxDict (FileLx integer primary key, FileTag text);
insert into FileLxDict (FileLx, FileTag) values (1, 'pdf'), (2, 'doc'), (3, 'docx'), (4, 'xls'), (5, 'xlsx'), (6, 'jpg'), (7, 'bmp'), (8, 'png'), (9, 'mpp');
