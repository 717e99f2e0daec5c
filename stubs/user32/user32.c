/* Stand-in for the keyboard input of Windows' user32.dll: SendInput prints each key event that it
 * is given instead of pressing the key. Each INPUT is cbSize bytes: its type, then the KEYBDINPUT at
 * a pointer's alignment (offset 4 in a 32-bit process, 8 in a 64-bit one), which holds the
 * virtual-key code first and the flags 4 bytes after it. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define KEYEVENTF_KEYUP 0x0002

unsigned int SendInput(unsigned int nInputs, const unsigned char *pInputs, int cbSize)
{
    unsigned int i;
    const size_t ki = sizeof(void *);
    for (i = 0; i < nInputs; i++)
    {
        uint16_t wVk;
        uint32_t dwFlags;
        memcpy(&wVk, pInputs + i * cbSize + ki, sizeof wVk);
        memcpy(&dwFlags, pInputs + i * cbSize + ki + 4, sizeof dwFlags);
        printf("key 0x%02X %s\n", wVk, (dwFlags & KEYEVENTF_KEYUP) ? "up" : "down");
    }
    fflush(stdout);
    return nInputs;
}

void *GetMessageExtraInfo(void)
{
    return 0;
}
