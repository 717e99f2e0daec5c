/* Stand-in for the keyboard input of Windows' user32.dll: SendInput prints each key event that it
 * is given instead of pressing the key. Each INPUT is cbSize bytes: its type, then at offset 4 the
 * KEYBDINPUT's virtual-key code and at offset 8 its flags. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define KEYEVENTF_KEYUP 0x0002

unsigned int SendInput(unsigned int nInputs, const unsigned char *pInputs, int cbSize)
{
    unsigned int i;
    for (i = 0; i < nInputs; i++)
    {
        uint16_t wVk;
        uint32_t dwFlags;
        memcpy(&wVk, pInputs + i * cbSize + 4, sizeof wVk);
        memcpy(&dwFlags, pInputs + i * cbSize + 8, sizeof dwFlags);
        printf("key 0x%02X %s\n", wVk, (dwFlags & KEYEVENTF_KEYUP) ? "up" : "down");
    }
    fflush(stdout);
    return nInputs;
}

void *GetMessageExtraInfo(void)
{
    return 0;
}
