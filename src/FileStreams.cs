/*
 * Shows WPF open and save file dialogs and opens a text reader on a chosen file. Each open or save
 * selector except FileNameSelectLog stores the picked path in FileName, or an empty string on
 * cancel, and returns it. streamReaderMake later reads from that same field, so a selector or
 * FileNameEdit must run first. The save selectors prefill the dialog with a path remembered in
 * Common, fall back to Title, and write the new choice back to Common.
 */
using System;

using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

using System.Text;


namespace WelvaVia
{
	class FileStreams
	{
		//--------------------------------------------------
		//  读取文件
		//--------------------------------------------------
		private string FileName = "";
		private string Title = "";

		public string FileNameEdit
		{
			set { this.FileName = value; }
		}

		public string TitleEdit
		{
			set { this.Title = value; }
		}

		/// <summary>
		/// Returns null when the file is missing or opening fails, including a file with fewer than
		/// two lines; otherwise the caller gets an open reader and must close it.
		/// </summary>
		public System.IO.StreamReader streamReaderMake()
		{
			if (File.Exists(FileName) == false)
			{
				return null;
			}
			System.IO.StreamReader sr = null;
			try
			{
				sr = FileStreamMake(FileName, sr);
			}
			catch (Exception er)
			{
				System.Console.WriteLine(er.Message);
				if (sr != null)
				{
					sr.Close();
				}
				return null;
			}
			return sr;
		}

		//--------------------------------------------------
		//  打开文件窗（选择文件）
		//--------------------------------------------------
		public string FileNameSelectOpen()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = Common.D_FILTER_FILE;
			dialog.DefaultExt = Common.D_SIOX;
			if (dialog.ShowDialog() == true)
			{
				FileName = dialog.FileName;
			}
			else
			{
				FileName = "";
			}

			return FileName;
		}

		//--------------------------------------------------
		//  打开文件窗（选择文件）
		//--------------------------------------------------
		public string FilesiofNameSelectOpen()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = Common.D_FILTER_FILE_F;
			dialog.DefaultExt = Common.D_SIOF;
			if (dialog.ShowDialog() == true)
			{
				FileName = dialog.FileName;
			}
			else
			{
				FileName = "";
			}

			return FileName;
		}

		//--------------------------------------------------
		//  打开文件窗（选择文件）
		//--------------------------------------------------
		public string FileNameSelectOpen_csv()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = Common.D_FILTER_CSV;
			dialog.DefaultExt = Common.D_CSV;
			if (dialog.ShowDialog() == true)
			{
				FileName = dialog.FileName;
			}
			else
			{
				FileName = "";
			}

			return FileName;
		}

        /**
         * 文件为UTF-16格式时，按照UTF-16读取，否则使用shift-jis读取
         */
        private StreamReader FileStreamMake(string FileName, StreamReader sr)
        {
            // Opens as Shift-JIS first only to probe the content; this reader is either returned
            // or closed and replaced below.
            sr = new System.IO.StreamReader(FileName, Encoding.GetEncoding("shift_jis"));
            string lineData = "";
            int lineNo = 0;
            bool bErr = false;

            // Keeps only the trimmed second line; a missing line makes ReadLine return null, so
            // Trim throws and streamReaderMake returns null.
            for (int i = 0; i < 2; i++)
            {
                lineData = sr.ReadLine().Trim();
            }

            // An integer on line two, such as "12", selects UTF-16; text like "abc" keeps the
            // Shift-JIS reader, which is then already past its first two lines.
            if (!int.TryParse(lineData, out lineNo))
            {
                bErr = true;
            }

            if (!bErr)
            {
                if (sr != null)
                {
                    sr.Close();
                }
                // The UTF-16 reader is a fresh reader on the file, so reading starts again from
                // its first line.
                sr = new System.IO.StreamReader(FileName, Encoding.GetEncoding("UTF-16"));
            }
            return sr;
        }

		//--------------------------------------------------
		//  打开文件窗（保存文件）
		//--------------------------------------------------
		public string FileNameSelectSave_csv()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = Common.D_FILTER_CSV;
			dialog.DefaultExt = Common.D_CSV;
			// Reuses the last CSV save path so repeated saves default to the same file.
			if (Common.g_FileName_kikilst != "")
			{
				dialog.FileName = Common.g_FileName_kikilst;
			}
			else
			{
				dialog.FileName = Title;
			}

			if (dialog.ShowDialog() == true)
			{
				Common.g_FileName_kikilst = dialog.FileName;
				FileName = dialog.FileName;
			}
			else
			{
				FileName = "";
			}

			return FileName;
		}
		//--------------------------------------------------
		//  打开文件窗（保存文件）
		//--------------------------------------------------
		public string FileNameSelectSave_txt()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = Common.D_FILTER_FILE;
			// No DefaultExt is set here, so the dialog adds no extension to a name typed without
			// one.
			if (Common.g_FileName != "")
			{
				dialog.FileName = Common.g_FileName;
			}
			else
			{
				dialog.FileName = Title;
			}

			if (dialog.ShowDialog() == true)
			{
				Common.g_FileName = dialog.FileName;
				FileName = dialog.FileName;
			}
			else
			{
				FileName = "";
			}
			return FileName;
		}

		//--------------------------------------------------
		//  打开文件窗（保存文件）
		//--------------------------------------------------
		public string FileNameSelectLog()
		{
			string fileNm = "";
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = Common.D_FILTER_CSV;
			dialog.DefaultExt = Common.D_CSV;
			// Default name is LOG_ plus the year, two-digit month and day, an underscore, then
			// two-digit hours, minutes and seconds.
			dialog.FileName = "LOG_" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("D2") + DateTime.Now.Day.ToString("D2")
				+ "_" + DateTime.Now.TimeOfDay.Hours.ToString("D2") + DateTime.Now.TimeOfDay.Minutes.ToString("D2") + DateTime.Now.TimeOfDay.Seconds.ToString("D2");
			
			// The choice is only returned; FileName and Common stay unchanged.
			if (dialog.ShowDialog() == true)
			{
				fileNm = dialog.FileName;
			}
			else
			{
				fileNm = "";
			}

			return fileNm;
		}

	}

}
