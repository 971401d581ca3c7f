/*
 * Stand-in for the Windows user32 and winspool functions that HomeTaxMaster imports.
 * Mono maps "user32" and "Winspool.drv" to this library through <dllmap> in HomeTaxMaster.exe.config.
 * There is no Windows desktop here: it finds no windows and posts nothing; RegisterWindowMessage gives
 * every process the same id for the same name, in the range Windows uses for registered messages.
 */
#include <stdint.h>

int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    while (name && *name)
        hash = (hash ^ (unsigned char)*name++) * 16777619u;
    return 0xC000 + (int)(hash % 0x4000);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

int SetDefaultPrinter(const char *printerName)
{
    return 0;
}
