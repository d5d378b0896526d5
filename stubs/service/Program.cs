// Stand-in for the remote signing service (not the real service).
// Serves CylaVik's "local" environment on http://127.0.0.1:3005/ with HttpListener, from the state
// kept by Store: parameters, login signature, PIN change, mails (to the outbox), the holder's
// certificate list and linked (child) certificates. Shapes follow the program's callers.
// Usage: dotnet CylaVikService.dll [--state DIR]    (default DIR: the state/ folder beside seed.json)
// Setting: a file put in DIR/update/ is announced as an update (version 9.9.9.9) and served; read at each request.
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

const string Base = "http://127.0.0.1:3005/";
string[] cipherRoutes = { "signCipher", "pinChangeCipher", "sendEmailC", "resetOTPC", "listCerts",
                          "childrenCertCipher", "appendCertCipher", "removeCertCipher" };
// DER prefix of a SHA-256 DigestInfo: SEQUENCE { AlgorithmIdentifier { sha256, NULL }, OCTET STRING (32) }
byte[] digestInfoPrefix = Convert.FromHexString("3031300d060960864801650304020105000420");

var home = new DirectoryInfo(AppContext.BaseDirectory);
while (home != null && !File.Exists(Path.Combine(home.FullName, "seed.json"))) home = home.Parent;
if (home == null) { Console.Error.WriteLine("seed.json not found above " + AppContext.BaseDirectory); return 1; }
int at = Array.IndexOf(args, "--state");
string stateDir = at >= 0 && at + 1 < args.Length ? args[at + 1] : Path.Combine(home.FullName, "state");

var clock = Stopwatch.StartNew();
var store = new Store(Path.Combine(home.FullName, "seed.json"), stateDir);
Console.WriteLine($"state {store.Dir} ready in {clock.ElapsedMilliseconds} ms; {store.Users.Count} users");

var listener = new HttpListener();
listener.Prefixes.Add(Base);
listener.Start();
AppDomain.CurrentDomain.ProcessExit += (_, _) => listener.Close();
Console.WriteLine("listening on " + Base);

var post = new Dictionary<string, Func<JsonObject, HttpListenerRequest, JsonNode>>
{
    ["/signCipher"] = (q, _) => SignCipher(q),
    ["/pinChangeCipher"] = (q, _) => PinChange(q),
    ["/sendEmailC"] = (q, _) => Mail(q, "sendEmailC"),
    ["/resetOTPC"] = (q, _) => Mail(q, "resetOTPC"),
    ["/listCerts"] = ListCerts,
    ["/childrenCertCipher"] = (q, _) => Children(q),
    ["/appendCertCipher"] = (q, _) => Append(q),
    ["/removeCertCipher"] = (q, _) => Remove(q),
};

while (listener.IsListening)
{
    HttpListenerContext ctx;
    try { ctx = listener.GetContext(); } catch (Exception) { break; }
    Handle(ctx);
}
return 0;

void Handle(HttpListenerContext ctx)
{
    var req = ctx.Request;
    string path = req.Url!.AbsolutePath, who = "";
    int status = 200;
    byte[] body;
    string type = "application/json; charset=utf-8";
    string? updateFile = UpdateFile();
    try
    {
        string text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        if (req.HttpMethod == "GET" && path == "/parametersLocal")
            body = Utf8(new JsonObject { ["statusCode"] = "200", ["cod"] = "", ["msg"] = "", ["data"] = Parameters(updateFile) });
        else if (req.HttpMethod == "GET" && updateFile != null && path == "/update/" + Path.GetFileName(updateFile))
            (body, type) = (File.ReadAllBytes(updateFile), "application/octet-stream");
        else if (req.HttpMethod == "GET" && path == "/soporte")
            (body, type) = (Encoding.UTF8.GetBytes("Soporte: stand-in of the signing service (not the real service).\n"), "text/plain; charset=utf-8");
        else if (post.TryGetValue(path, out var handler))
        {
            if (req.HttpMethod != "POST") throw new Refusal(405, "Método no permitido: " + req.HttpMethod);
            JsonObject q;
            try { q = JsonNode.Parse(text) as JsonObject ?? throw new FormatException(); }
            catch (Exception) { throw new Refusal(400, "El cuerpo no es un objeto JSON válido."); }
            who = Str(q, "user") is { Length: > 0 } u ? u : Str(q, "padre") is { Length: > 0 } p ? p : Str(q, "document");
            body = Utf8(handler(q, req));
        }
        else throw new Refusal(404, "Ruta no encontrada: " + req.HttpMethod + " " + path);
    }
    catch (Refusal r) { status = r.Status; body = Utf8(new JsonObject { ["error"] = 1, ["message"] = r.Message }); }
    catch (Exception e) { status = 500; body = Utf8(new JsonObject { ["error"] = 1, ["message"] = "Error interno: " + e.Message }); }
    try
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body);
        ctx.Response.Close();
    }
    catch (Exception e) { Console.WriteLine("  (answer not delivered: " + e.Message + ")"); }
    string peek = type.StartsWith("application/json") ? Encoding.UTF8.GetString(body, 0, Math.Min(body.Length, 90)) : body.Length + " bytes";
    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {req.HttpMethod} {path} {who} -> {status} {peek}");
}

