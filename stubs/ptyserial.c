/*
 * Stand-in for a serial port's modem lines, loaded with LD_PRELOAD under Mono.
 * Mono's SerialPort.Open reads and sets the modem lines (TIOCMGET, TIOCMSET); a pseudo-terminal
 * has none and answers "Inappropriate ioctl for device", so the stand-in stick could not be
 * opened. This library answers those two calls for such a device as a port with no lines set.
 * Build: gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!realIoctl) realIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int result = realIoctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return result;
}
