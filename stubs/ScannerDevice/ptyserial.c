/* Part of the scanner stand-in (scanner_device.py): preloaded into Mono (LD_PRELOAD) so that SerialPort
 * can open the stand-in's pseudo-terminal. Mono 6.8 sets DTR/RTS on every open with TIOCMGET/TIOCMSET,
 * which a pty refuses (ENOTTY); a pty has no modem lines, so those calls are answered as done with
 * all lines low. Every other ioctl, and these on real serial ports, go to the C library unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
