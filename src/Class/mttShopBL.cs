/*
 * MySQL data access through MySqlConnector in which every query goes through RunSql. RunSql builds
 * a connection from the mttShop connection string, binds values by position and fills a DataTable.
 * The other classes build SQL text around it to count rows, fill lookup lists, read order details
 * and change order status.
 */
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using MySqlConnector;

namespace mttShopBL
{
    public class clsCommon
    {
        //执行SQL，参数为@p0、@p1…
        public static DataTable RunSql(string strSql, params object[] arrParam)
        {
            MySqlCommand cmd = new MySqlCommand(strSql, new MySqlConnection(ConfigurationManager.ConnectionStrings["mttShop"].ConnectionString));
            for (int i = 0; i < arrParam.Length; i++)
            {
                // Names match the loop index, so the first extra argument is @p0 and the second is
                // @p1.
                cmd.Parameters.AddWithValue("@p" + i, arrParam[i]);
            }
            DataTable dt = new DataTable();
            // Fill opens a closed connection and closes it again, so no explicit Open is needed.
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        //统计记录数
        public static object CountTable(string strName, string strTables, string strWhere, string strField)
        {
            // strWhere follows the table list directly, so it must start with its own space, as in
            // " WHERE x=1". Only the first cell of the first row comes back.
            return RunSql("SELECT COUNT(" + strField + ") FROM " + strTables + strWhere).Rows[0][0];
        }
    }

    public class clsDropList
    {
        //绑定某类型的基础数据
        public static void DropBaseTable(ListControl list, string strType)
        {
            list.DataSource = clsCommon.RunSql("SELECT BaseName,BaseNo FROM BaseTable WHERE BaseType=@p0", strType);
            list.DataTextField = "BaseName";
            list.DataValueField = "BaseNo";
            list.DataBind();
        }
    }

    public class BLdetailCart
    {
        //查询订单明细
        public static DataTable getDtb(string strName, string strTables, string strField)
        {
            // strTables follows detailCart directly, so it carries any joins or conditions, with
            // the leading space included.
            return clsCommon.RunSql("SELECT " + strField + " FROM detailCart" + strTables);
        }
    }

    public class Md_shopCart
    {
        public string shopStatus;
    }

    public class BLshopCart
    {
        //修改订单状态
        public static void Update(Md_shopCart cartModel, string strWhere)
        {
            // strWhere follows the SET clause, so an empty string would update every row.
            clsCommon.RunSql("UPDATE shopCart SET shopStatus=@p0 " + strWhere, cartModel.shopStatus);
        }
    }
}
