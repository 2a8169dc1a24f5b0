// The strongly typed class for Resources.resx, as the resource designer writes it.
namespace PowerPointToCmsAddIn.Properties
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("PowerPointToCmsAddIn.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static global::System.Drawing.Bitmap LoadingIcon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadingIcon", resourceCulture);
		internal static string COMPANY_NAME_EN => ResourceManager.GetString("COMPANY_NAME_EN", resourceCulture);
		internal static string SERVICE_NAME_EN => ResourceManager.GetString("SERVICE_NAME_EN", resourceCulture);
		internal static string INSTALL_DIR_PATH => ResourceManager.GetString("INSTALL_DIR_PATH", resourceCulture);
		internal static string CONFIRM_FILENAMEOVER => ResourceManager.GetString("CONFIRM_FILENAMEOVER", resourceCulture);
		internal static string CONFIRM_VIDEOTIMEOVER => ResourceManager.GetString("CONFIRM_VIDEOTIMEOVER", resourceCulture);
		internal static string ERROR_400_FILEERROR => ResourceManager.GetString("ERROR_400_FILEERROR", resourceCulture);
		internal static string ERROR_400_FILENOTEXIST => ResourceManager.GetString("ERROR_400_FILENOTEXIST", resourceCulture);
		internal static string ERROR_400_FILETYPEERROR => ResourceManager.GetString("ERROR_400_FILETYPEERROR", resourceCulture);
		internal static string ERROR_400_FOLDERNOTEXIST => ResourceManager.GetString("ERROR_400_FOLDERNOTEXIST", resourceCulture);
		internal static string ERROR_400_REQUESTERROR => ResourceManager.GetString("ERROR_400_REQUESTERROR", resourceCulture);
		internal static string ERROR_403_CONTENTSMAX => ResourceManager.GetString("ERROR_403_CONTENTSMAX", resourceCulture);
		internal static string ERROR_403_CONTENTSMAXINFOLDER => ResourceManager.GetString("ERROR_403_CONTENTSMAXINFOLDER", resourceCulture);
		internal static string ERROR_403_DISCFULL => ResourceManager.GetString("ERROR_403_DISCFULL", resourceCulture);
		internal static string ERROR_403_FOLDERACCESSERROR => ResourceManager.GetString("ERROR_403_FOLDERACCESSERROR", resourceCulture);
		internal static string ERROR_403_FOLDERTYPEERROR => ResourceManager.GetString("ERROR_403_FOLDERTYPEERROR", resourceCulture);
		internal static string ERROR_403_UNAUTHORIZEDCONTENT => ResourceManager.GetString("ERROR_403_UNAUTHORIZEDCONTENT", resourceCulture);
		internal static string ERROR_CONNECTIONFAILURE => ResourceManager.GetString("ERROR_CONNECTIONFAILURE", resourceCulture);
		internal static string ERROR_FILENOTFOUND => ResourceManager.GetString("ERROR_FILENOTFOUND", resourceCulture);
		internal static string ERROR_FILESIZEOVER => ResourceManager.GetString("ERROR_FILESIZEOVER", resourceCulture);
		internal static string ERROR_FOLDERNOTSET => ResourceManager.GetString("ERROR_FOLDERNOTSET", resourceCulture);
		internal static string ERROR_LOCALFOLDERNOTFOUND => ResourceManager.GetString("ERROR_LOCALFOLDERNOTFOUND", resourceCulture);
		internal static string ERROR_NOSETTINGFILE => ResourceManager.GetString("ERROR_NOSETTINGFILE", resourceCulture);
		internal static string ERROR_NOSLIDESELECT => ResourceManager.GetString("ERROR_NOSLIDESELECT", resourceCulture);
		internal static string ERROR_NULLSERVERURL => ResourceManager.GetString("ERROR_NULLSERVERURL", resourceCulture);
		internal static string ERROR_REFRESHTOKENINVALID => ResourceManager.GetString("ERROR_REFRESHTOKENINVALID", resourceCulture);
		internal static string ERROR_SELECTSLIDEOVER => ResourceManager.GetString("ERROR_SELECTSLIDEOVER", resourceCulture);
		internal static string ERROR_SERVERACCESSFAILED => ResourceManager.GetString("ERROR_SERVERACCESSFAILED", resourceCulture);
		internal static string ERROR_SERVERERROR => ResourceManager.GetString("ERROR_SERVERERROR", resourceCulture);
		internal static string ERROR_SLIDEOVER => ResourceManager.GetString("ERROR_SLIDEOVER", resourceCulture);
		internal static string ERROR_SLIDETIMEOVER => ResourceManager.GetString("ERROR_SLIDETIMEOVER", resourceCulture);
		internal static string ERROR_VIDEOTIMEOVER => ResourceManager.GetString("ERROR_VIDEOTIMEOVER", resourceCulture);
		internal static string LOG_ALLSLIDE => ResourceManager.GetString("LOG_ALLSLIDE", resourceCulture);
		internal static string LOG_CANCEL => ResourceManager.GetString("LOG_CANCEL", resourceCulture);
		internal static string LOG_NG_LOGIN => ResourceManager.GetString("LOG_NG_LOGIN", resourceCulture);
		internal static string LOG_OK_CREATE => ResourceManager.GetString("LOG_OK_CREATE", resourceCulture);
		internal static string LOG_OK_EXPORT => ResourceManager.GetString("LOG_OK_EXPORT", resourceCulture);
		internal static string LOG_OK_UPLOAD => ResourceManager.GetString("LOG_OK_UPLOAD", resourceCulture);
		internal static string LOG_SELECTEDSLIDE => ResourceManager.GetString("LOG_SELECTEDSLIDE", resourceCulture);
		internal static string LOG_VIDEO => ResourceManager.GetString("LOG_VIDEO", resourceCulture);
		internal static string MESSAGE_EXPORTCANCELBUTTON => ResourceManager.GetString("MESSAGE_EXPORTCANCELBUTTON", resourceCulture);
		internal static string MESSAGE_SAVEFAILED => ResourceManager.GetString("MESSAGE_SAVEFAILED", resourceCulture);
		internal static string MESSAGE_SAVEOK => ResourceManager.GetString("MESSAGE_SAVEOK", resourceCulture);
	}
}
