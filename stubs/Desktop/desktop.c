/*
 * Stand-in for the Windows desktop calls the program makes (User32.dll, Kernel32.dll), for Mono on
 * Linux: ObreLia.exe.config maps both names here with a dllmap. Every answer comes from the X display
 * named by DISPLAY and the system clock:
 *   GetTickCount64            CLOCK_MONOTONIC in milliseconds (the clock Mono's Environment.TickCount reads)
 *   GetLastInputInfo          that clock minus the MIT-SCREEN-SAVER idle time of the display
 *   GetForegroundWindow       the root's _NET_ACTIVE_WINDOW, else the input focus (with PointerRoot focus,
 *                             the window under the pointer) as its top-level window, else (no window
 *                             manager, nothing focused) the front-most mapped top-level window
 *   GetWindowThreadProcessId  the window's _NET_WM_PID, else the X-Resource extension's client pid
 *   EnumWindows               the root's _NET_CLIENT_LIST, else the root's children
 *   IsWindowVisible           mapped and viewable, or iconified (ICCCM WM_STATE IconicState)
 * Windows are X window ids. Built by ObreLia.csproj (gcc, -lX11 -lXss).
 */
#include <X11/Xlibint.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/scrnsaver.h>
#include <X11/extensions/XResproto.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;
typedef int (*EnumWindowsProc)(uintptr_t window, intptr_t lParam);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static XErrorHandler previousHandler;

/* A window that goes away between two requests gives BadWindow: the answer is then "none". */
static int IgnoreError(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

static Display *Begin(void)
{
    pthread_mutex_lock(&lock);
    if (!display)
        display = XOpenDisplay(NULL);
    previousHandler = XSetErrorHandler(IgnoreError);
    return display;
}

static void End(void)
{
    if (display)
        XSync(display, False);
    XSetErrorHandler(previousHandler);
    pthread_mutex_unlock(&lock);
}

/* The 32-bit items of a property (count in *count), or NULL; free with XFree. */
static unsigned long *Property(Display *d, Window w, const char *name, Atom type, unsigned long *count)
{
    Atom actualType;
    int format;
    unsigned long after;
    unsigned char *data = NULL;
    *count = 0;
    if (XGetWindowProperty(d, w, XInternAtom(d, name, False), 0, 4096, False, type, &actualType, &format,
                           count, &after, &data) != Success || format != 32 || *count == 0) {
        if (data)
            XFree(data);
        *count = 0;
        return NULL;
    }
    return (unsigned long *)data;
}

static Window TopLevel(Display *d, Window w)
{
    Window root = DefaultRootWindow(d), parent, *children;
    unsigned int n;
    while (w && w != root) {
        if (!XQueryTree(d, w, &root, &parent, &children, &n))
            return 0;
        if (children)
            XFree(children);
        if (parent == root)
            return w;
        w = parent;
    }
    return 0;
}

/* X-Resource 1.2 QueryClientIds with the local-client-pid mask: the pid of the client owning w. */
static uint32_t ClientPid(Display *dpy, Window w)
{
    int opcode, firstEvent, firstError;
    xXResQueryClientIdsReq *req;
    xXResQueryClientIdsReply rep;
    uint32_t pid = 0;
    long spec[2] = { (long)w, X_XResLocalClientPIDMask };
    if (!XQueryExtension(dpy, "X-Resource", &opcode, &firstEvent, &firstError))
        return 0;
    LockDisplay(dpy);
    GetReq(XResQueryClientIds, req);
    req->reqType = opcode;
    req->XResReqType = X_XResQueryClientIds;
    req->length += 2;
    req->numSpecs = 1;
    Data32(dpy, spec, 8);
    if (_XReply(dpy, (xReply *)&rep, 0, xFalse) && rep.length > 0) {
        CARD32 *values = malloc(rep.length * 4);
        _XRead(dpy, (char *)values, rep.length * 4);
        for (CARD32 i = 0, at = 0; i < rep.numIds && at + 3 <= rep.length; i++) {
            CARD32 mask = values[at + 1], words = values[at + 2] / 4; /* the length is in bytes */
            if ((mask & X_XResLocalClientPIDMask) && words == 1 && at + 4 <= rep.length)
                pid = values[at + 3];
            at += 3 + words;
        }
        free(values);
    }
    UnlockDisplay(dpy);
    SyncHandle();
    return pid;
}

/* With no window manager and no window under the pointer: the front-most mapped top-level window. */
static Window TopmostViewable(Display *d)
{
    Window root, parent, *children, window = 0;
    unsigned int n;
    XWindowAttributes attributes;
    if (!XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n))
        return 0;
    while (n-- > 0 && !window)
        if (XGetWindowAttributes(d, children[n], &attributes) && attributes.map_state == IsViewable)
            window = children[n];
    if (children)
        XFree(children);
    return window;
}

