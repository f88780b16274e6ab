using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mttShopBL;

//分页控件：每页10条，当前页存于名为CkeFrist的Cookie，设置存于ViewState供翻页回发使用
public class Control_FenYe : UserControl
{
    protected Literal LitPage;
    public int Type;

    public string CkeFrist { get { return (string)ViewState["CkeFrist"]; } set { ViewState["CkeFrist"] = value; } }
    public string GridName { get { return (string)ViewState["GridName"]; } set { ViewState["GridName"] = value; } }
    public string MasterName { get { return (string)ViewState["MasterName"]; } set { ViewState["MasterName"] = value; } }
    public int IsMaster { get { return (int)ViewState["IsMaster"]; } set { ViewState["IsMaster"] = value; } }
    public string TableName { get { return (string)ViewState["TableName"]; } set { ViewState["TableName"] = value; } }
    public string ArrFile { get { return (string)ViewState["ArrFile"]; } set { ViewState["ArrFile"] = value; } }
    public string Where { get { return (string)ViewState["Where"]; } set { ViewState["Where"] = value; } }
    public int Count { get { return (int)ViewState["Count"]; } set { ViewState["Count"] = value; } }

    private int intMove;

    //绑定当前页的数据
    public void ListBind()
    {
        HttpCookie ckePage = Request.Cookies[CkeFrist];
        int intPages = Math.Max((Count + 9) / 10, 1);
        int intPage = Math.Min(Math.Max((ckePage == null ? 1 : Convert.ToInt32(ckePage.Value)) + intMove, 1), intPages);
        Response.Cookies.Add(new HttpCookie(CkeFrist, intPage.ToString()));
        Control parent = IsMaster == 1 ? Page.Master.FindControl(MasterName) : Page;
        BaseDataList grid = (BaseDataList)parent.FindControl(GridName);
        grid.DataSource = clsCommon.RunSql("SELECT " + ArrFile + " FROM " + TableName + Where + " LIMIT " + (intPage - 1) * 10 + ",10");
        grid.DataBind();
        LitPage.Text = "共" + Count + "条 第" + intPage + "/" + intPages + "页";
    }

    //上一页、下一页
    protected void btnPage_Command(object sender, CommandEventArgs e)
    {
        intMove = Convert.ToInt32(e.CommandArgument);
        ListBind();
    }
}
