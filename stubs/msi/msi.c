/* Stand-in for Windows Installer's msi.dll (libmsi.so): answers product queries from the installed-products file that
 * stubs/bin/msiexec writes, and costs the stand-in's text packages (e.g. stubs/store/data/installer/Elranex.msi). */

/* Installed products: $MSI_PRODUCTS_FILE (default $TMPDIR/msi-products.txt), a line "{ProductCode}\tName=Value\t..." each.
 * A package: Name=Value lines (ProductName, ProductCode, ProductVersion, UpgradeCode, Template) and "Feature=<name> <bytes>".
 * Plain names take UTF-8 strings (what Mono passes for Ansi/Auto), W names UTF-16 (Mono's first try for CharSet.Unicode,
 * as DTF declares its imports). */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/statvfs.h>

typedef unsigned short WCHAR;
typedef int (*ui_handler_t)(void *context, unsigned type, const WCHAR *message);
enum { OK = 0, NO_MORE_ITEMS = 259, MORE_DATA = 234, DIRECTORY = 267, INVALID_HANDLE = 6, USEREXIT = 1602,
       UNKNOWN_PRODUCT = 1605, UNKNOWN_FEATURE = 1606, UNKNOWN_PROPERTY = 1608, BAD_QUERY = 1615,
       PACKAGE_OPEN_FAILED = 1619, PACKAGE_INVALID = 1620, NOT_CALLED = 1626, FAILED = 1627 };

struct package { char lines[64][512]; int count, step, refs; char target[4096]; };
struct handle { struct package *pkg; int pos; char text[512]; };
static struct handle handles[1024];
static pthread_mutex_t handles_lock = PTHREAD_MUTEX_INITIALIZER; /* DTF closes handles from the finalizer thread too */
static unsigned ui_level = 1, ui_filter;
static ui_handler_t ui_handler;
static void *ui_context;
static const char *actions[] = { "CostInitialize", "FileCost", "CostFinalize", "InstallValidate" };

static char *narrow(const WCHAR *w)
{
    size_t n = 0;
    while (w && w[n]) n++;
    char *s = malloc(3 * n + 1), *o = s;
    for (size_t i = 0; i < n; i++) {
        unsigned c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return s;
}

/* UTF-8 to UTF-16 into w (when not NULL); returns the length in UTF-16 units. */
static size_t widen(const char *s, WCHAR *w)
{
    size_t n = 0;
    for (const unsigned char *p = (const unsigned char *)s; *p; ) {
        unsigned c = *p++, more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= 0x7F >> more;
        while (more-- && *p) c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) { if (w) w[n] = 0xD800 + ((c - 0x10000) >> 10); n++; c = 0xDC00 + (c & 0x3FF); }
        if (w) w[n] = c;
        n++;
    }
    return n;
}

/* Windows Installer's buffer rule: *cch holds the buffer size and gets the value's length. */
static unsigned put_narrow(const char *v, char *buf, unsigned *cch)
{
    unsigned n = strlen(v), r = buf && *cch <= n ? MORE_DATA : OK;
    if (buf && *cch) snprintf(buf, *cch, "%s", v);
    *cch = n;
    return r;
}

static unsigned put_wide(const char *v, WCHAR *buf, unsigned *cch)
{
    unsigned n = widen(v, NULL), r = buf && *cch <= n ? MORE_DATA : OK;
    if (buf && !r) { widen(v, buf); buf[n] = 0; }
    *cch = n;
    return r;
}

/* Copies the value of "name" from a line of tab-separated Name=Value fields; 0 when absent. */
static int field(const char *line, const char *name, char *value, size_t size)
{
    size_t k = strlen(name);
    for (const char *p = strchr(line, '\t'); p; p = strchr(p + 1, '\t'))
        if (!strncmp(p + 1, name, k) && p[1 + k] == '=') {
            snprintf(value, size, "%.*s", (int)strcspn(p + 2 + k, "\t"), p + 2 + k);
            return 1;
        }
    return 0;
}

