/*
 * A pager whose public settings survive postbacks through view state, while the current page
 * number lives in a cookie named by CkeFrist. ListBind clamps the cookie page shifted by intMove
 * and reads that slice with LIMIT into a grid. It finds the grid either on the page or inside a
 * master-page container, then writes a counter. The previous and next commands pass their move as
 * the command argument.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mttShopBL;

//分页控件，每页10条
public class Control_FenYe : UserControl
{
    protected Literal LitPage;
    public string CkeFrist, GridName, MasterName, TableName, ArrFile, Where;
    public int IsMaster, Count, Type;
    private int intMove;
    /// <summary>
    /// LoadViewState restores by position, so the array order must match SaveViewState. Type is not
    /// saved.
    /// </summary>
    private static string[] arrSave = { "CkeFrist", "GridName", "MasterName", "TableName", "ArrFile", "Where", "IsMaster", "Count" };

    //设置存于ViewState，供翻页回发使用
    protected override object SaveViewState()
    {
        return Array.ConvertAll(arrSave, strName => GetType().GetField(strName).GetValue(this));
    }

    protected override void LoadViewState(object savedState)
    {
        for (int i = 0; i < arrSave.Length; i++)
        {
            GetType().GetField(arrSave[i]).SetValue(this, ((object[])savedState)[i]);
        }
    }

    //绑定当前页的数据
    public void ListBind()
    {
        HttpCookie ckePage = Request.Cookies[CkeFrist];
        // Rounds up, so 12 rows give 2 pages and 0 rows still give 1.
        int intPages = Math.Max((Count + 9) / 10, 1);
        // For example, cookie page 2 with a move of +1 gives 3, which is clamped back to 2 when
        // there are 2 pages. A missing cookie counts as page 1.
        int intPage = Math.Min(Math.Max((ckePage == null ? 1 : Convert.ToInt32(ckePage.Value)) + intMove, 1), intPages);
        Response.Cookies.Add(new HttpCookie(CkeFrist, intPage.ToString()));
        BaseDataList grid = (BaseDataList)(IsMaster == 1 ? Page.Master.FindControl(MasterName) : Page).FindControl(GridName);
        // For page 2 the offset is (2-1)*10=10, so LIMIT 10,10 returns rows 11 to 20.
        grid.DataSource = clsCommon.RunSql("SELECT " + ArrFile + " FROM " + TableName + Where + " LIMIT " + (intPage - 1) * 10 + ",10");
        grid.DataBind();
        LitPage.Text = "共" + Count + "条 第" + intPage + "/" + intPages + "页";
    }

    //上一页、下一页
    protected void btnPage_Command(object sender, CommandEventArgs e)
    {
        // intMove lasts only for this request because it is not kept in view state.
        intMove = Convert.ToInt32(e.CommandArgument);
        ListBind();
    }
}
