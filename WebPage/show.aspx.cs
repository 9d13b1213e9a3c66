/*
 * Answers requests picked by the table query value with plain-text records wrapped in bracket tags
 * such as [title]...[/title], then ends the response. table=class dumps every class row, and
 * table=wenzhang lists wenzhang rows, optionally filtered. Each record ends with {<hr>}, and
 * wenzhang fields are also separated by <hr>. Any other table value writes nothing from this
 * method.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class show : System.Web.UI.Page
{
    Lucky sqldata = new Lucky();
    protected void Page_Load(object sender, EventArgs e)
    {
        string wenzhangid, id1, table;
        wenzhangid = "0";
        id1 = "1";

        // The base query skips rows whose wenzhangid is zero or less.
        string sql = "select * from wenzhang where wenzhangid>0";
        table = Request["table"];
        if (table == "class")
        {
            sql = "select * from [class]";
            DataSet dset = sqldata.GetDs(sql, "temp");
            for (int i = 0; i < dset.Tables[0].Rows.Count; i++)
            {
                Response.Write("[classid]" + dset.Tables[0].Rows[i]["classid"].ToString() + "[/classid]" +
                    "[classname]" + dset.Tables[0].Rows[i]["classname"].ToString() + "[/classname]" +
                    "[id]" + dset.Tables[0].Rows[i]["id"].ToString() + "[/id]" +
                    "{<hr>}");
            }
            // Ending here keeps the wenzhang branch and any page markup out of the output.
            Response.End();
        }
        if (table == "wenzhang")
        {

            id1 = sqldata.Zero(Request["id1"]);
            int id1Value;
            // A filter is added only when the value is not "0" and parses as an int, so only an
            // integer reaches the SQL. For example, id1=3 and wenzhangid=10 give "where
            // wenzhangid>0 and id1=3 and wenzhangid>=10".
            if (id1 != "0" && int.TryParse(id1, out id1Value))
            {
                sql = sql + " and id1=" + id1Value;
            }

            wenzhangid = sqldata.Zero(Request["wenzhangid"]);
            int wenzhangIdValue;
            if (wenzhangid != "0" && int.TryParse(wenzhangid, out wenzhangIdValue))
            {
                sql = sql + " and wenzhangid>=" + wenzhangIdValue;
            }

            // With no matching rows this empty string is written.
            string send = "";
            DataSet dset = sqldata.GetDs(sql, "temp");


            for (int i = 0; i < dset.Tables[0].Rows.Count; i++)
            {
                send = send + "[wenzhangid]" + dset.Tables[0].Rows[i]["wenzhangid"].ToString() + "[/wenzhangid]" + "<hr>";
                send = send + "[title]" + dset.Tables[0].Rows[i]["title"].ToString() + "[/title]" + "<hr>";
                send = send + "[img1]" + dset.Tables[0].Rows[i]["img1"].ToString() + "[/img1]" + "<hr>";
                send = send + "[id1]" + dset.Tables[0].Rows[i]["id1"].ToString() + "[/id1]" + "<hr>";
                send = send + "[id2]" + dset.Tables[0].Rows[i]["id2"].ToString() + "[/id2]" + "<hr>";
                send = send + "[content]" + dset.Tables[0].Rows[i]["content"].ToString() + "[/content]" +
                    "{<hr>}";
            }
            Response.Write(send);
            Response.End();
        }
    }
}
