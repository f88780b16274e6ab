using System.Web.UI;

//后台工具栏、图片栏控件：本页只声明不使用
public class Admin_Controls_CurrTool_Panel : UserControl
{
}

public class Admin_Controls_CurrImage_Panel : UserControl
{
}
