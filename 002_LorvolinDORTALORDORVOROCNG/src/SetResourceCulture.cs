/*
 * Picks the UI language at startup. It looks in each subfolder of the executable's folder for a
 * satellite assembly named after the executable, scores each folder name as a culture against the
 * thread's current UI culture, and sets CurrentUICulture to the best match. An exact match ends
 * the search; otherwise the first folder with the same language wins. Any exception is swallowed.
 */
using System;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace Lorvolin.DORTALOR.DORVORO.CNG
{
    ///<summary>
    /// リソースから選択したカルチャフレーム文字列を取り出し対応させるクラス
    ///</summary>
    public class SetResourceCulture
    {
        #region コンストラクタ
        /// <summary>
        /// SetResourceCultureコンストラクタ
        /// </summary>
        public SetResourceCulture()
        {
            CultureInfo cultureInfo = null;
            CultureInfo newCultureInfo = null;
            int bestLevel;
            int tmpLevel;
            string exePath = null;
            string appDir = null;
            DirectoryInfo baseDirInfo = null;
            string resFileName = null;
            CultureInfo curCultureInfo = null;
            DirectoryInfo[] directories = null;
	
			exePath = null;
			resFileName = null;
            cultureInfo = null;
            newCultureInfo = null;
            curCultureInfo = null;
            directories = null;
	
			try
			{
				exePath = System.Windows.Forms.Application.ExecutablePath;
				
				appDir = System.IO.Path.GetDirectoryName(exePath);
				baseDirInfo = new System.IO.DirectoryInfo(appDir);

				// Example: "C:\App\Editor.exe" gives "Editor.resources.dll", which is looked for
				// as "C:\App\<subfolder>\Editor.resources.dll".
				resFileName = System.IO.Path.GetFileNameWithoutExtension(exePath);
				resFileName = resFileName + ".resources.dll";

			    curCultureInfo  = System.Threading.Thread.CurrentThread.CurrentUICulture;
			    newCultureInfo  = null;
			    // Starting at -1 with a strict > means a folder scored -1 (different language) is
			    // never chosen, and among folders scored 1 the first one found is kept.
			    bestLevel       = -1;

			    directories = baseDirInfo.GetDirectories();
			    foreach (DirectoryInfo directory in directories)
			    {
				    if (System.IO.File.Exists(System.IO.Path.Combine(directory.FullName, resFileName)) == false)
				    {
					    continue;
				    }

				    // The folder name is read as a culture name such as "ja-JP". A name that isn't
				    // a culture throws, which ends the search in the catch below.
				    cultureInfo = new CultureInfo(directory.Name);
				    System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;

				    tmpLevel    = CompareCultureInfo(curCultureInfo, cultureInfo);
                    // 2 is the best possible score, so the search stops early.
                    if (tmpLevel == 2)
				    {
					    newCultureInfo = cultureInfo;
					    break;
				    }
				    else if (tmpLevel > bestLevel)
				    {
					    newCultureInfo  = cultureInfo;
					    bestLevel       = tmpLevel;
				    }
			    }

			    // When no folder matches, the user's own UI culture is put back.
			    System.Threading.Thread.CurrentThread.CurrentUICulture = curCultureInfo;
			    if (newCultureInfo != null)
			    {		
					    //カレントスレッドのカルチャのプロパティに値を格納
					    System.Threading.Thread.CurrentThread.CurrentUICulture = newCultureInfo;
			    }
			}
			catch (System.Exception)
			{
			}
        }
        #endregion コンストラクタ
		
		#region CompareCultureInfo
		/// <summary>
		/// カルチャの比較
		/// </summary>
		/// <param name="cultureInfo1">現在のLanguage</param>
		/// <param name="cultureInfo2">ファイルのフォルダ名のLanguage</param>
		/// <returns>2:完全に一致 1:Language部分の一致 -1:全く一致しない</returns>
		private int CompareCultureInfo(CultureInfo cultureInfo1, CultureInfo cultureInfo2)
		{
			string cultureName1 = null;
			string cultureName2 = null;
			
			cultureName1 = null;	
			cultureName2 = null;
			
			// Example: en-US against en-GB has the same language "en" but Windows names "ENU" and
			// "ENG", so it scores 1. Against ja-JP it scores -1.
			cultureName1 = cultureInfo1.TwoLetterISOLanguageName;
			cultureName2 = cultureInfo2.TwoLetterISOLanguageName;
			
			if (string.Compare(cultureName1, cultureName2) != 0)
			{
				return -1;
			}
			
			cultureName1 = cultureInfo1.ThreeLetterWindowsLanguageName;
			cultureName2 = cultureInfo2.ThreeLetterWindowsLanguageName;
			
			if (string.Compare(cultureName1, cultureName2) == 0)
			{
				return 2;
			}
			else
			{
				return 1;
			}
		}	
		#endregion CompareCultureInfo
    }
}
