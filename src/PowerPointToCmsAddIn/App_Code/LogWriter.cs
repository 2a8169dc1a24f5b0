using System;
using System.IO;

namespace PowerPointToCmsAddIn.App_Code
{
	/// <summary>
	/// Appends a timestamped line to log.txt in the add-in's folder, beside setting.json.
	/// </summary>
	class LogWriter
	{
		/// <param name="message">記録する内容</param>
		/// <param name="kind">"correct" or "error"</param>
		public void writeLog(string message, string kind)
		{
			string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), string.Format(Properties.Resources.INSTALL_DIR_PATH, Properties.Resources.COMPANY_NAME_EN, Properties.Resources.SERVICE_NAME_EN));
			Directory.CreateDirectory(folderPath);
			File.AppendAllText(Path.Combine(folderPath, "log.txt"), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " [" + kind + "] " + message + Environment.NewLine);
		}
	}
}
