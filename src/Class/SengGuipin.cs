/*
 * Emits JavaScript alerts, alert-then-redirect scripts and click confirmations. The first two
 * register a startup script through the script manager on the page that handles the current
 * request, so the script also runs after partial postbacks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SengGuipin
{
    public class clsJavaScript
    {
        //弹出提示
        public static void Show(string strMsg)
        {
            RunScript("alert('" + strMsg + "');");
        }

        //弹出提示后转向页面
        public static void ShowAndRedirect(string strMsg, string strUrl)
        {
            RunScript("alert('" + strMsg + "');location.href='" + strUrl + "';");
        }

        //点击控件时先确认
        public static void ShowConfirm(WebControl control, string strMsg)
        {
            // Returning the confirm result lets a cancel stop the control's postback.
            control.Attributes["onclick"] = "return confirm('" + strMsg + "');";
        }

        //注册到当前页，局部回发时也执行
        private static void RunScript(string strScript)
        {
            Page page = (Page)HttpContext.Current.Handler;
            ScriptManager.RegisterStartupScript(page, page.GetType(), "js", strScript, true);
        }
    }

    public class clsCookie
    {
    }
}
