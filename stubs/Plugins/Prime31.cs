// Stands in for the Prime31 string helper parseQueryString.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class StringExtensions
	{
		// "a?b=c&d=e" gives {b: c, d: e}, keys and values URL-decoded.
		public static Dictionary<string, string> parseQueryString(this string self)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			int q = self.IndexOf('?');
			foreach (string pair in self.Substring(q + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int e = pair.IndexOf('=');
				dict[Decode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : Decode(pair.Substring(e + 1));
			}
			return dict;
		}

		static string Decode(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
