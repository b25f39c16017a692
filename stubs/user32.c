/*
 * Stand-in for user32.dll's MessageBeep, which Mono on Linux does not have.
 * Built by stubs.targets into libuser32.so beside the program, where Mono finds it for
 * [DllImport("user32.dll")]. It makes no sound: it writes the beep type it was given to
 * standard error and returns TRUE.
 */
#include <stdio.h>

int MessageBeep(unsigned int type)
{
    fprintf(stderr, "MessageBeep(%d)\n", (int)type);
    fflush(stderr);
    return 1;
}
