/*
 * A page base that offers an appSettings lookup, which gives null for an absent key, and a log
 * insert timed by the database clock.
 */
using System.Web.Configuration;
using System.Web.UI;
using mttShopBL;

//后台页面基类
public class conn : Page
{
    //读取appSettings的值
    public string VarValue(string strName)
    {
        return WebConfigurationManager.AppSettings[strName];
    }

    //写入操作日志
    public void addLogs(string strText, int intType)
    {
        clsCommon.RunSql("INSERT INTO Logs(LogText,LogType,LogTime) VALUES(@p0,@p1,NOW())", strText, intType);
    }
}
