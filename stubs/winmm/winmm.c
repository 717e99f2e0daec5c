/* Stand-in for the sound device behind Windows' winmm.dll: the wave-out volume, with the left
 * channel in the low 16 bits and the right in the high 16 bits. It starts at half volume. */
#include <stdint.h>
#include <stdio.h>

static uint32_t volume = 0x7FFF7FFF;

int waveOutGetVolume(void *hwo, uint32_t *dwVolume)
{
    *dwVolume = volume;
    return 0;
}

int waveOutSetVolume(void *hwo, uint32_t dwVolume)
{
    volume = dwVolume;
    printf("volume: left %u, right %u\n", dwVolume & 0xFFFF, dwVolume >> 16);
    fflush(stdout);
    return 0;
}
