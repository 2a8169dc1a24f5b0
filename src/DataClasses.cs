/*
 * Plain data classes whose property names, or JsonProperty names, serve as keys when
 * Newtonsoft.Json converts them to and from JSON, plus one static holder for the current token
 * pair. Except for responseToken, every property's JSON key is its own name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class responseToken
{
	/// <summary>
	/// These attributes map snake_case keys such as access_token onto the camelCase properties.
	/// Without them, deserializing would leave these properties null or 0, because the underscores
	/// keep the names from matching.
	/// </summary>
	[JsonProperty("access_token")]
	public string accessToken { get; set; }
	[JsonProperty("token_type")]
	public string tokenType { get; set; }
	[JsonProperty("expires_in")]
	public int expiresIn { get; set; }
	[JsonProperty("refresh_token")]
	public string refreshToken { get; set; }
}

public class loginUserData
{
	public int id { get; set; }
	public int customerId { get; set; }
	public string name { get; set; }
	public bool isAdministrativeUser { get; set; }
}

public class responseMediaFileId
{
	public string id { get; set; }
}

public class mediaObject
{
	public string mediaType { get; set; }
	public int parentContainerId { get; set; }
	public string name { get; set; }
	public string transitionEffectName { get; set; }
	/// <summary>
	/// Nullable, so a missing or null value stays null here instead of becoming 0.
	/// </summary>
	public int? backgroundImageId { get; set; }
	public string playbackDuration { get; set; }
	public validityPeriod validityPeriod { get; set; }
	public string source { get; set; }
	public List<int> playlistItems { get; set; }
	public List<interactionMenuItem> interactionMenuItems { get; set; }
}

public class validityPeriod
{
	public string start { get; set; }
	public string end { get; set; }
}

public class interactionMenuItem
{
	public string name { get; set; }
	public int commandType { get; set; }
	public commandParameters commandParameters { get; set; }
}

public class commandParameters
{
	public string url { get; set; }
	public string address { get; set; }
	public int transfer { get; set; }
	public string phoneNumber { get; set; }
	public string emailAddress { get; set; }
	public string commandStringForAndroid { get; set; }
	public string commandStringForiOS { get; set; }
}

public class errorResponse
{
	public string id { get; set; }
	public int code { get; set; }
	public string message { get; set; }
}

public class saveLoginData
{
	public string accessToken { get; set; }
	public string refreshToken { get; set; }
	public string displayUserName { get; set; }
	public bool isOKbuttonClicked { get; set; }
}

public class proxyInfo
{
	public bool useProxy { get; set; }
	public string address { get; set; }
	/// <summary>
	/// Kept as a string, so nothing here checks that the port is numeric.
	/// </summary>
	public string port { get; set; }
}

public class mediaObjectContainer
{
	public int id { get; set; }
	public string name { get; set; }
	/// <summary>
	/// Nullable, unlike mediaObject.parentContainerId, so a null JSON value deserializes here
	/// without error.
	/// </summary>
	public int? parentContainerId { get; set; }
	public int ownerCustomerId { get; set; }
	public int ownerUserId { get; set; }
	public bool isLocked { get; set; }
	public string lastUpdate { get; set; }
}

public class saveSettingData
{
	public string serverUrl { get; set; }
	public string refreshToken { get; set; }
	public string userName { get; set; }
	public int folderIdForUpload { get; set; }
	public string localFolderPath { get; set; }
	/// <summary>
	/// Proxy settings are flat fields here rather than a nested proxyInfo instance.
	/// </summary>
	public bool useProxy { get; set; }
	public string proxyAddress { get; set; }
	public string proxyPort { get; set; }
}

/// <summary>
/// Static, so there is one shared pair for the whole process. Both values are null until first
/// assigned, and each read returns whatever was last set.
/// </summary>
public static class currentToken
{
	public static string curAccessToken { get; set; }
	public static string curRefreshToken { get; set; }
}
