/* Stand-in for the modem lines of a serial printer cable. A pty has none, so Mono's
   SerialPort fails on it with "Inappropriate ioctl for device". Loaded with LD_PRELOAD into
   mono, this answers TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC where the device refuses them,
   as a cable whose printer keeps CTS, DSR and CD up. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL))
        return result;
    int *bits = arg;
    switch (request) {
    case TIOCMGET: *bits = lines; return 0;
    case TIOCMSET: lines = *bits | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
    case TIOCMBIS: lines |= *bits; return 0;
    case TIOCMBIC: lines &= ~*bits | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
    }
    return result;
}
