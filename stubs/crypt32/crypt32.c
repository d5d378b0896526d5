/*
 * Stand-in for Windows CryptoAPI crypt32.dll under Mono: keeps
 * CRYPT_KEY_PROV_INFO by certificate thumbprint, for the two calls
 * certificate.cs makes (CertSetCertificateContextProperty and
 * CertGetCertificateContextProperty). It is not the real library: only
 * property 2 (CERT_KEY_PROV_INFO_PROP_ID) is kept, rgProvParam is not.
 *
 * Under Mono a certificate's Handle is its BoringSSL X509 (btls); its SHA-1
 * comes from mono_btls_x509_get_hash in libmono-btls-shared.so, which Mono
 * has already loaded. Each property is one file, so that another process sees
 * it as Windows' store would: $HOME/.config/.mono/crypt32/<SHA-1 HEX>, binary:
 *   "KPI1", then uint32 dwProvType, dwFlags, dwKeySpec, then for the container
 *   and provider names a uint32 count of UTF-16 units (0xFFFFFFFF = NULL)
 *   followed by those units, without NUL (native byte order).
 * Build: gcc -shared -fPIC -O2 -o libcrypt32.so crypt32.c -ldl, and a copy named
 * libcrypt32.DLL.so (CylaVik.csproj does both): beside the assembly, Mono finds
 * libcrypt32.so for "crypt32.dll" and libcrypt32.DLL.so for "crypt32.DLL".
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int BOOL;
typedef uint16_t WCHAR;
#define PROP_KEY_PROV_INFO 2
#define NULLSTR 0xFFFFFFFFu

/* Same layout as Mono marshals the C# struct (64-bit: size 48, offsets
   0, 8, 16, 20, 24, 32, 40). */
typedef struct {
    WCHAR *pwszContainerName;
    WCHAR *pwszProvName;
    uint32_t dwProvType;
    uint32_t dwFlags;
    uint32_t cProvParam;
    void *rgProvParam;
    uint32_t dwKeySpec;
} CRYPT_KEY_PROV_INFO;

typedef int (*get_hash_fn)(void *x509, const void **data);

/* Path of the property file of this X509, or 0. */
static int prop_path(void *x509, char *path, size_t n, int create)
{
    static get_hash_fn get_hash;
    const unsigned char *h = NULL;
    const char *home = getenv("HOME");
    char dir[4096];
    size_t len;
    int i;

    if (!x509) return 0;
    if (!get_hash) {
        get_hash = (get_hash_fn)dlsym(RTLD_DEFAULT, "mono_btls_x509_get_hash");
        if (!get_hash) {
            /* Mono dlopens btls without RTLD_GLOBAL: take its handle. */
            void *lib = dlopen("libmono-btls-shared.so", RTLD_NOW | RTLD_NOLOAD);
            if (lib) get_hash = (get_hash_fn)dlsym(lib, "mono_btls_x509_get_hash");
        }
        if (!get_hash) return 0;
    }
    if (get_hash(x509, (const void **)&h) != 20 || !h) return 0;
    if (!home || !*home) {
        struct passwd *pw = getpwuid(getuid());
        if (!pw) return 0;
        home = pw->pw_dir;
    }
    len = (size_t)snprintf(dir, sizeof dir, "%s/.config/.mono/crypt32", home);
    if (len >= sizeof dir) return 0;
    if (create) { /* mkdir -p */
        for (i = (int)strlen(home) + 1; dir[i]; i++)
            if (dir[i] == '/') { dir[i] = 0; mkdir(dir, 0700); dir[i] = '/'; }
        mkdir(dir, 0700);
    }
    if (snprintf(path, n, "%s/", dir) + 41 >= (int)n) return 0;
    for (i = 0; i < 20; i++)
        sprintf(path + len + 1 + 2 * i, "%02X", h[i]);
    return 1;
}

static size_t wlen(const WCHAR *s) { size_t n = 0; while (s[n]) n++; return n; }

static int put_str(FILE *f, const WCHAR *s)
{
    uint32_t n = s ? (uint32_t)wlen(s) : NULLSTR;
    return fwrite(&n, 4, 1, f) == 1 && (!s || fwrite(s, 2, n, f) == n);
}

BOOL CertSetCertificateContextProperty(void *pCertContext, uint32_t dwPropId,
                                       uint32_t dwFlags, const void *pvData)
{
    const CRYPT_KEY_PROV_INFO *p = pvData;
    char path[4200], tmp[4300];
    uint32_t hdr[3];
    FILE *f;
    int ok;

    (void)dwFlags;
    if (dwPropId != PROP_KEY_PROV_INFO || !prop_path(pCertContext, path, sizeof path, p != NULL))
        return 0;
    if (!p)
        return unlink(path) == 0 || access(path, F_OK) != 0;
    snprintf(tmp, sizeof tmp, "%s.%d.tmp", path, (int)getpid());
    if (!(f = fopen(tmp, "wb"))) return 0;
    hdr[0] = p->dwProvType; hdr[1] = p->dwFlags; hdr[2] = p->dwKeySpec;
    ok = fwrite("KPI1", 4, 1, f) == 1 && fwrite(hdr, 4, 3, f) == 3
         && put_str(f, p->pwszContainerName) && put_str(f, p->pwszProvName);
    ok = (fclose(f) == 0) && ok && rename(tmp, path) == 0;
    if (!ok) unlink(tmp);
    return ok;
}

BOOL CertGetCertificateContextProperty(void *pCertContext, uint32_t dwPropId,
                                       void *pvData, uint32_t *pcbData)
{
    char path[4200], magic[4];
    uint32_t hdr[3], n[2] = {0, 0}, i;
    WCHAR *s[2] = {NULL, NULL};
    size_t need = sizeof(CRYPT_KEY_PROV_INFO);
    CRYPT_KEY_PROV_INFO *p = pvData;
    char *out;
    FILE *f;
    int ok;

    if (!pcbData || dwPropId != PROP_KEY_PROV_INFO
        || !prop_path(pCertContext, path, sizeof path, 0) || !(f = fopen(path, "rb")))
        return 0;
    ok = fread(magic, 4, 1, f) == 1 && !memcmp(magic, "KPI1", 4) && fread(hdr, 4, 3, f) == 3;
    for (i = 0; ok && i < 2; i++) {
        ok = fread(&n[i], 4, 1, f) == 1;
        if (!ok || n[i] == NULLSTR) continue;
        ok = n[i] < 1u << 20 && (s[i] = calloc(n[i] + 1, 2)) != NULL
             && fread(s[i], 2, n[i], f) == n[i];
        need += ((size_t)n[i] + 1) * 2;
    }
    fclose(f);
    if (ok && !pvData) {
        *pcbData = (uint32_t)need;
    } else if (ok && *pcbData < need) {
        *pcbData = (uint32_t)need; /* ERROR_MORE_DATA */
        ok = 0;
    } else if (ok) {
        memset(p, 0, sizeof *p);
        p->dwProvType = hdr[0]; p->dwFlags = hdr[1]; p->dwKeySpec = hdr[2];
        out = (char *)(p + 1);
        for (i = 0; i < 2; i++) {
            if (!s[i]) continue;
            memcpy(out, s[i], ((size_t)n[i] + 1) * 2);
            if (i == 0) p->pwszContainerName = (WCHAR *)out;
            else p->pwszProvName = (WCHAR *)out;
            out += ((size_t)n[i] + 1) * 2;
        }
        *pcbData = (uint32_t)need;
    }
    free(s[0]);
    free(s[1]);
    return ok;
}
