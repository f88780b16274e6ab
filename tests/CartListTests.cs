/*
 * Tests drive the order-list page over HTTP the way a browser does. Each test empties the order,
 * detail and log tables through the mariadb command-line client, seeds rows and fetches the page.
 * It then posts back by copying the hidden __ fields from the last response and aiming at a link
 * found by its text. Assertions match the returned HTML with regular expressions and read order
 * numbers in display order.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

//像浏览器一样访问订单列表页
public class CartListTests
{
    /// <summary>
    /// Every request uses this base address, and Post sends an empty relative path.
    /// </summary>
    HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/source/pages/vipPage/powerSystem/adminList/cartList.aspx") };
    /// <summary>
    /// Holds the last response. Post reads its hidden fields and link targets, so Post() must run
    /// first.
    /// </summary>
    string html = "";

    public CartListTests()
    {
        Sql("TRUNCATE shopCart; TRUNCATE detailCart; TRUNCATE Logs");
    }

    static string Sql(string strSql)
    {
        // -N drops column headers, so a query prints only tab-separated values, which are then
        // trimmed.
        return Process.Start(new ProcessStartInfo("mariadb", new[] { "-N", "mttShop", "-e", strSql }) { RedirectStandardOutput = true }).StandardOutput.ReadToEnd().Trim();
    }

    //打开页面，或点击文字为link的链接回发
    void Post(string link = null, params string[] fields)
    {
        // Picks up hidden inputs such as __VIEWSTATE only where the markup lists name, id and
        // value in that order.
        Dictionary<string, string> values = Regex.Matches(html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        // Takes the __doPostBack target of the anchor whose text equals link. With no match the
        // value is empty, so a posted button name such as btnSearch drives the postback.
        values["__EVENTTARGET"] = Regex.Match(html, "&#39;(\\S+)&#39;,&#39;&#39;\\)\">" + link + "<").Groups[1].Value;
        for (int i = 0; i < fields.Length; i += 2)
        {
            // fields alternate name and value, and each name gets the master page's content
            // prefix, so "Time1" becomes ctl00$contentplaceholder1$Time1.
            values["ctl00$contentplaceholder1$" + fields[i]] = fields[i + 1];
        }
        // A null link sends a plain GET and anything else posts the form. Blocking on Result keeps
        // the tests synchronous.
        html = (link == null ? client.GetStringAsync("") : client.PostAsync("", new FormUrlEncodedContent(values)).Result.Content.ReadAsStringAsync()).Result;
    }

    string Shown()
    {
        // Order numbers shown as element text, joined with spaces in page order.
        return string.Join(" ", Regex.Matches(html, ">(NO\\d+)<").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void ListShowsStatusesAndOrderFieldsTenNewestAPage()
    {
        // Twelve orders, NO1 to NO12, are seeded. Only row 12 gets full fields, so newest-first
        // order puts them on the first row.
        Sql("INSERT shopCart(shopNo) SELECT CONCAT('NO',seq) FROM seq_1_to_12; UPDATE shopCart SET UserName='bob',shopStatus=2,ShopTime='2026-12-02 10:00',ShouldPrice=100,YfPrice=108 WHERE Sid=12");
        Post();
        Assert.Matches("交易完成<.*\\s.*selected.*所有状态", html);
        Assert.Matches("bob<.*\\s.*100.00 .* 108.00 .*\\s.*已付款<.*\\s.*2026/12/2 10:00", html);
        Assert.Equal("NO12 NO11 NO10 NO9 NO8 NO7 NO6 NO5 NO4 NO3", Shown());
        Assert.Contains("共12条 第1/2页", html);
        Post("下一页");
        Assert.Equal("NO2 NO1", Shown());
    }

    [Fact]
    public void DetailExpandsWithProductsThenCollapses()
    {
        // Only order 1 gets a detail line, so NO2 shows the empty message. The detail shows the
        // list price 88 beside the bought price 80.
        Sql("INSERT shopCart(shopNo,AddrId) VALUES('NO1',9),('NO2',9); REPLACE Addr(Aid,AUserName) VALUES(9,'张三'); REPLACE proInfo VALUES(9,'茶壶',88); INSERT detailCart(shopId,proId,BuyNum,buyPrice) VALUES(1,9,3,80)");
        Post();
        Post("NO1");
        Assert.Matches("(?s)收货人 张三.*茶壶<.*>3<.*>88.00<.*>80.00<", html);
        Post("NO2");
        Assert.Contains("此订单号暂无产品", html);
        Post("NO1");
        Assert.DoesNotContain("茶壶", html);
    }

    [Fact]
    public void OnlyPaidOrderShipsAfterConfirmThenLogsAndRedirects()
    {
        // Seeds statuses 1 to 4 on NO1 to NO4. The assertions expect only status 2 to have an
        // enabled ship link.
        Sql("INSERT shopCart(shopNo,shopStatus) SELECT CONCAT('NO',seq),seq FROM seq_1_to_4");
        Post();
        Assert.Matches("(?s)Disabled[^<]*>交易完成<.*Disabled[^<]*>等待客户签收<.*确认  发货  \\\\n此操作不可恢复！[^<]*href[^<]*> 发货 <.*Disabled[^<]*>客户未付款<", html);
        Post(" 发货 ");
        // Logs was truncated, so the cross join gives one line: status 2 became 3 plus the ship
        // log text.
        Assert.Equal("3\t操作发货", Sql("SELECT shopStatus, LogText FROM shopCart, Logs WHERE Sid=2"));
        Assert.Contains("alert('操作成功!');location.href='cartList.aspx';", html);
    }

    [Fact]
    public void SearchCombinesKeywordStatusAndTimeAndRejectsBadDate()
    {
        Sql("INSERT shopCart(shopNo,UserName,shopStatus,ShopTime) VALUES('NO1','amy',1,'2026-12-03'),('NO2','bob',2,'2026-12-03'),('NO3','amos',2,'2026-12-09'),('NO4','amy',2,'2026-12-05 10:00')");
        Post();
        // Only NO4 passes every filter. NO1 has status 1, NO2 lacks the keyword and NO3 falls
        // after the range. NO4, at 10:00 on the Time2 day, shows that the end day is included.
        Post("", "btnSearch", "", "txtSeach", "am", "DropshopStatus", "2", "Time1", "2026-12-02", "Time2", "2026-12-05");
        Assert.Equal("NO4", Shown());
        // An impossible month and day raise the alert, and the list still shows the previous
        // result.
        Post("", "btnSearch", "", "Time1", "2026-13-45");
        Assert.Contains("alert('时间格式错误！');", html);
        Assert.Equal("NO4", Shown());
    }
}
