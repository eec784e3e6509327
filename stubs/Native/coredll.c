/*
 * Stands in for the Windows CE coredll.dll functions the program calls: KernelIoControl
 * (IOCTL_HAL_GET_DEVICEID only), GetSystemPowerStatusEx / GetSystemPowerStatusEx2 and BitBlt
 * (SRCCOPY between two System.Drawing graphics). Errors go to errno, which Mono reads for
 * Marshal.GetLastWin32Error.
 */
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/utsname.h>

#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122
#define IOCTL_HAL_GET_DEVICEID 0x01010054
#define SRCCOPY 0x00CC0020

/* ---- KernelIoControl ---------------------------------------------------------------------- */

/* Reads the first line of a file into sText; returns its length (0 when unreadable). */
static size_t read_line(const char *sPath, char *sText, size_t nSize)
{
    FILE *f = fopen(sPath, "r");
    sText[0] = '\0';
    if (f == NULL)
        return 0;
    if (fgets(sText, (int)nSize, f) == NULL)
        sText[0] = '\0';
    fclose(f);
    sText[strcspn(sText, "\r\n")] = '\0';
    return strlen(sText);
}

/*
 * Fills a DEVICE_ID: dwSize, then offset/length of the preset id (the 16 bytes of the machine
 * id) and of the platform id (the system name and machine as text, e.g. "Linux_x86_64"), then
 * both ids.
 */
