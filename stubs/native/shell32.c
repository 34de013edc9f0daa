/*
 * Stand-in for shell32.dll (Windows shell API) for the program under Mono on Linux, where Mono
 * maps [DllImport("shell32.dll")] to libshell32.so in the program's folder. It exports the one
 * entry src/ calls, ExtractIcon (src/Win32.cs, used by frmConfig3's event list; CharSet.Auto, so
 * a UTF-8 path under Mono). No file on this machine holds an icon it could hand over as an icon
 * handle, so it answers NULL ("no icon found"), as Windows does for a file without icons; the
 * caller then shows its own default picture. (Windows answers 1 for a file that is no program,
 * library or icon file; under Mono that value would end the process in Bitmap.FromHicon.)
 */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT intptr_t ExtractIcon(intptr_t hInst, const char *lpszExeFileName, int nIconIndex)
{
    return 0;
}
