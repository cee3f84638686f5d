/*
 * Stand-in for the four kernel32.dll entry points TimeUtility.TimeClass calls (SetSystemTime,
 * GetTimeZoneInformation, SetTimeZoneInformation, GetLastError), which Mono on Linux lacks.
 * Found through the dllmap in src/App.config. It never changes this machine's clock or zone:
 * SetSystemTime and SetTimeZoneInformation record what they are asked for in the folder that
 * TIMETRAVELER_KERNEL32 names (systemtime.log, timezone.log, timezone.bin), else on standard
 * error, and succeed. GetTimeZoneInformation returns the recorded zone, or this machine's own
 * zone from the C library while none is recorded.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct {
    int32_t Bias; uint16_t StandardName[32]; SYSTEMTIME StandardDate; int32_t StandardBias;
    uint16_t DaylightName[32]; SYSTEMTIME DaylightDate; int32_t DaylightBias;
} TIME_ZONE_INFORMATION;

static TIME_ZONE_INFORMATION recorded;
static int have_recorded;

static FILE *open_record(const char *name, const char *mode)
{
    const char *dir = getenv("TIMETRAVELER_KERNEL32");
    char path[4096];
    if (!dir || !*dir)
        return NULL;
    snprintf(path, sizeof path, "%s/%s", dir, name);
    return fopen(path, mode);
}

static void narrow(const uint16_t *wide, char *out)
{
    int i;
    for (i = 0; i < 31 && wide[i]; i++)
        out[i] = wide[i] < 128 ? (char)wide[i] : '?';
    out[i] = 0;
}

static void widen(const char *in, uint16_t *wide)
{
    int i;
    memset(wide, 0, 64);
    for (i = 0; i < 31 && in[i]; i++)
        wide[i] = (unsigned char)in[i];
}

int SetSystemTime(const SYSTEMTIME *t)
{
    FILE *f = open_record("systemtime.log", "a");
    fprintf(f ? f : stderr, "SetSystemTime %04u-%02u-%02uT%02u:%02u:%02u.%03uZ\n", t->wYear, t->wMonth, t->wDay,
            t->wHour, t->wMinute, t->wSecond, t->wMilliseconds);
    if (f)
        fclose(f);
    return 1;
}

int SetTimeZoneInformation(const TIME_ZONE_INFORMATION *tz)
{
    char std[32], dlt[32];
    FILE *f = open_record("timezone.log", "a");
    narrow(tz->StandardName, std);
    narrow(tz->DaylightName, dlt);
    fprintf(f ? f : stderr, "SetTimeZoneInformation Bias=%d StandardName=%s DaylightName=%s\n", tz->Bias, std, dlt);
    if (f)
        fclose(f);
    recorded = *tz;
    have_recorded = 1;
    if ((f = open_record("timezone.bin", "wb"))) {
        fwrite(tz, sizeof *tz, 1, f);
        fclose(f);
    }
    return 1;
}

/* The rule of the transition at t, as a SYSTEMTIME with the week of the month in wDay
   (5 = last), in the local clock time before the change (offset seconds east of UTC). */
static void rule(time_t t, long offset, SYSTEMTIME *st)
{
    time_t local = t + offset;
    struct tm tm;
    static const int days[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    gmtime_r(&local, &tm);
    memset(st, 0, sizeof *st);
    st->wMonth = tm.tm_mon + 1;
    st->wDayOfWeek = tm.tm_wday;
    st->wDay = tm.tm_mday + 7 > days[tm.tm_mon] ? 5 : (tm.tm_mday - 1) / 7 + 1;
    st->wHour = tm.tm_hour;
    st->wMinute = tm.tm_min;
}

static void local_zone(TIME_ZONE_INFORMATION *tz)
{
    time_t now = time(NULL), t, start;
    struct tm tm, prev;
    memset(tz, 0, sizeof *tz);
    tzset();
    tz->Bias = (int32_t)(timezone / 60);
    widen(tzname[0], tz->StandardName);
    widen(tzname[1], tz->DaylightName);
    localtime_r(&now, &tm);
    tm.tm_mon = 0; tm.tm_mday = 1; tm.tm_hour = 0; tm.tm_min = 0; tm.tm_sec = 0; tm.tm_isdst = -1;
    start = mktime(&tm);
    localtime_r(&start, &prev);
    for (t = start + 3600; t < start + 366 * 86400L; t += 3600) {
        localtime_r(&t, &tm);
        if (tm.tm_isdst != prev.tm_isdst) {
            time_t at = t - 3600;
            while (at < t) {       /* find the minute of the change */
                struct tm m;
                localtime_r(&at, &m);
                if (m.tm_isdst == tm.tm_isdst)
                    break;
                at += 60;
            }
            if (tm.tm_isdst > 0) {
                tz->DaylightBias = (int32_t)(-(tm.tm_gmtoff - prev.tm_gmtoff) / 60);
                rule(at, prev.tm_gmtoff, &tz->DaylightDate);
            } else
                rule(at, prev.tm_gmtoff, &tz->StandardDate);
        }
        prev = tm;
    }
}

uint64_t GetTimeZoneInformation(TIME_ZONE_INFORMATION *tz)
{
    FILE *f;
    if (!have_recorded && (f = open_record("timezone.bin", "rb"))) {
        have_recorded = fread(&recorded, sizeof recorded, 1, f) == 1;
        fclose(f);
    }
    if (have_recorded)
        *tz = recorded;
    else
        local_zone(tz);
    return tz->StandardDate.wMonth == 0 ? 0 : 1;
}

uint64_t GetLastError(void)
{
    return 0;
}
