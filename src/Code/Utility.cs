/*
 * Answers questions about the current request: whether its user agent looks like a phone or a
 * tablet, what tag links a stylesheet, and whether a named cache entry exists.
 */
using System.Text.RegularExpressions;
using System.Web;

namespace FT
{
    public static class Utility
    {
        private static string UserAgent
        {
            // A missing User-Agent header reads as empty, so both device checks give false rather
            // than failing.
            get { return HttpContext.Current.Request.UserAgent ?? ""; }
        }

        public static bool IsMobileDevice()
        {
            return Regex.IsMatch(UserAgent, "Mobi|iPhone|Android", RegexOptions.IgnoreCase);
        }

        public static bool IsTabletDevice()
        {
            return Regex.IsMatch(UserAgent, "iPad|Tablet", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// The link to the stylesheet css/NAME.css.
        /// </summary>
        public static string IncludeCSS(string name)
        {
            // At the site root, IncludeCSS("Common") gives a link to /css/Common.css.
            return "<link href=\"" + VirtualPathUtility.ToAbsolute("~/css/" + name + ".css") + "\" rel=\"stylesheet\" type=\"text/css\" />";
        }
    }
}

namespace TradingBL
{
    public static class CommonMethods
    {
        public static bool CacheCheck(string name)
        {
            return HttpContext.Current.Cache[name] != null;
        }
    }
}
