/*
 * Stand-in for user32.dll (the Windows window-manager and input API) for the program under Mono
 * on Linux, where Mono maps [DllImport("user32.dll")] / ("user32") to libuser32.so in the
 * program's folder. It exports exactly the entries src/ calls: those of src/Win32.cs and the
 * DllImports in Chat3.cs, ctlCallPreview3.cs, ctlMessagePreview.Designer.cs, ctlMessage3TM.cs,
 * ctlMessage4.cs, ctlTextBoxFocusBorder.cs, frmSessionStatusPopout.cs and modDialing.cs. Each
 * answers as Windows does on a desktop with nothing else on it:
 *  - the desktop is the X display the program runs on (Xvfb); a window handle is an X window id,
 *    as Mono's Control.Handle is, and the root window is the desktop window;
 *  - calls on the program's own windows reach Mono's Windows Forms (ShowWindow, SendMessage,
 *    SetWindowPos, SetForegroundWindow, GetForegroundWindow, GetWindowText), through the Mono
 *    runtime this library is loaded into;
 *  - hotkeys and keyboard hooks register and unregister, but no key ever triggers them; synthesized
 *    key presses (keybd_event) have no other program to go to;
 *  - the clipboard sequence number counts each new owner of the X CLIPBOARD selection.
 * X and Mono are reached with dlopen/dlsym, so the library builds with gcc and libc alone and
 * still answers (without windows) where no display or no Mono is there.
 * Strings: CharSet.Auto and Ansi mean UTF-8 under Mono on Linux, so the text entries take char*.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_INVALID_HOOK_HANDLE 1404
#define ERROR_HOTKEY_ALREADY_REGISTERED 1409
#define ERROR_HOTKEY_NOT_REGISTERED 1419
#define MOD_NOREPEAT 0x4000
#define SW_HIDE 0
#define SW_SHOWNOACTIVATE 4
#define HWND_TOPMOST (-1)
#define HWND_NOTOPMOST (-2)
#define GWL_STYLE (-16)

typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;

/* Recursive: a managed call made while it is held may come back into this library. */
static pthread_mutex_t g_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

/* ------------------------------------------------------------------------------------------ */
/* X display (libX11 and libXfixes, loaded at first use)                                       */
/* ------------------------------------------------------------------------------------------ */

typedef unsigned long XID;
typedef struct {
    int type;
    void *display;
    XID resourceid;
    unsigned long serial;
    unsigned char error_code, request_code, minor_code;
} XErrorEvent;
typedef struct {
    int x, y, width, height, border_width, depth;
    void *visual;
    XID root;
    int class_, bit_gravity, win_gravity, backing_store;
    unsigned long backing_planes, backing_pixel;
    int save_under;
    XID colormap;
    int map_installed, map_state;
    long all_event_masks, your_event_mask, do_not_propagate_mask;
    int override_redirect;
    void *screen;
} XWindowAttributes;
typedef union { int type; long pad[24]; } XEvent;
typedef int (*XErrorHandler)(void *, XErrorEvent *);

static struct {
    void *(*OpenDisplay)(const char *);
    XID (*DefaultRootWindow)(void *);
    int (*Synchronize)(void *, int);
    XErrorHandler (*SetErrorHandler)(XErrorHandler);
    int (*Sync)(void *, int);
    int (*QueryTree)(void *, XID, XID *, XID *, XID **, unsigned *);
    int (*GetWindowAttributes)(void *, XID, XWindowAttributes *);
    int (*TranslateCoordinates)(void *, XID, XID, int, int, int *, int *, XID *);
    int (*Free)(void *);
    XID (*InternAtom)(void *, const char *, int);
    int (*Pending)(void *);
    int (*NextEvent)(void *, XEvent *);
    int (*GetWindowProperty)(void *, XID, XID, long, long, int, XID, XID *, int *,
                             unsigned long *, unsigned long *, unsigned char **);
    int (*SetInputFocus)(void *, XID, int, unsigned long);
    int (*FixesQueryExtension)(void *, int *, int *);
    int (*FixesQueryVersion)(void *, int *, int *);
    void (*FixesSelectSelectionInput)(void *, XID, XID, unsigned long);
} X;

