/*
 * Stand-in for dwmapi.dll (Windows desktop window manager API) for the program under Mono on
 * Linux, where Mono maps [DllImport("dwmapi.dll")] to libdwmapi.so in the program's folder. It
 * exports the one entry src/ calls (src/Win32.cs): desktop composition is on, as it always is on
 * a current Windows desktop.
 */
#define EXPORT __attribute__((visibility("default")))

#define S_OK 0
#define E_INVALIDARG ((int)0x80070057)

EXPORT int DwmIsCompositionEnabled(int *pfEnabled)
{
    if (!pfEnabled)
        return E_INVALIDARG;
    *pfEnabled = 1;
    return S_OK;
}