string? UpdateFile() =>
    Directory.Exists(Path.Combine(store.Dir, "update")) ? Directory.GetFiles(Path.Combine(store.Dir, "update")).FirstOrDefault() : null;

JsonObject Parameters(string? updateFile)
{
    var p = store.SeedParameters.DeepClone().AsObject();
    if (updateFile != null) p["version"] = "9.9.9.9";
    p["updateFile"] = Base + "update/" + (updateFile != null ? Path.GetFileName(updateFile) : "CylaVikSetup.exe");
    p["cryptKey"] = Convert.ToBase64String(store.Key);
    var router = new JsonObject();
    foreach (var r in cipherRoutes) router[r] = new JsonObject { ["path"] = "/" + r, ["fullPath"] = Base + r, ["method"] = "POST" };
    router["sign"] = new JsonObject { ["path"] = "/sign" };
    router["decipher"] = new JsonObject { ["path"] = "/decipher" };
    p["router"] = router;
    p["trustChain"] = new JsonObject { ["root"] = store.RootPath, ["sub"] = store.SubPath };
    foreach (var env in new[] { "Prod", "Qa" })
    {
        p["rootCertificate" + env] = store.RootPath;
        p["subCertificate" + env] = store.SubPath;
    }
    return p;
}

// Login: signs the DigestInfo in "message" with the user's key. hasOTP answers the enrolment as it
// was before this request; hasOTP "true" in the request enrols the user. With masterUser the
// password is the master's and the user must be linked to that master.
JsonNode SignCipher(JsonObject q)
{
    if (!store.Users.TryGetValue(Str(q, "user"), out var u)) return LoginFail("LOGIC_ERROR", "Usuario no encontrado.");
    var owner = u;
    string master = Str(q, "masterUser");
    if (master != "" && (!store.Users.TryGetValue(master, out owner) || !owner.Children.Contains(u.Id)))
        return LoginFail("LOG_ERROR", "El usuario no está asociado al usuario master.");
    if (store.Decrypt(Str(q, "password")) != owner!.Password) return LoginFail("LOG_ERROR", "Usuario o contraseña incorrectos.");
    if (u.Revoked) return LoginFail("REVOKED", "El certificado se encuentra revocado.");
    byte[] digestInfo;
    try { digestInfo = Convert.FromBase64String(Str(q, "message")); } catch (FormatException) { digestInfo = Array.Empty<byte>(); }
    if (digestInfo.Length != digestInfoPrefix.Length + 32 || !digestInfo.AsSpan(0, digestInfoPrefix.Length).SequenceEqual(digestInfoPrefix))
        return LoginFail("MESSAGE_ERROR", "message debe ser un DigestInfo SHA-256 en base64.");
    byte[] signature = u.Key.SignHash(digestInfo[^32..], HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    string before = u.Enrolled ? "true" : "false";
    if (Str(q, "hasOTP") == "true" && !u.Enrolled) { u.Enrolled = true; store.Save(); }
    return new JsonObject
    {
        ["success"] = "true", ["message"] = Convert.ToBase64String(signature),
        ["availableCertificates"] = new JsonArray(new JsonObject { ["keyStoreUuid"] = u.KeyStoreUuid, ["x509Certificate"] = u.CertB64 }),
        ["hasOTP"] = before, ["operationUuid"] = Guid.NewGuid().ToString(),
    };
}

JsonNode PinChange(JsonObject q)
{
    if (!store.Users.TryGetValue(Str(q, "user"), out var u) || store.Decrypt(Str(q, "pin")) != u.Password)
        return Answer(1, "Login error");
    string? pin = store.Decrypt(Str(q, "newpin"));
    if (pin == null || !Regex.IsMatch(pin, "^[A-Za-z0-9]{6,12}$"))
        return Answer(1, "La nueva contraseña debe tener de 6 a 12 letras o números.");
    u.Password = pin;
    store.Save();
    return Answer(0, "OK");
}

// Every mail is one JSON line in the outbox (with "code" when the program sends one).
// resetOTPC also clears the user's OTP enrolment.
JsonNode Mail(JsonObject q, string kind)
{
    User? u = null;
    if (kind == "resetOTPC" && !store.Users.TryGetValue(Str(q, "user"), out u)) return Answer(1, "Usuario no encontrado.");
    var line = new JsonObject { ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["endpoint"] = kind };
    foreach (var (k, v) in q) line[k] = v?.DeepClone();
    store.Mail(line);
    if (u != null) { u.Enrolled = false; store.Save(); }
    return Answer(0, "");
}

// Header token-gse: Crypt.encrypt of the Unix time (seconds) until which the request is valid.
JsonNode ListCerts(JsonObject q, HttpListenerRequest req)
{
    if (!long.TryParse(store.Decrypt(req.Headers["token-gse"]), out long until)) throw new Refusal(401, "Token no válido.");
    if (DateTimeOffset.UtcNow.ToUnixTimeSeconds() > until) throw new Refusal(401, "Token vencido.");
    string doc = Str(q, "document");
    var list = store.Users.Values.Where(u => doc != "" && u.Document == doc)
        .Select(u => (JsonNode)new JsonObject { ["userId"] = u.Id, ["base64"] = u.CertB64 });
    return new JsonObject { ["certificates"] = new JsonArray(list.ToArray()) };
}

JsonNode Children(JsonObject q)
{
    if (Padre(q) is not User padre) return Answer(1, "Login error");
    var list = padre.Children.Select(id => (JsonNode)new JsonObject { ["userId"] = id, ["x509Certificate"] = store.Users[id].CertB64 });
    var a = Answer(0, "");
    a["totalCerts"] = padre.Children.Count;
    a["childrenCertificates"] = new JsonArray(list.ToArray());
    return a;
}

JsonNode Append(JsonObject q)
{
    if (Padre(q) is not User padre) return Answer(1, "La contraseña del usuario principal no es válida.");
    if (!store.Users.TryGetValue(Str(q, "hijo"), out var hijo)) return Answer(1, "No se encontró el usuario del certificado a asociar.");
    if (store.Decrypt(Str(q, "hijoPass")) != hijo.Password) return Answer(1, "La contraseña del certificado a asociar no es válida.");
    if (hijo.Revoked) return Answer(1, "El certificado a asociar se encuentra revocado.");
    if (hijo == padre) return Answer(1, "No se puede asociar el certificado del mismo usuario.");
    if (hijo.Document != padre.Document) return Answer(1, "El certificado a asociar no pertenece al mismo titular.");
    if (padre.Children.Contains(hijo.Id)) return Answer(1, "El certificado ya se encuentra asociado.");
    padre.Children.Add(hijo.Id);
    store.Save();
    return Answer(0, "");
}

JsonNode Remove(JsonObject q)
{
    if (Padre(q) is not User padre) return Answer(1, "La contraseña del usuario principal no es válida.");
    if (!padre.Children.Remove(Str(q, "hijo"))) return Answer(1, "El certificado no se encuentra asociado.");
    store.Save();
    return Answer(0, "");
}

User? Padre(JsonObject q) =>
    store.Users.TryGetValue(Str(q, "padre"), out var p) && store.Decrypt(Str(q, "padrePass")) == p.Password ? p : null;

static JsonObject Answer(int error, string message) => new() { ["error"] = error, ["message"] = message };

static JsonObject LoginFail(string code, string message) =>
    new() { ["success"] = "false", ["errorCode"] = code, ["errorMessage"] = message };

static string Str(JsonObject q, string key) => q[key] is JsonValue v && v.TryGetValue(out string? s) ? s : q[key]?.ToString() ?? "";

static byte[] Utf8(JsonNode n) => Encoding.UTF8.GetBytes(n.ToJsonString(Store.Json));

sealed class Refusal(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
}
