/*
 * STAND-IN for the VISA library (visa32), which no package registry serves for this machine.
 * Built with gcc into libvisa32.so beside the assemblies that load it. It serves only the calls
 * that the library's VisaDiscovery and VisaResourceName make, for a set of pretend instruments
 * read from the text file named by the environment variable VISA_STANDIN_INSTRUMENTS (none when
 * it is unset or missing). One instrument a line:
 *     resource name [ | reply to *IDN? [ | manf=N model=N ] ]
 * where manf and model are a VXI maker id and model code; a line starting with # is a comment.
 * Status codes are VISA's.
 */
#define _GNU_SOURCE /* FNM_CASEFOLD: VISA names match without regard to case */
#include <ctype.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef int32_t ViStatus;
typedef uint32_t ViSession;

#define VI_SUCCESS 0
#define VI_ERROR_INV_OBJECT ((ViStatus)0xBFFF000E)
#define VI_ERROR_RSRC_NFOUND ((ViStatus)0xBFFF0011)
#define VI_ERROR_INV_RSRC_NAME ((ViStatus)0xBFFF0012)
#define VI_ERROR_TMO ((ViStatus)0xBFFF0015)
#define VI_ERROR_NSUP_ATTR ((ViStatus)0xBFFF001D)

#define VI_ATTR_MANF_ID 0x3FFF00D9u
#define VI_ATTR_MODEL_CODE 0x3FFF00DFu
#define VI_ATTR_VXI_LA 0x3FFF00D5u
#define VI_ATTR_GPIB_PRIMARY_ADDR 0x3FFF0172u
#define VI_ATTR_GPIB_SECONDARY_ADDR 0x3FFF0173u
#define VI_ATTR_TCPIP_ADDR 0xBFFF0195u
#define VI_ATTR_TCPIP_HOSTNAME 0xBFFF0196u
#define VI_ATTR_TCPIP_DEVICE_NAME 0xBFFF0199u
#define VI_ATTR_USB_SERIAL_NUM 0xBFFF01A0u
#define VI_ATTR_USB_INTFC_NUM 0x3FFF01A1u
#define VI_NO_SEC_ADDR 0xFFFF

#define MAX_INSTRUMENTS 256
#define MAX_SESSIONS 1024
#define TEXT_LEN 256

typedef struct {
    char name[TEXT_LEN];
    char idn[TEXT_LEN];
    int manf, model; /* -1 when the line gives none */
} Instrument;

enum { FREE, RESOURCE_MANAGER, FIND_LIST, INSTRUMENT };

typedef struct {
    int kind;
    int instrument;          /* INSTRUMENT: index into s_instruments */
    int idnQueried;          /* INSTRUMENT: *IDN? written, reply not read yet */
    int found[MAX_INSTRUMENTS], count, next; /* FIND_LIST */
} Session;

static Instrument s_instruments[MAX_INSTRUMENTS];
static int s_instrumentCount;
static Session s_sessions[MAX_SESSIONS];

static const struct { const char *prefix; short type; } s_interfaces[] = {
    { "GPIB-VXI", 3 }, { "GPIB", 1 }, { "VXI", 2 }, { "ASRL", 4 }, { "TCPIP", 6 }, { "USB", 7 },
};

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static void copyText(char *dest, const char *src)
{
    strncpy(dest, src, TEXT_LEN - 1);
    dest[TEXT_LEN - 1] = '\0';
}

static void loadInstruments(void)
{
    const char *path = getenv("VISA_STANDIN_INSTRUMENTS");
    FILE *file = path ? fopen(path, "r") : NULL;
    char line[1024];

    s_instrumentCount = 0;
    if (!file) return;
    while (s_instrumentCount < MAX_INSTRUMENTS && fgets(line, sizeof line, file)) {
        Instrument *instr = &s_instruments[s_instrumentCount];
        char *name = trim(line), *idn, *ids, *manf, *model;
        if (*name == '\0' || *name == '#') continue;
        idn = strchr(name, '|');
        ids = NULL;
        if (idn) {
            *idn++ = '\0';
            ids = strchr(idn, '|');
            if (ids) *ids++ = '\0';
        }
        copyText(instr->name, trim(name));
        copyText(instr->idn, idn ? trim(idn) : "");
        manf = ids ? strstr(ids, "manf=") : NULL;
        model = ids ? strstr(ids, "model=") : NULL;
        instr->manf = manf ? (int)strtol(manf + 5, NULL, 0) : -1;
        instr->model = model ? (int)strtol(model + 6, NULL, 0) : -1;
        s_instrumentCount++;
    }
    fclose(file);
}

static ViSession newSession(int kind)
{
    int i;
    for (i = 0; i < MAX_SESSIONS; i++) {
        if (s_sessions[i].kind == FREE) {
            memset(&s_sessions[i], 0, sizeof s_sessions[i]);
            s_sessions[i].kind = kind;
            return (ViSession)(i + 1);
        }
    }
    return 0;
}

static Session *session(ViSession vi, int kind)
{
    if (vi == 0 || vi > MAX_SESSIONS || s_sessions[vi - 1].kind == FREE) return NULL;
    if (kind != FREE && s_sessions[vi - 1].kind != kind) return NULL;
    return &s_sessions[vi - 1];
}

