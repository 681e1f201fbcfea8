/*
 * Runs an HTTP server that access-control boards call under /iclock/, and turns their requests
 * into events for the host application. Start opens the listener, and a background loop hands each
 * incoming request to the thread pool. There HandleRequest marks the board as connected and routes
 * the request by method and path suffix to a handler. Registration stores a per-serial registry
 * code, session ID and the board's key=value parameters in static dictionaries, which the
 * push-init and GET cdata handlers read back, so a board is expected to register before those
 * calls. Posted data, card events, query results and counts are parsed from tab-separated text and
 * raised through onBoardEvent, while the public door and record methods check for a serial number
 * and then pass the work to ZkControlService.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using ElsaFen;

namespace PushSDK
{
    public class PushWrapper
    {
        /// <summary>
        /// Every notification goes through this one delegate. The action field of the args tells
        /// subscribers whether it is a registration, check-in photo, card, button, count, query or
        /// error; action is left unset for the per-request state update and for unknown event
        /// codes.
        /// </summary>
        public delegate void OnBoardEventHandler(object sender, AccessControlEventArgs e);
        public OnBoardEventHandler onBoardEvent;
        /// <summary>
        /// Last known board status, copied into most events. Each handled request sets it to
        /// Connected, and event code 105 sets it to Network disconnected.
        /// </summary>
        private string state = "";
        /// <summary>
        /// Card status from the most recent event post: Not registered after event 27 with a card
        /// number, empty after any other event post.
        /// </summary>
        private string cardState = "";
        private int _port = 8088;
        /// <summary>
        /// Time of the latest request from any board, written at the start of HandleRequest.
        /// </summary>
        private DateTime _lastRequest = DateTime.MinValue;
        public PushWrapper() { }

        private static PushWrapper _instance = null;
        /// <summary>
        /// Static maps keyed by board serial number and shared by every instance. They hold the
        /// registry code and session ID issued at registration, and both are overwritten each time
        /// the same board registers again.
        /// </summary>
        private static ConcurrentDictionary<string, string> registryCodes = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> sessionIDs = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Parameters each board sent at registration, stored per serial with case-insensitive
        /// keys, so lookups such as ~DeviceName and PushVersion ignore letter case.
        /// </summary>
        private static ConcurrentDictionary<string, Dictionary<string, string>> deviceRegistryDatas = new ConcurrentDictionary<string, Dictionary<string, string>>();

        private HttpListener _listener;
        private Thread _listenerThread;

        /// <summary>
        /// Code, reader address and button flag from the latest event post, written by HandlePost.
        /// </summary>
        private int eventCode;
        private int eventAddress;
        private bool isButtonPressed;
        /// <summary>
        /// Returns the shared instance, creating it on the first call. The public constructor still
        /// allows separate instances, which share the static dictionaries but not the event
        /// delegate or the status fields.
        /// </summary>
        public static PushWrapper GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PushWrapper();
            }
            return _instance;
        }
        /// <summary>
        /// Must be called before any board can connect. The + wildcard in the prefix accepts
        /// requests on the given port for any host name, and only paths under /iclock/ reach the
        /// listener. Because the thread is a background thread, the process can exit without
        /// calling Stop.
        /// </summary>
        public void Start(int port = 8088)
        {
            _port = port;
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://+:{_port}/iclock/");
            _listener.Start();

            _listenerThread = new Thread(ListenLoop);
            _listenerThread.IsBackground = true;
            _listenerThread.Start();
        }

        /// <summary>
        /// Blocks on GetContext and queues each request on the thread pool, so several handlers can
        /// run at once and write the shared fields concurrently. Any exception from GetContext is
        /// swallowed and the loop waits again.
        /// </summary>
        private void ListenLoop()
        {
            while (true)
            {
                try
                {
                    HttpListenerContext context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => HandleRequest(context));
                }
                catch { }
            }
        }

        /// <summary>
        /// With no serial number the call only raises a BoardError event, and does nothing at all
        /// when no handler is attached. Convert.ToByte throws OverflowException for a door ID or
        /// duration outside 0 to 255, for example 300 seconds.
        /// </summary>
        public void OpenDoor(string sn, int doorId, int openSeconds)
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                if (onBoardEvent != null)
                {
                    onBoardError.action = BoardActions.BoardError;
                    onBoardError.error = "Device not connected yet!";
                    onBoardEvent(this, onBoardError);
                }
                return;
            }
            ZkControlService.OpenDoor(sn, Convert.ToByte(doorId), Convert.ToByte(openSeconds));
        }

        /// <summary>
        /// Uses the same serial check as OpenDoor; a door ID outside 0 to 255 throws
        /// OverflowException from Convert.ToByte.
        /// </summary>
        public void CloseDoor(string sn, int doorId)
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                if (onBoardEvent != null)
                {
                    onBoardError.action = BoardActions.BoardError;
                    onBoardError.error = "Device not connected yet!";
                    onBoardEvent(this, onBoardError);
                }
                return;
            }
            ZkControlService.CloseDoor(sn, Convert.ToByte(doorId));
        }

        /// <summary>
        /// Every request, whatever its path, first updates the last-request time and raises a state
        /// event carrying the SN query value, which is null when the board sends none. Routing
        /// tests only the method and the end of the path, so any path ending in cdata takes the
        /// cdata branch. Anything unmatched gets 404.
        /// </summary>
        private void HandleRequest(HttpListenerContext ctx)
        {
            try
            {
                HttpListenerRequest req = ctx.Request;
                HttpListenerResponse res = ctx.Response;

                _lastRequest = DateTime.Now;
                state = "Connected";
                if (onBoardEvent != null)
                {
                    var sn = HttpUtility.ParseQueryString(req.Url.Query)["SN"];
                    var onBoardState = new AccessControlEventArgs();
                    onBoardState.lastRequest = _lastRequest;
                    onBoardState.boardState = state;
                    onBoardState.sn = sn;
                    onBoardEvent(this, onBoardState);
                }
                if (req.HttpMethod == "POST" && req.Url.AbsolutePath.EndsWith("/registry"))
                {
                    HandleRegistryRequest(req, res);
                }
                else if (req.HttpMethod == "POST" && req.Url.AbsolutePath.EndsWith("/push"))
                {
                    HandlePushInit(req, res);
                }
                else if (req.HttpMethod == "POST" && req.Url.AbsolutePath.EndsWith("/cdata"))
                {
                    HandlePost(req, res);
                }
                else if (req.HttpMethod == "POST" && req.Url.AbsolutePath.EndsWith("/devicecmd"))
                {
                    HandleDeviceCmd(req, res);
                }
                else if (req.HttpMethod == "POST" && req.Url.AbsolutePath.EndsWith("/querydata"))
                {
                    HandleQueryCmd(req, res);
                }
                else if (req.HttpMethod == "GET" && req.Url.AbsolutePath.EndsWith("/cdata"))
                {
                    HandleGet(req, res);
                }
                else if (req.HttpMethod == "GET" && req.Url.AbsolutePath.EndsWith("/getrequest"))
                {
                    HandleGetRequest(req, res);
                }
                else
                {
                    res.StatusCode = 404;
                    res.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed handler still answers, so the board does not wait for its timeout.
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { ctx.Response.Abort(); }
                if (onBoardEvent != null)
                {
                    var onBoardError = new AccessControlEventArgs();
                    onBoardError.action = BoardActions.BoardError;
                    onBoardError.error = ex.Message;
                    onBoardEvent(this, onBoardError);
                }
            }
        }

        /// <summary>
        /// Issues a fresh registry code and session ID on every registration, replacing any earlier
        /// ones for that serial. The registry code is the first 10 of the 32 hex digits of a new
        /// GUID; the session ID is all 32 digits.
        /// </summary>
        private void HandleRegistryRequest(HttpListenerRequest req, HttpListenerResponse res)
        {
            string body = "";
            using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding))
                body = reader.ReadToEnd();

            // Parse all key=value pairs
            string serial = req.QueryString["SN"];

            registryCodes[serial] = Guid.NewGuid().ToString("N").Substring(0, 10);

            // The body is comma-separated key=value pairs, each split at its first '=' only, so a
            // value may itself contain '='. For example, ~DeviceName=Gate A, PushVersion=2.4
            // stores ~DeviceName as Gate A and PushVersion as 2.4. Pairs without '=' are ignored.
            var pairs = body.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var pair in pairs)
            {
                var kv = pair.Split(new[] { '=' }, 2);
                if (kv.Length == 2)
                {
                    var key = kv[0].Trim();
                    var value = kv[1].Trim();

                    // The per-serial dictionary is created only once a valid pair is seen, so a
                    // body with no pairs leaves the board without registry data. On
                    // re-registration, new values are merged into the existing dictionary rather
                    // than replacing it.
                    if (!deviceRegistryDatas.ContainsKey(serial))
                    {
                        deviceRegistryDatas[serial] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }
                    deviceRegistryDatas[serial][key] = value;
                }
            }

            // Generate session ID
            string sessionId = Guid.NewGuid().ToString("N");
            sessionIDs[serial] = sessionId;

            // Respond with registry code
            var responseText = "RegistryCode=" + registryCodes[serial];
            var responseBytes = Encoding.UTF8.GetBytes(responseText);

            res.StatusCode = 200;
            res.ContentType = "text/plain";
            res.ContentLength64 = responseBytes.Length;
            res.OutputStream.Write(responseBytes, 0, responseBytes.Length);
            // Closing the output stream sends the reply before the registry event is raised, so
            // subscribers run after the board already has its code.
            res.OutputStream.Close();

            // The device name falls back to an empty string when the board did not send
            // ~DeviceName.
            var boardName = deviceRegistryDatas.ContainsKey(serial) && deviceRegistryDatas[serial].ContainsKey("~DeviceName") ? deviceRegistryDatas[serial]["~DeviceName"] : "";
            var onBoardRegistry = new AccessControlEventArgs();
            onBoardRegistry.action = BoardActions.Registry;
            onBoardRegistry.boardState = state;
            onBoardRegistry.sn = serial;
            onBoardRegistry.deviceName = boardName;
            onBoardEvent?.Invoke(this, onBoardRegistry);
        }

        /// <summary>
        /// Answers the board's push initialisation with CRLF-separated settings. PushVersion is
        /// echoed back from what the board sent at registration, and SessionID is the one issued
        /// there.
        /// </summary>
        static void HandlePushInit(HttpListenerRequest req, HttpListenerResponse res)
        {
            string serial = req.QueryString["SN"];

            string configInfo = "ServerVersion=0.0.1\r\n";
            configInfo += "ServerName=Alrolor\r\n";
            // A board that pushes before it registers gets the configuration with these left empty.
            deviceRegistryDatas.TryGetValue(serial, out var registryData);
            string pushVersion = null;
            registryData?.TryGetValue("PushVersion", out pushVersion);
            sessionIDs.TryGetValue(serial, out var sessionID);
            configInfo += $"PushVersion={pushVersion}\r\n";
            configInfo += "ErrorDelay=60\r\n";
            configInfo += "RequestDelay=2\r\n";
            configInfo += "TransTimes=00:00;14:00\r\n";
            configInfo += "TransInterval=1\r\n";
            configInfo += "TransTables=User Transaction\r\n";
            configInfo += "Realtime=1\r\n";
            configInfo += "SessionID=" + sessionID + "\r\n";
            configInfo += "TimeoutSec=10\r\n";

            var bytes = Encoding.UTF8.GetBytes(configInfo);

            res.StatusCode = 200;
            res.ContentType = "text/plain";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.OutputStream.Close();
        }

        /// <summary>
        /// Acknowledges every device-command post with OK, whatever the body holds, after reading
        /// the request stream to its end.
        /// </summary>
        private void HandleDeviceCmd(HttpListenerRequest req, HttpListenerResponse res)
        {
            var serial = req.QueryString["SN"];

            using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding))
            {
                string body = reader.ReadToEnd();
            }
            WriteText(res, "OK\r\n");
            res.Close();
        }

        /// <summary>
        /// The board's command poll: each call takes at most one queued command for that serial, so
        /// several pending commands need the same number of polls. With no serial or an empty
        /// queue, the reply is a plain OK.
        /// </summary>
        private void HandleGetRequest(HttpListenerRequest req, HttpListenerResponse res)
        {
            string serial = req.QueryString["SN"];

            if (!string.IsNullOrEmpty(serial) &&
                ZkPushCommandQueue.TryDequeue(serial, out var cmd))
            {
                string responseText = cmd.BuildPlainCommand();
                WriteText(res, responseText);
            }
            else
            {
                WriteText(res, "OK");
            }
        }

        /// <summary>
        /// Answers GET cdata with registry=ok and the board's registry code when that serial has
        /// registered since the process started, and with a bare OK otherwise.
        /// </summary>
        private void HandleGet(HttpListenerRequest req, HttpListenerResponse res)
        {
            // GET /cdata?SN=XXXXX
            string serial = req.QueryString["SN"];
            state = "Connected";
            if ((registryCodes.Count > 0) &&
                registryCodes.ContainsKey(serial))
            {
                var bytes = Encoding.UTF8.GetBytes("registry=ok\r\nRegistryCode=" + registryCodes[serial]);
                res.StatusCode = 200;
                res.ContentType = "text/plain";
                res.ContentLength64 = bytes.Length;
                res.OutputStream.Write(bytes, 0, bytes.Length);
                res.OutputStream.Close();
            }
            else
            {
                WriteText(res, "OK");
            }
        }

        /// <summary>
        /// Classifies a posted data body by table name and by markers in the text, checked in this
        /// order: user or biodata tables, attendance photos, command results, sensor/door/relay
        /// status, then real-time events. Most branches reply and return. The photo branch does
        /// not, so after its Checkin event the body is still tested against the later branches and
        /// otherwise gets the closing OK.
        /// </summary>
        private void HandlePost(HttpListenerRequest req, HttpListenerResponse res)
        {
            var url = req.Url.AbsolutePath.ToLower();

            Console.WriteLine($"Request URL: {req.Url}");
            var queryParams = HttpUtility.ParseQueryString(req.Url.Query);
            string serialNumber = queryParams["SN"];
            // The table name comes from the table parameter, falling back to tablename when table
            // is missing or is set to tabledata.
            string tableName = queryParams["table"];
            if (string.IsNullOrEmpty(tableName) || tableName=="tabledata")
            {
                tableName = queryParams["tablename"];
            }

            state = "Connected";
            using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding))
            {
                string body = reader.ReadToEnd();

                // A body beginning with user or biodata counts as that table even without a table
                // name. Such posts are only acknowledged; their records raise no event.
                var isUserTable = (tableName == "user") ||
                    (body.TrimStart().StartsWith("user"));
                var isBiodataTable = (tableName == "biodata") ||
                    (body.TrimStart().StartsWith("biodata"));
                if (url.EndsWith("cdata") && (isUserTable || isBiodataTable))
                {
                    var lines = body.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                    var bytes = Encoding.UTF8.GetBytes("OK");
                    res.StatusCode = 200;
                    res.ContentType = "text/plain";
                    res.ContentLength64 = bytes.Length;
                    res.OutputStream.Write(bytes, 0, bytes.Length);
                    res.Close();
                    return;
                }

                if (tableName == "ATTPHOTO" || (body.Contains("pin=") && body.Contains("photo=")))
                {
                    var pin = "";
                    var imgBase64 = "";
                    var userID = "";

                    // Photo posts are tab-separated. The pin is empty when it is absent, and the
                    // image is null when there is no photo= field.
                    var lines = body.Split(new[] { '\t' });
                    pin = lines.FirstOrDefault(p => p.StartsWith("pin="))?.Substring("pin=".Length) ?? "";
                    imgBase64 = lines.FirstOrDefault(p => p.StartsWith("photo="))?.Substring("photo=".Length);
                    if (pin.Contains(".jpg"))
                    {
                        try
                        {
                            // For a pin such as A-123.jpg, the user ID is the text between the
                            // first '-' and the next '.', here 123. A .jpg pin without '-' fails
                            // the index and leaves the ID empty.
                            userID = pin.Split(new[] { '-' })[1].Split(new[] { '.' })[0];
                        }
                        catch
                        {
                            userID = "";
                        }
                    }
                    var accessControlEventArgs = new AccessControlEventArgs();
                    accessControlEventArgs.action = BoardActions.Checkin;
                    accessControlEventArgs.pin = pin;
                    accessControlEventArgs.base64Image = imgBase64;
                    accessControlEventArgs.userID = userID;
                    accessControlEventArgs.boardState = state;
                    accessControlEventArgs.sn = serialNumber;
                    onBoardEvent?.Invoke(this, accessControlEventArgs);
                }

                // A body with both Return= and ID= is treated as the board's answer to a command
                // and is only acknowledged.
                if (body.Contains("Return=") && body.Contains("ID="))
                {
                    var bytes = Encoding.UTF8.GetBytes("OK");
                    res.StatusCode = 200;
                    res.ContentType = "text/plain";
                    res.ContentLength64 = bytes.Length;
                    res.OutputStream.Write(bytes, 0, bytes.Length);
                    res.Close();

                    return;
                }

                if (body.Contains("sensor=") || body.Contains("door=") || body.Contains("relay=") )
                {
                    WriteText(res, "OK\r\n");
                    res.Close();
                    return;
                }
                // Real-time events arrive as tab-separated fields. A non-numeric event or
                // eventaddr value, or a card number that is not hex, throws here, and
                // HandleRequest turns that into a 500 reply and an error event.
                if (body.Contains("event="))
                {
                    // parse the body for card info, event info, etc.
                    // e.g. cardno=ABCD, event=32
                    string[] parameters = body.Split(new[] { '\t' });

                    string cardNumber = "";
                    string cardState = "";
                    int eventCode = 0;
                    int eventAddress = 0;
                    foreach (string param in parameters)
                    {
                        if (param.StartsWith("cardno="))
                        {
                            if (param != "cardno=0")
                            {
                                // The card number is read as hex and written as a 10-digit
                                // decimal: cardno=1A2B is 6699 and becomes 0000006699. cardno=0
                                // means no card and leaves the number empty.
                                cardNumber = Convert.ToInt64(param.Substring("cardno=".Length), 16).ToString("D10");
                            }
                        }
                        if (param.StartsWith("event="))
                        {
                            string eventValue = param.Substring("event=".Length);
                            eventCode = int.Parse(eventValue);
                        }
                        if (param.StartsWith("eventaddr="))
                        {
                            string eventValue = param.Substring("eventaddr=".Length);
                            eventAddress = int.Parse(eventValue);
                        }
                    }
                    this.eventCode = eventCode;
                    this.eventAddress = eventAddress;

                    // Event 27 with a card number marks the card as not registered. Every other
                    // event leaves the local status empty, which resets the field when it is
                    // written below.
                    if (eventCode == 27 && !String.IsNullOrEmpty(cardNumber))
                    {
                        cardState = "Not registered";
                        state = "Connected";
                    }

                    // Code 105 marks the network as disconnected, code 202 sets the button flag,
                    // and any other code leaves the board Connected.
                    if (eventCode == 105)
                    {
                        state = "Network disconnected";
                    } 
                    else if (eventCode == 202)
                    {
                        isButtonPressed = true;
                        state = "Connected";
                    }
                    else{
                        state = "Connected";
                    }
                    this.cardState = cardState;

                    if (onBoardEvent != null)
                    {
                        // At most one event is raised per post, in priority order. A card number
                        // wins over codes 202 and 105, any other non-zero code is raised with no
                        // action set, and code 0 without a card raises nothing.
                        if (!String.IsNullOrEmpty(cardNumber))
                        {
                            var cardAppeared = new AccessControlEventArgs();
                            cardAppeared.action = BoardActions.CardAppear;
                            cardAppeared.cardNumber = cardNumber;
                            cardAppeared.cardState = cardState;
                            cardAppeared.eventCode = eventCode;
                            cardAppeared.readerID = eventAddress;
                            cardAppeared.boardState = state;
                            onBoardEvent(this, cardAppeared);
                        } else if (eventCode == 202){
                            var buttonPressed = new AccessControlEventArgs();
                            buttonPressed.action = BoardActions.ButtonPressed;
                            buttonPressed.eventCode = eventCode;
                            buttonPressed.readerID = eventAddress;
                            buttonPressed.boardState = state;
                            onBoardEvent(this, buttonPressed);
                        } else if(eventCode == 105)
                        {
                            var networkDisconnected = new AccessControlEventArgs();
                            networkDisconnected.action = BoardActions.BoardError;
                            networkDisconnected.error = "Network disconnected";
                            networkDisconnected.eventCode = eventCode;
                            networkDisconnected.readerID = eventAddress;
                            networkDisconnected.boardState = state;
                            onBoardEvent(this, networkDisconnected);
                        } else if (eventCode != 0)
                        {
                            var unknownErrorCode = new AccessControlEventArgs();
                            unknownErrorCode.eventCode = eventCode;
                            unknownErrorCode.readerID = eventAddress;
                            unknownErrorCode.boardState = state;
                            onBoardEvent(this, unknownErrorCode);
                        }

                    }
                }
            }
            // Reached by photo posts and by bodies that no branch returned on, including event
            // posts; all of them get OK here.
            WriteText(res, "OK\r\n");
            res.Close();
            return;
        }

        /// <summary>
        /// Receives the board's answer to a count or data query. The type defaults to tabledata and
        /// the table name to user when omitted.
        /// </summary>
        private void HandleQueryCmd(HttpListenerRequest req, HttpListenerResponse res)
        {
            var queryType = req.QueryString["type"];
            if (queryType == null) queryType = "tabledata";
            var tableName = req.QueryString["tablename"] ?? "user";
            var serialNumber = req.QueryString["SN"] ?? "";

            string body;
            using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding))
                body = reader.ReadToEnd();

            if (queryType == "count")
            {
                int count = 0;
                // The count comes from the first tab field that starts with the table name and
                // parses. For example, user=15 leaves =15, the '=' is trimmed and 15 is parsed. If
                // no field parses, the count reported and replied is 0.
                var lines = body.Split(new[] { '\t' });
                foreach (var line in lines)
                {
                    if (line.StartsWith(tableName))
                    {
                        if (int.TryParse(line.Substring(tableName.Length).Trim(new[] { '=' }), out int parsedCount))
                        {
                            count = parsedCount;
                            break;
                        }
                    }
                }

                if (onBoardEvent != null)
                {
                    var countGlobal = new AccessControlEventArgs();
                    countGlobal.action = BoardActions.Count;
                    countGlobal.TableName = tableName;
                    countGlobal.Count = count;
                    countGlobal.boardState = state;
                    countGlobal.sn = serialNumber;
                    onBoardEvent(this, countGlobal);
                }
                WriteText(res, $"{tableName}={count}");
                res.Close();
                return;
            }
            else
            {
                var users = new List<Dictionary<string, string>>();

                if (!string.IsNullOrEmpty(body))
                {
                    // Each non-empty line becomes one dictionary of its tab-separated key=value
                    // fields, after a leading table-name-plus-space prefix such as "user " is
                    // removed, ignoring case. A line with no valid pair still yields an empty
                    // dictionary, so it still counts toward the reply.
                    var lines = body.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var line in lines)
                    {
                        var keyValues = new Dictionary<string, string>();

                        // Remove table name prefix if present
                        var parseLine = line;
                        var tablePrefix = tableName.ToLower() + " ";
                        if (parseLine.StartsWith(tablePrefix, StringComparison.OrdinalIgnoreCase))
                        {
                            parseLine = parseLine.Substring(tablePrefix.Length);
                        }

                        var fields = parseLine.Split(new[] { '\t' });

                        foreach (var field in fields)
                        {
                            var kv = field.Split(new[] { '=' }, 2);
                            if (kv.Length == 2)
                            {
                                keyValues[kv[0].Trim()] = kv[1].Trim();
                            }
                        }

                        users.Add(keyValues);
                    }

                    // The Query event fires only for a non-empty body. The reply always carries
                    // the number of parsed lines, for example user=2 for two user lines, and
                    // user=0 for an empty body.
                    if (onBoardEvent != null)
                    {
                        var query = new AccessControlEventArgs();
                        query.action = BoardActions.Query;
                        query.TableName = tableName;
                        query.QueryData = users;
                        query.boardState = state;
                        query.sn = serialNumber;
                        onBoardEvent(this, query);
                    }
                }
                WriteText(res, $"{tableName}={users.Count}");
                res.Close();
                return;
            }
        }

        /// <summary>
        /// Sends a complete 200 text/plain reply with a fixed Content-Length and keep-alive turned
        /// off, so each board request uses its own connection. Closing the output stream completes
        /// the response.
        /// </summary>
        private static void WriteText(HttpListenerResponse res, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            res.StatusCode = 200;
            res.ProtocolVersion = HttpVersion.Version11;
            res.KeepAlive = false;
            res.SendChunked = false;
            res.ContentType = "text/plain";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.OutputStream.Close();
        }

        /// <summary>
        /// Returns DateTime.MinValue until the first request arrives; otherwise it returns the time
        /// the latest request from any board began.
        /// </summary>
        public DateTime GetLastRequestTime()
        {
            return _lastRequest;
        }

        /// <summary>
        /// Stops and closes the listener if it is running, then aborts the listen thread; Start
        /// must be called again before requests are accepted.
        /// </summary>
        public void Stop()
        {
            if (_listener != null && _listener.IsListening)
            {
                _listener.Stop();
                _listener.Close();
            }

            if (_listenerThread != null && _listenerThread.IsAlive)
                _listenerThread.Abort();
        }


        /// <summary>
        /// The record methods share one guard. An empty serial raises a BoardError event when a
        /// handler is attached, and nothing is passed on; otherwise the serial, table and fields go
        /// to ZkControlService.
        /// </summary>
        public void UpdateRecord(
            string sn,
            ZkPushTable table,
            Dictionary<string, string> fields)
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                onBoardError.action = BoardActions.BoardError;
                onBoardError.error = "Device not connected yet!";
                onBoardEvent?.Invoke(this, onBoardError);

                return;
            }
            ZkControlService.UpdateRecord(sn, table, fields);
        }

        /// <summary>
        /// Same as the dictionary overload, but passes a pre-built payload string through as given.
        /// </summary>
        public void UpdateRecord(
            string sn, 
            ZkPushTable table, 
            string payload)
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                onBoardError.action = BoardActions.BoardError;
                onBoardError.error = "Device not connected yet!";
                onBoardEvent?.Invoke(this, onBoardError);

                return;
            }
            ZkControlService.UpdateRecord(sn, table, payload);
        }

        public void DeleteRecord(
            string sn, 
            ZkPushTable table,
            string conditions)
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                onBoardError.action = BoardActions.BoardError;
                onBoardError.error = "Device not connected yet!";
                onBoardEvent?.Invoke(this, onBoardError);

                return;
            }
            ZkControlService.DeleteRecord(sn, table, conditions);
        }

        /// <summary>
        /// When omitted, the field list defaults to * and the filter to an empty string.
        /// </summary>
        public void QueryRecord(
            string sn,
            ZkPushTable table,
            string fields = "*",
            string filter = "")
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                onBoardError.action = BoardActions.BoardError;
                onBoardError.error = "Device not connected yet!";
                onBoardEvent?.Invoke(this, onBoardError);

                return;
            }
            ZkControlService.QueryRecord(sn, table, fields, filter);
        }

        /// <summary>
        /// When omitted, the conditions default to an empty string.
        /// </summary>
        public void CountRecord(
            string sn, 
            ZkPushTable table, 
            string conditions = "")
        {
            if (string.IsNullOrEmpty(sn))
            {
                var onBoardError = new AccessControlEventArgs();
                onBoardError.action = BoardActions.BoardError;
                onBoardError.error = "Device not connected yet!";
                onBoardEvent?.Invoke(this, onBoardError);

                return;
            }
            ZkControlService.CountRecord(sn, table, conditions);
        }
    }
}
