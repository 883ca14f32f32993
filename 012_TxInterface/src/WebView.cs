using System;
using Microsoft.Web.WebView2.Core;

namespace TxInterface
{
	/// <summary>
	/// The one WebView2 environment that every browser control of the program shares; the first
	/// control to need it creates it with Options.
	/// </summary>
	public static class WebView
	{
		private static CoreWebView2Environment _environment;
		private static CoreWebView2EnvironmentOptions _options;

		public static CoreWebView2Environment Environment
		{
			get { return _environment; }
			set { _environment = value; }
		}

		public static CoreWebView2EnvironmentOptions Options
		{
			get
			{
				if (_options == null)
				{
					_options = new CoreWebView2EnvironmentOptions();
				}
				return _options;
			}
			set { _options = value; }
		}
	}
}
