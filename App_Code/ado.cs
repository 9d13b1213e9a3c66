using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;


/// <summary>
/// ado 的摘要说明
/// </summary>
public class AdoPager
{
    protected string m_ConnString;
    protected OleDbConnection m_Conn;
    public AdoPager()
    {
        CreateConn(string.Empty);
    }
    /// <summary>
    /// 初始化连接
    /// </summary>
    /// <param name="dbPath"></param>
    public AdoPager(string dbPath)
    {
        CreateConn(dbPath);
    }
    /// <summary>
    /// 连接数据库
    /// </summary>
    /// <param name="dbPath">数据库路径</param>
    private void CreateConn(string dbPath)
    {
        // An empty dbPath falls back to the "dbname" app setting. The path is mapped through the
        // current request, so construction needs an HttpContext.
        m_ConnString = "provider=microsoft.jet.oledb.4.0;data source=" + HttpContext.Current.Server.MapPath(string.IsNullOrEmpty(dbPath) ? ConfigurationSettings.AppSettings["dbname"].ToString() : dbPath);
        m_Conn = new OleDbConnection(m_ConnString);
    }
    /// <summary>
    /// 打开数据库连接
    /// </summary>
    public void ConnOpen()
    {
        // Opening an already open connection throws, hence the state check.
        if (m_Conn.State != ConnectionState.Open)
        {
            m_Conn.Open();
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void ConnClose()
    {
        if (m_Conn.State != ConnectionState.Closed)
        {
            m_Conn.Close();
        }
    }
    /// <summary>
    /// 按传入的SQL查询语句获取主键集合
    /// </summary>
    /// <param name="query">SQL查询语句</param>
    /// <param name="passCount">传入的跳页记录数</param>
    /// <returns>传回主键集合的字符串</returns>
    private string recordID(string query, int passCount)
    {
        // 列出传入此表一页中的所有记录主键,id为主键
        OleDbCommand cmd = new OleDbCommand(query, m_Conn);
        string idList = string.Empty;
        using (IDataReader dr = cmd.ExecuteReader())
        {
            while (dr.Read())
            {
                // Skips the first passCount rows. For example, pageIndex 3 and pageSize 10 read
                // the top 30 keys and keep rows 21 to 30.
                if (passCount < 1)
                {
                    // The key column must be an integer column.
                    idList += "," + dr.GetInt32(0);
                }
                passCount--;
            }
        }
        // Throws when no key was collected. ExecutePager only calls this when pageIndex <=
        // pageCount, so at least one row lies past the skipped ones.
        return idList.Substring(1);
    }
    /// <summary>
    /// 分页查询
    /// </summary>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示记录数</param>
    /// <param name="showString">显示字段</param>
    /// <param name="queryString">数据源表名或多表查询语句</param>
    /// <param name="whereString">查询条件</param>
    /// <param name="orderString">排序依据</param>
    /// <param name="pageCount">总页数</param>
    /// <param name="recordCount">总记录数</param>
    /// <param name="id">数据表的主键</param>
    /// <returns>分页后的datatable</returns>
    public DataTable ExecutePager(int pageIndex, int pageSize, string showString
                                    , string queryString, string whereString, string orderString
                                    , out int pageCount, out int recordCount, string id)
    {
        // 若传入的当前页小于1则当前页为1
        pageIndex = pageIndex < 1 ? 1 : pageIndex;

        // 若传入的每页记录数小于1则每页记录数为10
        pageSize = pageSize < 1 ? 10 : pageSize;

        // 若显示字段为空则显示所有字段
        if (string.IsNullOrEmpty(showString)) showString = "*";

        // 若排序依据为空则按添加时间降序
        if (string.IsNullOrEmpty(orderString)) orderString = "addtime desc";

        // 打开数据库连接
        ConnOpen();

        // 构造数据源
        string fromString = string.Format(" ( {0} ) tempVw ", queryString);

        // 计算查询出的总记录条数
        OleDbCommand cmdRC = new OleDbCommand(string.Format(@" select count(0) as recordCount from {0} {1}"
                                                        , fromString, whereString), m_Conn);

        // Example: 25 records at 10 per page give 3 pages, 20 give 2, and 0 give 0.
        recordCount = Convert.ToInt32(cmdRC.ExecuteScalar());

        // 计算总页数
        if (0 < recordCount % pageSize)
            pageCount = recordCount / pageSize + 1;
        else
            pageCount = recordCount / pageSize;

        // 构造SQL语句
        OleDbCommand cmdPage;
        // The first page needs no key lookup. When pageIndex is past pageCount, "where 1=2"
        // replaces the filter, so the result is empty but keeps the same columns.
        if (pageIndex == 1) // 若打开的是第一页
            cmdPage = new OleDbCommand(string.Format(@"select top {0} {1} from {2} {3} order by {4} "
                                                    , pageSize, showString, fromString
                                                    , whereString, orderString), m_Conn);
        else if (pageIndex > pageCount) // 若指定打开的页面超出范围,转为空查询
            cmdPage = new OleDbCommand(string.Format(@"select top {0} {1} from {2} {3} order by {4} "
                                                    , pageSize, showString, fromString
                                                    , "where 1=2", orderString), m_Conn);
        else
        {
            // 先取出当前页记录的主键, 再通过主键 in (...) 找到对应的记录并返回
            int nCount = pageSize * pageIndex;
            int passCount = nCount - pageSize;

            string recordIDStr = recordID(string.Format(@"select top {0} {1} from {2} {3} order by {4} "
                                                    , nCount, id, fromString
                                                    , whereString, orderString), passCount);
            // The page's rows are fetched by key and sorted again by orderString. whereString is
            // not needed here because the keys were already filtered by it.
            cmdPage = new OleDbCommand(string.Format(@"select {0} from {1} where " + id + " in ({2}) order by {3} "
                                                        , showString, fromString, recordIDStr, orderString), m_Conn);
        }
        // 创建数据适配器填充数据到DataTable中
        OleDbDataAdapter odda = new OleDbDataAdapter(cmdPage);
        DataTable dt = new DataTable();
        odda.Fill(dt);

        // 关闭连接
        ConnClose();

        // 返回DataTable
        return dt;
    }
}