int64_t GetTickCount64(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (int64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000;
}

int GetLastInputInfo(LASTINPUTINFO *info)
{
    int ok = 0, eventBase, errorBase;
    Display *d = Begin();
    if (d && info && info->cbSize == sizeof(LASTINPUTINFO) && XScreenSaverQueryExtension(d, &eventBase, &errorBase)) {
        XScreenSaverInfo *saver = XScreenSaverAllocInfo();
        if (saver && XScreenSaverQueryInfo(d, DefaultRootWindow(d), saver)) {
            info->dwTime = (uint32_t)(GetTickCount64() - (int64_t)saver->idle);
            ok = 1;
        }
        if (saver)
            XFree(saver);
    }
    End();
    return ok;
}

uintptr_t GetForegroundWindow(void)
{
    Window window = 0, focus, root, child;
    int revert, x, y, wx, wy;
    unsigned int buttons;
    unsigned long count;
    Display *d = Begin();
    if (d) {
        unsigned long *active = Property(d, DefaultRootWindow(d), "_NET_ACTIVE_WINDOW", XA_WINDOW, &count);
        if (active) {
            window = active[0];
            XFree(active);
        } else {
            XGetInputFocus(d, &focus, &revert);
            if (focus == PointerRoot && XQueryPointer(d, DefaultRootWindow(d), &root, &child, &x, &y, &wx, &wy, &buttons))
                window = child;
            else if (focus != None && focus != PointerRoot)
                window = TopLevel(d, focus);
            if (!window)
                window = TopmostViewable(d);
        }
    }
    End();
    return window;
}

uint32_t GetWindowThreadProcessId(uintptr_t window, uint32_t *processId)
{
    uint32_t pid = 0;
    unsigned long count;
    Display *d = Begin();
    if (d && window) {
        unsigned long *value = Property(d, window, "_NET_WM_PID", XA_CARDINAL, &count);
        if (value) {
            pid = (uint32_t)value[0];
            XFree(value);
        } else {
            pid = ClientPid(d, window);
        }
    }
    End();
    if (processId)
        *processId = pid;
    return pid;
}

int IsWindowVisible(uintptr_t window)
{
    int visible = 0;
    XWindowAttributes attributes;
    unsigned long count;
    Display *d = Begin();
    if (d && window && XGetWindowAttributes(d, window, &attributes)) {
        unsigned long *state = Property(d, window, "WM_STATE", AnyPropertyType, &count);
        visible = attributes.map_state == IsViewable || (state && state[0] == IconicState);
        if (state)
            XFree(state);
    }
    End();
    return visible;
}

int EnumWindows(EnumWindowsProc callback, intptr_t lParam)
{
    Window *windows = NULL, root, parent, *children = NULL;
    unsigned int n = 0;
    unsigned long count = 0;
    Display *d = Begin();
    if (d) {
        unsigned long *clients = Property(d, DefaultRootWindow(d), "_NET_CLIENT_LIST", XA_WINDOW, &count);
        if (clients) {
            windows = malloc(count * sizeof(Window));
            memcpy(windows, clients, count * sizeof(Window));
            XFree(clients);
        } else if (XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n)) {
            count = n;
            windows = malloc((n ? n : 1) * sizeof(Window));
            memcpy(windows, children, n * sizeof(Window));
            if (children)
                XFree(children);
        }
    }
    End();
    /* The callback calls back into this library, so it runs outside the lock. */
    for (unsigned long i = 0; i < count; i++)
        if (!callback(windows[i], lParam))
            break;
    free(windows);
    return d != NULL;
}
