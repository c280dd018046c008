-- Melvevex 排队数据库：表、视图、存储过程和 cs_PublicPD 所需的 PDConfig 配置。
-- 在目标数据库中执行；批次以 GO 分隔。

CREATE TABLE DepartmentsInfo (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Name varchar(20),
    DepartmentsID varchar(30),
    Maxnum int,
    ClassID varchar(20),          -- '0' 为科室大类，否则为所属大类的 DepartmentsID
    Flag int,                     -- 性别限制：1 仅男，2 仅女，0 不限
    CheckTime int,                -- 每人检查分钟数
    Floor int,
    Vip int,
    Region varchar(50),
    RoomNumber varchar(50),
    Priority int,
    Remarks varchar(100),
    IPAdress varchar(100),
    ItemGroupID varchar(100),
    AppMAC varchar(100),
    AppIP varchar(100),
    CallIP varchar(100),
    DepPIC varchar(100),
    DepInfo varchar(500)
)
GO
CREATE TABLE UserInfo (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Name varchar(30),
    Sex varchar(5),
    Age int,
    wdCode varchar(50),
    tjCode varchar(60),
    UserID varchar(70),
    [Time] datetime NOT NULL DEFAULT getdate(),
    Remark varchar(500),
    NeedDepart varchar(500),
    Vip int,
    TeamOrder int,
    Picture image,
    NeedDepart2 varchar(500),
    ItemSuitIDName varchar(500),
    jcfrom varchar(500),
    xunhusend varchar(20)
)
GO
CREATE TABLE NowTeam (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DepartmentsID varchar(30),
    Userid varchar(70),
    Remark varchar(500),
    TeamTime datetime NOT NULL DEFAULT getdate(),
    TeamState int NOT NULL DEFAULT 0,
    Times int NOT NULL DEFAULT 0,
    EmployeeID varchar(70),
    EmployeeName varchar(70),
    djstate int NULL              -- 1 登记，2 待检
)
GO
CREATE TABLE TeamList (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserID varchar(40),
    DepartmentsID varchar(30),
    [Check] bit NOT NULL DEFAULT 0,
    remark varchar(100)           -- '0' 等待，'1' 已进入现在排队
)
GO
CREATE TABLE Binding (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DepartmentsID varchar(30),
    Externa varchar(50),
    remark varchar(100),
    IsEnable int NOT NULL DEFAULT 0   -- 0 启用
)
GO
CREATE TABLE LoginInfo (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DepartmentsID varchar(30),
    Enable bit NOT NULL DEFAULT 0,
    UpdateTime datetime NOT NULL DEFAULT getdate()
)
GO
CREATE TABLE Priority (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DepartmentsID varchar(30),
    Priority int,
    Custom int,
    Remark varchar(100)
)
GO
CREATE TABLE PDConfig (
    ConfKey varchar(50) PRIMARY KEY,
    ConfName varchar(50),
    ConfValue varchar(50),
    ConfRamk varchar(100)
)
GO
CREATE TABLE Employee (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserID varchar(50),
    UserName varchar(50),
    Sex varchar(5),
    PassWord varchar(50),
    Age int,
    Rank int,
    RoleID int,
    DepartmentID int,
    Memo varchar(200)
)
GO
CREATE TABLE EmployeeRole (
    Role_ID int IDENTITY(1,1) PRIMARY KEY,
    Role_Name varchar(50),
    Role_Function varchar(500),
    Role_Rank varchar(50)
)
GO
CREATE TABLE FunctionInfo (
    Function_ID int IDENTITY(1,1) PRIMARY KEY,
    Function_Name varchar(50),
    Function_Rank varchar(50)
)
GO
CREATE TABLE EmployeeDepartment (
    EmployeeID varchar(50),
    DepartmentsID varchar(30)
)
GO
CREATE TABLE DepartCall (
    CallID int IDENTITY(1,1) PRIMARY KEY,
    TJcode varchar(50),
    DepartName varchar(50),
    DepartmentsID varchar(30),
    UserID varchar(70),
    UserName varchar(50),
    UserSex varchar(5),
    CallTime smalldatetime NOT NULL DEFAULT getdate(),
    TeamState int,
    WdCode varchar(50),
    Remake varchar(100)
)
GO
CREATE TABLE DepartCall2 (
    CallID int IDENTITY(1,1) PRIMARY KEY,
    TJcode varchar(50),
    DepartName varchar(50),
    DepartmentsID varchar(30),
    UserID varchar(70),
    UserName varchar(50),
    UserSex varchar(5),
    CallTime smalldatetime NOT NULL DEFAULT getdate(),
    TeamState int,
    WdCode varchar(50),
    Remake varchar(100)
)
GO
CREATE TABLE DepartCallwx (
    CallID int IDENTITY(1,1) PRIMARY KEY,
    TJcode varchar(50),
    DepartName varchar(50),
    DepartmentsID varchar(30),
    UserID varchar(70),
    UserName varchar(50),
    UserSex varchar(5),
    CallTime smalldatetime NOT NULL DEFAULT getdate(),
    TeamState int,
    WdCode varchar(50),
    Remake varchar(100)
)
GO
CREATE TABLE CallInfo (
    ID int IDENTITY(1,1) PRIMARY KEY
)
GO
CREATE TABLE OperateNote (
    ID int IDENTITY(1,1) PRIMARY KEY,
    EmployeeID varchar(50),
    UserID varchar(60),           -- 体检号
    OperateNote varchar(max),
    IPAdress varchar(50),
    departmentid varchar(50),     -- 科室名称
    OperateTime datetime NOT NULL DEFAULT getdate()
)
GO
CREATE TABLE UserDepartmentNote (
    ID int IDENTITY(1,1) PRIMARY KEY,
    DepartmentID varchar(30),
    Userid varchar(70),
    [DateTime] int,               -- 检查用时
    ItemName varchar(200),
    Meno varchar(200),
    NextDepartName varchar(200),
    EmployeeID varchar(50),
    startTime datetime,
    endTime datetime,
    DateDay datetime NOT NULL DEFAULT getdate()
)
GO
CREATE TABLE user_item (
    tjcode varchar(60),
    itemid varchar(50),
    departmentid varchar(30),
    state int,
    timenow datetime
)
GO
CREATE TABLE C13Record (
    id int IDENTITY(1,1) PRIMARY KEY,
    tjcode varchar(60),
    Second int,
    frist int,
    fristtime datetime
)
GO
CREATE TABLE tb_nowcall (
    Departmentid varchar(100),    -- 叫号屏 IP
    DepartmentName varchar(50),
    DepartmentNuum varchar(50),
    Name varchar(50),
    ISCall varchar(10)
)
GO
CREATE VIEW VNowTeam AS
SELECT NowTeam.ID, NowTeam.DepartmentsID, NowTeam.Userid, NowTeam.Remark, NowTeam.TeamTime, NowTeam.TeamState, NowTeam.djstate,
       UserInfo.tjCode, UserInfo.Age, UserInfo.Sex, UserInfo.Name AS UserName, UserInfo.wdCode, UserInfo.Vip AS VIP, UserInfo.Picture,
       UserInfo.ItemSuitIDName, UserInfo.TeamOrder, DepartmentsInfo.Region, DepartmentsInfo.Name AS DepartName
