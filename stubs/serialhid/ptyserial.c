/*
 * Part of the serial keyboard / mouse device stand-in (serialhid.py): lets Mono open its pseudo-terminal as
 * a serial port. Mono 6.8's SerialPort sets the DTR / RTS lines on open; a pseudo-terminal has no modem
 * lines and this kernel answers ENOTTY, which that Mono takes for an error (it passes only EINVAL). Loaded
 * with LD_PRELOAD, it answers those modem-line requests as a port without lines would: all lines off.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
