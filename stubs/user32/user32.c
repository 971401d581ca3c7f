/*
 * Stand-in for the Windows user32 and winspool functions that HomeTaxMaster imports.
 * Mono maps "user32" and "Winspool.drv" to this library through <dllmap> in HomeTaxMaster.exe.config.
 * There is no Windows desktop here: it finds no windows (FindWindow gives 0, the Enum functions call
 * back for none), sends and posts nothing, and the mouse and keyboard functions do nothing;
 * RegisterWindowMessage gives every process the same id for the same name, in the range Windows uses for
 * registered messages.
 */
#include <stdint.h>
#include <stddef.h>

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

int SetForegroundWindow(void *hwnd) { return 0; }
int SetCursorPos(int x, int y) { return 0; }
void mouse_event(int flags, int dx, int dy, int data, void *extra) { }
void keybd_event(unsigned char vk, unsigned char scan, int flags, void *extra) { }
void *FindWindow(const void *className, const void *windowName) { return NULL; }
int EnumWindows(void *callback, void *lparam) { return 1; }
int EnumChildWindows(void *parent, void *callback, void *lparam) { return 1; }
int IsWindowVisible(void *hwnd) { return 0; }
void *GetDlgItem(void *dialog, int id) { return NULL; }
void *SendMessage(void *hwnd, int msg, void *wparam, const void *lparam) { return NULL; }

/* Window and class names: the empty string (UTF-16). */
int GetWindowText(void *hwnd, uint16_t *text, int max)
{
    if (max > 0)
        text[0] = 0;
    return 0;
}

int GetClassName(void *hwnd, uint16_t *name, int max)
{
    return GetWindowText(hwnd, name, max);
}
