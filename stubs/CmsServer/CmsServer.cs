// Stand-in for the CMS's Web API, which can't be had here: the calls that the add-in's WebApi makes, on
// HttpListener. Users and folders come from a JSON file; uploaded files are kept in a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CmsServer
{
    public class CmsUser : loginUserData
    {
        public string mail { get; set; }
        public string password { get; set; }
    }

    public class CmsData
    {
        public List<CmsUser> users { get; set; }
        public List<mediaObjectContainer> folders { get; set; }
    }

    public class CmsServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string fileFolder;
        private readonly CmsData data;
        private readonly Dictionary<string, CmsUser> accessTokens = new Dictionary<string, CmsUser>();
        private readonly Dictionary<string, CmsUser> refreshTokens = new Dictionary<string, CmsUser>();
        private int lastId;

        /// <summary>
        /// The uploaded files (id to path) and the created media objects (with their ids), in order.
        /// </summary>
        public Dictionary<string, string> Files { get; } = new Dictionary<string, string>();
        public List<JObject> MediaObjects { get; } = new List<JObject>();

        public CmsServer(int port, string fileFolder, string dataFile)
        {
            this.fileFolder = fileFolder;
            Directory.CreateDirectory(fileFolder);
            data = JsonConvert.DeserializeObject<CmsData>(File.ReadAllText(dataFile));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: CmsServer.exe PORT FILE_FOLDER DATA_JSON");
                return;
            }
            CmsServer server = new CmsServer(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("CMS stand-in on http://127.0.0.1:" + args[0] + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    lock (this)
                    {
                        Handle(context);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string route = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/');
            int status = 200;
            object body;
            try
            {
                if (route == "POST /oauth/token")
                {
                    body = Token(ParseForm(ReadText(request)), ref status);
                }
                else
                {
                    CmsUser user;
                    string header = request.Headers["Authorization"] ?? "";
                    if (!header.StartsWith("Bearer ") || !accessTokens.TryGetValue(header.Substring(7), out user))
                    {
                        status = 401;
                        body = Error(2, "アクセストークンが無効です。");
                    }
                    else if (route == "GET /api/v1/users/me")
                    {
                        body = new loginUserData { id = user.id, customerId = user.customerId, name = user.name, isAdministrativeUser = user.isAdministrativeUser };
                    }
                    else if (route == "GET /api/v1/mediaObjectContainers")
                    {
                        body = data.folders.Where(folder => folder.ownerCustomerId == user.customerId).ToList();
                    }
                    else if (route == "POST /api/v1/mediaFiles/upload")
                    {
                        body = Upload(request, ref status);
                    }
                    else if (route == "POST /api/v1/mediaObjects")
                    {
                        body = CreateMediaObject(JsonConvert.DeserializeObject<mediaObject>(ReadText(request)), ref status);
                    }
                    else
                    {
                        status = 404;
                        body = Error(1, "見つかりません: " + route);
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = Error(99, ex.Message);
            }

            if (status != 200)
            {
                Console.WriteLine(route + " -> " + status + " " + ((errorResponse)body).message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Token(Dictionary<string, string> form, ref int status)
        {
            string grantType;
            form.TryGetValue("grant_type", out grantType);
            CmsUser user = null;
            if (grantType == "password")
            {
                user = data.users.FirstOrDefault(u => u.mail == Value(form, "username") && u.password == Value(form, "password"));
            }
            else if (grantType == "refresh_token")
            {
                refreshTokens.TryGetValue(Value(form, "refresh_token") ?? "", out user);
            }
            if (user == null)
            {
                status = 400;
                return Error(1, grantType == "password" ? "メールアドレスまたはパスワードが正しくありません。" : "リフレッシュトークンが無効です。");
            }

            // Issued refresh tokens stay valid: the add-in goes on using the one saved in its settings.
            responseToken token = new responseToken { accessToken = Guid.NewGuid().ToString("N"), tokenType = "bearer", expiresIn = 3600, refreshToken = Guid.NewGuid().ToString("N") };
            accessTokens[token.accessToken] = user;
            refreshTokens[token.refreshToken] = user;
            Console.WriteLine("POST /oauth/token -> " + grantType + " login of " + user.name);
            return token;
        }

        /// <summary>
        /// Reads the one part of a multipart body: its headers (file name, type), then the bytes up to the closing boundary.
        /// </summary>
        private object Upload(HttpListenerRequest request, ref int status)
        {
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            byte[] content;
            using (MemoryStream memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                content = memory.ToArray();
            }
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string text = latin1.GetString(content);
            int headerStart = text.IndexOf(boundary) + boundary.Length + 2;
            int headerEnd = text.IndexOf("\r\n\r\n", headerStart);
            int fileEnd = text.IndexOf("\r\n" + boundary, headerEnd);
            string[] headers = Encoding.UTF8.GetString(content, headerStart, headerEnd - headerStart).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string fileName = headers.First(h => h.StartsWith("Content-Disposition:")).Split(new[] { "filename=\"" }, StringSplitOptions.None)[1].TrimEnd('"');
            string contentType = headers.First(h => h.StartsWith("Content-Type:")).Substring(13).Trim();

            if (contentType != "image/png" && contentType != "video/mp4" && contentType != "video/x-ms-wmv")
            {
                status = 400;
                return Error(4, "対応していないファイル形式です: " + contentType);
            }
            string id = (++lastId).ToString();
            string path = Path.Combine(fileFolder, id + "-" + fileName);
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                file.Write(content, headerEnd + 4, fileEnd - headerEnd - 4);
            }
            Files[id] = path;
            Console.WriteLine("POST /api/v1/mediaFiles/upload -> file " + id + ": " + fileName + " (" + contentType + ", " + (fileEnd - headerEnd - 4) + " bytes)");
            return new responseMediaFileId { id = id };
        }

        private object CreateMediaObject(mediaObject item, ref int status)
        {
            mediaObjectContainer folder = data.folders.FirstOrDefault(f => f.id == item.parentContainerId);
            if (folder == null)
            {
                status = 400;
                return Error(6, "フォルダが存在しません: " + item.parentContainerId);
            }
            if (folder.isLocked)
            {
                status = 403;
                return Error(7, "フォルダはロックされています: " + folder.name);
            }
            if (item.source == null || !Files.ContainsKey(item.source))
            {
                status = 400;
                return Error(11, "ファイルが存在しません: " + item.source);
            }

            JObject created = JObject.FromObject(item);
            created["id"] = ++lastId;
            MediaObjects.Add(created);
            Console.WriteLine("POST /api/v1/mediaObjects -> " + item.mediaType + " \"" + item.name + "\" in " + folder.name
                + ", playbackDuration " + (item.playbackDuration ?? "none") + ", file " + new FileInfo(Files[item.source]).Length + " bytes");
            return created;
        }

        private static errorResponse Error(int code, string message)
        {
            return new errorResponse { id = Guid.NewGuid().ToString(), code = code, message = message };
        }

        private static string ReadText(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static Dictionary<string, string> ParseForm(string text)
        {
            return text.Split('&').Select(pair => pair.Split('=')).Where(pair => pair.Length == 2)
                .ToDictionary(pair => WebUtility.UrlDecode(pair[0]), pair => WebUtility.UrlDecode(pair[1]));
        }

        private static string Value(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : null;
        }
    }
}
