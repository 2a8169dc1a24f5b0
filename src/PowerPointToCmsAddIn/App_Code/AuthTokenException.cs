using System;

namespace PowerPointToCmsAddIn.App_Code
{
	/// <summary>
	/// The server refused a token: a refresh login failed, or an access token was answered with 401.
	/// </summary>
	class AuthTokenException : Exception
	{
		public AuthTokenException(string message) : base(message)
		{
		}
	}
}
