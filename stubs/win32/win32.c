/*
 * Stand-in for the Win32 DLLs that the suite imports (user32, advapi32, kernel32), built as
 * libwin32stub.so and mapped with Mono dllmap entries in each assembly's .config.
 * - user32: there is no window manager menu or foreground window to change here, so the window
 *   calls do nothing and report failure.
 * - advapi32: there is no service control manager, so OpenSCManager gives 0 and nothing is sent.
 * - kernel32: GetPrivateProfileString and GetPrivateProfileInt read the ini file for real
 *   (UTF-8 text; sections and keys case-insensitive). Strings are UTF-16, as CharSet.Unicode
 *   marshals them.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

typedef uint16_t wchar16;

/* user32 */
int ShowWindow(void *hwnd, int cmd) { return 0; }
int ShowWindowAsync(void *hwnd, int cmd) { return 0; }
int SetForegroundWindow(void *hwnd) { return 0; }
int IsIconic(void *hwnd) { return 0; }
void *FindWindow(const void *cls, const void *title) { return NULL; }
void *GetSystemMenu(void *hwnd, int revert) { return NULL; }
int DeleteMenu(void *menu, unsigned item, unsigned flags) { return 0; }

/* advapi32 */
void *OpenSCManager(const void *machine, const void *database, unsigned access) { return NULL; }
void *OpenService(void *manager, const void *name, unsigned access) { return NULL; }
int ControlService(void *service, unsigned control, void *status) { return 0; }
int CloseServiceHandle(void *handle) { return 0; }

/* kernel32: ini files */

/* UTF-16 to a new UTF-8 string (NULL stays NULL). */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, i = 0;
    char *out, *p;
    if (s == NULL) return NULL;
    while (s[n]) n++;
    out = p = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | ((c >> 12) & 0x3F); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* UTF-8 into a UTF-16 buffer of size units, cut to size - 1 and terminated; returns the units written. */
static unsigned from_utf8(const char *s, wchar16 *buf, unsigned size)
{
    const unsigned char *p = (const unsigned char *)s;
    unsigned n = 0;
    if (size == 0) return 0;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 0x07) << 18; c |= (*p++ & 0x3F) << 12; c |= (*p++ & 0x3F) << 6; c |= *p++ & 0x3F; }
        else if (c >= 0xE0) { c = (c & 0x0F) << 12; c |= (*p++ & 0x3F) << 6; c |= *p++ & 0x3F; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6; c |= *p++ & 0x3F; }
        if (c >= 0x10000) {
            if (n + 2 > size - 1) break;
            c -= 0x10000;
            buf[n++] = 0xD800 + (c >> 10);
            buf[n++] = 0xDC00 + (c & 0x3FF);
        } else {
            if (n + 1 > size - 1) break;
            buf[n++] = c;
        }
    }
    buf[n] = 0;
    return n;
}

static char *trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t') s++;
    end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n')) *--end = 0;
    return s;
}

/* The value of key in section of the file, as a new string, or NULL when absent. */
static char *read_ini(const char *file, const char *section, const char *key)
{
    FILE *f;
    char line[4096], *result = NULL;
    int in_section = 0;
    if (file == NULL || section == NULL || key == NULL || (f = fopen(file, "r")) == NULL) return NULL;
    while (result == NULL && fgets(line, sizeof line, f)) {
        char *s = trim(line), *eq;
        if (strncmp(s, "\xEF\xBB\xBF", 3) == 0) s = trim(s + 3);
        if (*s == '[') {
            char *close = strchr(s, ']');
            if (close) *close = 0;
            in_section = strcasecmp(trim(s + 1), section) == 0;
        } else if (in_section && *s != ';' && (eq = strchr(s, '=')) != NULL) {
            *eq = 0;
            if (strcasecmp(trim(s), key) == 0) result = strdup(trim(eq + 1));
        }
    }
    fclose(f);
    return result;
}

unsigned GetPrivateProfileString(const wchar16 *app, const wchar16 *key, const wchar16 *def,
                                 wchar16 *buf, unsigned size, const wchar16 *file)
{
    char *a = to_utf8(app), *k = to_utf8(key), *fn = to_utf8(file), *d = to_utf8(def);
    char *value = read_ini(fn, a, k);
    unsigned n = from_utf8(value ? value : (d ? trim(d) : ""), buf, size);
    free(a); free(k); free(fn); free(d); free(value);
    return n;
}

unsigned GetPrivateProfileInt(const wchar16 *app, const wchar16 *key, int def, const wchar16 *file)
{
    char *a = to_utf8(app), *k = to_utf8(key), *fn = to_utf8(file);
    char *value = read_ini(fn, a, k);
    int result = def;
    if (value) result = (int)strtol(value, NULL, 10);
    free(a); free(k); free(fn); free(value);
    return (unsigned)result;
}