static void *x_dpy;
static XID x_root;
static int x_tried;
static int x_fixes_event = -1;
static int x_error;

static void *sym(void *lib, const char *name)
{
    return lib ? dlsym(lib, name) : NULL;
}

/* Opens this library's own connection to the display named by $DISPLAY. */
static int x_open_locked(void);

static int x_open(void)
{
    pthread_mutex_lock(&g_lock);
    int ok = x_open_locked();
    pthread_mutex_unlock(&g_lock);
    return ok;
}

static int x_open_locked(void)
{
    if (x_tried)
        return x_dpy != NULL;
    x_tried = 1;
    void *lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    X.OpenDisplay = sym(lib, "XOpenDisplay");
    X.DefaultRootWindow = sym(lib, "XDefaultRootWindow");
    X.Synchronize = sym(lib, "XSynchronize");
    X.SetErrorHandler = sym(lib, "XSetErrorHandler");
    X.Sync = sym(lib, "XSync");
    X.QueryTree = sym(lib, "XQueryTree");
    X.GetWindowAttributes = sym(lib, "XGetWindowAttributes");
    X.TranslateCoordinates = sym(lib, "XTranslateCoordinates");
    X.Free = sym(lib, "XFree");
    X.InternAtom = sym(lib, "XInternAtom");
    X.Pending = sym(lib, "XPending");
    X.NextEvent = sym(lib, "XNextEvent");
    X.GetWindowProperty = sym(lib, "XGetWindowProperty");
    X.SetInputFocus = sym(lib, "XSetInputFocus");
    if (!X.OpenDisplay || !X.GetWindowProperty || !getenv("DISPLAY"))
        return 0;
    x_dpy = X.OpenDisplay(NULL);
    if (!x_dpy)
        return 0;
    /* Requests go out at once, so drawing through GetWindowDC shows without a flush. */
    X.Synchronize(x_dpy, 1);
    x_root = X.DefaultRootWindow(x_dpy);

    void *fixes = dlopen("libXfixes.so.3", RTLD_NOW);
    X.FixesQueryExtension = sym(fixes, "XFixesQueryExtension");
    X.FixesQueryVersion = sym(fixes, "XFixesQueryVersion");
    X.FixesSelectSelectionInput = sym(fixes, "XFixesSelectSelectionInput");
    int ev, err, major = 5, minor = 0;
    if (X.FixesQueryExtension && X.FixesQueryExtension(x_dpy, &ev, &err) &&
        X.FixesQueryVersion(x_dpy, &major, &minor)) {
        /* XFixesSetSelectionOwnerNotifyMask: one event per new owner of CLIPBOARD. */
        X.FixesSelectSelectionInput(x_dpy, x_root, X.InternAtom(x_dpy, "CLIPBOARD", 0), 1);
        x_fixes_event = ev; /* XFixesSelectionNotify is event 0 of the extension */
    }
    return 1;
}

static XErrorHandler x_prev_handler;

static int x_on_error(void *display, XErrorEvent *e)
{
    if (display == x_dpy) {
        x_error = e->error_code;
        return 0;
    }
    return x_prev_handler ? x_prev_handler(display, e) : 0;
}

/* A window that no longer exists gives an X error; these two catch it instead of the process
 * ending. Called with g_lock held. */
static void x_guard(void)
{
    x_error = 0;
    x_prev_handler = X.SetErrorHandler(x_on_error);
}

static int x_unguard(void)
{
    X.Sync(x_dpy, 0);
    X.SetErrorHandler(x_prev_handler);
    return x_error == 0;
}

static XID x_parent(XID w)
{
    XID root = 0, parent = 0, *children = NULL;
    unsigned n = 0;
    if (!X.QueryTree(x_dpy, w, &root, &parent, &children, &n))
        return 0;
    if (children)
        X.Free(children);
    return parent;
}

/* ------------------------------------------------------------------------------------------ */
/* Mono's Windows Forms (the program's own windows)                                            */
/* ------------------------------------------------------------------------------------------ */

static struct {
    void *(*image_loaded)(const char *);
    void *(*class_from_name)(void *, const char *, const char *);
    void *(*get_method)(void *, const char *, int);
    void *(*runtime_invoke)(void *, void *, void **, void **);
    void *(*object_unbox)(void *);
    void *(*virtual_method)(void *, void *);
    char *(*string_to_utf8)(void *);
    void (*free)(void *);
} M;

