/*
 * Reads and writes the NowTeam queue table in SQL Server, where each row ties a user to a
 * department with a queue time, a state, a times count, a djstate value and the operator who last
 * touched it. Inserts and updates are sent through the base class's ExecuteNoQuerySql, and the
 * operator columns are filled from the static Melvevex.Model.Glod.emp rather than from the model.
 * Whole-row reads go through the private ExecuteQuery, which maps each reader row with SetValue
 * and turns any failure into an empty list. Other queries run with SqlHelper on
 * SqlHelper.yfConString: they count today's rows per department against server GETDATE, rank
 * departments by queue count times CheckTime, and maintain the user_item table keyed by tjcode and
 * department.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using System.Collections.Generic;
using Ixnefen;
using Melvevex.DAL;

namespace Melvevex.DAL
{
    /// <summary>
    /// 数据访问类:NowTeam
    /// </summary>
    public class NowTeam : DB_base
    {
        /// <summary>
        /// Column list shared by the single-row lookups; ExecuteQuery reads these columns by name,
        /// so they must stay in step with it. isnull(djstate,'2') turns a null djstate into 2: a
        /// DBNull read as a string is empty, and int.Parse would throw on it, which would empty the
        /// whole result.
        /// </summary>
        private const string SQL_SELECT_STR = "SELECT [ID],[DepartmentsID],[Userid],[Remark],[TeamTime],[TeamState],[Times],EmployeeID,EmployeeName,isnull(djstate,'2') as djstate   FROM [NowTeam]";
        /// <summary>
        /// Prefix for every Delete overload; each one appends its own where clause, including
        /// Delete(), which appends an always-true one.
        /// </summary>
        private const string SQL_DELETE_STR = "delete from [NowTeam]";
        /// <summary>
        /// Config lookup built per instance on yfConString; GetModelnew is its only user, reading
        /// the PDCCKS entry.
        /// </summary>
        Melvevex.BLL.PDConfig pdconfig = new BLL.PDConfig(Maticsoft.DBUtility.SqlHelper.yfConString);
        /// <summary>
        /// Department lookup on yfConString; GetModelnew uses it to read the ClassID of a queue
        /// row's department.
        /// </summary>
        Melvevex.BLL.DepartmentsInfo depart = new BLL.DepartmentsInfo(Maticsoft.DBUtility.SqlHelper.yfConString);
        /// <summary>
        /// Hands the connection string to DB_base; the two field initializers above run before this
        /// body and ignore constr.
        /// </summary>
        public NowTeam(string constr)
            : base(constr)
        {

        }
        #region  执行简单SQL语句

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Melvevex.Model.NowTeam model)
        {

            // Inserts one queue row. djstate is written as the literal 2 in the statement, and
            // EmployeeID and EmployeeName come from the session employee in Glod.emp, whatever the
            // model holds. The boolean result is whatever ExecuteNoQuerySql reports.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into NowTeam(");
            strSql.Append("DepartmentsID,Userid,Remark,TeamTime,EmployeeID,EmployeeName,djstate)");
            strSql.Append(" values (");
            strSql.Append("@DepartmentsID,@Userid,@Remark,@TeamTime,@EmployeeID,@EmployeeName,2)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Userid", SqlDbType.VarChar,70),
					new SqlParameter("@Remark", SqlDbType.VarChar),
					new SqlParameter("@TeamTime", SqlDbType.DateTime),
                    new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
					new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Userid;
            parameters[2].Value = model.Remark;
            // An unset DateTime is 0001-01-01, so its year formats as "0001"; such a Teamtime is
            // replaced with the database clock. The model passed in is changed too, so the caller
            // sees the stored time afterwards.
            if (model.Teamtime.ToString("yyyy") == "0001")
            { model.Teamtime = this.GetNowTime(); }
            parameters[3].Value = model.Teamtime;
            // Operator fields are read from the static Glod.emp at call time, so the row records
            // whoever is logged in to this process.
            parameters[4].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[5].Value = Melvevex.Model.Glod.emp.UserName;
            if (model.djstate == 0)
            { model.djstate = 2; }
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Shorter insert with only department, user, remark and operator; TeamTime, TeamState,
        /// Times and djstate are left to the table definition. Reads map a null djstate to 2
        /// through SQL_SELECT_STR.
        /// </summary>
        public bool Add(string userid, string departid, string remark)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into NowTeam(");
            strSql.Append("DepartmentsID,Userid,Remark,EmployeeID,EmployeeName)");
            strSql.Append(" values (");
            strSql.Append("@DepartmentsID,@Userid,@Remark,@EmployeeID,@EmployeeName)");
            strSql.Append(";select @@IDENTITY");
            // Parameter types are inferred from the string values here, unlike the fixed VarChar
            // sizes in the other insert.
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", departid),
					new SqlParameter("@Userid",  userid),
					new SqlParameter("@Remark",  remark),
                    new SqlParameter("@EmployeeID", Melvevex.Model.Glod.emp.UserID),
					new SqlParameter("@EmployeeName", Melvevex.Model.Glod.emp.UserName)};
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Full update of one queue row. The key depends on model.ID: with ID 0 the where clause
        /// matches on Userid, so every row of that user in every department gets the same values;
        /// with a non-zero ID only that row changes.
        /// </summary>
        public bool Update(Melvevex.Model.NowTeam model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("DepartmentsID=@DepartmentsID,");
            strSql.Append("TeamTime=@TeamTime,");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("Times=@Times,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName,");
            strSql.Append("djstate =@djstate ");
            // Example: ID 0 and Userid "U1" with rows in two departments updates both rows; ID 57
            // updates only row 57.
            if (model.ID == 0)
            {
                strSql.Append(" where Userid=@Userid");
            }
            else
            {
                strSql.Append(" where id=@id");
            }
            // Both @id and @Userid are always bound; only the one named by the where clause chosen
            // above takes part in the statement.
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@TeamState", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar),
					new SqlParameter("@Times", SqlDbType.Int),
					new SqlParameter("@id", SqlDbType.VarChar,70),
					new SqlParameter("@Userid", SqlDbType.VarChar,70),
					new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeName", SqlDbType.VarChar,70),
                    new SqlParameter("@TeamTime",SqlDbType.DateTime),
                    new SqlParameter("@djstate ",SqlDbType.Int)};
            parameters[0].Value = model.DepartmentsID;
            parameters[1].Value = model.Teamstate;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.Times;
            parameters[4].Value = model.ID;
            parameters[5].Value = model.Userid;
            parameters[6].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[7].Value = Melvevex.Model.Glod.emp.UserName;
            // TeamTime is kept only when its year equals the current year on this machine's clock;
            // otherwise it becomes the server time. An unset 0001 value is replaced, and so is a
            // time from last December when saved in January.
            if (model.Teamtime.ToString("yyyy") != DateTime.Now.ToString("yyyy"))
            {

                model.Teamtime = this.GetNowTime();
            }
            parameters[8].Value = model.Teamtime;

            // A djstate of 0 is stored as 2, so this method never writes 0 to that column.
            if (model.djstate == 0)
            { model.djstate = 2; }
            parameters[9].Value = model.djstate;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateState(Melvevex.Model.NowTeam model)
        {

            // Changes only state, times and operator of the row with this ID; department, remark,
            // TeamTime and djstate stay as they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("Times=@Times,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@TeamState", SqlDbType.Int),
					new SqlParameter("@Times", SqlDbType.Int),
					new SqlParameter("@ID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};

            parameters[0].Value = model.Teamstate;
            parameters[1].Value = model.Times;
            parameters[2].Value = model.ID;

            parameters[3].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[4].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateStateT(Melvevex.Model.NowTeam model)
        {

            // Same as UpdateState(model) but also writes model.Teamtime exactly as given, without
            // the year check that Update applies.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("Times=@Times,TeamTime=@TeamTime, ");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@TeamState", SqlDbType.Int),
					new SqlParameter("@Times", SqlDbType.Int),
					new SqlParameter("@ID", SqlDbType.VarChar,70),
                    new SqlParameter("@TeamTime",SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = model.Teamstate;
            parameters[1].Value = model.Times;
            parameters[2].Value = model.ID;
            parameters[3].Value = model.Teamtime;
            parameters[4].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[5].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateState(int id, int state)
        {
            // Sets only the state and operator of one row by ID; Times, TeamTime and the rest stay
            // unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@TeamState", SqlDbType.Int),

                    new SqlParameter("@ID", SqlDbType.VarChar,70),
                    
                    new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = state;
            parameters[1].Value = id;
            parameters[2].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[3].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Resets to state 0 every row of the department whose state is not already 0, with no date
        /// filter, so rows from earlier days are reset as well.
        /// </summary>
        public bool Update(string departid)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamState=0,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            // Rows already at 0 keep their old operator fields; rows with a null TeamState are
            // skipped too, since NULL != 0 is not true in SQL.
            strSql.Append(" where TeamState!=0 and ");
            strSql.Append("DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
                    new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                    new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = departid;
            parameters[1].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[2].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateTime(Melvevex.Model.NowTeam model)
        {

            // Writes time, state, remark, times and department for every row of the user, since
            // the key is Userid. TeamTime is written as given with no year check, and djstate is
            // not touched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamTime=@TeamTime,");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("Times=@Times,");
            strSql.Append("DepartmentsID=@DepartmentsID,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            strSql.Append("  where Userid=@Userid ");
            SqlParameter[] parameters = {
					new SqlParameter("@TeamTime", SqlDbType.DateTime),
					new SqlParameter("@TeamState", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar),
					new SqlParameter("@Times", SqlDbType.Int),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@Userid", SqlDbType.VarChar,70),
                     new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                     new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = model.Teamtime;
            parameters[1].Value = model.Teamstate;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.Times;
            parameters[4].Value = model.DepartmentsID;
            parameters[5].Value = model.Userid;

            parameters[6].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[7].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateTime2(Melvevex.Model.NowTeam model)
        {

            // Same column set as UpdateTime, but keyed by the row id, so exactly one row can
            // change.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update NowTeam set ");
            strSql.Append("TeamTime=@TeamTime,");
            strSql.Append("TeamState=@TeamState,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("Times=@Times,");
            strSql.Append("DepartmentsID=@DepartmentsID,");
            strSql.Append("EmployeeID=@EmployeeID,");
            strSql.Append("EmployeeName=@EmployeeName");
            strSql.Append("  where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@TeamTime", SqlDbType.DateTime),
					new SqlParameter("@TeamState", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar),
					new SqlParameter("@Times", SqlDbType.Int),
					new SqlParameter("@DepartmentsID", SqlDbType.VarChar,30),
					new SqlParameter("@id", SqlDbType.VarChar,70),
                     new SqlParameter("@EmployeeID", SqlDbType.VarChar,70),
                     new SqlParameter("@EmployeeName", SqlDbType.VarChar,70)};
            parameters[0].Value = model.Teamtime;
            parameters[1].Value = model.Teamstate;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.Times;
            parameters[4].Value = model.DepartmentsID;
            parameters[5].Value = model.ID;

            parameters[6].Value = Melvevex.Model.Glod.emp.UserID;
            parameters[7].Value = Melvevex.Model.Glod.emp.UserName;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        public bool Pass(int id, int nextid)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("UpNowTeam_pass");

            SqlParameter[] parameters = {
					new SqlParameter("@RC", SqlDbType.Int),
					new SqlParameter("@id",id),
                    new SqlParameter("@nextid",nextid)
					};
            // The output direction has to be set before execution so that @RC carries the
            // procedure's value back; any value other than 1 yields false.
            parameters[0].Direction = ParameterDirection.Output;
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.StoredProcedure, strSql.ToString(), parameters);
            if (parameters[0].Value.ToString().Equals("1"))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int UserID)
        {

            // The argument is matched against the ID column, not against Userid.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = UserID;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        public bool Delete(string UserID, string departmentid)
        {

            // Removes the user's rows in one department, whatever day they were queued; rows in
            // other departments stay.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where userid=@UserID and DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50),
                     new SqlParameter("@DepartmentsID", SqlDbType.NVarChar,50)			
                };
            parameters[0].Value = UserID;
            parameters[1].Value = departmentid;
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes every row in the table; the 1=1 condition matches all rows and no parameters are
        /// needed.
        /// </summary>
        public bool Delete()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where 1=1");

            return ExecuteNoQuerySql(strSql.ToString(), null);
        }
        /// <summary>
        /// The argument is compared with equality to userid, so it removes one user's rows; a text
        /// such as "a,b" only matches a userid equal to that whole string. Null becomes "", which
        /// matches only an empty userid.
        /// </summary>
        public bool DeleteList(string IDlist)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(SQL_DELETE_STR);
            strSql.Append(" where userid=@Userid");
            SqlParameter[] parameters = { new SqlParameter("@Userid", IDlist ?? "") };
            return ExecuteNoQuerySql(strSql.ToString(), parameters);
        }

        #endregion  执行简单SQL语句

        #region 执行SQL和储存过程

        /// <summary>
        /// 执行SQL,返回实体
        /// </summary>
        public Melvevex.Model.NowTeam GetModelbyid(string ID)
        {
            // Looks up one row by id. Returns the first match or null; because ExecuteQuery turns
            // errors into an empty list, a failed query also ends in null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = { new SqlParameter("@id", SqlDbType.VarChar,70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
            {
                model = list[0];
                return model;
            }
            return null;
        }
        public Melvevex.Model.NowTeam GetModel(string ID)
        {
            // Looks a row up by user id. The query has no ORDER BY, so with several rows for the
            // user, which one comes first is up to the server.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar,70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
            {
                model = list[0];
                return model;
            }
            return null;
        }
        public Melvevex.Model.NowTeam GetModel(string ID,string departmentid)
        {
            // Narrows the lookup to one user in one department; null when there is no such row or
            // the query fails.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId and DepartmentsID=@DepartmentsID");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar,70), new SqlParameter("@DepartmentsID", SqlDbType.VarChar, 70) };
            parameters[0].Value = ID;
            parameters[1].Value = departmentid;
            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
            {
                model = list[0];
                return model;
            }
            return null;
        }
        public Melvevex.Model.NowTeam GetModelnew(string ID)
        {
            // Chooses one of the user's rows depending on how many there are; the rows come back
            // in no fixed order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar, 70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);

            if (list.Count > 0)
            {
                // With two rows, the first is chosen when the second row's department has a
                // ClassID equal to the configured PDCCKS value; otherwise the second. Example:
                // list[1] in a department of that class gives list[0].
                if (list.Count == 2)
                {
                    // The configured value is trimmed before the comparison, while ClassID is
                    // compared as it is stored.
                    string pdccks = pdconfig.GetModel("PDCCKS").ConfValue.Trim();
                    // An empty or null DepartmentsID short-circuits the test before
                    // depart.GetModel is called, and the second row is chosen.
                    if (list[1].DepartmentsID != null && list[1].DepartmentsID != "" && depart.GetModel(list[1].DepartmentsID).ClassID == pdccks)
                    {
                        model = list[0];
                    }
                    else
                    {
                        model = list[1];
                    }
                }
                else if (list.Count == 3) //体检系统页面进入接诊处有的科室登记存在重复,还有每次进入体检系统接诊处序号不一样问题处理
                {
                    model = list[2];
                }
                else
                {
                    // One row, or four or more rows, falls through to here and returns the first.
                    model = list[0];
                }
                return model;
            }
            return null;

        }
        /// <summary>
        /// 执行SQL,返回实体
        /// </summary>
        public Melvevex.Model.NowTeam GetModelnewdes(string ID)
        {
            // Sorting by ID descending makes this return the user's most recently inserted row, or
            // null if none.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId");
            strSql.Append(" order by ID desc");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar, 70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
            {
                model = list[0];
                return model;
            }
            return null;
        }
        /// <summary>
        /// 插入体检项目--科室登记 表里面增加选择的体检项目信息
        /// </summary>
        public void insertuser_item(string tjcode, string itemid, string departmentid, string state)
        {
            // itemid is appended as the whole where clause on Binding, so the caller passes a
            // condition, not an id. One user_item row is added per matching Binding row, with
            // Externa, its DepartmentsID, state '0' and the current server time. With no column
            // list the select is matched to user_item by column position.
            string strq;
            strq = "insert into user_item select @tjcode,Externa,DepartmentsID,'0',GETDATE() from Binding where " + itemid;
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString(), new SqlParameter("@tjcode", tjcode ?? ""));
        }
        /// <summary>
        /// 查询体检项目
        /// </summary>
        public string selectuser_item(string tjcode)
        {
            // FOR XML PATH('') joins all itemid values of the tjcode into one string, each wrapped
            // in an itemid element, e.g. two rows A and B give
            // "<itemid>A</itemid><itemid>B</itemid>".
            string strq;
            strq = "select itemid from user_item where tjcode=@tjcode for xml path('')";
            string selectcode = "";
            try
            {
                // With no rows ExecuteScalar returns null and ToString throws; the catch below
                // then yields "", as it does for any other error.
                selectcode = SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strq.ToString(), new SqlParameter("@tjcode", tjcode ?? "")).ToString();
            }
            catch (Exception)
            {
                selectcode = "";
            }
            return selectcode;
        }
        /// <summary>
        /// 插入体检项目--科室登记 表里面增加选择的体检项目信息 直接按科室插入
        /// </summary>
        public void insertuser_item2(string tjcode, string itemid, string departmentid, string state)
        {
            // Adds one user_item row with explicit columns; state is always '0', and timenow is
            // not set by this statement.
            string strq;
            strq = "insert into user_item   (tjcode,itemid,departmentid,state) values(@tjcode,@itemid,@departmentid,'0') ";
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString(),
                new SqlParameter("@tjcode", tjcode ?? ""), new SqlParameter("@itemid", itemid ?? ""), new SqlParameter("@departmentid", departmentid ?? ""));
        }
        /// <summary>
        /// 查询体检项目
        /// </summary>
        public string selectuser_itemlist(string tjcode)
        {
            // Returns the distinct departmentid values of the tjcode's unfinished items (state 0)
            // as a comma-separated list, in the order the rows arrive.
            string itemid = "";
            string strq = "select departmentid from user_item where tjcode=@tjcode  and state=0";
            DataSet ds = new DataSet();
            string[] tablename = { "tab" };
            SqlHelper.FillDataset(SqlHelper.yfConString, CommandType.Text, strq, ds, tablename, new SqlParameter("@tjcode", tjcode ?? ""));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Wrapping with commas makes the test match whole entries: with "3,12," built so
                // far, ",2," is not found in ",3,12," and 2 is added, while ",12," is found and
                // skipped.
                if (!("," + itemid).Contains("," + dr[0] + ","))
                { itemid += dr[0] + ","; }
            }
            // Drops the trailing comma; no rows gives "".
            return itemid.TrimEnd(',');
        }
        /// <summary>
        /// 执行SQL,无返回参数加参数
        /// </summary>
        public void UpdateSQL(string strq)
        {
            // Runs the caller's SQL text unchanged on yfConString with no parameters and discards
            // the affected-row count.
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString());
        }
        /// <summary>
        /// 执行SQL,返回DataTabl
        /// </summary>
        public DataTable SelectData(string Strq)
        {
            // Returns a copy of the first result table, or an empty DataTable when the statement
            // yields no result set.
            DataTable dt = new DataTable();
            DataSet sqldata = SqlHelper.ExecuteDataset(SqlHelper.yfConString, CommandType.Text, Strq);
            if (sqldata.Tables.Count > 0)
            {
                dt = sqldata.Tables[0].Copy();
            }
            return dt;
        }
        /// <summary>
        /// 执行SQL 返回第一行第一列
        /// </summary>
        public string SelectSql(string Strq)
        {
            // Convert.ToString turns null or DBNull into "", and the check below also maps a
            // returned text of "null" in any letter case to "".
            string sqldata = Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, Strq.ToString()));
            if (sqldata.ToLower() == "null")
            {
                sqldata = "";
            }
            return sqldata;
        }
        /// <summary>
        /// 更新体检项目--科室登记 表里面 科室体检识状态
        /// </summary>
        public void updateuser_item(string tjcode, string departmentid, string state)
        {
            // Sets the state of all of the tjcode's items in one department and stamps timenow
            // with the server time.
            string strq = " update user_item set state=@state ,timenow=GETDATE() where tjcode=@tjcode and departmentid=@departmentid";
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString(),
                new SqlParameter("@state", state ?? ""), new SqlParameter("@tjcode", tjcode ?? ""), new SqlParameter("@departmentid", departmentid ?? ""));
        }
        public void updateuser_itembyitemid(string tjcode, string departmentid, string itemid, string state)
        {
            // Same as updateuser_item but restricted to one item, so other items of the department
            // keep their state.
            string strq = " update user_item set state=@state,timenow=GETDATE() where tjcode=@tjcode and departmentid=@departmentid and itemid=@itemid";
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString(),
                new SqlParameter("@state", state ?? ""), new SqlParameter("@tjcode", tjcode ?? ""),
                new SqlParameter("@departmentid", departmentid ?? ""), new SqlParameter("@itemid", itemid ?? ""));
        }
        /// <summary>
        /// 删除体检项目--科室登记 表里面 未完成的体检项目
        /// </summary>
        public void deleteuser_item(string tjcode, string departmentid, string state)
        {
            // Deletes every unfinished (state '0') item of the tjcode in all departments; finished
            // items stay.
            string strq = " delete from  user_item  where tjcode=@tjcode and state='0'";
            SqlHelper.ExecuteNonQuery(SqlHelper.yfConString, CommandType.Text, strq.ToString(), new SqlParameter("@tjcode", tjcode ?? ""));
        }

       

        /// <summary>
        /// 执行SQL,返回实体
        /// </summary>
        public Melvevex.Model.NowTeam GetModeltop1(string ID)
        {
            // Same query as GetModel(ID): first row for the user in server order, or null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar,70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);
            if (list.Count > 0)
            {
                model = list[0];
                return model;
            }
            return null;
        }

        /// <summary>
        /// Counts the user's rows across all days by loading them all; a failed query counts as 0
        /// because ExecuteQuery returns an empty list.
        /// </summary>
        public int getcount(string ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(NowTeam.SQL_SELECT_STR);
            strSql.Append(" where UserId=@UserId ");
            SqlParameter[] parameters = { new SqlParameter("@UserId", SqlDbType.VarChar, 70) };
            parameters[0].Value = ID;

            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            List<Melvevex.Model.NowTeam> list = ExecuteQuery(strSql.ToString(), parameters);

            return list.Count;

        }

        public int GetPeople(string ID)
        {
            // Counts the department's rows queued today by server date, whatever their state.
            StringBuilder strSql = new StringBuilder("select count(id) FROM NowTeam where DepartmentsID=@DepartmentsID");
            strSql.Append(" and datediff(DAY,TeamTime ,GETDATE())=0 ");
            int x = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", ID ?? "")));
            return x;
        }

        public int GetPeople(string ID, int Order)
        {
            // Counts today's rows in the VNowTeam view for the department whose TeamOrder is below
            // Order, i.e. how many are ahead of that position. Order is an int, so the text
            // appended is a plain number.
            StringBuilder strSql = new StringBuilder("select count(*) FROM VNowTeam where DepartmentsID=@DepartmentsID");
            strSql.Append(" and TeamOrder<" + Order + " and datediff(DAY,TeamTime ,GETDATE())=0 ");
            int x = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", ID ?? "")));
            return x;
        }

        public int GetVIPPeople(string ID)
        {
            StringBuilder strSql = new StringBuilder("select count(*) FROM VNowTeam where DepartmentsID=@DepartmentsID");
            // Counts today's rows in the department whose VIP value in VNowTeam is 2.
            strSql.Append(" and VIP=2 and datediff(DAY,TeamTime ,GETDATE())=0 ");
            int x = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", ID ?? "")));
            return x;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Melvevex.Model.NowTeam> GetList(string strWhere)
        {
            // strWhere is raw SQL. When it is non-empty the result is limited to rows queued
            // today; when it is blank, rows of all days are returned. A null strWhere throws at
            // Trim before any query runs.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,DepartmentsID,Userid,Remark,TeamTime,TeamState,Times,EmployeeID,EmployeeName,isnull(djstate,'2') as djstate ");
            strSql.Append(" FROM NowTeam ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere + " and DATEDIFF(day,teamtime,getdate())=0");
            }
            return ExecuteQuery(strSql.ToString(), null);

        }
        public string GetTime(DateTime time, string departmentid)
        {
            // Returns the first queue time in the department after the given time, as DateTime
            // text in the current culture's format.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("  select top 1 TeamTime from NowTeam  ");
            strSql.Append(" where  TeamTime>@TeamTime and DepartmentsID=@DepartmentsID  order by TeamTime");
            string cx = "";
            try
            {
                cx = SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", departmentid ?? ""), new SqlParameter("@TeamTime", time)).ToString();
            }
            catch (Exception) //甄然送过去时间为最大时间
            {
                // Reached when no later row exists (ExecuteScalar gives null) or the query fails;
                // only the time-of-day part of the server clock is returned.
                cx = GetNowTime().ToLongTimeString();
            }

            return cx;

        }
        public Melvevex.Model.NowTeam GetTimeModle(DateTime time, string departmentid)
        {
            // Returns the next row after the given time in the department; when the list is empty,
            // indexing it throws and the blank model created above comes back, never null.
            Melvevex.Model.NowTeam model = new Melvevex.Model.NowTeam();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("  select top 1 * from NowTeam  ");
            strSql.Append(" where  TeamTime>@TeamTime and DepartmentsID=@DepartmentsID  order by TeamTime");
            SqlParameter[] parameters = { new SqlParameter("@DepartmentsID", departmentid ?? ""), new SqlParameter("@TeamTime", time) };
            try
            {
                model = ExecuteQuery(strSql.ToString(), parameters)[0];
            }
            catch (Exception) //甄然送过去时间为最大时间
            {
            }

            return model;

        }

        public string GetEMPCount(DateTime time, string departmentid)
        {
            // The subquery picks users queued in this department today before the given time; the
            // outer query groups all of those users' NowTeam rows and keeps users with fewer than
            // two rows overall, one result row each. The count of result rows is returned as text.
            // Example: A has one row and B three, both ahead, gives "1".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("  select count(userid) from NowTeam where Userid in (select userid from  ");
            strSql.Append(" NowTeam where DepartmentsID=@DepartmentsID and TeamTime<@TeamTime and DATEDIFF ");
            strSql.Append(" (day,getdate(),teamtime)=0) group by userid having COUNT(userid)<2 ");
            string x = "";


            try
            {
                DataSet ds = new DataSet();
                string[] tablename = { "tn" };
                SqlHelper.FillDataset(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), ds, tablename, new SqlParameter("@DepartmentsID", departmentid ?? ""), new SqlParameter("@TeamTime", time));
                x = ds.Tables[0].Rows.Count.ToString();
            }
            catch (Exception)
            {

                // Any failure reports "0" rather than propagating.
                x = "0";
            }

            return x;

        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<Melvevex.Model.NowTeam> GetList(int Top, string strWhere, string filedOrder)
        {
            // Top above 0 adds TOP n; 0 or a negative value returns all matching rows. strWhere
            // and filedOrder are raw SQL, and the order clause is always appended, so an empty
            // filedOrder leaves "order by " dangling and ExecuteQuery returns an empty list.
            // Unlike GetList(strWhere), no today filter is added.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,DepartmentsID,Userid,Remark,TeamTime,TeamState,EmployeeID,EmployeeName,djstate,Times ");
            strSql.Append(" FROM NowTeam ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return ExecuteQuery(strSql.ToString(), null);
        }
        #endregion
        /// <summary>
        /// 执行SQL,返回取值集
        /// </summary>
        private List<Melvevex.Model.NowTeam> ExecuteQuery(string sqlstring, SqlParameter[] sp)
        {
            // Shared reader for the model queries, always on yfConString. Any exception, from the
            // connection, the SQL or a parse of a column value, is caught: its message goes to
            // ErrorMessage and an empty list is returned, so a caller can only tell failure from
            // no rows by checking ErrorMessage.
            try
            {
                List<Melvevex.Model.NowTeam> list = new List<Melvevex.Model.NowTeam>();
                SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, sqlstring, sp);
                // The using block disposes the reader when the loop ends or throws; rows read
                // before an exception are dropped along with the list.
                using (reader)
                {
                    while (reader.Read())
                    {
                        // Each numeric column is parsed from its text, so a null ID, TeamState,
                        // Times or djstate becomes "" and throws; TeamTime goes through its text
                        // and Convert.ToDateTime, so it depends on the current culture's date
                        // format.
                        list.Add(SetValue(int.Parse(reader["ID"].ToString()),
                            reader["UserId"].ToString(),
                            reader["DepartmentsID"].ToString(),
                            reader["Remark"].ToString(),
                            Convert.ToDateTime(reader["TeamTime"].ToString()),
                            int.Parse(reader["TeamState"].ToString()),
                            int.Parse(reader["Times"].ToString()),
                             reader["EmployeeID"].ToString(), reader["EmployeeName"].ToString(),
                             int.Parse(reader["djstate"].ToString())
                            ));
                    }
                }
                return list;
            }
            catch (Exception ex)
            {

                this.ErrorMessage = ex.Message;
                return new List<Melvevex.Model.NowTeam>();
            }
        }

        public string GetDepname(string deparid)
        {
            // Builds the fixed prefix followed by each department's Name for a comma-separated
            // list of numeric ids, joined with no separator. Example: "3,5" gives the prefix plus
            // name 3 plus name 5; with "3,,5" the empty entry throws after name 3, and the text so
            // far is returned.
            string depnames = "|余下科室";
            try
            {
                // Department names come through Ixnefen.PublicTool.SqlConnection, not yfConString
                // like the rest of this class.
                Melvevex.BLL.DepartmentsInfo depb = new BLL.DepartmentsInfo(Ixnefen.PublicTool.SqlConnection);

                for (int i = 0; i < deparid.Split(',').Length; i++)
                {
                    depnames += depb.GetModel(int.Parse(deparid.Split(',')[i])).Name;
                }

            }
            catch (Exception)
            {
            }

            // Only commas at the very end are trimmed, which happens only when the last name ends
            // with one.
            return depnames.TrimEnd(',');
        }
        private Melvevex.Model.NowTeam SetValue(int id, string userid, string departmertsID, string remark, DateTime teamtime, int teamstate, int times,
            string EmployeeID, string EmployeeName, int djstate)
        {
            // Copies the reader values into a new model. A null EmployeeName clears both operator
            // fields to "".
            Melvevex.Model.NowTeam m = new Melvevex.Model.NowTeam();
            m.Remark = remark;
            m.DepartmentsID = departmertsID;
            m.ID = id;
            m.Userid = userid;
            m.Teamtime = teamtime;
            m.Teamstate = teamstate;
            m.Times = times;
            if (EmployeeName == null)
            {
                EmployeeName = "";
                EmployeeID = "";
            }
            m.EmployeeID = EmployeeID;
            m.EmployeeName = EmployeeName;
            m.djstate = djstate;
            return m;
        }


        /// <summary>
        /// Returns the database server's clock, so times stored through this class line up with the
        /// GETDATE-based day comparisons in the queries; the local DateTime.Now value is
        /// overwritten.
        /// </summary>
        public DateTime GetNowTime()
        {
            DateTime c = DateTime.Now;
            c = Convert.ToDateTime(SqlHelper.ExecuteScalar(SqlHelper.yfConString, CommandType.Text, "select getdate()"));


            return c;
        }

        /// <summary>
        /// 根据jfid-看哪个科室当前人最少
        /// </summary>
        public string OneDepartmentID(string fadepartid, int sex, int vip, string ISVIPIndepe)
        {
            // Picks the department in class @ClassID that has the smallest product of today's
            // queue count and CheckTime, after the sex and VIP filters and requiring an enabled
            // LoginInfo. Departments with no rows today are absent from the inner join and are
            // never chosen. Returns "" when nothing qualifies.
            string x = "";
            StringBuilder strSql = new StringBuilder();
            // Example: A with 3 rows and CheckTime 5 scores 15, B with 2 rows and CheckTime 10
            // scores 20, so A is returned. COUNT counts joined rows, so a department with two
            // enabled LoginInfo rows counts each queue row twice.
            strSql.Append(" select top 1 COUNT( NowTeam.DepartmentsID)*DepartmentsInfo.CheckTime as times,DepartmentsInfo.DepartmentsID ");
            strSql.Append(" from NowTeam inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID");
            // @ClassID is a single value, so IN (@ClassID) only matches a ClassID equal to the
            // whole string.
            strSql.Append(" where DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0  and NowTeam.DepartmentsID in (select DepartmentsID from DepartmentsInfo where ClassID in (@ClassID)");

            // With "Y" only departments whose vip equals the given vip qualify; any other value
            // selects departments whose vip differs. In both cases Flag must differ from sex. The
            // ints are formatted into quoted literals and the subquery's parenthesis is closed
            // here.
            if (ISVIPIndepe == "Y")
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip='" + vip + "')");
            else
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip!='" + vip + "')");
            strSql.Append(" and LoginInfo.Enable=1");
            strSql.Append(" group by NowTeam.DepartmentsID,DepartmentsInfo.CheckTime,DepartmentsInfo.DepartmentsID order by times");
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@ClassID", fadepartid ?? ""));

            // TOP 1 means at most one row, so the loop sets x once or not at all.
            while (reader.Read())
            {
                x = reader["DepartmentsID"].ToString();
            }
            reader.Close();
            return x;
        }


        //先检查今天的推荐科室
        public string OneDepartmentIDByWhere(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            // Same ranking as OneDepartmentID, but the caller's raw sqlWhere replaces the ClassID
            // filter inside the department subquery; it has to be a complete condition, since the
            // Flag and vip conditions follow with "and".
            string x = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 1 COUNT( NowTeam.DepartmentsID)*DepartmentsInfo.CheckTime as times,DepartmentsInfo.DepartmentsID ");
            strSql.Append(" from NowTeam inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID");
            strSql.Append(" where  DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0 and NowTeam.DepartmentsID in (select DepartmentsID from DepartmentsInfo where " + sqlWhere);

            if (ISVIPIndepe == "Y")
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip='" + vip + "')");
            else
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip!='" + vip + "')");
            strSql.Append(" and LoginInfo.Enable=1");
            strSql.Append(" group by NowTeam.DepartmentsID,DepartmentsInfo.CheckTime,DepartmentsInfo.DepartmentsID order by times");
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString());

            while (reader.Read())
            {
                x = reader["DepartmentsID"].ToString();
            }
            reader.Close();
            return x;
        }

        //先检查今天的推荐科室
        public string OneDepartmentIDByWhereForKF(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            // Like OneDepartmentIDByWhere, but a department whose queue count today has reached
            // its Maxnum is left out.
            string x = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 1 COUNT( NowTeam.DepartmentsID)*DepartmentsInfo.CheckTime as times,DepartmentsInfo.DepartmentsID ");
            strSql.Append(" from NowTeam inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID");
            strSql.Append(" where  DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0 and NowTeam.DepartmentsID in (select DepartmentsID from DepartmentsInfo where " + sqlWhere);

            if (ISVIPIndepe == "Y")
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip='" + vip + "')");
            else
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip!='" + vip + "')");
            strSql.Append(" and LoginInfo.Enable=1");//队列数要低于预设值
            strSql.Append(" group by NowTeam.DepartmentsID,DepartmentsInfo.CheckTime,DepartmentsInfo.DepartmentsID,DepartmentsInfo.Maxnum,DepartmentsInfo.ID ");
            // When two departments tie on the product, the smaller DepartmentsInfo.ID wins, so the
            // choice is stable between calls.
            strSql.Append(" having COUNT( NowTeam.DepartmentsID)<DepartmentsInfo.Maxnum order by times,DepartmentsInfo.ID");
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString());

            while (reader.Read())
            {
                x = reader["DepartmentsID"].ToString();
            }
            reader.Close();
            return x;
        }

        public string getCountByID(string departid)
        {
            // Counts all of the department's rows across all days. An aggregate without GROUP BY
            // always returns one row, so the result is "0" rather than "" when there are none.
            string x = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select COUNT(DepartmentsID) as DepartmentsID  from NowTeam where DepartmentsID=@DepartmentsID ");

            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", departid ?? ""));

            while (reader.Read())
            {
                x = reader["DepartmentsID"].ToString();
            }
            reader.Close();
            return x;
        }

        public string OneDeparttmentIDByUserDepartmentNote(string departid, int sex, int vip, string ISVIPIndepe)
        {

            // Looks at today's UserDepartmentNote rows for departments in the same class as
            // departid, after the sex, VIP and enabled-login filters, and returns every department
            // tied at the lowest count, each id in single quotes and comma-joined. Example: D1
            // with 2, D2 with 2 and D3 with 5 give "'D1','D2'". Departments with no note today are
            // absent.
            string x = "";
            StringBuilder strsql = new StringBuilder();
            strsql.Append(" select count(DepartmentID) as idcount,DepartmentID from UserDepartmentNote ");
            strsql.Append(" where DATEDIFF(day,getdate(),DateDay)=0  and DepartmentID in ");
            strsql.Append(" (select DepartmentsInfo.DepartmentsID from DepartmentsInfo ");
            strsql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID ");
            strsql.Append(" where ClassID = (select ClassID from DepartmentsInfo  where DepartmentsID=@DepartmentsID) ");


            if (ISVIPIndepe == "Y")
            {
                strsql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip='" + vip + "'");
            }
            else
            {
                strsql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip!='" + vip + "'");
            }
            strsql.Append(" and LoginInfo.Enable=1)");
            strsql.Append(" group by DepartmentID order by count(DepartmentID)");

            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strsql.ToString(), new SqlParameter("@DepartmentsID", departid ?? ""));
            int shumu = 0;
            string firstcount = "";
            while (reader.Read())
            {
                // Rows come ordered by ascending count, so the first row holds the minimum, and
                // later rows are added only if their count text equals it.
                if (shumu == 0)
                {
                    firstcount = reader["idcount"].ToString();
                    x = "'" + reader["DepartmentID"].ToString() + "',";
                }
                else
                {
                    try
                    {
                        if (firstcount == reader["idcount"].ToString())
                        { x = x + "'" + reader["DepartmentID"].ToString() + "',"; }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
                shumu++;
            }
            reader.Close();

            // Drops the trailing comma; "" when no department qualifies.
            return x.TrimEnd(',');
        }

        /// <summary>
        /// 根据jfid-看哪个科室当前人最少
        /// </summary>
        public string OneDepartmentIDByWhereForKFone(string sqlWhere, int sex, int vip, string ISVIPIndepe)
        {
            // Same ranking as OneDepartmentIDByWhereForKF, but without the Maxnum cap and without
            // the ID tie-break, so full departments can be chosen and ties fall in server order.
            string x = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 1 COUNT( NowTeam.DepartmentsID)*DepartmentsInfo.CheckTime as times,DepartmentsInfo.DepartmentsID ");
            strSql.Append(" from NowTeam inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append(" inner join LoginInfo on LoginInfo.DepartmentsID=DepartmentsInfo.DepartmentsID");
            strSql.Append(" where  DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0 and NowTeam.DepartmentsID in (select DepartmentsID from DepartmentsInfo where " + sqlWhere);

            if (ISVIPIndepe == "Y")
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip='" + vip + "')");
            else
                strSql.Append(" and DepartmentsInfo.Flag!='" + sex + "' and DepartmentsInfo.vip!='" + vip + "')");
            strSql.Append(" and LoginInfo.Enable=1");
            strSql.Append(" group by NowTeam.DepartmentsID,DepartmentsInfo.CheckTime,DepartmentsInfo.DepartmentsID,DepartmentsInfo.Maxnum");
            strSql.Append("  order by times");
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString());

            while (reader.Read())
            {
                x = reader["DepartmentsID"].ToString();
            }
            reader.Close();
            return x;
        }

        /// <summary>
        /// Estimated wait for one department: today's row count times its CheckTime, e.g. 4 rows
        /// with CheckTime 3 give "12". No rows today give no group and hence "0".
        /// </summary>
        public string waitTimeBYDepartid(string deparid)
        {
            string x = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select COUNT(NowTeam.[DepartmentsID])*DepartmentsInfo.CheckTime as cktm from NowTeam ");
            strSql.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append(" where NowTeam.[DepartmentsID]=@DepartmentsID and DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0 ");
            strSql.Append(" group by DepartmentsInfo.CheckTime");

            SqlDataReader reader = SqlHelper.ExecuteReader(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), new SqlParameter("@DepartmentsID", deparid ?? ""));

            while (reader.Read())
            {
                x = reader["cktm"].ToString();
            }
            if (x == "")
            {
                x = "0";
            }
            reader.Close();
            return x;
        }
        public DataSet waitTimeBYDepartidn(string sqlwhere)
        {
            // Returns table "cd" with one row per queue entry joined to user and department
            // details. px is the entry's position within its department by TeamTime, as text.
            // sqlwhere is raw SQL appended after "1=1 and", so it has to be a non-empty condition.
            // Rows are ordered by department, then NowTeam.Remark, then time, so px need not
            // follow row order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select NowTeam.ID,UserInfo.name,UserInfo.tjCode,DepartmentsInfo.Name as DepartName,UserInfo.Sex,NowTeam.TeamState as State, ");
            strSql.Append(" UserInfo.Remark,DepartmentsInfo.[Floor] as [floor], Times,");
            strSql.Append(" cast (row_number() over (partition by  nowteam.DepartmentsID order by nowteam.TeamTime) as nvarchar) as px,nowteam.DepartmentsID,UserInfo.age,UserInfo.ItemSuitIDName,NowTeam.Remark as NRemark  from NowTeam ");
            strSql.Append(" inner join UserInfo on UserInfo.UserID=NowTeam.Userid ");
            strSql.Append(" inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID");
            strSql.Append(" where 1=1 and " + sqlwhere);
            strSql.Append(" group by DepartmentsInfo.Name ,UserInfo.Name,UserInfo.Sex,DepartmentsInfo.DepartmentsID,");
            strSql.Append(" DepartmentsInfo.Floor,NowTeam.ID,NowTeam.DepartmentsID,nowteam.TeamState,UserInfo.tjCode,UserInfo.Remark,nowteam.TeamTime,UserInfo.age,UserInfo.ItemSuitIDName ,NowTeam.Remark,Times order by nowteam.DepartmentsID,NowTeam.Remark, nowteam.TeamTime");
            DataSet ds = new DataSet();
            string[] tablename = { "cd" };
            SqlHelper.FillDataset(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), ds, tablename);

            return ds;
        }

        public DataSet waitTimeBYDepartid(string deparid, string top)
        {

            StringBuilder strSql = new StringBuilder();
            // top is parsed as an int before the query, so non-numeric text throws
            // FormatException; the result holds the department's first N queue times today, oldest
            // first.
            strSql.Append(" select top " + int.Parse(top) + " TeamTime from NowTeam ");
            strSql.Append(" where NowTeam.[DepartmentsID]=@DepartmentsID and DATEDIFF(day,NowTeam.TeamTime,GETDATE())=0  order by TeamTime");
            DataSet ds = new DataSet();
            string[] tablename = { "cd" };
            SqlHelper.FillDataset(SqlHelper.yfConString, CommandType.Text, strSql.ToString(), ds, tablename, new SqlParameter("@DepartmentsID", deparid ?? ""));

            return ds;
        }

        public DataTable Getteam(string depid)
        {
            // First 9 user names queued today in the department, numbered 1 to 9 by TeamTime.
            // djstate!=1 also excludes rows with a null djstate, since NULL != 1 is not true in
            // SQL.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 9 ROW_NUMBER() over(order by nowteam.TeamTime) as num,");
            strSql.Append(" UserInfo.Name from nowteam");
            strSql.Append(" inner join UserInfo on UserInfo.UserID=NowTeam.Userid");
            strSql.Append(" where DepartmentsID=@DepartmentsID and datediff(day,getdate(),nowteam.TeamTime)=0 and djstate!=1 order by teamtime ");
            // SqlDataAdapter.Fill opens and closes the connection itself; the using block then
            // disposes it.
            using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand myCmd = new SqlCommand(strSql.ToString(), myConn);
                myCmd.Parameters.AddWithValue("@DepartmentsID", depid ?? "");
                SqlDataAdapter sda = new SqlDataAdapter(myCmd);
                sda.Fill(dt);
            }

            return dt;
        }

        public DataTable Getteam3(string depid)
        {
            // First three names queued today, numbered by TeamTime, with no djstate filter unlike
            // Getteam.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select top 3 ROW_NUMBER() over(order by nowteam.TeamTime) as num,");
            strSql.Append(" UserInfo.Name from nowteam");
            strSql.Append(" inner join UserInfo on UserInfo.UserID=NowTeam.Userid");
            strSql.Append(" where DepartmentsID=@DepartmentsID and datediff(day,getdate(),nowteam.TeamTime)=0 order by teamtime ");
            using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand myCmd = new SqlCommand(strSql.ToString(), myConn);
                myCmd.Parameters.AddWithValue("@DepartmentsID", depid ?? "");
                SqlDataAdapter sda = new SqlDataAdapter(myCmd);
                sda.Fill(dt);
            }

            return dt;
        }
        public DataTable Getteam2(string depid)
        {
            // All names queued today in the department, in TeamTime order, without the numbering
            // column.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select  ");
            strSql.Append(" UserInfo.Name from nowteam");
            strSql.Append(" inner join UserInfo on UserInfo.UserID=NowTeam.Userid");
            strSql.Append(" where DepartmentsID=@DepartmentsID and datediff(day,getdate(),nowteam.TeamTime)=0 order by teamtime ");
            using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand myCmd = new SqlCommand(strSql.ToString(), myConn);
                myCmd.Parameters.AddWithValue("@DepartmentsID", depid ?? "");
                SqlDataAdapter sda = new SqlDataAdapter(myCmd);
                sda.Fill(dt);
            }

            return dt;
        }

        public DataTable GetAllinfo()
        {
            // Returns every row of the view_tjzx view ordered by DepartmentsID.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("   select * from [view_tjzx]  order by DepartmentsID");

            using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand myCmd = new SqlCommand(strSql.ToString(), myConn);
                SqlDataAdapter sda = new SqlDataAdapter(myCmd);
                sda.Fill(dt);
            }

            return dt;
        }

        public string Getusernowinfo(string userid)
        {
            // For each of the user's queue rows, any day, counts the rows in that department with
            // TeamTime at or before the user's, which counts the user too and ignores the date.
            // Builds text like "A(3)、B(1)"; "" when the user has no rows.
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("   select NowTeam.DepartmentsID,NowTeam.ID,TeamTime,DepartmentsInfo.Name from NowTeam ");
            strSql.Append("inner join DepartmentsInfo on DepartmentsInfo.DepartmentsID=NowTeam.DepartmentsID ");
            strSql.Append("where NowTeam.Userid=@Userid ");
            using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
            {
                SqlCommand myCmd = new SqlCommand(strSql.ToString(), myConn);
                myCmd.Parameters.AddWithValue("@Userid", userid ?? "");
                SqlDataAdapter sda = new SqlDataAdapter(myCmd);
                sda.Fill(dt);
            }

            string msg = "";
            foreach (DataRow dr in dt.Rows)
            {
                using (SqlConnection myConn = new SqlConnection(SqlHelper.yfConString))
                {
                    string strcount = "select count(ID) from NowTeam where DepartmentsID=@DepartmentsID and TeamTime<=@TeamTime";
                    SqlCommand myCmd = new SqlCommand(strcount.ToString(), myConn);
                    myCmd.Parameters.AddWithValue("@DepartmentsID", dr["DepartmentsID"]);
                    myCmd.Parameters.AddWithValue("@TeamTime", dr["TeamTime"]);
                    // ExecuteScalar needs an open connection, unlike Fill above; a new connection
                    // is opened and disposed for each department row.
                    myConn.Open();
                    msg = msg + dr["Name"].ToString() + "(" + myCmd.ExecuteScalar().ToString() + ")、";
                }

            }
            // Removes the separator after the last department.
            return msg.TrimEnd('、');
        }
    }


}