FROM NowTeam
INNER JOIN UserInfo ON UserInfo.UserID = NowTeam.Userid
LEFT JOIN DepartmentsInfo ON DepartmentsInfo.DepartmentsID = NowTeam.DepartmentsID
GO
CREATE VIEW VDepartTeamList AS
SELECT TeamList.ID, UserInfo.Name, UserInfo.Sex, UserInfo.Age, UserInfo.tjCode, UserInfo.[Time], TeamList.UserID, TeamList.DepartmentsID,
       TeamList.[Check], TeamList.remark, DepartmentsInfo.Name AS DepartName
FROM TeamList
INNER JOIN UserInfo ON UserInfo.UserID = TeamList.UserID
INNER JOIN DepartmentsInfo ON DepartmentsInfo.DepartmentsID = TeamList.DepartmentsID
GO
CREATE VIEW VTeamList AS
SELECT TeamList.ID, TeamList.[Check], DepartmentsInfo.ClassID AS DeparClassid, TeamList.DepartmentsID, DepartmentsInfo.Maxnum AS DeparMaxNum,
       DepartmentsInfo.Name AS DepartmentsName, UserInfo.Name AS UserName, UserInfo.Sex, UserInfo.Age, UserInfo.tjCode, UserInfo.[Time],
       UserInfo.Remark AS UserRemark