static struct {
    void *get_handle_from_window, *send_message, *set_topmost, *get_active, *activate, *get_focus;
    void *from_handle, *get_visible, *set_visible, *set_visible_core, *get_text, *vscroll;
    void *text_box_base;
} F;

static void *(*field_from_name)(void *, const char *);
static void (*field_get_value)(void *, void *, void *);

static int swf_ready_locked(void);

static int swf_ready(void)
{
    if (F.send_message)
        return 1;
    pthread_mutex_lock(&g_lock);
    int ok = swf_ready_locked();
    pthread_mutex_unlock(&g_lock);
    return ok;
}

static int swf_ready_locked(void)
{
    if (F.send_message)
        return 1;
    if (!M.image_loaded) {
        M.image_loaded = dlsym(RTLD_DEFAULT, "mono_image_loaded");
        M.class_from_name = dlsym(RTLD_DEFAULT, "mono_class_from_name");
        M.get_method = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
        M.runtime_invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
        M.object_unbox = dlsym(RTLD_DEFAULT, "mono_object_unbox");
        M.virtual_method = dlsym(RTLD_DEFAULT, "mono_object_get_virtual_method");
        M.string_to_utf8 = dlsym(RTLD_DEFAULT, "mono_string_to_utf8");
        M.free = dlsym(RTLD_DEFAULT, "mono_free");
        field_from_name = dlsym(RTLD_DEFAULT, "mono_class_get_field_from_name");
        field_get_value = dlsym(RTLD_DEFAULT, "mono_field_get_value");
    }
    if (!M.image_loaded || !M.class_from_name || !M.get_method || !M.runtime_invoke || !M.object_unbox ||
        !M.virtual_method || !M.string_to_utf8 || !M.free || !field_from_name || !field_get_value)
        return 0;
    void *img = M.image_loaded("System.Windows.Forms");
    if (!img)
        return 0; /* Windows Forms not loaded (yet): the process has no windows */
    void *xplat = M.class_from_name(img, "System.Windows.Forms", "XplatUI");
    void *hwnd = M.class_from_name(img, "System.Windows.Forms", "Hwnd");
    void *control = M.class_from_name(img, "System.Windows.Forms", "Control");
    F.text_box_base = M.class_from_name(img, "System.Windows.Forms", "TextBoxBase");
    if (!xplat || !hwnd || !control || !F.text_box_base)
        return 0;
    F.get_handle_from_window = M.get_method(hwnd, "GetHandleFromWindow", 1);
    F.set_topmost = M.get_method(xplat, "SetTopmost", 2);
    F.get_active = M.get_method(xplat, "GetActive", 0);
    F.get_focus = M.get_method(xplat, "GetFocus", 0);
    F.activate = M.get_method(xplat, "Activate", 1);
    F.from_handle = M.get_method(control, "FromHandle", 1);
    F.get_visible = M.get_method(control, "get_Visible", 0);
    F.set_visible = M.get_method(control, "set_Visible", 1);
    F.set_visible_core = M.get_method(control, "SetVisibleCore", 1);
    F.get_text = M.get_method(control, "get_Text", 0);
    F.vscroll = field_from_name(F.text_box_base, "vscroll");
    void *send = M.get_method(xplat, "SendMessage", 4);
    if (!F.get_handle_from_window || !F.set_topmost || !F.get_active || !F.activate || !F.get_focus ||
        !F.from_handle || !F.get_visible || !F.set_visible || !F.set_visible_core || !F.get_text || !send)
        return 0;
    F.send_message = send;
    return 1;
}

/* Runs a managed method; a managed exception counts as no answer (NULL). */
static void *invoke(void *method, void *obj, void **args)
{
    void *exc = NULL;
    void *res = M.runtime_invoke(method, obj, args, &exc);
    return exc ? NULL : res;
}

static intptr_t unbox_ptr(void *boxed)
{
    return boxed ? *(intptr_t *)M.object_unbox(boxed) : 0;
}