static int findInstrument(const char *name)
{
    int i;
    for (i = 0; i < s_instrumentCount; i++)
        if (strcasecmp(s_instruments[i].name, name) == 0) return i;
    return -1;
}

/* Copies field n (0 first) of a name split at "::"; returns 0 when the name has no such field. */
static int field(const char *name, int n, char *out)
{
    const char *start = name, *end;
    while (n-- > 0) {
        start = strstr(start, "::");
        if (!start) return 0;
        start += 2;
    }
    end = strstr(start, "::");
    if (!end) end = start + strlen(start);
    if (end - start >= TEXT_LEN) end = start + TEXT_LEN - 1;
    memcpy(out, start, (size_t)(end - start));
    out[end - start] = '\0';
    return 1;
}

static int isNumber(const char *s)
{
    if (!*s) return 0;
    for (; *s; s++)
        if (!isdigit((unsigned char)*s)) return 0;
    return 1;
}

static ViStatus parse(const char *name, short *type, short *number)
{
    size_t i, len;
    for (i = 0; i < sizeof s_interfaces / sizeof s_interfaces[0]; i++) {
        len = strlen(s_interfaces[i].prefix);
        if (strncasecmp(name, s_interfaces[i].prefix, len) == 0) {
            *type = s_interfaces[i].type;
            *number = (short)atoi(name + len);
            return VI_SUCCESS;
        }
    }
    return VI_ERROR_INV_RSRC_NAME;
}

ViStatus viOpenDefaultRM(ViSession *sesn)
{
    loadInstruments();
    *sesn = newSession(RESOURCE_MANAGER);
    return VI_SUCCESS;
}

ViStatus viClose(ViSession vi)
{
    Session *s = session(vi, FREE);
    if (!s) return VI_ERROR_INV_OBJECT;
    s->kind = FREE;
    return VI_SUCCESS;
}

ViStatus viFindRsrc(ViSession sesn, const char *expr, ViSession *findList, uint32_t *retCnt, char *desc)
{
    Session *list;
    ViSession id;
    int i;

    *findList = 0;
    *retCnt = 0;
    if (!session(sesn, RESOURCE_MANAGER)) return VI_ERROR_INV_OBJECT;
    id = newSession(FIND_LIST);
    list = session(id, FIND_LIST);
    for (i = 0; i < s_instrumentCount; i++)
        if (fnmatch(expr, s_instruments[i].name, FNM_CASEFOLD) == 0)
            list->found[list->count++] = i;
    if (list->count == 0) {
        list->kind = FREE;
        return VI_ERROR_RSRC_NFOUND;
    }
    strcpy(desc, s_instruments[list->found[0]].name);
    list->next = 1;
    *findList = id;
    *retCnt = (uint32_t)list->count;
    return VI_SUCCESS;
}

ViStatus viFindNext(ViSession findList, char *desc)
{
    Session *list = session(findList, FIND_LIST);
    if (!list) return VI_ERROR_INV_OBJECT;
    if (list->next >= list->count) return VI_ERROR_RSRC_NFOUND;
    strcpy(desc, s_instruments[list->found[list->next++]].name);
    return VI_SUCCESS;
}

ViStatus viParseRsrc(ViSession sesn, const char *name, short *intfType, short *intfNum)
{
    if (!session(sesn, RESOURCE_MANAGER)) return VI_ERROR_INV_OBJECT;
    return parse(name, intfType, intfNum);
}

ViStatus viParseRsrcEx(ViSession sesn, const char *name, short *intfType, short *intfNum,
                       char *rsrcClass, char *expandedName, char *alias)
{
    static const char *classes[] = { "INSTR", "INTFC", "BACKPLANE", "MEMACC", "SERVANT", "SOCKET", "RAW" };
    const char *last = name, *next;
    size_t i;
    ViStatus status;

    if (!session(sesn, RESOURCE_MANAGER)) return VI_ERROR_INV_OBJECT;
    status = parse(name, intfType, intfNum);
    if (status != VI_SUCCESS) return status;
    while ((next = strstr(last, "::")) != NULL) last = next + 2;
    strcpy(rsrcClass, "INSTR");
    for (i = 0; i < sizeof classes / sizeof classes[0]; i++)
        if (last != name && strcasecmp(last, classes[i]) == 0) strcpy(rsrcClass, classes[i]);
    strcpy(expandedName, name);
    alias[0] = '\0';
    return VI_SUCCESS;
}

ViStatus viOpen(ViSession sesn, const char *name, uint32_t accessMode, uint32_t timeout, ViSession *vi)
{
    int index;
    (void)accessMode; (void)timeout;
    *vi = 0;
    if (!session(sesn, RESOURCE_MANAGER)) return VI_ERROR_INV_OBJECT;
    index = findInstrument(name);
    if (index < 0) return VI_ERROR_RSRC_NFOUND;
    *vi = newSession(INSTRUMENT);
    session(*vi, INSTRUMENT)->instrument = index;
    return VI_SUCCESS;
}

