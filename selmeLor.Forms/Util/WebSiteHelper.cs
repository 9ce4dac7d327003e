/*
 * Builds the Uris and strings for the web site root, its per-product folder and the help,
 * start-up, license and screen shot pages. The static strings are computed once from the
 * camel-cased product name; for a name of MyTool, the product folder is WEB_SITE + "MyTool/" and
 * the description page is that folder + "MyTool.html". Each Uri method builds its Uri inside
 * try/catch, logs any failure and returns null instead of throwing, so callers and the forms they
 * create must cope with null. A useLocal argument chooses between the folder of the executable and
 * the product web folder.
 */
using System;

using Common.Logging;
using Common.Util;

using CommonWin.Util;

namespace selmeLor.Util
{
	/// <summary>
	/// Summary description for WebSiteHelper.
	/// </summary>
	public class WebSiteHelper : HelperClassBase
	{
		/// <summary>
		/// Static initializers run in text order, so this must stay above the fields that read it;
		/// moved below them, PRODUCT_WEB_SITE would read null and concatenate to WEB_SITE + "/".
		/// WEB_SITE is a constant, so its later position does not matter.
		/// </summary>
		private static string CAMEL_CASED_PRODUCT_NAME = ApplicationHelper.CamelCasedProductName();

		private static string PRODUCT_WEB_SITE =
			WEB_SITE + CAMEL_CASED_PRODUCT_NAME + "/";

		private static string PRODUCT_DESCRIPTION_HTML_PAGE =
			PRODUCT_WEB_SITE + CAMEL_CASED_PRODUCT_NAME + ".html";

		private static string APP_ICON_LOCATION =
			PRODUCT_WEB_SITE + "App.ico";

		private static string SCREEN_SHOT_LOCATION =
			PRODUCT_WEB_SITE + "ScreenShot.jpg";

		private static string SCREEN_SHOTS_WEB_PAGE =
            PRODUCT_WEB_SITE + "ScreenShots.html";

        private const string WEB_SITE = @"http://www.example-software.example/";

		/// <summary>
		/// Ends in a separator, so a file name can be appended directly to form a full path.
		/// </summary>
		private static string EXECUTABLE_PATH =
			ApplicationHelper.ExecutablePathOnlyWithTrailingSlash();

        private const string STARTUP_FNAME = @"StartUp.html";

		private const string HELP_CONTENTS_FNAME = @"HelpContents.html";

		private const string HELP_INDEX_FNAME = @"HelpIndex.html";

		private const string HELP_SEARCH_FNAME = @"HelpSearch.html";

		private const string LICENSE_FNAME = @"License.html";

		/// <summary>
		/// Returns null, after logging, if the constant cannot be parsed as a Uri.
		/// </summary>
		public static Uri WebSiteUri()
		{
			Uri webSiteUri = null;
			try
			{
				webSiteUri = new Uri(WEB_SITE);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "WebSiteUri", e);
			}
			return webSiteUri;
		}

        public static Uri ProductWebSiteUri()
        {
            Uri webPageUri = null;
            try
            {
                webPageUri = new Uri(PRODUCT_WEB_SITE);
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError("WebSiteHelper", "ProductWebSiteUri", e);
                // Ignore the exception.
            }
            return webPageUri;
        }

        public static Uri ProductDescriptionHTMLUri()
        {
            Uri webPageUri = null;
            try
            {
                webPageUri = new Uri(PRODUCT_DESCRIPTION_HTML_PAGE);
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError("WebSiteHelper", "ProductDescriptionHTMLUri", e);
                // Ignore the exception.
            }
            return webPageUri;
        }

        public static Uri StartUpHTMLUri(bool useLocal)
        {
            Uri webPageUri = null;
            try
            {
                // Starts as null; string concatenation treats null as empty, so the result is just
                // the chosen prefix followed by the file name.
                string fname = null;
                // True gives EXECUTABLE_PATH + "StartUp.html", an absolute path that the Uri
                // constructor turns into a file Uri; false gives the product web folder +
                // "StartUp.html".
                if (useLocal)
                {
                    fname += EXECUTABLE_PATH;
                }
                else
                {
                    fname += PRODUCT_WEB_SITE;
                }
                fname += STARTUP_FNAME;
                webPageUri = new Uri(fname);
            }
            catch (Exception e)
            {
                Logs.Dbg.LogExceptionError("WebSiteHelper", "StartUpHTMLUri", e);
                // Ignore the exception.
            }
            return webPageUri;
        }

		public static Uri HelpContentsHTMLUri(bool useLocal)
		{
			Uri webPageUri = null;
			try
			{
				string fname = null;
				if (useLocal)
				{
					fname += EXECUTABLE_PATH;
				}
				else
				{
					fname += PRODUCT_WEB_SITE;
				}
				fname += HELP_CONTENTS_FNAME;
				webPageUri = new Uri(fname);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "HelpContentsHTMLUri", e);
				// Ignore the exception.
			}
			return webPageUri;
		}
		
		public static Uri HelpIndexHTMLUri(bool useLocal)
		{
			Uri webPageUri = null;
			try
			{
				string fname = null;
				if (useLocal)
				{
					fname += EXECUTABLE_PATH;
				}
				else
				{
					fname += PRODUCT_WEB_SITE;
				}
				fname += HELP_INDEX_FNAME;
				webPageUri = new Uri(fname);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "HelpIndexHTMLUri", e);
				// Ignore the exception.
			}
			return webPageUri;
		}
		
		public static Uri HelpSearchHTMLUri(bool useLocal)
		{
			Uri webPageUri = null;
			try
			{
				string fname = null;
				if (useLocal)
				{
					fname += EXECUTABLE_PATH;
				}
				else
				{
					fname += PRODUCT_WEB_SITE;
				}
				fname += HELP_SEARCH_FNAME;
				webPageUri = new Uri(fname);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "HelpSearchHTMLUri", e);
				// Ignore the exception.
			}
			return webPageUri;
		}
		
		public static Uri LicenseHTMLUri()
		{
			Uri webPageUri = null;
			try
			{
				// Always the copy beside the executable; unlike the help pages, there is no web
				// variant.
				string fname = EXECUTABLE_PATH + LICENSE_FNAME;
				webPageUri = new Uri(fname);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "LicenseHTMLUri", e);
				// Ignore the exception.
			}
			return webPageUri;
		}

		/// <summary>
		/// Returns the raw string without building or checking a Uri.
		/// </summary>
		public static string AppIconLocation()
		{
			return APP_ICON_LOCATION;
		}

		public static string ScreenShotLocation()
		{
			return SCREEN_SHOT_LOCATION;
		}

		/// <summary>
		/// Web only; no local copy is offered, and null is returned after logging if the string
		/// cannot be parsed as a Uri.
		/// </summary>
		public static Uri ScreenShotsHTMLUri()
		{
			Uri webPageUri = null;
			try
			{
				string fname = SCREEN_SHOTS_WEB_PAGE;
				webPageUri = new Uri(fname);
			}
			catch (Exception e)
			{
				Logs.Dbg.LogExceptionError("WebSiteHelper", "ScreenShotsHTMLUri", e);
				// Ignore the exception.
			}
			return webPageUri;
		}
	}
}
