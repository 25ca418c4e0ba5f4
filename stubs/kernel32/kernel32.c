/* Stand-in for Windows kernel32's profile API (GetPrivateProfileString / WritePrivateProfileString), used by
   IniReader.cs through DllImport("kernel32"): reads and writes "key=value" lines under "[section]" headers of an
   INI file. Built by Stubs.csproj into libkernel32.so; .NET on Linux passes the strings as UTF-8 char*. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Reads the whole file into a NUL-terminated buffer; NULL if it can't be opened. */
static char *load(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
    {
        return NULL;
    }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    *len = fread(buf, 1, n, f);
    buf[*len] = 0;
    fclose(f);
    return buf;
}

/* Trims white space at both ends of [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
    {
        (*s)++;
    }
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
    {
        (*e)--;
    }
}

/* True if [s, e) is name, ignoring case as Windows does. */
static int same(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Line [s, e): 1 = "[name]" (name in [*a, *b)), 2 = "key=value" (key in [*a, *b), value in [*v, *w)), 0 = other. */
static int parse(const char *s, const char *e, const char **a, const char **b, const char **v, const char **w)
{
    trim(&s, &e);
    const char *c = s < e && *s == '[' ? memchr(s, ']', e - s) : NULL;
    if (c)
    {
        *a = s + 1;
        *b = c;
        trim(a, b);
        return 1;
    }
    c = memchr(s, '=', e - s);
    if (!c)
    {
        return 0;
    }
    *a = s;
    *b = c;
    trim(a, b);
    *v = c + 1;
    *w = e;
    trim(v, w);
    return 2;
}

/* Copies the key's value (or def when the file, section or key is missing) into ret, cut to size - 1 bytes and
   NUL-terminated; returns the number of bytes copied. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    if (size <= 0)
    {
        return 0;
    }
    size_t len;
    char *buf = load(path, &len);
    const char *val = def ? def : "", *end = val + strlen(val), *a, *b, *v, *w;
    int in = 0;
    for (const char *s = buf; buf && *s;)
    {
        const char *e = strchr(s, '\n');
        e = e ? e : s + strlen(s);
        int k = parse(s, e, &a, &b, &v, &w);
        if (k == 1)
        {
            in = same(a, b, section);
        }
        else if (k == 2 && in && same(a, b, key))
        {
            val = v;
            end = w;
            break;
        }
        s = *e ? e + 1 : e;
    }
    size_t n = end - val;
    if (n > (size_t)size - 1)
    {
        n = size - 1;
        while (n > 0 && (val[n] & 0xC0) == 0x80) /* don't split a UTF-8 character */
        {
            n--;
        }
    }
    memcpy(ret, val, n);
    ret[n] = 0;
    free(buf);
    return (int)n;
}

/* Sets key=val in the section, replacing the key's line or adding the key (and the section, and the file);
   other lines are kept. Returns nonzero on success. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    size_t len = 0, n = strlen(key) + strlen(val) + 2;
    char *buf = load(path, &len);
    char *out = malloc(len + strlen(section) + n + 5), *o = out, *entry = malloc(n + 1);
    sprintf(entry, "%s=%s\n", key, val);
    const char *a, *b, *v, *w;
    int in = 0, found = 0, done = 0;
    size_t ins = 0; /* where a new key goes: after the section's last non-blank line */
    for (const char *s = buf; buf && *s;)
    {
        const char *e = strchr(s, '\n');
        e = e ? e + 1 : s + strlen(s);
        int k = parse(s, e, &a, &b, &v, &w);
        if (k == 1 && in && !done)
        {
            memmove(out + ins + n, out + ins, o - out - ins);
            memcpy(out + ins, entry, n);
            o += n;
            done = 1;
        }
        if (k == 1)
        {
            in = !found && same(a, b, section);
            found |= in;
        }
        if (k == 2 && in && !done && same(a, b, key))
        {
            memcpy(o, entry, n);
            o += n;
            done = 1;
        }
        else
        {
            memcpy(o, s, e - s);
            o += e - s;
            if (o[-1] != '\n')
            {
                *o++ = '\n';
            }
        }
        if (in && k)
        {
            ins = o - out;
        }
        s = e;
    }
    if (!done && found)
    {
        memmove(out + ins + n, out + ins, o - out - ins);
        memcpy(out + ins, entry, n);
        o += n;
    }
    else if (!done)
    {
        o += sprintf(o, "[%s]\n%s", section, entry);
    }
    FILE *f = fopen(path, "wb");
    int ok = f && fwrite(out, 1, o - out, f) == (size_t)(o - out);
    ok = f && fclose(f) == 0 && ok;
    free(buf);
    free(out);
    free(entry);
    return ok;
}