/* Reads into line the index-th installed product, or (index < 0) the one whose code is code. */
static int find_product(int index, const char *code, char *line, size_t size)
{
    char def[4096];
    const char *path = getenv("MSI_PRODUCTS_FILE"), *tmp = getenv("TMPDIR");
    if (!path || !*path) snprintf(def, sizeof def, "%s/msi-products.txt", tmp && *tmp ? tmp : "/tmp"), path = def;
    FILE *f = fopen(path, "r");
    int i = 0, found = 0;
    while (f && !found && fgets(line, size, f)) {
        line[strcspn(line, "\r\n")] = 0;
        size_t len = strcspn(line, "\t");
        if (len) found = index >= 0 ? i++ == index : strlen(code) == len && !strncasecmp(line, code, len);
    }
    if (f) fclose(f);
    return found;
}

static unsigned product_info(const char *product, const char *property, char *value, size_t size)
{
    char line[8192];
    if (!product || !find_product(-1, product, line, sizeof line)) return UNKNOWN_PRODUCT;
    return property && field(line, property, value, size) ? OK : UNKNOWN_PROPERTY;
}

unsigned MsiEnumProducts(int index, char *buf)
{
    char line[8192];
    if (!find_product(index, NULL, line, sizeof line)) return NO_MORE_ITEMS;
    snprintf(buf, 39, "%.*s", (int)strcspn(line, "\t"), line);
    return OK;
}

unsigned MsiEnumRelatedProducts(const char *upgradeCode, unsigned reserved, int index, char *buf)
{
    char line[8192], code[64];
    for (int i = 0; find_product(i, NULL, line, sizeof line); i++)
        if (field(line, "UpgradeCode", code, sizeof code) && !strcasecmp(code, upgradeCode) && index-- == 0) {
            snprintf(buf, 39, "%.*s", (int)strcspn(line, "\t"), line);
            return OK;
        }
    return NO_MORE_ITEMS;
}

unsigned MsiGetProductInfo(const char *product, const char *property, char *buf, unsigned *cch)
{
    char value[4096];
    unsigned r = product_info(product, property, value, sizeof value);
    return r ? r : put_narrow(value, buf, cch);
}

unsigned MsiGetProductInfoExW(const WCHAR *product, const WCHAR *userSid, int context, const WCHAR *property, WCHAR *buf, unsigned *cch)
{
    char value[4096], *p = narrow(product), *q = narrow(property);
    unsigned r = product_info(p, q, value, sizeof value);
    free(p), free(q);
    return r ? r : put_wide(value, buf, cch);
}

/* Package sessions, their database, summary information, views and records are handles into one table. */
static int new_handle(struct package *pkg, const char *text)
{
    int h = 1;
    pthread_mutex_lock(&handles_lock);
    while (h < 1024 && handles[h].pkg) h++;
    if (h < 1024) {
        handles[h] = (struct handle){ pkg, 0, "" };
        snprintf(handles[h].text, sizeof handles[h].text, "%s", text ? text : "");
        pkg->refs++;
    }
    pthread_mutex_unlock(&handles_lock);
    return h < 1024 ? h : 0;
}

static struct package *pkg_of(int h) { return h > 0 && h < 1024 ? handles[h].pkg : NULL; }

static const char *prop(struct package *p, const char *name)
{
    size_t k = strlen(name);
    for (int i = 0; i < p->count; i++)
        if (!strncmp(p->lines[i], name, k) && p->lines[i][k] == '=') return p->lines[i] + k + 1;
    return "";
}

/* A feature's cost (all features' when feature is NULL) in 512-byte units, the unit MsiGetFeatureCost answers in;
 * -1 for an unknown feature. */
static long long feature_cost(struct package *p, const char *feature)
{
    char name[256];
    long long bytes, units = 0;
    for (int i = 0; i < p->count; i++)
        if (sscanf(p->lines[i], "Feature=%255s %lld", name, &bytes) == 2) {
            if (!feature) units += (bytes + 511) / 512;
            else if (!strcmp(name, feature)) return (bytes + 511) / 512;
        }
    return feature ? -1 : units;
}

unsigned MsiCloseHandle(int h)
{
    pthread_mutex_lock(&handles_lock);
    struct package *p = pkg_of(h);
    if (p) handles[h].pkg = NULL;
    if (p && !--p->refs) free(p);
    pthread_mutex_unlock(&handles_lock);
    return p || !h ? OK : INVALID_HANDLE;
}

