/*
 * Builds a page's menu from an XML file: the Menu element whose name attribute matches gives one
 * hyperlink for each of its Link children.
 */
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

public partial class UserControls_PageMenuMUC : UserControl
{
    /// <summary>
    /// Shows the links of the named menu in App_Data/PageMenu.xml.
    /// </summary>
    public void CreatePageMenu(string name)
    {
        // First throws when no Menu has that name, and the file is loaded again on every call.
        XElement menu = XDocument.Load(Server.MapPath("~/App_Data/PageMenu.xml")).Root.Elements("Menu").First(m => (string)m.Attribute("name") == name);
        foreach (XElement link in menu.Elements("Link"))
        {
            phMenu.Controls.Add(new HyperLink { NavigateUrl = (string)link.Attribute("url"), Text = (string)link.Attribute("text"), CssClass = "mR2" });
        }
    }
}
