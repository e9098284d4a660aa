/* Stand-in for kernel32's GetPrivateProfileSection and GetTimeZoneInformation (Windows) where Mono runs the
 * program: the handlers of part 011 and the cloud sign-in read their INI files through the first, the data views
 * ask the second whether daylight saving time is in effect.
 * GetPrivateProfileSection: It gives back the "key=value" lines of one section
 * (section names compared without case; blank and ';' comment lines left out), each ended by NUL, the list ended
 * by one more NUL, cut to the buffer's size; the number of characters copied, 0 when there is no such file or
 * section. Windows paths are taken with their backslashes as slashes. RAMV.exe.config maps the call here. */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <time.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

int GetPrivateProfileSection(const char *section, char *buffer, int size, const char *file)
{
    char path[4096], line[4096];
    int used = 0, inside = 0;
    size_t i;
    FILE *f;

    if (size < 2)
        return 0;
    buffer[0] = buffer[1] = '\0';
    strncpy(path, file, sizeof path - 1);
    path[sizeof path - 1] = '\0';
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';
    f = fopen(path, "r");
    if (!f)
        return 0;
    while (fgets(line, sizeof line, f)) {
        char *t = trim(line);
        int n;
        if (*t == '[') {
            char *end = strchr(t, ']');
            if (end)
                *end = '\0';
            inside = strcasecmp(trim(t + 1), section) == 0;
            continue;
        }
        if (!inside || *t == '\0' || *t == ';')
            continue;
        n = (int)strlen(t);
        if (used + n + 2 > size)
            n = size - used - 2;
        if (n <= 0)
            break;
        memcpy(buffer + used, t, n);
        used += n;
        buffer[used++] = '\0';
    }
    fclose(f);
    buffer[used] = '\0';
    return used;
}

/* GetTimeZoneInformation: this machine's zone as the C library knows it (TZ): the bias in minutes west of UTC and
 * the two names (no transition dates); 2 while daylight saving time is in effect, 1 while standard time is, 0 when
 * the zone keeps no daylight saving time. */
typedef struct { unsigned short year, month, dayOfWeek, day, hour, minute, second, milliseconds; } SYSTEMTIME;
typedef struct {
    int Bias;
    unsigned short StandardName[32];
    SYSTEMTIME StandardDate;
    int StandardBias;
    unsigned short DaylightName[32];
    SYSTEMTIME DaylightDate;
    int DaylightBias;
} TIME_ZONE_INFORMATION;

unsigned int GetTimeZoneInformation(TIME_ZONE_INFORMATION *zone)
{
    time_t now = time(NULL);
    struct tm local;
    int i;

    tzset();
    localtime_r(&now, &local);
    memset(zone, 0, sizeof *zone);
    zone->Bias = (int)(timezone / 60);
    for (i = 0; i < 31 && tzname[0][i]; i++)
        zone->StandardName[i] = (unsigned char)tzname[0][i];
    for (i = 0; i < 31 && tzname[1][i]; i++)
        zone->DaylightName[i] = (unsigned char)tzname[1][i];
    if (!daylight)
        return 0;
    return local.tm_isdst > 0 ? 2 : 1;
}