unsigned MsiSetInternalUI(unsigned level, void *window)
{
    unsigned previous = ui_level;
    if (level) ui_level = level;
    return previous;
}

ui_handler_t MsiSetExternalUIW(ui_handler_t handler, unsigned filter, void *context)
{
    ui_handler_t previous = ui_handler;
    ui_handler = handler, ui_filter = filter, ui_context = context;
    return previous;
}

unsigned MsiOpenPackageExW(const WCHAR *path, unsigned options, int *session)
{
    char *file = narrow(path);
    FILE *f = fopen(file, "r");
    free(file);
    if (!f) return PACKAGE_OPEN_FAILED;
    struct package *p = calloc(1, sizeof *p);
    for (char *l = p->lines[0]; p->count < 64 && fgets(l, sizeof p->lines[0], f); l = p->lines[p->count]) {
        l[strcspn(l, "\r\n")] = 0;
        if (*l != '#' && strchr(l, '=')) p->count++;
    }
    fclose(f);
    if (!*prop(p, "ProductName") || !*prop(p, "ProductCode") || !*prop(p, "ProductVersion")) {
        free(p);
        return PACKAGE_INVALID;
    }
    *session = new_handle(p, NULL);
    return OK;
}

/* A package session only costs: of the run modes, only maintenance (2: the product is installed) can be on. */
int MsiGetMode(int session, unsigned mode)
{
    char line[8192];
    struct package *p = pkg_of(session);
    return p && mode == 2 && find_product(-1, prop(p, "ProductCode"), line, sizeof line);
}

int MsiGetActiveDatabase(int session) { struct package *p = pkg_of(session); return p ? new_handle(p, NULL) : 0; }

/* A session's database is read-only (0); -1 for a bad handle. */
int MsiGetDatabaseState(int database) { return pkg_of(database) ? 0 : -1; }

unsigned MsiGetSummaryInformationW(int database, const WCHAR *path, unsigned updateCount, int *summary)
{
    struct package *p = pkg_of(database);
    if (!p) return INVALID_HANDLE;
    *summary = new_handle(p, NULL);
    return OK;
}

/* Subject (3) is the product's name, Template (7) the package's platform and languages. */
unsigned MsiSummaryInfoGetPropertyW(int summary, unsigned property, unsigned *type, int *ivalue, long long *ft, WCHAR *buf, unsigned *cch)
{
    struct package *p = pkg_of(summary);
    if (!p) return INVALID_HANDLE;
    if (property != 3 && property != 7) { *type = 0; return OK; }
    *type = 30;
    return put_wide(prop(p, property == 3 ? "ProductName" : "Template"), buf, cch);
}

/* The costing actions run in order; InstallValidate raises the out-of-disk-space message when the features
 * need more than the target drive has, and a Cancel answer ends the action as the user's exit. */
unsigned MsiDoActionW(int session, const WCHAR *action)
{
    struct package *p = pkg_of(session);
    char *name = narrow(action);
    int i = 0;
    while (i < 4 && strcmp(name, actions[i])) i++;
    free(name);
    if (!p) return INVALID_HANDLE;
    if (i == 4) return NOT_CALLED;
    if (p->step < i) return FAILED;
    p->step = i + 1;
    struct statvfs st;
    long long need = feature_cost(p, NULL) * 512;
    if (i == 3 && !statvfs(*p->target ? p->target : "/", &st) && need > (long long)st.f_bavail * st.f_frsize
        && ui_handler && (ui_filter & 1u << 7)) {
        char msg[4352];
        snprintf(msg, sizeof msg, "Out of disk space -- Volume: '%s'; required space: %lld KB; available space: %lld KB.",
                 *p->target ? p->target : "/", need / 1024, (long long)st.f_bavail * st.f_frsize / 1024);
        WCHAR *w = calloc(widen(msg, NULL) + 1, sizeof *w);
        widen(msg, w);
        int answer = ui_handler(ui_context, 0x07000000, w);
        free(w);
        if (answer == 2) return USEREXIT;
    }
    return OK;
}

