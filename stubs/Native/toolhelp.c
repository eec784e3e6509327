/*
 * Stands in for the Windows CE toolhelp.dll process snapshot (CreateToolhelp32Snapshot,
 * Process32First, Process32Next, CloseToolhelp32Snapshot), listing the processes in /proc.
 * The entry is written into the caller's 564-byte PROCESSENTRY32 buffer at the Windows CE
 * offsets; the name is UTF-16LE. A Mono process is named after the .exe it runs.
 */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_NO_MORE_FILES 18
#define ENTRY_SIZE 564
#define NAME_OFFSET 36
#define NAME_CHARS 130 /* the caller decodes 260 bytes */

static void put_uint(unsigned char *pe, int nOffset, uint32_t nValue)
{
    memcpy(pe + nOffset, &nValue, 4);
}

/* Reads the process name from /proc/<pid>/cmdline: for mono, the first argument that is not an
 * option (the assembly), otherwise argv[0]; kernel threads have no cmdline and use comm. */
static void read_name(const char *sPid, char *sName, size_t nSize)
{
    char sPath[300], aCmd[4096];
    size_t nLen = 0;
    FILE *f;

    sName[0] = '\0';
    snprintf(sPath, sizeof(sPath), "/proc/%s/cmdline", sPid);
    if ((f = fopen(sPath, "rb")) != NULL)
    {
        nLen = fread(aCmd, 1, sizeof(aCmd) - 1, f);
        fclose(f);
    }
    aCmd[nLen] = '\0';

    const char *sArg = aCmd;
    const char *sBase = strrchr(aCmd, '/') ? strrchr(aCmd, '/') + 1 : aCmd;
    if (strncmp(sBase, "mono", 4) == 0)
    {
        for (const char *p = aCmd + strlen(aCmd) + 1; p < aCmd + nLen; p += strlen(p) + 1)
        {
            if (*p != '-')
            {
                sArg = p;
                break;
            }
        }
    }
    if (*sArg != '\0')
    {
        const char *sSlash = strrchr(sArg, '/');
        snprintf(sName, nSize, "%s", sSlash ? sSlash + 1 : sArg);
        return;
    }

    snprintf(sPath, sizeof(sPath), "/proc/%s/comm", sPid);
    if ((f = fopen(sPath, "r")) != NULL)
    {
        if (fgets(sName, (int)nSize, f) != NULL)
            sName[strcspn(sName, "\n")] = '\0';
        fclose(f);
    }
}

/* Reads the parent id and thread count from /proc/<pid>/stat (fields 4 and 20). */
static void read_stat(const char *sPid, uint32_t *pParent, uint32_t *pThreads)
{
    char sPath[300], sStat[1024];
    FILE *f;

    *pParent = 0;
    *pThreads = 0;
    snprintf(sPath, sizeof(sPath), "/proc/%s/stat", sPid);
    if ((f = fopen(sPath, "r")) == NULL)
        return;
    if (fgets(sStat, sizeof(sStat), f) != NULL)
    {
        /* The command field may hold spaces, so parsing starts after its closing ')'. */
        char *p = strrchr(sStat, ')');
        if (p != NULL)
            sscanf(p + 1, " %*c %u %*d %*d %*d %*d %*u %*u %*u %*u %*u %*u %*u %*d %*d %*d %*d %u",
                   pParent, pThreads);
    }
    fclose(f);
}

void *CreateToolhelp32Snapshot(uint32_t nFlags, uint32_t nProcessId)
{
    DIR *pDir = opendir("/proc");
    return pDir ? (void *)pDir : (void *)(intptr_t)-1;
}

int CloseToolhelp32Snapshot(void *hSnapshot)
{
    return closedir((DIR *)hSnapshot) == 0;
}

int Process32Next(void *hSnapshot, unsigned char *pe)
{
    struct dirent *pEntry;

    while ((pEntry = readdir((DIR *)hSnapshot)) != NULL)
    {
        if (!isdigit((unsigned char)pEntry->d_name[0]))
            continue;

        char sName[NAME_CHARS];
        uint32_t nParent, nThreads;
        read_name(pEntry->d_name, sName, sizeof(sName));
        read_stat(pEntry->d_name, &nParent, &nThreads);

        memset(pe + 4, 0, ENTRY_SIZE - 4);
        put_uint(pe, 4, 1);                                         /* cntUsage */
        put_uint(pe, 8, (uint32_t)strtoul(pEntry->d_name, NULL, 10)); /* th32ProcessID */
        put_uint(pe, 20, nThreads);                                 /* cntThreads */
        put_uint(pe, 24, nParent);                                  /* th32ParentProcessID */
        /* szExeFile: one UTF-16LE unit per byte; names are ASCII file names. */
        for (int i = 0; sName[i] != '\0'; i++)
            pe[NAME_OFFSET + 2 * i] = (unsigned char)sName[i];
        return 1;
    }
    errno = ERROR_NO_MORE_FILES;
    return 0;
}

int Process32First(void *hSnapshot, unsigned char *pe)
{
    rewinddir((DIR *)hSnapshot);
    return Process32Next(hSnapshot, pe);
}
