-- The site's database (SQLite, read through stubs/OleDb): the tables and columns that the code names.
create table webinfo (webinfoid INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT, keywords TEXT, description TEXT,
  company TEXT, address TEXT, tel TEXT, fax TEXT, email TEXT, qq TEXT, content TEXT, img1 TEXT,
  smtp TEXT, username TEXT, pwd TEXT, email9 TEXT);
create table admin (id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, password TEXT);
create table class (classid INTEGER PRIMARY KEY AUTOINCREMENT, classname TEXT, classname1 TEXT,
  ordernumber INTEGER DEFAULT 0, id INTEGER DEFAULT 0, img TEXT);
create table wenzhang (wenzhangid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, title1 TEXT, title9 TEXT,
  keywords TEXT, description TEXT, img1 TEXT, img2 TEXT, ordernumber INTEGER DEFAULT 0, addtime DATETIME,
  flag INTEGER DEFAULT 0, id1 INTEGER DEFAULT 0, id2 INTEGER DEFAULT 0, id3 INTEGER DEFAULT 0,
  dj INTEGER DEFAULT 0, content TEXT, content1 TEXT);
create table wimg (wimgid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, title9 TEXT, ordernumber INTEGER DEFAULT 0,
  wenzhangid INTEGER DEFAULT 0, img1 TEXT);
create table youqing (youqingid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, url TEXT, ordernumber INTEGER DEFAULT 0,
  lb TEXT, img1 TEXT);
create table seo (seoid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, url TEXT, keywords TEXT, description TEXT,
  lb TEXT, ordernumber INTEGER DEFAULT 0, img1 TEXT);
create table feedback (feedbackid INTEGER PRIMARY KEY AUTOINCREMENT, lxr TEXT, tel TEXT, email TEXT, company TEXT,
  content TEXT, addtime DATETIME, flag INTEGER DEFAULT 0, rcontent TEXT);
create table huiyuan (huiyuanid INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, pwd TEXT, tel TEXT, email TEXT,
  realname TEXT, etime DATETIME, lb TEXT, vip INTEGER DEFAULT 0, fenxishiid INTEGER DEFAULT 0, content TEXT);
create table fenxishi (fenxishiid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT);
create table news (newsid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, img1 TEXT, ordernumber INTEGER DEFAULT 0,
  addtime DATETIME, content TEXT, flag INTEGER DEFAULT 0, id1 INTEGER DEFAULT 0, id2 INTEGER DEFAULT 0,
  dj INTEGER DEFAULT 0);
create table product (productid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, img1 TEXT, img2 TEXT,
  ordernumber INTEGER DEFAULT 0, addtime DATETIME, content TEXT, content1 TEXT, flag INTEGER DEFAULT 0,
  id1 INTEGER DEFAULT 0, id2 INTEGER DEFAULT 0, id3 INTEGER DEFAULT 0);
create table pimg (pimgid INTEGER PRIMARY KEY AUTOINCREMENT, title TEXT, ordernumber INTEGER DEFAULT 0,
  productid INTEGER DEFAULT 0, img1 TEXT);

insert into webinfo (webinfoid, name, company) values (1, '企业网站', '企业名称');
insert into admin (id, username, password) values (1, 'admin', 'admin888');
-- admin/admin.aspx lists the administrators from id 10: the ones added there start at 10
update sqlite_sequence set seq = 9 where name = 'admin';
insert into class (classid, classname, id) values (1, '关于我们', 0), (2, '产品中心', 0), (3, '新闻', 0),
  (4, '新闻中心', 0), (5, '联系我们', 0), (6, '公司简介', 1), (7, '公司新闻', 3), (8, '联系方式', 5),
  (9, '公司产品', 2);