unsigned MsiSetTargetPathW(int session, const WCHAR *folder, const WCHAR *path)
{
    struct package *p = pkg_of(session);
    char *f = narrow(folder), *d = narrow(path);
    unsigned r = !p ? INVALID_HANDLE : strcmp(f, "INSTALLDIR") && strcmp(f, "TARGETDIR") ? DIRECTORY : p->step < 3 ? FAILED : OK;
    if (!r) snprintf(p->target, sizeof p->target, "%s", d);
    free(f), free(d);
    return r;
}

/* Features are flat and cost the same for any tree; only a local install (3) or the default (5) takes space. */
unsigned MsiGetFeatureCostW(int session, const WCHAR *feature, int tree, int state, int *cost)
{
    struct package *p = pkg_of(session);
    char *name = narrow(feature);
    long long c = p ? feature_cost(p, name) : -1;
    free(name);
    if (!p) return INVALID_HANDLE;
    if (c < 0) return UNKNOWN_FEATURE;
    if (p->step < 3) return FAILED;
    *cost = state == 3 || state == 5 ? (int)c : 0;
    return OK;
}

/* The only table a package has is Feature, with its one column. */
unsigned MsiDatabaseOpenViewW(int database, const WCHAR *query, int *view)
{
    struct package *p = pkg_of(database);
    char *q = narrow(query);
    int ok = strstr(q, "FROM `Feature`") != NULL;
    free(q);
    if (!p) return INVALID_HANDLE;
    if (!ok) return BAD_QUERY;
    *view = new_handle(p, NULL);
    return OK;
}

unsigned MsiViewExecute(int view, int record)
{
    if (!pkg_of(view)) return INVALID_HANDLE;
    handles[view].pos = 0;
    return OK;
}

unsigned MsiViewFetch(int view, int *record)
{
    struct package *p = pkg_of(view);
    char name[256];
    if (!p) return INVALID_HANDLE;
    for (int seen = 0, i = 0; i < p->count; i++)
        if (sscanf(p->lines[i], "Feature=%255s", name) == 1 && seen++ == handles[view].pos) {
            handles[view].pos++;
            *record = new_handle(p, name);
            return OK;
        }
    return NO_MORE_ITEMS;
}

/* The stand-in keeps no extended error records. */
int MsiGetLastErrorRecord(void) { return 0; }

/* kernel32's FormatMessageW for the error codes above (DTF words its exceptions with it; Microsoft.Deployment.
 * WindowsInstaller.dll.config maps DTF's kernel32.dll here); 0 for the others, as for a code with no message. */
unsigned FormatMessageW(unsigned flags, void *source, unsigned code, unsigned language, WCHAR *buf, unsigned size, void *args)
{
    static const struct { unsigned code; const char *text; } messages[] = {
        { INVALID_HANDLE, "The handle is invalid." }, { DIRECTORY, "The directory name is invalid." },
        { USEREXIT, "User cancelled installation." }, { UNKNOWN_FEATURE, "Feature ID not registered." },
        { BAD_QUERY, "SQL query syntax invalid or unsupported." },
        { PACKAGE_OPEN_FAILED, "This installation package could not be opened." },
        { PACKAGE_INVALID, "This installation package could not be opened. Contact the application vendor to verify that this is a valid Windows Installer package." },
        { NOT_CALLED, "Function could not be executed." }, { FAILED, "Function failed during execution." } };
    for (size_t i = 0; i < sizeof messages / sizeof *messages; i++) {
        unsigned n = size;
        if (messages[i].code == code) return put_wide(messages[i].text, buf, &n) ? 0 : n;
    }
    return 0;
}

/* A fetched record holds its feature's name in field 1. */
unsigned MsiRecordGetFieldCount(int record) { return pkg_of(record) ? 1 : (unsigned)-1; }

unsigned MsiRecordGetStringW(int record, unsigned fieldIndex, WCHAR *buf, unsigned *cch)
{
    if (!pkg_of(record)) return INVALID_HANDLE;
    return put_wide(fieldIndex == 1 ? handles[record].text : "", buf, cch);
}
