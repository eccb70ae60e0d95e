/* Stand-in for a serial port's modem lines, preloaded (LD_PRELOAD) into the program that opens
   the port: Mono's SerialPort reads and sets the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS,
   TIOCMBIC), which a pseudo-terminal refuses. On a terminal those four calls succeed here,
   with DSR, CTS and CD up, so the port opens, writes and reads. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && isatty(fd))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        errno = 0;
        result = 0;
    }
    return result;
}
