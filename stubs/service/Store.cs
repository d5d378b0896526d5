// Stand-in for the remote signing service: its state (not the real service).
// Generated on first start into the state folder and reused after: the cipher key, a root and a
// sub CA (root.cer, sub.cer, sub.pfx), one key + certificate per seed user (users/<id>.pfx,
// password "cylavik", 3DES/SHA1 so Mono can import it), and state.json with what changes at run
// time (password, OTP enrolment, linked users, keyStoreUuid). Mails go to outbox.jsonl.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

/// <summary>
/// Loads the seed users from the JSON seed file and overlays each one with its saved password,
/// enrolment, key-store id and linked users from state.json. The AES key also comes from
/// state.json, or is drawn fresh when the file has none. When sub.pfx is missing, a new root and
/// sub CA are issued and every user's PKCS#12 file is rewritten under them; otherwise only missing
/// user files are created. Each certificate is loaded back with its private key, and Save runs at
/// the end of construction, so state.json exists after the first start. Save and Mail take the same
/// lock, and Decrypt returns null on any failure.
/// </summary>
sealed class User
{
    public string Id = "", Name = "", Email = "", Document = "", Organisation = "", Type = "";
    public bool Revoked, Enrolled;
    public string Password = "", KeyStoreUuid = "";
    public List<string> Children = new();
    public X509Certificate2 Cert = null!;
    public RSA Key = null!;
    public string CertB64 => Convert.ToBase64String(Cert.RawData);
}

sealed class Store
{
    public const string PfxPassword = "cylavik";
    public static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    public readonly string Dir, RootPath, SubPath;
    public readonly JsonObject SeedParameters;
    public readonly Dictionary<string, User> Users = new();
    public byte[] Key = RandomNumberGenerator.GetBytes(32);
    readonly object gate = new();

    public Store(string seedFile, string dir)
    {
        Dir = Path.GetFullPath(dir);
        RootPath = Path.Combine(Dir, "root.cer");
        SubPath = Path.Combine(Dir, "sub.cer");
        Directory.CreateDirectory(Path.Combine(Dir, "users"));
        var seed = JsonNode.Parse(File.ReadAllText(seedFile))!.AsObject();
        SeedParameters = seed["parameters"]!.AsObject();

        var statePath = Path.Combine(Dir, "state.json");
        var saved = File.Exists(statePath) ? JsonNode.Parse(File.ReadAllText(statePath))!.AsObject() : new JsonObject();
        if (saved["cryptKey"] is JsonNode k) Key = Convert.FromBase64String((string)k!);

        var subPfx = Path.Combine(Dir, "sub.pfx");
        bool fresh = !File.Exists(subPfx);
        var sub = fresh ? NewCas(subPfx) : X509CertificateLoader.LoadPkcs12FromFile(subPfx, PfxPassword, X509KeyStorageFlags.Exportable);

        foreach (var s in seed["users"]!.AsArray())
        {
            var u = new User
            {
                Id = (string)s!["id"]!, Name = (string)s["name"]!, Email = (string)s["email"]!,
                Document = (string)s["document"]!, Organisation = (string)s["organisation"]!,
                Type = (string)s["type"]!, Revoked = (bool?)s["revoked"] ?? false,
                Password = (string)s["password"]!, KeyStoreUuid = Guid.NewGuid().ToString(),
            };
            if (saved["users"]?[u.Id] is JsonObject st)
            {
                u.Password = (string)st["password"]!;
                u.Enrolled = (bool)st["enrolled"]!;
                u.KeyStoreUuid = (string)st["keyStoreUuid"]!;
                u.Children = st["children"]!.AsArray().Select(c => (string)c!).ToList();
            }
            var pfx = Path.Combine(Dir, "users", u.Id + ".pfx");
            if (fresh || !File.Exists(pfx))
                File.WriteAllBytes(pfx, NewUserCert(u, sub).ExportPkcs12(Pkcs12ExportPbeParameters.Pkcs12TripleDesSha1, PfxPassword));
            u.Cert = X509CertificateLoader.LoadPkcs12FromFile(pfx, PfxPassword, X509KeyStorageFlags.Exportable);
            u.Key = u.Cert.GetRSAPrivateKey()!;
            Users[u.Id] = u;
        }
        Save();
    }

