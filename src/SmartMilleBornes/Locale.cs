/*
 * Looks up localized strings in the SmartMilleBornes.Strings resources of the running assembly,
 * preferring a key suffixed with the current locale code over the bare key. The static constructor
 * creates the three shared locales, selects RU, and builds the resource manager before any lookup,
 * so SetLocale only swaps which suffix GetString tries.
 */
using System;
using System.Resources;
using System.Reflection;

namespace SmartMilleBornes
{
	/// <summary>
	/// Summary description for Locale.
	/// </summary>
	public class Locale
	{
		private const string LocaleRU="RU";
		private const string LocaleEN="EN";
		private const string LocaleEO="EO";

		public static Locale RU;
		public static Locale EN;
		public static Locale EO;

		private static ResourceManager resMan;
		private static Locale CurrentLocale;

		private string sLocale;

		static Locale()
		{
			RU=new Locale(LocaleRU);
			EN=new Locale(LocaleEN);
			EO=new Locale(LocaleEO);

			CurrentLocale=RU;

			resMan=new ResourceManager("SmartMilleBornes.Strings",Assembly.GetExecutingAssembly());
		}

		private Locale(string locale)
		{
			sLocale=locale;
		}

		public override string ToString() 
		{
			return sLocale;
		}

		public static string GetString(string key)
		{
			string s1=resMan.GetString(key);
			// Example: with EN set, key Title tries Title_EN first and falls back to Title; a
			// literal backslash-n becomes CRLF.
			string s2=resMan.GetString(key+"_"+CurrentLocale.ToString());

			if (s2==null)
				return s1.Replace("\\n","\r\n");
			
			return s2.Replace("\\n","\r\n");
		}

		public static void SetLocale(Locale locale)
		{
			CurrentLocale=locale;
		}
	}
}
