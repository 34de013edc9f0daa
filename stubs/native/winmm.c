/*
 * Stand-in for winmm.dll (Windows multimedia API) for the program under Mono on Linux, where Mono
 * maps [DllImport("winmm.dll")] to libwinmm.so in the program's folder. It exports the two
 * entries src/ calls (src/Win32.cs, used by TrayMenu3's MuteSound): the volume of the one
 * wave-out device, device 0, is kept and returned (both channels, low word left, high word
 * right), full at the start as on a fresh desktop.
 */
#include <pthread.h>

#define EXPORT __attribute__((visibility("default")))

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALPARAM 11

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned g_volume = 0xFFFFFFFFu;

EXPORT int waveOutGetVolume(int hwo, unsigned *pdwVolume)
{
    if (hwo != 0)
        return MMSYSERR_BADDEVICEID;
    if (!pdwVolume)
        return MMSYSERR_INVALPARAM;
    pthread_mutex_lock(&g_lock);
    *pdwVolume = g_volume;
    pthread_mutex_unlock(&g_lock);
    return MMSYSERR_NOERROR;
}

EXPORT int waveOutSetVolume(int hwo, unsigned dwVolume)
{
    if (hwo != 0)
        return MMSYSERR_BADDEVICEID;
    pthread_mutex_lock(&g_lock);
    g_volume = dwVolume;
    pthread_mutex_unlock(&g_lock);
    return MMSYSERR_NOERROR;
}