/* The Control.Handle of the program's window that X window w belongs to, or 0. */
static intptr_t swf_handle(intptr_t w)
{
    /* Mono keeps the root window too; it is the desktop, not one of the program's windows. */
    if (!w || !swf_ready() || (x_open() && w == (intptr_t)x_root))
        return 0;
    void *args[] = { &w };
    return unbox_ptr(invoke(F.get_handle_from_window, NULL, args));
}

static void *swf_control(intptr_t h)
{
    void *args[] = { &h };
    return invoke(F.from_handle, NULL, args);
}

static int swf_get_bool(void *obj, void *method)
{
    void *res = invoke(M.virtual_method(obj, method), obj, NULL);
    return res ? *(uint8_t *)M.object_unbox(res) : 0;
}

/* A handle arrives as an int or an IntPtr; X window ids fit in 32 bits. */
static intptr_t hwnd_of(intptr_t h)
{
    return (intptr_t)(uint32_t)h;
}

/* ------------------------------------------------------------------------------------------ */
/* Windows                                                                                     */
/* ------------------------------------------------------------------------------------------ */

static intptr_t send_message(intptr_t hWnd, unsigned msg, intptr_t wParam, intptr_t lParam)
{
    intptr_t h = swf_handle(hwnd_of(hWnd));
    if (!h)
        return 0;
    int32_t m = (int32_t)msg;
    void *args[] = { &h, &m, &wParam, &lParam };
    return unbox_ptr(invoke(F.send_message, NULL, args));
}

/* Win32.SendMessage(int, int, int, int); Chat3, ctlCallPreview3, ctlMessagePreview,
 * frmSessionStatusPopout (an LPWStr lParam: its pointer is passed on as it is). */
EXPORT intptr_t SendMessage(intptr_t hWnd, unsigned msg, intptr_t wParam, intptr_t lParam)
{
    /* An int argument arrives zero-extended; a negative one (-1, 0xC0000000 + n) is made a
     * negative LPARAM again. A string's pointer has bits above the low 32 and stays as it is. */
    if (((uint64_t)lParam >> 32) == 0)
        lParam = (int32_t)lParam;
    return send_message(hWnd, msg, (intptr_t)(int32_t)wParam, lParam);
}

/* Win32.SendMessageW(IntPtr, int, IntPtr, IntPtr). */
EXPORT intptr_t SendMessageW(intptr_t hWnd, unsigned msg, intptr_t wParam, intptr_t lParam)
{
    return send_message(hWnd, msg, wParam, lParam);
}

/* Shows or hides one of the program's windows as Windows Forms does it (Visible); returns
 * whether it was visible before. SW_SHOWNOACTIVATE shows it as Windows does, leaving the active
 * window and the keyboard focus where they are: through Control's own SetVisibleCore, without a
 * form's override of it, which gives the form's first control the focus (on Windows a form only
 * hears of the shown window, by WM_SHOWWINDOW, as Mono's does here). */
EXPORT int ShowWindow(intptr_t hWnd, int nCmdShow)
{
    intptr_t h = swf_handle(hwnd_of(hWnd));
    void *control = h ? swf_control(h) : NULL;
    if (!control)
        return 0;
    int was = swf_get_bool(control, F.get_visible);
    uint8_t show = nCmdShow != SW_HIDE;
    if (show != was) {
        void *args[] = { &show };
        invoke(nCmdShow == SW_SHOWNOACTIVATE ? F.set_visible_core : M.virtual_method(control, F.set_visible), control, args);
    }
    return was;
}

/* Only the z-order part is ever asked for (SWP_NOMOVE|SWP_NOSIZE): HWND_TOPMOST and
 * HWND_NOTOPMOST set or clear topmost; another place in the z-order changes nothing here. */
EXPORT int SetWindowPos(intptr_t hWnd, intptr_t hWndInsertAfter, int X_, int Y, int cx, int cy, int uFlags)
{
    intptr_t h = swf_handle(hwnd_of(hWnd));
    if (!h) {
        errno = ERROR_INVALID_WINDOW_HANDLE;
        return 0;
    }
    int after = (int32_t)hWndInsertAfter;
    if (after == HWND_TOPMOST || after == HWND_NOTOPMOST) {
        uint8_t top = after == HWND_TOPMOST;
        void *args[] = { &h, &top };
        invoke(F.set_topmost, NULL, args);
    }
    return 1;
}

