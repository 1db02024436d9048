// Stand-in for the outside FTWebControl library, which can't be had here: the page's button and
// label, as the plain ASP.NET controls they extend.
namespace FTWebControl
{
    public class FTWebButton : System.Web.UI.WebControls.Button { }

    public class FTWebLabel : System.Web.UI.WebControls.Label { }
}
