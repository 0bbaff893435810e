/* Stand-in for the modem lines of a serial printer cable. A pty has none, so Mono's
   SerialPort fails on it with "Inappropriate ioctl for device". Loaded with LD_PRELOAD into
   mono, this answers TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC where the device refuses them,
   as a cable whose printer keeps CTS, DSR and CD up. It also answers TIOCGSERIAL and
   TIOCSSERIAL, which Mono uses for a baud rate that has no Bxxx constant, as a 16550 port.
   A pty always keeps 8 bits and no parity, and glibc's tcsetattr then reports EINVAL: such a
   tcsetattr is tried once more with the device's own CSIZE, PARENB and PARODD bits, so the
   program's choice counts as taken. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <linux/serial.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

static int lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
static struct serial_struct serial = { .type = PORT_16550A, .baud_base = 115200 };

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
    case TIOCGSERIAL: *(struct serial_struct *)arg = serial; return 0;
    case TIOCSSERIAL: serial = *(struct serial_struct *)arg; return 0;
    }
    return result;
}

int tcsetattr(int fd, int action, const struct termios *wanted)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int result = real_tcsetattr(fd, action, wanted);
    struct termios kept, retry = *wanted;
    if (result == 0 || errno != EINVAL || tcgetattr(fd, &kept) != 0)
        return result;
    tcflag_t device_bits = CSIZE | PARENB | PARODD;
    retry.c_cflag = (retry.c_cflag & ~device_bits) | (kept.c_cflag & device_bits);
    return real_tcsetattr(fd, action, &retry);
}