/* The mouse is captured only while a button is held in Mono's own handling. */
EXPORT int ReleaseCapture(void)
{
    return 1;
}

/* No taskbar here to flash: answers "was not flashing". */
EXPORT int FlashWindow(intptr_t hWnd, int bInvert)
{
    return 0;
}

EXPORT int GetForegroundWindow(void)
{
    if (!swf_ready())
        return 0;
    return (int)unbox_ptr(invoke(F.get_active, NULL, NULL));
}

/* The foreground window also takes the keyboard focus, as on Windows. With no window manager on
 * the display, Mono's activation request goes unanswered and GetForegroundWindow (Mono's
 * GetActive) falls back to the X input focus, so the focus is set here too (reverting to the
 * pointer root, the display's start state, when the window goes). */
EXPORT int SetForegroundWindow(intptr_t hWnd)
{
    intptr_t h = swf_handle(hwnd_of(hWnd));
    if (!h)
        return 0;
    void *args[] = { &h };
    invoke(F.activate, NULL, args);
    pthread_mutex_lock(&g_lock);
    if (x_open() && X.SetInputFocus) {
        x_guard();
        X.SetInputFocus(x_dpy, (XID)hwnd_of(hWnd), 1 /* RevertToPointerRoot */, 0 /* CurrentTime */);
        x_unguard();
    }
    pthread_mutex_unlock(&g_lock);
    return 1;
}

typedef struct {
    int cbSize, flags;
    intptr_t hwndActive, hwndFocus, hwndCapture, hwndMenuOwner, hwndMoveSize, hwndCaret;
    RECT rcCaret;
} GUITHREADINFO;

/* modDialing. The GUI state of the foreground thread (idThread 0; the program's windows all
 * belong to its first thread): its active window and the control with the keyboard focus. Fails
 * while no window of the program is in the foreground. */
EXPORT int GetGUIThreadInfo(int idThread, GUITHREADINFO *gui)
{
    if (!gui || gui->cbSize != (int)sizeof(GUITHREADINFO)) {
        errno = 87; /* ERROR_INVALID_PARAMETER */
        return 0;
    }
    intptr_t active = GetForegroundWindow();
    if (!active)
        return 0;
    memset((char *)gui + 2 * sizeof(int), 0, sizeof(GUITHREADINFO) - 2 * sizeof(int));
    gui->hwndActive = active;
    gui->hwndFocus = unbox_ptr(invoke(F.get_focus, NULL, NULL));
    return 1;
}

/* The deepest shown window at the point; the desktop (root window) where there is none. */
EXPORT intptr_t WindowFromPoint(POINT pt)
{
    pthread_mutex_lock(&g_lock);
    intptr_t found = 0;
    if (x_open()) {
        x_guard();
        XID w = x_root;
        int px = pt.x, py = pt.y;
        for (;;) {
            XID root, parent, *children = NULL, next = 0;
            unsigned n = 0;
            if (!X.QueryTree(x_dpy, w, &root, &parent, &children, &n))
                break;
            /* children come bottom first */
            for (int i = (int)n - 1; i >= 0 && !next; i--) {
                XWindowAttributes a;
                if (X.GetWindowAttributes(x_dpy, children[i], &a) && a.map_state == 2 /* IsViewable */ &&
                    px >= a.x && py >= a.y && px < a.x + a.width + 2 * a.border_width &&
                    py < a.y + a.height + 2 * a.border_width) {
                    next = children[i];
                    px -= a.x + a.border_width;
                    py -= a.y + a.border_width;
                }
            }
            if (children)
                X.Free(children);
            if (!next)
                break;
            w = next;
        }
        x_unguard();
        found = (intptr_t)w;
    }
    pthread_mutex_unlock(&g_lock);
    intptr_t h = swf_handle(found);
    return h ? h : found;
}