    public void Save()
    {
        lock (gate)
        {
            var users = new JsonObject();
            foreach (var u in Users.Values)
                users[u.Id] = new JsonObject
                {
                    ["password"] = u.Password, ["enrolled"] = u.Enrolled, ["keyStoreUuid"] = u.KeyStoreUuid,
                    ["children"] = new JsonArray(u.Children.Select(c => (JsonNode?)c).ToArray()),
                };
            var doc = new JsonObject { ["cryptKey"] = Convert.ToBase64String(Key), ["users"] = users };
            File.WriteAllText(Path.Combine(Dir, "state.json"), doc.ToJsonString(new JsonSerializerOptions(Json) { WriteIndented = true }));
        }
    }

    public void Mail(JsonObject line)
    {
        lock (gate) File.AppendAllText(Path.Combine(Dir, "outbox.jsonl"), line.ToJsonString(Json) + "\n");
    }

    /// <summary>The program's Crypt.encrypt reversed: base64(IV + AES-256-CBC/PKCS7). Null when it does not decrypt.</summary>
    public string? Decrypt(string? b64)
    {
        try
        {
            var data = Convert.FromBase64String(b64 ?? "");
            using var aes = Aes.Create();
            aes.Key = Key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
        catch (Exception) { return null; }
    }

    X509Certificate2 NewCas(string subPfx)
    {
        var from = DateTimeOffset.UtcNow.AddDays(-1);
        var rootKey = RSA.Create(2048);
        var subKey = RSA.Create(2048);
        using var root = Issue(new X500DistinguishedName("CN=CylaVik Stand-in Root CA, O=CylaVik Stand-in"), rootKey, null, true, from, from.AddYears(20));
        var sub = Issue(new X500DistinguishedName("CN=CylaVik Stand-in Sub CA, O=CylaVik Stand-in"), subKey, root, true, from, from.AddYears(10));
        File.WriteAllBytes(RootPath, root.RawData);
        File.WriteAllBytes(SubPath, sub.RawData);
        File.WriteAllBytes(subPfx, sub.ExportPkcs12(Pkcs12ExportPbeParameters.Pkcs12TripleDesSha1, PfxPassword));
        return sub;
    }

    static X509Certificate2 NewUserCert(User u, X509Certificate2 sub)
    {
        var name = new X500DistinguishedNameBuilder();
        name.AddCommonName(u.Name);
        name.AddOrganizationName(u.Organisation);
        name.AddEmailAddress(u.Email);
        name.Add("2.5.4.13", u.Type);                                            // description
        name.Add("2.5.4.5", u.Document, System.Formats.Asn1.UniversalTagNumber.PrintableString); // serialNumber
        var key = NewUserKey();
        var from = DateTimeOffset.UtcNow.AddDays(-1);
        return Issue(name.Build(), key, sub, false, from, from.AddYears(5));
    }

    /// <summary>
    /// Mono keeps a leading zero byte of a private value when it hands the imported key to
    /// BoringSSL, which then refuses it and the certificate shows no private key: draw again.
    /// </summary>
    static RSA NewUserKey()
    {
        while (true)
        {
            var key = RSA.Create(2048);
            var p = key.ExportParameters(true);
            if (new[] { p.D!, p.P!, p.Q!, p.DP!, p.DQ!, p.InverseQ! }.All(v => v[0] != 0))
                return key;
            key.Dispose();
        }
    }

    /// <summary>Self-signed when issuer is null; else signed by issuer. The result carries the private key.</summary>
    static X509Certificate2 Issue(X500DistinguishedName subject, RSA key, X509Certificate2? issuer, bool ca, DateTimeOffset from, DateTimeOffset to)
    {
        var req = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        req.CertificateExtensions.Add(new X509BasicConstraintsExtension(ca, false, 0, true));
        req.CertificateExtensions.Add(new X509KeyUsageExtension(ca
            ? X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign
            : X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.NonRepudiation | X509KeyUsageFlags.KeyEncipherment, true));
        req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
        if (issuer == null) return req.CreateSelfSigned(from, to);
        req.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(issuer, true, false));
        var serial = RandomNumberGenerator.GetBytes(16);
        serial[0] &= 0x7f;
        using var cert = req.Create(issuer, from, to, serial);
        return cert.CopyWithPrivateKey(key);
    }
}
