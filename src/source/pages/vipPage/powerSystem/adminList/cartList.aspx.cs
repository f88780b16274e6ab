/*
 * Lists shop orders for administrators, with a search filter, per-order product detail and a
 * one-step shipping action. Page_Load fills the status drop-down and binds an unfiltered list;
 * btnSearch_Click builds extra SQL conditions and passes them to showList, which configures the
 * FenYe1 pager and binds DataList1. Page_PreRender then fills each bound row with its product
 * lines and sets its status button. Clicking that button moves a ready order to the next status
 * and reloads the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using SengGuipin;
using mttShopBL;
using System.Web.Configuration;
using System.Web.Profile;

public partial class admin_Cart_CartList : conn, IRequiresSessionState
{
    protected ScriptManager ScriptManager1;
    protected Admin_Controls_CurrTool_Panel CurrTool1;
    protected Admin_Controls_CurrImage_Panel CurrImage1;
    protected TextBox txtSeach;
    protected Literal Lit_seach;
    protected TextBox Time1;
    protected TextBox Time2;
    protected DropDownList DropshopStatus;
    protected Button btnSearch;
    protected DataList DataList1;
    protected Control_FenYe FenYe1;
    protected UpdatePanel UpdatePanel1;

    /// <summary>
    /// Static, so it is shared by every request to this page class; this class only ever sets it to
    /// true.
    /// </summary>
    static public bool BlYouHui;
    private clsCookie cookie = new clsCookie();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (VarValue("shopCoupon") == "true")
            {
                BlYouHui = true;
            }
            // The code "05" is the same BaseType that showList joins on, so the drop-down values
            // match a.shopStatus.
            clsDropList.DropBaseTable(DropshopStatus, "05");
            // An extra "all statuses" entry with value "0" is added last and preselected;
            // btnSearch_Click skips the status filter when this value is chosen.
            DropshopStatus.Items.Add("所有状态");
            DropshopStatus.Items[DropshopStatus.Items.Count - 1].Value = "0";
            DropshopStatus.Items[DropshopStatus.Items.Count - 1].Selected = true;
            showList("");
        }
    }

    //订单产品明细及状态按钮
    private void Page_PreRender(object sender, EventArgs e)
    {
        // This runs in PreRender, after postback handlers such as search or paging have rebound
        // DataList1, so each row shown gets its detail and button state.
        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            Literal LitUid = (Literal)DataList1.Items[i].FindControl("Uid");
            Literal LitChild = (Literal)DataList1.Items[i].FindControl("LitChild");
            // The hidden Uid literal holds the order's Sid, used here to match a.shopId in the
            // detail rows.
            string strTables = " as a left join proInfo as b on a.proId=b.Uid WHERE a.shopId=" + LitUid.Text;
            string strField = "a.proId,b.proTitle,a.BuyNum,b.oldPrice,a.Sid,a.shopId,a.buyPrice";
            DataTable dtChild = BLdetailCart.getDtb("GetShopChild", strTables, strField);
            // A null table leaves LitChild unchanged, while an empty table writes a "no products"
            // message.
            if (dtChild != null)
            {
                if (dtChild.Rows.Count > 0)
                {
                    LitChild.Text = "<table width=\"95%\" border=\"0\" cellspacing=\"1\" cellpadding=\"0\" class=\"tableChild\">\n";
                    for (int j = 0; j < dtChild.Rows.Count; j++)
                    {
                        LitChild.Text += "<tr>\n";
                        LitChild.Text += "<td width=\"10%\">产品名称</td>";
                        LitChild.Text += "<td width=\"30%\">" + dtChild.Rows[j]["proTitle"].ToString() + "</td>";
                        LitChild.Text += "<td width=\"10%\">订单数量</td>";
                        LitChild.Text += "<td width=\"8%\">" + dtChild.Rows[j]["buyNum"].ToString() + "</td>";
                        LitChild.Text += "<td width=\"10%\">产品原价</td>";
                        LitChild.Text += "<td width=\"8%\">" + dtChild.Rows[j]["oldPrice"].ToString() + "</td>";
                        LitChild.Text += "<td width=\"10%\">购买单价</td>";
                        LitChild.Text += "<td width=\"8%\">" + dtChild.Rows[j]["buyPrice"].ToString() + "</td>";
                        LitChild.Text += "</tr>\n";
                    }
                    LitChild.Text += "</table>\n";
                }
                else
                {
                    LitChild.Text = "此订单号暂无产品\n";
                }
            }

            LinkButton btnStatus = (LinkButton)DataList1.Items[i].FindControl("LinkButton1");
            Literal LitshopStatus = (Literal)DataList1.Items[i].FindControl("LitshopStatus");
            // Only status "2" leaves the button enabled, with the text " 发货 " including its
            // spaces; DataList1_DeleteCommand acts only when the text matches exactly.
            switch (LitshopStatus.Text)
            {
                case "1":
                    btnStatus.Text = "客户未付款";
                    btnStatus.Enabled = false;
                    break;
                case "2":
                    btnStatus.Text = " 发货 ";
                    break;
                case "3":
                    btnStatus.Text = "等待客户签收";
                    btnStatus.Enabled = false;
                    break;
                default:
                    btnStatus.Text = "交易完成";
                    btnStatus.Enabled = false;
                    break;
            }
            // Every status button gets a confirm prompt that repeats its current text, even when
            // the button is disabled.
            clsJavaScript.ShowConfirm(btnStatus, "确认 " + btnStatus.Text + " \\n此操作不可恢复！");
        }
    }

    protected void showList(string strWhere)
    {
        FenYe1.CkeFrist = "CartList";
        FenYe1.GridName = "DataList1";
        FenYe1.MasterName = "contentplaceholder1";
        FenYe1.IsMaster = 1;
        string strTables;
        string strCon;

        // The join on BaseTable supplies b.BaseName, the display name of each order's status.
        strTables = "shopCart as a left join (select * from BaseTable where BaseType='05') as b on a.shopStatus=b.BaseNo left join Addr as c on a.AddrId=c.Aid";

        // "1=1" lets each clause from btnSearch_Click begin with " and" without a special case for
        // the first one.
        strCon = " WHERE 1=1 ";
        strCon += strWhere;
        FenYe1.Where = strCon + " ORDER BY a.sid DESC";
        // The count uses the same tables and condition as the list, so the pager's total matches
        // the rows it pages through.
        FenYe1.Count = Convert.ToInt32(clsCommon.CountTable("showlinkTn", strTables, strCon, "a.sid"));
        FenYe1.TableName = strTables;
        FenYe1.ArrFile = "a.shopNo,a.UserId,a.UserName,a.ShouldPrice,a.YfPrice,a.SfPrice,a.shopStatus,a.EndTime,a.ShopTime,a.Sid,b.BaseName,a.YunFei,c.AUserName,c.Amobile,c.Acode,c.Asheng,c.Acity,c.Aadd,c.Atel";
        FenYe1.Type = 5;
        FenYe1.ListBind();
    }

    //展开或收起订单明细
    protected void DataList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        HtmlTableRow trDetail = (HtmlTableRow)DataList1.SelectedItem.FindControl("trdetailCart");
        // Each selection flips the detail row: visible becomes hidden and hidden becomes visible.
        if (trDetail.Visible)
        {
            trDetail.Visible = false;
            return;
        }
        trDetail.Visible = true;
    }

    //发货按钮
    protected void DataList1_DeleteCommand(object sender, DataListCommandEventArgs e)
    {
        // The DataList delete command is used here as the ship action.
        if (e.CommandName == "Delete")
        {
            LinkButton btnStatus = (LinkButton)e.Item.FindControl("LinkButton1");
            // The check relies on the button text set in Page_PreRender for status "2", so orders
            // in any other status are not updated.
            if (btnStatus.Text == " 发货 ")
            {
                Literal LitUid = (Literal)e.Item.FindControl("Uid");
                Md_shopCart cartModel = new Md_shopCart();
                // Only shopStatus is set on the model, and the row is picked by the order's Sid.
                cartModel.shopStatus = "3";
                string strWhere = "WHERE Sid=" + LitUid.Text;
                BLshopCart.Update(cartModel, strWhere);
                addLogs("操作发货", 0);
                // The redirect reloads the list, so the order then shows the status "3" button
                // text.
                clsJavaScript.ShowAndRedirect("操作成功!", "cartList.aspx");
            }
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        string strWhere = "";
        if (Time1.Text.Trim() != "")
        {
            // The parse only checks the format; the typed text, with single quotes doubled, is
            // what goes into the SQL.
            try
            {
                Convert.ToDateTime(Time1.Text);
            }
            catch
            {
                clsJavaScript.Show("时间格式错误！");
                return;
            }
            strWhere += " and ShopTime>'" + Time1.Text.Replace("'", "''") + "'";
        }
        if (Time2.Text.Trim() != "")
        {
            DateTime dtEnd;
            try
            {
                dtEnd = Convert.ToDateTime(Time2.Text);
            }
            catch
            {
                clsJavaScript.Show("时间格式错误！");
                return;
            }
            // One day is added so the whole end day is included: a date entered without a time
            // parses as midnight, so day D becomes "shopTime < midnight of D+1".
            strWhere += " and shopTime<'" + dtEnd.AddDays(1).ToString() + "'";
        }
        if (txtSeach.Text.Trim() != "")
        {
            string strKey = txtSeach.Text.Replace("'", "''");
            // The keyword is matched as a substring of either the user name or the order number.
            strWhere += " and (UserName like '%" + strKey + "%' or shopNo like '%" + strKey + "%')";
        }
        if (DropshopStatus.SelectedValue != "0")
        {
            strWhere += " AND shopStatus='" + DropshopStatus.SelectedValue.Replace("'", "''") + "'";
        }
        showList(strWhere);
    }
}