FROM TeamList
INNER JOIN UserInfo ON UserInfo.UserID = TeamList.UserID
INNER JOIN DepartmentsInfo ON DepartmentsInfo.DepartmentsID = TeamList.DepartmentsID
GO
CREATE VIEW VMessage AS
SELECT DepartmentsInfo.Name AS DepartName, NowTeam.DepartmentsID, LoginInfo.Enable, UserInfo.Name AS UserName, NowTeam.Userid AS UserID,
       UserInfo.tjCode, NowTeam.TeamTime
FROM NowTeam
INNER JOIN UserInfo ON UserInfo.UserID = NowTeam.Userid
INNER JOIN DepartmentsInfo ON DepartmentsInfo.DepartmentsID = NowTeam.DepartmentsID
INNER JOIN LoginInfo ON LoginInfo.DepartmentsID = NowTeam.DepartmentsID
GO
CREATE VIEW view_tjzx AS
SELECT DepartmentsInfo.DepartmentsID, DepartmentsInfo.Name, DepartmentsInfo.Floor, DepartmentsInfo.RoomNumber, COUNT(NowTeam.ID) AS num
FROM DepartmentsInfo
LEFT JOIN NowTeam ON NowTeam.DepartmentsID = DepartmentsInfo.DepartmentsID
GROUP BY DepartmentsInfo.DepartmentsID, DepartmentsInfo.Name, DepartmentsInfo.Floor, DepartmentsInfo.RoomNumber
GO
-- 过号：@id 与排在其后的 @nextid 交换排队时间，@id 回到等候状态；两条都存在时 @RC = 1
CREATE PROCEDURE UpNowTeam_pass
    @RC int OUTPUT,
    @id int,
    @nextid int
AS
BEGIN
    DECLARE @t1 datetime, @t2 datetime
    SELECT @t1 = TeamTime FROM NowTeam WHERE ID = @id
    SELECT @t2 = TeamTime FROM NowTeam WHERE ID = @nextid
    IF @t1 IS NULL OR @t2 IS NULL
        SET @RC = 0
    ELSE
    BEGIN
        UPDATE NowTeam SET TeamTime = @t2, TeamState = 0 WHERE ID = @id
        UPDATE NowTeam SET TeamTime = @t1 WHERE ID = @nextid
        SET @RC = 1
    END
END
GO
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('ISVIPIndepe', 'VIP科室独立', 'N', 'Y 时 VIP 只进 VIP 科室')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('ISCOM', '强制排队', 'N', '')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('yszxyzts', '提示带楼层房间', '0', '0 时提示楼层和房间')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('C13calssid', 'C13二次呼吸大类', '', '空为不用')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('ISRegion', '区域优先', 'N', 'Y 时优先同区域科室')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('OutTime', '超时分钟', '30', '')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('ConfTime', '区域优先容差分钟', '10', '')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('PDCCKS', '并行科室大类', '', '空为没有')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('yszdyCK007', '强制区域优先', '1', '0 时强制')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('ysziscall', '写叫号记录', '1', '1 时写 DepartCall')
INSERT INTO PDConfig (ConfKey, ConfName, ConfValue, ConfRamk) VALUES ('yszdttm', '默认检查分钟', '80', '')
GO
