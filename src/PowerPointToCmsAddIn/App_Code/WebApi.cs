/*
 * Wraps the server's REST API for the add-in: requesting OAuth tokens, reading the signed-in user
 * and the upload folders, uploading a file, and creating a media object. Each public method first
 * calls getServerUrl, which rereads setting.json and stores the server base URL in apiUrl. The
 * access token returned by authentication is then sent to the other calls as a Bearer header. All
 * calls block until the server replies, and failures surface as exceptions, chiefly
 * AuthTokenException for rejected tokens and WebException for HTTP errors.
 */
using System;
using System.Net;
using System.Net.Http;
using System.IO;
using System.Text;
using System.Resources;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace PowerPointToCmsAddIn.App_Code
{
	class WebApi
	{
		/// <summary>
		/// Base URL of the server, used as a prefix for every endpoint path.
		/// </summary>
		string apiUrl;
		/// <summary>
		/// Builds the path to setting.json under LocalApplicationData, naming the folder by filling
		/// the INSTALL_DIR_PATH resource format with the company and service names. It throws
		/// FileNotFoundException when the file is absent and an exception when serverUrl is blank.
		/// </summary>
		void getServerUrl()
		{
			string filePath = System.IO.Path.Combine(
							  System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
							  string.Format(Properties.Resources.INSTALL_DIR_PATH, Properties.Resources.COMPANY_NAME_EN, Properties.Resources.SERVICE_NAME_EN),
							  "setting.json");

			if (System.IO.File.Exists(filePath))
			{
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(filePath))
				{
					saveSettingData jsonSaveSettingData = JsonConvert.DeserializeObject<saveSettingData>(streamReader.ReadToEnd());
					this.apiUrl = jsonSaveSettingData.serverUrl;
					if (string.IsNullOrWhiteSpace(this.apiUrl))
                    {
						throw new Exception(Properties.Resources.ERROR_NULLSERVERURL);
                    }
					// Adds a trailing slash, so a serverUrl ending in app becomes app/ and
					// appending oauth/token gives app/oauth/token.
					if (!this.apiUrl.EndsWith("/"))
					{
						this.apiUrl += "/";
					}
				}
			}
			else
			{
				throw new System.IO.FileNotFoundException("設定ファイルが存在しないため失敗しました。\n設定ダイアログで再度設定してください。");
			}
		}

		/// <summary>
		/// oauth認証処理
		/// </summary>
		/// <param name="mailAddress">メールアドレス</param>
		/// <param name="password">パスワード</param>
		/// <param name="refreshToken">refreshToken</param>
		/// <returns>responseToken型トークン</returns>
		public responseToken authentication(string mailAddress, string password, string refreshToken)
		{
			// The URL is reloaded before each request, so an edited setting file applies on the
			// next call.
			getServerUrl();

			responseToken token = new responseToken();
			string requestUrl = apiUrl + "oauth/token";
			FormUrlEncodedContent formUrlEncodedContent = null;
			string client_id = "YOUR_CLIENT_ID";
			string client_secret = "YOUR_CLIENT_SECRET";
			bool isPassword = false;

			// Credentials win: when both mail address and password are non-blank the password
			// grant is used, even if a refresh token is also passed; otherwise a non-blank refresh
			// token selects the refresh_token grant.
			if (!string.IsNullOrWhiteSpace(mailAddress) && !string.IsNullOrWhiteSpace(password))
			{
				formUrlEncodedContent = new FormUrlEncodedContent(new Dictionary<string, string>()
				{
					{ "grant_type", "password" },
					{ "username", mailAddress },
					{ "password", password },
					{ "client_id", client_id },
					{ "client_secret", client_secret }
				});
				// isPassword only chooses which exception is thrown when the server rejects the
				// request.
				isPassword = true;
            }
			else if (!string.IsNullOrWhiteSpace(refreshToken))
			{
				formUrlEncodedContent = new FormUrlEncodedContent(new Dictionary<string, string>()
				{
					{ "grant_type", "refresh_token" },
					{ "refresh_token", refreshToken },
					{ "client_id", client_id },
					{ "client_secret", client_secret }
				});
				isPassword = false;
			}
			else
            {
				// With neither credentials nor a refresh token, no request is sent.
				throw new ArgumentNullException("メールアドレス・パスワードを入力してから認証を行ってください。");
            }

			// POSTメソッドを使用してリクエストを送信
			using (var client = new HttpClient())
			{
				// Waits on Result, so the calling thread is held until the server answers.
				var response = client.PostAsync(requestUrl, formUrlEncodedContent).Result;
				
				// The body is read before the status check so it can become the exception message.
				var responseContent = response.Content.ReadAsStringAsync().Result;

				// Any status other than 200 fails: a rejected password login becomes a
				// ProtocolError WebException and a rejected refresh becomes AuthTokenException, so
				// the two cases can be caught separately.
				if (response.StatusCode != HttpStatusCode.OK)
				{
					if (isPassword) 
						throw new System.Net.WebException(responseContent, WebExceptionStatus.ProtocolError);
					
					throw new AuthTokenException(responseContent);
				}

				// Jsonデータをオブジェクトへデシリアライズ
				token = JsonConvert.DeserializeObject<responseToken>(responseContent);
			}

			return token;
		}

		/// <summary>
		/// ログインユーザのデータを取得
		/// GET /api/v1/users/me
		/// </summary>
		/// <param name="accessToken">アクセストークン</param>
		/// <returns>ログインユーザのデータ(loginUserData型)</returns>
		public loginUserData getUserData(string accessToken)
		{
			loginUserData userData = new loginUserData();
			getServerUrl();

			// url作成
			string requestUrl = apiUrl + "api/v1/users/me";

			// GETメソッドを使用してリクエストを送信
			using (var client = new HttpClient())
			{
				// The access token is sent as an Authorization: Bearer header.
				client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
				var response = client.GetAsync(requestUrl).Result;
				var responseContent = response.Content.ReadAsStringAsync().Result;

				// Only 401 is turned into AuthTokenException; for any other status the body goes
				// straight to deserialisation.
				if (response.StatusCode == HttpStatusCode.Unauthorized)
				{
					throw new AuthTokenException(responseContent);
				}

				// Jsonデータをオブジェクトへデシリアライズ
				userData = JsonConvert.DeserializeObject<loginUserData>(responseContent);
			}

			return userData;
		}

		/// <summary>
		/// アップロードフォルダを取得
		/// </summary>
		/// <param name="accessToken">アクセストークン</param>
		/// <returns>保存先フォルダデータ(mediaObjectContainer型)</returns>
		public List<mediaObjectContainer> getFolderList(string accessToken)
		{
			getServerUrl();
			// url作成
			string requestUrl = apiUrl + "api/v1/mediaObjectContainers";

			// GETメソッドを使用してリクエストを送信
			using (var client = new HttpClient())
			{
				client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
				var response = client.GetAsync(requestUrl).Result;
				var responseContent = response.Content.ReadAsStringAsync().Result;

				if (response.StatusCode == HttpStatusCode.Unauthorized)
				{
					throw new AuthTokenException(responseContent);
				}

				// Jsonデータをオブジェクトへデシリアライズ
				JContainer jsonObj = JsonConvert.DeserializeObject<JContainer>(responseContent);

				// An empty JSON array gives an empty list.
				List<mediaObjectContainer> results = new List<mediaObjectContainer>();

				// JSONデータから、1ノードずつオブジェクトへデシリアライズ
				foreach (JToken o in jsonObj)
				{
					mediaObjectContainer folder = JsonConvert.DeserializeObject<mediaObjectContainer>(o.ToString());
					results.Add(folder);
				}

				return results;
			}
		}

		/// <summary>
		/// ファイルをアップロードする
		/// </summary>
		/// <param name="accessToken">アクセストークン</param>
		/// <param name="localFilePath">アップロードファイルパス</param>
		/// <param name="contentType">mimeタイプ</param>
		/// <returns>アップロードしたメディアファイルのID</returns>
		public string uploadMediaFile(string accessToken, string localFilePath, string contentType)
		{
			getServerUrl();
			string mediaFileId = null;
			string authorization = "Bearer " + accessToken;

			// パス作成
			string requestUrl = apiUrl + "api/v1/mediaFiles/upload";

			// The boundary is the tick count in decimal digits; a count of 123456 gives delimiter
			// lines of --123456.
			string boundary = System.Environment.TickCount.ToString();
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
			httpWebRequest.Method = "POST";
			// The boundary named here must match the one written in the part header and the
			// footer.
			httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
			httpWebRequest.Headers.Add("Authorization", authorization);

			// タイムアウト値を設定（15分）
			httpWebRequest.Timeout = 15 * 60 * 1000;
			// 読み書きタイムアウト値を設定（30分）
			httpWebRequest.ReadWriteTimeout = 30 * 60 * 1000;

			// ファイル名（パスは含まない）
			string fileName = Path.GetFileName(localFilePath);

			// header作成
			string header = "";
			// The single part holds the delimiter, a Content-Disposition with field name file and
			// the bare file name, the caller's MIME type, and a blank line that ends the headers
			// before the raw bytes.
			header = "--" + boundary + "\r\n"
					+ "Content-Disposition: file; " 
					+ "name=\"file\"; filename=\"" + fileName + "\"\r\n"
					+ "Content-Type: " + contentType + "\r\n"
					+ "Content-Transfer-Encoding: binary\r\n"
					+ "\r\n";

			// headerをByte配列へ変換
			byte[] headerBytes = Encoding.UTF8.GetBytes(header);

			// フッタ部分を作る (マルチパートリクエストの最後に付ける)
			string footer = "\r\n--" + boundary + "--\r\n";
			// The leading CRLF puts the closing delimiter on its own line after the file bytes,
			// and the trailing -- marks the end of the multipart body.
			byte[] footerBytes = Encoding.UTF8.GetBytes(footer);

			// ファイルを読み込みストリームに取得する
			using (FileStream fileStream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
			{
				// ContentLength must be set before GetRequestStream and must equal the bytes
				// written: with boundary 123456 the footer is 14 bytes, so a 100-byte header and a
				// 1000-byte file give 1114.
				httpWebRequest.ContentLength = headerBytes.Length + footerBytes.Length + fileStream.Length;

				using (Stream requestStream = httpWebRequest.GetRequestStream())
				{
					// ヘッダを書く
					requestStream.Write(headerBytes, 0, headerBytes.Length);

					// ファイルの内容を書く
					byte[] buff = new byte[4096];
					// Copies the file in 4096-byte chunks; writing only readSize bytes keeps the
					// last short chunk from carrying stale buffer data.
					int readSize = 0;
					while (true)
					{
						readSize = fileStream.Read(buff, 0, buff.Length);
						// Read returns 0 only at end of file, which ends the copy.
						if (readSize == 0) break;

						requestStream.Write(buff, 0, readSize);
					}

					// フッタを書く
					requestStream.Write(footerBytes, 0, footerBytes.Length);
				}
			}

			// リクエストを送る
			try
			{
				// GetResponse sends the request and throws WebException when the server answers
				// with an HTTP error status.
				using (Stream st = httpWebRequest.GetResponse().GetResponseStream())
				{
					using (var sr = new StreamReader(st, Encoding.UTF8))
					{
						// Only the id field of the JSON reply is returned.
						mediaFileId = JsonConvert.DeserializeObject<responseMediaFileId>(sr.ReadToEnd()).id;
					}
				}
				return mediaFileId;
			}
			catch (WebException webException)
			{
				// Rethrown as a ProtocolError WebException that keeps the message, inner exception
				// and response, so the server's reply can still be read.
				throw new System.Net.WebException(webException.Message, webException.InnerException, WebExceptionStatus.ProtocolError, webException.Response);
			}
		}

		/// <summary>
		/// mediaObjectを作る
		/// </summary>
		/// <param name="accessToken">アクセストークン</param>
		/// <param name="sendMediaObject">送信するmediaObject</param>
		/// <returns>mediaObject型</returns>
		public mediaObject createMediaObject(string accessToken, mediaObject sendMediaObject)
		{
			mediaObject returnMediaObject = new mediaObject();
			string postData;

			// JSON Serialize
			postData = JsonConvert.SerializeObject(sendMediaObject);
			// ContentLength must count encoded bytes rather than characters; a value holding é
			// adds 2 bytes in UTF-8.
			byte[] postBytes = Encoding.UTF8.GetBytes(postData);

			getServerUrl();
			// 認証
			string authorization = "Bearer " + accessToken;

			// url作成
			string requestUrl = apiUrl + "api/v1/mediaObjects";

			// POST
			HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(requestUrl);
			httpReq.Method = "POST";

			// タイムアウト値を設定（5分）
			httpReq.Timeout = 5 * 60 * 1000;
			// The access token is sent as a Bearer Authorization header, as in the other calls.
			httpReq.Headers.Add(HttpRequestHeader.Authorization, authorization);

			// Post data 
			httpReq.ContentLength = postBytes.Length;
			httpReq.ContentType = "application/json; charset=utf-8";

				
			// Send 
			using (Stream stream = httpReq.GetRequestStream())
			{
				stream.Write(postBytes, 0, postBytes.Length);
			}

			// HTTP error statuses surface here as WebException and are not caught in this method.
			WebResponse response = httpReq.GetResponse();

			// Jsonオブジェクトの取得（応答はjson）
			using (Stream stream = response.GetResponseStream())
			{
				using (var sr = new StreamReader(stream, Encoding.UTF8))
				{
					// The server's reply, not the object that was sent, is deserialised and
					// returned.
					returnMediaObject = JsonConvert.DeserializeObject<mediaObject>(sr.ReadToEnd());
				}
			}

			return returnMediaObject;
		}
	}
}
