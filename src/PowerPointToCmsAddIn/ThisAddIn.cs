/*
 * Add-in entry class whose InternalStartup hooks the Startup and Shutdown events to handlers that
 * are both empty. As a result, nothing runs at load or unload here, and all the add-in's actions
 * in this document come from the ribbon's event handlers.
 */
using System;
using System.Windows.Forms;
using PowerPointToCmsAddIn.Properties;
using Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;

namespace PowerPointToCmsAddIn
{
	public partial class ThisAddIn
	{
		private void ThisAddIn_Startup(object sender, System.EventArgs e)
		{
		}

		private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
		{
			// メモ: Office は、このメソッドが実行されるとシャットダウンされな
			//       くなりました。Office のシャットダウン時に実行する必要があるコードがある場合は、
			//       Application.Quit イベントを使用してください。
		}

		#region VSTO generated code

		/// <summary>
		/// デザイナのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InternalStartup()
		{
			this.Startup += new System.EventHandler(ThisAddIn_Startup);
			this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
		}

		#endregion
	}
}
