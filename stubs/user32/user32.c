/* Stand-in for the three Windows calls that exe_awake makes (user32 EnumThreadWindows and
   SetForegroundWindow, Kernel32 GetCurrentThreadId). The game has one window per thread: its
   handle is the thread id. Built into libuser32.dll.so and libKernel32.dll.so, the names the .NET
   runtime looks for when a script imports "user32.dll" and "Kernel32.dll". */
#define _GNU_SOURCE
#include <unistd.h>
#include <sys/syscall.h>
#include <stdint.h>

typedef int (*EnumThreadDelegate)(intptr_t hWnd, intptr_t lParam);

int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }

int EnumThreadWindows(int threadId, EnumThreadDelegate callback, intptr_t lParam)
{
    callback((intptr_t)threadId, lParam);
    return 1;
}

int SetForegroundWindow(intptr_t hWnd) { return hWnd != 0; }
