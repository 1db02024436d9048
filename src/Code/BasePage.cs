using System.Security.Principal;
using System.Web.UI;

/// <summary>
/// The site's page: it carries the UCID that each page sets in OnInit.
/// </summary>
public class BasePage : Page
{
    public string UCID { get; set; }
}

namespace FTIFrameNETClass
{
    /// <summary>
    /// The site's user control: it also gives the signed-in User, as a page does.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        public IPrincipal User
        {
            get { return Page.User; }
        }
    }
}

namespace FTIFrameNETInterface
{
    public interface IUserControl
    {
    }
}
