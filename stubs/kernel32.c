/* Stand-in for Windows' KERNEL32.dll under Mono on Linux: only the Sleep and
 * GetTickCount that Module1 imports. Built into libKERNEL32.so by src/LogSerial.csproj. */
#include <errno.h>
#include <stdint.h>
#include <time.h>

void Sleep(uint32_t ms)
{
    struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000L };
    while (nanosleep(&t, &t) == -1 && errno == EINTR)
        ;
}

uint32_t GetTickCount(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint32_t)((uint64_t)t.tv_sec * 1000u + (uint64_t)t.tv_nsec / 1000000u);
}