static ViStatus number16(void *value, long number)
{
    *(uint16_t *)value = (uint16_t)number;
    return VI_SUCCESS;
}

static ViStatus text(void *value, const char *s)
{
    strcpy((char *)value, s);
    return VI_SUCCESS;
}

ViStatus viGetAttribute(ViSession vi, uint32_t attr, void *value)
{
    Session *s = session(vi, INSTRUMENT);
    const Instrument *instr;
    char f[TEXT_LEN];
    short type = 0, number = 0;

    if (!s) return VI_ERROR_INV_OBJECT;
    instr = &s_instruments[s->instrument];
    parse(instr->name, &type, &number);
    switch (type) {
    case 1: /* GPIB0::primary[::secondary]::INSTR */
        if (attr == VI_ATTR_GPIB_PRIMARY_ADDR && field(instr->name, 1, f)) return number16(value, atol(f));
        if (attr == VI_ATTR_GPIB_SECONDARY_ADDR)
            return number16(value, field(instr->name, 2, f) && isNumber(f) ? atol(f) : VI_NO_SEC_ADDR);
        break;
    case 2: /* VXI0::logical address::INSTR */
    case 3: /* GPIB-VXI0::logical address::INSTR */
        if (attr == VI_ATTR_VXI_LA && field(instr->name, 1, f)) return number16(value, atol(f));
        if (attr == VI_ATTR_MANF_ID && instr->manf >= 0) return number16(value, instr->manf);
        if (attr == VI_ATTR_MODEL_CODE && instr->model >= 0) return number16(value, instr->model);
        break;
    case 6: /* TCPIP0::host[::device name]::INSTR */
        if ((attr == VI_ATTR_TCPIP_HOSTNAME || attr == VI_ATTR_TCPIP_ADDR) && field(instr->name, 1, f))
            return text(value, f);
        if (attr == VI_ATTR_TCPIP_DEVICE_NAME && field(instr->name, 2, f) && strcasecmp(f, "INSTR") != 0)
            return text(value, f);
        break;
    case 7: /* USB0::maker id::model code::serial number[::interface number]::INSTR */
        if (attr == VI_ATTR_MANF_ID && field(instr->name, 1, f)) return number16(value, strtol(f, NULL, 0));
        if (attr == VI_ATTR_MODEL_CODE && field(instr->name, 2, f)) return number16(value, strtol(f, NULL, 0));
        if (attr == VI_ATTR_USB_SERIAL_NUM && field(instr->name, 3, f)) return text(value, f);
        if (attr == VI_ATTR_USB_INTFC_NUM)
            return number16(value, field(instr->name, 4, f) && isNumber(f) ? atol(f) : 0);
        break;
    }
    return VI_ERROR_NSUP_ATTR;
}

ViStatus viBufWrite(ViSession vi, const unsigned char *buf, uint32_t count, uint32_t *retCount)
{
    Session *s = session(vi, INSTRUMENT);
    char command[TEXT_LEN];
    size_t len = count < TEXT_LEN ? count : TEXT_LEN - 1;

    if (!s) return VI_ERROR_INV_OBJECT;
    memcpy(command, buf, len);
    command[len] = '\0';
    s->idnQueried = strcasecmp(trim(command), "*IDN?") == 0;
    *retCount = count;
    return VI_SUCCESS;
}

ViStatus viRead(ViSession vi, unsigned char *buf, uint32_t count, uint32_t *retCount)
{
    Session *s = session(vi, INSTRUMENT);
    char reply[TEXT_LEN + 1];
    size_t len;

    *retCount = 0;
    if (!s) return VI_ERROR_INV_OBJECT;
    if (!s->idnQueried || s_instruments[s->instrument].idn[0] == '\0') return VI_ERROR_TMO;
    s->idnQueried = 0;
    snprintf(reply, sizeof reply, "%s\n", s_instruments[s->instrument].idn);
    len = strlen(reply) < count ? strlen(reply) : count;
    memcpy(buf, reply, len);
    *retCount = (uint32_t)len;
    return VI_SUCCESS;
}

ViStatus viStatusDesc(ViSession vi, ViStatus status, char *desc)
{
    (void)vi;
    switch (status) {
    case VI_SUCCESS: strcpy(desc, "VI_SUCCESS: the operation succeeded."); break;
    case VI_ERROR_INV_OBJECT: strcpy(desc, "VI_ERROR_INV_OBJECT: no such session."); break;
    case VI_ERROR_RSRC_NFOUND: strcpy(desc, "VI_ERROR_RSRC_NFOUND: no instrument has that name."); break;
    case VI_ERROR_INV_RSRC_NAME: strcpy(desc, "VI_ERROR_INV_RSRC_NAME: the name is not a VISA resource name."); break;
    case VI_ERROR_TMO: strcpy(desc, "VI_ERROR_TMO: the instrument did not answer in time."); break;
    case VI_ERROR_NSUP_ATTR: strcpy(desc, "VI_ERROR_NSUP_ATTR: the instrument has no such attribute."); break;
    default: sprintf(desc, "Unknown status 0x%08X.", (unsigned)status); break;
    }
    return VI_SUCCESS;
}
