/*
 * Stand-in for kernel32's profile-string calls (Mono has no kernel32): GetPrivateProfileString and
 * WritePrivateProfileString, as Ini.IniFile (Query_Module/src/Ini/IniFile.cs) calls them.
 * IniFile's DllImport gives no CharSet, so strings come as ANSI (UTF-8 on Linux) char*.
 * Built by the build (stubs/kernel32/kernel32.targets) into libkernel32.so beside the assemblies.
 *
 * Rules kept: section and key match without regard to case (blanks around them ignored); a missing
 * file, section or key gives the default; at most size - 1 characters are copied, then the
 * terminator, and the count copied is returned; a write creates the file, the section or the key,
 * or replaces the value (a NULL value deletes the key, a NULL key the section).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* One line of the file: its text without the line end. */
typedef struct { char **lines; int count; } IniText;

static void ini_free(IniText *t)
{
    for (int i = 0; i < t->count; i++)
        free(t->lines[i]);
    free(t->lines);
    t->lines = NULL;
    t->count = 0;
}

/* Reads the file into lines; returns 0 if it cannot be opened. */
static int ini_load(const char *path, IniText *t)
{
    t->lines = NULL;
    t->count = 0;
    FILE *f = fopen(path, "rb");
    if (!f)
        return 0;
    char *line = NULL;
    size_t cap = 0;
    ssize_t n;
    while ((n = getline(&line, &cap, f)) != -1) {
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r'))
            line[--n] = '\0';
        t->lines = realloc(t->lines, sizeof(char *) * (t->count + 1));
        t->lines[t->count++] = strdup(line);
    }
    free(line);
    fclose(f);
    return 1;
}

static int ini_save(const char *path, const IniText *t)
{
    FILE *f = fopen(path, "wb");
    if (!f)
        return 0;
    for (int i = 0; i < t->count; i++)
        fprintf(f, "%s\r\n", t->lines[i]);
    return fclose(f) == 0;
}

/* Pointer past leading blanks, and the length without trailing blanks. */
static const char *trim(const char *s, size_t len, size_t *outLen)
{
    while (len > 0 && isspace((unsigned char)*s)) { s++; len--; }
    while (len > 0 && isspace((unsigned char)s[len - 1])) len--;
    *outLen = len;
    return s;
}

static int same_name(const char *s, size_t len, const char *name)
{
    size_t nlen;
    const char *n = trim(name, strlen(name), &nlen);
    return len == nlen && strncasecmp(s, n, len) == 0;
}

/* If the line is a section header, its name (trimmed); else NULL. */
static const char *section_name(const char *line, size_t *len)
{
    size_t l;
    const char *s = trim(line, strlen(line), &l);
    if (l == 0 || s[0] != '[')
        return NULL;
    const char *end = memchr(s, ']', l);
    if (!end)
        return NULL;
    return trim(s + 1, (size_t)(end - s - 1), len);
}

/* Index of the header of the section, or -1. */
static int find_section(const IniText *t, const char *section)
{
    for (int i = 0; i < t->count; i++) {
        size_t len;
        const char *name = section_name(t->lines[i], &len);
        if (name && same_name(name, len, section))
            return i;
    }
    return -1;
}

/* Index of the key's line in the section that starts at header, or -1; *end = first line after it. */
static int find_key(const IniText *t, int header, const char *key, int *end)
{
    int found = -1, i;
    for (i = header + 1; i < t->count; i++) {
        size_t len;
        if (section_name(t->lines[i], &len))
            break;
        const char *eq = strchr(t->lines[i], '=');
        if (!eq || found >= 0)
            continue;
        const char *k = trim(t->lines[i], (size_t)(eq - t->lines[i]), &len);
        if (len > 0 && k[0] != ';' && same_name(k, len, key))
            found = i;
    }
    *end = i;
    return found;
}

/* Copies at most size - 1 bytes (not splitting a UTF-8 character) and the terminator. */
static unsigned int copy_out(const char *s, size_t len, char *buf, unsigned int size)
{
    if (size == 0)
        return 0;
    if (len > size - 1) {
        len = size - 1;
        while (len > 0 && ((unsigned char)s[len] & 0xC0) == 0x80)
            len--;
    }
    memcpy(buf, s, len);
    buf[len] = '\0';
    return (unsigned int)len;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *path)
{
    size_t len;
    const char *d = def ? def : "";
    IniText t;
    if (section && key && path && ini_load(path, &t)) {
        int header = find_section(&t, section), end;
        int at = header < 0 ? -1 : find_key(&t, header, key, &end);
        if (at >= 0) {
            const char *eq = strchr(t.lines[at], '=') + 1;
            const char *v = trim(eq, strlen(eq), &len);
            unsigned int n = copy_out(v, len, buf, size);
            ini_free(&t);
            return n;
        }
        ini_free(&t);
    }
    d = trim(d, strlen(d), &len);
    return copy_out(d, len, buf, size);
}

static void insert_line(IniText *t, int at, char *line)
{
    t->lines = realloc(t->lines, sizeof(char *) * (t->count + 1));
    memmove(t->lines + at + 1, t->lines + at, sizeof(char *) * (t->count - at));
    t->lines[at] = line;
    t->count++;
}

static void remove_lines(IniText *t, int from, int to)
{
    for (int i = from; i < to; i++)
        free(t->lines[i]);
    memmove(t->lines + from, t->lines + to, sizeof(char *) * (t->count - to));
    t->count -= to - from;
}

static char *key_line(const char *key, const char *value)
{
    char *line = malloc(strlen(key) + strlen(value) + 2);
    sprintf(line, "%s=%s", key, value);
    return line;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    if (!section || !path)
        return 0;
    IniText t;
    ini_load(path, &t);
    int header = find_section(&t, section), end;
    if (header < 0) {
        if (!key || !value) {
            ini_free(&t);
            return 1;
        }
        char *h = malloc(strlen(section) + 3);
        sprintf(h, "[%s]", section);
        insert_line(&t, t.count, h);
        header = t.count - 1;
    }
    if (!key) {
        find_key(&t, header, "", &end);
        remove_lines(&t, header, end);
    } else {
        int at = find_key(&t, header, key, &end);
        if (at >= 0 && !value) {
            remove_lines(&t, at, at + 1);
        } else if (at >= 0) {
            size_t len;
            const char *k = trim(t.lines[at], (size_t)(strchr(t.lines[at], '=') - t.lines[at]), &len);
            char *name = strndup(k, len);
            free(t.lines[at]);
            t.lines[at] = key_line(name, value);
            free(name);
        } else if (value) {
            /* After the section's last non-blank line. */
            size_t len;
            while (end > header + 1 && (trim(t.lines[end - 1], strlen(t.lines[end - 1]), &len), len == 0))
                end--;
            insert_line(&t, end, key_line(key, value));
        }
    }
    int ok = ini_save(path, &t);
    ini_free(&t);
    return ok;
}