int KernelIoControl(int nCode, void *pIn, int nInSize, unsigned char *pOut, int nOutSize, int *pReturned)
{
    char sMachineId[64], sPlatform[160];
    unsigned char aPreset[16];
    struct utsname uts;

    if (nCode != IOCTL_HAL_GET_DEVICEID
        || (read_line("/etc/machine-id", sMachineId, sizeof(sMachineId)) != 32
            && read_line("/var/lib/dbus/machine-id", sMachineId, sizeof(sMachineId)) != 32)
        || uname(&uts) != 0)
    {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    for (int i = 0; i < 16; i++)
        sscanf(sMachineId + 2 * i, "%2hhx", &aPreset[i]);
    snprintf(sPlatform, sizeof(sPlatform), "%s_%s", uts.sysname, uts.machine);

    int32_t aHeader[5];
    aHeader[1] = sizeof(aHeader);
    aHeader[2] = sizeof(aPreset);
    aHeader[3] = aHeader[1] + aHeader[2];
    aHeader[4] = (int32_t)strlen(sPlatform);
    aHeader[0] = aHeader[3] + aHeader[4];

    if (nOutSize < aHeader[0])
    {
        if (nOutSize >= 4)
            memcpy(pOut, &aHeader[0], 4);
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memcpy(pOut, aHeader, sizeof(aHeader));
    memcpy(pOut + aHeader[1], aPreset, aHeader[2]);
    memcpy(pOut + aHeader[3], sPlatform, aHeader[4]);
    *pReturned = aHeader[0];
    return 1;
}

/* ---- GetSystemPowerStatusEx / Ex2 --------------------------------------------------------- */

/* The leading part shared by SYSTEM_POWER_STATUS_EX and SYSTEM_POWER_STATUS_EX2. */
typedef struct
{
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
    uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime;
} POWER_STATUS;

/*
 * Fills the status from /sys/class/power_supply: the first "Battery" gives the charge, a "Mains"
 * supply the AC line. A backup battery is never known. Returns 1 when a battery was found.
 */
static int read_power_status(POWER_STATUS *pStatus)
{
    char sPath[512], sText[64];
    int bBattery = 0;
    DIR *pDir;
    struct dirent *pEntry;

    memset(pStatus, 0xFF, sizeof(*pStatus));   /* 255 / 0xFFFFFFFF: unknown */
    pStatus->Reserved1 = pStatus->Reserved2 = pStatus->Reserved3 = 0;
    if ((pDir = opendir("/sys/class/power_supply")) == NULL)
        return 0;
    while ((pEntry = readdir(pDir)) != NULL)
    {
        if (pEntry->d_name[0] == '.')
            continue;
        snprintf(sPath, sizeof(sPath), "/sys/class/power_supply/%s/type", pEntry->d_name);
        read_line(sPath, sText, sizeof(sText));
        if (strcmp(sText, "Mains") == 0)
        {
            snprintf(sPath, sizeof(sPath), "/sys/class/power_supply/%s/online", pEntry->d_name);
            if (read_line(sPath, sText, sizeof(sText)) > 0)
                pStatus->ACLineStatus = (uint8_t)(sText[0] == '1');
        }
        else if (strcmp(sText, "Battery") == 0 && !bBattery)
        {
            snprintf(sPath, sizeof(sPath), "/sys/class/power_supply/%s/capacity", pEntry->d_name);
            if (read_line(sPath, sText, sizeof(sText)) > 0)
            {
                int nPercent = 0;
                sscanf(sText, "%d", &nPercent);
                pStatus->BatteryLifePercent = (uint8_t)nPercent;
                /* BATTERY_FLAG_HIGH / LOW / CRITICAL */
                pStatus->BatteryFlag = nPercent > 66 ? 1 : nPercent > 5 ? 2 : 4;
                bBattery = 1;
            }
        }
    }
    closedir(pDir);
    return bBattery;
}

uint32_t GetSystemPowerStatusEx(POWER_STATUS *pStatus, int bUpdate)
{
    return (uint32_t)read_power_status(pStatus);
}

/* Returns the number of bytes filled: the whole structure when a battery is known, else 0. */
uint32_t GetSystemPowerStatusEx2(unsigned char *pStatus, uint32_t nLen, int bUpdate)
{
    POWER_STATUS status;
    int bBattery = read_power_status(&status);

    if (nLen < sizeof(status))
        return 0;
    memset(pStatus, 0, nLen);
    memcpy(pStatus, &status, sizeof(status));
    return bBattery ? nLen : 0;
}

/* ---- BitBlt ------------------------------------------------------------------------------- */

/*
 * Under Mono, Graphics.GetHdc returns libgdiplus' GpGraphics pointer. That structure starts with
 * its backend (0 = cairo) followed by its cairo_t, so the copy is done with cairo, loaded at run
 * time so no development package is needed.
 */
typedef struct
{
    void *(*get_target)(void *);
    void *(*create)(void *);
    void (*destroy)(void *);
    int (*status)(void *);
    void (*set_source_surface)(void *, void *, double, double);
    void (*set_operator)(void *, int);
    void (*rectangle)(void *, double, double, double, double);
    void (*fill)(void *);
    void (*surface_flush)(void *);
} CAIRO;

static int load_cairo(CAIRO *pCairo)
{
    static void *hLib;
    if (hLib == NULL && (hLib = dlopen("libcairo.so.2", RTLD_NOW)) == NULL)
        return 0;
    pCairo->get_target = dlsym(hLib, "cairo_get_target");
    pCairo->create = dlsym(hLib, "cairo_create");
    pCairo->destroy = dlsym(hLib, "cairo_destroy");
    pCairo->status = dlsym(hLib, "cairo_status");
    pCairo->set_source_surface = dlsym(hLib, "cairo_set_source_surface");
    pCairo->set_operator = dlsym(hLib, "cairo_set_operator");
    pCairo->rectangle = dlsym(hLib, "cairo_rectangle");
    pCairo->fill = dlsym(hLib, "cairo_fill");
    pCairo->surface_flush = dlsym(hLib, "cairo_surface_flush");
    return pCairo->fill != NULL && pCairo->surface_flush != NULL;
}

/* The cairo_t of a libgdiplus graphics, or NULL when the handle is not a cairo graphics. */
static void *graphics_cairo(CAIRO *pCairo, void *hdc)
{
    if (hdc == NULL || *(int *)hdc != 0)
        return NULL;
    void *ct = *(void **)((char *)hdc + sizeof(void *));
    return ct != NULL && pCairo->status(ct) == 0 ? ct : NULL;
}

int BitBlt(void *hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
           void *hdcSrc, int nXSrc, int nYSrc, uint32_t nRop)
{
    CAIRO cairo;
    void *ctDest, *ctSrc;

    if (nRop != SRCCOPY || !load_cairo(&cairo)
        || (ctDest = graphics_cairo(&cairo, hdcDest)) == NULL
        || (ctSrc = graphics_cairo(&cairo, hdcSrc)) == NULL)
        return 0;

    void *pSrcSurface = cairo.get_target(ctSrc);
    void *pDestSurface = cairo.get_target(ctDest);
    /* A fresh context on the destination surface, so its graphics' transform and clip stay. */
    void *cr = cairo.create(pDestSurface);
    cairo.surface_flush(pSrcSurface);
    cairo.set_source_surface(cr, pSrcSurface, nXDest - nXSrc, nYDest - nYSrc);
    cairo.set_operator(cr, 1 /* CAIRO_OPERATOR_SOURCE */);
    cairo.rectangle(cr, nXDest, nYDest, nWidth, nHeight);
    cairo.fill(cr);
    int nStatus = cairo.status(cr);
    cairo.destroy(cr);
    cairo.surface_flush(pDestSurface);
    return nStatus == 0;
}