/* The parent window of a child window; 0 for a top-level window and for the desktop. */
EXPORT intptr_t GetParent(intptr_t hWnd)
{
    intptr_t w = hwnd_of(hWnd);
    intptr_t own = swf_handle(w);
    intptr_t result = 0;
    pthread_mutex_lock(&g_lock);
    if (x_open() && w != (intptr_t)x_root) {
        x_guard();
        XID p = x_parent((XID)w);
        /* Mono draws a window's frame in an X window around it: skip that one. */
        if (own && p && swf_handle((intptr_t)p) == own)
            p = x_parent(p);
        if (!x_unguard() || p == x_root)
            p = 0;
        result = (intptr_t)p;
    }
    pthread_mutex_unlock(&g_lock);
    if (!result)
        return 0;
    intptr_t h = swf_handle(result);
    /* A window whose parent is not the program's is a top-level one (e.g. in a frame). */
    return own ? h : result;
}

/* The window's rectangle in screen coordinates, frame included. */
EXPORT int GetWindowRect(intptr_t hWnd, RECT *lpRect)
{
    intptr_t w = hwnd_of(hWnd);
    intptr_t own = swf_handle(w);
    int ok = 0;
    pthread_mutex_lock(&g_lock);
    if (x_open() && w) {
        x_guard();
        XID target = (XID)w, p;
        if (own && (p = x_parent(target)) && swf_handle((intptr_t)p) == own)
            target = p;
        XWindowAttributes a;
        int x = 0, y = 0;
        XID child;
        if (X.GetWindowAttributes(x_dpy, target, &a) &&
            X.TranslateCoordinates(x_dpy, target, x_root, 0, 0, &x, &y, &child)) {
            lpRect->left = x;
            lpRect->top = y;
            lpRect->right = x + a.width;
            lpRect->bottom = y + a.height;
        }
        ok = x_unguard();
    }
    pthread_mutex_unlock(&g_lock);
    if (!ok)
        errno = ERROR_INVALID_WINDOW_HANDLE;
    return ok;
}

/* Copies a UTF-8 text into a buffer of nMax bytes (ending NUL included), without cutting a
 * character; returns the bytes copied. */
