/*
 * Declares two empty user control classes that add no behavior.
 */
using System.Web.UI;

//本页只声明未用的控件
public class Admin_Controls_CurrTool_Panel : UserControl
{
}

public class Admin_Controls_CurrImage_Panel : UserControl
{
}
