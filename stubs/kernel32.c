/* Stand-in for the two kernel32 INI-file functions (GetPrivateProfileString and
 * WritePrivateProfileString) used by the client's INIFile class, for running it
 * under Mono on Linux.  Build: gcc -shared -fPIC -O2 -o libkernel32.so kernel32.c */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { const char *p; size_t n; } span;

/* Strip spaces and tabs at both ends, and a trailing \r. */
static span trim(const char *p, size_t n)
{
    while (n && (*p == ' ' || *p == '\t')) p++, n--;
    while (n && (p[n - 1] == ' ' || p[n - 1] == '\t' || p[n - 1] == '\r')) n--;
    return (span){ p, n };
}

static int same(span s, const char *z)
{
    return strlen(z) == s.n && strncasecmp(s.p, z, s.n) == 0;
}

/* Whole file in memory; NULL (errno set) if it cannot be read. */
static char *slurp(const char *name, size_t *len)
{
    FILE *f = fopen(name, "rb");
    char *buf = NULL;
    size_t n = 0, cap = 0, r;
    if (!f) return NULL;
    do {
        if (n == cap) {
            char *t = realloc(buf, cap = cap ? 2 * cap : 4096);
            if (!t) { free(buf); fclose(f); errno = ENOMEM; return NULL; }
            buf = t;
        }
        n += r = fread(buf + n, 1, cap - n, f);
    } while (r);
    fclose(f);
    *len = n;
    return buf;
}

/* Where section/key sit in the text.  sect, key: found; ins: offset just after
 * the section's last non-blank line; vs..ve: the key's value (trimmed). */
typedef struct { int sect, key; size_t ins, vs, ve; } hit;

static hit find(const char *b, size_t n, const char *sec, const char *key)
{
    hit h = { 0 };
    int in = 0;
    for (size_t i = 0, next; i < n; i = next) {
        const char *nl = memchr(b + i, '\n', n - i);
        size_t end = nl ? (size_t)(nl - b) : n;
        span l = trim(b + i, end - i);
        const char *c;
        next = nl ? end + 1 : n;
        if (l.n && l.p[0] == '[') {
            c = memchr(l.p, ']', l.n);
            in = !h.sect && c && same(trim(l.p + 1, (size_t)(c - l.p) - 1), sec);
            if (in) h.sect = 1, h.ins = next;
        } else if (in && l.n) {
            h.ins = next;
            c = memchr(l.p, '=', l.n);
            if (c && !h.key && same(trim(l.p, (size_t)(c - l.p)), key)) {
                span v = trim(c + 1, (size_t)(l.p + l.n - c - 1));
                h.key = 1, h.vs = (size_t)(v.p - b), h.ve = h.vs + v.n;
            }
        }
    }
    return h;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def,
                            char *out, int size, const char *file)
{
    size_t n = 0, len;
    char *b = sec && key && file ? slurp(file, &n) : NULL;
    hit h = find(b, b ? n : 0, sec, key);
    const char *src = h.key ? b + h.vs : def ? def : "";
    if (!out || size <= 0) { free(b); return 0; }
    len = h.key ? h.ve - h.vs : strlen(src);
    if (len > (size_t)size - 1) len = (size_t)size - 1;
    memcpy(out, src, len);
    out[len] = '\0';
    free(b);
    return (int)len;
}

int WritePrivateProfileString(const char *sec, const char *key, const char *val,
                              const char *file)
{
    size_t n = 0, at, cut, m;
    char *b, *mid;
    const char *crlf;
    FILE *f;
    int ok;
    if (!sec || !key || !val || !file) return 0;
    errno = 0;
    if (!(b = slurp(file, &n)) && errno != ENOENT) return 0;
    hit h = find(b, b ? n : 0, sec, key);
    if (h.key) {                        /* replace the value in place */
        at = h.vs, cut = h.ve, crlf = "";
    } else {                            /* new key after the section, or new section at the end */
        at = cut = h.sect ? h.ins : n;
        crlf = at && b[at - 1] != '\n' ? "\r\n" : "";
    }
    m = strlen(sec) + strlen(key) + strlen(val) + 16;
    if (!(mid = malloc(m))) { free(b); return 0; }
    if (h.key)       snprintf(mid, m, "%s", val);
    else if (h.sect) snprintf(mid, m, "%s%s=%s\r\n", crlf, key, val);
    else             snprintf(mid, m, "%s[%s]\r\n%s=%s\r\n", crlf, sec, key, val);
    ok = (f = fopen(file, "wb")) != NULL;
    if (ok) {
        fwrite(b ? b : "", 1, at, f);
        fputs(mid, f);
        fwrite(b ? b + cut : "", 1, n - cut, f);
        ok = !ferror(f);
        ok = fclose(f) == 0 && ok;
    }
    free(mid);
    free(b);
    return ok;
}

int GetPrivateProfileStringA(const char *, const char *, const char *, char *, int, const char *)
    __attribute__((alias("GetPrivateProfileString")));
int WritePrivateProfileStringA(const char *, const char *, const char *, const char *)
    __attribute__((alias("WritePrivateProfileString")));