static int copy_text(const char *text, char *buf, int nMax)
{
    if (!buf || nMax <= 0)
        return 0;
    int n = (int)strlen(text);
    if (n > nMax - 1) {
        n = nMax - 1;
        while (n > 0 && ((unsigned char)text[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(buf, text, n);
    buf[n] = 0;
    return n;
}

/* The X window's own class (WM_CLASS); the desktop's class is "#32769". Mono's windows carry
 * none, so they answer "". */
EXPORT int GetClassName(intptr_t hWnd, char *lpClassName, int nMaxCount)
{
    intptr_t w = hwnd_of(hWnd);
    char cls[256] = "";
    pthread_mutex_lock(&g_lock);
    if (x_open()) {
        if (w == (intptr_t)x_root) {
            strcpy(cls, "#32769");
        } else {
            XID type;
            int format;
            unsigned long n, after;
            unsigned char *data = NULL;
            x_guard();
            if (X.GetWindowProperty(x_dpy, (XID)w, X.InternAtom(x_dpy, "WM_CLASS", 0), 0, 64, 0, 0,
                                    &type, &format, &n, &after, &data) == 0 && data) {
                /* "instance\0class\0": the class is the second string */
                size_t first = strnlen((char *)data, n);
                if (first + 1 < n)
                    copy_text((char *)data + first + 1, cls, sizeof cls);
                X.Free(data);
            }
            x_unguard();
        }
    }
    pthread_mutex_unlock(&g_lock);
    return copy_text(cls, lpClassName, nMaxCount);
}

/* The text of one of the program's windows (its caption or control text); "" elsewhere. */
static char *window_text(intptr_t hWnd)
{
    intptr_t h = swf_handle(hwnd_of(hWnd));
    void *control = h ? swf_control(h) : NULL;
    void *text = control ? invoke(M.virtual_method(control, F.get_text), control, NULL) : NULL;
    char *utf8 = text ? M.string_to_utf8(text) : NULL;
    char *copy = strdup(utf8 ? utf8 : "");
    if (utf8)
        M.free(utf8);
    return copy;
}

EXPORT int GetWindowTextLength(intptr_t hWnd)
{
    char *text = window_text(hWnd);
    int n = (int)strlen(text);
    free(text);
    return n;
}

EXPORT int GetWindowText(intptr_t hWnd, char *lpString, int nMaxCount)
{
    char *text = window_text(hWnd);
    int n = copy_text(text, lpString, nMaxCount);
    free(text);
    return n;
}

/* The program's own windows belong to this process and its first thread; the desktop and
 * unknown windows to none. */
EXPORT int GetWindowThreadProcessId(intptr_t hWnd, int *lpdwProcessId)
{
    int pid = swf_handle(hwnd_of(hWnd)) ? (int)getpid() : 0;
    if (lpdwProcessId)
        *lpdwProcessId = pid;
    return pid;
}

/* GWL_STYLE of the program's text boxes; only WS_VSCROLL is answered: set while the box shows its
 * vertical scroll bar. */
EXPORT int GetWindowLongA(intptr_t hwnd, int nIndex)
{
    static void *(*get_class)(void *);
    static int (*is_subclass)(void *, void *, int);
    intptr_t h = swf_handle(hwnd_of(hwnd));
    void *control = h ? swf_control(h) : NULL;
    if (!get_class) {
        get_class = dlsym(RTLD_DEFAULT, "mono_object_get_class");
        is_subclass = dlsym(RTLD_DEFAULT, "mono_class_is_subclass_of");
    }
    if (!control || nIndex != GWL_STYLE || !F.vscroll || !get_class || !is_subclass ||
        !is_subclass(get_class(control), F.text_box_base, 0))
        return 0;
    void *bar = NULL;
    field_get_value(control, F.vscroll, &bar);
    return bar && swf_get_bool(bar, F.get_visible) ? 0x00200000 /* WS_VSCROLL */ : 0;
}

/* ------------------------------------------------------------------------------------------ */
/* Window DC (ctlTextBoxFocusBorder paints its frame on WM_NCPAINT)                            */
/* ------------------------------------------------------------------------------------------ */

/* Under Mono an HDC is a libgdiplus graphics bound to an X drawable (Graphics.FromHdc reads
 * its display and window). One is kept per window, like a window's DC on Windows. */
#define DC_CACHE 32
static struct { XID window; void *graphics; } g_dcs[DC_CACHE];
static int g_dc_next;

EXPORT intptr_t GetWindowDC(intptr_t hWnd)
{
    static int (*from_drawable)(XID, void *, void **);
    static int (*delete_graphics)(void *);
    intptr_t w = hwnd_of(hWnd);
    intptr_t own = swf_handle(w);
    void *result = NULL;
    pthread_mutex_lock(&g_lock);
    if (!from_drawable) {
        void *gdip = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_NOLOAD);
        if (!gdip)
            gdip = dlopen("libgdiplus.so", RTLD_NOW | RTLD_NOLOAD);
        from_drawable = sym(gdip, "GdipCreateFromXDrawable_linux");
        delete_graphics = sym(gdip, "GdipDeleteGraphics");
    }
    if (from_drawable && delete_graphics && x_open() && w) {
        x_guard();
        /* the whole window, frame included: Mono's frame window around the control */
        XID target = (XID)w, p;
        if (own && (p = x_parent(target)) && swf_handle((intptr_t)p) == own)
            target = p;
        XWindowAttributes a;
        int alive = X.GetWindowAttributes(x_dpy, target, &a);
        if (x_unguard() && alive) {
            for (int i = 0; i < DC_CACHE && !result; i++)
                if (g_dcs[i].window == target)
                    result = g_dcs[i].graphics;
            if (!result && from_drawable(target, x_dpy, &result) == 0 && result) {
                if (g_dcs[g_dc_next].graphics)
                    delete_graphics(g_dcs[g_dc_next].graphics);
                g_dcs[g_dc_next].window = target;
                g_dcs[g_dc_next].graphics = result;
                g_dc_next = (g_dc_next + 1) % DC_CACHE;
            }
        }
    }
    pthread_mutex_unlock(&g_lock);
    return (intptr_t)result;
}

/* The DCs above stay in the per-window cache, which frees them; releasing one keeps it. */
EXPORT int ReleaseDC(intptr_t hWnd, intptr_t hDC)
{
    return 1;
}

/* ------------------------------------------------------------------------------------------ */
/* Clipboard                                                                                   */
/* ------------------------------------------------------------------------------------------ */

static int g_clip_sequence = 1;

EXPORT int GetClipboardSequenceNumber(void)
{
    pthread_mutex_lock(&g_lock);
    if (x_open() && x_fixes_event >= 0) {
        XEvent e;
        while (X.Pending(x_dpy)) {
            X.NextEvent(x_dpy, &e);
            if (e.type == x_fixes_event)
                g_clip_sequence++;
        }
    }
    int n = g_clip_sequence;
    pthread_mutex_unlock(&g_lock);
    return n;
}

/* ------------------------------------------------------------------------------------------ */
/* Hotkeys                                                                                     */
/* ------------------------------------------------------------------------------------------ */

#define MAX_HOTKEYS 64
static struct { intptr_t hwnd; int id, mods, vk, used; } g_hotkeys[MAX_HOTKEYS];

/* Fails (ERROR_HOTKEY_ALREADY_REGISTERED) only for a key combination that is already taken. */
EXPORT int RegisterHotKey(intptr_t hWnd, int id, int fsModifiers, int vk)
{
    int mods = fsModifiers & ~MOD_NOREPEAT, ok = 0, err = ERROR_HOTKEY_ALREADY_REGISTERED;
    pthread_mutex_lock(&g_lock);
    int free_slot = -1, taken = 0;
    for (int i = 0; i < MAX_HOTKEYS; i++) {
        if (!g_hotkeys[i].used) {
            if (free_slot < 0)
                free_slot = i;
        } else if (g_hotkeys[i].mods == mods && g_hotkeys[i].vk == vk) {
            taken = 1;
        }
    }
    if (!taken && free_slot >= 0) {
        g_hotkeys[free_slot].hwnd = hwnd_of(hWnd);
        g_hotkeys[free_slot].id = id;
        g_hotkeys[free_slot].mods = mods;
        g_hotkeys[free_slot].vk = vk;
        g_hotkeys[free_slot].used = 1;
        ok = 1;
    } else if (!taken) {
        err = 8; /* ERROR_NOT_ENOUGH_MEMORY */
    }
    pthread_mutex_unlock(&g_lock);
    if (!ok)
        errno = err;
    return ok;
}

EXPORT int UnregisterHotKey(intptr_t hWnd, int id)
{
    int found = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_HOTKEYS; i++) {
        if (g_hotkeys[i].used && g_hotkeys[i].hwnd == hwnd_of(hWnd) && g_hotkeys[i].id == id) {
            g_hotkeys[i].used = 0;
            found = 1;
        }
    }
    pthread_mutex_unlock(&g_lock);
    if (!found)
        errno = ERROR_HOTKEY_NOT_REGISTERED;
    return found;
}

/* ------------------------------------------------------------------------------------------ */
/* Hooks, synthesized input, icons                                                             */
/* ------------------------------------------------------------------------------------------ */

#define MAX_HOOKS 16
static struct { int handle; void *proc; } g_hooks[MAX_HOOKS];
static int g_next_hook = 0x10000;

EXPORT int SetWindowsHookEx(int idHook, void *lpfn, intptr_t hMod, int dwThreadId)
{
    int handle = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_HOOKS && !handle; i++) {
        if (!g_hooks[i].handle) {
            g_hooks[i].handle = handle = g_next_hook++;
            g_hooks[i].proc = lpfn;
        }
    }
    pthread_mutex_unlock(&g_lock);
    if (!handle)
        errno = 8; /* ERROR_NOT_ENOUGH_MEMORY */
    return handle;
}

EXPORT int UnhookWindowsHookEx(int hHook)
{
    int found = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_HOOKS; i++) {
        if (hHook && g_hooks[i].handle == hHook) {
            g_hooks[i].handle = 0;
            g_hooks[i].proc = NULL;
            found = 1;
        }
    }
    pthread_mutex_unlock(&g_lock);
    if (!found)
        errno = ERROR_INVALID_HOOK_HANDLE;
    return found;
}

/* No other hook follows in the chain. */
EXPORT int CallNextHookEx(int hHook, int nCode, int wParam, intptr_t lParam)
{
    return 0;
}

/* The keys would go to the foreground window of another program; there is none. */
EXPORT void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, intptr_t dwExtraInfo)
{
}

/* Icons handed to it come from Mono's System.Drawing, which frees them itself. */
EXPORT int DestroyIcon(intptr_t hIcon)
{
    return hIcon != 0;
}
