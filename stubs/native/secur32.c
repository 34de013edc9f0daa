/*
 * Stand-in for secur32.dll (Windows security API) for the program under Mono on Linux, where
 * Mono maps [DllImport("secur32.dll")] to libsecur32.so in the program's folder. It exports the
 * one entry src/ calls, GetUserNameEx (src/Win32.cs; CharSet.Auto, so UTF-8 under Mono), and
 * answers with this machine's user (the account the program runs as) in the asked format, as for
 * a workstation with no domain: the host name stands where the domain would be.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <errno.h>
#include <pwd.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define NameSamCompatible 2
#define NameDisplay 3
#define NameUserPrincipal 8
#define ERROR_MORE_DATA 234
#define ERROR_NONE_MAPPED 1332

EXPORT int GetUserNameEx(int NameFormat, char *lpNameBuffer, unsigned *nSize)
{
    struct passwd *pw = getpwuid(geteuid());
    char host[256] = "", name[512];
    gethostname(host, sizeof host - 1);
    const char *user = pw ? pw->pw_name : "";
    switch (NameFormat) {
    case NameSamCompatible: {
        /* COMPUTER\user, the computer name being the host name's first label in capitals */
        char computer[256];
        size_t i;
        for (i = 0; host[i] && host[i] != '.' && i < sizeof computer - 1; i++)
            computer[i] = (char)toupper((unsigned char)host[i]);
        computer[i] = 0;
        snprintf(name, sizeof name, "%s\\%s", computer, user);
        break;
    }
    case NameDisplay: {
        /* the account's full name, else its user name */
        const char *gecos = pw && pw->pw_gecos ? pw->pw_gecos : "";
        size_t n = strcspn(gecos, ",");
        if (n == 0)
            snprintf(name, sizeof name, "%s", user);
        else
            snprintf(name, sizeof name, "%.*s", (int)n, gecos);
        break;
    }
    case NameUserPrincipal:
        snprintf(name, sizeof name, "%s@%s", user, host);
        break;
    default:
        errno = ERROR_NONE_MAPPED;
        return 0;
    }
    unsigned len = (unsigned)strlen(name);
    if (!nSize || !lpNameBuffer || *nSize < len + 1) {
        if (nSize)
            *nSize = len + 1;
        errno = ERROR_MORE_DATA;
        return 0;
    }
    memcpy(lpNameBuffer, name, len + 1);
    *nSize = len;
    return 1;
}
