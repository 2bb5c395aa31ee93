/* Loaded with LD_PRELOAD under Mono so that SerialPort can open the unit stand-in's
 * pseudo-terminal: Mono sets the DTR/RTS modem lines with TIOCMGET/TIOCMSET, which a
 * pseudo-terminal refuses with ENOTTY. Those four modem-line requests succeed here where the
 * real call fails with ENOTTY (TIOCMGET then reports no lines); every other call is unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
